/*
 * Checks two tool windows. The first is the Modbus basic window, opened from the main window to
 * read and write single registers over TCP and UDP. The second is the hex view, which dumps a
 * register list. The basic window is modal, so all work on it runs from a WhenOpen timer, and the
 * results are checked after it closes.
 */
using System.Windows.Forms;
using Xunit;

namespace SunSpecClient.Tests
{
    public class ToolTests
    {
        [Fact]
        public void ModbusBasicReadsAndWritesSingleRegisters()
        {
            using (Session s = new Session())
            {
                s.Get<TextBox>("txtIpAddressInput").Text = "127.0.0.1";
                s.Get<TextBox>("txtPortInput").Text = s.Port.ToString();
                string holding = null, input = null, udp = null;
                bool restored = false;
                Session.WhenOpen<FormModbusBasic>(f =>
                {
                    TextBox read = Priv.Get<TextBox>(f, "tbRdValue");
                    // 40086 is 40072 + 14, the Hz register of model 103, which holds 5001 in the
                    // default map.
                    Priv.Get<NumericUpDown>(f, "nudRegister").Value = 40086;
                    Priv.Click(f, "BtnReadSingleHoldRegClick");
                    holding = read.Text;
                    // The device is changed and then read as an input register, which shows 4998,
                    // so both register kinds see the same values.
                    s.Device[40086] = 4998;
                    Priv.Click(f, "BtnReadSingleInputRegClick");
                    input = read.Text;
                    Priv.Get<NumericUpDown>(f, "nudRegister").Value = 40187;
                    Priv.Get<NumericUpDown>(f, "nudWrValue").Value = 777;
                    Priv.Click(f, "BtnWriteSingleRegClick");
                    Priv.Get<CheckBox>(f, "cbUDP").Checked = true;
                    Priv.Click(f, "BtnReadSingleHoldRegClick");
                    udp = read.Text;
                    // A UDP read the device refuses leaves the unit and the flags as they were.
                    Priv.Get<NumericUpDown>(f, "nudRegister").Value = 39000;
                    using (Session.AnswerMessageBox("OK"))
                        Priv.Click(f, "BtnReadSingleHoldRegClick");
                    EasyModbus.ModbusClient client = Priv.Get<EasyModbus.ModbusClient>(f, "modbusClient");
                    restored = client.unitIdentifier == 1 && !client.broadcastFlag;
                    Priv.Get<CheckBox>(f, "cbUDP").Checked = false;
                    Priv.Click(f, "BtnCloseClick");
                });
                Priv.Click(s.Form, "BtnModbusBasicClick");
                // Each read shows decimal, then hex: 5001 is 0x1389 and 777 is 0x309.
                Assert.Equal("5001 (0x1389)", holding);
                Assert.Equal("4998 (0x1386)", input);
                Assert.Equal(777, s.Device[40187]);
                Assert.Equal("777 (0x309)", udp);
                Assert.True(restored);
                // Closing the tool must also leave the main window disconnected and out of basic
                // mode.
                Assert.False(Priv.Get<EasyModbus.ModbusClient>(s.Form, "modbusClient").Connected);
                Assert.False(Priv.Get<bool>(s.Form, "modbusBasicModeActive"));
                Assert.Equal("Not Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
            }
        }

        [Fact]
        public void HexViewDumpsRegistersAndSurvivesItsScrollTimer()
        {
            using (FormHexView hex = new FormHexView())
            {
                uint[] regs = { 0x5375, 0x6E53, 0x0001, 0x0042, 0x454C, 0x4C45, 0x4E49, 0x4100, 0xFFFF };
                // Nine registers from 40000, at eight per line, make two lines, so the address
                // column reads 40000 and 40008.
                hex.WriteHex("Registers", regs, regs.Length, 40000);
                hex.Show();
                // The 300 ms wait lets the scroll timer tick while the window is shown, and the
                // window must still be open afterwards.
                Session.Wait(300);
                Assert.True(hex.Visible);
                Assert.Equal("Hex view: Registers", hex.Text);
                Assert.Equal("40000\n40008\n", Priv.Get<TextBox>(hex, "tbHexLeft").Text);
                string words = Priv.Get<TextBox>(hex, "tbHex").Text;
                Assert.StartsWith("5375 6E53 0001 0042 454C 4C45 4E49 4100 \nFFFF ", words);
                Assert.StartsWith(" SunS...BELLENIA.\n", Priv.Get<TextBox>(hex, "tbHexRight").Text);
            }
        }
    }
}
