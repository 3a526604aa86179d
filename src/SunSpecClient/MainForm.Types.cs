using System.IO.Ports;
using System.Net.Sockets;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SunSpecClient
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		public struct ModelDataStructType
		{
			public uint DID;
			public int vers;
			public uint dataStartI;
			public uint dataEndI;
			public uint fixLen;
			public uint repLen;
			public bool hasWriteVal;
			public string description;
		
			public ModelDataStructType(uint id, int v, uint sta, uint end,
				uint fix, uint rep, bool wr, string desc)
			{
				DID = id;
				vers = v;
				dataStartI = sta;
				dataEndI = end;
				fixLen = fix;
				repLen = rep;
				hasWriteVal = wr;
				description = desc;
			}
		}

		public struct RegisterSetType
		{
			public uint idx;		// 0-based index into unified SunS register data array
			public uint addr;	// register address in server (SunS) address space
			public string sunsName; // name from SunS data model file
			/// <summary>
			/// Holds a register value as an unsigned integer regardless of its sunsName data type.
			/// </summary>
			public uint val;	// integer representations of the 1 or 2 byte sized registers in SunS
		}
		
		public struct csvLogListElem
		{
			public uint table;
			public uint tCol;
			public uint tRow;
		}
	}

	// classes for dynamic model data structure
	public class modelType
	{
		public uint DID;
		public uint majVers;
		public uint minVers;
		public uint addr;
		public uint offs;
		public uint len;

		public modelType()
		{
			DID = 0;
			majVers = 0;
			minVers = 0;
			addr = 0;
			offs = 0;
			len = 0;
		}
	}
	
	public class dataFieldType
	{
		// model file info
		public uint modelDID;
		public int fieldType;		// model field type (private to this app and model files) 
		public uint blockOffs;		// offset into DID data block.
		public uint size;
		public string sunsName;		// mandatory
		public string label;
		public string dataType;
		public string units;
		public string scaleFactor;
		public bool[] rwFlags;
		public string description;

		public dataFieldType()
		{
			modelDID = 0;
			fieldType = 0;
			blockOffs = 0;
			// New fields default to a one-register int16 until init sets the real size and type.
			size = 1;
			sunsName = "";
			label = "";
			dataType = "int16";
			units = "";
			scaleFactor = "";
			// Default access flags: index 0 set, index 1 clear; init_wFlags depends on this
			// two-element array already existing.
			rwFlags = new bool[2]{ true, false };
			description = "";
		}
		
		/// <summary>
		/// Stores the passed rw array by reference, so later changes to that array by the caller
		/// show up in this field.
		/// </summary>
		public void init(uint id, int ft, uint bo, uint sz,
			string sn, string lb, string tp, string un, string sf, bool[] rw)
		{
			modelDID = id;
			fieldType = ft;
			blockOffs = bo;
			size = sz;
			sunsName = sn;
			label = lb;
			dataType = tp;
			units = un;
			scaleFactor = sf;
			rwFlags = rw;
		}
		
		/// <summary>
		/// Writes into the existing rwFlags array instead of replacing it, so the array must hold
		/// at least two elements.
		/// </summary>
		public void init_wFlags(uint id, int ft, uint bo, uint sz,
			string sn, string lb, string tp, string un, string sf, 
			bool fl0, bool fl1)
		{
			modelDID = id;
			fieldType = ft;
			blockOffs = bo;
			size = sz;
			sunsName = sn;
			label = lb;
			dataType = tp;
			units = un;
			scaleFactor = sf;
			rwFlags[0] = fl0;
			rwFlags[1] = fl1;
		}
	}

	public class SunSDataTypeInfoClass
	{
		// model file info
		public uint modelDID;
		public int fieldType;		// model field type (private to this app and model files) 
		// runtime state data and variable pointers
		public uint addr;			// address in server (SunS) address space
		public uint size;
		public string sunsName;		// from SunS data model file.
		public string label;		// from SunS data model file.
		public string type;
		public string units;
		public uint sfAddr;			// scale factor address in server
		public double sfValue;
		public double value;
		public string valString;	// for string based 
		public byte[] byteArr;		// for raw read/write of SunSpec model data
		public uint repBlockLen;	// repeating block length in # registers

		public SunSDataTypeInfoClass()
		{
			modelDID = 0;
			fieldType = 0;
			// Default address is 40000 until a model sets the real register address.
			addr = 40000;
			size = 1;
			sunsName = "";
			label = "";
			type = "int16";
			units = "";
			sfAddr = 0;
			// Scale factor starts at 1 so an unscaled value passes through unchanged.
			sfValue = 1;
			value = 0;
			valString = "";
			repBlockLen = 0;
		}
	}

	public class WriteRegListType
	{
		public uint modelDID;
		public string sunsName;

		public WriteRegListType(uint id, string sn)
		{
			modelDID = id;
			sunsName = sn;
		}
	}

	public class SunsValTypeClass
	{
		public string identifier { get; set; }
		/// <summary>
		/// Value a register reports when the field is not implemented; it is held as long so that
		/// both signed and 32-bit unsigned sentinels fit.
		/// </summary>
		public long notImpVal { get; set; }
		public int len { get; set; }

		public SunsValTypeClass(string ident, long niVal, int ln)
		{
			this.identifier = ident;
			this.notImpVal = niVal;
			this.len = ln;
		}
	}

	public class PresetListType
	{
		public uint modelDID;
		public string sunsName;
		public int fieldType;		// model field type (private to this app and model files) 
		public uint blockIndex;		// block index from service
		public bool isWritable;
		/// <summary>
		/// Each preset gets its own access-data instance, created in the constructor, so it is
		/// never null after construction.
		/// </summary>
		public SunSDataTypeInfoClass sunsVarAccessData;

		public PresetListType(uint id, string sn, int ft, uint bi, bool wr)
		{
			modelDID = id;
			sunsName = sn;
			fieldType = ft;
			blockIndex = bi;
			isWritable = wr;
			sunsVarAccessData = new SunSDataTypeInfoClass();
		}
	}
	
	public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
	{
		public DataGridViewDisableButtonColumn()
		{
			// Every cell in this column is created from the disable-capable button cell template.
			this.CellTemplate = new DataGridViewDisableButtonCell();
		}
	}

	public class DataGridViewDisableButtonCell : DataGridViewButtonCell
	{
		public bool Enabled { get; set; }

		public DataGridViewDisableButtonCell()
		{
			this.Enabled = true;
		}

		public override object Clone()
		{
			DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
			cell.Enabled = this.Enabled;
			return cell;
		}

		// A disabled cell is drawn as a greyed button with greyed text.
		protected override void Paint(System.Drawing.Graphics graphics, System.Drawing.Rectangle clipBounds,
			System.Drawing.Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState,
			object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
			DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			if (this.Enabled)
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue,
					errorText, cellStyle, advancedBorderStyle, paintParts);
				return;
			}
			using (System.Drawing.SolidBrush back = new System.Drawing.SolidBrush(cellStyle.BackColor))
			{
				graphics.FillRectangle(back, cellBounds);
			}
			PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			System.Drawing.Rectangle buttonArea = cellBounds;
			System.Drawing.Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
			buttonArea.X += buttonAdjustment.X;
			buttonArea.Y += buttonAdjustment.Y;
			buttonArea.Height -= buttonAdjustment.Height;
			buttonArea.Width -= buttonAdjustment.Width;
			ButtonRenderer.DrawButton(graphics, buttonArea, System.Windows.Forms.VisualStyles.PushButtonState.Disabled);
			if (formattedValue is string)
			{
				TextRenderer.DrawText(graphics, (string)formattedValue, cellStyle.Font,
					buttonArea, System.Drawing.SystemColors.GrayText);
			}
		}
	}

	public enum enum_comm_mode
	{
		Modbus_TCP_conn = 0,
		Modbus_RTU_conn = 1
	}
}
