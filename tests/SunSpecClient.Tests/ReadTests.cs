/*
 * Checks how the main window reads SunSpec models from the device over TCP and fills its fixed
 * block and repeat block tables. It covers single reads, cyclic reads, register offsets inside
 * repeated curves, and decoding by type, scale factor and not-implemented marker. Most tests use
 * the default device map. Two use the small map built by DecodeMap, whose values are chosen so
 * each decoded cell has exactly one expected text. Cell looks a value up by its row label and
 * gives null when that row is absent, which is how hidden values are detected.
 */
using System.Windows.Forms;
using Xunit;

namespace SunSpecClient.Tests
{
    public class ReadTests
    {
        // A device with models 1, 102, 103, 122, 126 (one curve) and 130 (one curve).
        static string DecodeMap()
        {
            // Models follow each other with no gap. Each header is an ID and a length, and the
            // next model starts at its data start plus that length, e.g. 40124 + 50 = 40174. The
            // end marker at 40348 makes 350 registers from 40000.
            ushort[] r = new ushort[350];
            System.Action<int, int[]> put = (addr, v) =>
            {
                for (int i = 0; i < v.Length; i++)
                    r[addr - 40000 + i] = (ushort)v[i];
            };
            put(40000, new[] { 0x5375, 0x6E53, 1, 66 });
            string mn = "SunSpec Test Manufacturer".PadRight(32);
            // Two characters go into each register, the first in the high byte. Padding to 32
            // characters fills all 16 registers from 40004.
            for (int i = 0; i < 16; i++)
                r[4 + i] = (ushort)((mn[2 * i] << 8) | mn[2 * i + 1]);
            string opt = "OPT-16-CHARACTER";                         // Opt fills its 8 registers
            for (int i = 0; i < 8; i++)
                r[36 + i] = (ushort)((opt[2 * i] << 8) | opt[2 * i + 1]);
            put(40070, new[] { 102, 50 });
            put(40072 + 16, new[] { 1000, 0, -850, 0 });              // VA, VA_SF, VAr, VAr_SF
            put(40122, new[] { 103, 50 });
            put(40124, new[] { 4347, 1449, 1452, 0xFFFF, -2 });      // A, AphA, AphB, AphC n.i., A_SF
            put(40124 + 7, new[] { 2301 });                          // PhVphA
            put(40124 + 11, new[] { -1, 9980, 0, 5001, -2 });        // V_SF, W, W_SF, Hz, Hz_SF
            put(40124 + 18, new[] { -850, 0, 996, 0x8000, 0x00BC, 0x614E, 0 }); // VAr, VAr_SF, PF, PF_SF n.i., WH, WH_SF
            put(40174, new[] { 122, 44 });
            put(40176 + 3, new[] { 1, 0, 0, 5 });                    // ActWh = 2^48 + 5
            put(40220, new[] { 126, 64 });
            // Model 126 has ten fixed registers, then one 54-register curve from offset 10, so 10
            // + 54 = 64, as its header says.
            put(40222, new[] { 1, 1, 0, 0, 0, 1, 4, -1, -1, 0 });   // ActCrv .. NCrv 1, NPt 4, V_SF -1, DeptRef_SF -1
            put(40222 + 10, new[] { 4, 2, 920, 300 });               // ActPt, DeptRef, V1, VAr1
            // Point pairs start at offset 12, so pair 20 sits at 12 + 2 × 19 = 50.
            put(40222 + 50, new[] { 950, -120 });                    // V20, VAr20
            // The point pairs end at 52, and eight registers up to 59 come before RmpTms1 at 60.
            put(40222 + 60, new[] { 7, 30, 40, 0 });                 // RmpTms1, RmpDecTmm, RmpIncTmm, ReadOnly
            put(40286, new[] { 130, 60 });
            put(40288, new[] { 1, 1, 0, 0, 0, 1, 4, -1, 0 });       // .. NCrv 1, NPt 4, Tms_SF -1, V_SF
            put(40288 + 33, new[] { 125 });                          // Tms12
            put(40348, new[] { 0xFFFF, 0 });
            // The map text is the start address followed by every register in decimal, which
            // Session passes to the device.
            return "40000 " + string.Join(" ", r) + "\n";
        }

