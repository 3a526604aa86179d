/*
 * Checks the two windows seen at start: the disclaimer, which unlocks its agree box and OK button
 * only once its text is scrolled to the end, and the main window's text list of supported models.
 * Both forms are built directly, without the Session helper.
 */
using System.Windows.Forms;
using Xunit;

namespace SunSpecClient.Tests
{
    public class StartTests
    {
        [Fact]
        public void DisclaimerUnlocksOnlyAtTheEndAndAgreeConfirms()
        {
            using (DisclaimerForm form = new DisclaimerForm())
            {
                // Text and captions are filled before Show, since the checks below read the
                // disclaimer text.
                form.setRichText();
                form.setTexts(new[] { "Please read", "I do agree", "I do not agree" });
                form.Show();
                Application.DoEvents();
                RichTextBox text = Priv.Get<RichTextBox>(form, "richTextBox1");
                CheckBox yes = Priv.Get<CheckBox>(form, "cbConfirmYes");
                CheckBox no = Priv.Get<CheckBox>(form, "cbConfirmNo");
                Assert.Contains("Disclaimer of use", text.Text);
                Assert.False(yes.Enabled);
                Assert.False(Priv.Get<Button>(form, "btnOK").Enabled);

                // Scrolling to the top leaves both locked; only a caret at the last character
                // unlocks them.
                text.SelectionStart = 0;
                text.ScrollToCaret();
                Application.DoEvents();
                Assert.False(yes.Enabled);

                text.SelectionStart = text.TextLength;
                text.ScrollToCaret();
                Application.DoEvents();
                Assert.True(yes.Enabled);
                Assert.True(Priv.Get<Button>(form, "btnOK").Enabled);

                // Yes and No exclude each other: checking Yes clears No, and confirm follows
                // whichever box was checked last.
                no.Checked = true;
                Assert.False(form.confirm);
                yes.Checked = true;
                Assert.True(form.confirm);
                Assert.False(no.Checked);
                no.Checked = true;
                Assert.False(form.confirm);
            }
        }

        [Fact]
        public void MainWindowListsTheSupportedModels()
        {
            using (MainForm form = new MainForm())
            {
                string list = Priv.Get<TextBox>(form, "tbxSunS").Text;
                Assert.Contains("This SunSpec Client supports for following models", list);
                // Rows are padded columns separated by bars, ending with r or rw access and the
                // model's name.
                Assert.Contains("  103 |    50 |    92 |    50 |      0 |  r | Three phase inverter model", list);
                Assert.Contains("  126 |   224 |   280 |    10 |     54 | rw | Static Volt-VAR Arrays", list);
            }
        }
    }
}
