/*
 * Drives the main window through its private controls and handlers to check behaviour across runs
 * and menus: settings saved on close and loaded on the next start, CSV logging of chosen table
 * cells, host name lookup, the about box and the quit prompt. Each test starts the program through
 * Session, so every window first passes its disclaimer. The INI file lives in the folder the
 * window keeps in appDataPath. Tests share that file, and the assembly setting makes xunit run
 * them one at a time.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SunSpecClient.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void SettingsComeBackOnTheNextStart()
        {
            MainForm form = Session.StartProgram();
            Priv.Get<TextBox>(form, "txtIpAddressInput").Text = "127.0.0.5";
            Priv.Get<TextBox>(form, "txtPortInput").Text = "1502";
            // The restart checks this index by its item text, 115200, not by the number 7.
            Priv.Get<ComboBox>(form, "cbbBaudrate").SelectedIndex = 7;
            Priv.Get<ComboBox>(form, "cbbParity").SelectedIndex = 2;
            Priv.Get<ComboBox>(form, "cbbStopbits").SelectedIndex = 2;
            Priv.Get<CheckBox>(form, "cbKeepConnAlive").Checked = true;
            Priv.Get<CheckBox>(form, "cbWriteCyclIntervall").Checked = false;
            Priv.Get<NumericUpDown>(form, "nudReadCyclInterval").Value = 500;
            Priv.Get<NumericUpDown>(form, "nudWriteCyclInterval").Value = 2000;
            // appDataPath is read before Close because the form is disposed next; the Contains
            // check right after shows the INI is written by the time the window is gone.
            string ini = Path.Combine(Priv.Get<string>(form, "appDataPath"), "SunSpecClientSetting.INI");
            form.Close();
            form.Dispose();
            Assert.Contains("IPAddress=127.0.0.5", File.ReadAllText(ini));

            // A second start must load every value set above back from that file.
            using (form = Session.StartProgram())
            {
                Assert.Equal("127.0.0.5", Priv.Get<TextBox>(form, "txtIpAddressInput").Text);
                Assert.Equal("1502", Priv.Get<TextBox>(form, "txtPortInput").Text);
                Assert.Equal("115200", Priv.Get<ComboBox>(form, "cbbBaudrate").SelectedItem);
                Assert.Equal(2, Priv.Get<ComboBox>(form, "cbbParity").SelectedIndex);
                Assert.Equal(2, Priv.Get<ComboBox>(form, "cbbStopbits").SelectedIndex);
                Assert.True(Priv.Get<CheckBox>(form, "cbKeepConnAlive").Checked);
                Assert.False(Priv.Get<CheckBox>(form, "cbWriteCyclIntervall").Checked);
                Assert.Equal(500m, Priv.Get<NumericUpDown>(form, "nudReadCyclInterval").Value);
                Assert.Equal(2000m, Priv.Get<NumericUpDown>(form, "nudWriteCyclInterval").Value);
            }

            // A file edited by hand: no Mode, an older entry whose name starts with another's, a
            // trailing comment.
            File.WriteAllText(ini, "[SunSpecClientSetting]\nCOMParity=1\nCOMStopBits=0\nCOMID=1\n"
                + "IPAddressOld=127.0.0.9\nIPAddress=127.0.0.6\nIPPort=1503 ; device stand-in\n");
            // With no Mode key the interface list falls back to index 0. IPAddressOld comes first,
            // so a lookup that matched keys by prefix would take 127.0.0.9. The port only reads
            // 1503 if the text after the semicolon is dropped.
            using (form = Session.StartProgram())
            {
                Assert.Equal(0, Priv.Get<ComboBox>(form, "cbModbusConnIF").SelectedIndex);
                Assert.Equal(1, Priv.Get<ComboBox>(form, "cbbParity").SelectedIndex);
                Assert.Equal("127.0.0.6", Priv.Get<TextBox>(form, "txtIpAddressInput").Text);
                Assert.Equal("1503", Priv.Get<TextBox>(form, "txtPortInput").Text);
            }
        }

        [Fact]
        public void CsvLoggingWritesTheSelectedCellsOfEachRead()
        {
            // A unique name in the temp folder keeps runs apart; the file is deleted once the
            // session ends.
            string file = Path.Combine(Path.GetTempPath(), "sunspec-test-" + Guid.NewGuid() + ".csv");
            using (Session s = new Session())
            {
                s.ConnectTcp();
                s.ReadModel(103);
                s.Get<CheckBox>("cbCSVLogging").Checked = true;
                s.Get<CheckBox>("cbCSVSelectMode").Checked = true;
                DataGridView grid = s.Get<DataGridView>("dgvFixblock");
                // With select mode on, each move of the current cell adds that cell to the log
                // list. Two cells give a count of 2, and the first cell stays marked Khaki.
                grid.CurrentCell = grid.Rows[11].Cells[1];
                grid.CurrentCell = grid.Rows[10].Cells[1];
                Assert.Equal("2", s.Get<TextBox>("tbCSVNumElem").Text);
                Assert.Equal(System.Drawing.Color.Khaki, grid.Rows[11].Cells[1].Style.BackColor);

                // The start handler blocks in its save dialog, so the answer is queued on a timer
                // first.
                Session.AnswerFileDialog(file);
                Priv.Click(s.Form, "BtnCSVStartLoggingClick");
                s.ReadModel(103);
                // 40086 is 40072 + 14, the Hz register of model 103, shown as 50.01 above. Writing
                // 4990 makes the next read show 49.90.
                s.Device[40072 + 14] = 4990;
                s.ReadModel(103);
                Priv.Click(s.Form, "BtnCSVStoppLoggingClick");
                s.ReadModel(103);
                string[] lines = File.ReadAllLines(file);
                // One header line and the two reads made while logging; the read after stop adds
                // no line.
                Assert.Equal(3, lines.Length);
                Assert.Equal("Timestamp;Hz[Hz];Watts[W];", lines[0]);
                Assert.EndsWith(";50.01;9980;", lines[1]);
                Assert.EndsWith(";49.90;9980;", lines[2]);

                // Clearing empties the list and removes the cell marks.
                Priv.Click(s.Form, "BtnCSVClearListClick");
                Assert.Equal("0", s.Get<TextBox>("tbCSVNumElem").Text);
                Assert.NotEqual(System.Drawing.Color.Khaki, grid.Rows[11].Cells[1].Style.BackColor);
            }
            File.Delete(file);
        }

        [Fact]
        public void HostNameShowsItsAddress()
        {
            using (MainForm form = Session.StartProgram())
            {
                TextBox host = Priv.Get<TextBox>(form, "txtIpAddressInput");
                host.Text = "localhost";
                // A host name is resolved and its first address shown in txtIP; a literal address
                // shows a dash instead.
                Priv.Call(form, "TxtIpAddressInputLeave", host, EventArgs.Empty);
                Assert.Equal(System.Net.Dns.GetHostAddresses("localhost")[0].ToString(), Priv.Get<TextBox>(form, "txtIP").Text);
                host.Text = "127.0.0.1";
                Priv.Call(form, "TxtIpAddressInputLeave", host, EventArgs.Empty);
                Assert.Equal("-", Priv.Get<TextBox>(form, "txtIP").Text);
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndQuitAsksBeforeClosing()
        {
            MainForm form = Session.StartProgram();
            string about = null;
            // The about box is modal, so it is read and closed from a timer tick inside its loop.
            Session.WhenOpen<AboutForm>(f =>
            {
                about = Priv.Get<Label>(f, "lblVersion").Text;
                Priv.Click(f, "BtnOKClick");
            });
            Priv.Click(form, "AboutToolStripMenuItemClick");
            Assert.Equal("ELLENIA SunSpec Client V 1.3.0.0 LIGHT", about);

            string question = null;
            // Answering No must leave the window open, and the prompt text is captured for the
            // check.
            Session.AnswerMessageBox("No", t => question = t);
            Priv.Click(form, "QiutToolStripMenuItemClick");
            Assert.Contains("Do you really want to quit the SunSpec Client?", question);
            Assert.True(form.Visible);

            string ini = Path.Combine(Priv.Get<string>(form, "appDataPath"), "SunSpecClientSetting.INI");
            // Deleting the INI first proves that quitting with Yes writes it again.
            File.Delete(ini);
            Session.AnswerMessageBox("Yes");
            Priv.Click(form, "QiutToolStripMenuItemClick");
            Assert.True(form.IsDisposed || !form.Visible);
            Assert.True(File.Exists(ini));
        }
    }
}
