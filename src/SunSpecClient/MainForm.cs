/*
 * Holds the state and controls of a Windows Forms Modbus client for SunSpec devices, along with
 * helpers that look up models and decode register values. The DID lookups scan the deviceModels
 * and modelDescription arrays from the start and stop at the first matching entry or at the first
 * entry whose DID is 0. isNotImplemented compares raw registers with the per-type sentinel held in
 * sunsValTypesHash, a table of the shape GetSunsValTypes builds. getDisplayStringofValue then
 * turns the registers into display text and writes the decoded value, string and bytes back into
 * the caller's SunSDataTypeInfoClass through its ref parameter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;
using EasyModbus;

namespace SunSpecClient {
  public partial class MainForm : Form {
    ModbusClient modbusClient;
    private string appDataPath;
    private IPAddress ipAddr;
    private string RtuSlaveID;
    private string TcpSlaveID;
    private bool readDataActive;
    private bool writeDataActive;
    private WriteRegListType[] writeRegListArr;
    /// <summary>
    /// Maps a SunSpec type name such as int16 to its SunsValTypeClass. isNotImplemented calls
    /// Contains on it without a null check, so it must be assigned before any value is tested.
    /// </summary>
    private Hashtable sunsValTypesHash;
    private int wrValListFilter;
    private bool cyclicRepeatingRequested;
    private uint repeatBlocksNum;
    private uint repeatBlockLength;
    private int modelDataReadStatus;
    private csvLogListElem[] csvLogList;
    private uint csvNumOfRepeatBlocks;
    private uint csvLogListPtr;
    private string csvDevType;
    private string csvDevSerNo;
    private uint csvCount;
    private string csvFileName;
    private PresetListType[] modelAllDataCurrMod;
    private uint presetListPtr;
    private PresetListType[] presetListArr;
    private bool presetViewModeActive;
    private uint presetBlockStartAddr;
    private uint presetBlockLength;
    private uint[] presetRegisterBlock;
    private int presetReadStatus;
    private bool presetOnlyOneModel;
    private uint presetOnlyOneModelDid;
    private bool modbusBasicModeActive;
    private long tStampOld;
    private bool disclaimerNotAccepted;
    private bool disclaimerShown;
    private IContainer components;
    private Button btnPresetAddModel;
    private GroupBox gbPresetBlockWrite;
    private TextBox tbPresetWrBlock;
    private RadioButton rbPresetWr;
    private RadioButton rbPresetWrRd;
    private Button btnPresetWrBlock;
    private Button btnCSVAddAll;
    private CheckBox cbErrAlarmTone;
    private Label lblDeviceInfo;
    private Label lblDeviceModel;
    private Label lblSerialNum;
    private TextBox tbDeviceModel;
    private TextBox tbSerialNum;
    private GroupBox gbDeviceInfo;
    private ToolStripMenuItem aboutToolStripMenuItem;
    private ToolStripMenuItem qiutToolStripMenuItem;
    private MenuStrip menuStrip1;
    private GroupBox gbCyclReadInterv;
    private GroupBox gbCyclWriteInterv;
    private Label lblPresetView;
    private Button btnPresetShow;
    private TextBox tbPresetMessage;
    private Button btnPresetPrepare;
    private Button btnPresetLoad;
    private Button btnPresetSave;
    private DataGridViewTextBoxColumn Index;
    private DataGridViewTextBoxColumn presetSunsName;
    private DataGridViewTextBoxColumn presetDID;
    private DataGridView dgvPreset;
    private GroupBox gbPreset;
    private Label lblPresetSelModeActive;
    private TextBox tbPresetNumElem;
    private Label lblPresetNumElem;
    private Button btnPresetClearList;
    private CheckBox cbPresetSelMode;
    private CheckBox cbPreset;
    private Label lblIP;
    private TextBox txtIP;
    private DataGridViewTextBoxColumn Column4;
    private Label lblPowEinh;
    private Label lblReactPowEinh;
    private Button button_UPDATE_BOTH_POWER;
    private Button button_UPDATE_REACT_POWER;
    private Button btnDevScan;
    private Label lblCsvSelectMode;
    private Button btnCSVClearList;
    private Label lblCSVNumElem;
    private TextBox tbCSVNumElem;
    private CheckBox cbCSVLoggingActive;
    private Button btnCSVStartLogging;
    private Button btnCSVStoppLogging;
    private CheckBox cbCSVLogging;
    private GroupBox gbCSVLogging;
    private CheckBox cbCSVSelectMode;
    private Label lblReactPow;
    private GroupBox gbAddr;
    private Label lblAddr;
    private TextBox tbAddr;
    private Panel panel2;
    private Label lblMinDisChVolt;
    private Label lblMaxChaVolt;
    private Label lblMaxDisChCurr;
    private Label lblMaxChaCurr;
    private Label lblPowOut;
    private NumericUpDown tbWrSunSVal_reactPow;
    private Label lblPower;
    private Label lblInverter;
    private Label lblBatLim;
    private Label lblWd_ms;
    private Label lblWd;
    private CheckBox cbKeepConnAlive;
    private Label lblAttention;
    private Label lblReadCyclLed;
    private Label lblWriteCyclLed;
    private CheckBox cbWriteCyclLed;
    private CheckBox cbReadCyclLed;
    private Label lblReadCyclIntervalEinh;
    private Label lblWriteCyclIntervalEinh;
    private Label lblWriteCyclInterval;
    private Label lblReadCyclInterval;
    private CheckBox cbWriteCyclIntervall;
    private NumericUpDown nudWriteCyclInterval;
    private NumericUpDown nudReadCyclInterval;
    private CheckBox cbBGExtensions;
    private Label lblValWrPre;
    private CheckBox cbShowScalefact;
    private CheckBox cbShowNiValues;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private DataGridView dgvRepeatblock;
    private TextBox tbRepeatblock;
    private TextBox tbModelHeadline;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private Button button_INV_STANDBY;
    private Button button_INV_OFF;
    private Button button_UPDATE_POWER;
    private Button button_INV_CONNECT;
    private Button button_UPDATE_LIMITS;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridView dgvFixblock;
    private NumericUpDown tbWrSunSVal;
    private Button btnRegisterSet;
    private CheckBox cbLogging;
    private GroupBox gbConnection;
    private Label lblTime;
    private TextBox tbxTime;
    private Button btnModbusBasic;
    private TextBox tbWrSunSValReturn;
    private Label lblWrSunSValReturn;
    private Label lblWrSelModReg;
    private ComboBox cmbSelSunSModFilter;
    private Label lblWrFilter;
    private Button btnStopWrSunSVal;
    private CheckBox cbReadCyclic;
    private CheckBox cbWriteCyclic;
    private CheckBox cbWrHexView;
    private Label lblValWr;
    private Label lblModelWrVal;
    private TextBox tbModelWrVal;
    private TextBox tbErr;
    private CheckBox cbUDP;
    private Label lblReadCMD;
    private RadioButton rbFC4;
    private RadioButton rbFC3;
    private CheckBox cbViewHex;
    private Label lblInfo;
    private Button btnWrSunSVal;
    private TextBox tbWrSunSStr;
    private TextBox lblWrSunSValUnit;
    private ComboBox cmbSelSunSVal;
    private GroupBox gbWrVal;
    private Label label3;
    private Label lblRead;
    private Label lblSelectModel;
    private Button btnReadStart;
    private Button btnReadStop;
    private ComboBox cbbBaudrate;
    private ComboBox cmbModelList;
    private Label label1;
    private DataGridViewTextBoxColumn Column3;
    private DataGridViewTextBoxColumn Column2;
    private DataGridViewTextBoxColumn Column1;
    private DataGridView dataGridView1;
    private TextBox tbxSunS;
    private TextBox txtConnectedStatus;
    private Button btnDisconnect;
    private Button btnConnect;
    private Label lblBaudrate;
    private TextBox txtPortInput;
    private Label lblPort;
    private TextBox txtIpAddressInput;
    private Label lblIpAddress;
    private ComboBox cbbStopbits;
    private Label lblStopbits;
    private ComboBox cbbParity;
    private Label lblParity;
    private TextBox txtSlaveAddressInput;
    private Label lblSlaveAddress;
    private ComboBox cbbSelectComPort;
    private Label lblCOMPort;
    private ComboBox cbModbusConnIF;
    private GroupBox gbBGExtensions;
    private NumericUpDown tbWrSunSVal_power;
    private NumericUpDown tbWrSunSVal_max_charge_current;
    private NumericUpDown tbWrSunSVal_max_discharge_current;
    private NumericUpDown tbWrSunSVal_max_charge_voltage;
    private NumericUpDown tbWrSunSVal_min_discharge_voltage;
    private NumericUpDown tbWrSunSVal_watchdog;
    private Button button_update_watchdog;

    /// <summary>
    /// Returns the addr of the first deviceModels entry whose DID equals did. The scan also stops
    /// at the first entry with DID 0, so a DID that does not appear before that entry yields the
    /// addr of the DID-0 entry instead. Only entries before the first DID 0 are searched.
    /// </summary>
    private uint getDeviceModelAddrByDID(uint did) {
      int i = 0;

      while (i < deviceModels.Length && (deviceModels[i].DID > 0) && (deviceModels[i].DID != did))
        i++;

      return (deviceModels[i].addr);
    }

    /// <summary>
    /// Uses the same scan over modelDescription and returns vers. For example, with DIDs 1, 101, 0,
    /// a lookup of 160 stops on the third entry and returns the vers stored there.
    /// </summary>
    private int getModelMajorVersionByDID(uint did) {
      int i = 0;

      while (i < modelDescription.Length
             && (modelDescription[i].DID > 0)
             && (modelDescription[i].DID != did))
        i++;

      return (modelDescription[i].vers);
    }

    /// <summary>
    /// Mirrors getDeviceModelAddrByDID but returns len instead of addr. It stops at the same DID-0
    /// entry, so for a given did both lookups land on the same entry and the address and length
    /// describe one model.
    /// </summary>
    private uint getDeviceModelLenByDID(uint did) {
      int i = 0;

      while (i < deviceModels.Length && (deviceModels[i].DID > 0) && (deviceModels[i].DID != did))
        i++;

      return (deviceModels[i].len);
    }

    /// <summary>
    /// Unlike the other lookups, this scan also stops at a null slot. The result is true only when
    /// the slot it stopped on is non-null and holds did exactly, so stopping on a DID-0 or null
    /// entry means the DID is unsupported.
    /// </summary>
    private bool isDIDsuppByDevice(uint did) {
      int i = 0;

      while (i < deviceModels.Length && (deviceModels[i] != null) && (deviceModels[i].DID != 0) && (deviceModels[i].DID != did))
        i++;

      if ((deviceModels[i] != null) && (deviceModels[i].DID == did))
        return (true);
      else
        return (false);
    }

    /// <summary>
    /// Checks every modelDescription entry with no early stop at DID 0, so entries after a DID-0
    /// entry still count. A did of 0 returns true if any entry holds DID 0.
    /// </summary>
    private bool isDIDsuppByTool(uint did) {
      bool Retval = false;

      for (int ctr = 0; ctr < modelDescription.Length; ctr++) {
        if (modelDescription[ctr].DID == did)
          Retval = true;
      }

      return (Retval);
    }

    /// <summary>
    /// Tells whether the raw registers hold the not-implemented marker for valType, using the
    /// sentinel from sunsValTypesHash.
    /// </summary>
    private bool isNotImplemented(uint[] regArr, string valType) {
      int i;
      bool Retval = false;
      long notImpVal = long.MaxValue;

      // Types missing from the table keep long.MaxValue. No one- or two-register value (at most
      // 0xFFFFFFFF) can equal it, so unknown types are never reported as not implemented.
      if (sunsValTypesHash.Contains(valType)) {
        notImpVal = ((SunsValTypeClass)sunsValTypesHash[valType]).notImpVal;
      } else {
        notImpVal = long.MaxValue;
      }

      // An empty string array skips the loop and so counts as not implemented.
      if (valType == "string") {
        Retval = true;
        // A string counts as not implemented when every register is 0.
        for (i = 0; i < regArr.Length; i++) {
          if (regArr[i] != 0)
            Retval = false;
        }
      } else {
        long tmpval;
        // Registers are combined high word first, each masked to 16 bits. An int32 read as 0x8000,
        // 0x0000 gives 2147483648, the int32 sentinel, while an int16 of 0x8000 gives 32768.
        if (regArr.Length == 1)
          tmpval = regArr[0] & 0xffff;
        else if (regArr.Length == 2)
          tmpval = ((regArr[0] & 0xffff) << 16) + (regArr[1] & 0xffff);
        else
          tmpval = 0;
        // Arrays of any other length leave tmpval at 0, which equals none of the non-string
        // sentinels that GetSunsValTypes defines.
        if (tmpval == notImpVal)
          Retval = true;
      }

      return (Retval);
    }


    /// <summary>
    /// Formats registers for display and stores the decoded result in sunsValProprtties through
    /// ref: valString and byteArr for strings, value for numbers. notImp takes priority over the
    /// data and shows n.i. An empty rdData returns the "?" placeholder and leaves the properties
    /// untouched.
    /// </summary>
    private string getDisplayStringofValue(uint[] rdData, bool notImp, ref SunSDataTypeInfoClass sunsValProprtties) {
      string retstr = "?";
      long tmpval = 0;
      int i;
      int end = 0;

      /* check if return value is valid */
      if (notImp) {
        retstr = "n.i.";
      } else if (rdData.Length > 0) {

        if (sunsValProprtties.type == "string") {
          // Each register supplies two bytes, low byte first, so byteArr gets size * 2 entries.
          // rdData must hold at least size registers, or the indexing throws.
          sunsValProprtties.byteArr = new byte[sunsValProprtties.size * 2];
          for (i = 0; i < sunsValProprtties.size; i++) {
            sunsValProprtties.byteArr[i * 2] = (Byte)(rdData[i] & 0x00ff);
            sunsValProprtties.byteArr[i * 2 + 1] = (Byte)((rdData[i] & 0xff00) >> 8);
          }
          // The text decoded in LowHigh order is cut at the first NUL. Trailing spaces are then
          // removed only from the returned string; valString keeps them.
          sunsValProprtties.valString = ModbusClient.ConvertRegistersToString(rdData, 0, sunsValProprtties.size * 2, ModbusClient.RegisterOrder.LowHigh);
          retstr = sunsValProprtties.valString;
          end = retstr.IndexOf('\0');
          if (end > -1) {
            sunsValProprtties.valString = retstr.Substring(0, end);
          } else {
            // Without a NUL, the text fills all size * 2 characters.
            sunsValProprtties.valString = retstr.Substring(0, ((int)sunsValProprtties.size * 2));
          }
          retstr = sunsValProprtties.valString.TrimEnd(' ');
        } else {
          if (sunsValProprtties.size == 1) {
            // Unsigned 16-bit types are masked and then scaled. Other single-register types go
            // through Int16 so the sign bit counts: 0xFFF6 with sfValue 0.1 gives -10 * 0.1 =
            // -1.0.
            if (sunsValProprtties.type == "uint16" || sunsValProprtties.type == "enum16" || sunsValProprtties.type == "count") {
              sunsValProprtties.value = (rdData[0] & 0xffff) * sunsValProprtties.sfValue;
            } else {
              sunsValProprtties.value = (Int16)(rdData[0] & 0xffff) * sunsValProprtties.sfValue;
            }
          } else if (sunsValProprtties.type == "float32") {
            // Multi-register values use rdData[0] as the high word. Unlike the single-register
            // branch, none of them is multiplied by sfValue in this method.
            sunsValProprtties.value = getFLOAT32from2Registers((rdData[0] & 0xffff), (rdData[1] & 0xffff));
          } else if (sunsValProprtties.type == "int32") {
            // Signed: 0xFFFF and 0xFFFE give -2.
            sunsValProprtties.value = (int)(((rdData[0] & 0xffff) << 16) + (rdData[1] & 0xffff));
          } else {
            // Any other two-register type, such as uint32, is combined as an unsigned 32-bit
            // number, so 0xFFFF, 0xFFFF gives 4294967295.
            sunsValProprtties.value = (((rdData[0] & 0xffff) << 16) + (rdData[1] & 0xffff));
          }

          // The number of float32 decimals depends on units: two for A and Hz, one for V, C and
          // Pct, and none otherwise. For example, 49.987 Hz shows as 49.99.
          if (sunsValProprtties.type == "float32") {
            if ((sunsValProprtties.units == "A") || (sunsValProprtties.units == "Hz")) {
              retstr = string.Format("{0,0:0.00}", sunsValProprtties.value);
            } else if ((sunsValProprtties.units == "V") || (sunsValProprtties.units == "C") || (sunsValProprtties.units == "Pct")) {
              retstr = string.Format("{0,0:0.0}", sunsValProprtties.value);
            } else {
              retstr = string.Format("{0,0:0}", sunsValProprtties.value);
            }

          } else if (sunsValProprtties.type == "bitfield16") {
            // Bitfields are shown as zero-padded hex of the raw register bits, not of value. The
            // 16-bit form pads to four digits and the 32-bit form to eight.
            tmpval = rdData[0] & 0xffff;
            retstr = string.Format("0x{0:x04}", tmpval);
          } else if (sunsValProprtties.type == "bitfield32") {
            tmpval = getACC32from2Registers((rdData[0] & 0xffff), (rdData[1] & 0xffff));
            retstr = string.Format("0x{0:x08}", tmpval);
          } else if (sunsValProprtties.sfValue >= 1) {
            retstr = string.Format("{0,0:0}", sunsValProprtties.value);
          } else if (sunsValProprtties.sfValue == 0.1) {
            retstr = string.Format("{0,0:0.0}", sunsValProprtties.value);
          } else if (sunsValProprtties.sfValue == 0.01) {
            retstr = string.Format("{0,0:0.00}", sunsValProprtties.value);
          } else {
            retstr = string.Format("{0,0:0.000}", sunsValProprtties.value);
          }
        }
      }
      return (retstr);
    }

    /// <summary>
    /// Builds the lookup from SunSpec type names to their not-implemented sentinel. The third
    /// constructor argument is 1 for the 16-bit types, 2 for the 32-bit ones and -1 for string.
    /// </summary>
    private Hashtable GetSunsValTypes() {
      Hashtable Retval = new Hashtable();

      // The signed 16-bit sentinel is 0x8000 (32768) and the unsigned 16-bit ones are 0xFFFF.
      // int32 uses 0x80000000, and the unsigned 32-bit types, float32 included, use 0xFFFFFFFF.
      // These match the high-word-first value that isNotImplemented builds.
      SunsValTypeClass NonImplClassPad = new SunsValTypeClass("pad", 32768, 1);
      SunsValTypeClass NonImplClassInt16 = new SunsValTypeClass("int16", 32768, 1);
      SunsValTypeClass NonImplClassInt32 = new SunsValTypeClass("int32", ((long)1 << 31), 2);
      SunsValTypeClass NonImplClassUint16 = new SunsValTypeClass("uint16", (1 << 16) - 1, 1);
      SunsValTypeClass NonImplClassCount = new SunsValTypeClass("count", (1 << 16) - 1, 1);
      SunsValTypeClass NonImplClassUInt32 = new SunsValTypeClass("uint32", ((long)1 << 32) - 1, 2);
      SunsValTypeClass NonImplClassEnum16 = new SunsValTypeClass("enum16", (1 << 16) - 1, 1);
      SunsValTypeClass NonImplClassFloat32 = new SunsValTypeClass("float32", ((long)1 << 32) - 1, 2);
      // isNotImplemented never compares against the string sentinel 0; it tests strings by
      // checking every register for zero instead.
      SunsValTypeClass NonImplClassString = new SunsValTypeClass("string", 0, -1);
      SunsValTypeClass NonImplClassBitfield16 = new SunsValTypeClass("bitfield16", (1 << 16) - 1, 1);
      SunsValTypeClass NonImplClassBitfield32 = new SunsValTypeClass("bitfield32", ((long)1 << 32) - 1, 2);

      // Hashtable.Add throws on a duplicate key, so each identifier can be added only once. String
      // keys compare case-sensitively, so valType must match these names exactly to find its
      // sentinel.
      Retval.Add(NonImplClassPad.identifier, NonImplClassPad);
      Retval.Add(NonImplClassInt16.identifier, NonImplClassInt16);
      Retval.Add(NonImplClassInt32.identifier, NonImplClassInt32);
      Retval.Add(NonImplClassUint16.identifier, NonImplClassUint16);
      Retval.Add(NonImplClassCount.identifier, NonImplClassCount);
      Retval.Add(NonImplClassUInt32.identifier, NonImplClassUInt32);
      Retval.Add(NonImplClassEnum16.identifier, NonImplClassEnum16);
      Retval.Add(NonImplClassFloat32.identifier, NonImplClassFloat32);
      Retval.Add(NonImplClassString.identifier, NonImplClassString);
      Retval.Add(NonImplClassBitfield16.identifier, NonImplClassBitfield16);
      Retval.Add(NonImplClassBitfield32.identifier, NonImplClassBitfield32);

      return (Retval);
    }

  }



}
