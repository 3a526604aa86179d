/*
 * Lets the user pick one SunSpec value, set it up for editing and write it to the device, and
 * builds CSV logs from cells chosen in the fixed-block and repeat-block grids. Choosing a value in
 * the write combo box resolves it to a modelData entry and fills the shared writeRegData with its
 * address, type, size, units and scale factor. The Write button hands writeRegData to writeVal and
 * can read the value back. Grid selection handlers append (table, column, row) entries to
 * csvLogList, counted by csvLogListPtr. The CSV start, save, clear and marking methods all read
 * those entries. Cyclic read and write timers are stopped around direct register access and
 * restarted afterwards.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using SunSpecClient;
using System.Threading;
using System.Globalization;

using System.Runtime.InteropServices;

namespace SunSpecClient
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/*
		 * Write Register will proceed, when "Write" Button is pressed.
		 * If cyclic timer is enabled, write process will stop it before
		 * write process start.
		 * If reading back value is enabled, value at write select box
		 * will be read first after write process and displayed.
		 * Read back value is going to be shown in Hex View, if Hex View
		 * for write is enabled.
		 */

		private void CmbSelSunSValSelectedIndexChanged(object sender, EventArgs e) {
			// Finds the selected value's description, computes its register address, reads its
			// scale factor and current value, and sets up either the text box or the number box
			// with limits, decimal places and enabled state for the next write.
			uint modelDataIx = 0, modelAddr = 0, i = 0;
			string valLabel;
			string sfLabel = "";
			uint modelDID;

            uint[] readSNValues;

            bool cyclTimerState;

			bool readDataFromModbusError = false;
			bool valueNotImpl = false;

			long notImpVal = 0;
			string readStringVal = "";

			int openBracket, closeBracket;
			bool isArray = false;
			uint arrayIndex = 0;
            int blockTypeOffset = 0;
			int hexViewStartPos = 0;
            // Used to count the digits after the separator in the scale factor's culture-specific
            // text.
            string separatorNumberDecimalString = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            

			// Nothing is done while the write group box is disabled.
			if (gbWrVal.Enabled) {
				// select box for SunS Block Models
				if (wrValListFilter == 0) {
					// With filter 0 the combo list mirrors writeRegListArr, so the same index
					// gives the name and model DID.
					valLabel = writeRegListArr[this.cmbSelSunSVal.SelectedIndex].sunsName;
					modelDID = writeRegListArr[this.cmbSelSunSVal.SelectedIndex].modelDID;
				}
				// Lname, Device ID selection for fixed block (DID is not part of label)
				else {
					string[] splittString;
					// Otherwise the item text is "label (DID)". For "Name (7)", the text before
					// '(' trimmed gives "Name", and the text between '(' and ')' gives DID 7.
					// Convert.ToUInt32 throws if that part is not numeric.
					splittString = this.cmbSelSunSVal.SelectedItem.ToString().Split('(');
					valLabel = splittString[0];
					valLabel = valLabel.Trim();
					splittString = this.cmbSelSunSVal.SelectedItem.ToString().Split('(');
					splittString = splittString[1].Split(')');
					modelDID = Convert.ToUInt32(splittString[0]);
				}

				// A label such as "Name[2]" selects element 2 of a repeating block; the label is
				// cut back to "Name" for the lookup.
				openBracket = valLabel.IndexOf("[");
				closeBracket = valLabel.IndexOf("]");
				if (openBracket > -1 && closeBracket > -1) {
					isArray = true;
					arrayIndex = Convert.ToUInt32(valLabel.Substring(openBracket + 1, closeBracket - openBracket - 1));
					valLabel = valLabel.Substring(0, valLabel.IndexOf("["));
				}

				// Cleared first, so a label with no matching description leaves the fields blank.
				tbWrSunSStr.Text = "";
				tbWrSunSVal.Value = 0;
				lblWrSunSValUnit.Text = "";

				// The scan stops at the first entry with DID 0. It does not stop at a match, so
				// every entry with the same DID and label runs the setup again.
				for (modelDataIx = 0; modelDataIx < modelData.Length; modelDataIx++) {
					if (modelData[modelDataIx].modelDID == 0) { // (End of model data list)
						break;
					}

					if ((modelData[modelDataIx].modelDID == modelDID) && (modelData[modelDataIx].label == valLabel)) {  // description of choosen model is found
						writeRegData.modelDID = modelData[modelDataIx].modelDID;

                        // The model's start address from getDeviceModelAddrByDID is moved on by
                        // two registers; blockOffs and the scale factor offset are both counted
                        // from there.
                        blockTypeOffset = 2;

                        modelAddr = this.getDeviceModelAddrByDID(writeRegData.modelDID) + (uint)blockTypeOffset;


						writeRegData.addr = modelAddr + modelData[modelDataIx].blockOffs;
						// Element 1 of the model block lengths is the length of one repeating
						// block, used as the stride between array elements.
						writeRegData.repBlockLen = getModelBlockLenByDID(writeRegData.modelDID)[1];
						// Example: with model start M, blockOffs 4, repBlockLen 10 and index 2,
						// addr = M + 2 + 4 + 20 = M + 26.
						if (isArray) 
							writeRegData.addr += arrayIndex * writeRegData.repBlockLen;

                        tbModelWrVal.Text = writeRegData.modelDID.ToString() + " / " + writeRegData.addr.ToString();

                        writeRegData.fieldType = modelData[modelDataIx].fieldType;
						writeRegData.size = modelData[modelDataIx].size;
						writeRegData.sunsName = modelData[modelDataIx].sunsName;
						writeRegData.label = modelData[modelDataIx].label;
						writeRegData.type = modelData[modelDataIx].dataType;
						writeRegData.units = modelData[modelDataIx].units;
						sfLabel = modelData[modelDataIx].scaleFactor;
						// For a type missing from the hash, notImpVal stays 0.
						if (this.sunsValTypesHash.Contains(writeRegData.type))
							notImpVal = ((SunsValTypeClass)this.sunsValTypesHash[writeRegData.type]).notImpVal;

						// The read timer's state is saved so it can be stopped during these reads
						// and restarted only if it was running.
						cyclTimerState = cyclRdTimer.Enabled;

						// A non-empty scaleFactor names another point in the same model. Its
						// address is found by first locating the model's description range and
						// then the point with that label inside the range.
						if (sfLabel != "")  {
							// Searching Modelldescription
							i = 0;
							while (i < modelDescription.Length && modelDescription[i].DID != writeRegData.modelDID) i++;

							uint modelDescriptionDataStartI = modelDescription[i].dataStartI;
							uint modelDescriptionDataEndI = modelDescription[i].dataEndI;
							// search for label in Modelldescription for Note
							i = modelDescriptionDataStartI;
							while (i < modelDescriptionDataEndI && modelData[i].label != sfLabel) i++;

							if (cyclTimerState)
								cyclRdTimer.Stop();

							// The scale factor address uses the model address without any array
							// offset.
							writeRegData.sfAddr = modelAddr + modelData[i].blockOffs;
							readSNValues = ReadRegisters( writeRegData.sfAddr, 1);
							// An empty result from ReadRegisters is treated as a failed read.
							if (readSNValues.Length > 0) {
								// A raw 0x8000, or a signed value of 13 or more, gives a factor of
								// 1. Otherwise the signed value plus 6 indexes sfArr; for example,
								// raw 0xFFFE is -2 and selects sfArr[4].
								if ((readSNValues[0] != 0x8000) && ((short)readSNValues[0] < 13)) {
								    writeRegData.sfValue = sfArr[(short)readSNValues[0] + 6];
								}
								else {
									writeRegData.sfValue = 1;
								}
							}
							else
								readDataFromModbusError = true;

                            // The value itself is read after the scale factor, so
                            // getDisplayStringofValue can use the sfValue just stored.
                            readSNValues = ReadRegisters( writeRegData.addr, writeRegData.size);

							if (readSNValues.Length > 0) {
								valueNotImpl = isNotImplemented(readSNValues, writeRegData.type);
								// writeRegData is passed by ref, so this call may change its
								// fields.
								readStringVal = getDisplayStringofValue(readSNValues, valueNotImpl, ref writeRegData);
							}
							else
								readDataFromModbusError = true;

							if (cyclTimerState)
								cyclRdTimer.Start();
						}
						else
						{
							if (cyclTimerState)
								cyclRdTimer.Stop();
														
							// Without a scale factor point the value is used unscaled.
							writeRegData.sfValue = 1;

                            readSNValues = ReadRegisters( writeRegData.addr, writeRegData.size);
							if (readSNValues.Length > 0) {
								valueNotImpl = isNotImplemented(readSNValues, writeRegData.type);
								readStringVal = getDisplayStringofValue(readSNValues, valueNotImpl, ref writeRegData);
							}
							else
								readDataFromModbusError = true;
							
							if (cyclTimerState)
								cyclRdTimer.Start();
						}
						
						if ( writeRegData.type == "string") {
							tbWrSunSStr.Visible = true;
							// Two characters per register, minus one. For example, a size of 8
							// registers gives a maximum length of 15.
							tbWrSunSStr.MaxLength = (int)writeRegData.size*2-1;
							tbWrSunSVal.Visible = false;
						}
						else {
							tbWrSunSVal.Hexadecimal = false;
							lblValWr.Text = "Value";
							lblValWrPre.Text = "";
							// A not-implemented value is shown as text ("n.i.") rather than as a
							// number.
							if (valueNotImpl) {
								tbWrSunSStr.MaxLength = 256;
								tbWrSunSVal.Visible = false;
								tbWrSunSStr.Visible = true;
							} else {
								tbWrSunSStr.MaxLength = 256;
								tbWrSunSVal.Visible = true;
								tbWrSunSStr.Visible = false;
								// Unlike the lookup above, this cast expects the type to be in
								// sunsValTypesHash.
								notImpVal = ((SunsValTypeClass)this.sunsValTypesHash[writeRegData.type]).notImpVal;
								double concreteSFMulitplier = writeRegData.sfValue;
								// set min and max for the number box, dependent on the type of the data
								if (writeRegData.type == "int16")
								{
									// Limits are scaled like the displayed value. For example,
									// int16 with factor 0.1 has a minimum of -3276.8.
									tbWrSunSVal.Minimum = Convert.ToDecimal(-32768 * concreteSFMulitplier);
								}
								else if (writeRegData.type == "int32")
								{
								    tbWrSunSVal.Minimum = Convert.ToDecimal(-2147483648 * concreteSFMulitplier);
								}
								else if (writeRegData.type == "bitfield16" || writeRegData.type == "bitfield32")
								{
									lblValWr.Text = "Value (hex)";
									lblValWrPre.Text = "0x";
									tbWrSunSVal.Hexadecimal = true;
									// Bitfields are edited in hex, up to one below the type's
									// not-implemented value; the scale factor is not applied.
									tbWrSunSVal.Maximum = ((SunsValTypeClass)this.sunsValTypesHash[writeRegData.type]).notImpVal - 1;
								}
								else if (writeRegData.type == "float32")
								{
									// The float range exceeds decimal's, so the box takes decimal's.
									tbWrSunSVal.Minimum = Decimal.MinValue;
                                }
								else
								{
									// Every other type starts at zero.
									tbWrSunSVal.Minimum = 0;
								}
								if (writeRegData.type == "float32")
								{
									tbWrSunSVal.Maximum = Decimal.MaxValue;
								}
								else
								{
									// Example: with notImpVal 32768 and factor 0.01, the maximum
									// is 32767 × 0.01 = 327.67.
									tbWrSunSVal.Maximum = Convert.ToDecimal((notImpVal - 1) * concreteSFMulitplier);
								}
								// set the number of digits for after the comma dependent on the scale factor
								if (writeRegData.sfValue >= 1)
								{
									tbWrSunSVal.DecimalPlaces = 0;
								}
								else
								{
									// The factor's text sets the decimal places. For example, 0.01
									// gives "0.01"; the substring from the separator is ".01",
									// which has length 3, so 2 places are used. The format keeps
									// up to ten places.
									string strScaleFactor = writeRegData.sfValue.ToString("0.##########");

									if(strScaleFactor.IndexOf(separatorNumberDecimalString) > -1)
									{
										tbWrSunSVal.DecimalPlaces = strScaleFactor.Substring(strScaleFactor.IndexOf(separatorNumberDecimalString)).Length - 1;
									}
									else
									{
										tbWrSunSVal.DecimalPlaces = 0;
									}
								}

								// add tooltip with min and max accepted values
								ToolTip1.IsBalloon = true;
								ToolTip1.BackColor = Color.Yellow;
								ToolTip1.SetToolTip(tbWrSunSVal, "Min: " + tbWrSunSVal.Minimum + 
								                    			 "\nMax: " + tbWrSunSVal.Maximum);
							}
						}

						// A failed read is checked before not-implemented; both lock the input and
						// the Write button.
						if (readDataFromModbusError) {
							tbWrSunSStr.Text = "---";
							tbWrSunSVal.Value = 0;
							lblWrSunSValUnit.Text = "";
							tbWrSunSStr.Enabled = false;
							tbWrSunSVal.Enabled = false;
							btnWrSunSVal.Enabled = false;
						}
						else if (valueNotImpl) {
							tbWrSunSStr.Text = "n.i.";
							tbWrSunSVal.Value = 0;
							lblWrSunSValUnit.Text = "";
							tbWrSunSStr.Enabled = false;
							tbWrSunSVal.Enabled = false;
							btnWrSunSVal.Enabled = false;
						}
						else {
							if (writeRegData.type == "string") {
								tbWrSunSStr.Text = readStringVal;
							}
							else if (writeRegData.type == "bitfield16" || writeRegData.type == "bitfield32") {
								// The bitfield display string may carry a "0x" prefix; only the
								// text after the 'x' is parsed as hex. For example, "0x1A" gives
								// "1A", which is 26.
								hexViewStartPos = readStringVal.IndexOf('x');
								if (hexViewStartPos > -1) {
									hexViewStartPos++;
									readStringVal = readStringVal.Substring(hexViewStartPos, readStringVal.Length - hexViewStartPos);
								}
								tbWrSunSVal.Value = Convert.ToInt64(readStringVal, 16);
							}
							else {
								// The Value setter throws when the number lies outside
								// Minimum..Maximum; the catch shows the value together with those
								// bounds.
								try {
									tbWrSunSVal.Value = Convert.ToDecimal(readStringVal);
								} catch (Exception) {
									MessageBox.Show("Value = " + Convert.ToDecimal(readStringVal)  + " is out of range for this field" +
										            "\n Min = " + tbWrSunSVal.Minimum + 
										            "\n Max = " + tbWrSunSVal.Maximum + 
										            "\n ==> Value will be set to 0");

								}
							}
							lblWrSunSValUnit.Text = writeRegData.units;
							// Only these types can be edited; any other type leaves the input and
							// the Write button disabled.
							if ( (writeRegData.type == "uint16") || (writeRegData.type == "int16") || 
								 (writeRegData.type == "uint32") || (writeRegData.type == "int32") || 
								 (writeRegData.type == "enum16") || (writeRegData.type == "float32") || 
								 (writeRegData.type == "string") || (writeRegData.type == "bitfield16") ||
								 (writeRegData.type == "bitfield32") ){
								tbWrSunSStr.Enabled = true;
								tbWrSunSVal.Enabled = true;
								btnWrSunSVal.Enabled = true;
							}
							else {
								tbWrSunSStr.Enabled = false;
								tbWrSunSVal.Enabled = false;
								btnWrSunSVal.Enabled = false;
							}
						}

					}
				}  //  beendet for (modelDataIx = 0; modelDataIx < modelData.Length; modelDataIx++) {
			} //  if (gbWrVal.Enabled) {
		}


		/// <summary>
		/// Writes writeRegData with the value from the active input box, pausing the cyclic write
		/// timer around the write, and optionally reads the register back after a pause to show the
		/// result and the elapsed time.
		/// </summary>
		private void btnWrSunSValClick(object sender, EventArgs e) {
			uint[] readBackData;
			bool cyclWrFlag;
			bool valueNotImpl = false;
			string disStrValue = "";
			int hexViewStartPos = 0;

			btnWrSunSVal.Enabled = false;
			this.tbWrSunSStr.Enabled = false;
			this.tbWrSunSVal.Enabled = false;

			// In cyclic mode the value selection stays locked until the stop button is pressed.
			if (cbWriteCyclic.Checked)
			{
				cmbSelSunSVal.Enabled = false;
				cmbSelSunSModFilter.Enabled = false;
            }

			cyclWrFlag = cyclWrTimer.Enabled;
            if (cyclWrFlag)
				cyclWrTimer.Stop();

			// "---" is what the selection handler shows after a failed read; nothing is written
			// then.
			if (this.tbWrSunSStr.Text != "---")
			{
				stopW.Reset();
	       		stopW.Start();


				cbWriteCyclLed.Checked = true;
				cyclWrLedTimer.Start();

                // Both forms are filled; valString comes from the string box for strings and from
                // the number box's text otherwise.
                writeRegData.value = (double)this.tbWrSunSVal.Value;
                writeRegData.valString = (writeRegData.type == "string") ? tbWrSunSStr.Text : tbWrSunSVal.Text;
				writeVal(writeRegData);


				stopW.Stop();
				
				if (cyclWrFlag)
					cyclWrTimer.Start();

				if (writeReadbackActive) {
					// Sleep runs on the UI thread, so the form does not respond for 1.5 s before
					// the read back.
					System.Threading.Thread.Sleep(1500);
                    // Start without Reset resumes the stopwatch, so the time shown covers the
                    // write plus the read back. Without read back, tbxTime is not updated here.
                    stopW.Start();
                    readBackData = ReadRegisters( writeRegData.addr, writeRegData.size);
					stopW.Stop();
                    TimeSpan ts = stopW.Elapsed;
					tbxTime.Text = String.Format("{0}h {1}m {2}s {3}ms", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);

					if (readBackData.Length > 0) {

						valueNotImpl = isNotImplemented(readBackData, writeRegData.type);
						disStrValue = getDisplayStringofValue(readBackData, valueNotImpl, ref writeRegData);
					}
					else {
						disStrValue = "---";
					}

					if (cbWrHexView.Checked) {
						FormHexView hexView = new FormHexView();
						// readBackData may be empty when the read failed.
						hexView.WriteHex("Read back", readBackData, (int)writeRegData.size, writeRegData.addr);
						hexView.Show();
					}



                    // Strings and not-implemented values go to the text box; numbers are parsed
                    // the same way as in the selection handler.
                    if (valueNotImpl || (writeRegData.type == "string")) {
						tbWrSunSStr.Text = disStrValue;
					}
					else if (readBackData.Length == 0) {
						// Nothing was read back: the number box keeps the value written.
					}
					else if ((writeRegData.type == "bitfield16") || (writeRegData.type == "bitfield32")) {
						hexViewStartPos = disStrValue.IndexOf('x');
						if (hexViewStartPos > -1) {
						    hexViewStartPos++;
						    disStrValue = disStrValue.Substring(hexViewStartPos, disStrValue.Length - hexViewStartPos);
						}
						tbWrSunSVal.Value = Convert.ToInt64(disStrValue, 16);
					}
					else {
						tbWrSunSVal.Value = Convert.ToDecimal(disStrValue);
					}

				}
				// Cleared again by the stop button.
				this.writeDataActive = true;
			}
                   else if(cyclWrFlag)
                        cyclWrTimer.Start();

			// During cyclic writing, the Write button stays disabled until the stop button enables
			// it.
			if (!(this.cbWriteCyclic.Checked))
			{
				btnWrSunSVal.Enabled = true;
			}
			this.tbWrSunSStr.Enabled = true;
			this.tbWrSunSVal.Enabled = true;
		}
		
		
		/// <summary>
		/// Ends write mode; in cyclic mode it also unlocks the value selection and disables itself.
		/// </summary>
		private void BtnStopWrSunSValClick(object sender, EventArgs e) {
			this.writeDataActive = false;
			if (this.cbWriteCyclic.Checked)
			{
				this.cmbSelSunSVal.Enabled = true;
				this.cmbSelSunSModFilter.Enabled = true;
				this.btnStopWrSunSVal.Enabled = false;
			}
			this.btnWrSunSVal.Enabled = true;
		}

		
		/// <summary>
		/// Cyclic reading turns off hex view and the preset write options. They come back only when
		/// preset mode is checked and its view is visible.
		/// </summary>
		void cbReadCyclicCheckedChanged(object sender, EventArgs e) {
			if (cbReadCyclic.Checked) {
				cbViewHex.Checked = false;
				rbPresetWr.Enabled = false;
				rbPresetWrRd.Enabled = false;
			}
			else {
				if (cbPreset.Checked && lblPresetView.Visible) {
					rbPresetWr.Enabled = true;
					rbPresetWrRd.Enabled = true;
				}
			}
		}      
		
		
		/// <summary>
		/// Read back opens a new hex window on each write, so cyclic writing unchecks and locks hex
		/// view.
		/// </summary>
		void cbWriteCyclicCheckedChanged(object sender, EventArgs e) {
			if (cbWriteCyclic.Checked) {
				cbWrHexView.Checked = false;
				cbWrHexView.Enabled = false;
			}
			else {
				cbWrHexView.Enabled = true;
			}
		}
		
		
		/// <summary>
		/// Connects with the chosen interface, lends the open client and settings to the basic
		/// Modbus dialog, and disconnects when the modal dialog closes. The flag is reset whether
		/// or not the connection succeeded.
		/// </summary>
		void BtnModbusBasicClick(object sender, EventArgs e)
		{
			// The main window ignores the connection events while the basic window owns the client.
			modbusBasicModeActive = true;
			connectModbus(cbModbusConnIF.SelectedIndex);
			if ((modbusClient != null) && modbusClient.Connected) {
				modbusBasic.modbusClient = modbusClient;
				modbusBasic.connMode = cbModbusConnIF.SelectedIndex;
				modbusBasic.currIpAddr = txtIpAddressInput.Text;
				modbusBasic.currPort = txtPortInput.Text;
				modbusBasic.currUID = txtSlaveAddressInput.Text;
				modbusBasic.sunsBaseAddr = baseAddr;
				modbusBasic.ShowDialog();
				modbusClient.Disconnect();
			}
			modbusBasicModeActive = false;
		}
		
		
		void CyclIntervalValueChanged(object sender, EventArgs e)
		{
			
			
			// Read back after a write follows this checkbox.
			writeReadbackActive = cbWriteCyclIntervall.Checked;
			
			// Each LED timer gets 200 ms, or 20 ms less than its cycle when the cycle is shorter
			// than 220 ms. For example, a 150 ms cycle gives a 130 ms LED interval.
			cyclRdTimer.Interval = (int)nudReadCyclInterval.Value;
			if (cyclRdTimer.Interval >= 220)
				cyclRdLedTimer.Interval = 200;
			else
				cyclRdLedTimer.Interval = cyclRdTimer.Interval - 20;
			
			
			cyclWrTimer.Interval = (int)nudWriteCyclInterval.Value;
			if (cyclWrTimer.Interval >= 220)
				cyclWrLedTimer.Interval = 200;
			else
				cyclWrLedTimer.Interval = cyclWrTimer.Interval - 20;
			
		}
		
		
		/// <summary>
		/// Only column 1 of the fixed-block grid has an address. Selecting it can add the cell to
		/// the CSV list or to the preset list, and shows the address in tbAddr.
		/// </summary>
		void DgvFixblockSelectionChanged(object sender, EventArgs e) {
			if (this.dgvFixblock.CurrentCell == null)
				return;
			uint selColumn = (uint)this.dgvFixblock.CurrentCell.ColumnIndex;
			uint selRow = (uint)this.dgvFixblock.CurrentCell.RowIndex;
			uint addr = 0;
			bool wrieFlag = false;


            if (selColumn == 1) {
				addr = fixBlockAddrArr[selRow];

				// Entries are added only while there is space. Only a repeat of the immediately
				// preceding entry is skipped, so the same cell can appear more than once if other
				// cells are chosen in between.
				if (this.cbCSVSelectMode.Checked && (csvLogListPtr < csvLogListMaxEntries)) {
                    if ((csvLogListPtr == 0) || (csvLogListPtr > 0 && (csvLogList[csvLogListPtr - 1].table != 0 || 
                                                                       csvLogList[csvLogListPtr - 1].tCol  != selColumn || 
                                                                       csvLogList[csvLogListPtr - 1].tRow  != selRow))) {
						csvLogList[csvLogListPtr].table = 0;
						csvLogList[csvLogListPtr].tCol  = selColumn;
						csvLogList[csvLogListPtr].tRow  = selRow;
						csvLogListPtr++;
						
						btnCSVClearList.Enabled   = true;
						btnCSVStartLogging.Enabled = true;
						tbCSVNumElem.Text         = csvLogListPtr.ToString();
						
						// Listed cells are highlighted; csvClearList restores them.
						dgvFixblock.Rows[(int)selRow].Cells[(int)selColumn].Style.BackColor = Color.Khaki;
						dgvFixblock.Rows[(int)selRow].Cells[(int)selColumn].Style.ForeColor = Color.DarkCyan;
						dgvFixblock.Rows[(int)selRow].Cells[(int)selColumn].Style.Font = new Font(Font, FontStyle.Bold);
					}
				}

				if (this.cbPresetSelMode.Checked) {
					// The DID is taken from the model list text and the point name from column 0
					// of the row.
					wrieFlag = getWrieFlagByDIDandName(Convert.ToUInt32(this.cmbModelList.SelectedItem.ToString()), this.dgvFixblock.Rows[(int)selRow].Cells[0].Value.ToString());
					presetListAddEntry(this.cmbModelList.SelectedItem.ToString(), 
					                   this.dgvFixblock.Rows[(int)selRow].Cells[0].Value.ToString(), 
					                   0, 0, wrieFlag);
				}
				
            }
			
			tbAddr.Clear();
			// An address of 0 leaves the box empty.
			if (addr > 0)
				tbAddr.Text = addr.ToString();


		}
		
		
		/// <summary>
		/// In preset mode, a click on column 3 writes the row's column 4 text to the device. This
		/// happens only after the presets have been read (presetReadStatus 3) and when the entry is
		/// writable or the write+read block option is chosen.
		/// </summary>
		void DgvFixblockCellClick(object sender, DataGridViewCellEventArgs e)
		{
			string  cellValue;
			double  currPresetSF = 1;

			if (e.ColumnIndex == 3 && e.RowIndex >= 0 && presetReadStatus == 3) {
				DataGridViewRow row = dgvFixblock.Rows[e.RowIndex];

				if (presetListArr[e.RowIndex].isWritable || (gbPresetBlockWrite.Visible && rbPresetWrRd.Checked)) {
					cellValue = row.Cells[4].Value.ToString();
					// The cell text is always passed on as the string; non-numeric text has a
					// numeric value of 0.
					presetListArr[e.RowIndex].sunsVarAccessData.valString = cellValue;
					// Numeric text also becomes the numeric value.
					if (isStringFloat(cellValue)) {
					    presetListArr[e.RowIndex].sunsVarAccessData.value = Convert.ToDouble(cellValue);
					}
					else {
						presetListArr[e.RowIndex].sunsVarAccessData.value = 0;
					}
					// SF wr: read from device
					uint currPresetSFAddr = presetListArr[e.RowIndex].sunsVarAccessData.sfAddr;
					// An sfAddr of 0 means no scale factor; a failed scale factor read keeps the
					// initial factor of 1.
					if (currPresetSFAddr != 0) {
						uint[] curRetVal = ReadRegisters(currPresetSFAddr, 1);
						if (curRetVal.Length > 0) {
							// The same mapping as in the selection handler: 0x8000 or a signed
							// value of 13 or more gives 1, otherwise sfArr[value + 6].
							if ((curRetVal[0] != 0x8000) && ((short)curRetVal[0] < 13)) {
								currPresetSF = sfArr[(short)curRetVal[0] + 6];
							}
							else {
								currPresetSF = 1;
							}
						}
					}
					else {
						currPresetSF = 1;
					}
					presetListArr[e.RowIndex].sunsVarAccessData.sfValue = currPresetSF;

					bool cyclWrFlag = cyclWrTimer.Enabled;
					if (cyclWrFlag)
						cyclWrTimer.Stop();

                    // Here the measured time covers only the write. The second Stop below has no
                    // further effect.
                    stopW.Reset();
                    stopW.Start();

            		cbWriteCyclLed.Checked = true;
				    cyclWrLedTimer.Start();
					writeVal(presetListArr[e.RowIndex].sunsVarAccessData);
                    stopW.Stop();

					if (cyclWrFlag)
						cyclWrTimer.Start();


					stopW.Stop();

                    TimeSpan ts = stopW.Elapsed;
					tbxTime.Text = String.Format("{0}h {1}m {2}s {3}ms", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
				}
			}
		}
		
		
		/// <summary>
		/// Column 1 maps to the first repeating block. A column c from 2 to repeatBlocksNum adds (c
		/// - 1) block lengths. For example, row address 40200, block length 10 and column 3 give
		/// 40220 with array index 2.
		/// </summary>
		void DgvRepeatblockSelectionChanged(object sender, EventArgs e) {
			if (this.dgvRepeatblock.CurrentCell == null)
				return;
			uint selColumn = (uint)this.dgvRepeatblock.CurrentCell.ColumnIndex;
			uint selRow = (uint)this.dgvRepeatblock.CurrentCell.RowIndex;
			uint addr = 0;
			uint arrayIndex = 0;
			bool wrieFlag = false;

			
			if (selColumn == 1) {
				addr = repeatBlockAddrArr[selRow];
				arrayIndex = 0;
			}
			else {
				// With a single block, or for columns outside that range, addr stays 0 and nothing
				// is added.
				if (repeatBlocksNum > 1  &&  selColumn > 1  &&  selColumn <= repeatBlocksNum)
				{
					addr = repeatBlockAddrArr[selRow] + repeatBlockLength * (selColumn - 1);
					arrayIndex = selColumn - 1;
				}
			}

			if (addr > 0) {
				if (this.cbCSVSelectMode.Checked && (csvLogListPtr < csvLogListMaxEntries)) {
					// Same rule as the fixed grid, with table 1 marking the repeat-block grid.
					if ((csvLogListPtr == 0) || (csvLogListPtr > 0 && (csvLogList[csvLogListPtr - 1].table != 1 || 
                                                                       csvLogList[csvLogListPtr - 1].tCol  != selColumn || 
                                                                       csvLogList[csvLogListPtr - 1].tRow  != selRow))) {
						csvLogList[csvLogListPtr].table = 1;
						csvLogList[csvLogListPtr].tCol  = selColumn;
						csvLogList[csvLogListPtr].tRow  = selRow;
						csvLogListPtr++;
						
						btnCSVClearList.Enabled   = true;
						btnCSVStartLogging.Enabled = true;

						tbCSVNumElem.Text         = csvLogListPtr.ToString();
						
						dgvRepeatblock.Rows[(int)selRow].Cells[(int)selColumn].Style.BackColor = Color.Khaki;
						dgvRepeatblock.Rows[(int)selRow].Cells[(int)selColumn].Style.ForeColor = Color.DarkCyan;
						dgvRepeatblock.Rows[(int)selRow].Cells[(int)selColumn].Style.Font = new Font(Font, FontStyle.Bold);
					}
				}

				if (this.cbPresetSelMode.Checked) {
					wrieFlag = getWrieFlagByDIDandName(Convert.ToUInt32(this.cmbModelList.SelectedItem.ToString()), this.dgvRepeatblock.Rows[(int)selRow].Cells[0].Value.ToString());
					presetListAddEntry(this.cmbModelList.SelectedItem.ToString(), 
					                   this.dgvRepeatblock.Rows[(int)selRow].Cells[0].Value.ToString(), 
					                   1, arrayIndex, wrieFlag);
				}
			}
			
			tbAddr.Clear();
			if (addr > 0)
				tbAddr.Text = addr.ToString();
		}

		void BtnDevScanClick(object sender, EventArgs e)
		{
			// The scan starts from the address shown in txtIP unless it is empty or "-", in which
			// case the input field is used.
			if (this.txtIP.Text != "" && this.txtIP.Text != "-")
				this.devScanForm.currIpAddr = this.txtIP.Text;
			else
				this.devScanForm.currIpAddr = this.txtIpAddressInput.Text;
			this.devScanForm.currPort = this.txtPortInput.Text;
			this.devScanForm.sunsBaseAddr = this.baseAddr;
			
			this.devScanForm.ShowDialog();
			
			// A new address is taken over only when the scan dialog reports a change.
			if (devScanForm.ipAddrChanged) {
				this.txtIpAddressInput.Text = this.devScanForm.selIpAddr;
				showIPAddr();
			}
		}
		
		
		/// <summary>
		/// The CSV panel opens only with a connected client; it then replaces the address group and
		/// locks the preset toggle. "Add all" appears only in preset mode.
		/// </summary>
		void CbCSVLoggingCheckedChanged(object sender, EventArgs e)
		{
			if (this.cbCSVLogging.Checked && this.modbusClient.Connected) {
				gbCSVLogging.Visible = true;
				cbPreset.Enabled = false;
				gbAddr.Visible = false;
				if (cbPreset.Checked) {
					btnCSVAddAll.Visible = true;
				} else {
					btnCSVAddAll.Visible = false;
				}
			}
			else {
				gbCSVLogging.Visible = false;
				cbPreset.Enabled = true;
				// Closing the panel also ends cell selection for the CSV list.
				cbCSVSelectMode.Checked = false;
				if (!cbPreset.Checked) {
					gbAddr.Visible = true;
				}
				btnCSVAddAll.Visible = false;
			}
			changeYPosGbCyklInterv();

		}
		
		
		/// <summary>
		/// Cell styles are restored only when the fixed-block grid has at least as many rows as
		/// there are list entries. The counter, the buttons and the select mode are reset in every
		/// case.
		/// </summary>
		void csvClearList() {
			if (csvLogListPtr > 0 && dgvFixblock.Rows.Count >= csvLogListPtr) {
				for (int i = 0; i < csvLogListPtr; i++) {
					if (csvLogList[i].table == 0) {
						dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.BackColor = SystemColors.Control;
						dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.ForeColor = SystemColors.ControlText;
						dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.Font = new Font(Font, FontStyle.Regular);
					} else {
						dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.BackColor = SystemColors.Control;
						dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.ForeColor = SystemColors.ControlText;
						dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.Font = new Font(Font, FontStyle.Regular);
					}
				}
			}

			// Entries past the counter are left in csvLogList and are overwritten by later
			// additions.
			csvLogListPtr = 0;
			tbCSVNumElem.Text = csvLogListPtr.ToString();
			btnCSVClearList.Enabled = false;
			btnCSVStartLogging.Enabled = false;
			btnCSVStoppLogging.Enabled = false;
			cbCSVSelectMode.Checked = false; // retrigger chk box
			lblCsvSelectMode.Visible = false;
		}
		
		
		void BtnCSVClearListClick(object sender, EventArgs e)
		{
			this.csvClearList();
		}
		
		
		/// <summary>
		/// Applies the highlight again to every listed cell in its grid.
		/// </summary>
		void csvUpdateTableMarking() {
			for (int i = 0; i < csvLogListPtr; i++) {
				if (csvLogList[i].table == 0) {
					dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.BackColor = Color.Khaki;
					dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.ForeColor = Color.DarkCyan;
					dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.Font = new Font(Font, FontStyle.Bold);
				} else {
					dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.BackColor = Color.Khaki;
					dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.ForeColor = Color.DarkCyan;
					dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Style.Font = new Font(Font, FontStyle.Bold);
				}
			}
		}
		

		/// <summary>
		/// Builds the header from the listed cells, names the file from device type, serial number,
		/// date and run counter, and lets the user choose where to create it.
		/// </summary>
		void BtnCSVStartLoggingClick(object sender, EventArgs e) {
			int i;
			string dateString, countString;
			string csvLinehead = "Timestamp;";
			DateTime timestamp;

			timestamp = System.DateTime.Now;
			// The date is yyyyMMdd_HHmm; the counter has three digits and goes up on each start.
			dateString = String.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}", timestamp.Year, timestamp.Month, timestamp.Day, timestamp.Hour, timestamp.Minute);
			countString = String.Format("{0:000}", csvCount);

			cbCSVSelectMode.Checked = false; // retrigger chk box
			lblCsvSelectMode.Visible = false;
			cbCSVSelectMode.Enabled = false;

			btnCSVClearList.Enabled = false;

			for (i = 0; i < csvLogListPtr; i++) {
				if (csvLogList[i].table == 0) {
					// Each column is headed by the point name followed by the unit in brackets,
					// taken from the cell right of the selected one.
					csvLinehead = csvLinehead + dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[0].Value.ToString() + "[" + dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol + 1].Value.ToString() + "];";
				}
				else {
					if (csvNumOfRepeatBlocks == 1) {
						csvLinehead = csvLinehead + dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[0].Value.ToString() + "(0)[" + dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol + 1].Value.ToString() + "];";
					}
					else {
						// With several blocks, the block index is column - 1, and the unit comes
						// from the column after the last block. For example, column 3 with 4
						// blocks gives "Name(2)[" + the column 5 text + "];".
						csvLinehead = csvLinehead + dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[0].Value.ToString() + "(" + ((int)csvLogList[i].tCol - 1) + ")[" + dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvNumOfRepeatBlocks + 1].Value.ToString() + "];";
					}
				}
			}
			csvLinehead += "\n";


			cbCSVLoggingActive.Checked = true;
			cbCSVLoggingActive.BackColor = Color.Red;


			// Spaces and slashes in the device type are replaced so it can be used in a file name.
			csvDevType = csvDevType.Replace(' ', '_');
			csvDevType = csvDevType.Replace('/', '_');

			csvFileName = "SunSpec_Log_" + csvDevType + "_" + csvDevSerNo + "_" + dateString + "_" + countString + ".csv";
			csvCount++;

			// Displays a SaveFileDialog so the user can choose the CSV log file.
			System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			saveFileDialog1.FileName = csvFileName;
			saveFileDialog1.InitialDirectory = appDataPath;
			saveFileDialog1.DefaultExt = "csv";
			saveFileDialog1.Filter = "CSV (*.csv)|*.csv";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.SupportMultiDottedExtensions = true;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.ValidateNames = true;

			// If the dialog is cancelled or the write fails, csvFileName keeps the generated bare
			// name and no header file is created.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Writes the header line to the new file.
				try {
					File.WriteAllText(saveFileDialog1.FileName, csvLinehead);
					csvFileName = saveFileDialog1.FileName;
				}
				catch (Exception ex) {
					MessageBox.Show("Error: Could not write file to disk. Original error: " + ex.Message);
				}
			}
			// The chosen path, or the bare name, is shown in the error box.
			tbErr.Text     = csvFileName;


			btnCSVStoppLogging.Enabled = true;
			btnCSVStartLogging.Enabled = false;
		}
		
		
		/// <summary>
		/// Appends one line of the listed grid cells as currently displayed, with an HH:mm:ss time,
		/// while logging is active and the list is not empty.
		/// </summary>
		void csvSaveData() {
			int i;
			string lineData, forLineData;
			DateTime timestamp;
			
			timestamp = System.DateTime.Now;
			lineData = String.Format("{0:00}:{1:00}:{2:00}", timestamp.Hour, timestamp.Minute, timestamp.Second) + ";";
			
			if (cbCSVLoggingActive.Checked) {
				if (csvLogListPtr > 0)  {
					for (i = 0; i < csvLogListPtr; i++) {
						if (csvLogList[i].table == 0) {
							forLineData = dgvFixblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Value.ToString() + ";";
						}
						else {
							forLineData = dgvRepeatblock.Rows[(int)csvLogList[i].tRow].Cells[(int)csvLogList[i].tCol].Value.ToString() + ";";
						}
						// Commas become dots, so decimal commas cannot clash with the ';'
						// separator; this also changes commas inside text values.
						forLineData = forLineData.Replace(",", ".");
						lineData += forLineData;
					}
					
					// Lines are appended only to a file that already exists, as created by
					// BtnCSVStartLoggingClick.
					if (File.Exists(csvFileName)) {
						using (StreamWriter sw = File.AppendText(csvFileName)) {
							sw.WriteLine(lineData);
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Marks logging inactive and re-enables list editing and starting; the file stays as
		/// written.
		/// </summary>
		void csvStoppLogging() {
			cbCSVLoggingActive.Checked = false;
			cbCSVLoggingActive.BackColor = SystemColors.Control;

			cbCSVSelectMode.Enabled = true;

			btnCSVClearList.Enabled = true;
			btnCSVStartLogging.Enabled = true;
			btnCSVStoppLogging.Enabled = false;
		}
		
		
		void BtnCSVStoppLoggingClick(object sender, EventArgs e)
		{
			this.csvStoppLogging();
		}
		
		
		/// <summary>
		/// CSV selection and preset selection exclude each other, and "Add all" is available only
		/// while CSV selection is on.
		/// </summary>
		void CbCSVSelectModeCheckedChanged(object sender, EventArgs e)
		{
			if (this.cbCSVSelectMode.Checked) {
				lblCsvSelectMode.Visible = true;
				cbPresetSelMode.Enabled = false;
				btnCSVAddAll.Enabled = true;
			}
			else {
				lblCsvSelectMode.Visible = false;
				cbPresetSelMode.Enabled = true;
				btnCSVAddAll.Enabled = false;
			}
		}
		
		
		/// <summary>
		/// Appends column 1 of every fixed-block row after the existing entries and highlights each
		/// cell, then ends select mode.
		/// </summary>
		void BtnCSVAddAllClick(object sender, EventArgs e)
		{
			uint row;
			uint col = 1;

			if (this.dgvFixblock.Rows.Count > 0) {
				for (row = 0; row < this.dgvFixblock.Rows.Count; row++) {
					csvLogList[csvLogListPtr].table = 0;
					csvLogList[csvLogListPtr].tCol = col;
					csvLogList[csvLogListPtr].tRow  = row;

					tbCSVNumElem.Text = csvLogListPtr.ToString();

					dgvFixblock.Rows[(int)row].Cells[(int)col].Style.BackColor = Color.Khaki;
					dgvFixblock.Rows[(int)row].Cells[(int)col].Style.ForeColor = Color.DarkCyan;
					dgvFixblock.Rows[(int)row].Cells[(int)col].Style.Font = new Font(Font, FontStyle.Bold);

					csvLogListPtr++;
				}

				btnCSVClearList.Enabled = true;
				btnCSVStartLogging.Enabled = true;
				cbCSVSelectMode.Checked = false; // retrigger chk box
				tbCSVNumElem.Text = csvLogListPtr.ToString();
			}
		}
	}
}
