/*
 * Shows a license in a read-only rich text box and keeps the agreement checkboxes and OK button
 * disabled until the user scrolls near its end. The two checkboxes act as a mutually exclusive
 * pair, and the choice ends up in the public confirm field. setRichText loads the text; without it
 * nothing scrolls and the controls stay disabled.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SunSpecClient {
    public partial class DisclaimerForm : Form {
        /// <summary>
        /// Starts false, matching the initially checked "not agree" box.
        /// </summary>
        public bool confirm;

        public DisclaimerForm() {
            InitializeComponent();
            cbConfirmNo.Enabled = false;
            cbConfirmYes.Enabled = false;
            btnOK.Enabled = false;
        }

        /// <summary>
        /// Expects at least three entries, in this order: label, agree box, disagree box.
        /// </summary>
        public void setTexts(string[] texts) {
            lblConfirmText.Text = texts[0];
            cbConfirmYes.Text = texts[1];
            cbConfirmNo.Text = texts[2];
        }

        public void setRichText() {
            System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("SunSpecClient.Resource1", Assembly.GetExecutingAssembly());
            Byte[] licenseRtf = (Byte[])resourceMan.GetObject("License");
            richTextBox1.Rtf = Encoding.Default.GetString(licenseRtf);
        }

        void BtnOKClick(object sender, EventArgs e) {
            Close();
        }

        void CbConfirmCheckedChanged(object sender, EventArgs e) {
            // Unchecking the other box re-enters this handler, but its Checked test then fails, so
            // confirm is left as set here.
            if (sender == cbConfirmYes && cbConfirmYes.Checked) {
                cbConfirmNo.Checked = false;
                confirm = true;
            }
            if (sender == cbConfirmNo && cbConfirmNo.Checked) {
                cbConfirmYes.Checked = false;
                confirm = false;
            }
        }

        void RichTextBox1HScroll(object sender, EventArgs e) {
            richTextBox1.GetPositionFromCharIndex(0);
        }

        void RichTextBox1VScroll(object sender, EventArgs e) {
            Point pt = new Point(richTextBox1.Width, richTextBox1.Height);
            int charIndex = richTextBox1.GetCharIndexFromPosition(pt);
            // Enables the controls once the character at the bottom-right corner lies within the
            // last 100 characters; for a 5000-character text, that means index 4900 or higher.
            if (charIndex >= (richTextBox1.TextLength - 100)) {
                cbConfirmNo.Enabled = true;
                cbConfirmYes.Enabled = true;
                btnOK.Enabled = true;
            }
        }
    }
}
