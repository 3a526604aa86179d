/*
 * Reads one model's registers from a Modbus device, decodes them field by field using the
 * modelData table, and shows them in two grids. Fixed-block fields appear as label/value/units
 * rows; repeat-block fields appear as rows with one value column per repeat block. readModelData
 * drives the path: it finds the model's modelData range through modelDescription, reads the
 * registers in packets into one array, builds or refreshes the grid rows, fills the preset list
 * modelAllDataCurrMod and the address arrays, and then calls the CSV helpers. The shared field
 * modelDataReadStatus chooses between building rows and columns from scratch (0) and overwriting
 * existing rows in place (1); clearModelDataDisplay and the display-mode handler set it back to 0.
 * The other methods join 16-bit registers into wider values, look up model metadata by DID, map
 * scale-factor codes to multipliers and read single registers for a list of variable names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;

using System.Xml.Serialization;
using EasyModbus;
using System.Media;

namespace SunSpecClient
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Returns both grids to their base layout so the next read can add rows and columns from
        /// scratch. All rows go, the fixed grid drops back from five columns, and the repeat grid
        /// keeps only three columns. The preset write state is dropped as well, and
        /// modelDataReadStatus ends at 0.
        /// </summary>
        void clearModelDataDisplay()
        {

            uint ix;
            //clear all table fields
            tbModelHeadline.Text = "";
            tbRepeatblock.Text = "";

            dgvFixblock.Rows.Clear();
            //remove additional columns of fixblock
            int count = dgvFixblock.Columns.Count;
            // Index 4 is removed first so that index 3 still points at the same column when it is
            // removed next. A column count other than exactly five leaves the columns untouched.
            if (count == 5) //already repeated block columns in table - 5 = min
            {
                dgvFixblock.Columns.RemoveAt(4);            //units column
                dgvFixblock.Columns.RemoveAt(3);            //value column
            }

            dgvRepeatblock.Rows.Clear();
            //remove additional columns of previously visualized model
            count = dgvRepeatblock.Columns.Count;
            if (count > 3)
            {
                // Extra block columns are inserted from index 2 on, in front of the last base
                // column, so removing whatever sits at index 2 a total of count - 3 times takes
                // all of them away. Example: six columns mean three removals, leaving three.
                for (ix = 0; ix < (count - 3); ix++)
                {
                    dgvRepeatblock.Columns.Remove(dgvRepeatblock.Columns[2]);
                }
            }

            //cleare cumulated repItem length fields
            updateBlockSizes(true);

            tbRepeatblock.Text = "";
            // Clearing the preset text, disabling its button and zeroing presetReadStatus drops
            // the preset state that belonged to the previously shown model.
            tbPresetWrBlock.Text = "";
            btnPresetWrBlock.Enabled = false;
            presetReadStatus = 0;

            //reset model display status: model not allready read
            modelDataReadStatus = 0;
        }
        /// <summary>
        /// Any change of the display mode makes the next readModelData call take the first-read
        /// path, clearing and adding rows and columns instead of overwriting rows built under the
        /// old settings.
        /// </summary>
        private void ShowModelDataModeChanged(object sender, EventArgs e)
        {
            //reset model display status: model not allready read
            modelDataReadStatus = 0;
        }

        /// <summary>
        /// Reads the device model at deviceModels[index], fills both grids, the preset list and the
        /// address arrays, and returns 0, or -1 when modelDescription has no entry for the model's
        /// DID. A Modbus failure on a known model also returns 0, after disconnecting the device.
        /// On a first read (modelDataReadStatus 0) rows and repeat columns are added. Later reads
        /// overwrite the shown rows in place; if the number of shown rows changes, the method sets
        /// the status back to 0 and calls itself once to rebuild. showHex only has an effect
        /// together with the cbViewHex check box.
        /// </summary>
        int readModelData(int index, ModbusClient modbusClient, bool showHex)
        {
            uint[] rTempVal;
            uint rLen;          //the amount of regs, calc by deviceLen / regPerCall
            uint rRemainder;    //how many remain regs should be read as last block
            // modelDataIx is reused as the counter of four separate loops: the description lookup,
            // the packet reads, and the two passes over modelData.
            uint modelDataIx = 0;
            // Holds the joined accumulator value of both acc32 and acc64 fields before it is
            // multiplied by the scale factor.
            long ACC32val = 0;
            // Becomes false only when the model description gives a non-zero repeat length; it
            // chooses the size of the preset list and is passed to updateBlockSizes after the
            // first read.
            bool onlyFixBlock = true;

            /*values description and model*/
            uint mDID = deviceModels[index].DID;
            uint mDLen = deviceModels[index].len;
            uint mAddr = deviceModels[index].addr;
            int baseAdjust = 0;
            bool mFound = false;
            string mDescr = "";
            string disptxt = "";
            double scaleFactor;
            /*other values*/
            uint ssIx;
            int retVal = 0;
            /*repeat block values*/
            uint numBlockRepeats = 0;
            // Sum of the sizes of this model's repeat-block fields, which is the register stride
            // from one repeat block to the next.
            uint repBlockLen = 0;
            // Stays true only while every block of the current repeat-block field is n.i.; the row
            // is hidden only if it ends true and cbShowNiValues is off.
            bool allBlocksNi = false;
            uint modelStart = 0;
            uint modelStop = 0;
            uint modelLen;

            uint blkIx = 0;

            // Reset to 0 for each field; getScaleFactor writes the decoded code into it through
            // ref.
            int sfCode = 0;
            uint sfRawVal;
            bool niValue = false;
            bool niValueset = false;
            // Lets the repeat-block heading text be set once, at the first repeat-block field met.
            bool firstRepValue = false;
            bool modbusErrorFlag = false;
            // Count the rows shown so far in each grid. They pick the row to overwrite on later
            // reads, index the address arrays, and are compared with the grid row counts after the
            // loop.
            int fixBlockRowsCnt = 0;
            int repBlockRowsCnt = 0;
            // Numbers of fixed-block and repeat-block entries in the model's modelData range, used
            // only to size modelAllDataCurrMod.
            uint fixBlockCnt = 0;
            uint repBlockCnt = 0;
            // numElemsCurrModel stays 0 when no description matches. modelAllDataCurrModCount is
            // the next free slot of the preset list.
            uint numElemsCurrModel = 0;
            uint modelAllDataCurrModCount = 0;
            int regPos = 0;

            string[] fixblocks = new string[3];     //stores a complete element for display in fixblock table
            string[] repblocks = new string[3];     //stores a element of the serial block per element for display in serial block table

            //clear content of all table fields
            if ((modelDataReadStatus == 0) && !tbxSunS.Visible)
                clearModelDataDisplay();

            /* Read Model data from meter */
            uint[] rValArray = new uint[0];

            //init model parameters for selected device type
            for (modelDataIx = 0; modelDataIx < modelDescription.Length; modelDataIx++)
            {
                // No break follows a match, so with duplicate DIDs the last matching description
                // wins. dataStartI and dataEndI are inclusive indices into modelData, so a range
                // of 10..14 gives numElemsCurrModel 5.
                if (modelDescription[modelDataIx].DID == deviceModels[index].DID)
                {
                    mFound = true;
                    mDescr = modelDescription[modelDataIx].description;
                    baseAdjust = (int)(deviceModels[index].addr - baseAddr);
                    modelLen = deviceModels[index].len;

                    modelStart = modelDescription[modelDataIx].dataStartI;
                    modelStop = modelDescription[modelDataIx].dataEndI;
                    numElemsCurrModel = (modelStop - modelStart) + 1;
                }

            }
            //calculation of array dimension information
            var modelDataIxItr = modelStart;
            // Counts fields by fieldType over the inclusive range modelStart..modelStop: 0 marks a
            // fixed-block field, 1 a repeat-block field, and other values are counted in neither.
            // Without a matching description the range is 0..0, and only modelData[0] is checked.
            while (modelDataIxItr < (modelStop + 1))
            {
                if (modelData[modelDataIxItr].fieldType == 0)
                {
                    fixBlockCnt++;
                }
                else if (modelData[modelDataIxItr].fieldType == 1)
                {
                    repBlockCnt++;
                }
                modelDataIxItr++;
            }

            // Registers are requested in packets of at most 120. Example: mDLen 250 gives rLen 2
            // and rRemainder 10; after rLen is raised to 3, the reads are 120 registers at
            // mAddr+2, 120 at mAddr+122 and 10 at mAddr+242, copied into rValArray at 0, 120 and
            // 240.
            int packetSize = 120;
            // The stopwatch measures the whole packet loop, and its time is shown in tbxTime even
            // when a packet fails.
            stopW.Reset();
            stopW.Start();

            rValArray = new uint[mDLen];
            rLen = mDLen / (uint)packetSize;
            rRemainder = mDLen - (rLen * (uint)(packetSize));

            rLen += 1;
            for (modelDataIx = 0; modelDataIx < rLen; modelDataIx++)
            {
                // The +2 skips two registers at the model address, so rValArray[0] is the first
                // register after them and each field's blockOffs indexes rValArray directly. The
                // same +2 appears in every device address this file builds from a model address.
                if (modelDataIx != (rLen - 1))
                    rTempVal = ReadRegisters(mAddr + 2 + modelDataIx * (uint)packetSize, (uint)packetSize);
                else rTempVal = ReadRegisters(mAddr + 2 + modelDataIx * (uint)packetSize, rRemainder); 
                
                // An empty result is how a failed packet shows up; that packet's range of
                // rValArray stays zero, and the loop still goes on with the remaining packets.
                if(rTempVal.Length == 0)
                {
                    modbusErrorFlag = true;
                }
                else
                    rTempVal.CopyTo(rValArray, modelDataIx * packetSize);
            }

            stopW.Stop();
            TimeSpan ts = stopW.Elapsed;
            tbxTime.Text = String.Format("{0}h {1}m {2}s {3}ms", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);

            // A failed read suppresses the hex view. For a known model, the message set here is
            // replaced below by the disconnect message.
            if (modbusErrorFlag)
            {
                tbErr.Text = "Command not supported by the Modbus Master!!!";
            }
            else if (showHex & cbViewHex.Checked)
            {
                // The hex window gets the whole register array together with its device start
                // address mAddr + 2, so array offsets can be matched to device addresses.
                FormHexView privateHexForm = new FormHexView();
                privateHexForm.WriteHex("Registers", rValArray, rValArray.Length, mAddr + 2);
                privateHexForm.Show();
            }
            if (mFound)
            {
                // On a failed read nothing is decoded: the device is disconnected, the error box
                // turns yellow and, if the alarm box is checked, a beep sounds.
                if (modbusErrorFlag)
                {
                    disconnectDevice();
                    tbErr.Text = "Connection broken -> device disconnected";
                    tbErr.BackColor = System.Drawing.Color.Yellow;
                    if (cbErrAlarmTone.Checked)
                        SystemSounds.Beep.Play();
                }
                else
                {
                    /******************************************/
                    /* get the length of the values repeat block */
                    for (modelDataIx = 0; (modelDataIx < modelData.Length) && (modelData[modelDataIx].modelDID != 0); modelDataIx++)
                    {
                        // This scan covers all of modelData up to the first entry with modelDID 0,
                        // not just the model's range. It adds up the sizes of this model's
                        // repeat-block fields. Example: repeat fields of sizes 1, 1 and 2 give a
                        // stride of 4 registers.
                        if ((modelData[modelDataIx].modelDID == mDID)
                            && (modelData[modelDataIx].fieldType == 1))    // RepeatBlock Element
                        {
                            repBlockLen += modelData[modelDataIx].size;
                        }
                    }

                    //calculate the no of repeating blocks in resonse and update table header if need
                    uint[] blLen = getModelBlockLenByDID(mDID);

                    // blLen holds the fixed and repeat lengths from the description, while the
                    // block count uses the length actually read. Example: 50 registers with fixed
                    // length 2 and repeat length 24 give (50 - 2) / 24 = 2 blocks; a leftover that
                    // doesn't fill a whole block is dropped by the integer division.
                    if (blLen[1] > 0)
                    {
                        numBlockRepeats = (uint)(rValArray.Length - (int)blLen[0]) / blLen[1];
                        repblocks = new string[(numBlockRepeats + 2)];  //currValue[s] + UnitsTxt + Terminator
                        if (modelDataReadStatus == 0)
                        {
                            //add colums to repeatblock table
                            uint k;
                            DataGridViewColumn cNew;

                            // Block 1 uses a base column, so only numBlockRepeats - 1 columns are
                            // added. They are named from 2 upward and inserted at index 2, 3 and
                            // so on. Columns are added only on a first read; later reads reuse the
                            // columns that already exist.
                            for (k = 0; (k + 1) < numBlockRepeats; k++)
                            {
                                cNew = new DataGridViewColumn();
                                disptxt = "Value Block " + Convert.ToString(k + 2);
                                cNew.HeaderText = disptxt;
                                cNew.Name = "ColumnBlock" + Convert.ToString(k + 2);
                                cNew.CellTemplate = new DataGridViewTextBoxCell();
                                cNew.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dgvRepeatblock.Columns.Insert((int)k + 2, cNew);
                            }
                        }
                        onlyFixBlock = false;
                    }
                    else
                        onlyFixBlock = true;


                    // The preset list is allocated only on a first read and reused afterwards.
                    // With repeat blocks it holds every fixed-block entry plus one entry per
                    // repeat-block field per block. Example: 5 fixed fields, 3 repeat fields and 2
                    // blocks give 11 slots.
                    if(modelDataReadStatus == 0)
                    {

                        if (numElemsCurrModel > 0)
                        {
                            if (onlyFixBlock == true)
                                modelAllDataCurrMod = new PresetListType[fixBlockCnt];
                            else
                                modelAllDataCurrMod = new PresetListType[(fixBlockCnt + repBlockCnt * numBlockRepeats)];
                        }
                        else  modelAllDataCurrMod = new PresetListType[0];

                    }



                    //set Model Headline
                    tbModelHeadline.Text = mDescr + " (Model: " + mDID + ") / Start: " + getDeviceModelAddrByDID(deviceModels[index].DID)
                        + " / Length: " + getDeviceModelLenByDID(deviceModels[index].DID);

                    // Main pass: walks modelData up to the first entry with modelDID 0 and handles
                    // only this model's entries whose rwFlags[0] is set. Each such entry updates
                    // the preset list and the address arrays, and is then decoded and shown
                    // according to its dataType.
                    for (modelDataIx = 0; (modelDataIx < modelData.Length) && modelData[modelDataIx].modelDID != 0; modelDataIx++)
                    {
                        // readRegData carries size, type, units and, for the numeric, enum and
                        // bitfield branches, the scale factor into getDisplayStringofValue, which
                        // receives it by ref.
                        readRegData.size = modelData[modelDataIx].size;
                        readRegData.type = modelData[modelDataIx].dataType;
                        readRegData.units = modelData[modelDataIx].units;

                        // getScaleFactor leaves sfCode untouched when a scale factor is n.i., so
                        // this reset keeps a previous field's code from carrying over.
                        sfCode = 0;

                        if ((modelData[modelDataIx].modelDID == mDID) && (modelData[modelDataIx].rwFlags[0]))
                        {

                            if (firstRepValue == false && (modelData[modelDataIx].fieldType == 1))
                            {
                                firstRepValue = true;
                                tbRepeatblock.Text = "Repeat block: (Calculated = " + numBlockRepeats + " blocks)";
                            }

                            //pass values for block count and balock len to header bussiness logic
                            repeatBlocksNum = numBlockRepeats;
                            // These values are written again for every matched entry, so once a
                            // count field has changed numBlockRepeats, the entries after it pass
                            // on the new count.
                            repeatBlockLength = repBlockLen;

                            csvNumOfRepeatBlocks = numBlockRepeats;


                            if (modelData[modelDataIx].fieldType == 0)
                            {
                                // The address arrays are indexed by the row counters, which only
                                // advance when a row is shown. A hidden entry's address is
                                // overwritten by the next entry, so slot n ends up holding the
                                // address of grid row n; for a repeat-block field the stored
                                // address is that of block 1.
                                fixBlockAddrArr[fixBlockRowsCnt] = mAddr + modelData[modelDataIx].blockOffs + 2;
                            }
                            else
                            {
                                repeatBlockAddrArr[repBlockRowsCnt] = mAddr + modelData[modelDataIx].blockOffs + 2;
                            }

                            //assign preset structure string local vars
                            string sName;
                            uint blockOffset;
                            if (modelData[modelDataIx].fieldType == 0)
                            {
                                sName = modelData[modelDataIx].sunsName;
                                blockOffset = modelData[modelDataIx].blockOffs;
                                // A fixed-block entry takes the next free slot, with block index 0
                                // and the device address of the field itself.
                                modelAllDataCurrMod[modelAllDataCurrModCount] =
                                    new PresetListType(mDID, modelData[modelDataIx].sunsName, modelData[modelDataIx].fieldType, 0, modelData[modelDataIx].rwFlags[1]);
                                modelAllDataCurrMod[modelAllDataCurrModCount].sunsVarAccessData.addr =
                                    mAddr + modelData[modelDataIx].blockOffs + 2;
                                modelAllDataCurrModCount ++;

                            }
                            else
                            {
                                uint currModIx = 0;
                                for (uint bIx = 0; bIx < numBlockRepeats; bIx++)
                                {
                                    // Repeat-block entries are laid out block by block: field r of
                                    // block b sits at the count reached before the first repeat
                                    // field, plus r, plus b * repBlockCnt. Example: 5 fixed
                                    // entries, 3 repeat fields and 2 blocks put the second repeat
                                    // field at slots 6 and 9. The count then moves on by one only,
                                    // so this layout holds when every fixed-block entry comes
                                    // before the first repeat-block entry.
                                    currModIx = modelAllDataCurrModCount + bIx*repBlockCnt;
                                    modelAllDataCurrMod[currModIx] =
                                        new PresetListType(mDID, modelData[modelDataIx].sunsName, modelData[modelDataIx].fieldType, bIx, modelData[modelDataIx].rwFlags[1]);
                                    // Each block's copy of the field lies repBlockLen registers
                                    // further on; with a stride of 4, block index 1 sits 4
                                    // registers after block index 0.
                                    modelAllDataCurrMod[currModIx].sunsVarAccessData.addr =
                                        mAddr + modelData[modelDataIx].blockOffs + 2 + bIx*repBlockLen;
                                }
                                ++modelAllDataCurrModCount;
                            } 

                            // Each dataType branch decodes from rValArray at blockOffs, plus blkIx
                            // * repBlockLen for each block, then fills fixblocks or repblocks and
                            // adds or overwrites one grid row.
                            switch (modelData[modelDataIx].dataType)
                            {
                                case "sunssf":
                                    // A scale factor is one register read as a signed 16-bit
                                    // value, so 0xFFFE becomes -2. The raw value 32768 (0x8000) is
                                    // the n.i. marker and is shown as the text n.i.
                                    sfRawVal = rValArray[modelData[modelDataIx].blockOffs] & 0xFFFF;
                                    if (sfRawVal == 32768)
                                    {
                                        disptxt = "n.i.";
                                        niValue = true;
                                    }
                                    else
                                    {
                                        int sfIntVal = (short)sfRawVal;
                                        disptxt = Convert.ToString(sfIntVal);
                                        niValue = false;
                                    }

                                    //scale factors only shown on request
                                    if (cbShowScalefact.Checked && (cbShowNiValues.Checked || (niValue == false)))
                                    {
                                        // Scale-factor rows use sunsName as their label instead of
                                        // the label text. They appear only when cbShowScalefact is
                                        // checked and the value is either implemented or n.i.
                                        // values are shown.
                                        fixblocks[0] = modelData[modelDataIx].sunsName;
                                        fixblocks[1] = disptxt;
                                        fixblocks[2] = "";
                                        if (modelDataReadStatus == 0)
                                        {
                                            dgvFixblock.Rows.Add(fixblocks);
                                        }
                                        else if (fixBlockRowsCnt < dgvFixblock.Rows.Count)
                                        {
                                            // On repeat reads the existing row at the running
                                            // counter is overwritten. If other rows pass the n.i.
                                            // filter than on the first read, the tables are built
                                            // anew below.
                                            DataGridViewRow fixRow = dgvFixblock.Rows[fixBlockRowsCnt];
                                            for (int cIx = 0; cIx < 3; cIx++)
                                                fixRow.Cells[cIx].Value = fixblocks[cIx];
                                        }
                                        // The counter advances whether the row was appended,
                                        // overwritten, or, on a later read past the end of the
                                        // grid, not written at all; the comparison after the loop
                                        // relies on that.
                                        ++fixBlockRowsCnt;
                                    }
                                    break;

                                case "string":
                                    if (modelData[modelDataIx].fieldType == 0) //fixBlock
                                    {
                                        // A fixed-block string takes size registers starting at
                                        // blockOffs; isNotImplemented and getDisplayStringofValue
                                        // get the n.i. state and the text from that copy.
                                        rTempVal = new uint[modelData[modelDataIx].size];
                                        Array.Copy(rValArray, modelData[modelDataIx].blockOffs, rTempVal, 0, modelData[modelDataIx].size);
                                        niValue = isNotImplemented(rTempVal, readRegData.type);
                                        disptxt = getDisplayStringofValue(rTempVal, niValue, ref readRegData);
                                        // For model DID 1, the fields named Md and SN also fill
                                        // the device model and serial number boxes and the CSV
                                        // header values, whether or not their row is shown.
                                        if (mDID == 1)
                                        {
                                            if (modelData[modelDataIx].sunsName == "Md")
                                            {
                                                csvDevType = disptxt;
                                                tbDeviceModel.Text = disptxt;
                                            }

                                            if (modelData[modelDataIx].sunsName == "SN")
                                            {
                                                csvDevSerNo = disptxt;
                                                tbSerialNum.Text = disptxt;
                                            }
                                        }
                                        //write value into value output table
                                        if (cbShowNiValues.Checked || (niValue == false))
                                        {
                                            fixblocks[0] = modelData[modelDataIx].label;
                                            fixblocks[1] = disptxt;
                                            fixblocks[2] = "";
                                            if (modelDataReadStatus == 0)
                                            {
                                                dgvFixblock.Rows.Add(fixblocks);
                                            }
                                            else if (fixBlockRowsCnt < dgvFixblock.Rows.Count)
                                            {
                                                DataGridViewRow fixRow = dgvFixblock.Rows[fixBlockRowsCnt];
                                                for (int cIx = 0; cIx < 3; cIx++)
                                                    fixRow.Cells[cIx].Value = fixblocks[cIx];
                                            }
                                            ++fixBlockRowsCnt;
                                        }
                                    }
                                    else //repBlock
                                    {
                                        // For a repeat-block string, the row counts as n.i. only
                                        // if every block is n.i.; its last column, the units cell,
                                        // is always left empty.
                                        repblocks[0] = modelData[modelDataIx].label;

                                        //add repeat values to register table row
                                        niValueset = true;
                                        for (blkIx = 0; blkIx < numBlockRepeats; blkIx++)
                                        {
                                            // Block b of the field starts at blockOffs + b *
                                            // repBlockLen. Example: blockOffs 6 and a stride of 4
                                            // read blocks 0, 1 and 2 from offsets 6, 10 and 14.
                                            regPos = (int)(modelData[modelDataIx].blockOffs + blkIx * repBlockLen);
                                            rTempVal = new uint[modelData[modelDataIx].size];
                                            Array.Copy(rValArray, regPos, rTempVal, 0, modelData[modelDataIx].size);
                                            niValue = isNotImplemented(rTempVal, readRegData.type);
                                            if (niValue == false)
                                            {
                                                niValueset = false;
                                            }
                                            disptxt = getDisplayStringofValue(rTempVal, niValue, ref readRegData);
                                            repblocks[blkIx + 1] = disptxt;
                                        }
                                        // repblocks has numBlockRepeats + 2 entries (label, one
                                        // value per block, units), so index numBlockRepeats + 1 is
                                        // the units cell.
                                        repblocks[numBlockRepeats + 1] = "";

                                        //write value into value output table
                                        if (cbShowNiValues.Checked || (niValueset == false))
                                        {
                                            if (modelDataReadStatus == 0)
                                            {
                                                dgvRepeatblock.Rows.Add(repblocks);
                                            }
                                            else if (repBlockRowsCnt < dgvRepeatblock.Rows.Count)
                                            {
                                                DataGridViewRow repRow = dgvRepeatblock.Rows[repBlockRowsCnt];
                                                // In the existing row the label, one cell per block
                                                // and the units cell are overwritten,
                                                // numBlockRepeats + 2 cells in all.
                                                for (int cIx = 0; cIx < (numBlockRepeats + 2); cIx++)
                                                    repRow.Cells[cIx].Value = repblocks[cIx];
                                            }
                                            ++repBlockRowsCnt;
                                        }
                                    }
                                    break;

                                // The plain numeric types, plus pad and count, share one branch:
                                // find the scale factor, store it in readRegData.sfValue, then
                                // decode each value through getDisplayStringofValue.
                                case "pad":
                                case "int16":
                                case "int32":
                                case "uint16":
                                case "uint32":
                                case "float32":
                                case "count":
                                    {
                                        //counter feature wind turbines
                                        if (modelData[modelDataIx].dataType == "count" && modelData[modelDataIx].fieldType == 0)
                                        {
                                            // Only the low 16 bits of the count register are used,
                                            // and every repeat-block field handled after this one
                                            // loops over that many blocks.
                                            numBlockRepeats = rValArray[modelData[modelDataIx].blockOffs] & 0xFFFF;
                                        }

                                        //get sf before data representation
                                        niValue = false;
                                        if (modelData[modelDataIx].scaleFactor != "")
                                        {
                                            // The scale factor is found by name: ssIx scans the
                                            // model's inclusive range for the entry whose sunsName
                                            // equals this field's scaleFactor, and the register at
                                            // that entry's blockOffs is decoded. It is read once
                                            // per field, so all repeat blocks of the field share
                                            // one factor.
                                            ssIx = modelStart;
                                            for (; ((ssIx < modelStop + 1) && (modelData[ssIx].sunsName != modelData[modelDataIx].scaleFactor)); ssIx++) ;
                                            regPos = (int)modelData[ssIx].blockOffs;
                                            // sfCode is passed by ref, so getScaleFactor
                                            // can store the decoded exponent there.
                                            scaleFactor = getScaleFactor(rValArray[regPos], modelData[modelDataIx].scaleFactor, (uint)regPos, ref sfCode);
                                        }
                                        else
                                        {
                                            scaleFactor = 1;
                                            sfCode = 0;
                                        }
                                        // The factor reaches getDisplayStringofValue only through
                                        // readRegData; the enum and bitfield branches set it to 1
                                        // instead.
                                        readRegData.sfValue = scaleFactor;

                                        if (modelData[modelDataIx].fieldType == 0)
                                        {
                                            //fields with no repeat blocks
                                            rTempVal = new uint[modelData[modelDataIx].size];
                                            Array.Copy(rValArray, modelData[modelDataIx].blockOffs, rTempVal, 0, modelData[modelDataIx].size);
                                            niValue = isNotImplemented(rTempVal, readRegData.type);
                                            disptxt = getDisplayStringofValue(rTempVal, niValue, ref readRegData);
                                            // Units are filled only for an implemented value, so
                                            // an n.i. row has an empty units cell.
                                            if (!niValue)
                                                fixblocks[2] = modelData[modelDataIx].units;
                                            else
                                                fixblocks[2] = "";

                                            //write value with scalefactor corrections into value table elements if not filterd
                                            if (cbShowNiValues.Checked || (niValue == false))
                                            {
                                                fixblocks[0] = modelData[modelDataIx].label;
                                                fixblocks[1] = disptxt;
                                                if (modelDataReadStatus == 0)
                                                {
                                                    dgvFixblock.Rows.Add(fixblocks);
                                                }
                                                else if (fixBlockRowsCnt < dgvFixblock.Rows.Count)
                                                {
                                                    DataGridViewRow fixRow = dgvFixblock.Rows[fixBlockRowsCnt];
                                                    for (int cIx = 0; cIx < 3; cIx++)
                                                        fixRow.Cells[cIx].Value = fixblocks[cIx];
                                                }
                                                ++fixBlockRowsCnt;
                                            }
                                        }
                                        else //modelData[modelDataIx].fieldType == 1
                                        {
                                            //fields with repeat blocks
                                            allBlocksNi = true;
                                            repblocks[0] = modelData[modelDataIx].label;

                                            //add repeat values to register table row
                                            for (blkIx = 0; blkIx < numBlockRepeats; blkIx++)
                                            {
                                                regPos = (int)(modelData[modelDataIx].blockOffs + blkIx * repBlockLen);
                                                rTempVal = new uint[modelData[modelDataIx].size];
                                                Array.Copy(rValArray, regPos, rTempVal, 0, modelData[modelDataIx].size);
                                                niValue = isNotImplemented(rTempVal, readRegData.type);
                                                if (niValue == false)
                                                {
                                                    allBlocksNi = false;
                                                }
                                                disptxt = getDisplayStringofValue(rTempVal, niValue, ref readRegData);
                                                repblocks[blkIx + 1] = disptxt;
                                            }
                                            // The units cell follows the n.i. state of the last
                                            // block read, while the row's visibility follows
                                            // allBlocksNi across all blocks.
                                            if (niValue)
                                            {
                                                repblocks[numBlockRepeats + 1] = "";
                                            }
                                            else
                                            {
                                                repblocks[numBlockRepeats + 1] = modelData[modelDataIx].units;
                                            }

                                            if (cbShowNiValues.Checked || (allBlocksNi == false))
                                            {
                                                if (modelDataReadStatus == 0)
                                                {
                                                    //fill actual row to table
                                                    dgvRepeatblock.Rows.Add(repblocks);
                                                }
                                                else if (repBlockRowsCnt < dgvRepeatblock.Rows.Count)
                                                {
                                                    DataGridViewRow repRow = dgvRepeatblock.Rows[repBlockRowsCnt];
                                                    for (int cIx = 0; cIx < (numBlockRepeats + 2); cIx++)
                                                        repRow.Cells[cIx].Value = repblocks[cIx];
                                                }
                                                ++repBlockRowsCnt;
                                            }
                                        }
                                        break;
                                    }


                                // Accumulators don't go through getDisplayStringofValue: the
                                // registers are joined by the helpers below, multiplied by the
                                // scale factor and formatted with Convert.ToString. The
                                // scale-factor search is the same as in the numeric branch.
                                case "acc32":
                                case "acc64":
                                    //search index of scale factor from ssArry assigned to data
                                    if (modelData[modelDataIx].scaleFactor != "")
                                    {
                                        ssIx = modelStart;

                                        while ((ssIx < (modelStop + 1))
                                            && (modelData[ssIx].sunsName != modelData[modelDataIx].scaleFactor)) ssIx++;

                                        regPos = (int)modelData[ssIx].blockOffs;
                                        scaleFactor = getScaleFactor(rValArray[regPos],
                                            modelData[modelDataIx].scaleFactor, (uint)regPos, ref sfCode);
                                    }
                                    else
                                    {
                                        scaleFactor = 1;
                                        sfCode = 0;
                                    }

                                    if (modelData[modelDataIx].fieldType == 0)
                                    {
                                        // acc32 joins two registers and acc64 joins four, high
                                        // word first. Example: 0x0001 and 0x86A0 give 65536 +
                                        // 34464 = 100000, which is then multiplied by the scale
                                        // factor.
                                        if (modelData[modelDataIx].dataType == "acc32")
                                        {
                                            ACC32val = getACC32from2Registers(rValArray[modelData[modelDataIx].blockOffs],
                                                rValArray[modelData[modelDataIx].blockOffs + 1]);
                                        }
                                        else
                                        {
                                            ACC32val = getACC64from4Registers(rValArray[modelData[modelDataIx].blockOffs],
                                            rValArray[modelData[modelDataIx].blockOffs + 1],
                                            rValArray[modelData[modelDataIx].blockOffs + 2],
                                            rValArray[modelData[modelDataIx].blockOffs + 3]);
                                        }
                                        // Accumulators are never treated as not implemented.
                                        niValue = false;

                                        //write value with scalefactor corrections into value table elements if not filterd
                                        if (cbShowNiValues.Checked || (niValue == false))
                                        {
                                            //assing table entries values
                                            fixblocks[0] = modelData[modelDataIx].label;
                                            // The product is a double, and Convert.ToString
                                            // formats it with the current culture's number format.
                                            fixblocks[1] = Convert.ToString(ACC32val * scaleFactor);
                                            fixblocks[2] = modelData[modelDataIx].units;
                                            if (modelDataReadStatus == 0)
                                            {
                                                dgvFixblock.Rows.Add(fixblocks);
                                            }
                                            else if (fixBlockRowsCnt < dgvFixblock.Rows.Count)
                                            {
                                                DataGridViewRow fixRow = dgvFixblock.Rows[fixBlockRowsCnt];
                                                for (int cIx = 0; cIx < 3; cIx++)
                                                    fixRow.Cells[cIx].Value = fixblocks[cIx];
                                            }
                                            ++fixBlockRowsCnt;
                                        }
                                    }
                                    else //(modelData[modelDataIx].fieldType == 1)
                                    {
                                        allBlocksNi = true;
                                        repblocks[0] = modelData[modelDataIx].label;
                                        //add repeat values to register table row
                                        for (blkIx = 0; blkIx < numBlockRepeats; blkIx++)
                                        {
                                            // As in the other repeat loops, block b starts
                                            // blockOffs + b * repBlockLen registers into
                                            // rValArray; acc64 takes four registers from there and
                                            // acc32 takes two.
                                            regPos = (int)(modelData[modelDataIx].blockOffs + blkIx * repBlockLen);

                                            if (modelData[modelDataIx].dataType == "acc32")
                                            {
                                                ACC32val = getACC32from2Registers(rValArray[regPos],
                                                    rValArray[regPos + 1]);
                                            }
                                            else
                                            {
                                                ACC32val = getACC64from4Registers(rValArray[regPos],
                                                    rValArray[regPos + 1], rValArray[regPos + 2],
                                                    rValArray[regPos + 3]);
                                            }
                                            // niValue is always false here, so allBlocksNi always
                                            // ends false, the units cell is always filled, and the
                                            // row is shown whether or not cbShowNiValues is
                                            // checked.
                                            niValue = false;
                                            if (niValue == false)
                                            {
                                                allBlocksNi = false;
                                            }
                                            repblocks[blkIx + 1] = Convert.ToString(ACC32val * scaleFactor);
                                        }
                                        if (niValue)
                                        {
                                            repblocks[numBlockRepeats + 1] = "";
                                        }
                                        else
                                        {
                                            repblocks[numBlockRepeats + 1] = modelData[modelDataIx].units;
                                        }
                                        if (cbShowNiValues.Checked || (allBlocksNi == false))
                                        {
                                            if (modelDataReadStatus == 0)
                                            {
                                                //fill actual row to table
                                                dgvRepeatblock.Rows.Add(repblocks);
                                            }
                                            else if (repBlockRowsCnt < dgvRepeatblock.Rows.Count)
                                            {
                                                DataGridViewRow repRow = dgvRepeatblock.Rows[repBlockRowsCnt];
                                                for (int cIx = 0; cIx < (numBlockRepeats + 2); cIx++)
                                                    repRow.Cells[cIx].Value = repblocks[cIx];
                                            }
                                            ++repBlockRowsCnt;
                                        }
                                    }
                                    break;
                                case "enum16":
                                case "enum32":

                                    // Enum and bitfield values are never scaled, so sfValue is
                                    // forced to 1 before decoding.
                                    readRegData.sfValue = 1;
                                    if (modelData[modelDataIx].fieldType == 0)
                                    {
                                        rTempVal = new uint[modelData[modelDataIx].size];
                                        Array.Copy(rValArray, modelData[modelDataIx].blockOffs, rTempVal, 0, modelData[modelDataIx].size);
                                        niValue = isNotImplemented(rTempVal, readRegData.type);
                                        disptxt = getDisplayStringofValue(rTempVal, niValue, ref readRegData);
                                        // An n.i. enum shows the literal text n.i. with no units
                                        // instead of the decoded text.
                                        if (niValue)
                                        {
                                            fixblocks[1] = "n.i.";
                                            fixblocks[2] = "";
                                        }
                                        else
                                        {
                                            fixblocks[1] = disptxt;
                                            fixblocks[2] = modelData[modelDataIx].units;
                                        }

                                        if (cbShowNiValues.Checked || (niValue == false))
                                        {
                                            fixblocks[0] = modelData[modelDataIx].label;
                                            if (modelDataReadStatus == 0)
                                            {
                                                //fill actual row to table
                                                dgvFixblock.Rows.Add(fixblocks);
                                            }
                                            else if (fixBlockRowsCnt < dgvFixblock.Rows.Count)
                                            {
                                                DataGridViewRow fixRow = dgvFixblock.Rows[fixBlockRowsCnt];
                                                for (int cIx = 0; cIx < 3; cIx++)
                                                    fixRow.Cells[cIx].Value = fixblocks[cIx];
                                            }
                                            ++fixBlockRowsCnt;
                                        }
                                    }
                                    else //(modelData[modelDataIx].fieldType == 1)
                                    {
                                        allBlocksNi = true;
                                        repblocks[0] = modelData[modelDataIx].label;

                                        for (blkIx = 0; blkIx < numBlockRepeats; blkIx++)
                                        {
                                            //add values to column value
                                            regPos = (int)(modelData[modelDataIx].blockOffs + blkIx * repBlockLen);
                                            rTempVal = new uint[modelData[modelDataIx].size];
                                            Array.Copy(rValArray, regPos, rTempVal, 0, modelData[modelDataIx].size);
                                            niValue = isNotImplemented(rTempVal, readRegData.type);
                                            disptxt = getDisplayStringofValue(rTempVal, niValue, ref readRegData);
                                            if (niValue == false)
                                            {
                                                allBlocksNi = false;
                                            }
                                            repblocks[blkIx + 1] = disptxt;
                                        }

                                        // As in the numeric branch, the units cell follows the
                                        // n.i. state of the last block only.
                                        if (niValue)
                                        {
                                            repblocks[numBlockRepeats + 1] = "";
                                        }
                                        else
                                        {
                                            repblocks[numBlockRepeats + 1] = modelData[modelDataIx].units;
                                        }
                                        if (cbShowNiValues.Checked || (allBlocksNi == false))
                                        {
                                            //write value into value output table
                                            if (modelDataReadStatus == 0)
                                            {
                                                dgvRepeatblock.Rows.Add(repblocks);
                                            }
                                            else if (repBlockRowsCnt < dgvRepeatblock.Rows.Count)
                                            {
                                                DataGridViewRow repRow = dgvRepeatblock.Rows[repBlockRowsCnt];
                                                for (int cIx = 0; cIx < (numBlockRepeats + 2); cIx++)
                                                    repRow.Cells[cIx].Value = repblocks[cIx];
                                            }
                                            ++repBlockRowsCnt;
                                        }
                                    }
                                    break;
                                case "bitfield16":
                                case "bitfield32":
                                    readRegData.sfValue = 1;
                                    if (modelData[modelDataIx].fieldType == 0)
                                    {
                                        rTempVal = new uint[modelData[modelDataIx].size];
                                        Array.Copy(rValArray, modelData[modelDataIx].blockOffs, rTempVal, 0, modelData[modelDataIx].size);
                                        niValue = isNotImplemented(rTempVal, readRegData.type);
                                        disptxt = getDisplayStringofValue(rTempVal, niValue, ref readRegData);

                                        if (cbShowNiValues.Checked || (niValue == false))
                                        {
                                            fixblocks[0] = modelData[modelDataIx].label;
                                            fixblocks[1] = disptxt;
                                            // A fixed-block bitfield row carries the units text
                                            // whether or not its value is n.i.
                                            fixblocks[2] = modelData[modelDataIx].units;
                                            if (modelDataReadStatus == 0)
                                            {
                                                dgvFixblock.Rows.Add(fixblocks);
                                            }
                                            else if (fixBlockRowsCnt < dgvFixblock.Rows.Count)
                                            {
                                                DataGridViewRow fixRow = dgvFixblock.Rows[fixBlockRowsCnt];
                                                for (int cIx = 0; cIx < 3; cIx++)
                                                    fixRow.Cells[cIx].Value = fixblocks[cIx];
                                            }
                                            ++fixBlockRowsCnt;
                                        }
                                    }
                                    else //(modelData[modelDataIx].fieldType == 1)
                                    {
                                        allBlocksNi = true;
                                        repblocks[0] = modelData[modelDataIx].label;
                                        for (blkIx = 0; blkIx < numBlockRepeats; blkIx++)
                                        {
                                            //add values to column value
                                            regPos = (int)(modelData[modelDataIx].blockOffs + blkIx * repBlockLen);
                                            rTempVal = new uint[modelData[modelDataIx].size];
                                            Array.Copy(rValArray, regPos, rTempVal, 0, modelData[modelDataIx].size);
                                            niValue = isNotImplemented(rTempVal, readRegData.type);
                                            disptxt = getDisplayStringofValue(rTempVal, niValue, ref readRegData);
                                            if (niValue == false)
                                            {
                                                allBlocksNi = false;
                                            }
                                            repblocks[blkIx + 1] = disptxt;
                                        }
                                        // Repeat-block bitfield rows never show units.
                                        repblocks[numBlockRepeats + 1] = "";

                                        if (cbShowNiValues.Checked || (allBlocksNi == false))
                                        {
                                            //write value into value output table
                                            if (modelDataReadStatus == 0)
                                            {
                                                dgvRepeatblock.Rows.Add(repblocks);
                                            }
                                            else if (repBlockRowsCnt < dgvRepeatblock.Rows.Count)
                                            {
                                                DataGridViewRow repRow = dgvRepeatblock.Rows[repBlockRowsCnt];
                                                for (int cIx = 0; cIx < (numBlockRepeats + 2); cIx++)
                                                    repRow.Cells[cIx].Value = repblocks[cIx];
                                            }
                                            ++repBlockRowsCnt;
                                        }
                                    }
                                    break;
                                // An entry of any other dataType has already received its preset
                                // slot and address above, but it adds no row and doesn't advance
                                // the row counters.
                                default:
                                    break;
                            }
                        }   // End of select found
                    }
                }

                // A value whose n.i. state changed while such values are hidden lets another
                // number of rows through than when the tables were built: they are built anew.
                if ((modelDataReadStatus != 0) && ((fixBlockRowsCnt != dgvFixblock.Rows.Count) || (repBlockRowsCnt != dgvRepeatblock.Rows.Count)))
                {
                    // The nested call starts with status 0, so it reads the registers again,
                    // clears the grids when tbxSunS is hidden, and adds rows. It can't recurse
                    // once more, because this check needs a non-zero status. showHex is false, so
                    // no second hex window opens.
                    modelDataReadStatus = 0;
                    return readModelData(index, modbusClient, false);
                }

                // While tbxSunS is visible the status stays 0, so later reads keep taking the
                // row-adding path without the clear at the start.
                if ((modelDataReadStatus == 0) && !tbxSunS.Visible)
                {
                    updateBlockSizes(onlyFixBlock);

                    //signalise table that most of items has been filled
                    modelDataReadStatus = 1;
                }

                /* CSV Export section */
                csvSaveData();
            } 
            else 
            {
                // At this point the registers have been read, but no row is built and -1 is
                // returned.
                tbModelHeadline.Text = "Sorry the data view for the model " + mDID + "is not supported";
                retVal = -1;
            }

            //adopt csv flag for actual model state
            csvUpdateTableMarking();

            //enable repeating button for cyclic operation after outread via stop button
            if (cyclicRepeatingRequested)
            {
                cyclicRepeatingRequested = false;
                btnReadStop.Enabled = true;
            }
 
            return retVal;
        }

        /// <summary>
        /// Checks characters only: each must be a decimal digit (Char.IsDigit, which also accepts
        /// non-Latin digits) or '-'. Where minus signs sit and how many there are isn't checked, so
        /// "1-2" passes; an empty string returns true.
        /// </summary>
        private bool isStringInt(string ts)
        {
            bool allCharsOK = true;
            foreach (char itm in ts)
            {
                if (!(Char.IsDigit(itm) || itm == '-'))
                {
                    allCharsOK = false;
                }
            }
            return allCharsOK;
        }
        /// <summary>
        /// Same check as above but also allows ',' and the current culture's decimal separator.
        /// An empty string is true.
        /// </summary>
        private bool isStringFloat(string ts)
        {
            bool allCharsOK = true;
            foreach (char itm in ts)
            {
                // The decimal separator is tested with IndexOf, so any character contained in the
                // culture's separator string passes. ',' passes in every culture, while '.' passes
                // only where it is part of the separator.
                if (!(Char.IsDigit(itm) || itm == '-' || itm == ',' || System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.IndexOf(itm) > -1))
                {
                    allCharsOK = false;
                }
            }
            return allCharsOK;
        }

        /// <summary>
        /// Joins two registers high word first. Each register keeps only its low 16 bits, because
        /// low byte plus high byte * 256 equals reg &amp; 0xFFFF. Example: 0x0002 and 0x0003 give 2
        /// * 65536 + 3 = 131075.
        /// </summary>
        private long getACC32from2Registers(uint reg1, uint reg2)
        {
            uint val1 = (reg1 & 0xFF) + ((reg1 >> 8) & 0xFF) * 256;
            uint val2 = (reg2 & 0xFF) + ((reg2 >> 8) & 0xFF) * 256;

            return ((long)(val1) * 65536) + val2;
        }

        /// <summary>
        /// Builds an IEEE 754 single with reg1 as the high word and reg2 as the low word. The bytes
        /// are stored least significant first, which is the order BitConverter reads on
        /// little-endian machines. Example: 0x3F80 and 0x0000 give 1.0f.
        /// </summary>
        private float getFLOAT32from2Registers(uint reg1, uint reg2)
        {
            byte[] tmpb = new byte[4];
            tmpb[3] = (byte)((reg1 >> 8) & 0xFF);
            tmpb[2] = (byte)(reg1 & 0xFF);
            tmpb[1] = (byte)((reg2 >> 8) & 0xFF);
            tmpb[0] = (byte)(reg2 & 0xFF);

            return System.BitConverter.ToSingle(tmpb, 0);
        }

        /// <summary>
        /// Each register is cut to its low 16 bits in the same way as in getACC32from2Registers.
        /// Example: registers 0, 0, 1 and 0 give 1 * 65536 = 65536.
        /// </summary>
        private long getACC64from4Registers(uint reg1, uint reg2, uint reg3, uint reg4)
        {
            uint val1 = (reg1 & 0xFF) + ((reg1 >> 8) & 0xFF) * 256;
            uint val2 = (reg2 & 0xFF) + ((reg2 >> 8) & 0xFF) * 256;
            uint val3 = (reg3 & 0xFF) + ((reg3 >> 8) & 0xFF) * 256;
            uint val4 = (reg4 & 0xFF) + ((reg4 >> 8) & 0xFF) * 256;

            // The four 16-bit words are joined high word first: 2^48, 2^32, 2^16 and 1.
            return ((long)(val1) * 281474976710656) + ((long)(val2) * 4294967296) + ((long)(val3) * 65536) + (long)(val4);
        }

        /// <summary>
        /// Returns the low 16 bits of reg, rebuilt byte by byte; 0x12345 gives 0x2345.
        /// </summary>
        private uint getUINTfromRegister(uint reg)
        {
            return ((reg & 0xFF) + (((reg >> 8) & 0xFF) * 256));
        }

        /// <summary>
        /// Packs up to len characters, two per register, into ceil(len / 2) registers, and ignores
        /// characters beyond len. Example: "ABC" with len 4 gives 0x4142 and 0x4300, and len 5
        /// allocates three registers.
        /// </summary>
        private uint[] getRegistersFromString(string stringValue, uint len)
        {
            uint[] rVals = new uint[(int)Math.Ceiling(len / 2d)];

            // The first character of each pair goes into the high byte and the second into the low
            // byte. Text shorter than len leaves the rest zero.
            for (int ix = 0; (ix < len) && (ix < stringValue.Length); ix++)
            {
                if ((ix & 1) > 0)
                {
                    rVals[(ix >> 1)] += stringValue[ix];            //write hb
                }
                else
                {
                    rVals[(ix >> 1)] += (uint)(stringValue[ix]) << 8;            //write lb
                }

            }

            return rVals;

        }

        /// <summary>
        /// Finds the description for mDid, then scans its modelData range for sName. The scan stops
        /// at dataEndI without comparing it, so that last index is returned both when it holds
        /// sName and when nothing matches. An mDid without a description leaves mIx equal to the
        /// array length, and the next line throws IndexOutOfRangeException.
        /// </summary>
        private uint getIndexOfValuefromModelBySunSName(uint mDid, string sName)
        {
            uint mIx = 0;
            uint mDidStart = 0;
            uint mDidStop = 0;
            uint index;

            while (mIx < modelDescription.Length && modelDescription[mIx].DID != mDid)
                mIx++;

            mDidStart = modelDescription[mIx].dataStartI;
            mDidStop = modelDescription[mIx].dataEndI;

            index = mDidStart;
            while (index < mDidStop && modelData[index].sunsName != sName)
                index++;

            return index;
        }

        /// <summary>
        /// Turns variable names into single-register reads and reads each one with its own
        /// ReadHoldingRegisters call. A fixed-block name gives one entry. A repeat-block name gives
        /// one entry per block, named with its block index in brackets from 0 and addressed
        /// repBlockLen registers apart. Example: fixed length 2, repeat length 12 and device length
        /// 38 give 3 blocks, so name X yields X[0], X[1] and X[2].
        /// </summary>
        RegisterSetType[] readRegisterSet(uint model, string[] sunsVarNameList)
        {
            uint ix;
            uint j;
            uint varIndex;
            uint[] rVal;
            RegisterSetType[] dRegSet;
            List<RegisterSetType> dRegSetList = new List<RegisterSetType>();
            RegisterSetType dSingleSet = new RegisterSetType();

            uint numBlockRepeats = 0;
            getModelStartByDID(model);

            uint repBlockLen;
            uint slaveDevLen;

            uint[] blockLen = getModelBlockLenByDID(model);
            slaveDevLen = getDeviceModelLenByDID(model);
            // Without a repeat length, numBlockRepeats stays 0, so repeat-block names add no
            // entries at all.
            if (blockLen[1] > 0) //repea block len
            {
                numBlockRepeats = (slaveDevLen - blockLen[0]) / blockLen[1];
            }

            repBlockLen = blockLen[1];


            int regCount =0;
            for (ix = 0; ix < sunsVarNameList.Length; ix++)
            {
                varIndex = getIndexOfValuefromModelBySunSName(model, sunsVarNameList[ix]);
                if (modelData[varIndex].fieldType == 0)      //Fixblock Element
                {
                    dSingleSet.idx = varIndex;
                    dSingleSet.addr = getDeviceModelAddrByDID(model) + modelData[varIndex].blockOffs + 2;
                    dSingleSet.sunsName = modelData[varIndex].sunsName;
                    dRegSetList.Add(dSingleSet);
                    regCount++;
                }
                else                                        //Serialblock Element
                {
                    for (j = 0; j < numBlockRepeats; j++)
                    {
                        dSingleSet.idx = varIndex + ix * repBlockLen;
                        dSingleSet.addr = getDeviceModelAddrByDID(model) + modelData[varIndex].blockOffs + j * repBlockLen + 2;
                        dSingleSet.sunsName = modelData[varIndex].sunsName + '[' + Convert.ToString(j) + ']';
                        dRegSetList.Add(dSingleSet);
                        regCount++;
                    }
                }
            }

            dRegSet =  new RegisterSetType[regCount];
            dRegSet = dRegSetList.ToArray();

            stopW.Reset();

            // The stopwatch runs only around each Modbus call, so tbxTime shows the summed read
            // time without the list building. Only the low 16 bits of the first returned register
            // are kept.
            for (ix = 0; ix < regCount; ix++)
            {
                stopW.Start();
                rVal = modbusClient.ReadHoldingRegisters(dRegSet[ix].addr, 1);
                stopW.Stop();
                dRegSet[ix].val = rVal[0] & 0xFFFF;
            }
            TimeSpan ts = stopW.Elapsed;
            tbxTime.Text = String.Format("{0}h {1}m {2}s {3}ms", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);

            return dRegSet;
        }

        /// <summary>
        /// Looks up a field by model DID and label (not sunsName) and returns its rwFlags[1], the
        /// same flag readModelData stores in preset entries. The scan ends at the end of the array,
        /// at a null slot, or at the first entry with modelDID 0. The default false is kept only
        /// when the scan runs off the end of the array.
        /// </summary>
        private bool getWrieFlagByDIDandName(uint did, string name)
        {
            int modDataIx = 0;
            bool retVal = false;

            while ((modDataIx < modelData.Length) && (modelData[modDataIx] != null)
                && (modelData[modDataIx].modelDID > 0)
                && !((modelData[modDataIx].modelDID == did) && (modelData[modDataIx].label == name)))
            {
                modDataIx++;
            }
            if (modDataIx < modelData.Length)
            {
                retVal = modelData[modDataIx].rwFlags[1];
            }
            return retVal;
        }

        /// <summary>
        /// Returns {fixLen, repLen} for did; callers treat repLen &gt; 0 as meaning the model has
        /// repeat blocks. The scan stops at a match or at the first entry with DID 0, and without a
        /// match the lengths come from that DID 0 entry. If there is no such entry, indexing at
        /// modelDescription.Length throws.
        /// </summary>
        private uint[] getModelBlockLenByDID(uint did)
        {
            int mIx;
            uint[] retVal = new uint[2];

            for (mIx = 0; (mIx < modelDescription.Length) && (modelDescription[mIx].DID > 0) && (modelDescription[mIx].DID != did); mIx++) ;

            retVal[0] = modelDescription[mIx].fixLen;
            retVal[1] = modelDescription[mIx].repLen;

            return retVal;
        }

        /// <summary>
        /// Returns hasWriteVal for did. The scan stops at a match or at the first entry with DID 0,
        /// whose flag is then returned. The default false applies only when the scan reaches the
        /// end of the array.
        /// </summary>
        private bool getModelWRTypeByDID(uint did)
        {
            int mIx;
            bool retVal = false;

            for (mIx = 0; (mIx < modelDescription.Length) && (modelDescription[mIx].DID > 0) && (modelDescription[mIx].DID != did); mIx++) ;
            if (mIx < modelDescription.Length)
            {
                retVal = modelDescription[mIx].hasWriteVal;
            }
            return retVal;
        }
        /// <summary>
        /// Uses the same scan as getModelWRTypeByDID; the placeholder "-???-" is returned only when
        /// the scan reaches the end of the array.
        /// </summary>
        private string getModelDescByDID(uint did)
        {
            int mIx;
            string retVal = "-???-";

            for (mIx = 0; (mIx < modelDescription.Length) && (modelDescription[mIx].DID > 0) && (modelDescription[mIx].DID != did); mIx++) ;
            if (mIx < modelDescription.Length)
            {
                retVal = modelDescription[mIx].description;
            }
            return retVal;
        }
        /// <summary>
        /// Returns dataStartI for did using the same scan as getModelBlockLenByDID. This includes
        /// its fallback to the first DID 0 entry and the exception when the scan runs off the end.
        /// </summary>
        private uint getModelStartByDID(uint did)
        {
            int mIx;

            for (mIx = 0; (mIx < modelDescription.Length) && (modelDescription[mIx].DID > 0) && (modelDescription[mIx].DID != did); mIx++) ;
            return modelDescription[mIx].dataStartI;
        }

        /// <summary>
        /// Turns a scale-factor register into a multiplier from sfArr, using only the low 16 bits.
        /// The value 32768 (0x8000) means n.i.; it yields 1 and leaves sfCode as the caller set it.
        /// Other values are read as signed 16-bit codes, and -6..6 map to sfArr[0..12], so 0xFFFD
        /// gives sfCode -3 and sfArr[3]. A code outside that range writes an error naming sfName
        /// and sfIndex into tbModelHeadline, returns 1, and leaves the out-of-range code in sfCode.
        /// </summary>
        double getScaleFactor(uint val, string sfName, uint sfIndex, ref int sfCode)
        {

            val = val & 0xFFFF;

            double retVal;
            if (val == 32768)
            {
                retVal = 1d;
            }
            else
            {
                sfCode = (short)val;
                if ((sfCode >= -6) && (sfCode <= 6))
                {
                    retVal = sfArr[(sfCode + 6)];
                }
                else
                {
                    tbModelHeadline.Text = "Error scale factor : " + sfName + " found at index " + sfIndex;
                    retVal = 1;
                }
            }
            return retVal;
        }


    }
}