        static string Cell(Session s, string grid, string label, int col = 1)
        {
            // Column 0 holds the label. col picks the value (1) or the unit (2); in the repeat
            // table there is one column per curve and then the unit.
            foreach (DataGridViewRow row in s.Get<DataGridView>(grid).Rows)
                if ((string)row.Cells[0].Value == label)
                    return (string)row.Cells[col].Value;
            return null;
        }

        [Fact]
        public void ReadOnceFillsTheFixedAndRepeatTables()
        {
            using (Session s = new Session())
            {
                s.ConnectTcp();
                s.ReadModel(103);
                // The headline gives where the model header starts, 40070, not where its data
                // starts.
                Assert.Equal("Three phase inverter model (Model: 103) / Start: 40070 / Length: 50", s.Get<TextBox>("tbModelHeadline").Text);
                Assert.Equal("230.1", Cell(s, "dgvFixblock", "Phase Voltage AN"));
                Assert.Equal("V", Cell(s, "dgvFixblock", "Phase Voltage AN", 2));
                Assert.Equal("50.01", Cell(s, "dgvFixblock", "Hz"));

                s.ReadModel(126);
                DataGridView rep = s.Get<DataGridView>("dgvRepeatblock");
                Assert.True(rep.Visible);
                Assert.Equal(4, rep.Columns.Count);
                // The default map has two curves, so the repeat table has a label column, one
                // column per curve and a unit column: four in all.
                Assert.Equal("2", Cell(s, "dgvFixblock", "NCrv"));
                Assert.Equal("92.0", Cell(s, "dgvRepeatblock", "V1", 1));
                Assert.Equal("90.0", Cell(s, "dgvRepeatblock", "V1", 2));
                Assert.Equal("% VRef", Cell(s, "dgvRepeatblock", "V1", 3));
                Assert.Equal("VV-WIDE", Cell(s, "dgvRepeatblock", "CrvNam", 2));
            }
        }

        [Fact]
        public void CyclicReadRefreshesUntilStop()
        {
            using (Session s = new Session())
            {
                s.ConnectTcp();
                s.Get<NumericUpDown>("nudReadCyclInterval").Value = 300;
                ComboBox models = s.Get<ComboBox>("cmbModelList");
                // The list holds boxed uint values, so the search uses 103u; a plain int would not
                // match and would select nothing.
                models.SelectedIndex = models.Items.IndexOf(103u);
                s.Get<CheckBox>("cbReadCyclic").Checked = true;
                Priv.Click(s.Form, "btnReadStartClick");
                // Pump keeps the window's read timer running for up to ten seconds until the value
                // appears.
                Assert.True(Session.Pump(() => Cell(s, "dgvFixblock", "Hz") == "50.01"));
                s.Device[40072 + 14] = 4990;
                Assert.True(Session.Pump(() => Cell(s, "dgvFixblock", "Hz") == "49.90"));

                // A value turning not implemented, and back, while such values are hidden.
                int rows = s.Get<DataGridView>("dgvFixblock").Rows.Count;
                // Offset 3 is AphC. 0xFFFF marks it not implemented, so while such values are
                // hidden its row leaves the table.
                s.Device[40072 + 3] = 0xFFFF;
                Assert.True(Session.Pump(() => Cell(s, "dgvFixblock", "Amps PhaseC") == null));
                // 400 ms is longer than the 300 ms interval, so a further read has time to run and
                // must leave exactly one row missing.
                Session.Wait(400);
                Assert.Equal(rows - 1, s.Get<DataGridView>("dgvFixblock").Rows.Count);
                s.Device[40072 + 3] = 1446;
                Assert.True(Session.Pump(() => Cell(s, "dgvFixblock", "Amps PhaseC") == "14.46"));
                Assert.Equal(rows, s.Get<DataGridView>("dgvFixblock").Rows.Count);
                Priv.Click(s.Form, "BtnReadStopClick");
                s.Device[40072 + 14] = 5010;
                // 800 ms spans more than two intervals, yet Hz must keep the value of the last
                // read before stop.
                Session.Wait(800);
                Assert.Equal("49.90", Cell(s, "dgvFixblock", "Hz"));
            }
        }

