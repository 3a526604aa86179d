/*
 * Sets up the main window of a SunSpec Modbus client: a table of supported models, scale-factor
 * and data buffers, cyclic timers and tooltips, then a constructor that lays out the controls,
 * lists the serial ports and restores saved settings from an INI file. The constructor prints the
 * model table and starts the read and write timers, leaving every read and write control disabled
 * until a connection exists. Helper methods turn a value string into Modbus registers according to
 * its SunSpec type, check dotted IP text, lock and unlock the UI around long actions, and size the
 * fix and repeat block grids to the form. Both closing paths save the configuration before
 * disconnecting an open client. The Shown handler runs the disclaimer dialog and closes the form
 * when the disclaimer is not confirmed.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Resources;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Linq;

[assembly: System.Reflection.AssemblyVersion("1.3.00")]
namespace SunSpecClient
{
	public partial class MainForm : Form
	{
        #region VARIABLES

        /// <summary>
        /// Default address text. The constructor parses it into ipAddr before any saved address is
        /// loaded from the INI file.
        /// </summary>
        string initIP = "10.50.0.152";
        uint baseAddr = 40000;

        // timers for cyclic reading and writing
        private System.Windows.Forms.Timer cyclRdTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer cyclRdLedTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer cyclWrTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer cyclWrLedTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// The constructor gives this timer a 30 s interval and a Tick handler but does not start
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer cyclLifeSuppTimer = new System.Windows.Forms.Timer();

        // INIT
        bool initPhase = true;
        /// <summary>
        /// MainFormShown fills this with the intro line and the two button captions, then hands it
        /// to the disclaimer dialog.
        /// </summary>
        string[] disclaimerTexts = new string[3];

        #endregion
        #region GLOBAL VARIABLES

        /// <summary>
        /// The start and end indexes run on without gaps or overlaps from 0 to 615, each start one
        /// past the previous end. fixLen and repLen are printed as the fixed and repeating block
        /// lengths in the startup model list, and hasWriteVal picks "rw" or "r" there.
        /// </summary>
        public readonly ModelDataStructType[] modelDescription = {
                //DID  vers  start   end  length  length   r/  Description
                //        rep
                //---------------------------------------
                // Common Model
                new ModelDataStructType {DID=1, vers=-1, dataStartI=0,dataEndI=6,         fixLen=66, repLen=0, 
                                         hasWriteVal=false, description="Common model"},              

                // Inverter (Split-Phase) Model
                new ModelDataStructType {DID=102, vers=-1, dataStartI=7,dataEndI=49,      fixLen=50, repLen=0,
                                         hasWriteVal=false, description="Inverter (Split-Phase) model"},

                // Inverter (Three Phase) Model
                new ModelDataStructType {DID=103, vers=-1, dataStartI=50,dataEndI=92,      fixLen=50, repLen=0,
                                         hasWriteVal=false, description="Three phase inverter model"},

                // Inverter (Three Phase using float values) Model
                new ModelDataStructType {DID=113, vers=-1, dataStartI=93,dataEndI=123,     fixLen=60, repLen=0,
                                         hasWriteVal=false, description="Three phase inverter model using float values"},

                // Inverter Controls Nameplate Ratings Model
                new ModelDataStructType {DID=120, vers=-1, dataStartI=124,dataEndI=149,    fixLen=26, repLen=0,
                                         hasWriteVal=false, description="Inverter Controls Nameplate Ratings"},

                // Inverter Controls Basic Settings Model
                new ModelDataStructType {DID=121, vers=-1, dataStartI=150,dataEndI=179,    fixLen=30, repLen=0,
                                         hasWriteVal=true, description="Inverter Controls Basic Settings"},

                // Inverter Controls Extended Measurements and Status Model
                new ModelDataStructType {DID=122, vers=-1, dataStartI=180,dataEndI=199,    fixLen=44, repLen=0,
                                         hasWriteVal=false,  description="Inverter Controls Extended Measurements and Status"},

                // Immediate Inverter Controls Model
                new ModelDataStructType {DID=123, vers=-1, dataStartI=200,dataEndI=223,    fixLen=24, repLen=0,
                                         hasWriteVal=true, description="Immediate Inverter Controls"},

                // Static Volt-VAR Arrays Model
                new ModelDataStructType {DID=126, vers=-1, dataStartI=224,dataEndI=280,    fixLen=10, repLen=54,
                                         hasWriteVal=true, description="Static Volt-VAR Arrays"},

                // LVRT Must Disconnect
                new ModelDataStructType {DID=129, vers=-1, dataStartI=281,dataEndI=333,    fixLen=10, repLen=50,
                                         hasWriteVal=true, description="LVRT Must Disconnect"},

                // HVRT Must Disconnect
                new ModelDataStructType {DID=130, vers=-1, dataStartI=334,dataEndI=386,    fixLen=10, repLen=50,
                                         hasWriteVal=true, description="HVRT Must Disconnect"},

                // Volt-Watt Model
                new ModelDataStructType {DID=132, vers=-1, dataStartI=387,dataEndI=443,    fixLen=10, repLen=54,
                                         hasWriteVal=true, description="Volt-Watt"},

                // Low Frequency Ride-through
                new ModelDataStructType {DID=135, vers=-1, dataStartI=444,dataEndI=496,    fixLen=10, repLen=50,
                                         hasWriteVal=true, description="Low Frequency Ride-through"},

                // High Frequency Ride-through
                new ModelDataStructType {DID=136, vers=-1, dataStartI=497,dataEndI=549,    fixLen=10, repLen=50,
                                         hasWriteVal=true, description="High Frequency Ride-through"},

                // Multiple MPPT inverter
                new ModelDataStructType {DID=160, vers=-1, dataStartI=550,dataEndI=566,    fixLen=8, repLen=20,
                                         hasWriteVal=false, description="Registers for multiple MPPT inverter"},

                // String combiner model
                new ModelDataStructType {DID=403, vers=-1, dataStartI=567,dataEndI=584,    fixLen=16, repLen=8,
                                         hasWriteVal=false, description="String combiner model"},

                // Advanced string combiner model
                new ModelDataStructType {DID=404, vers=-1, dataStartI=585,dataEndI=615,    fixLen=25, repLen=14,
                                         hasWriteVal=false, description="Advanced string combiner model"}
        };

        uint[] fixBlockAddrArr = new uint[256];
        uint[] repeatBlockAddrArr = new uint[256];

        // model information for any encountered model
        public modelType[] deviceModels = new modelType[128];
        
        //scale factors for all modelTypes 
        public double[] sf = new double[16] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        /// <summary>
        /// Powers of ten from 1e-6 to 1e6, so exponent n sits at index n + 6. For example, exponent
        /// -2 gives sfArr[4] = 0.01 and exponent 0 gives sfArr[6] = 1.
        /// </summary>
        public double[] sfArr = new double[]{ 
         // index 0   1   2   3   4    5   6   7   8   9    10    11     12
         //   -6 - 0 + 6 - 0 + 6 - 0 + 6 - 0 + 6 - 0 + 6 - 0 +  6 - 0 +  6 - 0
            1e-06,1e-05,0.0001,0.001,0.01,0.1,1,10,100,1000,10000,100000,1000000 };
        // data area for logged and preset rerieved modbus fb and rb values
        public dataFieldType[] modelData = new dataFieldType[1024];

        int mdIdxFound = -1;
        // to distuingish write readback or normal read mode
        bool writeReadbackActive = true;

        // structure for read and write results from devices
        SunSDataTypeInfoClass readRegData = new SunSDataTypeInfoClass();
        SunSDataTypeInfoClass writeRegData = new SunSDataTypeInfoClass();
        //
        string[] errCodeMsg = {
                                "",
                                "Function code not supported by master",
                                "Starting address invalid or starting address + quantity invalid",
                                "quantity invalid",
                                "error reading",
                                "Response CRC check failed",
                                "No Response from Modbus Slave",
                                "",
                                "",
                                "",
                                "Gateway path unavailable",
                                "Gateway target device failed to respond"
                            };

        // for measurement of host serial or TCP transaction time
        Stopwatch stopW = new Stopwatch();

        ToolTip ToolTip1 = new ToolTip();
        ToolTip ToolTipRdInterval = new ToolTip();
        ToolTip ToolTipWrInterval = new ToolTip();

        // CSV logging
        uint csvLogListMaxEntries = 32;
        ToolTip csvToolTip = new ToolTip();

        // presets
        int presetListMaxLen = 256;
        ToolTip presetToolTip = new ToolTip();
        string presetListName = "";

        FormDeviceScan devScanForm = new FormDeviceScan();
        FormModbusBasic modbusBasic = new FormModbusBasic();

        // seconds since the disclaimer was confirmed the last time
        long tDiff = long.MaxValue;

        #endregion
        #region CONSTRUCTOR

        /// <summary>
        /// Order matters here: controls get their defaults first, timers get their intervals and
        /// handlers, INI values then overwrite both, and only after that are the timers started.
        /// The form ends with every read, write and disconnect control disabled.
        /// </summary>
        public MainForm()
        {
            int i;
            string iniVal;
            long tStamp = long.MaxValue;

            InitializeComponent();

            // The CSV list holds csvLogListMaxEntries (32) slots, allocated once here.
            csvLogList = new csvLogListElem[csvLogListMaxEntries];
            // The version text is read at run time from the assembly metadata, so it follows the
            // AssemblyVersion attribute at the top of the file.
            lblInfo.Text = "ELLENIA SunSpec Client V " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " LIGHT";
            lblAttention.Visible = false;

            // address info box
            gbAddr.Location = new Point(343, 107);
            gbAddr.Size = new Size(322, 104);
            lblAddr.Size = new Size(310, 60);
            lblAddr.Text = "Please click on a value in the SunSpec model value tables below, to see the absolut Modbus register address";
            tbAddr.Location = new Point(6, 76);

            gbDeviceInfo.Visible = true;
            cbLogging.Checked = false;

            // TCP interface is default
            cbModbusConnIF.SelectedIndex = (int)enum_comm_mode.Modbus_TCP_conn;
            // With TCP preselected, only the IP address, port and slave address inputs are shown.
            // The COM port, baud rate, parity and stop bit inputs stay hidden.
            lblIpAddress.Visible = true;
            txtIpAddressInput.Visible = true;
            lblPort.Visible = true;
            txtPortInput.Visible = true;
            lblCOMPort.Visible = false;
            cbbSelectComPort.Visible = false;
            lblSlaveAddress.Visible = true;
            txtSlaveAddressInput.Visible = true;
            lblBaudrate.Visible = false;
            lblParity.Visible = false;
            lblStopbits.Visible = false;
            cbbBaudrate.Visible = false;
            cbbParity.Visible = false;
            cbbStopbits.Visible = false;

            cbViewHex.Enabled = false;
            cbShowNiValues.Enabled = false;
            cbShowScalefact.Enabled = false;
            lblReadCMD.Enabled = false;
            rbFC3.Enabled = false;
            rbFC4.Enabled = false;
            // Both slave IDs start as "1". The INI restores only the serial one, so the TCP ID
            // keeps this value.
            RtuSlaveID = "1";
            TcpSlaveID = "1";
            btnRegisterSet.Visible = false;
            gbBGExtensions.Visible = false;
            tbxSunS.Height = 488;
            dgvRepeatblock.Height = 256;
            // The checkbox mirrors the initial readback flag. The INI value can later replace the
            // checkbox, and the flag is then read back from it.
            cbWriteCyclIntervall.Checked = writeReadbackActive;
            gbCyclReadInterv.Visible = false;
            gbCyclWriteInterv.Visible = false;
            gbAddr.Visible = false;
            cbBGExtensions.Visible = false;
            btnDevScan.Visible = false;
            // Lowering the minimums lets the power and reactive power inputs accept negative
            // values down to -100.
            tbWrSunSVal_power.Minimum = new decimal(-100);
            tbWrSunSVal_reactPow.Minimum = new decimal(-100);

            // CSV logging
            gbCSVLogging.Visible = false;
            // CSV and preset controls start hidden or disabled. waitMode(false) is one path that
            // enables their checkboxes again.
            cbCSVLogging.Enabled = false;
            btnCSVClearList.Enabled = false;
            btnCSVStartLogging.Enabled = false;
            btnCSVStoppLogging.Enabled = false;
            lblCsvSelectMode.Visible = false;
            csvToolTip.IsBalloon = true;
            csvToolTip.BackColor = Color.Yellow;
            csvToolTip.SetToolTip(cbCSVSelectMode, "If ''Select mode'' is checked\nPlease click on a value\nin the tables to select the\nvalue for logging to CSV file");

            // presets
            gbPreset.Visible = false;
            cbPreset.Enabled = false;
            lblPresetSelModeActive.Visible = false;
            btnPresetClearList.Enabled = false;
            btnPresetSave.Enabled = false;
            btnPresetPrepare.Enabled = false;
            btnPresetShow.Enabled = false;
            // The preset array is allocated once with presetListMaxLen (256) slots.
            presetListArr = new PresetListType[presetListMaxLen];
            lblPresetView.Visible = false;
            presetToolTip.IsBalloon = true;
            presetToolTip.BackColor = Color.Yellow;
            presetToolTip.SetToolTip(cbPresetSelMode, "If ''Select mode'' is checked\nPlease click on a value\nin the tables to select the\nvalue and add it to preset list");

            // interval tool tips
            ToolTipRdInterval.IsBalloon = true;
            ToolTipRdInterval.BackColor = Color.Yellow;
            // Each tooltip text is built from the control's own Minimum and Maximum, so it stays
            // in step with the designer settings.
            ToolTipRdInterval.SetToolTip(nudReadCyclInterval, "Min: " + nudReadCyclInterval.Minimum + "\nMax: " + nudReadCyclInterval.Maximum);
            ToolTipWrInterval.IsBalloon = true;
            ToolTipWrInterval.BackColor = Color.Yellow;
            ToolTipWrInterval.SetToolTip(nudWriteCyclInterval, "Min: " + nudWriteCyclInterval.Minimum + "\nMax: " + nudWriteCyclInterval.Maximum);

            // serial ports
            string[] portNames = OrderedPortNames();
            // With no serial port, a placeholder entry keeps the combo box non-empty so that
            // selecting index 0 below succeeds. The RTU entry is also removed from the interface
            // list, which moves any later entries down by one position.
            if (portNames.Length == 0)
            {
                portNames = new string[1];
                portNames[0] = "no COM ports";
                cbModbusConnIF.Items.RemoveAt((int)enum_comm_mode.Modbus_RTU_conn);
                tbErr.Text = "No serial ports available";
            }
            cbbSelectComPort.Items.Clear();
            cbbSelectComPort.Items.AddRange(portNames);
            cbbSelectComPort.SelectedIndex = 0;

            string[] baudRates = { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };
            cbbBaudrate.Items.Clear();
            cbbBaudrate.Items.AddRange(baudRates);
            // Index 4 preselects 19200 baud. A saved rate that is not in this list later falls
            // back to index 0, which is 1200.
            cbbBaudrate.SelectedIndex = 4;

            // settings are stored one level above the version specific folder
            appDataPath = Application.LocalUserAppDataPath;
            // Walks back from the end to the last backslash. For a path A\B\C it stops at the
            // backslash before C and the path becomes A\B. When no backslash is found, the loop
            // ends at index 0 and the path is kept whole.
            for (i = appDataPath.Length - 1; (appDataPath[i] != '\\') && (i > 0); i--)
            {
            }
            if (i > 0)
            {
                appDataPath = appDataPath.Substring(0, i);
            }
            string iniFileName = appDataPath + "\\SunSpecClientSetting.INI";

            // This default address stays in effect until the saved IP text is shown through
            // showIPAddr.
            ipAddr = IPAddress.Parse(initIP);

            // cyclic timers
            cyclRdTimer.Interval = 1000;
            // The 1000 ms default is mirrored into the numeric control so that both agree until
            // the INI may change them.
            cyclRdTimer.Tick += new EventHandler(cyclicRdExecute);
            nudReadCyclInterval.Value = cyclRdTimer.Interval;
            // Both LED timers get 200 ms intervals and their handlers here but are not started.
            cyclRdLedTimer.Interval = 200;
            cyclRdLedTimer.Tick += new EventHandler(cyclRdLedExecute);
            cyclWrTimer.Interval = 1000;
            cyclWrTimer.Tick += new EventHandler(cyclicWrExecute);
            nudWriteCyclInterval.Value = cyclWrTimer.Interval;
            cyclWrLedTimer.Interval = 200;
            cyclWrLedTimer.Tick += new EventHandler(cyclWrLedExecute);

            // restore settings
            if (System.IO.File.Exists(iniFileName))
            {
                // Every setting below comes from this one file. Sections SunSpecClientSetting,
                // SunSpecClientBGExt and SunSpecClientLight are read in that order.
                INIFile.IniReadWrite ini = new INIFile.IniReadWrite(iniFileName);

                // A missing or non-numeric Mode, or the serial mode on a machine whose list has no
                // serial entry, falls back to the first entry.
                int mode;
                cbModbusConnIF.SelectedIndex = (int.TryParse(ini.getValue("SunSpecClientSetting", "Mode", true), out mode) && (mode >= 0) && (mode < cbModbusConnIF.Items.Count)) ? mode : (int)enum_comm_mode.Modbus_TCP_conn;
                // This is the only place the device-scan button becomes visible. Without an INI
                // file it stays hidden even in TCP mode.
                if (cbModbusConnIF.SelectedIndex == (int)enum_comm_mode.Modbus_TCP_conn)
                {
                    btnDevScan.Visible = true;
                }

                string comPort = ini.getValue("SunSpecClientSetting", "COMPort", true);
                // A saved port that is no longer present, or a missing entry, gives index -1 and
                // selects the first listed port.
                int idx = Array.IndexOf(portNames, comPort);
                cbbSelectComPort.SelectedIndex = (idx == -1) ? 0 : idx;

                string comBaud = ini.getValue("SunSpecClientSetting", "COMBaud", true);
                idx = Array.IndexOf(baudRates, comBaud);
                cbbBaudrate.SelectedIndex = (idx == -1) ? 0 : idx;

                txtIpAddressInput.Text = ini.getValue("SunSpecClientSetting", "IPAddress", true);
                showIPAddr();

                // If parity or stop bits fail to convert, everything after them in this block is
                // skipped. The catch then resets parity and stop bits to index 0, shows the TCP
                // slave ID and sets the port to 502, the standard Modbus TCP port.
                try
                {
                    cbbParity.SelectedIndex = Convert.ToInt32(ini.getValue("SunSpecClientSetting", "COMParity", true));
                    cbbStopbits.SelectedIndex = Convert.ToInt32(ini.getValue("SunSpecClientSetting", "COMStopBits", true));
                    // Only the serial slave ID is read from the file. The address box shows it
                    // only when the serial interface is selected.
                    RtuSlaveID = ini.getValue("SunSpecClientSetting", "COMID", true);
                    if (cbModbusConnIF.SelectedIndex == (int)enum_comm_mode.Modbus_TCP_conn)
                    {
                        txtSlaveAddressInput.Text = TcpSlaveID;
                    }
                    else
                    {
                        txtSlaveAddressInput.Text = RtuSlaveID;
                    }
                    txtPortInput.Text = ini.getValue("SunSpecClientSetting", "IPPort", true);
                }
                catch
                {
                    cbbParity.SelectedIndex = 0;
                    cbbStopbits.SelectedIndex = 0;
                    txtSlaveAddressInput.Text = TcpSlaveID;
                    txtPortInput.Text = "502";
                }

                // The assignments run in order, and any value that fails to convert or lies
                // outside a control's range ends the block. Settings before that point are kept
                // and those after it keep their defaults; the empty catch swallows the error.
                try
                {
                    iniVal = ini.getValue("SunSpecClientSetting", "KeepConnAlive", true);
                    if (iniVal != "")
                    {
                        // Only the exact text TRUE checks the box. Any other non-empty text clears
                        // it, and an empty value keeps the default.
                        cbKeepConnAlive.Checked = ("TRUE" == iniVal);
                    }
                    iniVal = ini.getValue("SunSpecClientSetting", "ReadBackDelay", true);
                    if (iniVal != "")
                    {
                        cbWriteCyclIntervall.Checked = ("TRUE" == iniVal);
                    }
                    // The field follows the checkbox whether or not the INI changed it, so the
                    // field and the checkbox agree from here on.
                    writeReadbackActive = cbWriteCyclIntervall.Checked;

                    nudReadCyclInterval.Value = Convert.ToDecimal(ini.getValue("SunSpecClientSetting", "ReadCyclInterval", true));
                    // Each timer takes its interval from the numeric control after the control
                    // accepted the value, so a rejected value leaves the 1000 ms default in both.
                    cyclRdTimer.Interval = (int)nudReadCyclInterval.Value;
                    nudWriteCyclInterval.Value = Convert.ToDecimal(ini.getValue("SunSpecClientSetting", "WriteCyclInterval", true));
                    cyclWrTimer.Interval = (int)nudWriteCyclInterval.Value;

                    tbWrSunSVal_min_discharge_voltage.Value = Convert.ToDecimal(ini.getValue("SunSpecClientBGExt", "MinDischargeVolt", true));
                    tbWrSunSVal_max_charge_voltage.Value = Convert.ToDecimal(ini.getValue("SunSpecClientBGExt", "MaxChargeVolt", true));
                    tbWrSunSVal_max_charge_current.Value = Convert.ToDecimal(ini.getValue("SunSpecClientBGExt", "MaxDischargeCurr", true));
                    tbWrSunSVal_max_discharge_current.Value = Convert.ToDecimal(ini.getValue("SunSpecClientBGExt", "MaxChargeCurr", true));
                    tbWrSunSVal_watchdog.Value = Convert.ToDecimal(ini.getValue("SunSpecClientBGExt", "Watchdog", true));
                    tbWrSunSVal_power.Value = Convert.ToDecimal(ini.getValue("SunSpecClientBGExt", "Power", true));
                    tbWrSunSVal_reactPow.Value = Convert.ToDecimal(ini.getValue("SunSpecClientBGExt", "ReactPower", true));
                }
                catch
                {
                }

                // time since last disclaimer confirmation
                try
                {
                    // tDiff is the number of seconds since the stored stamp. A stamp in the future
                    // gives a negative difference, which is set to long.MaxValue just like an
                    // unreadable stamp, so the disclaimer counts as due.
                    tStamp = Convert.ToInt64(ini.getValue("SunSpecClientLight", "TStamp", true));
                    // tStampOld keeps the stamp exactly as read, separate from the computed
                    // difference.
                    tStampOld = tStamp;
                    tDiff = UnixTimeNow() - tStamp;
                    if (tDiff < 0)
                    {
                        tDiff = long.MaxValue;
                    }
                }
                catch
                {
                    tDiff = long.MaxValue;
                }
            }
            else
            {
                // Without an INI file there is no stamp, so the disclaimer is treated as due.
                tDiff = long.MaxValue;
            }

            sunsValTypesHash = GetSunsValTypes();
            initModelData();

            // list of supported models
            tbxSunS.AppendText("This SunSpec Client supports for following models\n");
            tbxSunS.AppendText("----------------------------------------------------------------------------------------------------------\r\n");
            tbxSunS.AppendText("DID   | Start |   End | Blocklength    | r/ | Description\r\n");
            tbxSunS.AppendText("      |       |       | Fix   | Repeat | rw |            \r\n");
            tbxSunS.AppendText("------+-------+-------+-------+--------+------------------------------------------------------------------\r\n");
            // Prints one row per model, right-aligned to the header columns. For example, the
            // first entry gives DID 1, start 0, end 6, fixed length 66, repeat length 0 and "r".
            for (i = 0; i < modelDescription.Length; i++)
            {
                tbxSunS.AppendText(string.Format("{0,5} | {1,5} | {2,5} | {3,5} | {4,6} | {5,2} | {6}\r\n",
                    modelDescription[i].DID,
                    modelDescription[i].dataStartI,
                    modelDescription[i].dataEndI,
                    modelDescription[i].fixLen,
                    modelDescription[i].repLen,
                    modelDescription[i].hasWriteVal ? "rw" : "r",
                    modelDescription[i].description));
            }

            // The timers start with the intervals restored from the INI or with their 1000 ms
            // defaults.
            cyclRdTimer.Start();
            cyclWrTimer.Start();
            // The life support timer gets a 30 s interval and its handler but is not started here.
            cyclLifeSuppTimer.Interval = 30000;
            cyclLifeSuppTimer.Tick += new EventHandler(cyclLifeSuppExecute);

            // nothing to read or write before connecting
            lblSelectModel.Enabled = false;
            lblRead.Enabled = false;
            cmbModelList.Enabled = false;
            btnReadStart.Enabled = false;
            btnReadStop.Enabled = false;
            cbReadCyclic.Enabled = false;
            btnDisconnect.Enabled = false;
            gbWrVal.Enabled = false;
            btnStopWrSunSVal.Enabled = false;
            btnReadStop.Enabled = false;

            // At start only the text box with the supported model list is visible. The model
            // headline and both block grids stay hidden.
            tbxSunS.Visible = true;
            tbModelHeadline.Visible = false;
            dgvFixblock.Visible = false;
            tbRepeatblock.Visible = false;
            dgvRepeatblock.Visible = false;
        }

        #endregion
        #region FUNCTIONS

        /// <summary>
        /// Converts a value string into 16-bit Modbus registers for one SunSpec type, high word
        /// first, each uint holding one register. Numeric types divide the parsed value by sfVal,
        /// so 230 with sfVal 10 becomes 23. float32, the bitfield types and acc64 ignore sfVal, and
        /// an unknown type returns an empty array.
        /// </summary>
        uint[] getRegArrFromSunsVal(string valStr, string typ, double sfVal, uint size)
        {
            uint[] res = {};
            double wVal = 0;
            double wVal2 = 0;

            // Empty or non-numeric text leaves wVal at 0, so numeric types then encode zero. The
            // bitfield and acc64 cases parse valStr themselves instead.
            if ((valStr != "") && (isStringFloat(valStr) == true))
            {
                wVal = Convert.ToDouble(valStr);
            }
            switch (typ) {
                case "string":
                    // An empty string yields size registers that are all zero.
                    if (valStr == "") {
                        res = new uint[size];
                        res[0] = 0;
                    }
                    else {
                       // Packs two characters per register with the first character in the high
                       // byte: "AB" with size 2 gives 0x4142 and 0x0000. The cast keeps only the
                       // low byte of each char.
                       byte[] b = new byte [size*2];
                       res = new uint[size];
                       int i = 0;
                       for (i = 0; i < valStr.Length; i++) {
                           b[i] = (byte)valStr[i];
                       }
                       // Text that fills all size*2 bytes goes without a terminator.
                       if (i < b.Length)
                           b[i] = 0; // string end
                       for (i = 0; i < size; i++) {
                           res[i]  = (uint)(b[i*2]   << 8);
                           res[i] |= b[i*2+1];
                       }
                    }
                     break;
                case "sunssf":
                case "int16":
                     res = new uint[1];
                     // Convert.ToUInt32 rounds the quotient to the nearest integer. Negative
                     // values become 16-bit two's complement: -5 with sfVal 1 gives ((5 & 0xffff)
                     // ^ 0xffff) + 1 = 0xFFFB.
                     wVal2 = (wVal/sfVal);
                     if (wVal2 >= 0) {
                         res[0] = Convert.ToUInt32(wVal2);
                     }
                     else {
                         res[0] = ((Convert.ToUInt32(-wVal2) & 0xffff) ^ 0xffff) + 1;
                     }
                     break;
                case "uint16":
                case "count":
                case "enum16":
                     // There is no sign handling here. Convert.ToUInt32 rounds the quotient, and a
                     // quotient below -0.5 raises OverflowException to the caller.
                     res = new uint[1];
                     wVal2 = (wVal/sfVal);
                     res[0] = Convert.ToUInt32(wVal2);
                     break;
                case "pad":
                     // Pad registers are encoded exactly like int16, including two's complement
                     // for negative values.
                     res = new uint[1];
                     wVal2 = (wVal/sfVal);
                     if (wVal2 >= 0) {
                         res[0] = Convert.ToUInt32(wVal2);
                     }
                     else {
                         res[0] = ((Convert.ToUInt32(-wVal2) & 0xffff) ^ 0xffff) + 1;
                     }
                     break;
                
                case "float32":
                     // The IEEE 754 bits of the unscaled value, high word first, as
                     // getFLOAT32from2Registers reads them back.
                     res = new uint[2];
                     // The float's bits are split into two registers: 1.0 has the bits 0x3F800000,
                     // which gives 0x3F80 and 0x0000.
                     uint f32 = BitConverter.ToUInt32(BitConverter.GetBytes((float)wVal), 0);
                     res[0] = (f32 & 0xffff0000) >> 16;
                     res[1] = (f32 & 0x0000ffff);
                     break;
                case "int32":
                     // Negative values use 32-bit two's complement: -1 gives v2 = (1 ^ 0xffffffff)
                     // + 1 = 0xFFFFFFFF, so both registers are 0xFFFF. A positive 70000 (0x11170)
                     // gives 0x0001 and 0x1170.
                     res = new uint[2];
                     wVal2 = (wVal/sfVal); 
                     if (wVal2 >= 0) {
                         res[0] = (Convert.ToUInt32(wVal2) & 0xffff0000) >> 16;
                         res[1] = (Convert.ToUInt32(wVal2) & 0x0000ffff);
                     }
                     else {
                         uint v2 = ((Convert.ToUInt32(-wVal2) & 0xffffffff) ^ 0xffffffff) + 1;
                         res[0] = (v2 & 0xffff0000) >> 16;
                         res[1] = (v2 & 0x0000ffff);
                     }
                     break;

                case "acc32": 
                case "enum32":
                case "uint32":
                     res = new uint[2];
                     wVal2 = (wVal/sfVal); 
                     // Rounded like the other cases, so 2.3 / 0.1 = 22.999... gives 23. Negative
                     // or too-large doubles give an unspecified uint rather than an exception.
                     uint  v = (uint)Math.Round(wVal2);
                     res[0] = (v & 0xffff0000) >> 16;
                     res[1] = (v & 0x0000ffff);
                     break;
                case "bitfield16":
                     res = new uint[1];
                     // valStr is read as hexadecimal, so "1A" gives 26. Bits above the low 16 are
                     // dropped.
                     v = Convert.ToUInt32(valStr, 16);
                     res[0] = (v & 0x0000ffff);
                     break;
                case "bitfield32":
                     res = new uint[2];
                     // The 32-bit hex value is split into a high and a low register, so "12345678"
                     // gives 0x1234 and 0x5678.
                     v = Convert.ToUInt32(valStr, 16);
                     res[0] = (v & 0xffff0000) >> 16;
                     res[1] = (v & 0x0000ffff);
                     break;
                case "acc64": 
                     res = new uint[4];
                     // valStr is read as a decimal number and split into four registers from high
                     // to low: 65537 (0x10001) gives 0, 0, 1, 1.
                     ulong v64 = Convert.ToUInt64(valStr);
                     res[0] = (uint)((v64 & 0xffff000000000000) >> 48);
                     res[1] = (uint)((v64 & 0x0000ffff00000000) >> 32);
                     res[2] = (uint)((v64 & 0x00000000ffff0000) >> 16);
                     res[3] = (uint)((v64 & 0x000000000000ffff) >>  0);               
                     break;
            }
            return res;
        }

        // sort com ports to get a nice listing
        private string[] OrderedPortNames()
        {
            // Orders the ports by the number after the first three characters, so COM2 comes
            // before COM10. Names of three or fewer characters, or without a number after them,
            // get key 0 and come first, and OrderBy keeps their relative order.
            int num;

            // List available ports sorted by number in string array to access alphabetical posotion
            string[] portArr = SerialPort.GetPortNames().OrderBy(a => a.Length > 3 && int.TryParse(a.Substring(3), out num) ? num : 0).ToArray();
            string[] pArr = new string[portArr.Length];
            for (int i = 0; i < portArr.Length; i++)
            { pArr[i] = portArr[i]; }
            return pArr;
        }

        #region IP Address Check

        /*
         * Checks a string for valid IP Adress
         * String needs to be in dotted decimal format: 0.0.0.0 up to 255.255.255.255
         * Every address byte needs to have one to three digits.
         */
        public bool checkIPValid(string strIP, ref IPAddress ipAddr)
        {
            int index = 0; //Index in current string
            const char delimiter = '.';

            // Split keeps empty parts, so "1..2.3" has four parts with one empty and is refused. A
            // trailing dot gives five parts.
            string[] strIPBytes = strIP.Split(delimiter); //Saves the numbers in an array without the delimiter
            byte[] nIPBytes = new byte[4]; //Same numbers, but in integer format instead

            if (strIPBytes.Length != 4)
            {
                return false;
            }

            const byte bMax = 255; //Max value for a number in any one quad of the address

            foreach (string item in strIPBytes)
            {
                if (item.Length > 3)
                {
                    return false;
                }

                int tempInt;
                if (item.Length > 0)
                {
                    // int.Parse throws on non-digit text such as "1a", so callers must expect a
                    // FormatException as well as false. A sign character passes the length check,
                    // so "-1" parses to -1 and is refused below.
                    tempInt = int.Parse(item);
                }
                else
                {
                    return false;
                }

                if ((tempInt > bMax) || (tempInt < 0))
                {
                    return false;
                }
                nIPBytes[index] = (byte)tempInt;

                // index stops at 3, and with exactly four parts it reaches 3 on the last one.
                if (index < 3)
                {
                    index++;
                }
            }

            // ipAddr is assigned only after all four parts pass, so a false result leaves the
            // caller's value untouched.
            ipAddr = new IPAddress(nIPBytes);

            return true;
        }
        #endregion

        // wait time setting for time consuming actions
        private void waitMode(bool activate)
        {
            // true disables the read, write, preset, CSV, interval and option controls and shows
            // the wait cursor. false enables that same list unconditionally, including controls
            // that were disabled before the wait, so calls belong in pairs around the long action.
            if (activate == true)
            {
                // deactivate further activities while waiting
                btnReadStart.Enabled = false;
                gbPresetBlockWrite.Enabled = false;
                btnWrSunSVal.Enabled = false;
                gbBGExtensions.Enabled = false;
                btnDisconnect.Enabled = false;

                // disbale selection and CSV logging
                gbPreset.Enabled = false;
                gbCSVLogging.Enabled = false;
                
                // disable intervals
                gbCyclReadInterv.Enabled = false;
                gbCyclWriteInterv.Enabled = false;

                // diable elements
                cbViewHex.Enabled = false;
                cbShowNiValues.Enabled = false;
                cbShowScalefact.Enabled = false;
                cbCSVLogging.Enabled = false;
                cbPreset.Enabled = false;
                cbLogging.Enabled = false;
                cbKeepConnAlive.Enabled = false;
                cbErrAlarmTone.Enabled = false;
                lblReadCMD.Enabled = false;
                rbFC3.Enabled = false;
                rbFC4.Enabled = false;
                cbBGExtensions.Enabled = false;
                cbReadCyclic.Enabled = false;

                // activate waiting mouse cursor
                Cursor = Cursors.WaitCursor;
            }
            else
            {
                // re-activate further activities after waiting
                btnReadStart.Enabled = true;
                gbPresetBlockWrite.Enabled = true;
                btnWrSunSVal.Enabled = true;
                gbBGExtensions.Enabled = true;
                btnDisconnect.Enabled = true;

                // enable selection and CSV logging
                gbPreset.Enabled = true;
                gbCSVLogging.Enabled = true;
                
                // enable intervals
                gbCyclReadInterv.Enabled = true;
                gbCyclWriteInterv.Enabled = true;

                // enable elements
                cbViewHex.Enabled = true;
                cbShowNiValues.Enabled = true;
                cbShowScalefact.Enabled = true;
                cbCSVLogging.Enabled = true;
                cbPreset.Enabled = true;
                cbLogging.Enabled = true;
                cbKeepConnAlive.Enabled = true;
                cbErrAlarmTone.Enabled = true;
                lblReadCMD.Enabled = true;
                rbFC3.Enabled = true;
                rbFC4.Enabled = true;
                cbBGExtensions.Enabled = true;
                cbReadCyclic.Enabled = true;

                // activate normal mouse cursor
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region EVENTS
        private void MainFormFormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are saved before the connection is closed, and only a client that exists
            // and reports Connected is disconnected. The sleep below blocks the UI thread.
            saveConf();
            // close modbus connection
            if (((modbusClient != null) && (modbusClient.Connected == true)))
            {
                disconnectDevice();
            }
            Thread.Sleep(200);  // wait some time to allow closing operations to finish
        }

        void QiutToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Register applies the Yes and No captions set here to the following message box.
            // Unregister runs whether or not the user quits.
            MessageBoxManager.Yes = "Yes";
            MessageBoxManager.No = "No";
            MessageBoxManager.Register();
            if (MessageBox.Show("Do you really want to quit the SunSpec Client?", "Quit", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                saveConf();
                // close modbus connection
                if (((modbusClient != null) && (modbusClient.Connected == true)))
                {
                    disconnectDevice();
                }
                Thread.Sleep(200);  // wait some time to allow closing operations to finish
                // Close runs only after the user confirms with Yes, after saving the settings and
                // disconnecting the client.
                Close();
            }
            MessageBoxManager.Unregister();
        }

        void AboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The dialog is modal and is shown with the "LIGHT" version suffix.
            AboutForm aboutForm = new AboutForm();

            aboutForm.setVersionExtension("LIGHT");
            aboutForm.ShowDialog();
        }

        long UnixTimeNow()
        {
            // Returns Unix time in whole seconds: ticks since the Unix epoch divided by
            // TicksPerSecond, truncated toward zero.
            long epochTicks = new DateTime(1970, 1, 1).Ticks;
            return ((DateTime.UtcNow.Ticks - epochTicks) / TimeSpan.TicksPerSecond);
        }
        // -----------------------------------------------------------------------

        void MainFormShown(object sender, EventArgs e)
        {
            // DISCLAIMER, at least every month
            Boolean discl = (tDiff > (30 * 24 * 3600)) ? true : false;
            discl = true;
            if (discl)
            {
                // The first entry is the intro line, and the other two are the captions for
                // accepting and declining.
                disclaimerTexts[0] = "Please read this text carefully by scrolling to the end.\r\n";
                disclaimerTexts[1] = "I do agree";
                disclaimerTexts[2] = "I do not agree";
                
                DisclaimerForm disclForm = new DisclaimerForm();
                disclForm.setRichText();
                disclForm.setTexts(disclaimerTexts);
                // ShowDialog blocks until the dialog closes, and disclaimerShown is set in either
                // case. Without a confirmation, disclaimerNotAccepted is set and the main form
                // closes.
                disclForm.ShowDialog();
                disclaimerShown = true;
                if (disclForm.confirm == false)
                {
                    disclaimerNotAccepted = true;
                    this.Close();
                }
                else
                {
                    disclaimerNotAccepted = false;
                }
            }

        }
        #endregion
        #region OTHER METHODS
        void changeYPosGbCyklInterv()
        {
            // There are three layouts. Preset alone moves the interval boxes to 416/471, preset
            // plus CSV moves them to 560/615, and every other case, including CSV alone, keeps
            // 232/287. The write box sits 55 pixels below the read box in each layout.
            int yPos1 = 232, yPos2 = 287;

            if ((gbPreset.Visible == true) && (gbCSVLogging.Visible == false))
            {
                yPos1 = 416; yPos2 = 471;
            }
            else if ((gbCSVLogging.Visible == true) && (gbPreset.Visible == true))
            {
                yPos1 = 560; yPos2 = 615;
            }

            // Only Y changes. Each box keeps its current X position.
            gbCyclReadInterv.Location = new Point { X = gbCyclReadInterv.Location.X, Y = yPos1 };
            gbCyclWriteInterv.Location = new Point { X = gbCyclWriteInterv.Location.X, Y = yPos2 };
        }

        // adapt the sizes of the fix and repeat block tables to the form size
        private void updateBlockSizes(bool onlyFixBlock)
        {
            int availHeight;
            int gap = 6;
            int headlineHeight = 26;
            int halfHeight;
            int maxFixWidth = 413;
            int maxRepeatWidth = 905;
            int fullHeight, fixHeight, fixWidth, repHeight, repWidth;

            // availHeight is the form height minus 464 pixels, plus the extension box height when
            // that box is unchecked. For a 900-pixel form with the box checked, availHeight is
            // 436, halfHeight is (436 - 52) / 2 = 192 and fullHeight is 410.
            if (cbBGExtensions.Checked)
            {
                availHeight = Size.Height - 454 - 10;
            }
            else
            {
                availHeight = Size.Height - 454 - 10 + gbBGExtensions.Size.Height;
            }

            tbxSunS.Height = availHeight + gap;
            halfHeight = (availHeight - 2 * headlineHeight) / 2;
            fullHeight = availHeight - headlineHeight;

            // The +2 covers the grid border. The -18 in the width removes part of the row header
            // width from the natural size. Rows are counted as Visible and the column widths
            // summed by hand, since Mono's GetRowsHeight(None) and GetColumnsWidth return 0.
            fixHeight = dgvFixblock.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + dgvFixblock.ColumnHeadersHeight + 2;
            fixWidth = dgvFixblock.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + dgvFixblock.RowHeadersWidth - 18;

            // only the fix block table is shown
            if (onlyFixBlock || cbPreset.Checked)
            {
                tbRepeatblock.Visible = false;
                dgvRepeatblock.Visible = false;

                // Preset mode or an onlyFixBlock request hides the repeat grid and lets the fix
                // grid use fullHeight, capped at its content height.
                dgvFixblock.Height = (fixHeight < fullHeight) ? fixHeight : fullHeight;
                if (cbPreset.Checked && lblPresetView.Visible)
                {
                    // In preset view the width follows the content and is not capped at 413.
                    dgvFixblock.Width = fixWidth;
                }
                else
                {
                    dgvFixblock.Width = (fixWidth < maxFixWidth) ? fixWidth : maxFixWidth;
                }
                // Bottom anchoring lets the single grid stretch with the form. The shared layout
                // below resets the anchor to top-left.
                dgvFixblock.Anchor |= AnchorStyles.Bottom;
                return;
            }

            // fix block and repeat block tables share the height
            dgvFixblock.Height = (fixHeight < halfHeight) ? fixHeight : halfHeight;

            // In the shared layout the fix grid is capped at halfHeight, and the repeat grid and
            // its headline are made visible below it.
            tbRepeatblock.Visible = true;
            dgvRepeatblock.Visible = true;

            repHeight = dgvRepeatblock.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + dgvRepeatblock.ColumnHeadersHeight + 2;
            repWidth = dgvRepeatblock.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) + dgvRepeatblock.RowHeadersWidth - 18;

            // The headline and repeat grid go directly under the fix grid, gap pixels apart, with
            // the grid one headline height further down.
            tbRepeatblock.Location = new Point(tbRepeatblock.Location.X, dgvFixblock.Location.Y + dgvFixblock.Height + gap);
            dgvRepeatblock.Location = new Point(dgvRepeatblock.Location.X, dgvFixblock.Location.Y + dgvFixblock.Height + headlineHeight + gap);

            // A fix grid shorter than halfHeight leaves room for the repeat grid. With halfHeight
            // 192, a 100-pixel fix grid and 300 pixels of repeat content, the repeat grid gets 192
            // + 192 - 100 - 6 = 278.
            if (dgvFixblock.Size.Height < halfHeight)
            {
                if (repHeight < halfHeight)
                {
                    dgvRepeatblock.Height = repHeight;
                }
                else
                {
                    dgvRepeatblock.Height = halfHeight + halfHeight - dgvFixblock.Size.Height - gap;
                }
            }
            else
            {
                // A fix grid at its halfHeight cap leaves the repeat grid halfHeight minus the
                // gap, for example 192 - 6 = 186.
                dgvRepeatblock.Height = halfHeight - gap;
            }

            dgvFixblock.Width = (fixWidth < maxFixWidth) ? fixWidth : maxFixWidth;
            dgvFixblock.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // The repeat grid follows its content width, capped at 905 pixels.
            dgvRepeatblock.Width = (repWidth < maxRepeatWidth) ? repWidth : maxRepeatWidth;
        }

        #endregion

    }
}
