using System;

namespace SunSpecClient
{
	partial class DisclaimerForm
	{
		
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
				
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private System.Windows.Forms.CheckBox cbConfirmNo;
		private System.Windows.Forms.CheckBox cbConfirmYes;
		private System.Windows.Forms.Label lblConfirmText;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.RichTextBox richTextBox1;
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.lblConfirmText = new System.Windows.Forms.Label();
			this.cbConfirmYes = new System.Windows.Forms.CheckBox();
			this.cbConfirmNo = new System.Windows.Forms.CheckBox();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(774, 603);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 34);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// lblConfirmText
			// 
			this.lblConfirmText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblConfirmText.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConfirmText.Location = new System.Drawing.Point(18, 19);
			this.lblConfirmText.Name = "lblConfirmText";
			this.lblConfirmText.Size = new System.Drawing.Size(860, 28);
			this.lblConfirmText.TabIndex = 1;
			this.lblConfirmText.Text = "Hiermit erkläre ich, dass ich diese Software nur für die Zertifizierung von ELLENIA " +
			"Wechselrichtern verwenden werde.";
			this.lblConfirmText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbConfirmYes
			// 
			this.cbConfirmYes.Location = new System.Drawing.Point(18, 583);
			this.cbConfirmYes.Name = "cbConfirmYes";
			this.cbConfirmYes.Size = new System.Drawing.Size(429, 24);
			this.cbConfirmYes.TabIndex = 2;
			this.cbConfirmYes.Text = "Ich bin damit einverstanden";
			this.cbConfirmYes.UseVisualStyleBackColor = true;
			this.cbConfirmYes.CheckedChanged += new System.EventHandler(this.CbConfirmCheckedChanged);
			// 
			// cbConfirmNo
			// 
			this.cbConfirmNo.Checked = true;
			this.cbConfirmNo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbConfirmNo.Location = new System.Drawing.Point(18, 613);
			this.cbConfirmNo.Name = "cbConfirmNo";
			this.cbConfirmNo.Size = new System.Drawing.Size(429, 24);
			this.cbConfirmNo.TabIndex = 3;
			this.cbConfirmNo.Text = "Ich bin damit nicht einverstanden";
			this.cbConfirmNo.UseVisualStyleBackColor = true;
			this.cbConfirmNo.CheckedChanged += new System.EventHandler(this.CbConfirmCheckedChanged);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(20, 50);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(858, 518);
			this.richTextBox1.TabIndex = 4;
			this.richTextBox1.Text = "";
			this.richTextBox1.HScroll += new System.EventHandler(this.RichTextBox1HScroll);
			this.richTextBox1.VScroll += new System.EventHandler(this.RichTextBox1VScroll);
			// 
			// DisclaimerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(890, 653);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.cbConfirmNo);
			this.Controls.Add(this.cbConfirmYes);
			this.Controls.Add(this.lblConfirmText);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DisclaimerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
	}
}
