/*
 * Builds the form's modelData table of SunSpec point descriptors for models 1, 102, 103, 113, 120
 * to 123, 126, 129, 130, 132, 135, 136, 160, 403 and 404. initModelData first puts a new
 * dataFieldType in every slot, then calls init on slots 0 to 615 in a fixed order, with the models
 * in ascending number. Each call passes a model number, a 0 or 1 group mark, a register offset and
 * width, a short name, a label, a type, a unit string, the name of a scale-factor point and a
 * two-flag access array. Within a model, offsets begin at 0 and each row starts where the row
 * before it ends.
 */
using System;
using System.Windows.Forms;
using SunSpecClient;

namespace SunSpecClient
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Fills modelData in place; it returns nothing and reads no other state. modelData must
        /// already exist with at least 616 slots, because the highest index written is 615. A
        /// shorter array throws IndexOutOfRangeException at the first index equal to its length,
        /// after the slots below that index have been filled. Running the method again puts a fresh
        /// element in every slot and writes the same values, so repeat calls give the same table.
        /// </summary>
        void initModelData()
        {
            // Counter for the fill loop only. Every init call below uses a literal index, so
            // adding a row means adding a line with the next free index.
            int i;
            // Two-flag array passed as the last init argument. Its first flag is true in every
            // array declared here, so only the second flag tells rw and rws apart. This array goes
            // to every row of models 122, 160, 403 and 404, to the scale-factor rows of 121 and
            // 123, and to the curve models' header rows from NCrv onward and their ReadOnly rows.
            bool[] rw = { true, false };
            // ro is given the same array object as rw, not a copy, so it also holds {true, false}
            // and init receives identical flags from either name. Models 1, 102, 103, 113 and 120
            // pass ro on every row, and no later row passes it. Because one object goes to many
            // calls, any later change to an element of rw would also show through ro.
            bool[] ro = rw;
            // Both flags set. Passed on the setting rows of models 121 and 123, and on the five
            // leading control rows and the per-curve points of curve models 126, 129, 130, 132,
            // 135 and 136. Each of those models switches to rw for its scale factors, counts and
            // ReadOnly row, so the choice between the two arrays follows the kind of row rather
            // than the model.
            bool[] rws = { true, true };

            // Creates an element in every slot of modelData, including any slot past index 615
            // that no init call below reaches; such slots keep a freshly constructed
            // dataFieldType. This loop must run before the init calls, because a slot that was
            // never assigned holds only the array's default value.
            for (i = 0; i < modelData.Length; i++ )
            {
                // A separate new instance goes into each slot, so no two slots share one element
                // and init on one index cannot change another.
                modelData[i] = new dataFieldType();
            }
            // Model 1 block: seven rows at offsets 0, 16, 32, 40, 48, 64 and 65, with widths 16,
            // 16, 8, 8, 16, 1 and 1. Each offset is the previous offset plus its width, so the
            // block spans 66 registers. Widths count 16-bit registers, so the 16-register
            // manufacturer string holds up to 32 bytes. Every row passes ro, and none names a
            // scale factor.
            modelData[0].init(   1, 0,  0, 16, "Mn", "Manufacturer", "string", "", "", ro);
            modelData[1].init(   1, 0, 16, 16, "Md", "Model", "string", "", "", ro);
            modelData[2].init(   1, 0, 32,  8, "Opt", "Options", "string", "", "", ro);
            modelData[3].init(   1, 0, 40,  8, "Vr", "Version", "string", "", "", ro);
            modelData[4].init(   1, 0, 48, 16, "SN", "Serial Number", "string", "", "", ro);
            // DA is the only numeric point in model 1. It is one uint16 register at offset 64,
            // directly after the serial number, which starts at 48 and is 16 registers wide (48 +
            // 16 = 64).
            modelData[5].init(   1, 0, 64,  1, "DA", "Device Address", "uint16", "", "", ro);
            // Pad row of type "pad" at offset 65, which brings model 1 to 66 registers. Its label
            // is the empty string, as on every scale-factor row of models 102 and 103.
            modelData[6].init(   1, 0, 65,  1, "Pad", "", "pad", "", "", ro);
            // Model 102 starts over at offset 0. Each measured point names, in the fifth string
            // argument, the scale-factor row that scales it. Here the four current rows all name
            // A_SF, which sits at offset 4 after them. Under SunSpec's value × 10^SF rule, a raw
            // 1234 with an A_SF of -2 reads as 12.34 A. Every row of models 102 and 103 takes one
            // register, except the 32-bit accumulator and the bitfields, which take two.
            modelData[7].init( 102, 0,  0,  1, "A", "Amps", "uint16", "A", "A_SF", ro);
            modelData[8].init( 102, 0,  1,  1, "AphA", "Amps PhaseA", "uint16", "A", "A_SF", ro);
            modelData[9].init( 102, 0,  2,  1, "AphB", "Amps PhaseB", "uint16", "A", "A_SF", ro);
            modelData[10].init(102, 0,  3,  1, "AphC", "Amps PhaseC", "uint16", "A", "A_SF", ro);
            // A_SF has type sunssf, an empty label and no scale factor of its own. Every non-empty
            // scale-factor name in this table matches a sunssf row of the same model. Renaming or
            // moving a scale-factor row therefore means changing each row that names it.
            modelData[11].init(102, 0,  4,  1, "A_SF", "", "sunssf", "", "", ro);
            // The line-to-line voltages here use the short names PPVphAB, PPVphBC and PPVphCA,
            // while the matching rows of model 103 use PhVphAB, PhVphBC and PhVphCA. A lookup by
            // short name has to use the exact string of the model in hand. All six voltage rows
            // share V_SF at offset 11.
            modelData[12].init(102, 0,  5,  1, "PPVphAB", "Phase Voltage AB", "uint16", "V", "V_SF", ro);
            modelData[13].init(102, 0,  6,  1, "PPVphBC", "Phase Voltage BC", "uint16", "V", "V_SF", ro);
            modelData[14].init(102, 0,  7,  1, "PPVphCA", "Phase Voltage CA", "uint16", "V", "V_SF", ro);
            modelData[15].init(102, 0,  8,  1, "PhVphA", "Phase Voltage AN", "uint16", "V", "V_SF", ro);
            modelData[16].init(102, 0,  9,  1, "PhVphB", "Phase Voltage BN", "uint16", "V", "V_SF", ro);
            modelData[17].init(102, 0, 10,  1, "PhVphC", "Phase Voltage CN", "uint16", "V", "V_SF", ro);
            modelData[18].init(102, 0, 11,  1, "V_SF", "", "sunssf", "", "", ro);
            // W is int16 while the current and voltage rows are uint16, so this raw value can be
            // negative. Each of W, Hz, VA, VAr and PF is followed directly by its own scale-factor
            // row, filling offsets 12 to 21 as value/scale pairs.
            modelData[19].init(102, 0, 12,  1, "W", "Watts", "int16", "W", "W_SF", ro);
            modelData[20].init(102, 0, 13,  1, "W_SF", "", "sunssf", "", "", ro);
            modelData[21].init(102, 0, 14,  1, "Hz", "Hz", "uint16", "Hz", "Hz_SF", ro);
            modelData[22].init(102, 0, 15,  1, "Hz_SF", "", "sunssf", "", "", ro);
            modelData[23].init(102, 0, 16,  1, "VA", "VA", "int16", "VA", "VA_SF", ro);
            modelData[24].init(102, 0, 17,  1, "VA_SF", "", "sunssf", "", "", ro);
            modelData[25].init(102, 0, 18,  1, "VAr", "VAr", "int16", "var", "VAr_SF", ro);
            modelData[26].init(102, 0, 19,  1, "VAr_SF", "", "sunssf", "", "", ro);
            // PF carries the unit string "Pct" and has its own PF_SF at offset 21. With a PF_SF of
            // -1, a raw -955 gives -95.5.
            modelData[27].init(102, 0, 20,  1, "PF", "PF", "int16", "Pct", "PF_SF", ro);
            modelData[28].init(102, 0, 21,  1, "PF_SF", "", "sunssf", "", "", ro);
            // WH is acc32 and two registers wide, so it covers offsets 22 and 23, and WH_SF lands
            // at 24 (22 + 2). The DC rows that follow go back to one-register value/scale pairs at
            // 25 to 30.
            modelData[29].init(102, 0, 22,  2, "WH", "WattHours", "acc32", "Wh", "WH_SF", ro);
            modelData[30].init(102, 0, 24,  1, "WH_SF", "", "sunssf", "", "", ro);
            modelData[31].init(102, 0, 25,  1, "DCA", "DC Amps", "uint16", "A", "DCA_SF", ro);
            modelData[32].init(102, 0, 26,  1, "DCA_SF", "", "sunssf", "", "", ro);
            modelData[33].init(102, 0, 27,  1, "DCV", "DC Voltage", "uint16", "V", "DCV_SF", ro);
            modelData[34].init(102, 0, 28,  1, "DCV_SF", "", "sunssf", "", "", ro);
            modelData[35].init(102, 0, 29,  1, "DCW", "DC Watts", "int16", "W", "DCW_SF", ro);
            modelData[36].init(102, 0, 30,  1, "DCW_SF", "", "sunssf", "", "", ro);
            // The four temperatures at 31 to 34 are int16 with unit C, and all four name Tmp_SF at
            // 35, so one scale factor applies to every temperature reading.
            modelData[37].init(102, 0, 31,  1, "TmpCab", "Cabinet Temperature", "int16", "C", "Tmp_SF", ro);
            modelData[38].init(102, 0, 32,  1, "TmpSnk", "Heat Sink Temperature", "int16", "C", "Tmp_SF", ro);
            modelData[39].init(102, 0, 33,  1, "TmpTrns", "Transformer Temperature", "int16", "C", "Tmp_SF", ro);
            modelData[40].init(102, 0, 34,  1, "TmpOt", "Other Temperature", "int16", "C", "Tmp_SF", ro);
            modelData[41].init(102, 0, 35,  1, "Tmp_SF", "", "sunssf", "", "", ro);
            // St and StVnd are enum16 rows at 36 and 37 with no units and no scale factor, so the
            // raw register value is their whole content.
            modelData[42].init(102, 0, 36,  1, "St", "Operating State", "enum16", "", "", ro);
            modelData[43].init(102, 0, 37,  1, "StVnd", "Vendor Operating State", "enum16", "", "", ro);
            // Six bitfield32 rows, two registers each, fill offsets 38 to 49 (38 + 6 × 2 = 50).
            // Model 102 as listed therefore spans 50 registers, with its last row, EvtVnd4, at 48.
            modelData[44].init(102, 0, 38,  2, "Evt1", "Event1", "bitfield32", "", "", ro);
            modelData[45].init(102, 0, 40,  2, "Evt2", "Event Bitfield 2", "bitfield32", "", "", ro);
            modelData[46].init(102, 0, 42,  2, "EvtVnd1", "Vendor Event Bitfield 1", "bitfield32", "", "", ro);
            modelData[47].init(102, 0, 44,  2, "EvtVnd2", "Vendor Event Bitfield 2", "bitfield32", "", "", ro);
            modelData[48].init(102, 0, 46,  2, "EvtVnd3", "Vendor Event Bitfield 3", "bitfield32", "", "", ro);
            modelData[49].init(102, 0, 48,  2, "EvtVnd4", "Vendor Event Bitfield 4", "bitfield32", "", "", ro);
            // Model 103 repeats model 102 row for row: same offsets, widths, types, units,
            // scale-factor names and ro flags. It differs only in the model number and in the
            // three line-to-line voltage short names. A layout change made in one of these two
            // blocks does not reach the other unless it is copied there.
            modelData[50].init(103, 0,  0,  1, "A", "Amps", "uint16", "A", "A_SF", ro);
            modelData[51].init(103, 0,  1,  1, "AphA", "Amps PhaseA", "uint16", "A", "A_SF", ro);
            modelData[52].init(103, 0,  2,  1, "AphB", "Amps PhaseB", "uint16", "A", "A_SF", ro);
            modelData[53].init(103, 0,  3,  1, "AphC", "Amps PhaseC", "uint16", "A", "A_SF", ro);
            modelData[54].init(103, 0,  4,  1, "A_SF", "", "sunssf", "", "", ro);
            modelData[55].init(103, 0,  5,  1, "PhVphAB", "Phase Voltage AB", "uint16", "V", "V_SF", ro);
            modelData[56].init(103, 0,  6,  1, "PhVphBC", "Phase Voltage BC", "uint16", "V", "V_SF", ro);
            modelData[57].init(103, 0,  7,  1, "PhVphCA", "Phase Voltage CA", "uint16", "V", "V_SF", ro);
            modelData[58].init(103, 0,  8,  1, "PhVphA", "Phase Voltage AN", "uint16", "V", "V_SF", ro);
            modelData[59].init(103, 0,  9,  1, "PhVphB", "Phase Voltage BN", "uint16", "V", "V_SF", ro);
            modelData[60].init(103, 0, 10,  1, "PhVphC", "Phase Voltage CN", "uint16", "V", "V_SF", ro);
            modelData[61].init(103, 0, 11,  1, "V_SF", "", "sunssf", "", "", ro);
            modelData[62].init(103, 0, 12,  1, "W", "Watts", "int16", "W", "W_SF", ro);
            modelData[63].init(103, 0, 13,  1, "W_SF", "", "sunssf", "", "", ro);
            modelData[64].init(103, 0, 14,  1, "Hz", "Hz", "uint16", "Hz", "Hz_SF", ro);
            modelData[65].init(103, 0, 15,  1, "Hz_SF", "", "sunssf", "", "", ro);
            modelData[66].init(103, 0, 16,  1, "VA", "VA", "int16", "VA", "VA_SF", ro);
            modelData[67].init(103, 0, 17,  1, "VA_SF", "", "sunssf", "", "", ro);
            modelData[68].init(103, 0, 18,  1, "VAr", "VAr", "int16", "var", "VAr_SF", ro);
            modelData[69].init(103, 0, 19,  1, "VAr_SF", "", "sunssf", "", "", ro);
            modelData[70].init(103, 0, 20,  1, "PF", "PF", "int16", "Pct", "PF_SF", ro);
            modelData[71].init(103, 0, 21,  1, "PF_SF", "", "sunssf", "", "", ro);
            modelData[72].init(103, 0, 22,  2, "WH", "WattHours", "acc32", "Wh", "WH_SF", ro);
            modelData[73].init(103, 0, 24,  1, "WH_SF", "", "sunssf", "", "", ro);
            modelData[74].init(103, 0, 25,  1, "DCA", "DC Amps", "uint16", "A", "DCA_SF", ro);
            modelData[75].init(103, 0, 26,  1, "DCA_SF", "", "sunssf", "", "", ro);
            modelData[76].init(103, 0, 27,  1, "DCV", "DC Voltage", "uint16", "V", "DCV_SF", ro);
            modelData[77].init(103, 0, 28,  1, "DCV_SF", "", "sunssf", "", "", ro);
            modelData[78].init(103, 0, 29,  1, "DCW", "DC Watts", "int16", "W", "DCW_SF", ro);
            modelData[79].init(103, 0, 30,  1, "DCW_SF", "", "sunssf", "", "", ro);
            modelData[80].init(103, 0, 31,  1, "TmpCab", "Cabinet Temperature", "int16", "C", "Tmp_SF", ro);
            modelData[81].init(103, 0, 32,  1, "TmpSnk", "Heat Sink Temperature", "int16", "C", "Tmp_SF", ro);
            modelData[82].init(103, 0, 33,  1, "TmpTrns", "Transformer Temperature", "int16", "C", "Tmp_SF", ro);
            modelData[83].init(103, 0, 34,  1, "TmpOt", "Other Temperature", "int16", "C", "Tmp_SF", ro);
            modelData[84].init(103, 0, 35,  1, "Tmp_SF", "", "sunssf", "", "", ro);
            modelData[85].init(103, 0, 36,  1, "St", "Operating State", "enum16", "", "", ro);
            modelData[86].init(103, 0, 37,  1, "StVnd", "Vendor Operating State", "enum16", "", "", ro);
            modelData[87].init(103, 0, 38,  2, "Evt1", "Event1", "bitfield32", "", "", ro);
            modelData[88].init(103, 0, 40,  2, "Evt2", "Event Bitfield 2", "bitfield32", "", "", ro);
            modelData[89].init(103, 0, 42,  2, "EvtVnd1", "Vendor Event Bitfield 1", "bitfield32", "", "", ro);
            modelData[90].init(103, 0, 44,  2, "EvtVnd2", "Vendor Event Bitfield 2", "bitfield32", "", "", ro);
            modelData[91].init(103, 0, 46,  2, "EvtVnd3", "Vendor Event Bitfield 3", "bitfield32", "", "", ro);
            // EvtVnd4 at 48, with width 2, closes model 103 at 50 registers, the same span as
            // model 102.
            modelData[92].init(103, 0, 48,  2, "EvtVnd4", "Vendor Event Bitfield 4", "bitfield32", "", "", ro);
            // Model 113 lists the same quantities as model 102, but as float32 values two
            // registers wide. Every row has an empty scale-factor name, since a float needs no
            // power-of-ten scaling. Offsets step by 2, from A at 0 to TmpOt at 44, and the model
            // has no sunssf rows.
            modelData[93].init(113, 0,  0,  2, "A", "Amps", "float32", "A", "", ro);
            modelData[94].init(113, 0,  2,  2, "AphA", "Amps PhaseA", "float32", "A", "", ro);
            modelData[95].init(113, 0,  4,  2, "AphB", "Amps PhaseB", "float32", "A", "", ro);
            modelData[96].init(113, 0,  6,  2, "AphC", "Amps PhaseC", "float32", "A", "", ro);
            // The line-to-line voltage names here follow model 102 (PPVphAB and so on), not model
            // 103.
            modelData[97].init(113, 0,  8,  2, "PPVphAB", "Phase Voltage AB", "float32", "V", "", ro);
            modelData[98].init(113, 0, 10,  2, "PPVphBC", "Phase Voltage BC", "float32", "V", "", ro);
            modelData[99].init(113, 0, 12,  2, "PPVphCA", "Phase Voltage CA", "float32", "V", "", ro);
            modelData[100].init(113, 0, 14, 2, "PhVphA", "Phase Voltage AN", "float32", "V", "", ro);
            modelData[101].init(113, 0, 16, 2, "PhVphB", "Phase Voltage BN", "float32", "V", "", ro);
            modelData[102].init(113, 0, 18, 2, "PhVphC", "Phase Voltage CN", "float32", "V", "", ro);
            modelData[103].init(113, 0, 20, 2, "W", "Watts", "float32", "W", "", ro);
            modelData[104].init(113, 0, 22, 2, "Hz", "Hz", "float32", "Hz", "", ro);
            modelData[105].init(113, 0, 24, 2, "VA", "VA", "float32", "VA", "", ro);
            modelData[106].init(113, 0, 26, 2, "VAr", "VAr", "float32", "var", "", ro);
            modelData[107].init(113, 0, 28, 2, "PF", "PF", "float32", "Pct", "", ro);
            // WH is float32 at 30 here rather than acc32. It keeps the two-register width, so the
            // DC rows after it stay on even offsets.
            modelData[108].init(113, 0, 30, 2, "WH", "WattHours", "float32", "Wh", "", ro);
            modelData[109].init(113, 0, 32, 2, "DCA", "DC Amps", "float32", "A", "", ro);
            modelData[110].init(113, 0, 34, 2, "DCV", "DC Voltage", "float32", "V", "", ro);
            modelData[111].init(113, 0, 36, 2, "DCW", "DC Watts", "float32", "W", "", ro);
            modelData[112].init(113, 0, 38, 2, "TmpCab", "Cabinet Temperature", "float32", "C", "", ro);
            modelData[113].init(113, 0, 40, 2, "TmpSnk", "Heat Sink Temperature", "float32", "C", "", ro);
            modelData[114].init(113, 0, 42, 2, "TmpTrns", "Transformer Temperature", "float32", "C", "", ro);
            modelData[115].init(113, 0, 44, 2, "TmpOt", "Other Temperature", "float32", "C", "", ro);
            // St and StVnd remain one-register enum16 rows at 46 and 47, breaking the two-register
            // step. Together they take the two registers a float would, so the event bitfields
            // still start on an even offset, 48.
            modelData[116].init(113, 0, 46, 1, "St", "Operating State", "enum16", "", "", ro);
            modelData[117].init(113, 0, 47, 1, "StVnd", "Vendor Operating State", "enum16", "", "", ro);
            modelData[118].init(113, 0, 48, 2, "Evt1", "Event1", "bitfield32", "", "", ro);
            modelData[119].init(113, 0, 50, 2, "Evt2", "Event Bitfield 2", "bitfield32", "", "", ro);
            modelData[120].init(113, 0, 52, 2, "EvtVnd1", "Vendor Event Bitfield 1", "bitfield32", "", "", ro);
            modelData[121].init(113, 0, 54, 2, "EvtVnd2", "Vendor Event Bitfield 2", "bitfield32", "", "", ro);
            modelData[122].init(113, 0, 56, 2, "EvtVnd3", "Vendor Event Bitfield 3", "bitfield32", "", "", ro);
            // EvtVnd4 at 58, plus its width of 2, ends model 113 at 60 registers, ten more than
            // model 102's 50.
            modelData[123].init(113, 0, 58, 2, "EvtVnd4", "Vendor Event Bitfield 4", "bitfield32", "", "", ro);
            // Model 120 uses the short name as the label on every row, scale-factor rows included,
            // and every row passes ro. DERTyp is enum16 with no units or scale factor.
            modelData[124].init(120, 0,  0,  1, "DERTyp", "DERTyp", "enum16", "", "", ro);
            modelData[125].init(120, 0,  1,  1, "WRtg", "WRtg", "uint16", "W", "WRtg_SF", ro);
            modelData[126].init(120, 0,  2,  1, "WRtg_SF", "WRtg_SF", "sunssf", "", "", ro);
            modelData[127].init(120, 0,  3,  1, "VARtg", "VARtg", "uint16", "VA", "VARtg_SF", ro);
            modelData[128].init(120, 0,  4,  1, "VARtg_SF", "VARtg_SF", "sunssf", "", "", ro);
            // The four int16 quadrant ratings at 5 to 8 share VArRtg_SF at 9, so that one scale
            // factor rescales all four.
            modelData[129].init(120, 0,  5,  1, "VArRtgQ1", "VArRtgQ1", "int16", "var", "VArRtg_SF", ro);
            modelData[130].init(120, 0,  6,  1, "VArRtgQ2", "VArRtgQ2", "int16", "var", "VArRtg_SF", ro);
            modelData[131].init(120, 0,  7,  1, "VArRtgQ3", "VArRtgQ3", "int16", "var", "VArRtg_SF", ro);
            modelData[132].init(120, 0,  8,  1, "VArRtgQ4", "VArRtgQ4", "int16", "var", "VArRtg_SF", ro);
            modelData[133].init(120, 0,  9,  1, "VArRtg_SF", "VArRtg_SF", "sunssf", "", "", ro);
            modelData[134].init(120, 0, 10,  1, "ARtg", "ARtg", "uint16", "A", "ARtg_SF", ro);
            modelData[135].init(120, 0, 11,  1, "ARtg_SF", "ARtg_SF", "sunssf", "", "", ro);
            // The power-factor ratings carry the unit string "cos()" and share PFRtg_SF at 16.
            // Model 102's PF row uses "Pct" instead.
            modelData[136].init(120, 0, 12,  1, "PFRtgQ1", "PFRtgQ1", "int16", "cos()", "PFRtg_SF", ro);
            modelData[137].init(120, 0, 13,  1, "PFRtgQ2", "PFRtgQ2", "int16", "cos()", "PFRtg_SF", ro);
            modelData[138].init(120, 0, 14,  1, "PFRtgQ3", "PFRtgQ3", "int16", "cos()", "PFRtg_SF", ro);
            modelData[139].init(120, 0, 15,  1, "PFRtgQ4", "PFRtgQ4", "int16", "cos()", "PFRtg_SF", ro);
            modelData[140].init(120, 0, 16,  1, "PFRtg_SF", "PFRtg_SF", "sunssf", "", "", ro);
            modelData[141].init(120, 0, 17,  1, "WHRtg", "WHRtg", "uint16", "Wh", "WHRtg_SF", ro);
            modelData[142].init(120, 0, 18,  1, "WHRtg_SF", "WHRtg_SF", "sunssf", "", "", ro);
            modelData[143].init(120, 0, 19,  1, "AhrRtg", "AhrRtg", "uint16", "AH", "AhrRtg_SF", ro);
            modelData[144].init(120, 0, 20,  1, "AhrRtg_SF", "AhrRtg_SF", "sunssf", "", "", ro);
            modelData[145].init(120, 0, 21,  1, "MaxChaRte", "MaxChaRte", "uint16", "W", "MaxChaRte_SF", ro);
            modelData[146].init(120, 0, 22,  1, "MaxChaRte_SF", "MaxChaRte_SF", "sunssf", "", "", ro);
            modelData[147].init(120, 0, 23,  1, "MaxDisChaRte", "MaxDisChaRte", "uint16", "W", "MaxDisChaRte_SF", ro);
            modelData[148].init(120, 0, 24,  1, "MaxDisChaRte_SF", "MaxDisChaRte_SF", "sunssf", "", "", ro);
            // Pad at 25 closes model 120 at 26 registers, 0 to 25. Like model 1's pad it passes
            // ro, while the pads of models 129, 130, 135 and 136 pass rw.
            modelData[149].init(120, 0, 25,  1, "Pad", "Pad", "pad", "", "", ro);
            // Model 121 lists its twenty setting rows first, at offsets 0 to 19, all passing rws.
            // Its ten scale factors follow at 20 to 29, all passing rw. A setting's scale factor
            // is therefore not next to it: WMax at 0 names WMax_SF at 20.
            modelData[150].init(121, 0,  0,  1, "WMax", "WMax", "uint16", "W", "WMax_SF", rws);
            modelData[151].init(121, 0,  1,  1, "VRef", "VRef", "uint16", "V", "VRef_SF", rws);
            modelData[152].init(121, 0,  2,  1, "VRefOfs", "VRefOfs", "int16", "V", "VRefOfs_SF", rws);
            // VMax and VMin both name VMinMax_SF at 23, so the two limits always scale together.
            modelData[153].init(121, 0,  3,  1, "VMax", "VMax", "uint16", "V", "VMinMax_SF", rws);
            modelData[154].init(121, 0,  4,  1, "VMin", "VMin", "uint16", "V", "VMinMax_SF", rws);
            modelData[155].init(121, 0,  5,  1, "VAMax", "VAMax", "uint16", "VA", "VAMax_SF", rws);
            modelData[156].init(121, 0,  6,  1, "VArMaxQ1", "VArMaxQ1", "int16", "var", "VArMax_SF", rws);
            modelData[157].init(121, 0,  7,  1, "VArMaxQ2", "VArMaxQ2", "int16", "var", "VArMax_SF", rws);
            modelData[158].init(121, 0,  8,  1, "VArMaxQ3", "VArMaxQ3", "int16", "var", "VArMax_SF", rws);
            modelData[159].init(121, 0,  9,  1, "VArMaxQ4", "VArMaxQ4", "int16", "var", "VArMax_SF", rws);
            // WGra's unit string "% WMax/min" ties it to WMax. The row holds only that text and
            // the scale-factor name WGra_SF, which is at 26.
            modelData[160].init(121, 0, 10,  1, "WGra", "WGra", "uint16", "% WMax/min", "WGra_SF", rws);
            modelData[161].init(121, 0, 11,  1, "PFMinQ1", "PFMinQ1", "int16", "cos()", "PFMin_SF", rws);
            modelData[162].init(121, 0, 12,  1, "PFMinQ2", "PFMinQ2", "int16", "cos()", "PFMin_SF", rws);
            modelData[163].init(121, 0, 13,  1, "PFMinQ3", "PFMinQ3", "int16", "cos()", "PFMin_SF", rws);
            modelData[164].init(121, 0, 14,  1, "PFMinQ4", "PFMinQ4", "int16", "cos()", "PFMin_SF", rws);
            // VArAct, ClcTotVA and ConnPh are enum16 settings with no units or scale factor.
            // Offsets 15, 16 and 19 therefore carry raw codes among otherwise scaled rows.
            modelData[165].init(121, 0, 15,  1, "VArAct", "VArAct", "enum16", "", "", rws);
            modelData[166].init(121, 0, 16,  1, "ClcTotVA", "ClcTotVA", "enum16", "", "", rws);
            modelData[167].init(121, 0, 17,  1, "MaxRmpRte", "MaxRmpRte", "uint16", "% WGra", "MaxRmpRte_SF", rws);
            modelData[168].init(121, 0, 18,  1, "ECPNomHz", "ECPNomHz", "uint16", "Hz", "ECPNomHz_SF", rws);
            modelData[169].init(121, 0, 19,  1, "ConnPh", "ConnPh", "enum16", "", "", rws);
            // First of the ten scale-factor rows. Their order matches the order in which the
            // settings above first name them. VMinMax_SF, VArMax_SF and PFMin_SF each appear once,
            // although two, four and four settings use them.
            modelData[170].init(121, 0, 20,  1, "WMax_SF", "WMax_SF", "sunssf", "", "", rw);
            modelData[171].init(121, 0, 21,  1, "VRef_SF", "VRef_SF", "sunssf", "", "", rw);
            modelData[172].init(121, 0, 22,  1, "VRefOfs_SF", "VRefOfs_SF", "sunssf", "", "", rw);
            modelData[173].init(121, 0, 23,  1, "VMinMax_SF", "VMinMax_SF", "sunssf", "", "", rw);
            modelData[174].init(121, 0, 24,  1, "VAMax_SF", "VAMax_SF", "sunssf", "", "", rw);
            modelData[175].init(121, 0, 25,  1, "VArMax_SF", "VArMax_SF", "sunssf", "", "", rw);
            modelData[176].init(121, 0, 26,  1, "WGra_SF", "WGra_SF", "sunssf", "", "", rw);
            modelData[177].init(121, 0, 27,  1, "PFMin_SF", "PFMin_SF", "sunssf", "", "", rw);
            modelData[178].init(121, 0, 28,  1, "MaxRmpRte_SF", "MaxRmpRte_SF", "sunssf", "", "", rw);
            modelData[179].init(121, 0, 29,  1, "ECPNomHz_SF", "ECPNomHz_SF", "sunssf", "", "", rw);
            // Model 122 passes rw on every row. Its three connection-state rows at 0 to 2 are
            // bitfield16, one register each.
            modelData[180].init(122, 0,  0,  1, "PVConn", "PVConn", "bitfield16", "", "", rw);
            modelData[181].init(122, 0,  1,  1, "StorConn", "StorConn", "bitfield16", "", "", rw);
            modelData[182].init(122, 0,  2,  1, "ECPConn", "ECPConn", "bitfield16", "", "", rw);
            // Six acc64 accumulators, four registers each, sit at 3, 7, 11, 15, 19 and 23, so each
            // offset is 3 + 4k. None names a scale factor. The next row, VArAval, starts at 27 (23
            // + 4).
            modelData[183].init(122, 0,  3,  4, "ActWh", "ActWh", "acc64", "Wh", "", rw);
            modelData[184].init(122, 0,  7,  4, "ActVAh", "ActVAh", "acc64", "VAh", "", rw);
            modelData[185].init(122, 0, 11,  4, "ActVArhQ1", "ActVArhQ1", "acc64", "varh", "", rw);
            modelData[186].init(122, 0, 15,  4, "ActVArhQ2", "ActVArhQ2", "acc64", "varh", "", rw);
            modelData[187].init(122, 0, 19,  4, "ActVArhQ3", "ActVArhQ3", "acc64", "varh", "", rw);
            modelData[188].init(122, 0, 23,  4, "ActVArhQ4", "ActVArhQ4", "acc64", "varh", "", rw);
            modelData[189].init(122, 0, 27,  1, "VArAval", "VArAval", "int16", "var", "VArAval_SF", rw);
            modelData[190].init(122, 0, 28,  1, "VArAval_SF", "VArAval_SF", "sunssf", "", "", rw);
            modelData[191].init(122, 0, 29,  1, "WAval", "WAval", "uint16", "var", "WAval_SF", rw);
            modelData[192].init(122, 0, 30,  1, "WAval_SF", "WAval_SF", "sunssf", "", "", rw);
            // StSetLimMsk and StActCtl are bitfield32 rows, two registers each, at 31 and 33.
            modelData[193].init(122, 0, 31,  2, "StSetLimMsk", "StSetLimMsk", "bitfield32", "", "", rw);
            modelData[194].init(122, 0, 33,  2, "StActCtl", "StActCtl", "bitfield32", "", "", rw);
            // TmSrc is a four-register string at 35 to 38, so it holds up to 8 bytes. Tms follows
            // at 39 as a two-register uint32 in seconds, with no scale factor.
            modelData[195].init(122, 0, 35,  4, "TmSrc", "TmSrc", "string", "", "", rw);
            modelData[196].init(122, 0, 39,  2, "Tms", "Tms", "uint32", "Secs", "", rw);
            modelData[197].init(122, 0, 41,  1, "rtSt", "RtSt", "bitfield16", "", "", rw);
            // Ris at 42 names Ris_SF at 43, which makes model 122 44 registers long, 0 to 43.
            modelData[198].init(122, 0, 42,  1, "Ris", "Ris", "uint16", "ohms", "Ris_SF", rw);
            modelData[199].init(122, 0, 43,  1, "Ris_SF", "Ris_SF", "sunssf", "", "", rw);
            // Model 123 starts with the connect controls: a window time, a revert time and the
            // Conn enum. Every time row in this model is uint16 in seconds with an empty
            // scale-factor name. Control rows pass rws, and the three scale factors at the end
            // pass rw.
            modelData[200].init(123, 0,  0,  1, "Conn_WinTms", "Conn_WinTms", "uint16", "Secs", "", rws);
            modelData[201].init(123, 0,  1,  1, "Conn_RvrtTms", "Conn_RvrtTms", "uint16", "Secs", "", rws);
            modelData[202].init(123, 0,  2,  1, "Conn", "Conn", "enum16", "", "", rws);
            // Each control follows a value, window, revert, ramp and enable pattern. WMaxLimPct
            // occupies 3 to 7 and OutPFSet 8 to 12. The VAr percent group at 13 to 20 adds a mode
            // enum at 19 before its enable.
            modelData[203].init(123, 0,  3,  1, "WMaxLimPct", "WMaxLimPct", "uint16", "% WMax", "WMaxLimPct_SF", rws);
            modelData[204].init(123, 0,  4,  1, "WMaxLimPct_WinTms", "WMaxLimPct_WinTms", "uint16", "Secs", "", rws);
            modelData[205].init(123, 0,  5,  1, "WMaxLimPct_RvrtTms", "WMaxLimPct_RvrtTms", "uint16", "Secs", "", rws);
            modelData[206].init(123, 0,  6,  1, "WMaxLimPct_RmpTms", "WMaxLimPct_RmpTms", "uint16", "Secs", "", rws);
            modelData[207].init(123, 0,  7,  1, "WMaxLim_Ena", "WMaxLim_Ena", "enum16", "", "", rws);
            modelData[208].init(123, 0,  8,  1, "OutPFSet", "OutPFSet", "int16", "cos()", "OutPFSet_SF", rws);
            modelData[209].init(123, 0,  9,  1, "OutPFSet_WinTms", "OutPFSet_WinTms", "uint16", "Secs", "", rws);
            modelData[210].init(123, 0, 10,  1, "OutPFSet_RvrtTms", "OutPFSet_RvrtTms", "uint16", "Secs", "", rws);
            modelData[211].init(123, 0, 11,  1, "OutPFSet_RmpTms", "OutPFSet_RmpTms", "uint16", "Secs", "", rws);
            modelData[212].init(123, 0, 12,  1, "OutPFSet_Ena", "OutPFSet_Ena", "enum16", "", "", rws);
            // The three percent settings at 13 to 15 each carry a different base in their unit
            // string, yet all name VArPct_SF at 23.
            modelData[213].init(123, 0, 13,  1, "VArWMaxPct", "VArWMaxPct", "int16", "% WMax", "VArPct_SF", rws);
            modelData[214].init(123, 0, 14,  1, "VArMaxPct", "VArMaxPct", "int16", "% VArMax", "VArPct_SF", rws);
            modelData[215].init(123, 0, 15,  1, "VArAvalPct", "VArAvalPct", "int16", "% VArAval", "VArPct_SF", rws);
            modelData[216].init(123, 0, 16,  1, "VArPct_WinTms", "VArPct_WinTms", "uint16", "Secs", "", rws);
            modelData[217].init(123, 0, 17,  1, "VArPct_RvrtTms", "VArPct_RvrtTms", "uint16", "Secs", "", rws);
            modelData[218].init(123, 0, 18,  1, "VArPct_RmpTms", "VArPct_RmpTms", "uint16", "Secs", "", rws);
            modelData[219].init(123, 0, 19,  1, "VArPct_Mod", "VArPct_Mod", "enum16", "", "", rws);
            modelData[220].init(123, 0, 20,  1, "VArPct_Ena", "VArPct_Ena", "enum16", "", "", rws);
            // The three scale factors sit at 21, 22 and 23, after all the controls, so model 123
            // spans 24 registers, 0 to 23.
            modelData[221].init(123, 0, 21,  1, "WMaxLimPct_SF", "WMaxLimPct_SF", "sunssf", "", "", rw);
            modelData[222].init(123, 0, 22,  1, "OutPFSet_SF", "OutPFSet_SF", "sunssf", "", "", rw);
            modelData[223].init(123, 0, 23,  1, "VArPct_SF", "VArPct_SF", "sunssf", "", "", rw);
            // Model 126 is the first curve model. Rows with 0 as the second argument hold its ten
            // header points at 0 to 9, and rows with 1 hold one curve's points from 10 to 63. NCrv
            // has type "count" here, whereas models 129, 130, 132, 135 and 136 give NCrv type
            // "uint16".
            modelData[224].init(126, 0,  0,  1, "ActCrv", "ActCrv", "uint16", "", "", rws);
            modelData[225].init(126, 0,  1,  1, "ModEna", "ModEna", "bitfield16", "", "", rws);
            modelData[226].init(126, 0,  2,  1, "WinTms", "WinTms", "uint16", "Secs", "", rws);
            modelData[227].init(126, 0,  3,  1, "RvrtTms", "RvrtTms", "uint16", "Secs", "", rws);
            modelData[228].init(126, 0,  4,  1, "RmpTms", "RmpTms", "uint16", "Secs", "", rws);
            modelData[229].init(126, 0,  5,  1, "NCrv", "NCrv", "count", "", "", rw);
            modelData[230].init(126, 0,  6,  1, "NPt", "NPt", "uint16", "", "", rw);
            modelData[231].init(126, 0,  7,  1, "V_SF", "V_SF", "sunssf", "", "", rw);
            modelData[232].init(126, 0,  8,  1, "DeptRef_SF", "DeptRef_SF", "sunssf", "", "", rw);
            modelData[233].init(126, 0,  9,  1, "RmpIncDec_SF", "RmpIncDec_SF", "sunssf", "", "", rw);
            // The first row marked 1 continues the offset count at 10 instead of restarting.
            // Curve-row offsets are therefore measured from the start of the model, not from the
            // start of the curve.
            modelData[234].init(126, 1, 10,  1, "ActPt", "ActPt", "uint16", "", "", rws);
            modelData[235].init(126, 1, 11,  1, "DeptRef", "DeptRef", "enum16", "", "", rws);
            // Twenty points follow as pairs, with Vn at 10 + 2n and VArn at 11 + 2n. So V5 sits at
            // 20 and VAr5 at 21, up to V20 at 50 and VAr20 at 51. Each V row names V_SF and each
            // VAr row names DeptRef_SF, both in the header. The VAr rows carry an empty unit
            // string.
            modelData[236].init(126, 1, 12,  1, "V1", "V1", "uint16", "% VRef", "V_SF", rws);
            modelData[237].init(126, 1, 13,  1, "VAr1", "VAr1", "int16", "", "DeptRef_SF", rws);
            modelData[238].init(126, 1, 14,  1, "V2", "V2", "uint16", "% VRef", "V_SF", rws);
            modelData[239].init(126, 1, 15,  1, "VAr2", "VAr2", "int16", "", "DeptRef_SF", rws);
            modelData[240].init(126, 1, 16,  1, "V3", "V3", "uint16", "% VRef", "V_SF", rws);
            modelData[241].init(126, 1, 17,  1, "VAr3", "VAr3", "int16", "", "DeptRef_SF", rws);
            modelData[242].init(126, 1, 18,  1, "V4", "V4", "uint16", "% VRef", "V_SF", rws);
            modelData[243].init(126, 1, 19,  1, "VAr4", "VAr4", "int16", "", "DeptRef_SF", rws);
            modelData[244].init(126, 1, 20,  1, "V5", "V5", "uint16", "% VRef", "V_SF", rws);
            modelData[245].init(126, 1, 21,  1, "VAr5", "VAr5", "int16", "", "DeptRef_SF", rws);
            modelData[246].init(126, 1, 22,  1, "V6", "V6", "uint16", "% VRef", "V_SF", rws);
            modelData[247].init(126, 1, 23,  1, "VAr6", "VAr6", "int16", "", "DeptRef_SF", rws);
            modelData[248].init(126, 1, 24,  1, "V7", "V7", "uint16", "% VRef", "V_SF", rws);
            modelData[249].init(126, 1, 25,  1, "VAr7", "VAr7", "int16", "", "DeptRef_SF", rws);
            modelData[250].init(126, 1, 26,  1, "V8", "V8", "uint16", "% VRef", "V_SF", rws);
            modelData[251].init(126, 1, 27,  1, "VAr8", "VAr8", "int16", "", "DeptRef_SF", rws);
            modelData[252].init(126, 1, 28,  1, "V9", "V9", "uint16", "% VRef", "V_SF", rws);
            modelData[253].init(126, 1, 29,  1, "VAr9", "VAr9", "int16", "", "DeptRef_SF", rws);
            modelData[254].init(126, 1, 30,  1, "V10", "V10", "uint16", "% VRef", "V_SF", rws);
            modelData[255].init(126, 1, 31,  1, "VAr10", "VAr10", "int16", "", "DeptRef_SF", rws);
            modelData[256].init(126, 1, 32,  1, "V11", "V11", "uint16", "% VRef", "V_SF", rws);
            modelData[257].init(126, 1, 33,  1, "VAr11", "VAr11", "int16", "", "DeptRef_SF", rws);
            modelData[258].init(126, 1, 34,  1, "V12", "V12", "uint16", "% VRef", "V_SF", rws);
            modelData[259].init(126, 1, 35,  1, "VAr12", "VAr12", "int16", "", "DeptRef_SF", rws);
            modelData[260].init(126, 1, 36,  1, "V13", "V13", "uint16", "% VRef", "V_SF", rws);
            modelData[261].init(126, 1, 37,  1, "VAr13", "VAr13", "int16", "", "DeptRef_SF", rws);
            modelData[262].init(126, 1, 38,  1, "V14", "V14", "uint16", "% VRef", "V_SF", rws);
            modelData[263].init(126, 1, 39,  1, "VAr14", "VAr14", "int16", "", "DeptRef_SF", rws);
            modelData[264].init(126, 1, 40,  1, "V15", "V15", "uint16", "% VRef", "V_SF", rws);
            modelData[265].init(126, 1, 41,  1, "VAr15", "VAr15", "int16", "", "DeptRef_SF", rws);
            modelData[266].init(126, 1, 42,  1, "V16", "V16", "uint16", "% VRef", "V_SF", rws);
            modelData[267].init(126, 1, 43,  1, "VAr16", "VAr16", "int16", "", "DeptRef_SF", rws);
            modelData[268].init(126, 1, 44,  1, "V17", "V17", "uint16", "% VRef", "V_SF", rws);
            modelData[269].init(126, 1, 45,  1, "VAr17", "VAr17", "int16", "", "DeptRef_SF", rws);
            modelData[270].init(126, 1, 46,  1, "V18", "V18", "uint16", "% VRef", "V_SF", rws);
            modelData[271].init(126, 1, 47,  1, "VAr18", "VAr18", "int16", "", "DeptRef_SF", rws);
            modelData[272].init(126, 1, 48,  1, "V19", "V19", "uint16", "% VRef", "V_SF", rws);
            modelData[273].init(126, 1, 49,  1, "VAr19", "VAr19", "int16", "", "DeptRef_SF", rws);
            modelData[274].init(126, 1, 50,  1, "V20", "V20", "uint16", "% VRef", "V_SF", rws);
            modelData[275].init(126, 1, 51,  1, "VAr20", "VAr20", "int16", "", "DeptRef_SF", rws);
            // CrvNam is an eight-register string at 52 to 59, so RmpTms1 comes at 60 (52 + 8).
            modelData[276].init(126, 1, 52,  8, "CrvNam", "CrvNam", "string", "", "", rws);
            modelData[277].init(126, 1, 60,  1, "RmpTms1", "RmpTms1", "uint16", "Secs", "", rws);
            // RmpDecTmm and RmpIncTmm share RmpIncDec_SF, which sits at offset 9 in the header.
            modelData[278].init(126, 1, 61,  1, "RmpDecTmm", "RmpDecTmm", "uint16", "% ref_value/min", "RmpIncDec_SF", rws);
            modelData[279].init(126, 1, 62,  1, "RmpIncTmm", "RmpIncTmm", "uint16", "% ref_value/min", "RmpIncDec_SF", rws);
            // ReadOnly at 63 is the last curve row. It passes rw, while the other curve rows pass
            // rws. Model 126 as listed spans 64 registers.
            modelData[280].init(126, 1, 63,  1, "ReadOnly", "ReadOnly", "enum16", "", "", rw);
            // Model 129 keeps 126's five leading controls, but its header holds Tms_SF and V_SF,
            // then a pad at 9 so the curve still starts at 10. Its points come in time/voltage
            // pairs, with Tmsn at 9 + 2n and Vn at 10 + 2n, so Tms3 is at 15 and V3 at 16. Each
            // Tms row names Tms_SF and each V row names V_SF.
            modelData[281].init(129, 0,  0,  1, "ActCrv", "ActCrv", "uint16", "", "", rws);
            modelData[282].init(129, 0,  1,  1, "ModEna", "ModEna", "bitfield16", "", "", rws);
            modelData[283].init(129, 0,  2,  1, "WinTms", "WinTms", "uint16", "Secs", "", rws);
            modelData[284].init(129, 0,  3,  1, "RvrtTms", "RvrtTms", "uint16", "Secs", "", rws);
            modelData[285].init(129, 0,  4,  1, "RmpTms", "RmpTms", "uint16", "Secs", "", rws);
            modelData[286].init(129, 0,  5,  1, "NCrv", "NCrv", "uint16", "", "", rw);
            modelData[287].init(129, 0,  6,  1, "NPt", "NPt", "uint16", "", "", rw);
            modelData[288].init(129, 0,  7,  1, "Tms_SF", "Tms_SF", "sunssf", "", "", rw);
            modelData[289].init(129, 0,  8,  1, "V_SF", "V_SF", "sunssf", "", "", rw);
            modelData[290].init(129, 0,  9,  1, "Pad", "", "pad", "", "", rw);
            modelData[291].init(129, 1, 10,  1, "ActPt", "ActPt", "uint16", "", "", rws);
            modelData[292].init(129, 1, 11,  1, "Tms1", "Tms1", "uint16", "Secs", "Tms_SF", rws);
            modelData[293].init(129, 1, 12,  1, "V1", "V1", "uint16", "% VRef", "V_SF", rws);
            modelData[294].init(129, 1, 13,  1, "Tms2", "Tms2", "uint16", "Secs", "Tms_SF", rws);
            modelData[295].init(129, 1, 14,  1, "V2", "V2", "uint16", "% VRef", "V_SF", rws);
            modelData[296].init(129, 1, 15,  1, "Tms3", "Tms3", "uint16", "Secs", "Tms_SF", rws);
            modelData[297].init(129, 1, 16,  1, "V3", "V3", "uint16", "% VRef", "V_SF", rws);
            modelData[298].init(129, 1, 17,  1, "Tms4", "Tms4", "uint16", "Secs", "Tms_SF", rws);
            modelData[299].init(129, 1, 18,  1, "V4", "V4", "uint16", "% VRef", "V_SF", rws);
            modelData[300].init(129, 1, 19,  1, "Tms5", "Tms5", "uint16", "Secs", "Tms_SF", rws);
            modelData[301].init(129, 1, 20,  1, "V5", "V5", "uint16", "% VRef", "V_SF", rws);
            modelData[302].init(129, 1, 21,  1, "Tms6", "Tms6", "uint16", "Secs", "Tms_SF", rws);
            modelData[303].init(129, 1, 22,  1, "V6", "V6", "uint16", "% VRef", "V_SF", rws);
            modelData[304].init(129, 1, 23,  1, "Tms7", "Tms7", "uint16", "Secs", "Tms_SF", rws);
            modelData[305].init(129, 1, 24,  1, "V7", "V7", "uint16", "% VRef", "V_SF", rws);
            modelData[306].init(129, 1, 25,  1, "Tms8", "Tms8", "uint16", "Secs", "Tms_SF", rws);
            modelData[307].init(129, 1, 26,  1, "V8", "V8", "uint16", "% VRef", "V_SF", rws);
            modelData[308].init(129, 1, 27,  1, "Tms9", "Tms9", "uint16", "Secs", "Tms_SF", rws);
            modelData[309].init(129, 1, 28,  1, "V9", "V9", "uint16", "% VRef", "V_SF", rws);
            modelData[310].init(129, 1, 29,  1, "Tms10", "Tms10", "uint16", "Secs", "Tms_SF", rws);
            modelData[311].init(129, 1, 30,  1, "V10", "V10", "uint16", "% VRef", "V_SF", rws);
            modelData[312].init(129, 1, 31,  1, "Tms11", "Tms11", "uint16", "Secs", "Tms_SF", rws);
            modelData[313].init(129, 1, 32,  1, "V11", "V11", "uint16", "% VRef", "V_SF", rws);
            modelData[314].init(129, 1, 33,  1, "Tms12", "Tms12", "uint16", "Secs", "Tms_SF", rws);
            modelData[315].init(129, 1, 34,  1, "V12", "V12", "uint16", "% VRef", "V_SF", rws);
            modelData[316].init(129, 1, 35,  1, "Tms13", "Tms13", "uint16", "Secs", "Tms_SF", rws);
            modelData[317].init(129, 1, 36,  1, "V13", "V13", "uint16", "% VRef", "V_SF", rws);
            modelData[318].init(129, 1, 37,  1, "Tms14", "Tms14", "uint16", "Secs", "Tms_SF", rws);
            modelData[319].init(129, 1, 38,  1, "V14", "V14", "uint16", "% VRef", "V_SF", rws);
            modelData[320].init(129, 1, 39,  1, "Tms15", "Tms15", "uint16", "Secs", "Tms_SF", rws);
            modelData[321].init(129, 1, 40,  1, "V15", "V15", "uint16", "% VRef", "V_SF", rws);
            modelData[322].init(129, 1, 41,  1, "Tms16", "Tms16", "uint16", "Secs", "Tms_SF", rws);
            modelData[323].init(129, 1, 42,  1, "V16", "V16", "uint16", "% VRef", "V_SF", rws);
            modelData[324].init(129, 1, 43,  1, "Tms17", "Tms17", "uint16", "Secs", "Tms_SF", rws);
            modelData[325].init(129, 1, 44,  1, "V17", "V17", "uint16", "% VRef", "V_SF", rws);
            modelData[326].init(129, 1, 45,  1, "Tms18", "Tms18", "uint16", "Secs", "Tms_SF", rws);
            modelData[327].init(129, 1, 46,  1, "V18", "V18", "uint16", "% VRef", "V_SF", rws);
            modelData[328].init(129, 1, 47,  1, "Tms19", "Tms19", "uint16", "Secs", "Tms_SF", rws);
            modelData[329].init(129, 1, 48,  1, "V19", "V19", "uint16", "% VRef", "V_SF", rws);
            modelData[330].init(129, 1, 49,  1, "Tms20", "Tms20", "uint16", "Secs", "Tms_SF", rws);
            modelData[331].init(129, 1, 50,  1, "V20", "V20", "uint16", "% VRef", "V_SF", rws);
            // CrvNam at 51 runs eight registers to 58, and ReadOnly at 59 ends model 129 at 60
            // registers. With no ramp rows, it is four registers shorter than model 126.
            modelData[332].init(129, 1, 51,  8, "CrvNam", "CrvNam", "string", "", "", rws);
            modelData[333].init(129, 1, 59,  1, "ReadOnly", "ReadOnly", "enum16", "", "", rw);
            // Model 130 repeats model 129's rows exactly, offsets 0 to 59 included, apart from the
            // model number. Its point names, types, scale factors and access flags match row for
            // row.
            modelData[334].init(130, 0,  0,  1, "ActCrv", "ActCrv", "uint16", "", "", rws);
            modelData[335].init(130, 0,  1,  1, "ModEna", "ModEna", "bitfield16", "", "", rws);
            modelData[336].init(130, 0,  2,  1, "WinTms", "WinTms", "uint16", "Secs", "", rws);
            modelData[337].init(130, 0,  3,  1, "RvrtTms", "RvrtTms", "uint16", "Secs", "", rws);
            modelData[338].init(130, 0,  4,  1, "RmpTms", "RmpTms", "uint16", "Secs", "", rws);
            modelData[339].init(130, 0,  5,  1, "NCrv", "NCrv", "uint16", "", "", rw);
            modelData[340].init(130, 0,  6,  1, "NPt", "NPt", "uint16", "", "", rw);
            modelData[341].init(130, 0,  7,  1, "Tms_SF", "Tms_SF", "sunssf", "", "", rw);
            modelData[342].init(130, 0,  8,  1, "V_SF", "V_SF", "sunssf", "", "", rw);
            modelData[343].init(130, 0,  9,  1, "Pad", "", "pad", "", "", rw);
            modelData[344].init(130, 1, 10,  1, "ActPt", "ActPt", "uint16", "", "", rws);
            modelData[345].init(130, 1, 11,  1, "Tms1", "Tms1", "uint16", "Secs", "Tms_SF", rws);
            modelData[346].init(130, 1, 12,  1, "V1", "V1", "uint16", "% VRef", "V_SF", rws);
            modelData[347].init(130, 1, 13,  1, "Tms2", "Tms2", "uint16", "Secs", "Tms_SF", rws);
            modelData[348].init(130, 1, 14,  1, "V2", "V2", "uint16", "% VRef", "V_SF", rws);
            modelData[349].init(130, 1, 15,  1, "Tms3", "Tms3", "uint16", "Secs", "Tms_SF", rws);
            modelData[350].init(130, 1, 16,  1, "V3", "V3", "uint16", "% VRef", "V_SF", rws);
            modelData[351].init(130, 1, 17,  1, "Tms4", "Tms4", "uint16", "Secs", "Tms_SF", rws);
            modelData[352].init(130, 1, 18,  1, "V4", "V4", "uint16", "% VRef", "V_SF", rws);
            modelData[353].init(130, 1, 19,  1, "Tms5", "Tms5", "uint16", "Secs", "Tms_SF", rws);
            modelData[354].init(130, 1, 20,  1, "V5", "V5", "uint16", "% VRef", "V_SF", rws);
            modelData[355].init(130, 1, 21,  1, "Tms6", "Tms6", "uint16", "Secs", "Tms_SF", rws);
            modelData[356].init(130, 1, 22,  1, "V6", "V6", "uint16", "% VRef", "V_SF", rws);
            modelData[357].init(130, 1, 23,  1, "Tms7", "Tms7", "uint16", "Secs", "Tms_SF", rws);
            modelData[358].init(130, 1, 24,  1, "V7", "V7", "uint16", "% VRef", "V_SF", rws);
            modelData[359].init(130, 1, 25,  1, "Tms8", "Tms8", "uint16", "Secs", "Tms_SF", rws);
            modelData[360].init(130, 1, 26,  1, "V8", "V8", "uint16", "% VRef", "V_SF", rws);
            modelData[361].init(130, 1, 27,  1, "Tms9", "Tms9", "uint16", "Secs", "Tms_SF", rws);
            modelData[362].init(130, 1, 28,  1, "V9", "V9", "uint16", "% VRef", "V_SF", rws);
            modelData[363].init(130, 1, 29,  1, "Tms10", "Tms10", "uint16", "Secs", "Tms_SF", rws);
            modelData[364].init(130, 1, 30,  1, "V10", "V10", "uint16", "% VRef", "V_SF", rws);
            modelData[365].init(130, 1, 31,  1, "Tms11", "Tms11", "uint16", "Secs", "Tms_SF", rws);
            modelData[366].init(130, 1, 32,  1, "V11", "V11", "uint16", "% VRef", "V_SF", rws);
            modelData[367].init(130, 1, 33,  1, "Tms12", "Tms12", "uint16", "Secs", "Tms_SF", rws);
            modelData[368].init(130, 1, 34,  1, "V12", "V12", "uint16", "% VRef", "V_SF", rws);
            modelData[369].init(130, 1, 35,  1, "Tms13", "Tms13", "uint16", "Secs", "Tms_SF", rws);
            modelData[370].init(130, 1, 36,  1, "V13", "V13", "uint16", "% VRef", "V_SF", rws);
            modelData[371].init(130, 1, 37,  1, "Tms14", "Tms14", "uint16", "Secs", "Tms_SF", rws);
            modelData[372].init(130, 1, 38,  1, "V14", "V14", "uint16", "% VRef", "V_SF", rws);
            modelData[373].init(130, 1, 39,  1, "Tms15", "Tms15", "uint16", "Secs", "Tms_SF", rws);
            modelData[374].init(130, 1, 40,  1, "V15", "V15", "uint16", "% VRef", "V_SF", rws);
            modelData[375].init(130, 1, 41,  1, "Tms16", "Tms16", "uint16", "Secs", "Tms_SF", rws);
            modelData[376].init(130, 1, 42,  1, "V16", "V16", "uint16", "% VRef", "V_SF", rws);
            modelData[377].init(130, 1, 43,  1, "Tms17", "Tms17", "uint16", "Secs", "Tms_SF", rws);
            modelData[378].init(130, 1, 44,  1, "V17", "V17", "uint16", "% VRef", "V_SF", rws);
            modelData[379].init(130, 1, 45,  1, "Tms18", "Tms18", "uint16", "Secs", "Tms_SF", rws);
            modelData[380].init(130, 1, 46,  1, "V18", "V18", "uint16", "% VRef", "V_SF", rws);
            modelData[381].init(130, 1, 47,  1, "Tms19", "Tms19", "uint16", "Secs", "Tms_SF", rws);
            modelData[382].init(130, 1, 48,  1, "V19", "V19", "uint16", "% VRef", "V_SF", rws);
            modelData[383].init(130, 1, 49,  1, "Tms20", "Tms20", "uint16", "Secs", "Tms_SF", rws);
            modelData[384].init(130, 1, 50,  1, "V20", "V20", "uint16", "% VRef", "V_SF", rws);
            modelData[385].init(130, 1, 51,  8, "CrvNam", "CrvNam", "string", "", "", rws);
            modelData[386].init(130, 1, 59,  1, "ReadOnly", "ReadOnly", "enum16", "", "", rw);
            // Model 132 follows model 126's header layout, with V_SF, DeptRef_SF and RmpIncDec_SF
            // at 7 to 9. It pairs each Vn with Wn instead of VArn, with Vn at 10 + 2n and Wn at 11
            // + 2n. The W rows are int16 and name DeptRef_SF.
            modelData[387].init(132, 0,  0,  1, "ActCrv", "ActCrv", "uint16", "", "", rws);
            modelData[388].init(132, 0,  1,  1, "ModEna", "ModEna", "bitfield16", "", "", rws);
            modelData[389].init(132, 0,  2,  1, "WinTms", "WinTms", "uint16", "Secs", "", rws);
            modelData[390].init(132, 0,  3,  1, "RvrtTms", "RvrtTms", "uint16", "Secs", "", rws);
            modelData[391].init(132, 0,  4,  1, "RmpTms", "RmpTms", "uint16", "Secs", "", rws);
            modelData[392].init(132, 0,  5,  1, "NCrv", "NCrv", "uint16", "", "", rw);
            modelData[393].init(132, 0,  6,  1, "NPt", "NPt", "uint16", "", "", rw);
            modelData[394].init(132, 0,  7,  1, "V_SF", "V_SF", "sunssf", "", "", rw);
            modelData[395].init(132, 0,  8,  1, "DeptRef_SF", "DeptRef_SF", "sunssf", "", "", rw);
            modelData[396].init(132, 0,  9,  1, "RmpIncDec_SF", "RmpIncDec_SF", "sunssf", "", "", rw);
            modelData[397].init(132, 1, 10,  1, "ActPt", "ActPt", "uint16", "", "", rws);
            modelData[398].init(132, 1, 11,  1, "DeptRef", "DeptRef", "enum16", "", "", rws);
            modelData[399].init(132, 1, 12,  1, "V1", "V1", "uint16", "% VRef", "V_SF", rws);
            modelData[400].init(132, 1, 13,  1, "W1", "W1", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[401].init(132, 1, 14,  1, "V2", "V2", "uint16", "% VRef", "V_SF", rws);
            modelData[402].init(132, 1, 15,  1, "W2", "W2", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[403].init(132, 1, 16,  1, "V3", "V3", "uint16", "% VRef", "V_SF", rws);
            modelData[404].init(132, 1, 17,  1, "W3", "W3", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[405].init(132, 1, 18,  1, "V4", "V4", "uint16", "% VRef", "V_SF", rws);
            modelData[406].init(132, 1, 19,  1, "W4", "W4", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[407].init(132, 1, 20,  1, "V5", "V5", "uint16", "% VRef", "V_SF", rws);
            modelData[408].init(132, 1, 21,  1, "W5", "W5", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[409].init(132, 1, 22,  1, "V6", "V6", "uint16", "% VRef", "V_SF", rws);
            modelData[410].init(132, 1, 23,  1, "W6", "W6", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[411].init(132, 1, 24,  1, "V7", "V7", "uint16", "% VRef", "V_SF", rws);
            modelData[412].init(132, 1, 25,  1, "W7", "W7", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[413].init(132, 1, 26,  1, "V8", "V8", "uint16", "% VRef", "V_SF", rws);
            modelData[414].init(132, 1, 27,  1, "W8", "W8", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[415].init(132, 1, 28,  1, "V9", "V9", "uint16", "% VRef", "V_SF", rws);
            modelData[416].init(132, 1, 29,  1, "W9", "W9", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[417].init(132, 1, 30,  1, "V10", "V10", "uint16", "% VRef", "V_SF", rws);
            modelData[418].init(132, 1, 31,  1, "W10", "W10", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[419].init(132, 1, 32,  1, "V11", "V11", "uint16", "% VRef", "V_SF", rws);
            modelData[420].init(132, 1, 33,  1, "W11", "W11", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[421].init(132, 1, 34,  1, "V12", "V12", "uint16", "% VRef", "V_SF", rws);
            modelData[422].init(132, 1, 35,  1, "W12", "W12", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[423].init(132, 1, 36,  1, "V13", "V13", "uint16", "% VRef", "V_SF", rws);
            modelData[424].init(132, 1, 37,  1, "W13", "W13", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[425].init(132, 1, 38,  1, "V14", "V14", "uint16", "% VRef", "V_SF", rws);
            modelData[426].init(132, 1, 39,  1, "W14", "W14", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[427].init(132, 1, 40,  1, "V15", "V15", "uint16", "% VRef", "V_SF", rws);
            modelData[428].init(132, 1, 41,  1, "W15", "W15", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[429].init(132, 1, 42,  1, "V16", "V16", "uint16", "% VRef", "V_SF", rws);
            modelData[430].init(132, 1, 43,  1, "W16", "W16", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[431].init(132, 1, 44,  1, "V17", "V17", "uint16", "% VRef", "V_SF", rws);
            modelData[432].init(132, 1, 45,  1, "W17", "W17", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[433].init(132, 1, 46,  1, "V18", "V18", "uint16", "% VRef", "V_SF", rws);
            modelData[434].init(132, 1, 47,  1, "W18", "W18", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[435].init(132, 1, 48,  1, "V19", "V19", "uint16", "% VRef", "V_SF", rws);
            modelData[436].init(132, 1, 49,  1, "W19", "W19", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[437].init(132, 1, 50,  1, "V20", "V20", "uint16", "% VRef", "V_SF", rws);
            modelData[438].init(132, 1, 51,  1, "W20", "W20", "int16", "% VRef", "DeptRef_SF", rws);
            modelData[439].init(132, 1, 52,  8, "CrvNam", "CrvNam", "string", "", "", rws);
            // This ramp row is named RmpPt1Tms, while model 126 names the row at the same offset
            // 60 RmpTms1. The two ramp-rate rows after it carry "% WMax/min" where model 126 has
            // "% ref_value/min".
            modelData[440].init(132, 1, 60,  1, "RmpPt1Tms", "RmpPt1Tms", "uint16", "Secs", "", rws);
            modelData[441].init(132, 1, 61,  1, "RmpDecTmm", "RmpDecTmm", "uint16", "% WMax/min", "RmpIncDec_SF", rws);
            modelData[442].init(132, 1, 62,  1, "RmpIncTmm", "RmpIncTmm", "uint16", "% WMax/min", "RmpIncDec_SF", rws);
            // ReadOnly at 63 closes model 132 at 64 registers, the same span as model 126.
            modelData[443].init(132, 1, 63,  1, "ReadOnly", "ReadOnly", "enum16", "", "", rw);
            // Model 135 has 129's header shape, with Hz_SF in place of V_SF at 8 and a pad at 9.
            // Its points are Tmsn at 9 + 2n and Hzn at 10 + 2n with unit Hz, so Hz20 lands at 50
            // and CrvNam at 51.
            modelData[444].init(135, 0,  0,  1, "ActCrv", "ActCrv", "uint16", "", "", rws);
            modelData[445].init(135, 0,  1,  1, "ModEna", "ModEna", "bitfield16", "", "", rws);
            modelData[446].init(135, 0,  2,  1, "WinTms", "WinTms", "uint16", "Secs", "", rws);
            modelData[447].init(135, 0,  3,  1, "RvrtTms", "RvrtTms", "uint16", "Secs", "", rws);
            modelData[448].init(135, 0,  4,  1, "RmpTms", "RmpTms", "uint16", "Secs", "", rws);
            modelData[449].init(135, 0,  5,  1, "NCrv", "NCrv", "uint16", "", "", rw);
            modelData[450].init(135, 0,  6,  1, "NPt", "NPt", "uint16", "", "", rw);
            modelData[451].init(135, 0,  7,  1, "Tms_SF", "Tms_SF", "sunssf", "", "", rw);
            modelData[452].init(135, 0,  8,  1, "Hz_SF", "Hz_SF", "sunssf", "", "", rw);
            modelData[453].init(135, 0,  9,  1, "Pad", "", "pad", "", "", rw);
            modelData[454].init(135, 1, 10,  1, "ActPt", "ActPt", "uint16", "", "", rws);
            modelData[455].init(135, 1, 11,  1, "Tms1", "Tms1", "uint16", "Secs", "Tms_SF", rws);
            modelData[456].init(135, 1, 12,  1, "Hz1", "Hz1", "uint16", "Hz", "Hz_SF", rws);
            modelData[457].init(135, 1, 13,  1, "Tms2", "Tms2", "uint16", "Secs", "Tms_SF", rws);
            modelData[458].init(135, 1, 14,  1, "Hz2", "Hz2", "uint16", "Hz", "Hz_SF", rws);
            modelData[459].init(135, 1, 15,  1, "Tms3", "Tms3", "uint16", "Secs", "Tms_SF", rws);
            modelData[460].init(135, 1, 16,  1, "Hz3", "Hz3", "uint16", "Hz", "Hz_SF", rws);
            modelData[461].init(135, 1, 17,  1, "Tms4", "Tms4", "uint16", "Secs", "Tms_SF", rws);
            modelData[462].init(135, 1, 18,  1, "Hz4", "Hz4", "uint16", "Hz", "Hz_SF", rws);
            modelData[463].init(135, 1, 19,  1, "Tms5", "Tms5", "uint16", "Secs", "Tms_SF", rws);
            modelData[464].init(135, 1, 20,  1, "Hz5", "Hz5", "uint16", "Hz", "Hz_SF", rws);
            modelData[465].init(135, 1, 21,  1, "Tms6", "Tms6", "uint16", "Secs", "Tms_SF", rws);
            modelData[466].init(135, 1, 22,  1, "Hz6", "Hz6", "uint16", "Hz", "Hz_SF", rws);
            modelData[467].init(135, 1, 23,  1, "Tms7", "Tms7", "uint16", "Secs", "Tms_SF", rws);
            modelData[468].init(135, 1, 24,  1, "Hz7", "Hz7", "uint16", "Hz", "Hz_SF", rws);
            modelData[469].init(135, 1, 25,  1, "Tms8", "Tms8", "uint16", "Secs", "Tms_SF", rws);
            modelData[470].init(135, 1, 26,  1, "Hz8", "Hz8", "uint16", "Hz", "Hz_SF", rws);
            modelData[471].init(135, 1, 27,  1, "Tms9", "Tms9", "uint16", "Secs", "Tms_SF", rws);
            modelData[472].init(135, 1, 28,  1, "Hz9", "Hz9", "uint16", "Hz", "Hz_SF", rws);
            modelData[473].init(135, 1, 29,  1, "Tms10", "Tms10", "uint16", "Secs", "Tms_SF", rws);
            modelData[474].init(135, 1, 30,  1, "Hz10", "Hz10", "uint16", "Hz", "Hz_SF", rws);
            modelData[475].init(135, 1, 31,  1, "Tms11", "Tms11", "uint16", "Secs", "Tms_SF", rws);
            modelData[476].init(135, 1, 32,  1, "Hz11", "Hz11", "uint16", "Hz", "Hz_SF", rws);
            modelData[477].init(135, 1, 33,  1, "Tms12", "Tms12", "uint16", "Secs", "Tms_SF", rws);
            modelData[478].init(135, 1, 34,  1, "Hz12", "Hz12", "uint16", "Hz", "Hz_SF", rws);
            modelData[479].init(135, 1, 35,  1, "Tms13", "Tms13", "uint16", "Secs", "Tms_SF", rws);
            modelData[480].init(135, 1, 36,  1, "Hz13", "Hz13", "uint16", "Hz", "Hz_SF", rws);
            modelData[481].init(135, 1, 37,  1, "Tms14", "Tms14", "uint16", "Secs", "Tms_SF", rws);
            modelData[482].init(135, 1, 38,  1, "Hz14", "Hz14", "uint16", "Hz", "Hz_SF", rws);
            modelData[483].init(135, 1, 39,  1, "Tms15", "Tms15", "uint16", "Secs", "Tms_SF", rws);
            modelData[484].init(135, 1, 40,  1, "Hz15", "Hz15", "uint16", "Hz", "Hz_SF", rws);
            modelData[485].init(135, 1, 41,  1, "Tms16", "Tms16", "uint16", "Secs", "Tms_SF", rws);
            modelData[486].init(135, 1, 42,  1, "Hz16", "Hz16", "uint16", "Hz", "Hz_SF", rws);
            modelData[487].init(135, 1, 43,  1, "Tms17", "Tms17", "uint16", "Secs", "Tms_SF", rws);
            modelData[488].init(135, 1, 44,  1, "Hz17", "Hz17", "uint16", "Hz", "Hz_SF", rws);
            modelData[489].init(135, 1, 45,  1, "Tms18", "Tms18", "uint16", "Secs", "Tms_SF", rws);
            modelData[490].init(135, 1, 46,  1, "Hz18", "Hz18", "uint16", "Hz", "Hz_SF", rws);
            modelData[491].init(135, 1, 47,  1, "Tms19", "Tms19", "uint16", "Secs", "Tms_SF", rws);
            modelData[492].init(135, 1, 48,  1, "Hz19", "Hz19", "uint16", "Hz", "Hz_SF", rws);
            modelData[493].init(135, 1, 49,  1, "Tms20", "Tms20", "uint16", "Secs", "Tms_SF", rws);
            modelData[494].init(135, 1, 50,  1, "Hz20", "Hz20", "uint16", "Hz", "Hz_SF", rws);
            modelData[495].init(135, 1, 51,  8, "CrvNam", "CrvNam", "string", "", "", rws);
            // ReadOnly at 59, passing rw, ends model 135 at 60 registers.
            modelData[496].init(135, 1, 59,  1, "ReadOnly", "ReadOnly", "enum16", "", "", rw);
            // Model 136 repeats model 135 row for row, apart from the model number, so both have
            // 60 registers and the same Tms/Hz pairs.
            modelData[497].init(136, 0,  0,  1, "ActCrv", "ActCrv", "uint16", "", "", rws);
            modelData[498].init(136, 0,  1,  1, "ModEna", "ModEna", "bitfield16", "", "", rws);
            modelData[499].init(136, 0,  2,  1, "WinTms", "WinTms", "uint16", "Secs", "", rws);
            modelData[500].init(136, 0,  3,  1, "RvrtTms", "RvrtTms", "uint16", "Secs", "", rws);
            modelData[501].init(136, 0,  4,  1, "RmpTms", "RmpTms", "uint16", "Secs", "", rws);
            modelData[502].init(136, 0,  5,  1, "NCrv", "NCrv", "uint16", "", "", rw);
            modelData[503].init(136, 0,  6,  1, "NPt", "NPt", "uint16", "", "", rw);
            modelData[504].init(136, 0,  7,  1, "Tms_SF", "Tms_SF", "sunssf", "", "", rw);
            modelData[505].init(136, 0,  8,  1, "Hz_SF", "Hz_SF", "sunssf", "", "", rw);
            modelData[506].init(136, 0,  9,  1, "Pad", "", "pad", "", "", rw);
            modelData[507].init(136, 1, 10,  1, "ActPt", "ActPt", "uint16", "", "", rws);
            modelData[508].init(136, 1, 11,  1, "Tms1", "Tms1", "uint16", "Secs", "Tms_SF", rws);
            modelData[509].init(136, 1, 12,  1, "Hz1", "Hz1", "uint16", "Hz", "Hz_SF", rws);
            modelData[510].init(136, 1, 13,  1, "Tms2", "Tms2", "uint16", "Secs", "Tms_SF", rws);
            modelData[511].init(136, 1, 14,  1, "Hz2", "Hz2", "uint16", "Hz", "Hz_SF", rws);
            modelData[512].init(136, 1, 15,  1, "Tms3", "Tms3", "uint16", "Secs", "Tms_SF", rws);
            modelData[513].init(136, 1, 16,  1, "Hz3", "Hz3", "uint16", "Hz", "Hz_SF", rws);
            modelData[514].init(136, 1, 17,  1, "Tms4", "Tms4", "uint16", "Secs", "Tms_SF", rws);
            modelData[515].init(136, 1, 18,  1, "Hz4", "Hz4", "uint16", "Hz", "Hz_SF", rws);
            modelData[516].init(136, 1, 19,  1, "Tms5", "Tms5", "uint16", "Secs", "Tms_SF", rws);
            modelData[517].init(136, 1, 20,  1, "Hz5", "Hz5", "uint16", "Hz", "Hz_SF", rws);
            modelData[518].init(136, 1, 21,  1, "Tms6", "Tms6", "uint16", "Secs", "Tms_SF", rws);
            modelData[519].init(136, 1, 22,  1, "Hz6", "Hz6", "uint16", "Hz", "Hz_SF", rws);
            modelData[520].init(136, 1, 23,  1, "Tms7", "Tms7", "uint16", "Secs", "Tms_SF", rws);
            modelData[521].init(136, 1, 24,  1, "Hz7", "Hz7", "uint16", "Hz", "Hz_SF", rws);
            modelData[522].init(136, 1, 25,  1, "Tms8", "Tms8", "uint16", "Secs", "Tms_SF", rws);
            modelData[523].init(136, 1, 26,  1, "Hz8", "Hz8", "uint16", "Hz", "Hz_SF", rws);
            modelData[524].init(136, 1, 27,  1, "Tms9", "Tms9", "uint16", "Secs", "Tms_SF", rws);
            modelData[525].init(136, 1, 28,  1, "Hz9", "Hz9", "uint16", "Hz", "Hz_SF", rws);
            modelData[526].init(136, 1, 29,  1, "Tms10", "Tms10", "uint16", "Secs", "Tms_SF", rws);
            modelData[527].init(136, 1, 30,  1, "Hz10", "Hz10", "uint16", "Hz", "Hz_SF", rws);
            modelData[528].init(136, 1, 31,  1, "Tms11", "Tms11", "uint16", "Secs", "Tms_SF", rws);
            modelData[529].init(136, 1, 32,  1, "Hz11", "Hz11", "uint16", "Hz", "Hz_SF", rws);
            modelData[530].init(136, 1, 33,  1, "Tms12", "Tms12", "uint16", "Secs", "Tms_SF", rws);
            modelData[531].init(136, 1, 34,  1, "Hz12", "Hz12", "uint16", "Hz", "Hz_SF", rws);
            modelData[532].init(136, 1, 35,  1, "Tms13", "Tms13", "uint16", "Secs", "Tms_SF", rws);
            modelData[533].init(136, 1, 36,  1, "Hz13", "Hz13", "uint16", "Hz", "Hz_SF", rws);
            modelData[534].init(136, 1, 37,  1, "Tms14", "Tms14", "uint16", "Secs", "Tms_SF", rws);
            modelData[535].init(136, 1, 38,  1, "Hz14", "Hz14", "uint16", "Hz", "Hz_SF", rws);
            modelData[536].init(136, 1, 39,  1, "Tms15", "Tms15", "uint16", "Secs", "Tms_SF", rws);
            modelData[537].init(136, 1, 40,  1, "Hz15", "Hz15", "uint16", "Hz", "Hz_SF", rws);
            modelData[538].init(136, 1, 41,  1, "Tms16", "Tms16", "uint16", "Secs", "Tms_SF", rws);
            modelData[539].init(136, 1, 42,  1, "Hz16", "Hz16", "uint16", "Hz", "Hz_SF", rws);
            modelData[540].init(136, 1, 43,  1, "Tms17", "Tms17", "uint16", "Secs", "Tms_SF", rws);
            modelData[541].init(136, 1, 44,  1, "Hz17", "Hz17", "uint16", "Hz", "Hz_SF", rws);
            modelData[542].init(136, 1, 45,  1, "Tms18", "Tms18", "uint16", "Secs", "Tms_SF", rws);
            modelData[543].init(136, 1, 46,  1, "Hz18", "Hz18", "uint16", "Hz", "Hz_SF", rws);
            modelData[544].init(136, 1, 47,  1, "Tms19", "Tms19", "uint16", "Secs", "Tms_SF", rws);
            modelData[545].init(136, 1, 48,  1, "Hz19", "Hz19", "uint16", "Hz", "Hz_SF", rws);
            modelData[546].init(136, 1, 49,  1, "Tms20", "Tms20", "uint16", "Secs", "Tms_SF", rws);
            modelData[547].init(136, 1, 50,  1, "Hz20", "Hz20", "uint16", "Hz", "Hz_SF", rws);
            modelData[548].init(136, 1, 51,  8, "CrvNam", "CrvNam", "string", "", "", rws);
            modelData[549].init(136, 1, 59,  1, "ReadOnly", "ReadOnly", "enum16", "", "", rw);
            // Model 160 begins with four sunssf rows at 0 to 3, each with a non-empty label. They
            // are followed by a two-register event bitfield at 4 to 5, the count N at 6 and TmsPer
            // at 7. Every row of this model passes rw.
            modelData[550].init(160, 0,  0,  1, "DCA_SF", "Current Scale Factor", "sunssf", "", "", rw);
            modelData[551].init(160, 0,  1,  1, "DCV_SF", "Voltage Scale Factor", "sunssf", "", "", rw);
            modelData[552].init(160, 0,  2,  1, "DCW_SF", "Power Scale Factor", "sunssf", "", "", rw);
            modelData[553].init(160, 0,  3,  1, "DCWH_SF", "Energy Scale Factor", "sunssf", "", "", rw);
            modelData[554].init(160, 0,  4,  2, "Evt", "Global Events", "bitfield32", "", "", rw);
            // N has type "count", like NCrv in model 126 and the N rows of models 403 and 404.
            modelData[555].init(160, 0,  6,  1, "N", "Number of Modules", "count", "", "", rw);
            modelData[556].init(160, 0,  7,  1, "TmsPer", "Timestamp Period", "uint16", "", "", rw);
            // Rows from here carry 1 in the second argument and describe one module block at
            // offsets 8 to 27, counted from the start of the model. ID at 8 takes one register and
            // IDStr at 9 takes eight, so DCA comes at 17 (9 + 8).
            modelData[557].init(160, 1,  8,  1, "ID", "Input ID", "uint16", "", "", rw);
            modelData[558].init(160, 1,  9,  8, "IDStr", "Input ID Sting", "string", "", "", rw);
            modelData[559].init(160, 1, 17,  1, "DCA", "DC Current", "uint16", "A", "DCA_SF", rw);
            modelData[560].init(160, 1, 18,  1, "DCV", "DC Voltage", "uint16", "V", "DCV_SF", rw);
            modelData[561].init(160, 1, 19,  1, "DCW", "DC Power", "uint16", "W", "DCW_SF", rw);
            // DCWH is acc32 at 20 to 21 and names DCWH_SF from the header. Tms at 22 is a
            // two-register uint32 in seconds.
            modelData[562].init(160, 1, 20,  2, "DCWH", "Lifetime Energy", "acc32", "Wh", "DCWH_SF", rw);
            modelData[563].init(160, 1, 22,  2, "Tms", "Timestamp", "uint32", "Secs", "", rw);
            // Tmp is int16 in C with no scale factor. DCSt and the two-register DCEvt end the
            // block at 27, so one block spans 20 registers, 8 to 27.
            modelData[564].init(160, 1, 24,  1, "Tmp", "Temperature", "int16", "C", "", rw);
            modelData[565].init(160, 1, 25,  1, "DCSt", "Operating State", "enum16", "", "", rw);
            modelData[566].init(160, 1, 26,  2, "DCEvt", "Module Events", "bitfield32", "", "", rw);
            // Model 403 starts with three sunssf rows with empty labels. DCAMax at 3 names DCA_SF
            // at 0, a scale factor listed before the value it scales, unlike the layout of models
            // 102 and 121. Every row of models 403 and 404 passes rw.
            modelData[567].init(403, 0,  0,  1, "DCA_SF", "", "sunssf", "", "", rw);
            modelData[568].init(403, 0,  1,  1, "DCAhr_SF", "", "sunssf", "", "", rw);
            modelData[569].init(403, 0,  2,  1, "DCV_SF", "", "sunssf", "", "", rw);
            modelData[570].init(403, 0,  3,  1, "DCAMax", "Rating", "uint16", "A", "DCA_SF", rw);
            modelData[571].init(403, 0,  4,  1, "N", "N", "count", "", "", rw);
            modelData[572].init(403, 0,  5,  2, "Evt", "Event", "bitfield32", "", "", rw);
            modelData[573].init(403, 0,  7,  2, "EvtVnd", "Vendor Event", "bitfield32", "", "", rw);
            // DCA is int16, so the raw current can be negative. DCAhr is acc32 at 10 to 11 and is
            // scaled by DCAhr_SF.
            modelData[574].init(403, 0,  9,  1, "DCA", "Amps", "int16", "A", "DCA_SF", rw);
            modelData[575].init(403, 0, 10,  2, "DCAhr", "Amp-hours", "acc32", "Ah", "DCAhr_SF", rw);
            modelData[576].init(403, 0, 12,  1, "DCV", "Voltage", "int16", "V", "DCV_SF", rw);
            modelData[577].init(403, 0, 13,  1, "Tmp", "Temp", "int16", "C", "", rw);
            // InDCA_SF and InDCAhr_SF at 14 and 15 are header rows marked 0. Only the rows marked
            // 1 that follow name them.
            modelData[578].init(403, 0, 14,  1, "InDCA_SF", "", "sunssf", "", "", rw);
            modelData[579].init(403, 0, 15,  1, "InDCAhr_SF", "", "sunssf", "", "", rw);
            // Rows marked 1 begin at 16 and form one input block of eight registers, 16 to 23. It
            // holds InID, two bitfield32 event rows, InDCA and the acc32 InDCAhr.
            modelData[580].init(403, 1, 16,  1, "InID", "InID", "uint16", "", "", rw);
            modelData[581].init(403, 1, 17,  2, "InEvt", "Event", "bitfield32", "", "", rw);
            modelData[582].init(403, 1, 19,  2, "InEvtVnd", "Vendor Event", "bitfield32", "", "", rw);
            modelData[583].init(403, 1, 21,  1, "InDCA", "Amps", "int16", "A", "InDCA_SF", rw);
            modelData[584].init(403, 1, 22,  2, "InDCAhr", "Amp-hours", "acc32", "Ah", "InDCAhr_SF", rw);
            // Model 404 adds watt and watt-hour scale factors to 403's header, so shared names sit
            // at different offsets. DCAMax through Tmp lie two registers later than in model 403;
            // for example, DCA is at 11 here and at 9 there.
            modelData[585].init(404, 0,  0,  1, "DCA_SF", "", "sunssf", "", "", rw);
            modelData[586].init(404, 0,  1,  1, "DCAhr_SF", "", "sunssf", "", "", rw);
            modelData[587].init(404, 0,  2,  1, "DCV_SF", "", "sunssf", "", "", rw);
            modelData[588].init(404, 0,  3,  1, "DCW_SF", "", "sunssf", "", "", rw);
            modelData[589].init(404, 0,  4,  1, "DCWh_SF", "", "sunssf", "", "", rw);
            modelData[590].init(404, 0,  5,  1, "DCAMax", "Rating", "uint16", "A", "DCA_SF", rw);
            modelData[591].init(404, 0,  6,  1, "N", "N", "count", "", "", rw);
            modelData[592].init(404, 0,  7,  2, "Evt", "Event", "bitfield32", "", "", rw);
            modelData[593].init(404, 0,  9,  2, "EvtVnd", "Vendor Event", "bitfield32", "", "", rw);
            modelData[594].init(404, 0, 11,  1, "DCA", "Amps", "int16", "A", "DCA_SF", rw);
            modelData[595].init(404, 0, 12,  2, "DCAhr", "Amp-hours", "acc32", "Ah", "DCAhr_SF", rw);
            modelData[596].init(404, 0, 14,  1, "DCV", "Voltage", "int16", "V", "DCV_SF", rw);
            modelData[597].init(404, 0, 15,  1, "Tmp", "Temp", "int16", "C", "", rw);
            modelData[598].init(404, 0, 16,  1, "DCW", "Watts", "int16", "W", "DCW_SF", rw);
            // DCPR is int16 with unit Pct and no scale factor. DCWh at 18 is acc32, so the input
            // scale factors start at 20.
            modelData[599].init(404, 0, 17,  1, "DCPR", "PR", "int16", "Pct", "", rw);
            modelData[600].init(404, 0, 18,  2, "DCWh", "Watt-hours", "acc32", "Wh", "DCWh_SF", rw);
            modelData[601].init(404, 0, 20,  1, "InDCA_SF", "", "sunssf", "", "", rw);
            modelData[602].init(404, 0, 21,  1, "InDCAhr_SF", "", "sunssf", "", "", rw);
            modelData[603].init(404, 0, 22,  1, "InDCV_SF", "", "sunssf", "", "", rw);
            modelData[604].init(404, 0, 23,  1, "InDCW_SF", "", "sunssf", "", "", rw);
            modelData[605].init(404, 0, 24,  1, "InDCWh_SF", "", "sunssf", "", "", rw);
            // The input block marked 1 runs from 25 to 38. It holds InID and two event bitfields,
            // then amps, amp-hours, volts, watts and watt-hours, each scaled by its own
            // In-prefixed scale factor at 20 to 24.
            modelData[606].init(404, 1, 25,  1, "InID", "InID", "uint16", "", "", rw);
            modelData[607].init(404, 1, 26,  2, "InEvt", "Event", "bitfield32", "", "", rw);
            modelData[608].init(404, 1, 28,  2, "InEvtVnd", "Vendor Event", "bitfield32", "", "", rw);
            modelData[609].init(404, 1, 30,  1, "InDCA", "Amps", "int16", "A", "InDCA_SF", rw);
            modelData[610].init(404, 1, 31,  2, "InDCAhr", "Amp-hours", "acc32", "Ah", "InDCAhr_SF", rw);
            modelData[611].init(404, 1, 33,  1, "InDCV", "Voltage", "int16", "V", "InDCV_SF", rw);
            modelData[612].init(404, 1, 34,  1, "InDCW", "Watts", "int16", "W", "InDCW_SF", rw);
            modelData[613].init(404, 1, 35,  2, "InDCWh", "Watt-hours", "acc32", "Wh", "InDCWh_SF", rw);
            modelData[614].init(404, 1, 37,  1, "InDCPR", "PR", "uint16", "Pct", "", rw);
            // InN at 38 is the last row, index 615, which is why modelData needs at least 616
            // slots. With its width of 1, model 404 as listed spans 39 registers.
            modelData[615].init(404, 1, 38,  1, "InN", "N", "uint16", "", "", rw);
        }
	}
}
