/*
 * Drives the client's main form against in-process DeviceServer instances and checks TCP and RTU
 * connects, model discovery, failed connects, keep-alive, request logging and the device scan.
 * Most tests build a Session, invoke the form's handlers by name through Priv, and register the
 * answer to an expected message box before the click that raises it. Device maps are text lines,
 * each a start address followed by register values. Zeros and Row are helpers that the preset
 * tests use too.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SunSpecDevice;
using Xunit;

namespace SunSpecClient.Tests
{
    public class ConnectTests
    {
        /// <summary>
        /// In the map, model 1 has its header at 40002 and 66 data registers: strings of 16, 16, 8,
        /// 8 and 16 registers plus two single values. That puts the next header at 40070. Model 103
        /// claims 51 registers, one more than the 50 read in the logging test, so its data runs
        /// from 40072 to 40122. Model 120 has its header at 40123 and 26 registers, which leaves
        /// the end marker at 40151. The grid is expected to list each kept model by header address
        /// and length, with 103 dropped.
        /// </summary>
        [Fact]
        public void TcpConnectDiscoversTheModelsAndLeavesOutAWrongLength()
        {
            // Model 1, then model 103 one register too long, then model 120.
            string map = "40000 0x5375 0x6E53\n"
                + "40002 1 66 \"TestMaker\":16 \"TM-5\":16 \"\":8 \"1.0\":8 \"SN-777\":16 1 0x8000\n"
                + "40070 103 51\n"
                + "40072" + Zeros(51) + "\n"
                + "40123 120 26" + Zeros(26) + "\n"
                + "40151 0xFFFF 0\n";
            using (Session s = new Session(map))
            {
                string report = null;
                // The callback gets the message box text, so the complaint about model 103 can be
                // checked after the connect returns.
                Session.AnswerMessageBox("OK", t => report = t);
                s.ConnectTcp();
                Assert.Equal("Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
                Assert.Contains("Length of model 103 is not correct", report);
                DataGridView grid = s.Get<DataGridView>("dataGridView1");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(new object[] { "1", "-", "40002", "66" }, Row(grid, 0));
                Assert.Equal(new object[] { "120", "-", "40123", "26" }, Row(grid, 1));
                Assert.Equal("TM-5", s.Get<TextBox>("tbDeviceModel").Text);
                Assert.Equal("SN-777", s.Get<TextBox>("tbSerialNum").Text);

                // Disconnecting is expected to empty the model grid and the device fields that the
                // connect filled.
                Priv.Click(s.Form, "BtnDisconnectClick");
                Assert.Equal("Not Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal("", s.Get<TextBox>("tbDeviceModel").Text);
            }
        }

        [Fact]
        public void AFailedConnectLeavesConnectUsable()
        {
            using (Session s = new Session())
            {
                // A port or slave ID that is no number, before and after a client was made.
                s.Get<TextBox>("txtPortInput").Text = "port";
                // Each bad input is expected to raise a message box, answered OK here, and the
                // connect button must stay enabled afterwards.
                using (Session.AnswerMessageBox("OK"))
                    Priv.Click(s.Form, "BtnConnectClick");
                Assert.True(s.Get<Button>("btnConnect").Enabled);
                // The port is set back to the device's, so that only the slave ID is bad in the
                // second attempt.
                s.Get<TextBox>("txtPortInput").Text = s.Port.ToString();
                s.Get<TextBox>("txtSlaveAddressInput").Text = "id";
                using (Session.AnswerMessageBox("OK"))
                    Priv.Click(s.Form, "BtnConnectClick");
                Assert.True(s.Get<Button>("btnConnect").Enabled);

                // With the device stopped nothing answers at the port, which the client reports as
                // not ready, and the form stays disconnected.
                s.Device.Stop();
                string report = null;
                Session.AnswerMessageBox("OK", t => report = t);
                s.ConnectTcp();
                Assert.Contains("not ready for connection", report);
                Assert.True(s.Get<Button>("btnConnect").Enabled);
                Assert.Equal("Not Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);

                // A fresh device on the same port shows that the failed attempts left the form
                // able to connect. PerformClick goes through the button rather than the handler,
                // and the default inverter map yields seven model rows.
                using (DeviceServer device = new DeviceServer(Session.InverterMap))
                {
                    device.Log = null;
                    device.StartTcp("127.0.0.1", s.Port);
                    s.Get<Button>("btnConnect").PerformClick();
                    Assert.Equal("Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
                    Assert.Equal(7, s.Get<DataGridView>("dataGridView1").Rows.Count);
                }
            }
        }

        [Fact]
        public void RtuConnectsTwiceOverAVirtualLineAndDiscoversTheModels()
        {
            // Both names are built from the process ID. For ID 12345 the line is /dev/ttyUSB445,
            // and the suffix always falls in 100 to 1099.
            string dir = Path.Combine(Path.GetTempPath(), "sunspec-rtu-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            string line = "/dev/ttyUSB" + (Process.GetCurrentProcess().Id % 1000 + 100);
            // socat joins two pseudo-terminals in raw mode without echo. The /dev/ttyUSB link is
            // the program's side and is picked from its port list below. The link in the temp
            // folder is the device's side.
            Process socat = Process.Start("socat", "pty,link=" + line + ",raw,echo=0 pty,link=" + dir + "/device,raw,echo=0");
            try
            {
                // The links appear once socat has started, so the test pumps for up to 5 seconds
                // until both exist before anything opens them.
                Assert.True(Session.Pump(() => File.Exists(line) && File.Exists(dir + "/device"), 5000));
                using (DeviceServer device = new DeviceServer(Session.InverterMap))
                using (MainForm form = Session.StartProgram())
                {
                    device.Log = null;
                    device.StartSerial(dir + "/device");
                    ComboBox connIF = Priv.Get<ComboBox>(form, "cbModbusConnIF");
                    connIF.SelectedIndex = connIF.Items.IndexOf("Modbus RTU");
                    ComboBox ports = Priv.Get<ComboBox>(form, "cbbSelectComPort");
                    ports.SelectedIndex = ports.Items.IndexOf(line);
                    // Even parity, the default; the second connect opens the line again.
                    Priv.Get<ComboBox>(form, "cbbParity").SelectedIndex = 0;
                    Priv.Get<TextBox>(form, "txtSlaveAddressInput").Text = "1";
                    // Two rounds check that a disconnect releases the line for the next connect.
                    // Each round expects the full model list and the model and serial strings of
                    // the default map.
                    for (int i = 0; i < 2; i++)
                    {
                        using (Session.AnswerMessageBox("OK"))
                            Priv.Click(form, "BtnConnectClick");
                        Assert.Equal("Connected to Server", Priv.Get<TextBox>(form, "txtConnectedStatus").Text);
                        Assert.Equal(7, Priv.Get<DataGridView>(form, "dataGridView1").Rows.Count);
                        Assert.Equal("ELN-10K-3P", Priv.Get<TextBox>(form, "tbDeviceModel").Text);
                        Assert.Equal("EL10K3-2301-0042", Priv.Get<TextBox>(form, "tbSerialNum").Text);
                        Priv.Click(form, "BtnDisconnectClick");
                    }
                }
            }
            finally
            {
                socat.Kill();
                File.Delete(line);
            }
        }

        [Fact]
        public void KeepAliveNoticesAStoppedDevice()
        {
            using (Session s = new Session())
            {
                s.ConnectTcp();
                // Calling the handler directly runs one keep-alive check at once. While the device
                // is up, that check must leave the connection as it is.
                s.Get<CheckBox>("cbKeepConnAlive").Checked = true;
                Priv.Call(s.Form, "cyclLifeSuppExecute", s.Form, System.EventArgs.Empty);
                Assert.Equal("Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);

                // Once the device has stopped, a single check must report the break in tbErr and
                // return the form to disconnected with connect enabled.
                s.Device.Stop();
                Priv.Call(s.Form, "cyclLifeSuppExecute", s.Form, System.EventArgs.Empty);
                Assert.Equal("Connection broken -> device disconnected", s.Get<TextBox>("tbErr").Text);
                Assert.Equal("Not Connected to Server", s.Get<TextBox>("txtConnectedStatus").Text);
                Assert.True(s.Get<Button>("btnConnect").Enabled);
            }
        }

        [Fact]
        public void LoggingWritesEachRequestAndAnswer()
        {
            // The log file name is relative to the working directory. Deleting it first gives
            // meaning to the check that connecting without logging creates no file.
            File.Delete("logData.txt");
            using (Session s = new Session())
            {
                s.ConnectTcp();
                Assert.False(File.Exists("logData.txt"));
                s.Get<CheckBox>("cbLogging").Checked = true;
                s.ReadModel(103);
                string[] log = File.ReadAllLines("logData.txt");
                // One request for the 50 registers of model 103 at 40072, and its answer.
                Assert.Contains(log, l => l.Contains("Send") && l.Contains("9C 88 00 32"));
                // In the request, 9C 88 is 40072 and 00 32 is 50. The answer starts with function
                // code 03 and byte count 0x64, which is 100 bytes for 50 registers.
                Assert.Contains(log, l => l.Contains("Receive") && l.Contains("03 64"));
                s.Get<CheckBox>("cbLogging").Checked = false;
                // After logging is turned off, another read must leave the line count unchanged.
                int lines = log.Length;
                s.ReadModel(103);
                Assert.Equal(lines, File.ReadAllLines("logData.txt").Length);
            }
        }

        [Fact]
        public void DeviceScanListsSunSpecAndOtherModbusDevices()
        {
            using (Session s = new Session())
            using (DeviceServer plain = new DeviceServer("40000 1 2 3 4\n"))
            using (DeviceServer other = new DeviceServer("100 1 2\n"))
            {
                plain.Log = null;
                plain.StartTcp("127.0.0.2", s.Port);
                // Answers the read at 40000 with an exception, as a plain Modbus device does.
                other.Log = null;
                other.StartTcp("127.0.0.3", s.Port);
                string[][] found = null;
                string result = null;
                // The scan form is driven from the callback registered with WhenOpen, which the
                // test expects to run once BtnDevScanClick opens it. It scans last octets 1 to 3
                // and copies the list with trailing NUL padding trimmed.
                Session.WhenOpen<FormDeviceScan>(scan =>
                {
                    Priv.Get<NumericUpDown>(scan, "nudIPAddrFrom").Value = 1;
                    Priv.Get<NumericUpDown>(scan, "nudIPAddrTo").Value = 3;
                    Priv.Click(scan, "BtnStartScanClick");
                    DataGridView list = Priv.Get<DataGridView>(scan, "dgvScanDevList");
                    found = new string[list.Rows.Count][];
                    for (int i = 0; i < found.Length; i++)
                        found[i] = new[] { (string)list.Rows[i].Cells[0].Value, ((string)list.Rows[i].Cells[1].Value).TrimEnd('\0'), ((string)list.Rows[i].Cells[2].Value).TrimEnd('\0') };
                    result = Priv.Get<TextBox>(scan, "tbResult").Text.Trim();
                    // Moving the current cell to row 1 and then back to row 0 leaves the SunSpec
                    // device selected. The check on txtIpAddressInput below expects its address to
                    // reach the main form.
                    list.CurrentCell = list.Rows[1].Cells[0];
                    list.CurrentCell = list.Rows[0].Cells[0];
                    Priv.Click(scan, "BtnCloseClick");
                });
                // The address starts at .9, outside the scanned range, so only the scan can set it
                // to 127.0.0.1. The scan is expected to take the first three octets from it.
                s.Get<TextBox>("txtIpAddressInput").Text = "127.0.0.9";
                s.Get<TextBox>("txtPortInput").Text = s.Port.ToString();
                Priv.Click(s.Form, "BtnDevScanClick");
                Assert.Equal("Found 1 SunSpec devices and 2 Modbus devices", result);
                Assert.Equal(new[] { "127.0.0.1", "ELN-10K-3P", "EL10K3-2301-0042" }, found[0]);
                Assert.Equal(new[] { "127.0.0.2", "Modbus device", "" }, found[1]);
                Assert.Equal(new[] { "127.0.0.3", "Modbus device", "" }, found[2]);
                Assert.Equal(3, found.Length);
                Assert.Equal("127.0.0.1", s.Get<TextBox>("txtIpAddressInput").Text);
            }
        }

        /// <summary>
        /// Gives n zero values, each with a leading space, so they can follow a number directly:
        /// Zeros(3) is " 0 0 0".
        /// </summary>
        internal static string Zeros(int n)
        {
            return string.Concat(System.Linq.Enumerable.Repeat(" 0", n));
        }

        /// <summary>
        /// Copies one row's values across every column, so a whole row can be compared with a
        /// single Assert.Equal.
        /// </summary>
        internal static object[] Row(DataGridView grid, int row)
        {
            object[] cells = new object[grid.Columns.Count];
            for (int i = 0; i < cells.Length; i++)
                cells[i] = grid.Rows[row].Cells[i].Value;
            return cells;
        }
    }
}