        [Fact]
        public void RegisterTableHasTheRightOffsetsLabelsAndTypes()
        {
            using (Session s = new Session(DecodeMap()))
            {
                s.ConnectTcp();
                s.ReadModel(126);
                // V20 950 and VAr20 -120 with scale factors of -1 give 95.0 and -12.0; DeptRef 2
                // is shown unscaled.
                Assert.Equal("95.0", Cell(s, "dgvRepeatblock", "V20"));
                Assert.Equal("-12.0", Cell(s, "dgvRepeatblock", "VAr20"));
                Assert.Equal("7", Cell(s, "dgvRepeatblock", "RmpTms1"));
                Assert.Equal("30", Cell(s, "dgvRepeatblock", "RmpDecTmm"));
                Assert.Equal("2", Cell(s, "dgvRepeatblock", "DeptRef"));
                // Scale-factor rows such as DeptRef_SF show only while this box is checked; the
                // model is read again to see them.
                s.Get<CheckBox>("cbShowScalefact").Checked = true;
                s.ReadModel(126);
                Assert.Equal("-1", Cell(s, "dgvFixblock", "DeptRef_SF"));
                s.Get<CheckBox>("cbShowScalefact").Checked = false;

                s.ReadModel(130);
                // Tms12 of 125 with Tms_SF -1 reads 12.5, so model 130's time points use their own
                // scale factor.
                Assert.Equal("12.5", Cell(s, "dgvRepeatblock", "Tms12"));

                s.ReadModel(102);
                Assert.Equal("-850", Cell(s, "dgvFixblock", "VAr"));
                // The VAr unit in model 102 is shown as var.
                Assert.Equal("var", Cell(s, "dgvFixblock", "VAr", 2));
            }
        }

        [Fact]
        public void ValuesAreDecodedByTypeScaleAndMarker()
        {
            using (Session s = new Session(DecodeMap()))
            {
                s.ConnectTcp();
                s.ReadModel(1);
                Assert.Equal("SunSpec Test Manufacturer", Cell(s, "dgvFixblock", "Manufacturer"));
                Assert.Equal("OPT-16-CHARACTER", Cell(s, "dgvFixblock", "Options"));

                s.ReadModel(122);
                // ActWh 1, 0, 0, 5 is joined into one 64-bit value, high register first: 1 × 2^48
                // + 5 = 281474976710661.
                Assert.Equal("281474976710661", Cell(s, "dgvFixblock", "ActWh"));

                // Scale factors, signed values, and not-implemented markers hidden or shown.
                s.ReadModel(103);
                // 4347 with A_SF -2 gives 43.47.
                Assert.Equal("43.47", Cell(s, "dgvFixblock", "Amps"));
                Assert.Equal("-850", Cell(s, "dgvFixblock", "VAr"));
                Assert.Null(Cell(s, "dgvFixblock", "Amps PhaseC"));
                // The WH registers 0x00BC and 0x614E form 0x00BC614E = 12345678, with WH_SF 0.
                Assert.Equal("12345678", Cell(s, "dgvFixblock", "WattHours"));
                // Once not-implemented values are shown, the marked row reads n.i. while the
                // neighbouring phase keeps its scaled value, 1452 → 14.52.
                s.Get<CheckBox>("cbShowNiValues").Checked = true;
                s.ReadModel(103);
                Assert.Equal("n.i.", Cell(s, "dgvFixblock", "Amps PhaseC"));
                Assert.Equal("14.52", Cell(s, "dgvFixblock", "Amps PhaseB"));
            }
        }
    }
}
