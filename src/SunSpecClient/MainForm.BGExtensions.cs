/*
 * Writes fixed control points of SunSpec model 64201 by reusing the generic single-value write.
 * Each button handler selects that model in cmbSelSunSModFilter, picks a point by name in
 * cmbSelSunSVal, loads a value into tbWrSunSVal and calls btnWrSunSValClick, so those three
 * controls carry the arguments of every write. Handlers that write several points repeat this
 * sequence, and each write uses whatever the controls hold at the moment of the call. A checkbox
 * shows or hides the extension group box while a Modbus connection is open.
 */
#pragma warning disable 1591
namespace SunSpecClient
{
	using System;
	using System.Windows.Forms;
    using EasyModbus;

	public partial class MainForm : System.Windows.Forms.Form
	{
		void Button_UPDATE_POWERClick(object sender, System.EventArgs e)
		{
			// FindStringExact returns -1 when no item matches exactly, which sends control to the
			// message box and no write happens.
			int sm = cmbSelSunSModFilter.FindStringExact ("64201");

			if (sm >= 0)
			{
				cmbSelSunSModFilter.SelectedIndex = sm;
				// FindString matches by prefix and returns -1 when nothing matches, and assigning
				// -1 to SelectedIndex clears the selection.
				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("WSetPct");
				tbWrSunSVal.Value = tbWrSunSVal_power.Value;
				this.btnWrSunSValClick (sender, e);
			}
			else
			{
				MessageBox.Show ("SunSpec Model 64201 not supported by this device or is an older version");
			}
		}

		void Button_UPDATE_REACT_POWERClick(object sender, System.EventArgs e)
		{
			int sm = cmbSelSunSModFilter.FindStringExact ("64201");

			if (sm >= 0)
			{
				cmbSelSunSModFilter.SelectedIndex = sm;
				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("VarWmaxSetPct");
				tbWrSunSVal.Value = tbWrSunSVal_reactPow.Value;
				this.btnWrSunSValClick (sender, e);
				// The ControlMode write of 1 comes after the VarWmaxSetPct write, and
				// Button_UPDATE_BOTH_POWERClick keeps the same order.
				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("ControlMode");
				tbWrSunSVal.Value = 1;
				this.btnWrSunSValClick (sender, e);
			}
			else
			{
				MessageBox.Show ("SunSpec Model 64201 not supported by this device or is an older version");
			}
		}

		void Button_UPDATE_BOTH_POWERClick(object sender, System.EventArgs e)
		{
			int sm = cmbSelSunSModFilter.FindStringExact ("64201");
			if (sm >= 0)
			{
				cmbSelSunSModFilter.SelectedIndex = sm;
				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("WSetPct");
				tbWrSunSVal.Value = tbWrSunSVal_power.Value;
				this.btnWrSunSValClick (sender, e);

				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("VarWmaxSetPct");
				tbWrSunSVal.Value = tbWrSunSVal_reactPow.Value;
				this.btnWrSunSValClick (sender, e);

				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("ControlMode");
				tbWrSunSVal.Value = 1;
				this.btnWrSunSValClick (sender, e);
			}
			else
			{
				MessageBox.Show ("SunSpec Model 64201 not supported by this device or is an older version");
			}
		}

		void Button_INV_OFFClick(object sender, System.EventArgs e)
		{
			int sm = cmbSelSunSModFilter.FindStringExact ("64201");

			if (sm >= 0)
			{
				cmbSelSunSModFilter.SelectedIndex = sm;
				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("RequestedState");
				// The three inverter-state handlers differ only in the number written to
				// RequestedState: 1, 8 or 11.
				tbWrSunSVal.Value = 1;
				this.btnWrSunSValClick (sender, e);
			}
			else
			{
				MessageBox.Show ("SunSpec Model 64201 not supported by this device or is an older version");
			}
		}

		void Button_INV_STANDBYClick(object sender, System.EventArgs e)
		{
			int sm = cmbSelSunSModFilter.FindStringExact ("64201");

			if (sm >= 0)
			{
				cmbSelSunSModFilter.SelectedIndex = sm;
				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("RequestedState");
				tbWrSunSVal.Value = 8;
				this.btnWrSunSValClick (sender, e);
			}
			else
			{
				MessageBox.Show ("SunSpec Model 64201 not supported by this device or is an older version");
			}
		}

		void Button_INV_CONNECTClick(object sender, System.EventArgs e)
		{
			int sm = cmbSelSunSModFilter.FindStringExact ("64201");

			if (sm >= 0)
			{
				cmbSelSunSModFilter.SelectedIndex = sm;
				cmbSelSunSVal.SelectedIndex = cmbSelSunSVal.FindString ("RequestedState");
				tbWrSunSVal.Value = 11;
				this.btnWrSunSValClick (sender, e);
			}
			else
			{
				MessageBox.Show ("SunSpec Model 64201 not supported by this device or is an older version");
			}
		}
				
		
		void CbBGExtensionsCheckedChanged(object sender, System.EventArgs e)
		{
			this.updateBGExt();
		}
			
		void updateBGExt()
		{
			// Without a connected client nothing changes, so box visibility and block sizes stay
			// as they were.
			if ((null != modbusClient) && (true == modbusClient.Connected))
			{
				// Convert.ToUInt32 throws if the selected entry is not a decimal number, and a
				// null SelectedItem throws before that.
				uint did = System.Convert.ToUInt32 (this.cmbModelList.SelectedItem.ToString ());
				bool onlyFixBlock = true;
				uint[] bllen = this.getModelBlockLenByDID (did);

				// A second block length greater than zero means the model has a repeating block.
				if (bllen[1] > 0)
				{
					onlyFixBlock = false;
				}	
				
				if (true == this.cbBGExtensions.Checked)
				{
					this.gbBGExtensions.Visible = true;
				}
				else
				{
					this.gbBGExtensions.Visible = false;
				}
				// Passes true only when the model's second block length is zero.
				this.updateBlockSizes (onlyFixBlock);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose call, not from a
			// finalizer, and the base Form then releases its own resources.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
#pragma warning restore 1591
