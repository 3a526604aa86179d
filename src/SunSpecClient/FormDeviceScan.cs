/*
 * Scans one range of IPv4 addresses for Modbus devices and picks out SunSpec devices among them.
 * The caller sets currIpAddr, currPort and sunsBaseAddr before showing the form, because Load and
 * the scan read them. The scan connects to each address in turn, reads the marker registers and
 * adds each responder to both devList and the grid. The caller then reads selIpAddr, which is the
 * first SunSpec device found or the row the user clicked. The scan runs on the UI thread and
 * blocks the window until it ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using EasyModbus;

namespace SunSpecClient
{
	/// <summary>
	/// Scans an IP range for Modbus and SunSpec devices.
	/// </summary>
	public class FormDeviceScan : Form
	{
		private ModbusClient modbusClient;
		/// <summary>
		/// Holding register where the two-register "SunS" marker sits. The scan reads the name 0x14
		/// and the serial 0x34 registers past it.
		/// </summary>
		public uint sunsBaseAddr;
		public string currIpAddr;
		public string currPort;
		public string selIpAddr;
		public bool ipAddrChanged;
		private byte startIP;
		private byte endIP;
		public struct devListElem  {
            public string ipAddr;
            public string name;
            public string serNo;
        }
		
		/// <summary>
		/// There are 256 slots, one for each possible last octet. The array lives as long as the
		/// form object, so opening the same form again shows the last results. A slot with a null
		/// or empty ipAddr is unused.
		/// </summary>
		devListElem[] devList = new devListElem[256];
		private bool devListEmpty = true;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblIPAddr;
		private System.Windows.Forms.GroupBox groupIPRange;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblSelectHint;
		private System.Windows.Forms.DataGridView dgvScanDevList;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.TextBox tbResult;
		private System.Windows.Forms.Label lblTest;
		private System.Windows.Forms.TextBox tbTestIp;
		private System.Windows.Forms.TextBox tbPort;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown nudIPAddrTo;
		private System.Windows.Forms.NumericUpDown nudIPAddrFrom;
		private System.Windows.Forms.NumericUpDown nudIPAddr3;
		private System.Windows.Forms.NumericUpDown nudIPAddr2;
		private System.Windows.Forms.NumericUpDown nudIPAddr1;
		private System.Windows.Forms.Button btnStartScan;
		
		public FormDeviceScan()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		void FormDeviceScanLoad(object sender, EventArgs e)
		{
			bool setDefault = false;
			int j = 0;
			char delimiter = '.';
			
			byte[] nodeIP = new byte[4];
			string[] data = new string[3];
			
			// split current ip-address
			if(currIpAddr.IndexOf(delimiter) >= 1) {
				string[] splitIP = currIpAddr.Split(delimiter);
				if(splitIP.Length == 4) {
					foreach(string parameter in splitIP) {
				        nodeIP[j] = (byte)Int32.Parse(parameter);
				        // j stops at 3, so the fourth part is parsed into the last slot and not
				        // shown.
				        if(j < 3)
				        	j += 1;
					}
				} else {
					setDefault = true;
				}
			} else {
				setDefault = true;
			}
			
			if(setDefault) {
				nodeIP[0] = 192;
				nodeIP[1] = 168;
				nodeIP[2] = 111;
			}
			nudIPAddr1.Value = nodeIP[0];
			nudIPAddr2.Value = nodeIP[1];
			nudIPAddr3.Value = nodeIP[2];
			
			// ip-port
			tbPort.Text = currPort;
			selIpAddr = currIpAddr;
			
			// fill datagridview with last known devices device
			devListEmpty = true;
			
			dgvScanDevList.Rows.Clear();
			
			for (j = 0; j < devList.Length; j++) {
            	if((devList[j].ipAddr != null) && (devList[j].ipAddr != "")) {
            		data[0] = devList[j].ipAddr;
            		data[1] = devList[j].name;
            		data[2] = devList[j].serNo;
            		dgvScanDevList.Rows.Add(data);
            		devListEmpty = false;
            	}
       		}
			
			// Only an empty list resets the range to 1 through 254. Otherwise the range from the
			// previous scan is kept.
			if(devListEmpty) {
				startIP = 1;
				endIP = 254;
			}
			
			nudIPAddrFrom.Value = startIP;
			nudIPAddrTo.Value = endIP;
		}
		
		/// <summary>
		/// Probes every last octet from the From value through the To value inclusive, so 1 and 3
		/// probe .1, .2 and .3. If From is greater than To, nothing is probed. It waits 100 ms per
		/// address, plus 200 ms per device found.
		/// </summary>
		void BtnStartScanClick(object sender, EventArgs e)
		{
			int i;
			
			bool isConnected;
			string connectIp;
			uint[] responseUInt32;
			string deviceId;
			string deviceName;
			string serial;
			uint devCountSunSpec = 0;
			uint devCountModbus = 0;
			
			string[] data = new string[] {"1","1","1"};
			uint j = 0;
			
			// ip-address range
			startIP = (byte)nudIPAddrFrom.Value;
			endIP = (byte)nudIPAddrTo.Value;
			selIpAddr = "";
			
			// disable controls
			btnStartScan.Enabled = false;
			nudIPAddr1.Enabled = false;
			nudIPAddr2.Enabled = false;
			nudIPAddr3.Enabled = false;
			nudIPAddrFrom.Enabled = false;
			nudIPAddrTo.Enabled = false;
			
			// clear device array
			for (i = 0; i < devList.Length; i++) {
				devList[i].ipAddr = "";
				devList[i].name = "";
				devList[i].serNo = "";
				
			}
			j = 0;
			
			// fill datagridview with empty devices only
			devListEmpty = true;
			
			dgvScanDevList.Rows.Clear();
			
			// scan ip-range
			for (i = (int)nudIPAddrFrom.Value; i < nudIPAddrTo.Value + 1; i++) {
				// prepare ip-address
				connectIp = nudIPAddr1.Value + "." + nudIPAddr2.Value + "." + nudIPAddr3.Value + "." + i;
	        	
				tbTestIp.Text = connectIp;
				// The loop holds the UI thread, so the control is repainted here by hand. Without
				// this, the current address would not show until the scan ends.
				tbTestIp.Update();
				tbTestIp.Refresh();
				
				Thread.Sleep(100);
				
	        	// Each address gets a new client. Int32.Parse throws if currPort is not numeric.
	        	modbusClient = new ModbusClient(connectIp, Int32.Parse(currPort));
				modbusClient.UDPFlag = false;
				modbusClient.broadcastFlag = false;
				modbusClient.LogFileFilename = "logData.txt";
				modbusClient.UnitIdentifier = 0x01;
				
				isConnected = modbusClient.Connect(true);
				
				if(isConnected) {
					// Two registers hold four characters; "SunS" there marks a SunSpec device. A
					// device that refuses the read is a plain Modbus device.
					try {
						responseUInt32 = modbusClient.ReadHoldingRegisters(sunsBaseAddr, 2);
						deviceId = ModbusClient.ConvertRegistersToString(responseUInt32, 0, 4, ModbusClient.RegisterOrder.LowHigh);
					} catch (ModbusException) {
						deviceId = "";
					}
					
					if(deviceId == "SunS") {
						// The name and serial are each 16 registers, or 32 characters. With a base
						// of 40000, the name comes from 40020 to 40035 and the serial from 40052
						// to 40067.
						responseUInt32 = modbusClient.ReadHoldingRegisters(sunsBaseAddr + 0x10 + 4, 0x10);
						deviceName = ModbusClient.ConvertRegistersToString(responseUInt32, 0, 16 * 2, ModbusClient.RegisterOrder.LowHigh);
						
						responseUInt32 = modbusClient.ReadHoldingRegisters(sunsBaseAddr + 0x30 + 4, 0x10);
						serial = ModbusClient.ConvertRegistersToString(responseUInt32, 0, 16 * 2, ModbusClient.RegisterOrder.LowHigh);
						
						// selIpAddr was cleared before the loop, so only the first SunSpec device
						// found becomes the default choice.
						if(selIpAddr == "") {
							// select first sunspec-device
							selIpAddr = connectIp;
						}
						data[0] = connectIp;
						data[1] = deviceName;
						data[2] = serial;
						
						devCountSunSpec++;
					} else {
						data[0] = connectIp;
						data[1] = "Modbus device";
						data[2] = "";
						
						devCountModbus++;
					}
					
					// store device-data in array
					devList[j].ipAddr = data[0];
					devList[j].name = data[1];
					devList[j].serNo = data[2];
					j++;
					
					// fill datagridview with new device
					devListEmpty = false;
					
					dgvScanDevList.Rows.Add(data);
					dgvScanDevList.Update();
					dgvScanDevList.Refresh();
					
					// short system pause
					Thread.Sleep(200);
						
					// disconnect
					modbusClient.Disconnect();
				}
			}
			tbTestIp.Text = "done...";
			// The Modbus count is named only when at least one plain Modbus device was found.
			if(devCountModbus > 0) {
				tbResult.Text = "Found " + devCountSunSpec + " SunSpec devices and " + devCountModbus + " Modbus devices \n";
			} else {
				tbResult.Text = "Found " + devCountSunSpec + " SunSpec devices \n";
			}
			
			// enable widgets
			btnStartScan.Enabled = true;
			nudIPAddr1.Enabled = true;
			nudIPAddr2.Enabled = true;
			nudIPAddr3.Enabled = true;
			nudIPAddrFrom.Enabled = true;
			nudIPAddrTo.Enabled = true;
		}
		
		void BtnCloseClick(object sender, EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Only rows with a non-empty serial column change the selection. Plain Modbus rows have an
		/// empty serial, so clicking them leaves selIpAddr as it was. ipAddrChanged tells the
		/// caller that the user chose a row.
		/// </summary>
		void DgvScanDevListSelectionChanged(object sender, EventArgs e)
		{
			if (this.dgvScanDevList.CurrentCell == null)
				return;
			uint col = (uint)this.dgvScanDevList.CurrentCell.ColumnIndex;
			uint row = (uint)this.dgvScanDevList.CurrentCell.RowIndex;
			// The grid can raise this event while rows are being cleared or added, before any
			// device is listed, and this check ignores it then.
			if(!devListEmpty) {
				if(Convert.ToString(dgvScanDevList.Rows[(int)row].Cells[2].Value) != "") {
					this.selIpAddr = dgvScanDevList.Rows[(int)row].Cells[0].Value.ToString();
					ipAddrChanged = true;
				}
			}
			
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnStartScan = new System.Windows.Forms.Button();
			this.lblIPAddr = new System.Windows.Forms.Label();
			this.nudIPAddr1 = new System.Windows.Forms.NumericUpDown();
			this.nudIPAddr2 = new System.Windows.Forms.NumericUpDown();
			this.nudIPAddr3 = new System.Windows.Forms.NumericUpDown();
			this.nudIPAddrFrom = new System.Windows.Forms.NumericUpDown();
			this.nudIPAddrTo = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbPort = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.lblTest = new System.Windows.Forms.Label();
			this.tbTestIp = new System.Windows.Forms.TextBox();
			this.tbResult = new System.Windows.Forms.TextBox();
			this.lblResult = new System.Windows.Forms.Label();
			this.dgvScanDevList = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lblSelectHint = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupIPRange = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddr1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddr2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddr3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddrFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddrTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvScanDevList)).BeginInit();
			this.SuspendLayout();
			// 
			// btnStartScan
			// 
			this.btnStartScan.Location = new System.Drawing.Point(30, 212);
			this.btnStartScan.Name = "btnStartScan";
			this.btnStartScan.Size = new System.Drawing.Size(109, 32);
			this.btnStartScan.TabIndex = 0;
			this.btnStartScan.Text = "Start scan";
			this.btnStartScan.UseVisualStyleBackColor = true;
			this.btnStartScan.Click += new System.EventHandler(this.BtnStartScanClick);
			// 
			// lblIPAddr
			// 
			this.lblIPAddr.Location = new System.Drawing.Point(30, 30);
			this.lblIPAddr.Name = "lblIPAddr";
			this.lblIPAddr.Size = new System.Drawing.Size(100, 15);
			this.lblIPAddr.TabIndex = 1;
			this.lblIPAddr.Text = "IP-Address";
			// 
			// nudIPAddr1
			// 
			this.nudIPAddr1.Location = new System.Drawing.Point(30, 72);
			this.nudIPAddr1.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.nudIPAddr1.Name = "nudIPAddr1";
			this.nudIPAddr1.Size = new System.Drawing.Size(43, 20);
			this.nudIPAddr1.TabIndex = 2;
			this.nudIPAddr1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudIPAddr1.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// nudIPAddr2
			// 
			this.nudIPAddr2.Location = new System.Drawing.Point(79, 72);
			this.nudIPAddr2.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.nudIPAddr2.Name = "nudIPAddr2";
			this.nudIPAddr2.Size = new System.Drawing.Size(43, 20);
			this.nudIPAddr2.TabIndex = 3;
			this.nudIPAddr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudIPAddr2.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// nudIPAddr3
			// 
			this.nudIPAddr3.Location = new System.Drawing.Point(128, 72);
			this.nudIPAddr3.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.nudIPAddr3.Name = "nudIPAddr3";
			this.nudIPAddr3.Size = new System.Drawing.Size(43, 20);
			this.nudIPAddr3.TabIndex = 4;
			this.nudIPAddr3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudIPAddr3.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// nudIPAddrFrom
			// 
			this.nudIPAddrFrom.Location = new System.Drawing.Point(177, 72);
			this.nudIPAddrFrom.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.nudIPAddrFrom.Name = "nudIPAddrFrom";
			this.nudIPAddrFrom.Size = new System.Drawing.Size(43, 20);
			this.nudIPAddrFrom.TabIndex = 5;
			this.nudIPAddrFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudIPAddrFrom.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// nudIPAddrTo
			// 
			this.nudIPAddrTo.Location = new System.Drawing.Point(177, 114);
			this.nudIPAddrTo.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.nudIPAddrTo.Name = "nudIPAddrTo";
			this.nudIPAddrTo.Size = new System.Drawing.Size(43, 20);
			this.nudIPAddrTo.TabIndex = 6;
			this.nudIPAddrTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudIPAddrTo.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(177, 39);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(43, 27);
			this.label1.TabIndex = 7;
			this.label1.Text = "Range from...";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(177, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(43, 15);
			this.label2.TabIndex = 8;
			this.label2.Text = "... to";
			// 
			// tbPort
			// 
			this.tbPort.Enabled = false;
			this.tbPort.Location = new System.Drawing.Point(110, 146);
			this.tbPort.Name = "tbPort";
			this.tbPort.Size = new System.Drawing.Size(110, 20);
			this.tbPort.TabIndex = 9;
			this.tbPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(30, 149);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(74, 15);
			this.lblPort.TabIndex = 10;
			this.lblPort.Text = "Port";
			// 
			// lblTest
			// 
			this.lblTest.Location = new System.Drawing.Point(30, 189);
			this.lblTest.Name = "lblTest";
			this.lblTest.Size = new System.Drawing.Size(74, 15);
			this.lblTest.TabIndex = 12;
			this.lblTest.Text = "Current IP";
			// 
			// tbTestIp
			// 
			this.tbTestIp.Enabled = false;
			this.tbTestIp.Location = new System.Drawing.Point(110, 186);
			this.tbTestIp.Name = "tbTestIp";
			this.tbTestIp.Size = new System.Drawing.Size(110, 20);
			this.tbTestIp.TabIndex = 13;
			this.tbTestIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbResult
			// 
			this.tbResult.Enabled = false;
			this.tbResult.Location = new System.Drawing.Point(30, 368);
			this.tbResult.Name = "tbResult";
			this.tbResult.Size = new System.Drawing.Size(737, 20);
			this.tbResult.TabIndex = 15;
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(30, 350);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(188, 15);
			this.lblResult.TabIndex = 14;
			this.lblResult.Text = "Result";
			// 
			// dgvScanDevList
			// 
			this.dgvScanDevList.AllowUserToAddRows = false;
			this.dgvScanDevList.AllowUserToDeleteRows = false;
			this.dgvScanDevList.AllowUserToResizeColumns = false;
			this.dgvScanDevList.AllowUserToResizeRows = false;
			this.dgvScanDevList.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvScanDevList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvScanDevList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvScanDevList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column1,
			this.Column2,
			this.Column3});
			this.dgvScanDevList.Location = new System.Drawing.Point(243, 30);
			this.dgvScanDevList.Name = "dgvScanDevList";
			this.dgvScanDevList.ReadOnly = true;
			this.dgvScanDevList.RowHeadersVisible = false;
			this.dgvScanDevList.Size = new System.Drawing.Size(524, 321);
			this.dgvScanDevList.TabIndex = 20;
			this.dgvScanDevList.SelectionChanged += new System.EventHandler(this.DgvScanDevListSelectionChanged);
			// 
			// Column1
			// 
			this.Column1.HeaderText = "IP-Address";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "Name";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.Width = 200;
			// 
			// Column3
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.Column3.DefaultCellStyle = dataGridViewCellStyle6;
			this.Column3.HeaderText = "Serial-No.";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.Width = 200;
			// 
			// lblSelectHint
			// 
			this.lblSelectHint.Location = new System.Drawing.Point(30, 269);
			this.lblSelectHint.Name = "lblSelectHint";
			this.lblSelectHint.Size = new System.Drawing.Size(176, 61);
			this.lblSelectHint.TabIndex = 21;
			this.lblSelectHint.Text = "To connect to one of the found SunSpec devices, please select an IP address by clicking in the table. After that close this window.";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(145, 212);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 32);
			this.btnClose.TabIndex = 22;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// groupIPRange
			// 
			this.groupIPRange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupIPRange.Location = new System.Drawing.Point(174, 30);
			this.groupIPRange.Name = "groupIPRange";
			this.groupIPRange.Size = new System.Drawing.Size(49, 110);
			this.groupIPRange.TabIndex = 23;
			this.groupIPRange.TabStop = false;
			// 
			// FormDeviceScan
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(787, 400);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblSelectHint);
			this.Controls.Add(this.dgvScanDevList);
			this.Controls.Add(this.tbResult);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.tbTestIp);
			this.Controls.Add(this.lblTest);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.tbPort);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.nudIPAddrTo);
			this.Controls.Add(this.nudIPAddrFrom);
			this.Controls.Add(this.nudIPAddr3);
			this.Controls.Add(this.nudIPAddr2);
			this.Controls.Add(this.nudIPAddr1);
			this.Controls.Add(this.lblIPAddr);
			this.Controls.Add(this.btnStartScan);
			this.Controls.Add(this.groupIPRange);
			this.Icon = Resource1.ellenia;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDeviceScan";
			this.Text = "SunSpec device scan";
			this.Load += new System.EventHandler(this.FormDeviceScanLoad);
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddr1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddr2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddr3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddrFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudIPAddrTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvScanDevList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
