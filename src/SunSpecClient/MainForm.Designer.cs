namespace SunSpecClient
{
	partial class MainForm
	{
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.qiutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gbConnection = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbModbusConnIF = new System.Windows.Forms.ComboBox();
			this.btnDevScan = new System.Windows.Forms.Button();
			this.lblIpAddress = new System.Windows.Forms.Label();
			this.txtIpAddressInput = new System.Windows.Forms.TextBox();
			this.lblCOMPort = new System.Windows.Forms.Label();
			this.cbbSelectComPort = new System.Windows.Forms.ComboBox();
			this.btnModbusBasic = new System.Windows.Forms.Button();
			this.lblIP = new System.Windows.Forms.Label();
			this.txtIP = new System.Windows.Forms.TextBox();
			this.lblBaudrate = new System.Windows.Forms.Label();
			this.cbbBaudrate = new System.Windows.Forms.ComboBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtPortInput = new System.Windows.Forms.TextBox();
			this.cbUDP = new System.Windows.Forms.CheckBox();
			this.lblParity = new System.Windows.Forms.Label();
			this.cbbParity = new System.Windows.Forms.ComboBox();
			this.lblStopbits = new System.Windows.Forms.Label();
			this.cbbStopbits = new System.Windows.Forms.ComboBox();
			this.lblSlaveAddress = new System.Windows.Forms.Label();
			this.txtSlaveAddressInput = new System.Windows.Forms.TextBox();
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnDisconnect = new System.Windows.Forms.Button();
			this.txtConnectedStatus = new System.Windows.Forms.TextBox();
			this.cbLogging = new System.Windows.Forms.CheckBox();
			this.cbKeepConnAlive = new System.Windows.Forms.CheckBox();
			this.cbErrAlarmTone = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbErr = new System.Windows.Forms.TextBox();
			this.lblSelectModel = new System.Windows.Forms.Label();
			this.cmbModelList = new System.Windows.Forms.ComboBox();
			this.lblRead = new System.Windows.Forms.Label();
			this.btnReadStart = new System.Windows.Forms.Button();
			this.btnReadStop = new System.Windows.Forms.Button();
			this.cbReadCyclic = new System.Windows.Forms.CheckBox();
			this.cbViewHex = new System.Windows.Forms.CheckBox();
			this.cbShowNiValues = new System.Windows.Forms.CheckBox();
			this.cbShowScalefact = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblReadCMD = new System.Windows.Forms.Label();
			this.rbFC3 = new System.Windows.Forms.RadioButton();
			this.rbFC4 = new System.Windows.Forms.RadioButton();
			this.gbAddr = new System.Windows.Forms.GroupBox();
			this.lblAddr = new System.Windows.Forms.Label();
			this.tbAddr = new System.Windows.Forms.TextBox();
			this.gbDeviceInfo = new System.Windows.Forms.GroupBox();
			this.lblDeviceInfo = new System.Windows.Forms.Label();
			this.lblDeviceModel = new System.Windows.Forms.Label();
			this.tbDeviceModel = new System.Windows.Forms.TextBox();
			this.lblSerialNum = new System.Windows.Forms.Label();
			this.tbSerialNum = new System.Windows.Forms.TextBox();
			this.lblTime = new System.Windows.Forms.Label();
			this.tbxTime = new System.Windows.Forms.TextBox();
			this.lblReadCyclLed = new System.Windows.Forms.Label();
			this.cbReadCyclLed = new System.Windows.Forms.CheckBox();
			this.cbCSVLogging = new System.Windows.Forms.CheckBox();
			this.cbPreset = new System.Windows.Forms.CheckBox();
			this.cbBGExtensions = new System.Windows.Forms.CheckBox();
			this.gbCSVLogging = new System.Windows.Forms.GroupBox();
			this.cbCSVSelectMode = new System.Windows.Forms.CheckBox();
			this.lblCsvSelectMode = new System.Windows.Forms.Label();
			this.btnCSVAddAll = new System.Windows.Forms.Button();
			this.lblCSVNumElem = new System.Windows.Forms.Label();
			this.tbCSVNumElem = new System.Windows.Forms.TextBox();
			this.btnCSVClearList = new System.Windows.Forms.Button();
			this.btnCSVStartLogging = new System.Windows.Forms.Button();
			this.btnCSVStoppLogging = new System.Windows.Forms.Button();
			this.cbCSVLoggingActive = new System.Windows.Forms.CheckBox();
			this.gbPreset = new System.Windows.Forms.GroupBox();
			this.cbPresetSelMode = new System.Windows.Forms.CheckBox();
			this.lblPresetSelModeActive = new System.Windows.Forms.Label();
			this.btnPresetAddModel = new System.Windows.Forms.Button();
			this.lblPresetNumElem = new System.Windows.Forms.Label();
			this.tbPresetNumElem = new System.Windows.Forms.TextBox();
			this.btnPresetClearList = new System.Windows.Forms.Button();
			this.btnPresetLoad = new System.Windows.Forms.Button();
			this.btnPresetSave = new System.Windows.Forms.Button();
			this.btnPresetPrepare = new System.Windows.Forms.Button();
			this.btnPresetShow = new System.Windows.Forms.Button();
			this.tbPresetMessage = new System.Windows.Forms.TextBox();
			this.lblPresetView = new System.Windows.Forms.Label();
			this.dgvPreset = new System.Windows.Forms.DataGridView();
			this.presetDID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.presetSunsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gbCyclReadInterv = new System.Windows.Forms.GroupBox();
			this.lblReadCyclInterval = new System.Windows.Forms.Label();
			this.nudReadCyclInterval = new System.Windows.Forms.NumericUpDown();
			this.lblReadCyclIntervalEinh = new System.Windows.Forms.Label();
			this.gbCyclWriteInterv = new System.Windows.Forms.GroupBox();
			this.lblWriteCyclInterval = new System.Windows.Forms.Label();
			this.nudWriteCyclInterval = new System.Windows.Forms.NumericUpDown();
			this.lblWriteCyclIntervalEinh = new System.Windows.Forms.Label();
			this.cbWriteCyclIntervall = new System.Windows.Forms.CheckBox();
			this.gbWrVal = new System.Windows.Forms.GroupBox();
			this.lblWrFilter = new System.Windows.Forms.Label();
			this.cmbSelSunSModFilter = new System.Windows.Forms.ComboBox();
			this.lblWrSelModReg = new System.Windows.Forms.Label();
			this.cmbSelSunSVal = new System.Windows.Forms.ComboBox();
			this.lblModelWrVal = new System.Windows.Forms.Label();
			this.tbModelWrVal = new System.Windows.Forms.TextBox();
			this.lblValWr = new System.Windows.Forms.Label();
			this.lblValWrPre = new System.Windows.Forms.Label();
			this.tbWrSunSVal = new System.Windows.Forms.NumericUpDown();
			this.tbWrSunSStr = new System.Windows.Forms.TextBox();
			this.lblWrSunSValUnit = new System.Windows.Forms.TextBox();
			this.btnWrSunSVal = new System.Windows.Forms.Button();
			this.btnStopWrSunSVal = new System.Windows.Forms.Button();
			this.lblWriteCyclLed = new System.Windows.Forms.Label();
			this.cbWriteCyclLed = new System.Windows.Forms.CheckBox();
			this.cbWriteCyclic = new System.Windows.Forms.CheckBox();
			this.cbWrHexView = new System.Windows.Forms.CheckBox();
			this.lblWrSunSValReturn = new System.Windows.Forms.Label();
			this.tbWrSunSValReturn = new System.Windows.Forms.TextBox();
			this.gbPresetBlockWrite = new System.Windows.Forms.GroupBox();
			this.rbPresetWr = new System.Windows.Forms.RadioButton();
			this.rbPresetWrRd = new System.Windows.Forms.RadioButton();
			this.tbPresetWrBlock = new System.Windows.Forms.TextBox();
			this.btnPresetWrBlock = new System.Windows.Forms.Button();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblAttention = new System.Windows.Forms.Label();
			this.btnRegisterSet = new System.Windows.Forms.Button();
			this.tbModelHeadline = new System.Windows.Forms.TextBox();
			this.tbxSunS = new System.Windows.Forms.TextBox();
			this.dgvFixblock = new System.Windows.Forms.DataGridView();
			this.tbRepeatblock = new System.Windows.Forms.TextBox();
			this.dgvRepeatblock = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gbBGExtensions = new System.Windows.Forms.GroupBox();
			this.lblInverter = new System.Windows.Forms.Label();
			this.button_INV_OFF = new System.Windows.Forms.Button();
			this.button_INV_STANDBY = new System.Windows.Forms.Button();
			this.button_INV_CONNECT = new System.Windows.Forms.Button();
			this.lblPower = new System.Windows.Forms.Label();
			this.lblPowOut = new System.Windows.Forms.Label();
			this.tbWrSunSVal_power = new System.Windows.Forms.NumericUpDown();
			this.lblPowEinh = new System.Windows.Forms.Label();
			this.lblReactPow = new System.Windows.Forms.Label();
			this.tbWrSunSVal_reactPow = new System.Windows.Forms.NumericUpDown();
			this.lblReactPowEinh = new System.Windows.Forms.Label();
			this.button_UPDATE_POWER = new System.Windows.Forms.Button();
			this.button_UPDATE_REACT_POWER = new System.Windows.Forms.Button();
			this.button_UPDATE_BOTH_POWER = new System.Windows.Forms.Button();
			this.lblBatLim = new System.Windows.Forms.Label();
			this.lblMinDisChVolt = new System.Windows.Forms.Label();
			this.tbWrSunSVal_min_discharge_voltage = new System.Windows.Forms.NumericUpDown();
			this.lblMaxChaVolt = new System.Windows.Forms.Label();
			this.tbWrSunSVal_max_charge_voltage = new System.Windows.Forms.NumericUpDown();
			this.lblMaxDisChCurr = new System.Windows.Forms.Label();
			this.tbWrSunSVal_max_discharge_current = new System.Windows.Forms.NumericUpDown();
			this.lblMaxChaCurr = new System.Windows.Forms.Label();
			this.tbWrSunSVal_max_charge_current = new System.Windows.Forms.NumericUpDown();
			this.button_UPDATE_LIMITS = new System.Windows.Forms.Button();
			this.lblWd = new System.Windows.Forms.Label();
			this.tbWrSunSVal_watchdog = new System.Windows.Forms.NumericUpDown();
			this.lblWd_ms = new System.Windows.Forms.Label();
			this.button_update_watchdog = new System.Windows.Forms.Button();
			this.menuStrip1.SuspendLayout();
			this.gbConnection.SuspendLayout();
			this.panel2.SuspendLayout();
			this.gbAddr.SuspendLayout();
			this.gbDeviceInfo.SuspendLayout();
			this.gbCSVLogging.SuspendLayout();
			this.gbPreset.SuspendLayout();
			this.gbCyclReadInterv.SuspendLayout();
			this.gbCyclWriteInterv.SuspendLayout();
			this.gbWrVal.SuspendLayout();
			this.gbPresetBlockWrite.SuspendLayout();
			this.gbBGExtensions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPreset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudReadCyclInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWriteCyclInterval)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvFixblock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvRepeatblock)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_power)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_reactPow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_min_discharge_voltage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_max_charge_voltage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_max_discharge_current)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_max_charge_current)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_watchdog)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.aboutToolStripMenuItem,
			this.qiutToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1280, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItemClick);
			// 
			// qiutToolStripMenuItem
			// 
			this.qiutToolStripMenuItem.Name = "qiutToolStripMenuItem";
			this.qiutToolStripMenuItem.Size = new System.Drawing.Size(42, 20);
			this.qiutToolStripMenuItem.Text = "Quit";
			this.qiutToolStripMenuItem.Click += new System.EventHandler(this.QiutToolStripMenuItemClick);
			// 
			// gbConnection
			// 
			this.gbConnection.Controls.Add(this.label1);
			this.gbConnection.Controls.Add(this.cbModbusConnIF);
			this.gbConnection.Controls.Add(this.btnDevScan);
			this.gbConnection.Controls.Add(this.lblIpAddress);
			this.gbConnection.Controls.Add(this.txtIpAddressInput);
			this.gbConnection.Controls.Add(this.lblCOMPort);
			this.gbConnection.Controls.Add(this.cbbSelectComPort);
			this.gbConnection.Controls.Add(this.btnModbusBasic);
			this.gbConnection.Controls.Add(this.lblIP);
			this.gbConnection.Controls.Add(this.txtIP);
			this.gbConnection.Controls.Add(this.lblBaudrate);
			this.gbConnection.Controls.Add(this.cbbBaudrate);
			this.gbConnection.Controls.Add(this.lblPort);
			this.gbConnection.Controls.Add(this.txtPortInput);
			this.gbConnection.Controls.Add(this.cbUDP);
			this.gbConnection.Controls.Add(this.lblParity);
			this.gbConnection.Controls.Add(this.cbbParity);
			this.gbConnection.Controls.Add(this.lblStopbits);
			this.gbConnection.Controls.Add(this.cbbStopbits);
			this.gbConnection.Controls.Add(this.lblSlaveAddress);
			this.gbConnection.Controls.Add(this.txtSlaveAddressInput);
			this.gbConnection.Location = new System.Drawing.Point(8, 28);
			this.gbConnection.Name = "gbConnection";
			this.gbConnection.Size = new System.Drawing.Size(327, 150);
			this.gbConnection.TabIndex = 1;
			this.gbConnection.TabStop = false;
			this.gbConnection.Text = "Connection";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "Interface";
			// 
			// cbModbusConnIF
			// 
			this.cbModbusConnIF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbModbusConnIF.FormattingEnabled = true;
			this.cbModbusConnIF.Items.AddRange(new object[] {
			"Modbus TCP",
			"Modbus RTU"});
			this.cbModbusConnIF.Location = new System.Drawing.Point(92, 16);
			this.cbModbusConnIF.Name = "cbModbusConnIF";
			this.cbModbusConnIF.SelectedIndex = 0;
			this.cbModbusConnIF.Size = new System.Drawing.Size(118, 21);
			this.cbModbusConnIF.TabIndex = 1;
			this.cbModbusConnIF.SelectedIndexChanged += new System.EventHandler(this.CbModbusConnIFSelectedIndexChanged);
			// 
			// btnDevScan
			// 
			this.btnDevScan.Location = new System.Drawing.Point(214, 14);
			this.btnDevScan.Name = "btnDevScan";
			this.btnDevScan.Size = new System.Drawing.Size(106, 24);
			this.btnDevScan.TabIndex = 2;
			this.btnDevScan.Text = "Device scan...";
			this.btnDevScan.UseVisualStyleBackColor = true;
			this.btnDevScan.Click += new System.EventHandler(this.BtnDevScanClick);
			// 
			// lblIpAddress
			// 
			this.lblIpAddress.Location = new System.Drawing.Point(8, 45);
			this.lblIpAddress.Name = "lblIpAddress";
			this.lblIpAddress.Size = new System.Drawing.Size(82, 15);
			this.lblIpAddress.TabIndex = 3;
			this.lblIpAddress.Text = "IP address";
			// 
			// txtIpAddressInput
			// 
			this.txtIpAddressInput.Location = new System.Drawing.Point(92, 42);
			this.txtIpAddressInput.Name = "txtIpAddressInput";
			this.txtIpAddressInput.Size = new System.Drawing.Size(118, 20);
			this.txtIpAddressInput.TabIndex = 4;
			this.txtIpAddressInput.Text = "127.0.0.1";
			this.txtIpAddressInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtIpAddressInputKeyDown);
			this.txtIpAddressInput.Leave += new System.EventHandler(this.TxtIpAddressInputLeave);
			// 
			// lblCOMPort
			// 
			this.lblCOMPort.Location = new System.Drawing.Point(8, 45);
			this.lblCOMPort.Name = "lblCOMPort";
			this.lblCOMPort.Size = new System.Drawing.Size(82, 15);
			this.lblCOMPort.TabIndex = 5;
			this.lblCOMPort.Text = "COM port";
			this.lblCOMPort.Visible = false;
			// 
			// cbbSelectComPort
			// 
			this.cbbSelectComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbSelectComPort.FormattingEnabled = true;
			this.cbbSelectComPort.Location = new System.Drawing.Point(92, 42);
			this.cbbSelectComPort.Name = "cbbSelectComPort";
			this.cbbSelectComPort.Size = new System.Drawing.Size(118, 21);
			this.cbbSelectComPort.TabIndex = 6;
			this.cbbSelectComPort.Visible = false;
			// 
			// btnModbusBasic
			// 
			this.btnModbusBasic.Location = new System.Drawing.Point(214, 40);
			this.btnModbusBasic.Name = "btnModbusBasic";
			this.btnModbusBasic.Size = new System.Drawing.Size(106, 24);
			this.btnModbusBasic.TabIndex = 7;
			this.btnModbusBasic.Text = "Modbus basic...";
			this.btnModbusBasic.UseVisualStyleBackColor = true;
			this.btnModbusBasic.Click += new System.EventHandler(this.BtnModbusBasicClick);
			// 
			// lblIP
			// 
			this.lblIP.Location = new System.Drawing.Point(8, 71);
			this.lblIP.Name = "lblIP";
			this.lblIP.Size = new System.Drawing.Size(82, 15);
			this.lblIP.TabIndex = 8;
			this.lblIP.Text = "Resolved IP";
			// 
			// txtIP
			// 
			this.txtIP.Location = new System.Drawing.Point(92, 68);
			this.txtIP.Name = "txtIP";
			this.txtIP.ReadOnly = true;
			this.txtIP.Size = new System.Drawing.Size(118, 20);
			this.txtIP.TabIndex = 9;
			this.txtIP.TabStop = false;
			this.txtIP.Text = "-";
			// 
			// lblBaudrate
			// 
			this.lblBaudrate.Location = new System.Drawing.Point(8, 71);
			this.lblBaudrate.Name = "lblBaudrate";
			this.lblBaudrate.Size = new System.Drawing.Size(82, 15);
			this.lblBaudrate.TabIndex = 10;
			this.lblBaudrate.Text = "Baud rate";
			this.lblBaudrate.Visible = false;
			// 
			// cbbBaudrate
			// 
			this.cbbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbBaudrate.FormattingEnabled = true;
			this.cbbBaudrate.Location = new System.Drawing.Point(92, 68);
			this.cbbBaudrate.Name = "cbbBaudrate";
			this.cbbBaudrate.Size = new System.Drawing.Size(118, 21);
			this.cbbBaudrate.TabIndex = 11;
			this.cbbBaudrate.Visible = false;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(8, 97);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(82, 15);
			this.lblPort.TabIndex = 12;
			this.lblPort.Text = "TCP port";
			// 
			// txtPortInput
			// 
			this.txtPortInput.Location = new System.Drawing.Point(92, 94);
			this.txtPortInput.Name = "txtPortInput";
			this.txtPortInput.Size = new System.Drawing.Size(50, 20);
			this.txtPortInput.TabIndex = 13;
			this.txtPortInput.Text = "502";
			this.txtPortInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cbUDP
			// 
			this.cbUDP.Location = new System.Drawing.Point(150, 94);
			this.cbUDP.Name = "cbUDP";
			this.cbUDP.Size = new System.Drawing.Size(60, 20);
			this.cbUDP.TabIndex = 14;
			this.cbUDP.Text = "UDP";
			this.cbUDP.UseVisualStyleBackColor = true;
			// 
			// lblParity
			// 
			this.lblParity.Location = new System.Drawing.Point(8, 97);
			this.lblParity.Name = "lblParity";
			this.lblParity.Size = new System.Drawing.Size(82, 15);
			this.lblParity.TabIndex = 15;
			this.lblParity.Text = "Parity";
			this.lblParity.Visible = false;
			// 
			// cbbParity
			// 
			this.cbbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbParity.FormattingEnabled = true;
			this.cbbParity.Items.AddRange(new object[] {
			"Even",
			"Odd",
			"None"});
			this.cbbParity.Location = new System.Drawing.Point(92, 94);
			this.cbbParity.Name = "cbbParity";
			this.cbbParity.SelectedIndex = 0;
			this.cbbParity.Size = new System.Drawing.Size(60, 21);
			this.cbbParity.TabIndex = 16;
			this.cbbParity.Visible = false;
			// 
			// lblStopbits
			// 
			this.lblStopbits.Location = new System.Drawing.Point(158, 97);
			this.lblStopbits.Name = "lblStopbits";
			this.lblStopbits.Size = new System.Drawing.Size(58, 15);
			this.lblStopbits.TabIndex = 17;
			this.lblStopbits.Text = "Stop bits";
			this.lblStopbits.Visible = false;
			// 
			// cbbStopbits
			// 
			this.cbbStopbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbbStopbits.FormattingEnabled = true;
			this.cbbStopbits.Items.AddRange(new object[] {
			"1",
			"1.5",
			"2"});
			this.cbbStopbits.Location = new System.Drawing.Point(218, 94);
			this.cbbStopbits.Name = "cbbStopbits";
			this.cbbStopbits.SelectedIndex = 0;
			this.cbbStopbits.Size = new System.Drawing.Size(50, 21);
			this.cbbStopbits.TabIndex = 18;
			this.cbbStopbits.Visible = false;
			// 
			// lblSlaveAddress
			// 
			this.lblSlaveAddress.Location = new System.Drawing.Point(8, 123);
			this.lblSlaveAddress.Name = "lblSlaveAddress";
			this.lblSlaveAddress.Size = new System.Drawing.Size(82, 15);
			this.lblSlaveAddress.TabIndex = 19;
			this.lblSlaveAddress.Text = "Slave ID";
			// 
			// txtSlaveAddressInput
			// 
			this.txtSlaveAddressInput.Location = new System.Drawing.Point(92, 120);
			this.txtSlaveAddressInput.Name = "txtSlaveAddressInput";
			this.txtSlaveAddressInput.Size = new System.Drawing.Size(50, 20);
			this.txtSlaveAddressInput.TabIndex = 20;
			this.txtSlaveAddressInput.Text = "1";
			this.txtSlaveAddressInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtSlaveAddressInput.TextChanged += new System.EventHandler(this.TxtSlaveAddressInputTextChanged);
			// 
			// btnConnect
			// 
			this.btnConnect.Location = new System.Drawing.Point(8, 184);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(80, 26);
			this.btnConnect.TabIndex = 2;
			this.btnConnect.Text = "Connect";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.BtnConnectClick);
			// 
			// btnDisconnect
			// 
			this.btnDisconnect.Location = new System.Drawing.Point(92, 184);
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.Size = new System.Drawing.Size(80, 26);
			this.btnDisconnect.TabIndex = 3;
			this.btnDisconnect.Text = "Disconnect";
			this.btnDisconnect.UseVisualStyleBackColor = true;
			this.btnDisconnect.Click += new System.EventHandler(this.BtnDisconnectClick);
			// 
			// txtConnectedStatus
			// 
			this.txtConnectedStatus.BackColor = System.Drawing.Color.Red;
			this.txtConnectedStatus.Location = new System.Drawing.Point(178, 187);
			this.txtConnectedStatus.Name = "txtConnectedStatus";
			this.txtConnectedStatus.ReadOnly = true;
			this.txtConnectedStatus.Size = new System.Drawing.Size(157, 20);
			this.txtConnectedStatus.TabIndex = 4;
			this.txtConnectedStatus.TabStop = false;
			this.txtConnectedStatus.Text = "Not Connected to Server";
			this.txtConnectedStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// cbLogging
			// 
			this.cbLogging.Enabled = false;
			this.cbLogging.Location = new System.Drawing.Point(8, 214);
			this.cbLogging.Name = "cbLogging";
			this.cbLogging.Size = new System.Drawing.Size(327, 20);
			this.cbLogging.TabIndex = 5;
			this.cbLogging.Text = "Log Modbus traffic to logData.txt";
			this.cbLogging.UseVisualStyleBackColor = true;
			this.cbLogging.CheckedChanged += new System.EventHandler(this.CbLoggingCheckedChanged);
			// 
			// cbKeepConnAlive
			// 
			this.cbKeepConnAlive.Location = new System.Drawing.Point(8, 234);
			this.cbKeepConnAlive.Name = "cbKeepConnAlive";
			this.cbKeepConnAlive.Size = new System.Drawing.Size(327, 20);
			this.cbKeepConnAlive.TabIndex = 6;
			this.cbKeepConnAlive.Text = "Keep connection alive (test read every 30 s)";
			this.cbKeepConnAlive.UseVisualStyleBackColor = true;
			// 
			// cbErrAlarmTone
			// 
			this.cbErrAlarmTone.Location = new System.Drawing.Point(8, 254);
			this.cbErrAlarmTone.Name = "cbErrAlarmTone";
			this.cbErrAlarmTone.Size = new System.Drawing.Size(327, 20);
			this.cbErrAlarmTone.TabIndex = 7;
			this.cbErrAlarmTone.Text = "Beep when the connection breaks";
			this.cbErrAlarmTone.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 280);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(150, 15);
			this.label3.TabIndex = 8;
			this.label3.Text = "Messages";
			// 
			// tbErr
			// 
			this.tbErr.BackColor = System.Drawing.SystemColors.Window;
			this.tbErr.Location = new System.Drawing.Point(8, 296);
			this.tbErr.Name = "tbErr";
			this.tbErr.ReadOnly = true;
			this.tbErr.Size = new System.Drawing.Size(327, 20);
			this.tbErr.TabIndex = 9;
			this.tbErr.TabStop = false;
			// 
			// lblSelectModel
			// 
			this.lblSelectModel.Location = new System.Drawing.Point(343, 33);
			this.lblSelectModel.Name = "lblSelectModel";
			this.lblSelectModel.Size = new System.Drawing.Size(74, 15);
			this.lblSelectModel.TabIndex = 10;
			this.lblSelectModel.Text = "Model (DID)";
			// 
			// cmbModelList
			// 
			this.cmbModelList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbModelList.FormattingEnabled = true;
			this.cmbModelList.Location = new System.Drawing.Point(419, 30);
			this.cmbModelList.Name = "cmbModelList";
			this.cmbModelList.Size = new System.Drawing.Size(66, 21);
			this.cmbModelList.TabIndex = 11;
			this.cmbModelList.SelectedIndexChanged += new System.EventHandler(this.CmbModelListSelectedIndexChanged);
			// 
			// lblRead
			// 
			this.lblRead.Location = new System.Drawing.Point(487, 33);
			this.lblRead.Name = "lblRead";
			this.lblRead.Size = new System.Drawing.Size(40, 15);
			this.lblRead.TabIndex = 12;
			this.lblRead.Text = "Read";
			// 
			// btnReadStart
			// 
			this.btnReadStart.Location = new System.Drawing.Point(529, 28);
			this.btnReadStart.Name = "btnReadStart";
			this.btnReadStart.Size = new System.Drawing.Size(65, 24);
			this.btnReadStart.TabIndex = 13;
			this.btnReadStart.Text = "Start";
			this.btnReadStart.UseVisualStyleBackColor = true;
			this.btnReadStart.Click += new System.EventHandler(this.btnReadStartClick);
			// 
			// btnReadStop
			// 
			this.btnReadStop.Location = new System.Drawing.Point(600, 28);
			this.btnReadStop.Name = "btnReadStop";
			this.btnReadStop.Size = new System.Drawing.Size(65, 24);
			this.btnReadStop.TabIndex = 14;
			this.btnReadStop.Text = "Stop";
			this.btnReadStop.UseVisualStyleBackColor = true;
			this.btnReadStop.Click += new System.EventHandler(this.BtnReadStopClick);
			// 
			// cbReadCyclic
			// 
			this.cbReadCyclic.Location = new System.Drawing.Point(343, 56);
			this.cbReadCyclic.Name = "cbReadCyclic";
			this.cbReadCyclic.Size = new System.Drawing.Size(92, 20);
			this.cbReadCyclic.TabIndex = 15;
			this.cbReadCyclic.Text = "Cyclic read";
			this.cbReadCyclic.UseVisualStyleBackColor = true;
			this.cbReadCyclic.CheckedChanged += new System.EventHandler(this.cbReadCyclicCheckedChanged);
			// 
			// cbViewHex
			// 
			this.cbViewHex.Location = new System.Drawing.Point(437, 56);
			this.cbViewHex.Name = "cbViewHex";
			this.cbViewHex.Size = new System.Drawing.Size(84, 20);
			this.cbViewHex.TabIndex = 16;
			this.cbViewHex.Text = "Hex view";
			this.cbViewHex.UseVisualStyleBackColor = true;
			// 
			// cbShowNiValues
			// 
			this.cbShowNiValues.Location = new System.Drawing.Point(523, 56);
			this.cbShowNiValues.Name = "cbShowNiValues";
			this.cbShowNiValues.Size = new System.Drawing.Size(124, 20);
			this.cbShowNiValues.TabIndex = 17;
			this.cbShowNiValues.Text = "Show n.i. values";
			this.cbShowNiValues.UseVisualStyleBackColor = true;
			this.cbShowNiValues.CheckedChanged += new System.EventHandler(this.ShowModelDataModeChanged);
			// 
			// cbShowScalefact
			// 
			this.cbShowScalefact.Location = new System.Drawing.Point(343, 78);
			this.cbShowScalefact.Name = "cbShowScalefact";
			this.cbShowScalefact.Size = new System.Drawing.Size(137, 20);
			this.cbShowScalefact.TabIndex = 18;
			this.cbShowScalefact.Text = "Show scale factors";
			this.cbShowScalefact.UseVisualStyleBackColor = true;
			this.cbShowScalefact.CheckedChanged += new System.EventHandler(this.ShowModelDataModeChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lblReadCMD);
			this.panel2.Controls.Add(this.rbFC3);
			this.panel2.Controls.Add(this.rbFC4);
			this.panel2.Location = new System.Drawing.Point(482, 77);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(164, 22);
			this.panel2.TabIndex = 19;
			// 
			// lblReadCMD
			// 
			this.lblReadCMD.Location = new System.Drawing.Point(0, 4);
			this.lblReadCMD.Name = "lblReadCMD";
			this.lblReadCMD.Size = new System.Drawing.Size(64, 15);
			this.lblReadCMD.TabIndex = 0;
			this.lblReadCMD.Text = "Read with";
			// 
			// rbFC3
			// 
			this.rbFC3.Checked = true;
			this.rbFC3.Location = new System.Drawing.Point(64, 1);
			this.rbFC3.Name = "rbFC3";
			this.rbFC3.Size = new System.Drawing.Size(50, 20);
			this.rbFC3.TabIndex = 1;
			this.rbFC3.TabStop = true;
			this.rbFC3.Text = "FC3";
			this.rbFC3.UseVisualStyleBackColor = true;
			this.rbFC3.CheckedChanged += new System.EventHandler(this.ShowModelDataModeChanged);
			// 
			// rbFC4
			// 
			this.rbFC4.Location = new System.Drawing.Point(114, 1);
			this.rbFC4.Name = "rbFC4";
			this.rbFC4.Size = new System.Drawing.Size(50, 20);
			this.rbFC4.TabIndex = 2;
			this.rbFC4.Text = "FC4";
			this.rbFC4.UseVisualStyleBackColor = true;
			this.rbFC4.CheckedChanged += new System.EventHandler(this.ShowModelDataModeChanged);
			// 
			// gbAddr
			// 
			this.gbAddr.Controls.Add(this.lblAddr);
			this.gbAddr.Controls.Add(this.tbAddr);
			this.gbAddr.Location = new System.Drawing.Point(343, 107);
			this.gbAddr.Name = "gbAddr";
			this.gbAddr.Size = new System.Drawing.Size(322, 104);
			this.gbAddr.TabIndex = 20;
			this.gbAddr.TabStop = false;
			this.gbAddr.Text = "Modbus register address";
			// 
			// lblAddr
			// 
			this.lblAddr.Location = new System.Drawing.Point(6, 16);
			this.lblAddr.Name = "lblAddr";
			this.lblAddr.Size = new System.Drawing.Size(310, 60);
			this.lblAddr.TabIndex = 0;
			this.lblAddr.Text = "Please click on a value in the SunSpec model value tables below, to see the absolut Modbus register address";
			// 
			// tbAddr
			// 
			this.tbAddr.Location = new System.Drawing.Point(6, 76);
			this.tbAddr.Name = "tbAddr";
			this.tbAddr.ReadOnly = true;
			this.tbAddr.Size = new System.Drawing.Size(100, 20);
			this.tbAddr.TabIndex = 1;
			this.tbAddr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// gbDeviceInfo
			// 
			this.gbDeviceInfo.Controls.Add(this.lblDeviceInfo);
			this.gbDeviceInfo.Controls.Add(this.lblDeviceModel);
			this.gbDeviceInfo.Controls.Add(this.tbDeviceModel);
			this.gbDeviceInfo.Controls.Add(this.lblSerialNum);
			this.gbDeviceInfo.Controls.Add(this.tbSerialNum);
			this.gbDeviceInfo.Location = new System.Drawing.Point(343, 217);
			this.gbDeviceInfo.Name = "gbDeviceInfo";
			this.gbDeviceInfo.Size = new System.Drawing.Size(322, 86);
			this.gbDeviceInfo.TabIndex = 21;
			this.gbDeviceInfo.TabStop = false;
			this.gbDeviceInfo.Text = "Device";
			// 
			// lblDeviceInfo
			// 
			this.lblDeviceInfo.Location = new System.Drawing.Point(8, 16);
			this.lblDeviceInfo.Name = "lblDeviceInfo";
			this.lblDeviceInfo.Size = new System.Drawing.Size(306, 15);
			this.lblDeviceInfo.TabIndex = 0;
			this.lblDeviceInfo.Text = "Read from the Common model (1) when connecting";
			// 
			// lblDeviceModel
			// 
			this.lblDeviceModel.Location = new System.Drawing.Point(8, 39);
			this.lblDeviceModel.Name = "lblDeviceModel";
			this.lblDeviceModel.Size = new System.Drawing.Size(92, 15);
			this.lblDeviceModel.TabIndex = 1;
			this.lblDeviceModel.Text = "Model";
			// 
			// tbDeviceModel
			// 
			this.tbDeviceModel.Location = new System.Drawing.Point(100, 36);
			this.tbDeviceModel.Name = "tbDeviceModel";
			this.tbDeviceModel.ReadOnly = true;
			this.tbDeviceModel.Size = new System.Drawing.Size(214, 20);
			this.tbDeviceModel.TabIndex = 2;
			this.tbDeviceModel.TabStop = false;
			// 
			// lblSerialNum
			// 
			this.lblSerialNum.Location = new System.Drawing.Point(8, 61);
			this.lblSerialNum.Name = "lblSerialNum";
			this.lblSerialNum.Size = new System.Drawing.Size(92, 15);
			this.lblSerialNum.TabIndex = 3;
			this.lblSerialNum.Text = "Serial number";
			// 
			// tbSerialNum
			// 
			this.tbSerialNum.Location = new System.Drawing.Point(100, 58);
			this.tbSerialNum.Name = "tbSerialNum";
			this.tbSerialNum.ReadOnly = true;
			this.tbSerialNum.Size = new System.Drawing.Size(214, 20);
			this.tbSerialNum.TabIndex = 4;
			this.tbSerialNum.TabStop = false;
			// 
			// lblTime
			// 
			this.lblTime.Location = new System.Drawing.Point(343, 312);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(110, 15);
			this.lblTime.TabIndex = 22;
			this.lblTime.Text = "Transaction time";
			// 
			// tbxTime
			// 
			this.tbxTime.Location = new System.Drawing.Point(455, 309);
			this.tbxTime.Name = "tbxTime";
			this.tbxTime.ReadOnly = true;
			this.tbxTime.Size = new System.Drawing.Size(107, 20);
			this.tbxTime.TabIndex = 23;
			this.tbxTime.TabStop = false;
			this.tbxTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblReadCyclLed
			// 
			this.lblReadCyclLed.Location = new System.Drawing.Point(562, 312);
			this.lblReadCyclLed.Name = "lblReadCyclLed";
			this.lblReadCyclLed.Size = new System.Drawing.Size(84, 15);
			this.lblReadCyclLed.TabIndex = 24;
			this.lblReadCyclLed.Text = "Read activity";
			this.lblReadCyclLed.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cbReadCyclLed
			// 
			this.cbReadCyclLed.AutoCheck = false;
			this.cbReadCyclLed.Location = new System.Drawing.Point(648, 310);
			this.cbReadCyclLed.Name = "cbReadCyclLed";
			this.cbReadCyclLed.Size = new System.Drawing.Size(17, 18);
			this.cbReadCyclLed.TabIndex = 25;
			this.cbReadCyclLed.TabStop = false;
			this.cbReadCyclLed.Text = "";
			this.cbReadCyclLed.UseVisualStyleBackColor = true;
			// 
			// cbCSVLogging
			// 
			this.cbCSVLogging.Location = new System.Drawing.Point(679, 34);
			this.cbCSVLogging.Name = "cbCSVLogging";
			this.cbCSVLogging.Size = new System.Drawing.Size(100, 20);
			this.cbCSVLogging.TabIndex = 26;
			this.cbCSVLogging.Text = "CSV logging";
			this.cbCSVLogging.UseVisualStyleBackColor = true;
			this.cbCSVLogging.CheckedChanged += new System.EventHandler(this.CbCSVLoggingCheckedChanged);
			// 
			// cbPreset
			// 
			this.cbPreset.Location = new System.Drawing.Point(785, 34);
			this.cbPreset.Name = "cbPreset";
			this.cbPreset.Size = new System.Drawing.Size(100, 20);
			this.cbPreset.TabIndex = 27;
			this.cbPreset.Text = "Preset lists";
			this.cbPreset.UseVisualStyleBackColor = true;
			this.cbPreset.CheckedChanged += new System.EventHandler(this.CbPresetCheckedChanged);
			// 
			// cbBGExtensions
			// 
			this.cbBGExtensions.Location = new System.Drawing.Point(891, 34);
			this.cbBGExtensions.Name = "cbBGExtensions";
			this.cbBGExtensions.Size = new System.Drawing.Size(118, 20);
			this.cbBGExtensions.TabIndex = 28;
			this.cbBGExtensions.Text = "BG extensions";
			this.cbBGExtensions.UseVisualStyleBackColor = true;
			this.cbBGExtensions.CheckedChanged += new System.EventHandler(this.CbBGExtensionsCheckedChanged);
			// 
			// gbCSVLogging
			// 
			this.gbCSVLogging.Controls.Add(this.cbCSVSelectMode);
			this.gbCSVLogging.Controls.Add(this.lblCsvSelectMode);
			this.gbCSVLogging.Controls.Add(this.btnCSVAddAll);
			this.gbCSVLogging.Controls.Add(this.lblCSVNumElem);
			this.gbCSVLogging.Controls.Add(this.tbCSVNumElem);
			this.gbCSVLogging.Controls.Add(this.btnCSVClearList);
			this.gbCSVLogging.Controls.Add(this.btnCSVStartLogging);
			this.gbCSVLogging.Controls.Add(this.btnCSVStoppLogging);
			this.gbCSVLogging.Controls.Add(this.cbCSVLoggingActive);
			this.gbCSVLogging.Location = new System.Drawing.Point(693, 61);
			this.gbCSVLogging.Name = "gbCSVLogging";
			this.gbCSVLogging.Size = new System.Drawing.Size(316, 128);
			this.gbCSVLogging.TabIndex = 29;
			this.gbCSVLogging.TabStop = false;
			this.gbCSVLogging.Text = "CSV logging";
			// 
			// cbCSVSelectMode
			// 
			this.cbCSVSelectMode.Location = new System.Drawing.Point(8, 18);
			this.cbCSVSelectMode.Name = "cbCSVSelectMode";
			this.cbCSVSelectMode.Size = new System.Drawing.Size(100, 20);
			this.cbCSVSelectMode.TabIndex = 0;
			this.cbCSVSelectMode.Text = "Select mode";
			this.cbCSVSelectMode.UseVisualStyleBackColor = true;
			this.cbCSVSelectMode.CheckedChanged += new System.EventHandler(this.CbCSVSelectModeCheckedChanged);
			// 
			// lblCsvSelectMode
			// 
			this.lblCsvSelectMode.ForeColor = System.Drawing.Color.Red;
			this.lblCsvSelectMode.Location = new System.Drawing.Point(110, 21);
			this.lblCsvSelectMode.Name = "lblCsvSelectMode";
			this.lblCsvSelectMode.Size = new System.Drawing.Size(200, 15);
			this.lblCsvSelectMode.TabIndex = 1;
			this.lblCsvSelectMode.Text = "Click table values to log them";
			// 
			// btnCSVAddAll
			// 
			this.btnCSVAddAll.Enabled = false;
			this.btnCSVAddAll.Location = new System.Drawing.Point(108, 44);
			this.btnCSVAddAll.Name = "btnCSVAddAll";
			this.btnCSVAddAll.Size = new System.Drawing.Size(100, 24);
			this.btnCSVAddAll.TabIndex = 2;
			this.btnCSVAddAll.Text = "Add all values";
			this.btnCSVAddAll.UseVisualStyleBackColor = true;
			this.btnCSVAddAll.Visible = false;
			this.btnCSVAddAll.Click += new System.EventHandler(this.BtnCSVAddAllClick);
			// 
			// lblCSVNumElem
			// 
			this.lblCSVNumElem.Location = new System.Drawing.Point(8, 49);
			this.lblCSVNumElem.Name = "lblCSVNumElem";
			this.lblCSVNumElem.Size = new System.Drawing.Size(50, 15);
			this.lblCSVNumElem.TabIndex = 3;
			this.lblCSVNumElem.Text = "Values";
			// 
			// tbCSVNumElem
			// 
			this.tbCSVNumElem.Location = new System.Drawing.Point(60, 46);
			this.tbCSVNumElem.Name = "tbCSVNumElem";
			this.tbCSVNumElem.ReadOnly = true;
			this.tbCSVNumElem.Size = new System.Drawing.Size(40, 20);
			this.tbCSVNumElem.TabIndex = 4;
			this.tbCSVNumElem.TabStop = false;
			this.tbCSVNumElem.Text = "0";
			this.tbCSVNumElem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnCSVClearList
			// 
			this.btnCSVClearList.Location = new System.Drawing.Point(212, 44);
			this.btnCSVClearList.Name = "btnCSVClearList";
			this.btnCSVClearList.Size = new System.Drawing.Size(96, 24);
			this.btnCSVClearList.TabIndex = 5;
			this.btnCSVClearList.Text = "Clear list";
			this.btnCSVClearList.UseVisualStyleBackColor = true;
			this.btnCSVClearList.Click += new System.EventHandler(this.BtnCSVClearListClick);
			// 
			// btnCSVStartLogging
			// 
			this.btnCSVStartLogging.Location = new System.Drawing.Point(8, 72);
			this.btnCSVStartLogging.Name = "btnCSVStartLogging";
			this.btnCSVStartLogging.Size = new System.Drawing.Size(110, 24);
			this.btnCSVStartLogging.TabIndex = 6;
			this.btnCSVStartLogging.Text = "Start logging...";
			this.btnCSVStartLogging.UseVisualStyleBackColor = true;
			this.btnCSVStartLogging.Click += new System.EventHandler(this.BtnCSVStartLoggingClick);
			// 
			// btnCSVStoppLogging
			// 
			this.btnCSVStoppLogging.Location = new System.Drawing.Point(122, 72);
			this.btnCSVStoppLogging.Name = "btnCSVStoppLogging";
			this.btnCSVStoppLogging.Size = new System.Drawing.Size(100, 24);
			this.btnCSVStoppLogging.TabIndex = 7;
			this.btnCSVStoppLogging.Text = "Stop logging";
			this.btnCSVStoppLogging.UseVisualStyleBackColor = true;
			this.btnCSVStoppLogging.Click += new System.EventHandler(this.BtnCSVStoppLoggingClick);
			// 
			// cbCSVLoggingActive
			// 
			this.cbCSVLoggingActive.AutoCheck = false;
			this.cbCSVLoggingActive.Location = new System.Drawing.Point(8, 102);
			this.cbCSVLoggingActive.Name = "cbCSVLoggingActive";
			this.cbCSVLoggingActive.Size = new System.Drawing.Size(150, 20);
			this.cbCSVLoggingActive.TabIndex = 8;
			this.cbCSVLoggingActive.Text = "Logging active";
			this.cbCSVLoggingActive.UseVisualStyleBackColor = true;
			// 
			// gbPreset
			// 
			this.gbPreset.Controls.Add(this.cbPresetSelMode);
			this.gbPreset.Controls.Add(this.lblPresetSelModeActive);
			this.gbPreset.Controls.Add(this.btnPresetAddModel);
			this.gbPreset.Controls.Add(this.lblPresetNumElem);
			this.gbPreset.Controls.Add(this.tbPresetNumElem);
			this.gbPreset.Controls.Add(this.btnPresetClearList);
			this.gbPreset.Controls.Add(this.btnPresetLoad);
			this.gbPreset.Controls.Add(this.btnPresetSave);
			this.gbPreset.Controls.Add(this.btnPresetPrepare);
			this.gbPreset.Controls.Add(this.btnPresetShow);
			this.gbPreset.Controls.Add(this.tbPresetMessage);
			this.gbPreset.Controls.Add(this.lblPresetView);
			this.gbPreset.Controls.Add(this.dgvPreset);
			this.gbPreset.Location = new System.Drawing.Point(679, 61);
			this.gbPreset.Name = "gbPreset";
			this.gbPreset.Size = new System.Drawing.Size(330, 350);
			this.gbPreset.TabIndex = 30;
			this.gbPreset.TabStop = false;
			this.gbPreset.Text = "Preset";
			// 
			// cbPresetSelMode
			// 
			this.cbPresetSelMode.Location = new System.Drawing.Point(8, 18);
			this.cbPresetSelMode.Name = "cbPresetSelMode";
			this.cbPresetSelMode.Size = new System.Drawing.Size(100, 20);
			this.cbPresetSelMode.TabIndex = 0;
			this.cbPresetSelMode.Text = "Select mode";
			this.cbPresetSelMode.UseVisualStyleBackColor = true;
			this.cbPresetSelMode.CheckedChanged += new System.EventHandler(this.CbPresetSelModeCheckedChanged);
			// 
			// lblPresetSelModeActive
			// 
			this.lblPresetSelModeActive.ForeColor = System.Drawing.Color.Red;
			this.lblPresetSelModeActive.Location = new System.Drawing.Point(110, 21);
			this.lblPresetSelModeActive.Name = "lblPresetSelModeActive";
			this.lblPresetSelModeActive.Size = new System.Drawing.Size(212, 15);
			this.lblPresetSelModeActive.TabIndex = 1;
			this.lblPresetSelModeActive.Text = "Click table values to add them";
			// 
			// btnPresetAddModel
			// 
			this.btnPresetAddModel.Location = new System.Drawing.Point(8, 44);
			this.btnPresetAddModel.Name = "btnPresetAddModel";
			this.btnPresetAddModel.Size = new System.Drawing.Size(115, 24);
			this.btnPresetAddModel.TabIndex = 2;
			this.btnPresetAddModel.Text = "Add whole model";
			this.btnPresetAddModel.UseVisualStyleBackColor = true;
			this.btnPresetAddModel.Click += new System.EventHandler(this.BtnPresetAddModelClick);
			// 
			// lblPresetNumElem
			// 
			this.lblPresetNumElem.Location = new System.Drawing.Point(127, 49);
			this.lblPresetNumElem.Name = "lblPresetNumElem";
			this.lblPresetNumElem.Size = new System.Drawing.Size(50, 15);
			this.lblPresetNumElem.TabIndex = 3;
			this.lblPresetNumElem.Text = "Entries";
			// 
			// tbPresetNumElem
			// 
			this.tbPresetNumElem.Location = new System.Drawing.Point(179, 46);
			this.tbPresetNumElem.Name = "tbPresetNumElem";
			this.tbPresetNumElem.ReadOnly = true;
			this.tbPresetNumElem.Size = new System.Drawing.Size(40, 20);
			this.tbPresetNumElem.TabIndex = 4;
			this.tbPresetNumElem.TabStop = false;
			this.tbPresetNumElem.Text = "0";
			this.tbPresetNumElem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnPresetClearList
			// 
			this.btnPresetClearList.Location = new System.Drawing.Point(227, 44);
			this.btnPresetClearList.Name = "btnPresetClearList";
			this.btnPresetClearList.Size = new System.Drawing.Size(95, 24);
			this.btnPresetClearList.TabIndex = 5;
			this.btnPresetClearList.Text = "Clear list";
			this.btnPresetClearList.UseVisualStyleBackColor = true;
			this.btnPresetClearList.Click += new System.EventHandler(this.BtnPresetClearListClick);
			// 
			// btnPresetLoad
			// 
			this.btnPresetLoad.Location = new System.Drawing.Point(8, 72);
			this.btnPresetLoad.Name = "btnPresetLoad";
			this.btnPresetLoad.Size = new System.Drawing.Size(75, 24);
			this.btnPresetLoad.TabIndex = 6;
			this.btnPresetLoad.Text = "Load...";
			this.btnPresetLoad.UseVisualStyleBackColor = true;
			this.btnPresetLoad.Click += new System.EventHandler(this.BtnPresetLoadClick);
			// 
			// btnPresetSave
			// 
			this.btnPresetSave.Location = new System.Drawing.Point(87, 72);
			this.btnPresetSave.Name = "btnPresetSave";
			this.btnPresetSave.Size = new System.Drawing.Size(75, 24);
			this.btnPresetSave.TabIndex = 7;
			this.btnPresetSave.Text = "Save...";
			this.btnPresetSave.UseVisualStyleBackColor = true;
			this.btnPresetSave.Click += new System.EventHandler(this.BtnPresetSaveClick);
			// 
			// btnPresetPrepare
			// 
			this.btnPresetPrepare.Location = new System.Drawing.Point(166, 72);
			this.btnPresetPrepare.Name = "btnPresetPrepare";
			this.btnPresetPrepare.Size = new System.Drawing.Size(75, 24);
			this.btnPresetPrepare.TabIndex = 8;
			this.btnPresetPrepare.Text = "Prepare";
			this.btnPresetPrepare.UseVisualStyleBackColor = true;
			this.btnPresetPrepare.Click += new System.EventHandler(this.BtnPresetPrepareClick);
			// 
			// btnPresetShow
			// 
			this.btnPresetShow.Location = new System.Drawing.Point(245, 72);
			this.btnPresetShow.Name = "btnPresetShow";
			this.btnPresetShow.Size = new System.Drawing.Size(77, 24);
			this.btnPresetShow.TabIndex = 9;
			this.btnPresetShow.Text = "Show";
			this.btnPresetShow.UseVisualStyleBackColor = true;
			this.btnPresetShow.Click += new System.EventHandler(this.BtnPresetShowClick);
			// 
			// tbPresetMessage
			// 
			this.tbPresetMessage.Location = new System.Drawing.Point(8, 100);
			this.tbPresetMessage.Name = "tbPresetMessage";
			this.tbPresetMessage.ReadOnly = true;
			this.tbPresetMessage.Size = new System.Drawing.Size(314, 20);
			this.tbPresetMessage.TabIndex = 10;
			this.tbPresetMessage.TabStop = false;
			// 
			// lblPresetView
			// 
			this.lblPresetView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPresetView.ForeColor = System.Drawing.Color.Blue;
			this.lblPresetView.Location = new System.Drawing.Point(8, 124);
			this.lblPresetView.Name = "lblPresetView";
			this.lblPresetView.Size = new System.Drawing.Size(314, 15);
			this.lblPresetView.TabIndex = 11;
			this.lblPresetView.Text = "Preset view active: the model selection is locked";
			// 
			// dgvPreset
			// 
			this.dgvPreset.AllowUserToAddRows = false;
			this.dgvPreset.AllowUserToDeleteRows = false;
			this.dgvPreset.AllowUserToResizeRows = false;
			this.dgvPreset.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvPreset.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvPreset.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.presetDID,
			this.presetSunsName,
			this.Index});
			this.dgvPreset.Location = new System.Drawing.Point(8, 142);
			this.dgvPreset.MultiSelect = false;
			this.dgvPreset.Name = "dgvPreset";
			this.dgvPreset.ReadOnly = true;
			this.dgvPreset.RowHeadersVisible = false;
			this.dgvPreset.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvPreset.Size = new System.Drawing.Size(314, 200);
			this.dgvPreset.TabIndex = 12;
			// 
			// presetDID
			// 
			this.presetDID.HeaderText = "DID";
			this.presetDID.Name = "presetDID";
			this.presetDID.ReadOnly = true;
			this.presetDID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.presetDID.Width = 50;
			// 
			// presetSunsName
			// 
			this.presetSunsName.HeaderText = "SunSpec name";
			this.presetSunsName.Name = "presetSunsName";
			this.presetSunsName.ReadOnly = true;
			this.presetSunsName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.presetSunsName.Width = 180;
			// 
			// Index
			// 
			this.Index.HeaderText = "Index";
			this.Index.Name = "Index";
			this.Index.ReadOnly = true;
			this.Index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Index.Width = 60;
			// 
			// gbCyclReadInterv
			// 
			this.gbCyclReadInterv.Controls.Add(this.lblReadCyclInterval);
			this.gbCyclReadInterv.Controls.Add(this.nudReadCyclInterval);
			this.gbCyclReadInterv.Controls.Add(this.lblReadCyclIntervalEinh);
			this.gbCyclReadInterv.Location = new System.Drawing.Point(679, 232);
			this.gbCyclReadInterv.Name = "gbCyclReadInterv";
			this.gbCyclReadInterv.Size = new System.Drawing.Size(330, 50);
			this.gbCyclReadInterv.TabIndex = 31;
			this.gbCyclReadInterv.TabStop = false;
			this.gbCyclReadInterv.Text = "Cyclic read";
			// 
			// lblReadCyclInterval
			// 
			this.lblReadCyclInterval.Location = new System.Drawing.Point(6, 23);
			this.lblReadCyclInterval.Name = "lblReadCyclInterval";
			this.lblReadCyclInterval.Size = new System.Drawing.Size(56, 15);
			this.lblReadCyclInterval.TabIndex = 0;
			this.lblReadCyclInterval.Text = "Interval";
			// 
			// nudReadCyclInterval
			// 
			this.nudReadCyclInterval.Increment = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.nudReadCyclInterval.Location = new System.Drawing.Point(62, 20);
			this.nudReadCyclInterval.Maximum = new decimal(new int[] {
			60000,
			0,
			0,
			0});
			this.nudReadCyclInterval.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.nudReadCyclInterval.Name = "nudReadCyclInterval";
			this.nudReadCyclInterval.Size = new System.Drawing.Size(76, 20);
			this.nudReadCyclInterval.TabIndex = 1;
			this.nudReadCyclInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudReadCyclInterval.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.nudReadCyclInterval.Value = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.nudReadCyclInterval.ValueChanged += new System.EventHandler(this.CyclIntervalValueChanged);
			// 
			// lblReadCyclIntervalEinh
			// 
			this.lblReadCyclIntervalEinh.Location = new System.Drawing.Point(140, 23);
			this.lblReadCyclIntervalEinh.Name = "lblReadCyclIntervalEinh";
			this.lblReadCyclIntervalEinh.Size = new System.Drawing.Size(28, 15);
			this.lblReadCyclIntervalEinh.TabIndex = 2;
			this.lblReadCyclIntervalEinh.Text = "ms";
			// 
			// gbCyclWriteInterv
			// 
			this.gbCyclWriteInterv.Controls.Add(this.lblWriteCyclInterval);
			this.gbCyclWriteInterv.Controls.Add(this.nudWriteCyclInterval);
			this.gbCyclWriteInterv.Controls.Add(this.lblWriteCyclIntervalEinh);
			this.gbCyclWriteInterv.Controls.Add(this.cbWriteCyclIntervall);
			this.gbCyclWriteInterv.Location = new System.Drawing.Point(679, 287);
			this.gbCyclWriteInterv.Name = "gbCyclWriteInterv";
			this.gbCyclWriteInterv.Size = new System.Drawing.Size(330, 50);
			this.gbCyclWriteInterv.TabIndex = 32;
			this.gbCyclWriteInterv.TabStop = false;
			this.gbCyclWriteInterv.Text = "Cyclic write";
			// 
			// lblWriteCyclInterval
			// 
			this.lblWriteCyclInterval.Location = new System.Drawing.Point(6, 23);
			this.lblWriteCyclInterval.Name = "lblWriteCyclInterval";
			this.lblWriteCyclInterval.Size = new System.Drawing.Size(56, 15);
			this.lblWriteCyclInterval.TabIndex = 0;
			this.lblWriteCyclInterval.Text = "Interval";
			// 
			// nudWriteCyclInterval
			// 
			this.nudWriteCyclInterval.Increment = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.nudWriteCyclInterval.Location = new System.Drawing.Point(62, 20);
			this.nudWriteCyclInterval.Maximum = new decimal(new int[] {
			60000,
			0,
			0,
			0});
			this.nudWriteCyclInterval.Minimum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.nudWriteCyclInterval.Name = "nudWriteCyclInterval";
			this.nudWriteCyclInterval.Size = new System.Drawing.Size(76, 20);
			this.nudWriteCyclInterval.TabIndex = 1;
			this.nudWriteCyclInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudWriteCyclInterval.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.nudWriteCyclInterval.Value = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.nudWriteCyclInterval.ValueChanged += new System.EventHandler(this.CyclIntervalValueChanged);
			// 
			// lblWriteCyclIntervalEinh
			// 
			this.lblWriteCyclIntervalEinh.Location = new System.Drawing.Point(140, 23);
			this.lblWriteCyclIntervalEinh.Name = "lblWriteCyclIntervalEinh";
			this.lblWriteCyclIntervalEinh.Size = new System.Drawing.Size(28, 15);
			this.lblWriteCyclIntervalEinh.TabIndex = 2;
			this.lblWriteCyclIntervalEinh.Text = "ms";
			// 
			// cbWriteCyclIntervall
			// 
			this.cbWriteCyclIntervall.Checked = true;
			this.cbWriteCyclIntervall.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbWriteCyclIntervall.Location = new System.Drawing.Point(176, 20);
			this.cbWriteCyclIntervall.Name = "cbWriteCyclIntervall";
			this.cbWriteCyclIntervall.Size = new System.Drawing.Size(150, 20);
			this.cbWriteCyclIntervall.TabIndex = 3;
			this.cbWriteCyclIntervall.Text = "Read back after write";
			this.cbWriteCyclIntervall.UseVisualStyleBackColor = true;
			this.cbWriteCyclIntervall.CheckedChanged += new System.EventHandler(this.CyclIntervalValueChanged);
			// 
			// gbWrVal
			// 
			this.gbWrVal.Controls.Add(this.lblWrFilter);
			this.gbWrVal.Controls.Add(this.cmbSelSunSModFilter);
			this.gbWrVal.Controls.Add(this.lblWrSelModReg);
			this.gbWrVal.Controls.Add(this.cmbSelSunSVal);
			this.gbWrVal.Controls.Add(this.lblModelWrVal);
			this.gbWrVal.Controls.Add(this.tbModelWrVal);
			this.gbWrVal.Controls.Add(this.lblValWr);
			this.gbWrVal.Controls.Add(this.lblValWrPre);
			this.gbWrVal.Controls.Add(this.tbWrSunSVal);
			this.gbWrVal.Controls.Add(this.tbWrSunSStr);
			this.gbWrVal.Controls.Add(this.lblWrSunSValUnit);
			this.gbWrVal.Controls.Add(this.btnWrSunSVal);
			this.gbWrVal.Controls.Add(this.btnStopWrSunSVal);
			this.gbWrVal.Controls.Add(this.lblWriteCyclLed);
			this.gbWrVal.Controls.Add(this.cbWriteCyclLed);
			this.gbWrVal.Controls.Add(this.cbWriteCyclic);
			this.gbWrVal.Controls.Add(this.cbWrHexView);
			this.gbWrVal.Controls.Add(this.lblWrSunSValReturn);
			this.gbWrVal.Controls.Add(this.tbWrSunSValReturn);
			this.gbWrVal.Location = new System.Drawing.Point(1017, 28);
			this.gbWrVal.Name = "gbWrVal";
			this.gbWrVal.Size = new System.Drawing.Size(255, 266);
			this.gbWrVal.TabIndex = 33;
			this.gbWrVal.TabStop = false;
			this.gbWrVal.Text = "Write value";
			// 
			// lblWrFilter
			// 
			this.lblWrFilter.Location = new System.Drawing.Point(8, 18);
			this.lblWrFilter.Name = "lblWrFilter";
			this.lblWrFilter.Size = new System.Drawing.Size(239, 15);
			this.lblWrFilter.TabIndex = 0;
			this.lblWrFilter.Text = "Model filter";
			// 
			// cmbSelSunSModFilter
			// 
			this.cmbSelSunSModFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSelSunSModFilter.FormattingEnabled = true;
			this.cmbSelSunSModFilter.Location = new System.Drawing.Point(8, 34);
			this.cmbSelSunSModFilter.Name = "cmbSelSunSModFilter";
			this.cmbSelSunSModFilter.Size = new System.Drawing.Size(239, 21);
			this.cmbSelSunSModFilter.TabIndex = 1;
			this.cmbSelSunSModFilter.SelectedIndexChanged += new System.EventHandler(this.CmbSelSunSModFilterSelectedIndexChanged);
			// 
			// lblWrSelModReg
			// 
			this.lblWrSelModReg.Location = new System.Drawing.Point(8, 60);
			this.lblWrSelModReg.Name = "lblWrSelModReg";
			this.lblWrSelModReg.Size = new System.Drawing.Size(239, 15);
			this.lblWrSelModReg.TabIndex = 2;
			this.lblWrSelModReg.Text = "Value to write (point and model)";
			// 
			// cmbSelSunSVal
			// 
			this.cmbSelSunSVal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSelSunSVal.FormattingEnabled = true;
			this.cmbSelSunSVal.Location = new System.Drawing.Point(8, 76);
			this.cmbSelSunSVal.Name = "cmbSelSunSVal";
			this.cmbSelSunSVal.Size = new System.Drawing.Size(239, 21);
			this.cmbSelSunSVal.TabIndex = 3;
			this.cmbSelSunSVal.SelectedIndexChanged += new System.EventHandler(this.CmbSelSunSValSelectedIndexChanged);
			// 
			// lblModelWrVal
			// 
			this.lblModelWrVal.Location = new System.Drawing.Point(8, 107);
			this.lblModelWrVal.Name = "lblModelWrVal";
			this.lblModelWrVal.Size = new System.Drawing.Size(95, 15);
			this.lblModelWrVal.TabIndex = 4;
			this.lblModelWrVal.Text = "Model / register";
			// 
			// tbModelWrVal
			// 
			this.tbModelWrVal.Location = new System.Drawing.Point(105, 104);
			this.tbModelWrVal.Name = "tbModelWrVal";
			this.tbModelWrVal.ReadOnly = true;
			this.tbModelWrVal.Size = new System.Drawing.Size(142, 20);
			this.tbModelWrVal.TabIndex = 5;
			this.tbModelWrVal.TabStop = false;
			// 
			// lblValWr
			// 
			this.lblValWr.Location = new System.Drawing.Point(8, 135);
			this.lblValWr.Name = "lblValWr";
			this.lblValWr.Size = new System.Drawing.Size(70, 15);
			this.lblValWr.TabIndex = 6;
			this.lblValWr.Text = "Value";
			// 
			// lblValWrPre
			// 
			this.lblValWrPre.Location = new System.Drawing.Point(78, 135);
			this.lblValWrPre.Name = "lblValWrPre";
			this.lblValWrPre.Size = new System.Drawing.Size(18, 15);
			this.lblValWrPre.TabIndex = 7;
			this.lblValWrPre.Text = "";
			this.lblValWrPre.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// tbWrSunSVal
			// 
			this.tbWrSunSVal.Location = new System.Drawing.Point(98, 132);
			this.tbWrSunSVal.Maximum = new decimal(new int[] {
			-1,
			0,
			0,
			0});
			this.tbWrSunSVal.Minimum = new decimal(new int[] {
			-2147483648,
			0,
			0,
			-2147483648});
			this.tbWrSunSVal.Name = "tbWrSunSVal";
			this.tbWrSunSVal.Size = new System.Drawing.Size(110, 20);
			this.tbWrSunSVal.TabIndex = 8;
			this.tbWrSunSVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbWrSunSVal.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// tbWrSunSStr
			// 
			this.tbWrSunSStr.Location = new System.Drawing.Point(98, 132);
			this.tbWrSunSStr.Name = "tbWrSunSStr";
			this.tbWrSunSStr.Size = new System.Drawing.Size(110, 20);
			this.tbWrSunSStr.TabIndex = 9;
			this.tbWrSunSStr.Visible = false;
			// 
			// lblWrSunSValUnit
			// 
			this.lblWrSunSValUnit.Location = new System.Drawing.Point(210, 132);
			this.lblWrSunSValUnit.Name = "lblWrSunSValUnit";
			this.lblWrSunSValUnit.ReadOnly = true;
			this.lblWrSunSValUnit.Size = new System.Drawing.Size(37, 20);
			this.lblWrSunSValUnit.TabIndex = 10;
			this.lblWrSunSValUnit.TabStop = false;
			// 
			// btnWrSunSVal
			// 
			this.btnWrSunSVal.Location = new System.Drawing.Point(8, 160);
			this.btnWrSunSVal.Name = "btnWrSunSVal";
			this.btnWrSunSVal.Size = new System.Drawing.Size(70, 26);
			this.btnWrSunSVal.TabIndex = 11;
			this.btnWrSunSVal.Text = "Write";
			this.btnWrSunSVal.UseVisualStyleBackColor = true;
			this.btnWrSunSVal.Click += new System.EventHandler(this.btnWrSunSValClick);
			// 
			// btnStopWrSunSVal
			// 
			this.btnStopWrSunSVal.Location = new System.Drawing.Point(82, 160);
			this.btnStopWrSunSVal.Name = "btnStopWrSunSVal";
			this.btnStopWrSunSVal.Size = new System.Drawing.Size(70, 26);
			this.btnStopWrSunSVal.TabIndex = 12;
			this.btnStopWrSunSVal.Text = "Stop";
			this.btnStopWrSunSVal.UseVisualStyleBackColor = true;
			this.btnStopWrSunSVal.Click += new System.EventHandler(this.BtnStopWrSunSValClick);
			// 
			// lblWriteCyclLed
			// 
			this.lblWriteCyclLed.Location = new System.Drawing.Point(156, 166);
			this.lblWriteCyclLed.Name = "lblWriteCyclLed";
			this.lblWriteCyclLed.Size = new System.Drawing.Size(71, 15);
			this.lblWriteCyclLed.TabIndex = 13;
			this.lblWriteCyclLed.Text = "Activity";
			this.lblWriteCyclLed.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cbWriteCyclLed
			// 
			this.cbWriteCyclLed.AutoCheck = false;
			this.cbWriteCyclLed.Location = new System.Drawing.Point(229, 164);
			this.cbWriteCyclLed.Name = "cbWriteCyclLed";
			this.cbWriteCyclLed.Size = new System.Drawing.Size(18, 18);
			this.cbWriteCyclLed.TabIndex = 14;
			this.cbWriteCyclLed.TabStop = false;
			this.cbWriteCyclLed.Text = "";
			this.cbWriteCyclLed.UseVisualStyleBackColor = true;
			// 
			// cbWriteCyclic
			// 
			this.cbWriteCyclic.Location = new System.Drawing.Point(8, 192);
			this.cbWriteCyclic.Name = "cbWriteCyclic";
			this.cbWriteCyclic.Size = new System.Drawing.Size(239, 20);
			this.cbWriteCyclic.TabIndex = 15;
			this.cbWriteCyclic.Text = "Write cyclically";
			this.cbWriteCyclic.UseVisualStyleBackColor = true;
			this.cbWriteCyclic.CheckedChanged += new System.EventHandler(this.cbWriteCyclicCheckedChanged);
			// 
			// cbWrHexView
			// 
			this.cbWrHexView.Location = new System.Drawing.Point(8, 214);
			this.cbWrHexView.Name = "cbWrHexView";
			this.cbWrHexView.Size = new System.Drawing.Size(239, 20);
			this.cbWrHexView.TabIndex = 16;
			this.cbWrHexView.Text = "Hex view of the read-back value";
			this.cbWrHexView.UseVisualStyleBackColor = true;
			// 
			// lblWrSunSValReturn
			// 
			this.lblWrSunSValReturn.Location = new System.Drawing.Point(8, 241);
			this.lblWrSunSValReturn.Name = "lblWrSunSValReturn";
			this.lblWrSunSValReturn.Size = new System.Drawing.Size(95, 15);
			this.lblWrSunSValReturn.TabIndex = 17;
			this.lblWrSunSValReturn.Text = "Read back";
			this.lblWrSunSValReturn.Visible = false;
			// 
			// tbWrSunSValReturn
			// 
			this.tbWrSunSValReturn.Location = new System.Drawing.Point(105, 238);
			this.tbWrSunSValReturn.Name = "tbWrSunSValReturn";
			this.tbWrSunSValReturn.ReadOnly = true;
			this.tbWrSunSValReturn.Size = new System.Drawing.Size(142, 20);
			this.tbWrSunSValReturn.TabIndex = 18;
			this.tbWrSunSValReturn.TabStop = false;
			this.tbWrSunSValReturn.Visible = false;
			// 
			// gbPresetBlockWrite
			// 
			this.gbPresetBlockWrite.Controls.Add(this.rbPresetWr);
			this.gbPresetBlockWrite.Controls.Add(this.rbPresetWrRd);
			this.gbPresetBlockWrite.Controls.Add(this.tbPresetWrBlock);
			this.gbPresetBlockWrite.Controls.Add(this.btnPresetWrBlock);
			this.gbPresetBlockWrite.Location = new System.Drawing.Point(1017, 28);
			this.gbPresetBlockWrite.Name = "gbPresetBlockWrite";
			this.gbPresetBlockWrite.Size = new System.Drawing.Size(255, 146);
			this.gbPresetBlockWrite.TabIndex = 34;
			this.gbPresetBlockWrite.TabStop = false;
			this.gbPresetBlockWrite.Text = "Preset block write";
			this.gbPresetBlockWrite.Visible = false;
			// 
			// rbPresetWr
			// 
			this.rbPresetWr.Location = new System.Drawing.Point(8, 18);
			this.rbPresetWr.Name = "rbPresetWr";
			this.rbPresetWr.Size = new System.Drawing.Size(239, 20);
			this.rbPresetWr.TabIndex = 0;
			this.rbPresetWr.Text = "Write the writable values only";
			this.rbPresetWr.UseVisualStyleBackColor = true;
			this.rbPresetWr.CheckedChanged += new System.EventHandler(this.RbPresetWrModeCheckedChanged);
			// 
			// rbPresetWrRd
			// 
			this.rbPresetWrRd.Checked = true;
			this.rbPresetWrRd.Location = new System.Drawing.Point(8, 40);
			this.rbPresetWrRd.Name = "rbPresetWrRd";
			this.rbPresetWrRd.Size = new System.Drawing.Size(239, 20);
			this.rbPresetWrRd.TabIndex = 1;
			this.rbPresetWrRd.TabStop = true;
			this.rbPresetWrRd.Text = "Write all values (write/read)";
			this.rbPresetWrRd.UseVisualStyleBackColor = true;
			this.rbPresetWrRd.CheckedChanged += new System.EventHandler(this.RbPresetWrModeCheckedChanged);
			// 
			// tbPresetWrBlock
			// 
			this.tbPresetWrBlock.Location = new System.Drawing.Point(8, 66);
			this.tbPresetWrBlock.Multiline = true;
			this.tbPresetWrBlock.Name = "tbPresetWrBlock";
			this.tbPresetWrBlock.ReadOnly = true;
			this.tbPresetWrBlock.Size = new System.Drawing.Size(239, 40);
			this.tbPresetWrBlock.TabIndex = 2;
			this.tbPresetWrBlock.TabStop = false;
			// 
			// btnPresetWrBlock
			// 
			this.btnPresetWrBlock.Enabled = false;
			this.btnPresetWrBlock.Location = new System.Drawing.Point(8, 112);
			this.btnPresetWrBlock.Name = "btnPresetWrBlock";
			this.btnPresetWrBlock.Size = new System.Drawing.Size(150, 26);
			this.btnPresetWrBlock.TabIndex = 3;
			this.btnPresetWrBlock.Text = "Write preset block";
			this.btnPresetWrBlock.UseVisualStyleBackColor = true;
			this.btnPresetWrBlock.Click += new System.EventHandler(this.BtnPresetWrBlockClick);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column1,
			this.Column2,
			this.Column3,
			this.Column4});
			this.dataGridView1.Location = new System.Drawing.Point(1017, 344);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(255, 230);
			this.dataGridView1.TabIndex = 35;
			// 
			// Column1
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
			this.Column1.HeaderText = "DID";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column1.Width = 45;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "Version";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column2.Width = 55;
			// 
			// Column3
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Column3.DefaultCellStyle = dataGridViewCellStyle2;
			this.Column3.HeaderText = "Start address";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column3.Width = 80;
			// 
			// Column4
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Column4.DefaultCellStyle = dataGridViewCellStyle3;
			this.Column4.HeaderText = "Length";
			this.Column4.Name = "Column4";
			this.Column4.ReadOnly = true;
			this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column4.Width = 55;
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(1017, 582);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(255, 15);
			this.lblInfo.TabIndex = 36;
			this.lblInfo.Text = "SunSpec Client";
			// 
			// lblAttention
			// 
			this.lblAttention.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAttention.ForeColor = System.Drawing.Color.Red;
			this.lblAttention.Location = new System.Drawing.Point(1017, 602);
			this.lblAttention.Name = "lblAttention";
			this.lblAttention.Size = new System.Drawing.Size(255, 30);
			this.lblAttention.TabIndex = 37;
			this.lblAttention.Text = "Attention!";
			// 
			// btnRegisterSet
			// 
			this.btnRegisterSet.Location = new System.Drawing.Point(1017, 640);
			this.btnRegisterSet.Name = "btnRegisterSet";
			this.btnRegisterSet.Size = new System.Drawing.Size(170, 26);
			this.btnRegisterSet.TabIndex = 38;
			this.btnRegisterSet.Text = "Read value set (model 404)";
			this.btnRegisterSet.UseVisualStyleBackColor = true;
			this.btnRegisterSet.Click += new System.EventHandler(this.BtnRegisterSetClick);
			// 
			// tbModelHeadline
			// 
			this.tbModelHeadline.BackColor = System.Drawing.SystemColors.Control;
			this.tbModelHeadline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbModelHeadline.Location = new System.Drawing.Point(8, 338);
			this.tbModelHeadline.Name = "tbModelHeadline";
			this.tbModelHeadline.ReadOnly = true;
			this.tbModelHeadline.Size = new System.Drawing.Size(665, 20);
			this.tbModelHeadline.TabIndex = 39;
			this.tbModelHeadline.TabStop = false;
			// 
			// tbxSunS
			// 
			this.tbxSunS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.tbxSunS.BackColor = System.Drawing.SystemColors.Window;
			this.tbxSunS.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbxSunS.Location = new System.Drawing.Point(8, 338);
			this.tbxSunS.Multiline = true;
			this.tbxSunS.Name = "tbxSunS";
			this.tbxSunS.ReadOnly = true;
			this.tbxSunS.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.tbxSunS.Size = new System.Drawing.Size(830, 488);
			this.tbxSunS.TabIndex = 40;
			this.tbxSunS.TabStop = false;
			this.tbxSunS.WordWrap = false;
			// 
			// dgvFixblock
			// 
			this.dgvFixblock.AllowUserToAddRows = false;
			this.dgvFixblock.AllowUserToDeleteRows = false;
			this.dgvFixblock.AllowUserToResizeRows = false;
			this.dgvFixblock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.dgvFixblock.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvFixblock.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvFixblock.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvFixblock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvFixblock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn1,
			this.dataGridViewTextBoxColumn2,
			this.dataGridViewTextBoxColumn3});
			this.dgvFixblock.Location = new System.Drawing.Point(8, 364);
			this.dgvFixblock.MultiSelect = false;
			this.dgvFixblock.Name = "dgvFixblock";
			this.dgvFixblock.ReadOnly = true;
			this.dgvFixblock.RowHeadersVisible = false;
			this.dgvFixblock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvFixblock.Size = new System.Drawing.Size(413, 224);
			this.dgvFixblock.TabIndex = 41;
			this.dgvFixblock.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvFixblockCellClick);
			// CurrentCellChanged: Mono raises SelectionChanged twice for one click.
			this.dgvFixblock.CurrentCellChanged += new System.EventHandler(this.DgvFixblockSelectionChanged);
			// 
			// tbRepeatblock
			// 
			this.tbRepeatblock.BackColor = System.Drawing.SystemColors.Control;
			this.tbRepeatblock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbRepeatblock.Location = new System.Drawing.Point(8, 594);
			this.tbRepeatblock.Name = "tbRepeatblock";
			this.tbRepeatblock.ReadOnly = true;
			this.tbRepeatblock.Size = new System.Drawing.Size(413, 20);
			this.tbRepeatblock.TabIndex = 42;
			this.tbRepeatblock.TabStop = false;
			// 
			// dgvRepeatblock
			// 
			this.dgvRepeatblock.AllowUserToAddRows = false;
			this.dgvRepeatblock.AllowUserToDeleteRows = false;
			this.dgvRepeatblock.AllowUserToResizeRows = false;
			this.dgvRepeatblock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left)));
			this.dgvRepeatblock.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvRepeatblock.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvRepeatblock.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvRepeatblock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvRepeatblock.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn4,
			this.dataGridViewTextBoxColumn5,
			this.dataGridViewTextBoxColumn6});
			this.dgvRepeatblock.Location = new System.Drawing.Point(8, 620);
			this.dgvRepeatblock.MultiSelect = false;
			this.dgvRepeatblock.Name = "dgvRepeatblock";
			this.dgvRepeatblock.ReadOnly = true;
			this.dgvRepeatblock.RowHeadersVisible = false;
			this.dgvRepeatblock.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dgvRepeatblock.Size = new System.Drawing.Size(905, 250);
			this.dgvRepeatblock.TabIndex = 43;
			this.dgvRepeatblock.CurrentCellChanged += new System.EventHandler(this.DgvRepeatblockSelectionChanged);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Name";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn2
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridViewTextBoxColumn2.HeaderText = "Value";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.HeaderText = "Units";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.HeaderText = "Name";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn5
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridViewTextBoxColumn5.HeaderText = "Value Block 1";
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.ReadOnly = true;
			this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.HeaderText = "Units";
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// gbBGExtensions
			// 
			this.gbBGExtensions.Controls.Add(this.lblInverter);
			this.gbBGExtensions.Controls.Add(this.button_INV_OFF);
			this.gbBGExtensions.Controls.Add(this.button_INV_STANDBY);
			this.gbBGExtensions.Controls.Add(this.button_INV_CONNECT);
			this.gbBGExtensions.Controls.Add(this.lblPower);
			this.gbBGExtensions.Controls.Add(this.lblPowOut);
			this.gbBGExtensions.Controls.Add(this.tbWrSunSVal_power);
			this.gbBGExtensions.Controls.Add(this.lblPowEinh);
			this.gbBGExtensions.Controls.Add(this.lblReactPow);
			this.gbBGExtensions.Controls.Add(this.tbWrSunSVal_reactPow);
			this.gbBGExtensions.Controls.Add(this.lblReactPowEinh);
			this.gbBGExtensions.Controls.Add(this.button_UPDATE_POWER);
			this.gbBGExtensions.Controls.Add(this.button_UPDATE_REACT_POWER);
			this.gbBGExtensions.Controls.Add(this.button_UPDATE_BOTH_POWER);
			this.gbBGExtensions.Controls.Add(this.lblBatLim);
			this.gbBGExtensions.Controls.Add(this.lblMinDisChVolt);
			this.gbBGExtensions.Controls.Add(this.tbWrSunSVal_min_discharge_voltage);
			this.gbBGExtensions.Controls.Add(this.lblMaxChaVolt);
			this.gbBGExtensions.Controls.Add(this.tbWrSunSVal_max_charge_voltage);
			this.gbBGExtensions.Controls.Add(this.lblMaxDisChCurr);
			this.gbBGExtensions.Controls.Add(this.tbWrSunSVal_max_discharge_current);
			this.gbBGExtensions.Controls.Add(this.lblMaxChaCurr);
			this.gbBGExtensions.Controls.Add(this.tbWrSunSVal_max_charge_current);
			this.gbBGExtensions.Controls.Add(this.button_UPDATE_LIMITS);
			this.gbBGExtensions.Controls.Add(this.lblWd);
			this.gbBGExtensions.Controls.Add(this.tbWrSunSVal_watchdog);
			this.gbBGExtensions.Controls.Add(this.lblWd_ms);
			this.gbBGExtensions.Controls.Add(this.button_update_watchdog);
			this.gbBGExtensions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.gbBGExtensions.Location = new System.Drawing.Point(8, 876);
			this.gbBGExtensions.Name = "gbBGExtensions";
			this.gbBGExtensions.Size = new System.Drawing.Size(1264, 80);
			this.gbBGExtensions.TabIndex = 44;
			this.gbBGExtensions.TabStop = false;
			this.gbBGExtensions.Text = "BG extensions";
			// 
			// lblInverter
			// 
			this.lblInverter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInverter.Location = new System.Drawing.Point(8, 14);
			this.lblInverter.Name = "lblInverter";
			this.lblInverter.Size = new System.Drawing.Size(200, 15);
			this.lblInverter.TabIndex = 0;
			this.lblInverter.Text = "Inverter state";
			// 
			// button_INV_OFF
			// 
			this.button_INV_OFF.Location = new System.Drawing.Point(8, 40);
			this.button_INV_OFF.Name = "button_INV_OFF";
			this.button_INV_OFF.Size = new System.Drawing.Size(64, 26);
			this.button_INV_OFF.TabIndex = 1;
			this.button_INV_OFF.Text = "Off";
			this.button_INV_OFF.UseVisualStyleBackColor = true;
			this.button_INV_OFF.Click += new System.EventHandler(this.Button_INV_OFFClick);
			// 
			// button_INV_STANDBY
			// 
			this.button_INV_STANDBY.Location = new System.Drawing.Point(76, 40);
			this.button_INV_STANDBY.Name = "button_INV_STANDBY";
			this.button_INV_STANDBY.Size = new System.Drawing.Size(64, 26);
			this.button_INV_STANDBY.TabIndex = 2;
			this.button_INV_STANDBY.Text = "Standby";
			this.button_INV_STANDBY.UseVisualStyleBackColor = true;
			this.button_INV_STANDBY.Click += new System.EventHandler(this.Button_INV_STANDBYClick);
			// 
			// button_INV_CONNECT
			// 
			this.button_INV_CONNECT.Location = new System.Drawing.Point(144, 40);
			this.button_INV_CONNECT.Name = "button_INV_CONNECT";
			this.button_INV_CONNECT.Size = new System.Drawing.Size(64, 26);
			this.button_INV_CONNECT.TabIndex = 3;
			this.button_INV_CONNECT.Text = "Connect";
			this.button_INV_CONNECT.UseVisualStyleBackColor = true;
			this.button_INV_CONNECT.Click += new System.EventHandler(this.Button_INV_CONNECTClick);
			// 
			// lblPower
			// 
			this.lblPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPower.Location = new System.Drawing.Point(224, 14);
			this.lblPower.Name = "lblPower";
			this.lblPower.Size = new System.Drawing.Size(200, 15);
			this.lblPower.TabIndex = 4;
			this.lblPower.Text = "Power setpoints";
			// 
			// lblPowOut
			// 
			this.lblPowOut.Location = new System.Drawing.Point(224, 35);
			this.lblPowOut.Name = "lblPowOut";
			this.lblPowOut.Size = new System.Drawing.Size(84, 15);
			this.lblPowOut.TabIndex = 5;
			this.lblPowOut.Text = "Active power";
			// 
			// tbWrSunSVal_power
			// 
			this.tbWrSunSVal_power.Location = new System.Drawing.Point(308, 32);
			this.tbWrSunSVal_power.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.tbWrSunSVal_power.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.tbWrSunSVal_power.Name = "tbWrSunSVal_power";
			this.tbWrSunSVal_power.Size = new System.Drawing.Size(58, 20);
			this.tbWrSunSVal_power.TabIndex = 6;
			this.tbWrSunSVal_power.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbWrSunSVal_power.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.tbWrSunSVal_power.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			// 
			// lblPowEinh
			// 
			this.lblPowEinh.Location = new System.Drawing.Point(367, 35);
			this.lblPowEinh.Name = "lblPowEinh";
			this.lblPowEinh.Size = new System.Drawing.Size(20, 15);
			this.lblPowEinh.TabIndex = 7;
			this.lblPowEinh.Text = "%";
			// 
			// lblReactPow
			// 
			this.lblReactPow.Location = new System.Drawing.Point(390, 35);
			this.lblReactPow.Name = "lblReactPow";
			this.lblReactPow.Size = new System.Drawing.Size(98, 15);
			this.lblReactPow.TabIndex = 8;
			this.lblReactPow.Text = "Reactive power";
			// 
			// tbWrSunSVal_reactPow
			// 
			this.tbWrSunSVal_reactPow.Location = new System.Drawing.Point(488, 32);
			this.tbWrSunSVal_reactPow.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.tbWrSunSVal_reactPow.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.tbWrSunSVal_reactPow.Name = "tbWrSunSVal_reactPow";
			this.tbWrSunSVal_reactPow.Size = new System.Drawing.Size(58, 20);
			this.tbWrSunSVal_reactPow.TabIndex = 9;
			this.tbWrSunSVal_reactPow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbWrSunSVal_reactPow.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// lblReactPowEinh
			// 
			this.lblReactPowEinh.Location = new System.Drawing.Point(547, 35);
			this.lblReactPowEinh.Name = "lblReactPowEinh";
			this.lblReactPowEinh.Size = new System.Drawing.Size(20, 15);
			this.lblReactPowEinh.TabIndex = 10;
			this.lblReactPowEinh.Text = "%";
			// 
			// button_UPDATE_POWER
			// 
			this.button_UPDATE_POWER.Location = new System.Drawing.Point(224, 54);
			this.button_UPDATE_POWER.Name = "button_UPDATE_POWER";
			this.button_UPDATE_POWER.Size = new System.Drawing.Size(96, 22);
			this.button_UPDATE_POWER.TabIndex = 11;
			this.button_UPDATE_POWER.Text = "Set active";
			this.button_UPDATE_POWER.UseVisualStyleBackColor = true;
			this.button_UPDATE_POWER.Click += new System.EventHandler(this.Button_UPDATE_POWERClick);
			// 
			// button_UPDATE_REACT_POWER
			// 
			this.button_UPDATE_REACT_POWER.Location = new System.Drawing.Point(324, 54);
			this.button_UPDATE_REACT_POWER.Name = "button_UPDATE_REACT_POWER";
			this.button_UPDATE_REACT_POWER.Size = new System.Drawing.Size(96, 22);
			this.button_UPDATE_REACT_POWER.TabIndex = 12;
			this.button_UPDATE_REACT_POWER.Text = "Set reactive";
			this.button_UPDATE_REACT_POWER.UseVisualStyleBackColor = true;
			this.button_UPDATE_REACT_POWER.Click += new System.EventHandler(this.Button_UPDATE_REACT_POWERClick);
			// 
			// button_UPDATE_BOTH_POWER
			// 
			this.button_UPDATE_BOTH_POWER.Location = new System.Drawing.Point(424, 54);
			this.button_UPDATE_BOTH_POWER.Name = "button_UPDATE_BOTH_POWER";
			this.button_UPDATE_BOTH_POWER.Size = new System.Drawing.Size(96, 22);
			this.button_UPDATE_BOTH_POWER.TabIndex = 13;
			this.button_UPDATE_BOTH_POWER.Text = "Set both";
			this.button_UPDATE_BOTH_POWER.UseVisualStyleBackColor = true;
			this.button_UPDATE_BOTH_POWER.Click += new System.EventHandler(this.Button_UPDATE_BOTH_POWERClick);
			// 
			// lblBatLim
			// 
			this.lblBatLim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBatLim.Location = new System.Drawing.Point(580, 14);
			this.lblBatLim.Name = "lblBatLim";
			this.lblBatLim.Size = new System.Drawing.Size(200, 15);
			this.lblBatLim.TabIndex = 14;
			this.lblBatLim.Text = "Battery limits";
			// 
			// lblMinDisChVolt
			// 
			this.lblMinDisChVolt.Location = new System.Drawing.Point(580, 35);
			this.lblMinDisChVolt.Name = "lblMinDisChVolt";
			this.lblMinDisChVolt.Size = new System.Drawing.Size(110, 15);
			this.lblMinDisChVolt.TabIndex = 15;
			this.lblMinDisChVolt.Text = "Min. discharge V";
			// 
			// tbWrSunSVal_min_discharge_voltage
			// 
			this.tbWrSunSVal_min_discharge_voltage.DecimalPlaces = 1;
			this.tbWrSunSVal_min_discharge_voltage.Location = new System.Drawing.Point(690, 32);
			this.tbWrSunSVal_min_discharge_voltage.Maximum = new decimal(new int[] {
			1500,
			0,
			0,
			0});
			this.tbWrSunSVal_min_discharge_voltage.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.tbWrSunSVal_min_discharge_voltage.Name = "tbWrSunSVal_min_discharge_voltage";
			this.tbWrSunSVal_min_discharge_voltage.Size = new System.Drawing.Size(70, 20);
			this.tbWrSunSVal_min_discharge_voltage.TabIndex = 16;
			this.tbWrSunSVal_min_discharge_voltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbWrSunSVal_min_discharge_voltage.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// lblMaxChaVolt
			// 
			this.lblMaxChaVolt.Location = new System.Drawing.Point(768, 35);
			this.lblMaxChaVolt.Name = "lblMaxChaVolt";
			this.lblMaxChaVolt.Size = new System.Drawing.Size(100, 15);
			this.lblMaxChaVolt.TabIndex = 17;
			this.lblMaxChaVolt.Text = "Max. charge V";
			// 
			// tbWrSunSVal_max_charge_voltage
			// 
			this.tbWrSunSVal_max_charge_voltage.DecimalPlaces = 1;
			this.tbWrSunSVal_max_charge_voltage.Location = new System.Drawing.Point(868, 32);
			this.tbWrSunSVal_max_charge_voltage.Maximum = new decimal(new int[] {
			1500,
			0,
			0,
			0});
			this.tbWrSunSVal_max_charge_voltage.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.tbWrSunSVal_max_charge_voltage.Name = "tbWrSunSVal_max_charge_voltage";
			this.tbWrSunSVal_max_charge_voltage.Size = new System.Drawing.Size(70, 20);
			this.tbWrSunSVal_max_charge_voltage.TabIndex = 18;
			this.tbWrSunSVal_max_charge_voltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbWrSunSVal_max_charge_voltage.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// lblMaxDisChCurr
			// 
			this.lblMaxDisChCurr.Location = new System.Drawing.Point(580, 57);
			this.lblMaxDisChCurr.Name = "lblMaxDisChCurr";
			this.lblMaxDisChCurr.Size = new System.Drawing.Size(110, 15);
			this.lblMaxDisChCurr.TabIndex = 19;
			this.lblMaxDisChCurr.Text = "Max. discharge A";
			// 
			// tbWrSunSVal_max_discharge_current
			// 
			this.tbWrSunSVal_max_discharge_current.DecimalPlaces = 1;
			this.tbWrSunSVal_max_discharge_current.Location = new System.Drawing.Point(690, 54);
			this.tbWrSunSVal_max_discharge_current.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.tbWrSunSVal_max_discharge_current.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.tbWrSunSVal_max_discharge_current.Name = "tbWrSunSVal_max_discharge_current";
			this.tbWrSunSVal_max_discharge_current.Size = new System.Drawing.Size(70, 20);
			this.tbWrSunSVal_max_discharge_current.TabIndex = 20;
			this.tbWrSunSVal_max_discharge_current.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbWrSunSVal_max_discharge_current.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// lblMaxChaCurr
			// 
			this.lblMaxChaCurr.Location = new System.Drawing.Point(768, 57);
			this.lblMaxChaCurr.Name = "lblMaxChaCurr";
			this.lblMaxChaCurr.Size = new System.Drawing.Size(100, 15);
			this.lblMaxChaCurr.TabIndex = 21;
			this.lblMaxChaCurr.Text = "Max. charge A";
			// 
			// tbWrSunSVal_max_charge_current
			// 
			this.tbWrSunSVal_max_charge_current.DecimalPlaces = 1;
			this.tbWrSunSVal_max_charge_current.Location = new System.Drawing.Point(868, 54);
			this.tbWrSunSVal_max_charge_current.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.tbWrSunSVal_max_charge_current.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.tbWrSunSVal_max_charge_current.Name = "tbWrSunSVal_max_charge_current";
			this.tbWrSunSVal_max_charge_current.Size = new System.Drawing.Size(70, 20);
			this.tbWrSunSVal_max_charge_current.TabIndex = 22;
			this.tbWrSunSVal_max_charge_current.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbWrSunSVal_max_charge_current.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// button_UPDATE_LIMITS
			// 
			this.button_UPDATE_LIMITS.Location = new System.Drawing.Point(946, 40);
			this.button_UPDATE_LIMITS.Name = "button_UPDATE_LIMITS";
			this.button_UPDATE_LIMITS.Size = new System.Drawing.Size(80, 26);
			this.button_UPDATE_LIMITS.TabIndex = 23;
			this.button_UPDATE_LIMITS.Text = "Set limits";
			this.button_UPDATE_LIMITS.UseVisualStyleBackColor = true;
			this.button_UPDATE_LIMITS.Click += new System.EventHandler(this.Button_UPDATE_LIMITSClick);
			// 
			// lblWd
			// 
			this.lblWd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWd.Location = new System.Drawing.Point(1044, 14);
			this.lblWd.Name = "lblWd";
			this.lblWd.Size = new System.Drawing.Size(200, 15);
			this.lblWd.TabIndex = 24;
			this.lblWd.Text = "Watchdog";
			// 
			// tbWrSunSVal_watchdog
			// 
			this.tbWrSunSVal_watchdog.Location = new System.Drawing.Point(1044, 32);
			this.tbWrSunSVal_watchdog.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.tbWrSunSVal_watchdog.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.tbWrSunSVal_watchdog.Name = "tbWrSunSVal_watchdog";
			this.tbWrSunSVal_watchdog.Size = new System.Drawing.Size(76, 20);
			this.tbWrSunSVal_watchdog.TabIndex = 25;
			this.tbWrSunSVal_watchdog.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbWrSunSVal_watchdog.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// lblWd_ms
			// 
			this.lblWd_ms.Location = new System.Drawing.Point(1122, 35);
			this.lblWd_ms.Name = "lblWd_ms";
			this.lblWd_ms.Size = new System.Drawing.Size(28, 15);
			this.lblWd_ms.TabIndex = 26;
			this.lblWd_ms.Text = "ms";
			// 
			// button_update_watchdog
			// 
			this.button_update_watchdog.Location = new System.Drawing.Point(1044, 54);
			this.button_update_watchdog.Name = "button_update_watchdog";
			this.button_update_watchdog.Size = new System.Drawing.Size(100, 22);
			this.button_update_watchdog.TabIndex = 27;
			this.button_update_watchdog.Text = "Set watchdog";
			this.button_update_watchdog.UseVisualStyleBackColor = true;
			this.button_update_watchdog.Click += new System.EventHandler(this.button_update_watchdog_Click);
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1280, 960);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.gbConnection);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.btnDisconnect);
			this.Controls.Add(this.txtConnectedStatus);
			this.Controls.Add(this.cbLogging);
			this.Controls.Add(this.cbKeepConnAlive);
			this.Controls.Add(this.cbErrAlarmTone);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tbErr);
			this.Controls.Add(this.lblSelectModel);
			this.Controls.Add(this.cmbModelList);
			this.Controls.Add(this.lblRead);
			this.Controls.Add(this.btnReadStart);
			this.Controls.Add(this.btnReadStop);
			this.Controls.Add(this.cbReadCyclic);
			this.Controls.Add(this.cbViewHex);
			this.Controls.Add(this.cbShowNiValues);
			this.Controls.Add(this.cbShowScalefact);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.gbAddr);
			this.Controls.Add(this.gbDeviceInfo);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.tbxTime);
			this.Controls.Add(this.lblReadCyclLed);
			this.Controls.Add(this.cbReadCyclLed);
			this.Controls.Add(this.cbCSVLogging);
			this.Controls.Add(this.cbPreset);
			this.Controls.Add(this.cbBGExtensions);
			this.Controls.Add(this.gbCSVLogging);
			this.Controls.Add(this.gbPreset);
			this.Controls.Add(this.gbCyclReadInterv);
			this.Controls.Add(this.gbCyclWriteInterv);
			this.Controls.Add(this.gbWrVal);
			this.Controls.Add(this.gbPresetBlockWrite);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblAttention);
			this.Controls.Add(this.btnRegisterSet);
			this.Controls.Add(this.tbModelHeadline);
			this.Controls.Add(this.tbxSunS);
			this.Controls.Add(this.dgvFixblock);
			this.Controls.Add(this.tbRepeatblock);
			this.Controls.Add(this.dgvRepeatblock);
			this.Controls.Add(this.gbBGExtensions);
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "MainForm";
			this.Text = "SunSpec Client";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainFormFormClosed);
			this.Shown += new System.EventHandler(this.MainFormShown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.gbConnection.ResumeLayout(false);
			this.gbConnection.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.gbAddr.ResumeLayout(false);
			this.gbAddr.PerformLayout();
			this.gbDeviceInfo.ResumeLayout(false);
			this.gbDeviceInfo.PerformLayout();
			this.gbCSVLogging.ResumeLayout(false);
			this.gbCSVLogging.PerformLayout();
			this.gbPreset.ResumeLayout(false);
			this.gbPreset.PerformLayout();
			this.gbCyclReadInterv.ResumeLayout(false);
			this.gbCyclReadInterv.PerformLayout();
			this.gbCyclWriteInterv.ResumeLayout(false);
			this.gbCyclWriteInterv.PerformLayout();
			this.gbWrVal.ResumeLayout(false);
			this.gbWrVal.PerformLayout();
			this.gbPresetBlockWrite.ResumeLayout(false);
			this.gbPresetBlockWrite.PerformLayout();
			this.gbBGExtensions.ResumeLayout(false);
			this.gbBGExtensions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPreset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudReadCyclInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWriteCyclInterval)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvFixblock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvRepeatblock)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_power)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_reactPow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_min_discharge_voltage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_max_charge_voltage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_max_discharge_current)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_max_charge_current)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWrSunSVal_watchdog)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
