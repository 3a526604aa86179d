/*
 * Handles the main form's connection side of a SunSpec Modbus client. It stores the form's
 * settings in an INI file, opens and closes a Modbus TCP or RTU connection through an EasyModbus
 * client, and drives cyclic reads, cyclic writes and a keep-alive probe from timer ticks.
 * Connecting goes from the button handler to connectModbus, which builds the client and subscribes
 * UpdateConnectedChanged; that handler fills the model and write-value lists when connected, or
 * resets the controls when not. The start and stop buttons only set or clear the readDataActive
 * and writeDataActive flags, and the timer handlers check those flags on every tick.
 * disconnectDevice clears the found device models, closes the client and runs the same reset path.
 * getSunsVarAccessData turns a model DID and point name into register and scale-factor addresses
 * using the model tables.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Linq;


namespace SunSpecClient
{
    #region MainForm
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Save Configuration
        /* ###################################################
        * Save Configuration
        * ===================================================
        * 
        * called while closing the GUI
        * 
        */
        private void saveConf()
        {
            // Receives the result of each setValue call in turn; Save runs only if the last of
            // them reports success.
            bool settStatus = true;
            string comPort;
            string baud;									// Baudrate
            string ipAddr;
            // Defaults to long.MaxValue, the same value stored when the disclaimer was shown but
            // not accepted.
            long currentTimeStamp = long.MaxValue;

            //Store selected config in ini file
            INIFile.IniReadWrite iniFile = new INIFile.IniReadWrite();
            // The INI file lives in the application data folder, so saveConf can run even when the
            // working directory is not writable.
            iniFile.fileName = appDataPath + "\\SunSpecClientSetting.INI";

            // Both combo boxes must have a selected item at this point, or ToString on a null
            // SelectedItem throws.
            comPort = cbbSelectComPort.SelectedItem.ToString();
            baud = cbbBaudrate.SelectedItem.ToString();
            ipAddr = txtIpAddressInput.Text;

            // The connection mode is stored as the combo box index, not its text, so it matches
            // the enum_comm_mode values used to compare SelectedIndex elsewhere.
            settStatus = iniFile.setValue("SunSpecClientSetting", "Mode", cbModbusConnIF.SelectedIndex.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientSetting", "COMPort", comPort, true);
            settStatus = iniFile.setValue("SunSpecClientSetting", "COMBaud", baud, true);

            settStatus = iniFile.setValue("SunSpecClientSetting", "COMParity", cbbParity.SelectedIndex.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientSetting", "COMStopBits", cbbStopbits.SelectedIndex.ToString(), true);
            // RtuSlaveID is stored rather than the text box, because the box may currently show
            // the TCP slave ID; TcpSlaveID is not written.
            settStatus = iniFile.setValue("SunSpecClientSetting", "COMID", RtuSlaveID, true);
            settStatus = iniFile.setValue("SunSpecClientSetting", "IPAddress", ipAddr, true);
            settStatus = iniFile.setValue("SunSpecClientSetting", "IPPort", txtPortInput.Text, true);

            // Checkbox states go into the file as the literal strings "TRUE" or "FALSE".
            settStatus = iniFile.setValue("SunSpecClientSetting", "KeepConnAlive", (cbKeepConnAlive.Checked) ? "TRUE" : "FALSE", true);
            
            // The readback checkbox is first set from writeReadbackActive, so the stored
            // ReadBackDelay reflects that flag and not whatever the user last clicked.
            cbWriteCyclIntervall.Checked = writeReadbackActive;
            settStatus = iniFile.setValue("SunSpecClientSetting", "ReadBackDelay", (cbWriteCyclIntervall.Checked) ? "TRUE" : "FALSE", true);
            settStatus = iniFile.setValue("SunSpecClientSetting", "ReadCyclInterval", nudReadCyclInterval.Value.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientSetting", "WriteCyclInterval", nudWriteCyclInterval.Value.ToString(), true);
            // The battery extension limits are saved from the track bars' integer Value in their
            // own INI section, SunSpecClientBGExt.
            settStatus = iniFile.setValue("SunSpecClientBGExt", "MinDischargeVolt", tbWrSunSVal_min_discharge_voltage.Value.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientBGExt", "MaxChargeVolt", tbWrSunSVal_max_charge_voltage.Value.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientBGExt", "MaxDischargeCurr", tbWrSunSVal_max_charge_current.Value.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientBGExt", "MaxChargeCurr", tbWrSunSVal_max_discharge_current.Value.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientBGExt", "Watchdog", tbWrSunSVal_watchdog.Value.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientBGExt", "Power", tbWrSunSVal_power.Value.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientBGExt", "ReactPower", tbWrSunSVal_reactPow.Value.ToString(), true);
            settStatus = iniFile.setValue("SunSpecClientBGExt", "BGExtActive", (cbBGExtensions.Checked) ? "TRUE" : "FALSE", true);


            // The TStamp value has three outcomes. If the disclaimer was shown and refused,
            // long.MaxValue clears the acceptance. If it was shown and accepted, the current Unix
            // time restarts its validity. If it was not shown this session, the timestamp loaded
            // earlier (tStampOld) is written back unchanged.
            if (disclaimerShown)
            {
                if (disclaimerNotAccepted)  // exit attempted without disclaimer acceptance
                {
                    currentTimeStamp = long.MaxValue;       // clear disclaimer acceptance
                }
                else
                {
                    currentTimeStamp = UnixTimeNow();       // extend disclaimer validitiy
                }
            }
            else
            {
                currentTimeStamp = tStampOld;           // preserve user settings
            }
            // TStamp goes into its own section, SunSpecClientLight, separate from the connection
            // settings.
            settStatus = iniFile.setValue("SunSpecClientLight", "TStamp", currentTimeStamp.ToString(), true);

            // If the last write did not report success, nothing is saved and the file on disk
            // keeps its previous contents.
            if (settStatus)
            {
                iniFile.Save();
            }
        }
        #endregion Save Configuration

        /// <summary>
        /// The LED timer's tick switches the read indicator off again, so each read tick shows up
        /// as a short blink of the checkbox.
        /// </summary>
        private void cyclRdLedExecute(object sender, EventArgs e)
        {
            cbReadCyclLed.Checked = false;
            cyclRdLedTimer.Stop();
        }


        /*####################################################################
        * Cyclical read timer task 
        * 
        * Timer interval time can be adjusted  with the NumericUpDown control 
        */
        private void cyclicRdExecute(object sender, EventArgs e)
        {
            // Passed to the read functions to mark a single, non-repeating read.
            bool updateOnce = false;

            // readDataActive is set by btnReadStartClick and cleared by the stop button, by
            // disconnect, or here after a single read, so the timer can keep ticking without
            // reading.
            if (readDataActive)
            {
                cbReadCyclLed.Checked = true;
                cyclRdLedTimer.Start();

                // With cyclic reading unchecked, this tick performs one read and then clears
                // readDataActive so later ticks do nothing. The read below still runs on this tick
                // even though the flag is already false.
                if (!this.cbReadCyclic.Checked)
                {
                    updateOnce = true;
                    if (!cbPreset.Checked)
                    {
                        waitMode(false);
                    }
                    // Cleared before the read call so that a slow read cannot let the next tick
                    // start a second one-shot read.
                    readDataActive = false;
                    if (!presetViewModeActive)
                    {
                        this.cmbModelList.Enabled = true;
                    }
                    this.btnDisconnect.Focus();
                    this.cbReadCyclic.BackColor = System.Drawing.SystemColors.Control;
                }
                else
                {
                    // while cyclic reading is in progress, mark the cbReadCyclic CheckBox with bright Yellow.
                    this.cbReadCyclic.BackColor = System.Drawing.Color.Yellow;
                }

                // In preset view the preset value list is read instead of the model chosen in
                // cmbModelList. mdIdxFound is the deviceModels index found by btnReadStartClick.
                if (!presetViewModeActive)
                {
                    readModelData(mdIdxFound, modbusClient, updateOnce);
                }
                else
                {
                    readPresetData(modbusClient, updateOnce);
                }
            } 
            else
            {
                // if cyclic reading was stopped by the btnReadStop Button, unmark the cbReadCyclic CheckBox .
                this.cbReadCyclic.BackColor = System.Drawing.SystemColors.Control;
            }
        }
        #region Cyclical write of watts
        /// <summary>
        /// Same blink pattern as the read LED: the write indicator is turned off when its own short
        /// timer fires.
        /// </summary>
        private void cyclWrLedExecute(object sender, EventArgs e)
        {
            cbWriteCyclLed.Checked = false;
            cyclWrLedTimer.Stop();
        }

        /// <summary>
        /// Runs on each write-interval tick; a write happens only while writeDataActive is set and
        /// the cyclic checkbox is checked.
        /// </summary>
        private void cyclicWrExecute(object sender, EventArgs e)
        {
            if (writeDataActive)
            {
                cbWriteCyclLed.Checked = true;
                cyclWrLedTimer.Start();

                // If cyclic writing was unchecked meanwhile, this tick writes nothing; it
                // re-enables the single write button and clears the flag to end the cycle.
                if (!this.cbWriteCyclic.Checked)
                {
                    btnWrSunSVal.Enabled = true;
                    writeDataActive = false;
                    this.cbWriteCyclic.BackColor = System.Drawing.SystemColors.Control;
                    this.btnStopWrSunSVal.Enabled = false;
                }
                else
                {
                    // while cyclic writing is in progress, mark the cbWriteCyclic CheckBox with bright Yellow.
                    this.cbWriteCyclic.BackColor = System.Drawing.Color.Yellow;
                    // writeRegData holds the value set last prepared for writing; the same data is
                    // resent on every tick until writing stops.
                    btnStopWrSunSVal.Enabled = true;
                    writeVal(writeRegData);
                }
            }
            else
            {
                // if cyclic writing was stopped by the btnStopWrSunSVal Button, unmark the cbWriteCyclic CheckBox .
                this.cbWriteCyclic.BackColor = System.Drawing.SystemColors.Control;
                btnStopWrSunSVal.Enabled = false;
            }
        }
        #endregion Cyclical write of watts

        /// <summary>
        /// Keep-alive probe, run on the life-support timer started in UpdateConnectedChanged. It is
        /// skipped during active reads or writes so it does not interleave its request with them.
        /// </summary>
        private void cyclLifeSuppExecute(object sender, EventArgs e)
        {
            // check whether connection is still alive
            if (cbKeepConnAlive.Checked && !readDataActive && !writeDataActive)
            {
                cbReadCyclLed.Checked = true;
                cyclRdLedTimer.Start();

                // Reads a single register at baseAddr only to test the link; the value itself is
                // not used.
                uint[] readVal = ReadRegisters(baseAddr, 1);

                // An empty result array is taken as a broken connection, and the full disconnect
                // path runs so the controls return to the not-connected state.
                if (readVal.Length == 0)
                {
                    disconnectDevice();
                    this.tbErr.Text = "Connection broken -> device disconnected";
                    this.tbErr.BackColor = System.Drawing.Color.Yellow;
                    if (this.cbErrAlarmTone.Checked)
                    {
                        System.Media.SystemSounds.Beep.Play();
                    }
                }
            }
        }

        #region Communications Settings
        /* ###################################################
        * Communications Settings -->
        * Selection of communication mode: Modbus TCP or Modbus RTU (CMBox select)
        * ===================================================
        * 
        * This function is used for toggling and selection the Modbus_TCP_conn or Modbus_RTU_conn
        * Modbus_TCP_conn is the default communication mode
        * 
        * When Modbus_TCP_conn is selected, the Modbus bus protocol via TCP/IP with an Ethernet or WiFi interface is used.
        * Then, the GUI should be displaying the IP Address field and Port Number field
        *
        * Otherwise, Modbus_RTU_conn is selected, the GUI should be displaying the Select COM Port combobox and Baudrate settings area only.
        * 
        */

        private void CbModbusConnIFSelectedIndexChanged(object sender, EventArgs e)
        {
            // The two mode blocks are independent if statements; an index matching neither mode
            // leaves the controls as they are.
            if (cbModbusConnIF.SelectedIndex == (int)enum_comm_mode.Modbus_TCP_conn)
            {
                lblIpAddress.Visible = true;
                txtIpAddressInput.Visible = true;
                lblPort.Visible = true;
                txtPortInput.Visible = true;

                lblCOMPort.Visible = false;
                cbbSelectComPort.Visible = false;

                lblSlaveAddress.Visible = true;
                // The RTU slave ID is kept before the text box is overwritten with the TCP one, so
                // switching modes back and forth restores each mode's own slave address.
                RtuSlaveID = txtSlaveAddressInput.Text;
                txtSlaveAddressInput.Text = TcpSlaveID;
                txtSlaveAddressInput.Visible = true;

                lblIP.Visible = true;
                txtIP.Visible = true;

                lblBaudrate.Visible = false;
                lblParity.Visible = false;
                lblStopbits.Visible = false;
                cbbBaudrate.Visible = false;
                cbbParity.Visible = false;
                cbbStopbits.Visible = false;
                cbUDP.Visible = true;
                btnDevScan.Visible = true;
            }

            // The RTU layout shows the serial port, baud rate, parity and stop-bit controls and
            // hides the IP fields, UDP option and device scan.
            if (cbModbusConnIF.SelectedIndex == (int)enum_comm_mode.Modbus_RTU_conn)
            {
                if (cbbSelectComPort.SelectedText == "")
                {
                    string comPort = cbbSelectComPort.SelectedItem.ToString();
                }

                lblIpAddress.Visible = false;
                txtIpAddressInput.Visible = false;
                lblPort.Visible = false;
                txtPortInput.Visible = false;

                lblCOMPort.Visible = true;
                cbbSelectComPort.Visible = true;

                lblSlaveAddress.Visible = true;
                txtSlaveAddressInput.Text = RtuSlaveID;
                txtSlaveAddressInput.Visible = true;

                lblIP.Visible = false;
                txtIP.Visible = false;

                lblBaudrate.Visible = true;
                lblParity.Visible = true;
                lblStopbits.Visible = true;
                cbbBaudrate.Visible = true;
                cbbParity.Visible = true;
                cbbStopbits.Visible = true;

                // UDP is unchecked as well as hidden, so a UDP choice made in TCP mode cannot
                // carry over into serial mode.
                cbUDP.Checked = false;
                cbUDP.Visible = false;
                btnDevScan.Visible = false;
            }

        }

        /// <summary>
        /// Resolves a host name typed in the address box and shows its first resolved address in
        /// txtIP.
        /// </summary>
        private void showIPAddr()
        {
            string inputStr = txtIpAddressInput.Text;

            // Input containing a dot is not looked up, so a dotted IPv4 address or a dotted host
            // name only shows "-".
            if (inputStr.Contains('.'))
            {
                txtIP.Text = "-";
                return;
            }

            // Dns.GetHostAddresses blocks the UI thread until the lookup finishes. Failures such
            // as an unknown host are reported in a message box, and the field reset to "-".
            try
            {
                IPAddress[] IpInfo = Dns.GetHostAddresses(txtIpAddressInput.Text);
                txtIP.Text = IpInfo[0].ToString();
            }

            catch (Exception exMes)
            {
                MessageBox.Show(exMes.Message);
                txtIP.Text = "-";
            }
        }

        /// <summary>
        /// Pressing Return triggers the same lookup as leaving the field.
        /// </summary>
        private void TxtIpAddressInputKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                showIPAddr();
            }
        }

        private void TxtIpAddressInputLeave(object sender, EventArgs e)
        {
            showIPAddr();
        }
        #endregion Communications Settings
        #region Button Connect
        /* ###################################################
        * Connect to Modbus server
        * ===================================================
        * 
        * This area is used for communication between the Demo Application and the server via Modbus and allow establishing a connection between both. 
        * 
        * This function is connected to "btnConnect" for connecting to the Modbus server
        * 
        * Firstly, the information like IP address and port is taken from the Demo Application, after "Connect" button is pressed.
        * 
        * Then, both Demo Application and server via Modbus try to establish the connection.
        *
        * See function "UpdateConnectedChanged"
        * 
        */
        private void BtnConnectClick(object sender, EventArgs e)
        {
            // Tells CmbModelListSelectedIndexChanged to skip clearing the display once, when
            // UpdateConnectedChanged selects the first model after connecting.
            initPhase = true;

            this.tbErr.BackColor = System.Drawing.Color.White;
            modbusBasicModeActive = false;

            // Both buttons stay disabled until UpdateConnectedChanged sets them according to the
            // resulting connection state.
            btnConnect.Enabled = false;
            btnDisconnect.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            // The mode combo index decides the transport; any other index starts no connection.
            if (cbModbusConnIF.SelectedIndex == (int)enum_comm_mode.Modbus_TCP_conn)
            {
                connectModbus((int)enum_comm_mode.Modbus_TCP_conn);
            }
            else if (cbModbusConnIF.SelectedIndex == (int)enum_comm_mode.Modbus_RTU_conn)
            {
                connectModbus((int)enum_comm_mode.Modbus_RTU_conn);
            }
        }

        /// <summary>
        /// Builds a new EasyModbus client for the chosen transport, configures it from the form's
        /// controls and connects. Any exception from parsing or connecting ends in the catch block.
        /// </summary>
        private void connectModbus(int conn)
        {
            try
            {
                // int.Parse on the port and byte.Parse on the slave address throw on non-numeric
                // or out-of-range text (for example a slave ID of 300 overflows a byte); the catch
                // block reports this as a connection failure.
                if (conn == (int)enum_comm_mode.Modbus_TCP_conn)
                {
                    /*** Connect to modbus server via Ethernet or WiFi ***/
                    modbusClient = new EasyModbus.ModbusClient(txtIpAddressInput.Text, int.Parse(txtPortInput.Text));
                    modbusClient.LogFileFilename = "logData.txt";  // Debugging, because the electronic on the inverter can't use PC tools.
                    modbusClient.debug = cbLogging.Checked;
                    // The unit identifier is the Modbus slave address sent in each request;
                    // byte.Parse limits it to 0–255.
                    modbusClient.UnitIdentifier = byte.Parse(txtSlaveAddressInput.Text);
                    // The handler is attached before Connect so that the connected-state change
                    // raised by Connect updates the controls.
                    modbusClient.connectedChanged += new EasyModbus.ModbusClient.ConnectedChanged(this.UpdateConnectedChanged);
                    modbusClient.Connect(false);
                }
                if (conn == (int)enum_comm_mode.Modbus_RTU_conn)
                {
                    /*** Connect to modbus server via serial communications (RS485 or RS232) ***/
                    string comPort = cbbSelectComPort.SelectedItem.ToString();
                    // For RTU only the port name is given to the constructor; baud rate, parity
                    // and stop bits are set on the client before Connect.
                    modbusClient = new EasyModbus.ModbusClient(cbbSelectComPort.SelectedItem.ToString());  // Select COM Port in Settings
                    modbusClient.LogFileFilename = "logData.txt";  // Debugging, because the electronic on the inverter can't use PC tools.
                    modbusClient.UnitIdentifier = byte.Parse(txtSlaveAddressInput.Text);
                    // The selected baud rate item is converted to an integer, for example "9600"
                    // becomes 9600.
                    modbusClient.Baudrate = System.Convert.ToInt32(cbbBaudrate.SelectedItem);
                    // Parity combo indices map as 0 = Even, 1 = Odd, 2 = None; any other index
                    // leaves the client's parity unchanged.
                    if (cbbParity.SelectedIndex == 0) { modbusClient.Parity = System.IO.Ports.Parity.Even; }
                    if (cbbParity.SelectedIndex == 1) { modbusClient.Parity = System.IO.Ports.Parity.Odd; }
                    if (cbbParity.SelectedIndex == 2) { modbusClient.Parity = System.IO.Ports.Parity.None; }

                    // Stop-bit indices map as 0 = One, 1 = OnePointFive, 2 = Two.
                    if (cbbStopbits.SelectedIndex == 0) { modbusClient.StopBits = System.IO.Ports.StopBits.One; }
                    if (cbbStopbits.SelectedIndex == 1) { modbusClient.StopBits = System.IO.Ports.StopBits.OnePointFive; }
                    if (cbbStopbits.SelectedIndex == 2) { modbusClient.StopBits = System.IO.Ports.StopBits.Two; }

                    modbusClient.connectedChanged += new EasyModbus.ModbusClient.ConnectedChanged(this.UpdateConnectedChanged);
                    modbusClient.Connect(false);
                }
            }
            catch (Exception exMes)
            {
                // The exception text is captured but not shown; the message box always gives the
                // same generic explanation.
                string modbusErrMsg = exMes.Message;
                MessageBox.Show("Modbus server in the inverter is currently not ready for connection or Modbus access is disabled in the inverter.", "Unable to connect to Server", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // If the constructor itself threw, modbusClient still refers to the previous
                // client or null; a client whose input failed before it was wired raises no
                // event. So the controls are reset directly, as in disconnectDevice.
                if (modbusClient != null)
                    modbusClient.Disconnect();
                // Called directly so the controls drop back to the not-connected state without
                // waiting for an event.
                UpdateConnectedChanged(modbusClient);
            }
        }

        /// <summary>
        /// Reads the connection state from modbusClient rather than from sender, so it can be
        /// called with any argument, as disconnectDevice does with a bool.
        /// </summary>
        private void UpdateConnectedChanged(Object sender)
        {
            int i = 0;

            // Any repeat request and the stop button are reset on every state change, whether
            // connecting or disconnecting.
            cyclicRepeatingRequested = false;
            btnReadStop.Enabled = false;

            // In basic Modbus mode this handler changes nothing, so that mode's controls are left
            // alone.
            if (!modbusBasicModeActive)
            {
                // A null client, for example after a constructor exception on the first connect,
                // is treated as not connected.
                if ((modbusClient != null) && (modbusClient.Connected == true))		// Update the connected state and controls related to the connected state.
                {
                    lblAttention.Visible = false;
                    gbConnection.Enabled = false;

                    /*************************/
                    // Read SunSpec device models
                    readDeviceModels();

                    /*************************/

                    this.cmbModelList.Items.Clear();
                    this.cmbSelSunSModFilter.Items.Clear();
                    // Index 0 of the filter list is this "all" entry;
                    // CmbSelSunSModFilterSelectedIndexChanged maps it to filter 0, and the later
                    // items are model DIDs.
                    cmbSelSunSModFilter.Items.Add("All SunSpec models with write values");

                    i = 0;
                    // A model is listed only if it was found on the device (non-null, DID above
                    // zero) and the tool supports its DID. Models with writable values are also
                    // added to the filter list.
                    while (i < deviceModels.Length)
                    {
                        if ((deviceModels[i] != null) && (deviceModels[i].DID > 0) && (isDIDsuppByTool(deviceModels[i].DID)))
                        {
                            this.cmbModelList.Items.Add(deviceModels[i].DID);

                            if (getModelWRTypeByDID(deviceModels[i].DID))
                            {
                                this.cmbSelSunSModFilter.Items.Add(deviceModels[i].DID);
                            }
                        }
                        i += 1;
                    }

                    // list box will display the first Did value of array.
                    if (this.cmbModelList.Items.Count > 0)
                    {
                        // Selecting index 0 raises CmbModelListSelectedIndexChanged, which uses up
                        // the initPhase flag set in BtnConnectClick.
                        this.cmbModelList.SelectedIndex = 0;
                    }

                    if (this.cmbSelSunSModFilter.Items.Count > 0) { this.cmbSelSunSModFilter.SelectedIndex = 0; }

                    this.lblSelectModel.Enabled = true;
                    this.lblRead.Enabled = true;
                    this.cmbModelList.Enabled = true;
                    waitMode(false);
                    this.cbViewHex.Enabled = true;
                    this.cbShowNiValues.Enabled = true;
                    this.cbShowScalefact.Enabled = true;

                    this.lblReadCMD.Enabled = true;
                    this.rbFC3.Enabled = true;
                    this.rbFC4.Enabled = true;

                    // getWriteValList gathers the writable values of the connected models into the
                    // array that the filter handler later reads.
                    writeRegListArr = getWriteValList();
                    if (writeRegListArr.Length > 0)
                    {
                        this.gbWrVal.Enabled = true;
                    }
                    else
                    {
                        // With no writable values, a single placeholder entry (DID 0, name "-") is
                        // kept so that the combo box below has an item and SelectedIndex 0 is
                        // valid. The write group is disabled.
                        writeRegListArr = new WriteRegListType[1];
                        writeRegListArr[0] = new WriteRegListType(0, "-");

                        this.gbWrVal.Enabled = false;
                        this.lblWrSunSValUnit.Text = "";
                        this.tbWrSunSStr.Text = "";
                        this.tbWrSunSVal.Value = 0;
                        this.tbModelWrVal.Text = "";
                    }
                    this.cmbSelSunSVal.Items.Clear();
                    i = 0;
                    while (i < writeRegListArr.Length)
                    {
                        this.cmbSelSunSVal.Items.Add(writeRegListArr[i].sunsName + " (" + writeRegListArr[i].modelDID + ")");
                        i += 1;
                    }
                    // Shows the first write value; each item reads as name plus model DID, for
                    // example "WMax (121)".
                    this.cmbSelSunSVal.SelectedIndex = 0;

                    btnModbusBasic.Enabled = false;

                    txtConnectedStatus.Text = "Connected to Server";
                    txtConnectedStatus.BackColor = System.Drawing.Color.Green;
                    btnConnect.Enabled = false;
                    btnDisconnect.Enabled = true;
                    this.btnDisconnect.Focus();

                    this.tbxSunS.Visible = false;
                    this.tbModelHeadline.Visible = true;
                    this.dgvFixblock.Visible = true;
                    this.tbRepeatblock.Visible = false;
                    this.dgvRepeatblock.Visible = false;
                    this.gbCyclReadInterv.Visible = true;
                    this.gbAddr.Visible = true;

                    btnDevScan.Enabled = false;
                    this.cbCSVLogging.Enabled = true;
                    this.cbPreset.Enabled = true;
                    this.gbAddr.Visible = true;

                    // activate life support
                    cyclLifeSuppTimer.Start();
                }
                else
                {
                    // The not-connected branch clears device info and resets every read, write,
                    // preset and logging control to its initial state.
                    this.tbDeviceModel.Text = "";
                    this.tbSerialNum.Text = "";
                    this.dataGridView1.Rows.Clear();

                    // if logging to CSV was on, do stop logging  
                    if (this.cbCSVLoggingActive.Checked)
                    {
                        csvStoppLogging();
                    }

                    gbConnection.Enabled = true;
                    this.lblSelectModel.Enabled = false;
                    this.lblRead.Enabled = false;
                    this.cmbModelList.Enabled = false;
                    waitMode(false);
                    this.btnReadStop.Enabled = false;
                    this.cbReadCyclic.Checked = false;
                    // -1 means no model is selected for reading; btnReadStartClick searches again
                    // before each read.
                    mdIdxFound = -1;

                    this.cbViewHex.Enabled = false;
                    this.cbShowNiValues.Enabled = false;
                    this.cbShowScalefact.Enabled = false;
                    this.cbViewHex.Checked = false;
                    this.lblReadCMD.Enabled = false;
                    this.rbFC3.Enabled = false;
                    this.rbFC4.Enabled = false;

                    this.gbWrVal.Enabled = false;
                    this.cbWriteCyclic.Checked = false;

                    btnModbusBasic.Enabled = true;

                    txtConnectedStatus.Text = "Not Connected to Server";
                    txtConnectedStatus.BackColor = System.Drawing.Color.Red;
                    btnConnect.Enabled = true;
                    btnConnect.Focus();

                    this.btnRegisterSet.Visible = false;
                    // The text area is enlarged to its full height of 488 pixels because the model
                    // grids are hidden in this state.
                    this.tbxSunS.Height = 488;
                    tbxSunS.Visible = true;
                    this.tbModelHeadline.Visible = false;
                    this.dgvFixblock.Visible = false;
                    this.tbRepeatblock.Visible = false;
                    this.dgvRepeatblock.Visible = false;

                    this.gbBGExtensions.Enabled = false;
                    this.gbCyclReadInterv.Visible = false;
                    this.gbCyclWriteInterv.Visible = false;
                    this.gbAddr.Visible = false;
                    this.cbBGExtensions.Visible = false;
                    this.gbBGExtensions.Visible = false;

                    this.cbCSVLogging.Checked = false;
                    this.cbCSVLogging.Enabled = false;
                    this.gbCSVLogging.Visible = false;

                    this.cbPreset.Checked = false;
                    this.cbPreset.Enabled = false;
                    this.gbPreset.Visible = false;

                    btnDevScan.Enabled = true;

                    // Preset view is left so that the next connection starts in normal model view.
                    this.presetViewModeActive = false;
                    this.btnPresetShow.Enabled = false;
                    this.tbPresetMessage.Text = "";
                    cmbModelList.Enabled = false;
                    this.lblPresetView.Visible = false;
                    this.presetOnlyOneModel = false;
                    this.presetOnlyOneModelDid = 0;

                    // CSV logging is stopped again and its list cleared, whatever the state of the
                    // logging checkbox.
                    this.csvStoppLogging();
                    this.csvClearList();

                    // The keep-alive probe stops, so cyclLifeSuppExecute makes no requests without
                    // a connection.
                    cyclLifeSuppTimer.Stop();
                }
            }
        }

        /// <summary>
        /// The button is disabled after disconnecting, so a second click cannot call Disconnect
        /// again.
        /// </summary>
        private void BtnDisconnectClick(object sender, EventArgs e)
        {
            disconnectDevice();
            this.btnDisconnect.Enabled = false;
        }

        /// <summary>
        /// Order matters: the read and write flags are cleared first so that timer ticks stop
        /// sending requests before the client is closed.
        /// </summary>
        private void disconnectDevice()
        {
            int index;

            readDataActive = false;
            writeDataActive = false;

            // clear detected devices
            index = 0;
            // Found models are marked by setting their DID to 0 instead of removing them; the
            // search in btnReadStartClick stops at the first entry with DID 0, so no old model can
            // be read.
            while (index < deviceModels.Length)
            {
                if ((deviceModels[index] != null) && (deviceModels[index].DID > 0))
                {
                    deviceModels[index].DID = 0;
                }
                index++;
            }

            // Resets the read function code choice to FC3 for the next connection.
            rbFC3.Checked = true;

            modbusClient.Disconnect();
            // Runs the not-connected branch, because Disconnect has just set Connected to false.
            UpdateConnectedChanged(modbusClient.Connected);		//update buttons

            cmbSelSunSVal.Enabled = true;
            cmbSelSunSModFilter.Enabled = true;
            gbPreset.Enabled = true;
            gbCSVLogging.Enabled = true;
        }

        #endregion Button Connect

        #region Logging Button
        /* ###################################################
        * Check the Logging Button 
        * ===================================================
        * 
        * If this button is checked, the Client APP will trace the packages between APP and device for debugging. 
        * 
        * This function is connected to "btnLogging"
        * 
        * See function "BtnConnectClick"
        * 
        */
        private void CbLoggingCheckedChanged(object sender, System.EventArgs e)
        {
            // Debug logging is toggled on the current client; connectModbus copies the checkbox
            // state when it creates a TCP client.
            modbusClient.debug = cbLogging.Checked;		// for debugging
        }
        #endregion Logging Button

        #region Button predefined value set
        /* ###################################################
        * Read Button for predefined SunSpec value list
        * ===================================================
        * 
        * This function is connected to "btnRegisterSet"
        * 
        * Firstly, SunSpec value names have to be specified to fill the predefined value list. 
        * Then, the respective values are read and displayed in the textfield area
        *
        * See function "readRegisterSet"
        * 
        */
        private void BtnRegisterSetClick(object sender, System.EventArgs e)
        {
            // Reads a fixed set of four points from model 404 and lists them in the text area
            // instead of the model grids.
            int i;
            uint modelDID = 404;
            string[] valSetArr = { "DCA", "DCV", "Tmp", "InDCA" };

            MainForm.RegisterSetType[] resultData = readRegisterSet(modelDID, valSetArr);	// Read register from server
            tbxSunS.Visible = true;
            this.tbModelHeadline.Visible = false;
            this.dgvFixblock.Visible = false;
            this.tbRepeatblock.Visible = false;
            this.dgvRepeatblock.Visible = false;

            /*********************************************************************************/
            /* Fills the configured list into the tbxSunS textfield area for display.        */
            /*********************************************************************************/
            tbxSunS.Clear();
            tbxSunS.AppendText("Reading a predefined SunSpec value list of SunSpec model " + modelDID + "\r\n");
            tbxSunS.AppendText("---------------------------------------------------------------\r\n");
            for (i = 0; i < resultData.Length; i++)
            {
                // Each line pads the name to 32 characters, left-aligned, and right-aligns the
                // value in 18 characters with the "0" format, which rounds to a whole number (12.6
                // prints as 13).
                tbxSunS.AppendText(String.Format("{0,-32}: {1,18:0}\r\n", resultData[i].sunsName, resultData[i].val));
            }

        }
        #endregion Button predefined value set

        /* ########################################################################
        * Choice of SunSpec model Menu
        * ========================================================================
        * 
        * cmbModelList is a choice of DID values after connection has been etablished.
        * i.e. 101, 113, 1
        * 
        */
        private void CmbModelListSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The first selection after connecting keeps the display as it is; each later change
            // clears the shown model data.
            if (!initPhase)
            {
                clearModelDataDisplay();
            }
            else
            {
                initPhase = false;
            }

            // Choosing a model leaves preset view, and any CSV logging is stopped and its list
            // cleared, since logged columns belong to the previous model.
            presetViewModeActive = false;

            // if logging to CSV was on, do stop logging                 
            this.csvStoppLogging();            
            this.csvClearList();

            // clear error indicator
            tbErr.Clear();
        }

        /* ########################################################################
         * this Function is connected to "btnReadStart" 
         * Read Button for SunSpec Model Read.
         * ========================================================================
         * 
         * Read Button is used for  reading register addresses in the SunSpec Model with Modbus Client
         * 
         * if "btnReadStart" is clicked, the according register addresses of the inverter functions of 
         * this SunSpec Model will be read.
         * 
         * See ReadData functions
         * 
         */
        private void btnReadStartClick(object sender, EventArgs e)
        {
            int index;

            // cyclicRepeatingRequested records that the user asked for repeated reads.
            // UpdateConnectedChanged and the stop button clear it.
            if (this.cbReadCyclic.Checked)
            {
                cyclicRepeatingRequested = true;
            }

            // The search starts afresh on every click so a stale index from an earlier model is
            // never reused.
            mdIdxFound = -1;
            tbxSunS.Visible = false;
            tbModelHeadline.Visible = true;
            dgvFixblock.Visible = true;
            tbRepeatblock.Visible = false;
            index = 0;

            /* look for selected model in deviceModels list of found models and start reading */
            while ((index < deviceModels.Length) && (deviceModels[index] != null) && (deviceModels[index].DID > 0) && (mdIdxFound < 0))
            {
                // Compares by string, because the combo items are the DIDs added in
                // UpdateConnectedChanged. For example the DID 101 matches the item "101".
                if (deviceModels[index].DID.ToString() == this.cmbModelList.SelectedItem.ToString())
                {
                    mdIdxFound = index;
                }
                index++;
            }

            // The read itself runs on the next cyclic read timer tick, which sees readDataActive.
            // The model list is locked until that read or the stop button releases it.
            if (mdIdxFound > -1)
            {
                waitMode(true);
                readDataActive = true;
                this.cmbModelList.Enabled = false;
            }
            else
            {
                tbModelHeadline.Text = "DID not supported";
            }

            // During cyclic reading CSV logging and presets are locked; BtnReadStopClick unlocks
            // them.
            if (this.cbReadCyclic.Checked)
            {
                this.gbCSVLogging.Enabled = false;
                this.gbPreset.Enabled = false;
            }
        }

        /// <summary>
        /// Clearing readDataActive is enough to stop reading; the next timer tick then only resets
        /// the checkbox colour.
        /// </summary>
        private void BtnReadStopClick(object sender, EventArgs e)
        {
            waitMode(false);
            readDataActive = false;
            if (!presetViewModeActive)
            {
                this.cmbModelList.Enabled = true;
            }
            this.btnDisconnect.Focus();
            this.btnReadStop.Enabled = false;
            cyclicRepeatingRequested = false;
            this.gbCSVLogging.Enabled = true;
            this.gbPreset.Enabled = true;
        }
        /* ########################################################################
        * Filter for a selective list of write registers
        * ========================================================================
        * 
        * The filter is called modelDID (= current value of cmModSelect).
        * In case of modelDID = 0 all supported write registers are listed in cmSelSunSVal.
        * In case of modelDID  >  0: Only entries with registers of the corresponding modelDID are listed in cmSelSunSVal
        * See getWriteValList
        * 
        */
        private void CmbSelSunSModFilterSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is the "all models" entry, so filter 0 lists every write value; any other
            // item is a model DID converted to an integer.
            if (cmbSelSunSModFilter.SelectedIndex == 0)
            {
                wrValListFilter = 0;
            }
            else
            {
                wrValListFilter = Convert.ToInt32(cmbSelSunSModFilter.SelectedItem);
            }

            if (writeRegListArr != null)
            {
                this.cmbSelSunSVal.Items.Clear();
                // selective list of ComboBox: write values from modelDID are listed in combobox
                for (int i = 0; i < writeRegListArr.Length; i++)
                {
                    // With a filter above zero, only entries whose modelDID equals it are listed.
                    // For example filter 123 keeps "FixedPF (123)" and drops "WMax (121)".
                    if (wrValListFilter > 0)
                    {
                        if (writeRegListArr[i].modelDID == wrValListFilter)
                        {
                            this.cmbSelSunSVal.Items.Add(writeRegListArr[i].sunsName + " (" + writeRegListArr[i].modelDID + ")");
                        }
                    }
                    else
                    {
                        this.cmbSelSunSVal.Items.Add(writeRegListArr[i].sunsName + " (" + writeRegListArr[i].modelDID + ")");
                    }
                }
                this.cmbSelSunSVal.SelectedIndex = 0;
            }
        }

        /* #############################################################
         * Get the Slave address from text field
         * 
         * If Modbus TCP/IP Setting is checked, then send the command to TCP/IP Target Slave.
         * 
         * If Modbus RTU(Serial port) Setting is checked, then send the command to RTU Target Slave.
         *
         * ##############################################################
        */
        private void TxtSlaveAddressInputTextChanged(object sender, EventArgs e)
        {
            // Keeps the slave ID of the active mode up to date on every edit, so the mode switch
            // handler can restore the right value.
            if (cbModbusConnIF.SelectedIndex == (int)enum_comm_mode.Modbus_TCP_conn) //Modbus TCP Setting
            {
                TcpSlaveID = txtSlaveAddressInput.Text;
            }
            else //Modbus RTU Seetting
            {
                RtuSlaveID = txtSlaveAddressInput.Text;
            }
        }

        /// <summary>
        /// Finds a point by model DID and SunSpec name or label, and fills sunsVarAccessData with
        /// its register address, scale-factor address, block length and type data. Returns 0 on
        /// success. Returns -1 if the device lacks the model or a repeating block index is out of
        /// range. A name with no match still returns 0 and leaves the object untouched.
        /// </summary>
        private int getSunsVarAccessData(uint modelDID, string sunsName, int fieldType, uint repBlockInd, ref SunSDataTypeInfoClass sunsVarAccessData)
        {
            uint index = 0;
            uint repBlockNr;
            uint modelBaseAddr;
            uint[] blockLen;
            uint modelIdx;
            uint modelIdxStart = 0;
            uint modelIdxEnd = 0;
            int ret = 0;

            // Only models that the connected device reports can be located, because the addresses
            // come from the device's model map.
            if (isDIDsuppByDevice(modelDID))
            {
                index = 0;
                // Gets the slice of modelData that belongs to this model (dataStartI to dataEndI);
                // this range bounds the scale-factor search. If more than one description matches,
                // the last one is used.
                while (index < modelDescription.Length)
                {
                    if (modelDescription[index].DID == modelDID)
                    {
                        modelIdxStart = modelDescription[index].dataStartI;
                        modelIdxEnd = modelDescription[index].dataEndI;
                    }
                    index++;
                }

                // modelData ends at the first entry with DID 0. Every matching entry overwrites
                // the result, so the last match in table order wins.
                for (index = 0; (index < modelData.Length) && (modelData[index].modelDID > 0); index++)
                {
                    if (modelData[index].modelDID == modelDID)
                    {
                        // A point can be found either by its SunSpec name or by its display label.
                        if ((modelData[index].sunsName == sunsName) || (modelData[index].label == sunsName)) 
                        {
                            sunsVarAccessData.modelDID = modelData[index].modelDID;
                            // Adds 2 to the model's start address so that the block offsets count
                            // from after the model's two header registers (ID and length).
                            modelBaseAddr = getDeviceModelAddrByDID(sunsVarAccessData.modelDID) + 2;
                            sunsVarAccessData.addr = modelBaseAddr + modelData[index].blockOffs;

                            // find corresponding scale factor info                                  
                            blockLen = getModelBlockLenByDID(modelData[index].modelDID);
                            // An empty scaleFactor means the point is unscaled, and sfAddr is left
                            // as passed in.
                            if (modelData[index].scaleFactor != "")
                            {                                        
                                // Searches the model's own range for the point whose name equals
                                // the scale-factor name, then uses that point's block offset for
                                // sfAddr.
                                modelIdx = modelIdxStart;
                                while ((modelIdx < (modelIdxEnd + 1)) && (modelData[modelIdx].sunsName != modelData[index].scaleFactor))
                                {
                                    modelIdx++;
                                }                                
                                sunsVarAccessData.sfAddr = modelBaseAddr + modelData[modelIdx].blockOffs;
                            }
                            // blockLen[0] is the fixed block length and blockLen[1] the repeating
                            // block length in registers.
                            sunsVarAccessData.repBlockLen = blockLen[1];
                            // For repeating fields the block count is (device model length − fixed
                            // length) / repeating length. For example with model length 50, fixed
                            // 10 and repeating 8, there are 5 blocks. Index 2 moves the address by
                            // 2 × 8 = 16 registers, while index 5 or more returns -1.
                            if (fieldType == 1) // repeating block; only possible for write check
                            {
                                // determine the number of repeating blocks within the device model
                                repBlockNr = (getDeviceModelLenByDID(modelData[index].modelDID) - blockLen[0]) / blockLen[1];

                                // add relative block offset
                                if (repBlockInd < repBlockNr)
                                {
                                    sunsVarAccessData.addr = sunsVarAccessData.addr + (repBlockInd * sunsVarAccessData.repBlockLen);
                                }
                                else
                                {
                                    ret = -1;
                                }
                            }
                            // Type, size, names and units are copied only when the block index was
                            // valid; on -1 the address may already have been written.
                            if (ret == 0)
                            {
                                sunsVarAccessData.fieldType = modelData[index].fieldType;
                                sunsVarAccessData.size = modelData[index].size;
                                sunsVarAccessData.sunsName = modelData[index].sunsName;
                                sunsVarAccessData.label = modelData[index].label;
                                sunsVarAccessData.type = modelData[index].dataType;
                                sunsVarAccessData.units = modelData[index].units;
                            }
                        }
                    }
                }
            }
            else
            {
                // An unsupported DID returns -1 without changing sunsVarAccessData.
                ret = -1;
            }
            return ret;
        }
    }
    #endregion ModbusClient
}
