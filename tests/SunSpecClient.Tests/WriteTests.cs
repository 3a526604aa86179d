/*
 * Each test opens a Session connected over TCP to a simulated device, picks a point in the combo
 * box, sets the write control and invokes the write button handler by name through Priv.Click. It
 * then checks the raw registers on s.Device and what the form shows afterwards. Each test disposes
 * its Session at the end.
 */
using System.Windows.Forms;
using Xunit;

namespace SunSpecClient.Tests
{
    public class WriteTests
    {
        // In inverter.map: model 123 data at 40184, model 126 data at 40210.
        const int WMaxLimPct = 40184 + 3, ModEna = 40210 + 1, CrvNam2 = 40210 + 10 + 54 + 42;

        /// <summary>
        /// An item missing from the list gives index -1, which clears the selection. DoEvents lets
        /// the selection handling fill the write controls before the test reads them.
        /// </summary>
        static void SelectPoint(Session s, string item)
        {
            ComboBox points = s.Get<ComboBox>("cmbSelSunSVal");
            points.SelectedIndex = points.Items.IndexOf(item);
            Application.DoEvents();
        }

        [Fact]
        public void ScaledValueIsWrittenAndReadBack()
        {
            using (Session s = new Session())
            {
                s.ConnectTcp();
                SelectPoint(s, "WMaxLimPct (123)");
                NumericUpDown value = s.Get<NumericUpDown>("tbWrSunSVal");
                Assert.Equal(100.0m, value.Value);
                Assert.Equal("% WMax", s.Get<TextBox>("lblWrSunSValUnit").Text);

                value.Value = 55.5m;
                Priv.Click(s.Form, "btnWrSunSValClick");
                // The point is stored scaled by ten, so 55.5 becomes 555.
                Assert.Equal(555, s.Device[WMaxLimPct]);
                // Zeroing the register first means the 235 check can only pass through the second
                // write.
                s.Device[WMaxLimPct] = 0;
                value.Value = 23.5m;
                Priv.Click(s.Form, "btnWrSunSValClick");
                Assert.Equal(235, s.Device[WMaxLimPct]);
                Assert.Equal(23.5m, value.Value);
                Assert.Equal("", s.Get<TextBox>("tbErr").Text);

                // The device drops out between the write and the read-back.
                value.Value = 12.5m;
                // The timer stops the device 300 ms into the click, which runs on this thread.
                // Disposing the timer after the click keeps it from firing again.
                using (new System.Threading.Timer(_ => s.Device.Stop(), null, 300, System.Threading.Timeout.Infinite))
                    Priv.Click(s.Form, "btnWrSunSValClick");
                Assert.Equal(125, s.Device[WMaxLimPct]);
                Assert.Equal(12.5m, value.Value);
                Assert.Equal("Not Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
            }
        }

        [Fact]
        public void StringAndBitfieldPointsAreWrittenFromTheirText()
        {
            using (Session s = new Session())
            {
                s.ConnectTcp();
                SelectPoint(s, "CrvNam[1] (126)");
                TextBox text = s.Get<TextBox>("tbWrSunSStr");
                Assert.Equal("VV-WIDE", text.Text);
                text.Text = "MY-CURVE";
                Priv.Click(s.Form, "btnWrSunSValClick");
                // The text is packed two characters per register, high byte first: "MY" is 0x4D59.
                // The register after the text is zero.
                Assert.Equal(new ushort[] { 0x4D59, 0x2D43, 0x5552, 0x5645, 0 },
                    new[] { s.Device[CrvNam2], s.Device[CrvNam2 + 1], s.Device[CrvNam2 + 2], s.Device[CrvNam2 + 3], s.Device[CrvNam2 + 4] });
                Assert.Equal("MY-CURVE", text.Text);

                // Presetting 0x000a makes the selection read back 10.
                s.Device[ModEna] = 0x000a;
                SelectPoint(s, "ModEna (126)");
                NumericUpDown value = s.Get<NumericUpDown>("tbWrSunSVal");
                Assert.True(value.Hexadecimal);
                Assert.Equal(10m, value.Value);
                value.Value = 0x13;
                Priv.Click(s.Form, "btnWrSunSValClick");
                Assert.Equal(0x13, s.Device[ModEna]);
                // The control shows 0x13 as decimal 19.
                Assert.Equal(19m, value.Value);
            }
        }

        [Fact]
        public void CyclicWriteRepeatsUntilStop()
        {
            using (Session s = new Session())
            {
                s.ConnectTcp();
                s.Get<NumericUpDown>("nudWriteCyclInterval").Value = 300;
                s.Get<CheckBox>("cbWriteCyclIntervall").Checked = false;
                SelectPoint(s, "WMaxLimPct (123)");
                s.Get<CheckBox>("cbWriteCyclic").Checked = true;
                s.Get<NumericUpDown>("tbWrSunSVal").Value = 40m;
                Priv.Click(s.Form, "btnWrSunSValClick");
                Assert.Equal(400, s.Device[WMaxLimPct]);
                s.Device[WMaxLimPct] = 1;
                // The register is reset to 1 and the test waits up to 3000 ms for the cyclic write
                // to restore 400.
                Assert.True(Session.Pump(() => s.Device[WMaxLimPct] == 400, 3000));

                Priv.Click(s.Form, "BtnStopWrSunSValClick");
                // The 400 ms wait lets a write already in progress finish before the register is
                // reset.
                Session.Wait(400);
                s.Device[WMaxLimPct] = 1;
                // The 1000 ms wait spans more than three 300 ms intervals, so a cycle still
                // running would have rewritten 400.
                Session.Wait(1000);
                Assert.Equal(1, s.Device[WMaxLimPct]);
            }
        }
    }
}
