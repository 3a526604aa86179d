/*
 * A Windows Forms dialog that reads and writes single Modbus registers through a modbusClient
 * object supplied from outside. Before the form is shown, the caller must set modbusClient,
 * connMode, currIpAddr, currPort and currUID. The Load handler copies these into the controls,
 * derives a broadcast address, picks the RTU or TCP layout and only then sets initDone. The
 * register and checkbox handlers do nothing to the client until initDone is set. When UDP is
 * checked, the read-holding and write handlers switch the shared client to UDP broadcast with unit
 * identifier 0 and switch it back in their finally blocks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace SunSpecClient
{

	/// <summary>
	/// Window for basic Modbus register access.
	/// </summary>
	public class FormModbusBasic : Form
	{

		/// <summary>
		/// Never assigned in this class, so it must be set before the form loads. The handlers
		/// change its flags, unit identifier and IPAddress, and those changes stay on the object
		/// after this form closes.
		/// </summary>
		public EasyModbus.ModbusClient modbusClient;
		/// <summary>
		/// Compared with enum_comm_mode values. Load treats anything other than Modbus_RTU_conn as
		/// TCP, but CbUDPCheckedChanged and the TCP branch of CbBroadcastCheckedChanged act only
		/// for Modbus_TCP_conn.
		/// </summary>
		public int connMode;
		
		public byte[] currIpBytes = new byte[4] {0, 0, 0, 0}; 	// IP will be initialized as {0,0,0,0} for detecting invalid IP,
																// Modbus uses a defined standard, no need for a dynamic list
		public uint sunsBaseAddr;
		public string currIpAddr;
		public string broadcastIpAddr;
		public string currPort;
		public string currUID;

		
		private string ip;
		private string port;
		/// <summary>
		/// Holds the last nonzero slave ID, so switching RTU broadcast off can restore it.
		/// </summary>
		private string uid;
		private bool initDone;	// status of the initialization process

		#region Designer Variables

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.NumericUpDown nudUID;
		private System.Windows.Forms.CheckBox cbWrValHex;
		private System.Windows.Forms.TextBox tbxConn;
		private System.Windows.Forms.Label lblConn;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnReadSingleHoldReg;
		private System.Windows.Forms.Button btnReadSingleInputReg;
		private System.Windows.Forms.Label lblRdValue;
		private System.Windows.Forms.TextBox tbRdValue;
		private System.Windows.Forms.Label lblWrValue;
		private System.Windows.Forms.Button btnWriteSingleReg;
		private System.Windows.Forms.CheckBox cbBroadcast;
		private System.Windows.Forms.CheckBox cbUDP;
		private System.Windows.Forms.TextBox tbxIpAddress;
		private System.Windows.Forms.NumericUpDown nudWrValue;
		private System.Windows.Forms.NumericUpDown nudRegister;
		private System.Windows.Forms.Label lblRegister;
		private System.Windows.Forms.Label lblUID;
		private System.Windows.Forms.TextBox tbxPort;
		private System.Windows.Forms.Label lblIpAddress;
		private System.Windows.Forms.Label lblPort;
		
		#endregion Designer Variables

		
		public FormModbusBasic()
		{
			// booleans are already initialized by 'false'!
			
			initDone = false;
			
			InitializeComponent();
		}
		
		void FormModbusBasicLoad(object sender, EventArgs e)
		{
			
			tbxIpAddress.Text = currIpAddr;
			// The converter parses the currIpAddr field, so that field must be set before Load
			// runs.
			currIpBytes = convertIpStringToBytes(currIpAddr);
			broadcastIpAddr = currIpBytes[0].ToString() + "." + currIpBytes[1].ToString() + "." + currIpBytes[2].ToString() + ".255";
			
			// This assignment raises ValueChanged, but initDone is still false, so the client's
			// unit identifier is left untouched. A value outside 1..255 makes NumericUpDown throw,
			// and null or non-numeric text makes Convert.ToInt16 throw.
			nudUID.Value = Convert.ToInt16(currUID);
			
			tbxPort.Text = currPort;
			
			ip = tbxIpAddress.Text;
			port = tbxPort.Text;
			uid = nudUID.Value.ToString();
			
			if (connMode == (int)enum_comm_mode.Modbus_RTU_conn)	// serial communication
			{
				lblIpAddress.Visible = false;
				lblPort.Visible = false;
				tbxIpAddress.Visible = false;
				tbxPort.Visible = false;
				cbUDP.Visible = false;
				cbBroadcast.Visible = true;
				tbxConn.Text = "Modbus RTU";
			}
			else	// TCP-IP communication
			{
				lblIpAddress.Visible = true;
				lblPort.Visible = true;
				tbxIpAddress.Visible = true;
				tbxPort.Visible = true;
				cbUDP.Visible = true;
				cbBroadcast.Visible = false;
				tbxConn.Text = "Modbus TCP";
			}
			
			initDone = true;

		}
		
		void FormModbusBasicFormClosed(object sender, FormClosedEventArgs e)
		{

		}
		
		/// <summary>
		/// Splits currIpAddr on dots and converts each of exactly four parts with int.Parse into
		/// one byte. A string with no dot, a leading dot or a part count other than four yields all
		/// zeros. A non-numeric part throws FormatException, which is not caught here.
		/// </summary>
		private byte[] convertIpStringToBytes(string ipStr)
		{
			bool ipConvError = false;
			int j = 0;
			char sep = '.';
			byte[] ipBytes = new byte[4];
		
			// Returns -1 for no dot and 0 for a leading dot, so both cases take the error path.
			if(currIpAddr.IndexOf(sep) >= 1)
			{
				string[] ipString;
				
				ipString = currIpAddr.Split(sep);
				
				if (ipString.Length == 4)
				{
					foreach (string substr in ipString)
					{
						ipBytes[j] = (byte)int.Parse(substr);
						if (j < 3)
						{
							j++;
						}
					}
				}
				else
				{
					ipConvError = true;
				}
			}
			else
			{
				ipConvError = true;
			}
			
			if (ipConvError)
			{
				ipBytes[0] = 0;
				ipBytes[1] = 0;
				ipBytes[2] = 0;
				ipBytes[3] = 0;
			}
			
			return ipBytes;
		}

		void BtnCloseClick(object sender, EventArgs e)
		{
			this.Close();
		}
		
		void BtnWriteSingleRegClick(object sender, EventArgs e)
		{
			// Only read in finally when UDP is checked, and by then it holds the saved identifier.
			byte bcastUID = 1;
			int modbusErrCode = 0;
			
			if (initDone && modbusClient.Connected == true)
			{
				try
				{
					if (cbUDP.Checked == true)
					{
						modbusClient.UDPFlag = true;
						modbusClient.broadcastFlag = true;
						
						bcastUID = modbusClient.unitIdentifier;
						// Unit identifier 0 is used for the broadcast request. The previous value
						// is saved so the finally block can put it back.
						modbusClient.unitIdentifier = 0;
						
					}
					
					// Masking maps negative entries (minimum -32768) to their 16-bit form: -1 &
					// 0xFFFF = 65535, sent as 0xFFFF.
					modbusErrCode = modbusClient.WriteSingleRegister((uint)nudRegister.Value, (uint)((int)nudWrValue.Value & 0xFFFF));
				}
				catch (Exception pEx)
				{
					MessageBox.Show("ERROR: " + pEx.Message);
				}
				finally
				{
					// Restored also after a failed request.
					if (cbUDP.Checked == true)
					{
						modbusClient.UDPFlag = false;
						modbusClient.broadcastFlag = false;
						
						modbusClient.unitIdentifier = bcastUID;
					}
				}
			}
			else
			{
				MessageBox.Show("ERROR: No Modbus connection available");
			}
			
			// Only code 99 closes the window. Other nonzero codes are not reported, and the window
			// closes before the message box appears.
			if (modbusErrCode == 99)	// 99 defines 'Connection broken'_
			{
				this.Close();
				MessageBox.Show("ERROR: Connection broken, the 'Modbus basic function' window will be closed!!!");
			}
		}
		
		void BtnReadSingleHoldRegClick(object sender, EventArgs e)
		{
			byte bcastUID = 1;
			uint[] register;
			uint rdRegVal;
			bool lostConn = false;
			
			if (initDone && modbusClient.Connected == true)
			{
				try
				{
					if (cbUDP.Checked == true)
					{
						modbusClient.UDPFlag = true;
						modbusClient.broadcastFlag = true;
						
						bcastUID = modbusClient.unitIdentifier;
						modbusClient.unitIdentifier = 0;
					}
					
					register = modbusClient.ReadHoldingRegisters((uint)nudRegister.Value, 1);
					
					// An empty result is taken as a lost connection, not a zero value.
					if (register.Length == 0)
					{
						lostConn = true;
					}
					else
					{
						rdRegVal = register[0] & 0xFFFF;	// no negative values allowed, it's UINT16
						// Shows decimal and uppercase hex, so 4660 appears as "4660 (0x1234)".
						tbRdValue.Text = rdRegVal.ToString() + " (0x" + Convert.ToString(rdRegVal, 16).ToUpper() + ")";
					}
				}
				catch (Exception pEx)
				{
					MessageBox.Show("ERROR: " + pEx.Message);
				}
				finally
				{
					// Restored also after a failed request.
					if (cbUDP.Checked == true)
					{
						modbusClient.UDPFlag = false;
						modbusClient.broadcastFlag = false;
						
						modbusClient.unitIdentifier = bcastUID;
					}
				}
			}
			else
			{
				MessageBox.Show("ERROR: No Modbus connection available");
			}
			
			if (lostConn == true)
			{
				this.Close();
				MessageBox.Show("ERROR: Connection broken, the 'Modbus basic function' window will be closed!!!");
			}
		}
		
		void BtnReadSingleInputRegClick(object sender, EventArgs e)
		{
			uint[] register;
			bool lostConn = false;
			
			if (initDone && modbusClient.Connected == true)
			{
				try
				{
					// No UDP broadcast switch is made here, so the request uses whatever UDPFlag
					// and broadcastFlag the checkboxes last set.
					register = modbusClient.ReadInputRegisters((uint)nudRegister.Value, 1);
					if (register.Length == 0)
					{
						lostConn = true;
					}
					else
					{
						tbRdValue.Text = register[0].ToString() + " (0x" + Convert.ToString(register[0], 16).ToUpper() + ")";
					}
				}
				catch (Exception pEx)
				{
					MessageBox.Show("ERROR: " + pEx.Message);
				}
			}
			else
			{
				MessageBox.Show("ERROR: No Modbus connection available");
			}
			
			if (lostConn == true)	// lostConn defines timeout
			{
				this.Close();
				MessageBox.Show("ERROR: Connection broken, the 'Modbus basic function' window will be closed!!!");
			}
		}
		
		void NudUIDValueChanged(object sender, EventArgs e)
		{
			// A zero value (RTU broadcast) is not forwarded and does not overwrite uid.
			if (initDone && (nudUID.Value > 0))
			{
				uid = nudUID.Value.ToString();
				modbusClient.UnitIdentifier = byte.Parse(uid);
			}
		}
		
		void CbUDPCheckedChanged(object sender, EventArgs e)
		{
			// Only TCP connections use UDP, and the broadcast box is shown only while UDP is
			// checked.
			if (initDone && (connMode == (int)enum_comm_mode.Modbus_TCP_conn))
			{
				modbusClient.UDPFlag = cbUDP.Checked;
				
				if (cbUDP.Checked == true)
				{
					cbBroadcast.Visible = true;
				}
				else
				{
					cbBroadcast.Visible = false;
				}
			}
		}
		
		void CbBroadcastCheckedChanged(object sender, EventArgs e)
		{
			if (initDone)
			{
				// Set for both connection types before the mode-specific handling.
				modbusClient.broadcastFlag = cbBroadcast.Checked;
				
				if (connMode == (int)enum_comm_mode.Modbus_TCP_conn)	// TCP-IP
				{
					if (cbBroadcast.Checked == true)
					{
						// The client is disconnected and reconnected with Connect(false) so the
						// new IPAddress, either the broadcast address or currIpAddr, takes effect.
						modbusClient.Disconnect();
						
						modbusClient.broadcastFlag = true;
						tbxIpAddress.Text = broadcastIpAddr;
						ip = tbxIpAddress.Text;
						modbusClient.IPAddress = ip;	// this changed the server IP address in a TCP-IP connection!
						modbusClient.Connect(false);
					}
					else
					{
						modbusClient.Disconnect();
						
						modbusClient.broadcastFlag = false;
						tbxIpAddress.Text = currIpAddr;
						ip = tbxIpAddress.Text;
						modbusClient.IPAddress = ip;	// this changed the server IP address in a TCP-IP connection!
						modbusClient.Connect(false);
					}
				}
				else	// RTU
				{
					if (cbBroadcast.Checked == true)
					{
						// Minimum is lowered before Maximum so the range never inverts. The value
						// is pinned to 0, and the resulting ValueChanged is ignored because the
						// value is 0.
						nudUID.Minimum = 0;
						nudUID.Maximum = 0;
						nudUID.Value = 0;
						nudUID.ReadOnly = true;
					}
					else
					{
						// Raising Minimum to 1 can move the value from 0 to 1 and fire
						// ValueChanged. Clearing initDone keeps that step from overwriting uid,
						// and the following assignment then restores the saved ID and pushes it to
						// the client.
						initDone = false;
						
						nudUID.Minimum = 1;
						nudUID.Maximum = 255;
						
						initDone = true;
						
						nudUID.Value = Convert.ToDecimal(uid);
						nudUID.ReadOnly = false;
					}
				}
			}
		}
		
		void CbWrValHexCheckedChanged(object sender, EventArgs e)
		{
			if (initDone)
			{
				// Only changes how nudWrValue shows and parses input; the stored value and the
				// written register value are unchanged.
				if (cbWrValHex.Checked == true)
				{
					nudWrValue.Hexadecimal = true;
				}
				else
				{
					nudWrValue.Hexadecimal = false;
				}
			}
		}
		
		#region Eigener Code fuer InitializeComponent
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed explicitly; the base class handles the
			// child controls.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Designer Code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbxPort = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.tbxIpAddress = new System.Windows.Forms.TextBox();
			this.lblIpAddress = new System.Windows.Forms.Label();
			this.lblUID = new System.Windows.Forms.Label();
			this.lblWrValue = new System.Windows.Forms.Label();
			this.lblRegister = new System.Windows.Forms.Label();
			this.nudRegister = new System.Windows.Forms.NumericUpDown();
			this.nudWrValue = new System.Windows.Forms.NumericUpDown();
			this.btnWriteSingleReg = new System.Windows.Forms.Button();
			this.cbUDP = new System.Windows.Forms.CheckBox();
			this.cbBroadcast = new System.Windows.Forms.CheckBox();
			this.btnReadSingleHoldReg = new System.Windows.Forms.Button();
			this.lblRdValue = new System.Windows.Forms.Label();
			this.tbRdValue = new System.Windows.Forms.TextBox();
			this.btnReadSingleInputReg = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblConn = new System.Windows.Forms.Label();
			this.tbxConn = new System.Windows.Forms.TextBox();
			this.cbWrValHex = new System.Windows.Forms.CheckBox();
			this.nudUID = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.nudRegister)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWrValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudUID)).BeginInit();
			this.SuspendLayout();
			// 
			// tbxPort
			// 
			this.tbxPort.Location = new System.Drawing.Point(290, 57);
			this.tbxPort.Name = "tbxPort";
			this.tbxPort.ReadOnly = true;
			this.tbxPort.Size = new System.Drawing.Size(56, 20);
			this.tbxPort.TabIndex = 20;
			this.tbxPort.Text = "502";
			this.tbxPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(186, 60);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(73, 17);
			this.lblPort.TabIndex = 19;
			this.lblPort.Text = "Server Port";
			// 
			// tbxIpAddress
			// 
			this.tbxIpAddress.Location = new System.Drawing.Point(259, 31);
			this.tbxIpAddress.Name = "tbxIpAddress";
			this.tbxIpAddress.ReadOnly = true;
			this.tbxIpAddress.Size = new System.Drawing.Size(87, 20);
			this.tbxIpAddress.TabIndex = 18;
			this.tbxIpAddress.Text = "10.50.0.255";
			// 
			// lblIpAddress
			// 
			this.lblIpAddress.Location = new System.Drawing.Point(186, 34);
			this.lblIpAddress.Name = "lblIpAddress";
			this.lblIpAddress.Size = new System.Drawing.Size(67, 14);
			this.lblIpAddress.TabIndex = 17;
			this.lblIpAddress.Text = "IP-Address";
			// 
			// lblUID
			// 
			this.lblUID.Location = new System.Drawing.Point(13, 60);
			this.lblUID.Name = "lblUID";
			this.lblUID.Size = new System.Drawing.Size(56, 19);
			this.lblUID.TabIndex = 15;
			this.lblUID.Text = "Slave ID";
			// 
			// lblWrValue
			// 
			this.lblWrValue.Location = new System.Drawing.Point(13, 197);
			this.lblWrValue.Name = "lblWrValue";
			this.lblWrValue.Size = new System.Drawing.Size(75, 18);
			this.lblWrValue.TabIndex = 28;
			this.lblWrValue.Text = "Value";
			// 
			// lblRegister
			// 
			this.lblRegister.Location = new System.Drawing.Point(13, 152);
			this.lblRegister.Name = "lblRegister";
			this.lblRegister.Size = new System.Drawing.Size(75, 18);
			this.lblRegister.TabIndex = 29;
			this.lblRegister.Text = "Register";
			// 
			// nudRegister
			// 
			this.nudRegister.Location = new System.Drawing.Point(118, 150);
			this.nudRegister.Maximum = new decimal(new int[] {
									65535,
									0,
									0,
									0});
			this.nudRegister.Name = "nudRegister";
			this.nudRegister.Size = new System.Drawing.Size(75, 20);
			this.nudRegister.TabIndex = 30;
			this.nudRegister.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudRegister.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.nudRegister.Value = new decimal(new int[] {
									40000,
									0,
									0,
									0});
			// 
			// nudWrValue
			// 
			this.nudWrValue.Location = new System.Drawing.Point(118, 195);
			this.nudWrValue.Maximum = new decimal(new int[] {
									65535,
									0,
									0,
									0});
			this.nudWrValue.Minimum = new decimal(new int[] {
									32768,
									0,
									0,
									-2147483648});
			this.nudWrValue.Name = "nudWrValue";
			this.nudWrValue.Size = new System.Drawing.Size(75, 20);
			this.nudWrValue.TabIndex = 31;
			this.nudWrValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudWrValue.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			// 
			// btnWriteSingleReg
			// 
			this.btnWriteSingleReg.Location = new System.Drawing.Point(199, 192);
			this.btnWriteSingleReg.Name = "btnWriteSingleReg";
			this.btnWriteSingleReg.Size = new System.Drawing.Size(148, 23);
			this.btnWriteSingleReg.TabIndex = 32;
			this.btnWriteSingleReg.Text = "Write singe holding register";
			this.btnWriteSingleReg.UseVisualStyleBackColor = true;
			this.btnWriteSingleReg.Click += new System.EventHandler(this.BtnWriteSingleRegClick);
			// 
			// cbUDP
			// 
			this.cbUDP.Location = new System.Drawing.Point(13, 82);
			this.cbUDP.Name = "cbUDP";
			this.cbUDP.Size = new System.Drawing.Size(104, 20);
			this.cbUDP.TabIndex = 33;
			this.cbUDP.Text = "UDP";
			this.cbUDP.UseVisualStyleBackColor = true;
			this.cbUDP.CheckedChanged += new System.EventHandler(this.CbUDPCheckedChanged);
			// 
			// cbBroadcast
			// 
			this.cbBroadcast.Location = new System.Drawing.Point(13, 108);
			this.cbBroadcast.Name = "cbBroadcast";
			this.cbBroadcast.Size = new System.Drawing.Size(104, 20);
			this.cbBroadcast.TabIndex = 34;
			this.cbBroadcast.Text = "Broadcast mode";
			this.cbBroadcast.UseVisualStyleBackColor = true;
			this.cbBroadcast.CheckedChanged += new System.EventHandler(this.CbBroadcastCheckedChanged);
			// 
			// btnReadSingleHoldReg
			// 
			this.btnReadSingleHoldReg.Location = new System.Drawing.Point(13, 237);
			this.btnReadSingleHoldReg.Name = "btnReadSingleHoldReg";
			this.btnReadSingleHoldReg.Size = new System.Drawing.Size(180, 23);
			this.btnReadSingleHoldReg.TabIndex = 37;
			this.btnReadSingleHoldReg.Text = "Read singe holding register";
			this.btnReadSingleHoldReg.UseVisualStyleBackColor = true;
			this.btnReadSingleHoldReg.Click += new System.EventHandler(this.BtnReadSingleHoldRegClick);
			// 
			// lblRdValue
			// 
			this.lblRdValue.Location = new System.Drawing.Point(199, 237);
			this.lblRdValue.Name = "lblRdValue";
			this.lblRdValue.Size = new System.Drawing.Size(75, 18);
			this.lblRdValue.TabIndex = 35;
			this.lblRdValue.Text = "Value";
			// 
			// tbRdValue
			// 
			this.tbRdValue.Location = new System.Drawing.Point(200, 265);
			this.tbRdValue.Name = "tbRdValue";
			this.tbRdValue.ReadOnly = true;
			this.tbRdValue.Size = new System.Drawing.Size(147, 20);
			this.tbRdValue.TabIndex = 38;
			this.tbRdValue.Text = "0";
			this.tbRdValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnReadSingleInputReg
			// 
			this.btnReadSingleInputReg.Location = new System.Drawing.Point(14, 263);
			this.btnReadSingleInputReg.Name = "btnReadSingleInputReg";
			this.btnReadSingleInputReg.Size = new System.Drawing.Size(180, 23);
			this.btnReadSingleInputReg.TabIndex = 39;
			this.btnReadSingleInputReg.Text = "Read singe input register";
			this.btnReadSingleInputReg.UseVisualStyleBackColor = true;
			this.btnReadSingleInputReg.Click += new System.EventHandler(this.BtnReadSingleInputRegClick);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panel2.Location = new System.Drawing.Point(13, 221);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(339, 10);
			this.panel2.TabIndex = 69;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panel1.Location = new System.Drawing.Point(13, 176);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(339, 10);
			this.panel1.TabIndex = 70;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panel3.Location = new System.Drawing.Point(13, 134);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(339, 10);
			this.panel3.TabIndex = 71;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(277, 105);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 72;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// lblConn
			// 
			this.lblConn.Location = new System.Drawing.Point(14, 11);
			this.lblConn.Name = "lblConn";
			this.lblConn.Size = new System.Drawing.Size(121, 14);
			this.lblConn.TabIndex = 73;
			this.lblConn.Text = "Connection";
			// 
			// tbxConn
			// 
			this.tbxConn.Location = new System.Drawing.Point(14, 31);
			this.tbxConn.Name = "tbxConn";
			this.tbxConn.ReadOnly = true;
			this.tbxConn.Size = new System.Drawing.Size(121, 20);
			this.tbxConn.TabIndex = 74;
			this.tbxConn.Text = "-";
			this.tbxConn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cbWrValHex
			// 
			this.cbWrValHex.Location = new System.Drawing.Point(69, 194);
			this.cbWrValHex.Name = "cbWrValHex";
			this.cbWrValHex.Size = new System.Drawing.Size(43, 20);
			this.cbWrValHex.TabIndex = 75;
			this.cbWrValHex.Text = "hex";
			this.cbWrValHex.UseVisualStyleBackColor = true;
			this.cbWrValHex.CheckedChanged += new System.EventHandler(this.CbWrValHexCheckedChanged);
			// 
			// nudUID
			// 
			this.nudUID.Location = new System.Drawing.Point(84, 58);
			this.nudUID.Maximum = new decimal(new int[] {
									255,
									0,
									0,
									0});
			this.nudUID.Minimum = new decimal(new int[] {
									1,
									0,
									0,
									0});
			this.nudUID.Name = "nudUID";
			this.nudUID.Size = new System.Drawing.Size(51, 20);
			this.nudUID.TabIndex = 76;
			this.nudUID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.nudUID.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.nudUID.Value = new decimal(new int[] {
									1,
									0,
									0,
									0});
			this.nudUID.ValueChanged += new System.EventHandler(this.NudUIDValueChanged);
			// 
			// FormModbusBasic
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(358, 294);
			this.Controls.Add(this.nudUID);
			this.Controls.Add(this.cbWrValHex);
			this.Controls.Add(this.tbxConn);
			this.Controls.Add(this.lblConn);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.btnReadSingleInputReg);
			this.Controls.Add(this.tbRdValue);
			this.Controls.Add(this.btnReadSingleHoldReg);
			this.Controls.Add(this.lblRdValue);
			this.Controls.Add(this.cbBroadcast);
			this.Controls.Add(this.cbUDP);
			this.Controls.Add(this.btnWriteSingleReg);
			this.Controls.Add(this.nudWrValue);
			this.Controls.Add(this.nudRegister);
			this.Controls.Add(this.lblRegister);
			this.Controls.Add(this.lblWrValue);
			this.Controls.Add(this.tbxPort);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.tbxIpAddress);
			this.Controls.Add(this.lblIpAddress);
			this.Controls.Add(this.lblUID);
			this.Icon = SunSpecClient.Resource1.ellenia;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormModbusBasic";
			this.Text = "Modbus basic functions";
			this.Load += new System.EventHandler(this.FormModbusBasicLoad);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormModbusBasicFormClosed);
			((System.ComponentModel.ISupportInitialize)(this.nudRegister)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudWrValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudUID)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Designer Code
		#endregion Eigener Code fuer InitializeComponent
	}


}
