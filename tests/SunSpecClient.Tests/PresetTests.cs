/*
 * Checks the main form's preset feature: picking model points into a list, saving and loading that
 * list as semicolon-separated lines, showing their current values, and writing them back row by
 * row or as one contiguous block. Pick and PrepareAndShow hold the steps the tests repeat. Results
 * are checked both in the form's fields and in the registers of the session's device. Writes use
 * model 123, whose first three points sit at 40184 to 40186.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SunSpecClient.Tests
{
    public class PresetTests
    {
        // Model 123 data starts at 40184: Conn_WinTms, Conn_RvrtTms, Conn.
        const int ConnWinTms = 40184;

        // Turns preset mode on and clicks the value cells of the given points in select mode.
        static void Pick(Session s, uint did, params string[] labels)
        {
            // Preset mode is turned on before the model is read, and select mode only while cells
            // are clicked. The tests rely on each change of current cell in select mode adding
            // that row's point.
            s.Get<CheckBox>("cbPreset").Checked = true;
            s.ReadModel(did);
            s.Get<CheckBox>("cbPresetSelMode").Checked = true;
            DataGridView grid = s.Get<DataGridView>("dgvFixblock");
            // Points are clicked in the order of the labels given, and a label with no row is
            // skipped.
            foreach (string label in labels)
                foreach (DataGridViewRow row in grid.Rows)
                    if ((string)row.Cells[0].Value == label)
                        grid.CurrentCell = row.Cells[1];
            s.Get<CheckBox>("cbPresetSelMode").Checked = false;
        }

        // Prepare, then Show: the preset view reads the points' values.
        static DataGridView PrepareAndShow(Session s)
        {
            Priv.Click(s.Form, "BtnPresetPrepareClick");
            Priv.Click(s.Form, "BtnPresetShowClick");
            // The pump waits up to 5 seconds for readDataActive to fall, and DoEvents then lets
            // pending UI updates reach the grid before it is returned.
            Session.Pump(() => !Priv.Get<bool>(s.Form, "readDataActive"), 5000);
            Application.DoEvents();
            return s.Get<DataGridView>("dgvFixblock");
        }

        [Fact]
        public void PresetIsWrittenRowByRowAndAsOneBlock()
        {
            using (Session s = new Session())
            {
                s.ConnectTcp();
                Pick(s, 123, "Conn_WinTms", "Conn_RvrtTms", "Conn");
                Assert.Equal("3", s.Get<TextBox>("tbPresetNumElem").Text);
                DataGridView view = PrepareAndShow(s);
                Assert.Equal("All 3 preset values found in current device model data", s.Get<TextBox>("tbPresetMessage").Text);
                // Row 1 is Conn_RvrtTms, which the default map holds as 300.
                Assert.Equal("300", view.Rows[1].Cells[1].Value);
                Assert.Equal("Start-Addr: 40184\nLength: 3", s.Get<TextBox>("tbPresetWrBlock").Text);

                // Column 4 holds the value to write, and a click in column 3 writes that row
                // alone. Only 40185 changes to 120, while the map's 10 and 1 stay.
                view.Rows[1].Cells[4].Value = "120";
                Priv.Call(s.Form, "DgvFixblockCellClick", view, new DataGridViewCellEventArgs(3, 1));
                Assert.Equal(new ushort[] { 10, 120, 1 }, new[] { s.Device[ConnWinTms], s.Device[ConnWinTms + 1], s.Device[ConnWinTms + 2] });

                // The block button then writes all three rows, 40184 to 40186.
                view.Rows[0].Cells[4].Value = "20";
                view.Rows[1].Cells[4].Value = "600";
                view.Rows[2].Cells[4].Value = "0";
                Priv.Click(s.Form, "BtnPresetWrBlockClick");
                Assert.Equal(new ushort[] { 20, 600, 0 }, new[] { s.Device[ConnWinTms], s.Device[ConnWinTms + 1], s.Device[ConnWinTms + 2] });
            }
        }

        [Fact]
        public void AListWithAGapIsNoBlock()
        {
            using (Session s = new Session())
            {
                s.ConnectTcp();
                Pick(s, 123, "Conn_WinTms", "Conn");
                PrepareAndShow(s);
                // Conn_WinTms at 40184 and Conn at 40186 leave 40185 out, so no block is offered
                // and its button is disabled.
                Assert.Equal("Preset is not a contiguous block", s.Get<TextBox>("tbPresetWrBlock").Text);
                Assert.False(s.Get<Button>("btnPresetWrBlock").Enabled);
            }
        }

        [Fact]
        public void WriteOnlyBlockStartsAtTheFirstWritableEntry()
        {
            string file = Path.Combine(Path.GetTempPath(), "sunspec-test-" + System.Guid.NewGuid() + ".pDat");
            // The last field is 0 for Conn_WinTms and 1 for the other two. With rbPresetWr
            // checked, the block is expected to begin at the first entry with 1, giving 40185 and
            // a length of 2.
            File.WriteAllText(file, "123;Conn_WinTms;0;0;0\n123;Conn_RvrtTms;0;0;1\n123;Conn;0;0;1\n");
            using (Session s = new Session())
            {
                s.ConnectTcp();
                s.Get<CheckBox>("cbPreset").Checked = true;
                Session.AnswerFileDialog(file);
                Priv.Click(s.Form, "BtnPresetLoadClick");
                DataGridView view = PrepareAndShow(s);
                s.Get<RadioButton>("rbPresetWr").Checked = true;
                Assert.Equal("Start-Addr: 40185\nLength: 2", s.Get<TextBox>("tbPresetWrBlock").Text);
                view.Rows[1].Cells[4].Value = "90";
                view.Rows[2].Cells[4].Value = "0";
                Priv.Click(s.Form, "BtnPresetWrBlockClick");
                // 40184 keeps the map's 10, because it lies before the block.
                Assert.Equal(new ushort[] { 10, 90, 0 }, new[] { s.Device[ConnWinTms], s.Device[ConnWinTms + 1], s.Device[ConnWinTms + 2] });
            }
            File.Delete(file);
        }

        [Fact]
        public void AddModelBeforeAnyModelDataAddsNothing()
        {
            // No model of this device is one the program shows, so none was read.
            using (Session s = new Session("40000 0x5375 0x6E53\n40002 64 2 0 0\n40006 0xFFFF 0\n"))
            {
                s.ConnectTcp();
                s.Get<CheckBox>("cbPreset").Checked = true;
                // Adding the current model's points must leave the count at 0 when no model data
                // has been read.
                Priv.Click(s.Form, "BtnPresetAddModelClick");
                Assert.Equal("0", s.Get<TextBox>("tbPresetNumElem").Text);
            }
        }

        [Fact]
        public void AFailedPresetReadReportsTheBrokenConnection()
        {
            // Model 103 ends after WH: its scale factor and DCA are outside the map.
            string map = "40000 0x5375 0x6E53\n40002 1 66" + ConnectTests.Zeros(66) + "\n40070 103 50" + ConnectTests.Zeros(24) + "\n40122 0xFFFF 0\n";
            string file = Path.Combine(Path.GetTempPath(), "sunspec-test-" + System.Guid.NewGuid() + ".pDat");
            // Model 103 data starts at 40072, and only 24 registers are given, up to 40095. The
            // end marker sits at 40122, which is 40072 plus the claimed 50, so reads past 40095
            // find nothing on the device.
            File.WriteAllText(file, "103;WH;0;0;0\n103;DCA;0;0;0\n");
            using (Session s = new Session(map))
            {
                s.ConnectTcp();
                s.Get<CheckBox>("cbPreset").Checked = true;
                Session.AnswerFileDialog(file);
                Priv.Click(s.Form, "BtnPresetLoadClick");
                PrepareAndShow(s);
                // The failed read is expected to count as a lost connection and to leave the form
                // disconnected.
                Assert.Equal("Connection broken -> device disconnected", s.Get<TextBox>("tbErr").Text);
                Assert.Equal("Not Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
            }
            File.Delete(file);
        }

        [Fact]
        public void PresetListIsSavedLoadedPreparedAndShown()
        {
            string file = Path.Combine(Path.GetTempPath(), "sunspec-test-" + System.Guid.NewGuid() + ".pDat");
            using (Session s = new Session())
            {
                s.ConnectTcp();
                Pick(s, 123, "Conn_RvrtTms", "WMaxLimPct");
                Session.AnswerFileDialog(file);
                Priv.Click(s.Form, "BtnPresetSaveClick");
                // Each saved line holds the model, the label, two zero fields and a 1, and both
                // picked points are in model 123.
                Assert.Equal(new[] { "123;Conn_RvrtTms;0;0;1", "123;WMaxLimPct;0;0;1" }, File.ReadAllLines(file));

                Priv.Click(s.Form, "BtnPresetClearListClick");
                Assert.Equal("0", s.Get<TextBox>("tbPresetNumElem").Text);
                // Three lines are appended: two model 126 points with 1 in their middle fields and
                // one point of a model 999 that the device lacks. Loading therefore gives five
                // entries.
                File.AppendAllText(file, "126;V1;1;1;1\n999;Nothing;0;0;0\n126;CrvNam;1;1;1\n");
                Session.AnswerFileDialog(file);
                Priv.Click(s.Form, "BtnPresetLoadClick");
                Assert.Equal("5", s.Get<TextBox>("tbPresetNumElem").Text);
                Assert.Equal("Preset: " + Path.GetFileName(file), s.Get<GroupBox>("gbPreset").Text);
                DataGridView list = s.Get<DataGridView>("dgvPreset");
                // The V1 entry, with 1;1 in its middle fields, is listed with "[1]" in its third
                // column.
                Assert.Equal(new object[] { "126", "V1", "[1]" }, ConnectTests.Row(list, 2));

                DataGridView view = PrepareAndShow(s);
                // Only the model 999 entry has no value, so four of five are found, and V1 is
                // shown with its index as V1[1].
                Assert.Equal("Only 4 preset values of 5 found in current device model data", s.Get<TextBox>("tbPresetMessage").Text);
                Assert.Equal("300", view.Rows[0].Cells[1].Value);
                Assert.Equal("100.0", view.Rows[1].Cells[1].Value);
                Assert.Equal("V1[1]", view.Rows[2].Cells[0].Value);
                Assert.Equal("90.0", view.Rows[2].Cells[1].Value);

                // A click on the Write header writes nothing; a string of digits is written as text.
                Priv.Call(s.Form, "DgvFixblockCellClick", view, new DataGridViewCellEventArgs(3, -1));
                // Row 4 is the fifth entry, CrvNam. Its text is written two characters per
                // register from 40316: '2' and '0' give 0x3230, '2' and '4' give 0x3234, and the
                // next register is 0.
                view.Rows[4].Cells[4].Value = "2024";
                Priv.Call(s.Form, "DgvFixblockCellClick", view, new DataGridViewCellEventArgs(3, 4));
                Assert.Equal(new ushort[] { 0x3230, 0x3234, 0 }, new[] { s.Device[40316], s.Device[40317], s.Device[40318] });
            }
            File.Delete(file);
        }
    }
}
