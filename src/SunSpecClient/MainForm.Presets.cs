/*
 * Manages a user-chosen list of SunSpec variables, the preset. Entries are added from the current
 * model or loaded from a semicolon-separated file, can be saved back, are resolved against the
 * device model data, are read over Modbus into the fixed-block grid, and can be written back as
 * one contiguous register block. The list lives in presetListArr, with presetListPtr as its count,
 * and every preset method shares it. BtnPresetPrepareClick must fill each entry's
 * sunsVarAccessData before readPresetData can read it, and readPresetData must fill the New value
 * column and the scale factors before presetListCreateBlock and BtnPresetWrBlockClick can write.
 * The same code walks the device's model chain into deviceModels, lists writable fields, and
 * drives single-value writes for the models 64201 and 64202.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Collections.Generic;
using EasyModbus;
using System.Linq;
                                                
namespace SunSpecClient
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// Decides whether the entries taking part in a write form one register range without gaps.
        /// If they do, it stores the range start in presetBlockStartAddr and its length in
        /// presetBlockLength and returns true; otherwise both fields are set to 0. In write-only
        /// mode (rbPresetWr) only writable entries take part, and in write-and-read mode
        /// (rbPresetWrRd) all entries do. With no array or fewer than two entries it returns false
        /// and leaves both fields as they were.
        /// </summary>
        private bool presetListIsBlock()
        {
            int i;
            int lasti = 0;
            // Counts the gaps found between consecutive participating entries; any gap rules out a
            // block.
            int count_notblockstart = 0;
            // Indices of the first and last participating entries; the length is computed from
            // their addresses and the last entry's size.
            int idx_lastblockelem = 0;
            int idx_firstblockelem = 0;
            bool isContiguous = false;
            // Counts loop steps where the previous or the current entry is writable, or every step
            // in write-and-read mode; a block needs at least one.
            int elem_update=0;

            if (presetListArr != null )
            {
                if (presetListPtr > 1)
                {
                    // In write-only mode the block starts at the first writable entry.
                    while (rbPresetWr.Checked && (lasti < presetListPtr - 1) && !presetListArr[lasti].isWritable)
                        lasti++;
                    idx_firstblockelem = idx_lastblockelem = lasti;
                    // Each entry is compared with lasti, the previous participating entry. Entries
                    // passed over by the skip above are all non-writable, so they fail the
                    // write-only test here.
                    for (i = 1; i < presetListPtr; i++)
                    {
                        if (presetListArr[lasti].isWritable || presetListArr[i].isWritable || rbPresetWrRd.Checked)
                        {
                            elem_update++;
                        }
                        if(rbPresetWr.Checked && presetListArr[lasti].isWritable && presetListArr[i].isWritable 
                            || rbPresetWrRd.Checked)
                        {
                            // Any gap after the end of the previous entry breaks the block.
                            // Example: addr 100 with size 2 must be followed by addr 102.
                            if (presetListArr[lasti].sunsVarAccessData.addr + presetListArr[lasti].sunsVarAccessData.size < presetListArr[i].sunsVarAccessData.addr)
                            {
                                // Only a start address beyond the previous entry's end is counted.
                                // An entry that starts at or before that end does not break the
                                // block.
                                count_notblockstart++;

                            }
                            // Only participating entries move lasti, so in write-only mode the gap
                            // test spans any non-writable entry in between. Example: writable at
                            // 100 with size 2, read-only at 102, writable at 103; since 100 + 2 <
                            // 103, this counts as a gap.
                            lasti = i;
                            idx_lastblockelem = i;
                        }
                    }


                    // The length runs from the first participating entry's address to the end of the
                    // last one. Example: first at 100, last at 110 with size 2 gives
                    // 110 - 100 + 2 = 12.
                    presetBlockLength = presetListArr[idx_lastblockelem].sunsVarAccessData.addr -
                        presetListArr[idx_firstblockelem].sunsVarAccessData.addr + presetListArr[idx_lastblockelem].sunsVarAccessData.size;

                    // A block needs no gaps, at least one counted step and a length above one
                    // register.
                    if (count_notblockstart == 0 && elem_update >0  && presetBlockLength >1)
                    {
                        isContiguous = true;
                        presetBlockStartAddr = presetListArr[idx_firstblockelem].sunsVarAccessData.addr;

                    }
                    else
                    {
                        presetBlockStartAddr = 0;
                        presetBlockLength = 0;
                    }
                }
            }
            return isContiguous;
        }
        /// <summary>
        /// Builds presetRegisterBlock from the New value column (cell 4 of dgvFixblock) of each
        /// participating entry, using the same participation rule as presetListIsBlock so that the
        /// block lines up with presetBlockStartAddr. Each value is converted with
        /// getRegArrFromSunsVal, using the type, scale factor and size stored on the entry, and the
        /// registers are appended in list order. It returns true when at least one register was
        /// produced, and otherwise leaves an empty block. Lists with fewer than two entries leave
        /// presetRegisterBlock unchanged.
        /// </summary>
        private bool presetListCreateBlock()
        {
            int i;
            int j;
            bool returnVal = false;
            List<UInt32> regList = new List<UInt32>();

            if (presetListArr != null)
            {
                if (presetListPtr > 1)
                {
                    //Copy register elements starting with first element in the preset list
                    for (i = 0; i < presetListPtr; i++)
                    {
                        if (rbPresetWr.Checked && presetListArr[i].isWritable || rbPresetWrRd.Checked)
                        {
                            // readPresetData adds one row per non-null entry, so row i belongs to
                            // entry i while no null slot lies before it. That method seeds cell 4
                            // on its first read.
                            DataGridViewRow dgvRow = dgvFixblock.Rows[i];
                            UInt32[] uintArr = getRegArrFromSunsVal(
                                dgvRow.Cells[4].Value.ToString(),
                                presetListArr[i].sunsVarAccessData.type,
                                presetListArr[i].sunsVarAccessData.sfValue,
                                presetListArr[i].sunsVarAccessData.size
                            );

                            // Multi-register types add several registers here, so the block keeps
                            // the entries' register layout in order.
                            for (j = 0; j < uintArr.Length; j++)
                            {
                                regList.Add(uintArr[j]);
                            }
                        }
                    }
                    if (regList.Count > 0)
                    {
                        presetRegisterBlock = regList.ToArray();
                        returnVal = true;
                    }
                    else
                    {
                        presetRegisterBlock = new uint[0]; // an empty array
                    }
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Preset mode is entered only when the box is checked and the Modbus client is connected.
        /// Any other state, including checked while disconnected, runs the else branch. That branch
        /// restores the address view, leaves preset view mode, stops and clears CSV logging if it
        /// was on, and hides block writing. Both branches clear the model display only when the
        /// preset has entries, and both end by moving the interval line and selecting
        /// write-and-read mode.
        /// </summary>
        void CbPresetCheckedChanged(object sender, EventArgs e) 
        {
            if (cbPreset.Checked && modbusClient.Connected) 
			{
                gbAddr.Visible = false;
                
                gbPreset.Visible = true;
                // The not-implemented and scale-factor display options are unchecked and locked
                // while the preset is shown.
                cbShowNiValues.Checked = false;
                cbShowNiValues.Enabled = false;
                cbShowScalefact.Checked = false;
                cbShowScalefact.Enabled = false;

                cbCSVLogging.Enabled = false;

                //hide address-option to form high-frequent integration-path to preset.
                //only reading selected presets continuously can be effective in the future, not by addresses
                gbAddr.Visible = false;

                //make read out data writable to monitor write requests
                dgvFixblock.ReadOnly = false;



                if (presetListPtr > 0)
                {   
                    clearModelDataDisplay();
                }
			}
			else
			{
				gbAddr.Visible = true;
				
				gbPreset.Visible = false;
                cbShowNiValues.Enabled = true;
                cbShowScalefact.Enabled = true;
                cbCSVLogging.Enabled = true;

                // Leaving preset mode also turns off preset selection mode and unlocks the model
                // list that BtnPresetShowClick locked.
                cbPresetSelMode.Checked = false;
                cmbModelList.Enabled = true;

                lblPresetView.Visible = false;
                presetViewModeActive = false;

                gbAddr.Visible = true;

                //clear model data display
                if (presetListPtr > 0)
                {
                    clearModelDataDisplay();
                }

                // BtnPresetShowClick moves the logging group to (679, 423); this puts it back at
                // its position outside preset view.
                gbCSVLogging.Location = new Point(693, 61);

                //Set preset view to read only mode to avoid inconsistency between SunSpec Viewer 
                //and disappeared preset editor
                dgvFixblock.ReadOnly = true;

                dgvFixblock.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgvFixblock.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

                btnPresetShow.Enabled = false;

                //show/logging data of monitored models 
                if (cbCSVLogging.Checked)
                {
                    // Logging is stopped and its list cleared before the checkbox is unchecked.
                    csvStoppLogging();
                    csvClearList();
                    cbCSVLogging.Checked = false;
                }

                //Do not show preset write option
                gbPresetBlockWrite.Visible = false;
                gbWrVal.Visible = true;
                // Block write state is reset so a later preset view starts without a stale block
                // description.
                tbPresetWrBlock.Text = "";
                btnPresetWrBlock.Enabled = false;
                presetOnlyOneModel = false;
                presetOnlyOneModelDid = 0;
            }
            // Interval Line needs update
            changeYPosGbCyklInterv();

            //select write and read anyway
            rbPresetWrRd.Checked = true;
		}

        /// <summary>
        /// Appends one entry at presetListPtr and mirrors it in dgvPreset as DID, name and, for any
        /// fieldTyp other than 0, the block index in brackets, for example "[3]". Entries are
        /// accepted only while presetListPtr is below presetListMaxLen - 1; for example, with
        /// presetListMaxLen 10 at most 9 entries are kept and further calls do nothing. dIdStr is
        /// parsed with Convert.ToUInt32.
        /// </summary>
        private void presetListAddEntry(string dIdStr, string sName, int fieldTyp, uint blockI, bool isWr)
        {
            string[] row = new string[3];
            if (presetListPtr < presetListMaxLen - 1)
            {
                presetListArr[presetListPtr] = new PresetListType(
                    Convert.ToUInt32(dIdStr), sName, fieldTyp, blockI, isWr);
                row[0] = dIdStr;
                row[1] = sName;
                if (fieldTyp == 0) //Model field type
                {
                    row[2] = "";
                }
                else
                {
                    row[2] = "[" + blockI.ToString() + "]";

                }
                dgvPreset.Rows.Add(row);

                // The count moves only after the array slot and the grid row are both filled, so
                // the two stay index-aligned.
                presetListPtr++;
                tbPresetNumElem.Text = presetListPtr.ToString();
                btnPresetClearList.Enabled = true;
                btnPresetSave.Enabled = true;
                btnPresetPrepare.Enabled = true;
                // Show stays disabled because the new entry has no resolved access data until
                // prepare runs again.
                btnPresetShow.Enabled = false;
                presetOnlyOneModel = false;
                presetOnlyOneModelDid = 0; ;
            }
        }
        /// <summary>
        /// Empties the preset. It sets the count to 0, sets all array slots to null, removes the
        /// grid rows and the name, resets the title, turns selection mode off and disables the list
        /// buttons, then clears the model display.
        /// </summary>
        private void presetListClear()
        {
            presetListPtr = 0;
            tbPresetNumElem.Text = presetListPtr.ToString();
            // Clearing the whole array, not just the used part, lets later null checks skip every
            // unused slot.
            Array.Clear(presetListArr, 0, presetListArr.Length);
            btnPresetClearList.Enabled = false;
            cbPresetSelMode.Checked = false;
            lblPresetSelModeActive.Visible = false;
            btnPresetSave.Enabled = false;
            btnPresetPrepare.Enabled = false;
            btnPresetShow.Enabled = false;
            tbPresetMessage.Text = "";
            dgvPreset.Rows.Clear();
            presetListName = "";
            gbPreset.Text = "Preset";
            clearModelDataDisplay();
        }
		void BtnPresetClearListClick(object sender, EventArgs e) 
		{
            presetListClear();
        }
        /// <summary>
        /// Preset selection mode and CSV select mode exclude each other: while preset selection is
        /// on, the CSV select checkbox is disabled.
        /// </summary>
        void CbPresetSelModeCheckedChanged(object sender, EventArgs e)
        {
            if (cbPresetSelMode.Checked)
            {
                lblPresetSelModeActive.Visible = true;
                cbCSVSelectMode.Enabled = false;
            }
            else 
            {
                lblPresetSelModeActive.Visible = false;
                cbCSVSelectMode.Enabled = true;
            }
        }
        /// <summary>
        /// Adds every field of the currently read model, but only when model data has been read
        /// (modelDataReadStatus 1) and preset view is not shown. Each field goes through
        /// presetListAddEntry, so the capacity limit applies.
        /// </summary>
        void BtnPresetAddModelClick(object sender, EventArgs e)
        {
            if (!lblPresetView.Visible && modelDataReadStatus == 1)
            {
                for (int i = 0; i < modelAllDataCurrMod.Length; i++)
                {
                    // presetListAddEntry clears presetOnlyOneModel on each call; the block below
                    // runs after all the adds.
                    presetListAddEntry(modelAllDataCurrMod[i].modelDID.ToString(),
                       modelAllDataCurrMod[i].sunsName, modelAllDataCurrMod[i].fieldType,
                       modelAllDataCurrMod[i].blockIndex, modelAllDataCurrMod[i].isWritable);
                }
            }
            // This toggles on every click, whether or not entries were added above; it is set
            // only while model data with at least one entry was read.
            if (!presetOnlyOneModel && (modelAllDataCurrMod != null) && (modelAllDataCurrMod.Length > 0))
            {
                presetOnlyOneModel = true;
                presetOnlyOneModelDid = modelAllDataCurrMod[0].modelDID;
            }
            else
            {
                presetOnlyOneModel = false;
                presetOnlyOneModelDid = 0;
            }
        }
        /// <summary>
        /// Loads a preset file. The grid is cleared and presetListPtr is reset to 0, but the array
        /// itself is not cleared, so loaded entries overwrite the old slots from the start. If the
        /// dialog is cancelled the list stays as it was, but the message, the show button and the
        /// model display are reset in either case.
        /// </summary>
        void BtnPresetLoadClick(object sender, EventArgs e)
        {
            string tmpStr;
            string[] strArr;

            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = appDataPath;
            openFileDialog1.FileName = "SunSpecPreset.pDat";
            openFileDialog1.Filter = "Preset data|*.pDat";
            openFileDialog1.Title = "Load a preset file";
            DialogResult dlgResult = openFileDialog1.ShowDialog();

            if (dlgResult == DialogResult.OK && openFileDialog1.FileName != "")
            {
                dgvPreset.Rows.Clear();
                // Lines are read one at a time until ReadLine returns null at the end of the file.
                StreamReader sr = new StreamReader(openFileDialog1.FileName);
                presetListPtr = 0;
                while ((tmpStr = sr.ReadLine()) != null)
                {
                    strArr = tmpStr.Split(';');
                    // Only lines with exactly five ';'-separated fields, the third and fourth
                    // numbers, are loaded (id;name;fieldType;blockIndex;writable); other lines
                    // are skipped.
                    int fieldType;
                    uint blockIndex;
                    if ((strArr.Length == 5) && int.TryParse(strArr[2], out fieldType) && uint.TryParse(strArr[3], out blockIndex))
                    {
                        // Any fifth field other than "0" marks the entry writable, for example
                        // "1". The first field is converted to a number inside presetListAddEntry,
                        // not here.
                        presetListAddEntry(strArr[0], strArr[1], fieldType,
                            blockIndex, strArr[4] == "0" ? false : true);
                    }
             
                }
                sr.Close();
                // Only the file name without its folder becomes the preset name shown in the group
                // title.
                presetListName = Path.GetFileName(openFileDialog1.FileName);
                gbPreset.Text = "Preset: " + presetListName;
            }
            tbPresetMessage.Text = "";
            btnPresetShow.Enabled = false;
            clearModelDataDisplay();
        }
        /// <summary>
        /// Writes one line per non-null entry in list order as DID;name;fieldType;blockIndex;1 or
        /// 0, the layout BtnPresetLoadClick reads back. Cancelling the dialog writes nothing and
        /// leaves the preset name unchanged.
        /// </summary>
        void BtnPresetSaveClick(object sender, EventArgs e)
        {
            int i;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.InitialDirectory = appDataPath;
            saveFileDialog1.FileName = "SunSpecPreset.pDat";
            saveFileDialog1.Filter = "Preset data|*.pDat";
            saveFileDialog1.Title = "Save a preset file";
            DialogResult dlgResult = saveFileDialog1.ShowDialog();

            if (dlgResult == DialogResult.OK && saveFileDialog1.FileName != "")
            {
                StreamWriter sw = File.CreateText(saveFileDialog1.FileName);

                for (i = 0; i < presetListPtr; i++)
                {
                    if (presetListArr[i] != null)
                    {
                        sw.WriteLine(presetListArr[i].modelDID + ";" +
                            presetListArr[i].sunsName + ";" +
                            presetListArr[i].fieldType + ";" +
                            presetListArr[i].blockIndex + ";" +
                            (presetListArr[i].isWritable ? "1" : "0"));
                    }
                }
                sw.Close();
                presetListName = Path.GetFileName(saveFileDialog1.FileName);
                gbPreset.Text = "Preset: " + presetListName;
            }

        }
        /// <summary>
        /// Resolves each entry against the current device model data. getSunsVarAccessData fills
        /// the entry's sunsVarAccessData in place and returns 0 when the variable is found.
        /// readPresetData and presetListCreateBlock later take address, size, type, units and scale
        /// factor address from that structure. Show is enabled only when at least one entry
        /// resolves.
        /// </summary>
        void BtnPresetPrepareClick(object sender, EventArgs e)
        {
            int i;
            bool presetFail = false;
            int pSuccess = 0;
            for (i = 0; i < presetListPtr; i++)
            {
                if (presetListArr[i] != null)
                {
                    if (getSunsVarAccessData(presetListArr[i].modelDID, presetListArr[i].sunsName, presetListArr[i].fieldType, presetListArr[i].blockIndex,
                        ref presetListArr[i].sunsVarAccessData) == 0)
                    {
                        pSuccess++;
                    }
                    else
                    {
                        presetFail = true;
                    }
                }
            }
            if (presetFail)
            {
                // Example: 4 entries with 3 found gives "Only 3 preset values of 4 found in
                // current device model data". Null slots count in presetListPtr but never in
                // pSuccess.
                tbPresetMessage.Text = "Only " + pSuccess + " preset values of " + presetListPtr + " found in current device model data";
            }
            else
            {
                tbPresetMessage.Text = "All " + presetListPtr + " preset values found in current device model data";
            }
            if (pSuccess > 0)
            {
                btnPresetShow.Enabled = true;
            }
        }
        /// <summary>
        /// Switches to preset view. It clears the display, locks the model list, sets
        /// presetViewModeActive, stops and clears CSV logging, cancels any pending cyclic repeat
        /// and sets mdIdxFound to -1 to mark no model index, then hands over to btnReadStartClick.
        /// </summary>
        void BtnPresetShowClick(object sender, EventArgs e)
        {
            //Clear whole monitor display
            clearModelDataDisplay();
            
            cmbModelList.Enabled = false;
            lblPresetView.Visible = true;
            presetViewModeActive = true;

            //show/logging data of monitored models 
            csvStoppLogging();
            csvClearList();

            cyclicRepeatingRequested = false;
            btnReadStop.Enabled = false;
            mdIdxFound = -1; //Set invalid index

            tbxSunS.Visible = false;
            tbModelHeadline.Visible = true;
            dgvFixblock.Visible = true;
            tbRepeatblock.Visible = false;
            dgvRepeatblock.Visible = false;
            // This is the logging group's position in preset view; CbPresetCheckedChanged restores
            // the other one.
            gbCSVLogging.Location = new Point(679, 423);
            cbCSVLogging.Enabled = true;

            btnReadStartClick(sender, e);
        }

        /// <summary>
        /// Reads every resolved entry from the device into dgvFixblock, driven by presetReadStatus.
        /// Status 0 builds the table, 1 is the first read, 2 seeds the New value column and 3 is
        /// every later read. Each entry gets its own ReadRegisters call. A failed value or
        /// scale-factor read sets ConnectionError, which disconnects the device at the end. The
        /// method always returns 0.
        /// </summary>
        private int readPresetData(ModbusClient modbusClient, bool showHex)
        {
            const int colVal = 1;
            int i;
            int j, regIdx;
            int nCells = 5;
            string[] row = new string[nCells];
            UInt32 uVal, regCount;
            UInt32[] readData;
            UInt32[] sfReadData;
            string strVal = "";
            bool isNI = false;
            double sf = 1;
            int sfi = 0;
            Int64 accVal = 0;
            DataGridViewButtonColumn buttonColumn;
            DataGridViewTextBoxColumn textBoxColumnValue;
            bool createFixblockTables = false;
            bool ConnectionError = false;
            DataGridViewRow dgvRow;
            List<UInt32> presetRegBlockTmp = new List<UInt32>();

            // Only the first three columns are set here; the New value column gets its own size
            // mode when inserted.
            dgvFixblock.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvFixblock.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgvFixblock.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            if (presetReadStatus == 0)
            {
                dgvFixblock.Rows.Clear();

                if (presetListName != "")
                {
                    tbModelHeadline.Text = "SunSpec variables preset list: " + presetListName;
                }
                else
                {
                    tbModelHeadline.Text = "SunSpec variables preset list";
                }
                
                // The Write button and New value columns are inserted only when the grid has
                // exactly three columns, and only then does the status become 1. A call with
                // status 0 and the columns already present rebuilds the rows but skips the read
                // section below.
                if (dgvFixblock.Columns.Count == 3)
                {
                    //Insert ButtonColumn
                    buttonColumn = new DataGridViewDisableButtonColumn();
                    buttonColumn.HeaderText = "Write";
                    buttonColumn.Text = "Write";
                    buttonColumn.UseColumnTextForButtonValue = true;
                    buttonColumn.Name = "Buttons";
                    dgvFixblock.Columns.Insert(3, buttonColumn);

                    //Insert TextBoxColumn
                    textBoxColumnValue = new DataGridViewTextBoxColumn();
                    DataGridViewTextBoxCell cellTxt = new DataGridViewTextBoxCell();
                    // The template cell is editable, so the New value cells of rows added later
                    // can be edited unless marked otherwise.
                    cellTxt.Value = "test";
                    cellTxt.ReadOnly = false;

                    textBoxColumnValue.CellTemplate = cellTxt;

                    textBoxColumnValue.Name = "ColumnValue";
                    textBoxColumnValue.HeaderText = "New value";
                    textBoxColumnValue.Visible = true;
                    textBoxColumnValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    textBoxColumnValue.Width = 100;
                    textBoxColumnValue.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    textBoxColumnValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dgvFixblock.Columns.Insert(4, textBoxColumnValue);

                    presetReadStatus = 1;
                }
                // One row per non-null entry. An array field named X with block index 2 is shown
                // as "X[2]". The value stays blank until read, and units come from the access
                // data.
                for (i = 0; i < presetListPtr; i++)
                {
                    if (presetListArr[i] != null)
                    {
                        if (presetListArr[i].fieldType == 0) //Modelfield
                        {
                            row[0] = presetListArr[i].sunsName;
                        }
                        else
                        {
                            row[0] = presetListArr[i].sunsName + "[" + presetListArr[i].blockIndex.ToString() + "]";
                        }
                        row[1] = "";
                        row[2] = presetListArr[i].sunsVarAccessData.units;

                        dgvFixblock.Rows.Add(row);
                    }
                }
                // The name, value and units columns are locked; only the New value column stays
                // editable by the user.
                dgvFixblock.Columns[0].ReadOnly = true;
                dgvFixblock.Columns[1].ReadOnly = true;
                dgvFixblock.Columns[2].ReadOnly = true;

                createFixblockTables = true;
            }

            // The stopwatch covers all register and scale-factor reads of this call.
            stopW.Reset();
            stopW.Start();
            if (presetReadStatus == 1 || presetReadStatus == 3)
            {
                for (i = 0; i < presetListPtr; i++)
                {
                    // sf is reset for each entry, so types without a scale factor store 1 on the
                    // entry further below.
                    sf = 1;
                    if (presetListArr[i] != null)
                    {
                        strVal = "";
                        uVal = presetListArr[i].sunsVarAccessData.addr;
                        regCount = presetListArr[i].sunsVarAccessData.size;
                        // ReadRegisters returns an empty array on failure; the value then stays
                        // "0x????" and the failure is reported after the loop.
                        readData = ReadRegisters(uVal, regCount);
                        // Every returned register is appended in list order to presetRegBlockTmp,
                        // which feeds the hex view.
                        for (j = 0; j < readData.Length; j++)
                        {
                            presetRegBlockTmp.Add( readData[j]);
                        }

                        if (readData.Length > 0)
                        {
                            // Raw hex is shown by default: the registers are joined without
                            // separator or padding, so {0x12, 0xAB} gives "0x120xab". Handled
                            // types replace it below.
                            for (regIdx = 0; regIdx < regCount; regIdx++)
                            {
                                strVal += "0x" + Convert.ToString(readData[regIdx], 16);
                            }
                        }
                        else
                        {
                            strVal = "0x????";
                            ConnectionError = true;
                        }

                        dgvRow = dgvFixblock.Rows[i];

                        // readRegData is shared and passed by ref to getDisplayStringofValue, so
                        // size, type and units must be set before each entry is formatted.
                        readRegData.size = regCount;
                        readRegData.type = presetListArr[i].sunsVarAccessData.type;
                        readRegData.units = presetListArr[i].sunsVarAccessData.units;

                        switch (presetListArr[i].sunsVarAccessData.type)
                        {
                            //In case of Scalefactor output must absolutely NOT be scaled
                            case "sunssf":
                                if (readData.Length == 0)
                                    break;
                                //Value not implemented
                                uVal = readData[0] & 0xFFFF;
                                // The register value 0x8000 marks a scale factor as not
                                // implemented. Any other value is taken as signed 16-bit, so
                                // 0xFFFE gives -2.
                                if (uVal == 0x8000)
                                {
                                    strVal = "n.i.";
                                    isNI = true;
                                }
                                else 
                                {
                                    int strValInt = (Int16)(uVal);
                                    strVal = Convert.ToString(strValInt);
                                    isNI = false;
                                }
                                break;
                            case "string":
                                isNI = isNotImplemented(readData, presetListArr[i].sunsVarAccessData.type);
                                strVal = getDisplayStringofValue(readData, isNI, ref readRegData);
                                break;
                            case "pad":
                            case "int16":
                            case "int32":
                            case "uint16":
                            case "uint32":
                            case "float32":
                            case "count":
                                // A nonzero sfAddr points to the scale-factor register, which is
                                // read on its own. Address 0 means there is no factor and 1 is
                                // used.
                                if (presetListArr[i].sunsVarAccessData.sfAddr != 0)
                                {
                                    sfReadData = ReadRegisters(presetListArr[i].sunsVarAccessData.sfAddr, 1);
                                    if (sfReadData.Length > 0 )
                                    {
                                        sf = getScaleFactor(sfReadData[0], "Scalefactor in preset", 0, ref sfi);
                                    }
                                    else 
                                    {
                                        sf = 1;
                                        sfi = 0;
                                        ConnectionError = true;
                                    }
                                }
                                else
                                {
                                    sf = 1;
                                    sfi = 0;
                                }
                                readRegData.sfValue = sf;

                                // With an empty read the value keeps "0x????", but the factor
                                // found above is still stored on the entry.
                                if (readData.Length > 0)
                                {
                                    isNI = isNotImplemented(readData, readRegData.type);
                                    strVal = getDisplayStringofValue(readData, isNI, ref readRegData);
                                    if (isNI)
                                    {
                                        dgvRow.Cells[colVal].Value = "";
                                    }
                                }
                                break;
                            case "acc32":
                            case "acc64":
                                // Accumulators need their registers to be present, so an empty
                                // read keeps the "0x????" text and skips scaling.
                                if (readData.Length == 0)
                                    break;
                                if (presetListArr[i].sunsVarAccessData.sfAddr != 0)
                                {
                                    sfReadData = ReadRegisters(presetListArr[i].sunsVarAccessData.sfAddr, 1);
                                    if (sfReadData.Length > 0)
                                    {
                                        sf = getScaleFactor(sfReadData[0], "Scalefactor in preset", 0, ref sfi);
                                    }
                                    else
                                    {
                                        sf = 1;
                                        sfi = 0;
                                        ConnectionError = true;
                                    }
                                }
                                else
                                {
                                    sf = 1;
                                    sfi = 0;
                                }
                                readRegData.sfValue = sf;
                                // acc32 is built from the first two registers and acc64 from the
                                // first four, taken from the read of the entry's size.
                                if (presetListArr[i].sunsVarAccessData.type == "acc32")
                                {
                                    accVal = getACC32from2Registers(readData[0], readData[1]);
                                }
                                else
                                {
                                    accVal = getACC64from4Registers(readData[0], readData[1], readData[2], readData[3]);
                                }
                                // Example: an accumulator of 12345 with a factor of 0.1 is shown
                                // as "1234.5".
                                strVal = System.Convert.ToString(accVal * sf);
                                break;
                            case "enum16":
                            case "enum32":
                                // Enums and bitfields are never scaled; the factor is forced to 1
                                // before formatting.
                                readRegData.sfValue = 1;
                                isNI = isNotImplemented(readData, readRegData.type);
                                strVal = getDisplayStringofValue(readData, isNI, ref readRegData);
                                if (isNI)
                                {
                                    strVal = "n.i.";
                                    dgvRow.Cells[colVal].Value = "";
                                }
                                break;
                            case "bitfield16":
                            case "bitfield32":
                                readRegData.sfValue = 1;
                                isNI = isNotImplemented(readData, readRegData.type);
                                strVal = getDisplayStringofValue(readData, isNI, ref readRegData);
                                break;
                            default:
                                break;
                        }
                        // The factor used for display is kept on the entry, so
                        // presetListCreateBlock converts edited values back with the same scale.
                        presetListArr[i].sunsVarAccessData.sfValue = sf;
                        dgvRow.Cells[colVal].Value = strVal;
                    }
                }
                // When hex view is on, presetRegisterBlock is replaced by the registers read in
                // this pass. They are shown with presetBlockStartAddr from the last block check as
                // their start.
                if (showHex)
                {
                    if (cbViewHex.Checked)
                    {
                        presetRegisterBlock = presetRegBlockTmp.ToArray();
                        FormHexView formHexView = new FormHexView();
                        formHexView.WriteHex("Read preset data", presetRegisterBlock, presetRegisterBlock.Length, presetBlockStartAddr);
                        formHexView.Show();
                    }
                }
                // Status 1 becomes 2 after the first read, so the seeding loop below acts on that
                // pass only.
                if (presetReadStatus == 1) //interrupted
                {
                    presetReadStatus = 2;
                }
                // Seeding: an empty New value cell of a participating entry receives the shown
                // value, with "n.i." becoming 0. Cells that already hold a value are kept.
                // Non-participating entries get "-", a read-only cell and a disabled Write button.
                for (i = 0; i < presetListPtr; i++)
                {
                    dgvRow = dgvFixblock.Rows[i];
                    strVal = dgvRow.Cells[colVal].Value.ToString();
                    if (presetReadStatus == 2) //interrupted
                    {
                        if (presetListArr[i].isWritable || rbPresetWrRd.Checked)
                        {
                            if (dgvRow.Cells[4].Value == null) //initialize once only for pause mode
                            {
                                if (strVal == "n.i.")
                                {
                                    dgvRow.Cells[4].Value = 0;
                                }
                                else
                                {
                                    dgvRow.Cells[4].Value = strVal;
                                }
                            }
                        }
                        else
                        {
                            dgvRow.Cells[4].Value = "-";
                            dgvRow.Cells[4].ReadOnly = true;
                            DataGridViewDisableButtonCell bttn = (DataGridViewDisableButtonCell)dgvFixblock.Rows[i].Cells["Buttons"];
                            bttn.Enabled = false;
                        }
                    }
                }
                // From status 3 on, later calls read values again without touching the New value
                // column.
                if (presetReadStatus == 2)
                {
                    presetReadStatus = 3;
                }

            }

            // CSV saving and table marking run on every call, even when the read section was
            // skipped.
            csvSaveData();
            csvUpdateTableMarking();
            // Block sizes are updated only on the call that built the table rows.
            if (createFixblockTables)
            {
                updateBlockSizes(true);
            }

            stopW.Stop();
            TimeSpan stopTime = stopW.Elapsed;
            tbxTime.Text = String.Format("{0}h {1}m {2}s {3}ms",
                stopTime.Hours, stopTime.Minutes, stopTime.Seconds, stopTime.Milliseconds);
            // A pending cyclic request is consumed here: the flag is cleared and the stop button
            // enabled.
            if (cyclicRepeatingRequested)
            {
                cyclicRepeatingRequested = false;
                btnReadStop.Enabled = true;
            }
            //Show preset write option
            if (cbPreset.Checked && lblPresetView.Visible && !cbReadCyclic.Checked)
            {
                // The block write group appears only in preset view outside cyclic reading.
                // presetListIsBlock then decides whether the write button is enabled and what the
                // text box says.
                gbPresetBlockWrite.Visible = true;
                gbWrVal.Visible = false;
                if (!cbReadCyclic.Checked)
                {
                    rbPresetWr.Enabled = true; //make only allow write mode after read
                    rbPresetWrRd.Enabled = true;
                }

                if (presetListIsBlock())
                {
                    tbPresetWrBlock.Text = "Start-Addr: " +presetBlockStartAddr + "\nLength: " + presetBlockLength;
                    btnPresetWrBlock.Enabled = true;
                }
                else
                {
                    tbPresetWrBlock.Text = "Preset is not a contiguous block";
                    btnPresetWrBlock.Enabled = false;
                }
            }
            // A failed read disconnects the device, marks the error field yellow and beeps if the
            // alarm tone is enabled.
            if (ConnectionError)
            {
                disconnectDevice();
                tbErr.Text = "Connection broken -> device disconnected";
                tbErr.BackColor = Color.Yellow;
                if (cbErrAlarmTone.Checked)
                {
                    System.Media.SystemSounds.Beep.Play();
                }
            }
            // The wait state ends once the first read has finished and the status has reached 3.
            if (presetReadStatus == 3)
            {
                waitMode(false);
            }
            return 0;
        }
        /// <summary>
        /// Switching between write-only and write-and-read changes which entries take part. The
        /// values are read again without hex view and the block is rechecked.
        /// </summary>
        void RbPresetWrModeCheckedChanged(object sender, EventArgs e)
        {
            if (cbPreset.Checked && lblPresetView.Visible)
            {
                clearModelDataDisplay();
                readPresetData(modbusClient, false); //just read
                if (presetListIsBlock())
                {
                    tbPresetWrBlock.Text = "Start-Addr: " +presetBlockStartAddr + "\nLength: " + presetBlockLength;
                    btnPresetWrBlock.Enabled = true;
                }
                else
                {
                    tbPresetWrBlock.Text = "Preset is not a contiguous block";
                    btnPresetWrBlock.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Rebuilds presetRegisterBlock from the New value column and writes it to the device
        /// starting at presetBlockStartAddr, the start found by presetListIsBlock. The button is
        /// enabled only after that check succeeds. The block is sent in chunks of at most 120
        /// registers, each at the address following the previous chunk.
        /// </summary>
        void BtnPresetWrBlockClick(object sender, EventArgs e)
        {
            int i;
            int retVal = 0;
            uint actAddr;
            uint actLen;
            uint[] writeData;
            uint j;
            waitMode(true);
            presetListCreateBlock();
            // Example: 250 registers give actLen 2 full chunks and j 10 remaining registers.
            actLen = (uint)(presetRegisterBlock.Length / 120); //120 => Maximum Modbus length of written range
            j = (uint)presetRegisterBlock.Length - (actLen * 120);

            uint addOf = 0;
            actAddr = presetBlockStartAddr;

            stopW.Reset();
            stopW.Start();

            // The extra pass writes the remainder. When the length is an exact multiple of 120,
            // there is none and nothing more is sent.
            actLen++; //add one to complete last block
            // Continuing the example, three passes write 120 registers at the start, 120 at start
            // + 120 and 10 at start + 240.
            for (i = 0; i < actLen; i++)
            {
                if (i == actLen - 1) //last block with remaining registers
                {
                    writeData = new uint[(int)j];
                    Array.Copy(presetRegisterBlock, (int)addOf, writeData, 0, (int)j);
                    if (j > 0)
                        retVal += modbusClient.WriteMultipleRegisters(actAddr, writeData);
                }
                else
                {
                    writeData = new uint[120];
                    Array.Copy(presetRegisterBlock, (int)addOf, writeData, 0, 120);
                    retVal += modbusClient.WriteMultipleRegisters(actAddr, writeData);
                    // The device address and the offset into the block advance together, so each
                    // chunk lands on the registers it came from.
                    actAddr += 120;
                    addOf += 120;
                }
            }
            stopW.Stop();
            TimeSpan stopTime = stopW.Elapsed;
            tbxTime.Text = String.Format("{0}h {1}m {2}s {3}ms",
                stopTime.Hours, stopTime.Minutes, stopTime.Seconds, stopTime.Milliseconds);
            // The hex view shows the block that was just sent, not a read-back from the device.
            if (cbViewHex.Checked)
            {
                FormHexView formHexView = new FormHexView();
                formHexView.WriteHex("Write preset block", presetRegisterBlock, presetRegisterBlock.Length, presetBlockStartAddr);
                formHexView.Show();
            }
            waitMode(false);
        }
        /// <summary>
        /// Reads with function code 3 (holding registers) when rbFC3 is checked, otherwise with
        /// function code 4 (input registers). Any exception gives an empty array and a message in
        /// tbErr, and callers treat an empty array as a failed read.
        /// </summary>
        private UInt32[] ReadRegisters(UInt32 startingAddress, UInt32 quantity)
        {
            UInt32[] data;
            try
            {
                if (rbFC3.Checked)
                    data = modbusClient.ReadHoldingRegisters(startingAddress, quantity);
                else
                    data = modbusClient.ReadInputRegisters(startingAddress, quantity);
            }
            catch 
            {
                data = new uint[0];
                tbErr.Text = "Command not supported by the Modbus Master!!!";
            }
            return data;
        }
        /// <summary>
        /// Lists every field in modelData that has both rwFlags set and belongs to a model the
        /// device supports, as DID and label pairs. The walk stops at the end of the array, at the
        /// first null slot or at DID 0. Array fields are repeated once per block, named label[0],
        /// label[1] and so on.
        /// </summary>
        private WriteRegListType[] getWriteValList()
        {
            UInt32 i = 0;
            UInt32 modLen = 0;
            UInt32[] modData;
            UInt32 ind = 0;
            List<WriteRegListType> writeRegList = new List<WriteRegListType>();
            while (i < modelData.Length && modelData[i] != null && modelData[i].modelDID > 0)
            {
                if (modelData[i].rwFlags[0] && modelData[i].rwFlags[1] && isDIDsuppByDevice(modelData[i].modelDID))
                {
                    if (modelData[i].fieldType == 0) //model Field
                    {
                        writeRegList.Add(new WriteRegListType(modelData[i].modelDID, modelData[i].label));
                    }
                    else //model field array
                    {
                        modData = getModelBlockLenByDID(modelData[i].modelDID);
                        modLen = getDeviceModelLenByDID(modelData[i].modelDID);
                        // The repeat count is the device model length minus the fixed part,
                        // divided by the block length. Example: length 50, fixed part 10 and block
                        // 8 give 5 entries.
                        modLen = (modLen - modData[0]) / modData[1];//get all len of registers without header
                        for (ind = 0; ind < modLen; ind++)
                        {
                            writeRegList.Add(new WriteRegListType(modelData[i].modelDID, modelData[i].label + "[" + ind + "]"));
                        }
                    }
                }
                i++;
            }
            return writeRegList.ToArray();
        }

        /// <summary>
        /// Walks the model chain starting at baseAddr. Each model begins with a two-register header
        /// holding DID and length, and the next two registers hold the version of models from 64000
        /// up. Models the tool supports are checked for length and version, rejected ones are
        /// collected into one message, and accepted ones go into deviceModels. DID 65535 ends the
        /// walk.
        /// </summary>
        private void readDeviceModels()
        {
            UInt32 i = 0;
            UInt32[] res = null;
            UInt32[] res1 = null;
            UInt32 offset;
            UInt32 offset_next = 2, len = 0;
            UInt32 counter = 0;
            UInt32 DID = UInt32.MaxValue;
            UInt32 verModel = 0;
            string[] dgvLineData = new string[4];
            bool modelLenNotCorrect = false;
            string modelLenNotCorrectStr = "";

            // The two registers at baseAddr are converted to a four-character string before the
            // walk starts.
            res = modbusClient.ReadHoldingRegisters(baseAddr, 2);
            string regDataStr = EasyModbus.ModbusClient.ConvertRegistersToString(res, 0, 4,
                EasyModbus.ModbusClient.RegisterOrder.LowHigh);

            offset = 0;
            dataGridView1.Rows.Clear();

            // get	Device	id
            res = modbusClient.ReadHoldingRegisters(baseAddr + offset_next, 2);
            DID = getUINTfromRegister(res[0]);
            //Get device model length
            res1 = modbusClient.ReadHoldingRegisters(baseAddr + offset_next + 2, 2);
            // The loop ends when a header holds 65535 as its DID.
            while (DID != 65535)
            {
                switch (DID)
                {
                    case 0://at this point never happens
                        break;
                    case 65535://never happens because the loop condition excludes it
                        break;
                    default:
                        verModel = getUINTfromRegister(res1[0]);
                        // get	Device	length
                        len = res[1] & 0xFFFF;
                        bool modelRejected = false;
                        // Only DIDs the tool supports are checked. Other models are stored without
                        // checks but are not listed in the grid.
                        if (isDIDsuppByTool(DID))
                        {
                            for (i = 0; i < modelDescription.Length; i++)
                            {
                                if (modelDescription[i].DID == DID)
                                {
                                    uint[] modData = getModelBlockLenByDID(DID);
                                    // A block length of 0 marks a model without repeating blocks;
                                    // its length must equal the fixed part exactly.
                                    if (modData[1] == 0) //is a fixed model block
                                    {
                                        if (modData[0] != len)
                                        {
                                            modelLenNotCorrect = true;
                                            modelLenNotCorrectStr = modelLenNotCorrectStr +
                                                "Length of model " + DID + " is not correct"
                                            + System.Environment.NewLine;
                                            modelRejected = true;
                                        }
                                    }
                                    else
                                    {
                                        // Repeating models are checked only when at least one
                                        // block fits. Example: fixed part 10 and block 8 accept
                                        // length 26 (16 is divisible by 8), reject 27, and do not
                                        // check 12.
                                        if (len >= (modData[0] + modData[1]))
                                        {
                                            if (((len - modData[0]) % modData[1]) != 0)
                                            {
                                                modelLenNotCorrect = true;
                                                modelLenNotCorrectStr = modelLenNotCorrectStr
                                                    + "Length of model " + DID + " is not correct"
                                                + System.Environment.NewLine;
                                                modelRejected = true;
                                            }
                                        }
                                    }
                                }
                            }
                            //Check tool supported version for all DID > 64000

                            if (DID >= 64000)
                            {
                                // A device major version below the one the tool supports rejects
                                // the model; -1 means there is no requirement.
                                int supMajorVer = getModelMajorVersionByDID(DID);
                                if (supMajorVer > -1 && verModel < supMajorVer)
                                {
                                    modelLenNotCorrect = true;
                                    modelLenNotCorrectStr = modelLenNotCorrectStr
                                        + "Obsolete Version of model "
                                    + DID + System.Environment.NewLine;
                                    modelRejected = true;

                                }
                            }
                        }
                        if (!modelRejected)
                        {
                            // offs is relative to baseAddr and addr is absolute; both point at the
                            // model header.
                            deviceModels[counter] = new modelType();
                            deviceModels[counter].offs = offset_next;
                            deviceModels[counter].DID = DID;
                            if (DID >= 64000) //version only valid for customized models
                            {
                                deviceModels[counter].majVers = getUINTfromRegister(res1[0]);
                                deviceModels[counter].minVers = getUINTfromRegister(res1[1]);
                            }

                            deviceModels[counter].addr = baseAddr + offset_next;
                            deviceModels[counter].len = len;

                            if (isDIDsuppByTool(DID))
                            {
                                dgvLineData[0] = DID.ToString();
                                if (DID >= 64000)
                                {
                                    dgvLineData[1] = deviceModels[counter].majVers + "."
                                        + deviceModels[counter].minVers;
                                }
                                else
                                {
                                    dgvLineData[1] = "-";
                                }
                                dgvLineData[2] = deviceModels[counter].addr.ToString();
                                dgvLineData[3] = len.ToString();
                                dataGridView1.Rows.Add(dgvLineData);
                                // Model 1 is read at once through readModelData with index 0.
                                if (deviceModels[counter].DID == 1) //get the model data
                                {
                                    tbxSunS.Visible = false;
                                    readModelData(0, modbusClient, false);
                                }
                            }


                            counter++;
                        }
                        break;
                }
                // The next header follows the model data plus its two header registers. Example:
                // offset 2 with length 66 gives 70.
                offset_next = offset_next + len + 2;
                res = modbusClient.ReadHoldingRegisters(baseAddr + offset_next, 2);
                DID = getUINTfromRegister(res[0]);
                //	prepare	for	next	model	offset
                //	Retreive	next	Device	id
                Thread.Sleep(100);
                if (DID != 65535)
                {
                    res1 = modbusClient.ReadHoldingRegisters(baseAddr + offset_next + 2, 2);
                    Thread.Sleep(100);
                }
            }
            // All length and version errors are shown together in one message after the walk.
            if (modelLenNotCorrect)
            {
                System.Windows.Forms.MessageBox.Show(modelLenNotCorrectStr
                    + Environment.NewLine + "These model(s) will not be added to the list"
                    + Environment.NewLine + "of model(s), supported by the device"
                    , "ERROR", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

		/// <summary>
		/// Converts one value to registers with getRegArrFromSunsVal and writes them at its
		/// address. Strings and bitfields are converted from valString. A nonzero result from
		/// WriteMultipleRegisters is reported as no answer, and any exception is caught and shown
		/// with its message in tbErr.
		/// </summary>
		void writeVal(SunSDataTypeInfoClass sunsValProprtties)
		{
			// Strings and bitfields are written from their text, the numeric types from value.
			string valStr = sunsValProprtties.value.ToString();
			if ((sunsValProprtties.type == "string") || (sunsValProprtties.type == "bitfield16") || (sunsValProprtties.type == "bitfield32"))
				valStr = sunsValProprtties.valString;
			try {
				uint[] regs = getRegArrFromSunsVal(valStr, sunsValProprtties.type, sunsValProprtties.sfValue, sunsValProprtties.size);
				if (modbusClient.WriteMultipleRegisters(sunsValProprtties.addr, regs) != 0)
					tbErr.Text = "Write of " + sunsValProprtties.sunsName + " failed: no answer";
			}
			catch (Exception ex) {
				tbErr.Text = "Write of " + sunsValProprtties.sunsName + " failed: " + ex.Message;
			}
		}

		/// <summary>
		/// Selects model 64202 in the filter, or shows a message and stops if it is missing. It
		/// then writes four limit values from their own input boxes and finally sets the field
		/// found by the prefix EnLimit to 1. In each step the field is selected first, then the
		/// value is set and then btnWrSunSValClick is called, so each write acts on the field
		/// selected just before it.
		/// </summary>
		void Button_UPDATE_LIMITSClick(object sender, EventArgs e)
		{
			int i;
			i = cmbSelSunSModFilter.FindStringExact("64202"); //switch to model 64202 to configure limits of components
			
			if(i >= 0)
			{
				cmbSelSunSModFilter.SelectedIndex = i;
			}
			else
			{
				MessageBox.Show("SunSpec Model 64202 not supported by this device or is an older version");
				return;
			}
			
			//switch to desired setting field and write limits
			cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString("min. discharge voltage");
			tbWrSunSVal.Value = tbWrSunSVal_min_discharge_voltage.Value;
			btnWrSunSValClick(sender, e);
			
			cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString("max. charge voltage");
			tbWrSunSVal.Value = tbWrSunSVal_max_charge_voltage.Value;
			btnWrSunSValClick(sender, e);
			
			cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString("max. discharge current");
			tbWrSunSVal.Value = tbWrSunSVal_max_discharge_current.Value;
			btnWrSunSValClick(sender, e);
			
			cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString("max. charge current");
			tbWrSunSVal.Value = tbWrSunSVal_max_charge_current.Value;
			btnWrSunSValClick(sender, e);
			
			cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString("EnLimit");
			tbWrSunSVal.Value = 1;
			btnWrSunSValClick(sender, e);							
			
		}

		/// <summary>
		/// Selects model 64201 in the filter, or shows a message and stops if it is missing. It
		/// then selects the field starting with "Watchdog", copies the timeout from its input box
		/// and writes it through btnWrSunSValClick.
		/// </summary>
		void button_update_watchdog_Click(object sender, EventArgs e)
		{
			int i;
			i = cmbSelSunSModFilter.FindStringExact("64201");//switch to model 64201 to configure watchdog
			
			if(i >= 0)
			{
				cmbSelSunSModFilter.SelectedIndex = i;
			}
			else
			{
				MessageBox.Show("SunSpec Model 64201 not supported by this device or is an older version");
				return;
			}

			//switch to watchdog field and write watchdog timeout
			cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString("Watchdog");
			tbWrSunSVal.Value = tbWrSunSVal_watchdog.Value;
			btnWrSunSValClick(sender, e);		
		} 
    }
}
