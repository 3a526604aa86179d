using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SunSpecDevice;

namespace SunSpecClient.Tests
{
    // The program's main window, started as a user starts it (behind its disclaimer), and a
    // device stand-in on a free loopback port.
    class Session : IDisposable
    {
        public MainForm Form;
        public DeviceServer Device;
        public int Port;

        public static string InverterMap
        {
            get { return File.ReadAllText(DeviceServer.DefaultMapPath); }
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public Session(string map = null)
        {
            Device = new DeviceServer(map ?? InverterMap);
            Device.Log = null;
            Port = FreePort();
            Device.StartTcp("127.0.0.1", Port);
            Form = StartProgram();
        }

        static Session()
        {
            // The settings file goes to a folder of the tests' own.
            string data = Path.Combine(Path.GetTempPath(), "sunspec-tests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(data);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
        }

        // Shows a main window and agrees to the disclaimer as a user does.
        public static MainForm StartProgram()
        {
            MainForm form = new MainForm();
            bool agreed = false;
            WhenOpen<DisclaimerForm>(d =>
            {
                RichTextBox text = Priv.Get<RichTextBox>(d, "richTextBox1");
                text.SelectionStart = text.TextLength;
                text.ScrollToCaret();
                Application.DoEvents();
                Priv.Get<CheckBox>(d, "cbConfirmYes").Checked = true;
                Priv.Get<Button>(d, "btnOK").PerformClick();
                agreed = true;
            });
            form.Show();
            Pump(() => agreed);
            return form;
        }

        // Runs act on the next open form of type T, from inside its modal loop.
        public static void WhenOpen<T>(Action<T> act, string typeName = null) where T : Form
        {
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible && (typeName == null || f.GetType().Name == typeName))
                    {
                        t.Stop();
                        t.Dispose();
                        act((T)f);
                        return;
                    }
                }
            };
            t.Start();
        }

        // Answers the next message box with the button whose caption contains answer; returns
        // the box's text through the callback. Disposing the timer stops waiting.
        public static Timer AnswerMessageBox(string answer, Action<string> seen = null)
        {
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name.Contains("MessageBox") && f.Visible)
                    {
                        t.Stop();
                        t.Dispose();
                        // The box draws its message itself and keeps it in a field.
                        string text = "";
                        foreach (System.Reflection.FieldInfo fi in f.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                            if (fi.FieldType == typeof(string))
                                text += fi.GetValue(f) + "\n";
                        if (seen != null)
                            seen(f.Text + "\n" + text);
                        foreach (Control c in f.Controls)
                        {
                            if (c is Button && c.Text.Replace("&", "").Contains(answer))
                            {
                                ((Button)c).PerformClick();
                                return;
                            }
                        }
                        f.Close();
                        return;
                    }
                }
            };
            t.Start();
            return t;
        }

        // Answers the next file dialog with the given path.
        public static void AnswerFileDialog(string path)
        {
            WhenOpen<Form>(f =>
            {
                Button ok = null;
                foreach (Control c in f.Controls)
                {
                    if (c is ComboBox && c.Text.Contains("."))
                        c.Text = path;
                    if (c is Button && (c.Text == "Save" || c.Text == "Open"))
                        ok = (Button)c;
                }
                ok.PerformClick();
            }, "DialogForm");
        }

        // Lets the window run its timers until done() holds, for at most the given time.
        public static bool Pump(Func<bool> done, int ms = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return done();
        }

        public static void Wait(int ms)
        {
            Pump(() => false, ms);
        }

        public T Get<T>(string name)
        {
            return Priv.Get<T>(Form, name);
        }

        public void ConnectTcp()
        {
            Get<ComboBox>("cbModbusConnIF").SelectedIndex = 0;
            Get<TextBox>("txtIpAddressInput").Text = "127.0.0.1";
            Get<TextBox>("txtPortInput").Text = Port.ToString();
            Get<TextBox>("txtSlaveAddressInput").Text = "1";
            Priv.Click(Form, "BtnConnectClick");
        }

        // Selects a model and reads it once.
        public void ReadModel(uint did)
        {
            ComboBox models = Get<ComboBox>("cmbModelList");
            models.SelectedIndex = models.Items.IndexOf(did);
            Priv.Click(Form, "btnReadStartClick");
            Pump(() => !Priv.Get<bool>(Form, "readDataActive"), 5000);
        }

        public void Dispose()
        {
            Form.Dispose();
            Device.Dispose();
        }
    }
}
