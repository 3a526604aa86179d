/*
 * Shows a block of 16-bit register values as a hex dump spread over three text boxes: addresses on
 * the left, hex words in the middle and the ASCII of each word on the right, under a column
 * header. WriteHex fills the boxes and then starts a 50 ms timer. On each tick, scrollSync reads
 * the scroll position of the middle box and copies it to the side boxes so all three scroll
 * together. The timer stops when the form closes or when the native scroll calls are not
 * available.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WindowsNative;

namespace SunSpecClient
{
	public class FormHexView : Form
	{
        Timer scrollTimer = new Timer();
        /// <summary>
        /// Holds the last vertical position copied to the side boxes; the starting value of -1
        /// makes the first tick sync.
        /// </summary>
        int posOld = -1;

		public FormHexView()
		{
			// Der Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

            scrollTimer.Stop();
            scrollTimer.Interval = 50;
            scrollTimer.Tick += new System.EventHandler(scrollSync);
		}

        void FormHexViewFormClosing(object sender, FormClosingEventArgs e)
        {
            scrollTimer.Stop();
        }

        private void scrollSync(System.Object sender, System.EventArgs e)
        {
            int horizontalPosition, verticalPosition;

            try
            {
                ScrollAPIs.GetScrollPosition(tbHex.Handle, out horizontalPosition, out verticalPosition);
            }
            catch (EntryPointNotFoundException)
            {
                // No user32 scroll API on this host: the dump stays without the sync.
                scrollTimer.Stop();
                return;
            }

            // Only a change in vertical position triggers a copy, and the horizontal value is
            // passed along with it.
            if (verticalPosition != posOld)
            {
                ScrollAPIs.SetScrollPosition(tbHexLeft.Handle, horizontalPosition, verticalPosition);
                ScrollAPIs.SetScrollPosition(tbHexRight.Handle, horizontalPosition, verticalPosition);

                posOld = verticalPosition;
            }
        }
		
		/// <summary>
		/// Prints len values from buf, eight per row, appending to the text boxes, so a second call
		/// adds to the dump already shown. Only the low 16 bits of each value appear. For example,
		/// len 10 and adr 100 give address labels 100 and 108, one full row of eight words and a
		/// second row of two.
		/// </summary>
		public void WriteHex(string txt, UInt32 [] buf, int len, UInt32 adr)
		{
			int 	i;
            int 	c = 0;
            UInt32  j;
			string	s = "";

            Text = "Hex view: " + txt;
			// Hex-Dump Kopf
			for (i = 0; i < 8; i++)
				tbHexHead.AppendText(String.Format("  +{0,1} ", i));
			tbHexHead.AppendText("\n");
			
			for (i = 0; i < len; i++)
			{
				// The address label is the decimal value i + adr, written once per row.
				if ((i % 8) == 0)
					tbHexLeft.AppendText(String.Format("{0,5}\n", i + adr));
				
				// Inhalt in Hexadezimal ausgeben
				tbHex.AppendText(String.Format("{0,4:X4} ", buf[i] & 0x0000ffff));
				
				// Inhalt maskieren fr ASCII-Dump
				j = (buf[i] >> 8) & 0x000000ff;
				// The high byte comes first, then the low byte; codes 32 to 127 are shown as
				// characters and anything else as '.'.
				if ((j > 31) && (j < 128))
					s += (char)j;
				else
					s += '.';
				
				j = buf[i] & 0x000000ff;
				if ((j > 31) && (j < 128))
					s += (char)j;
				else
					s += '.';
				
				if (c < 7)
					c++;
				else
				{
					c = 0;
					tbHex.AppendText("\n");
					tbHexRight.AppendText(" " + s + "\n");
					s = "";
				}
			}
			
			// c counts the words in the unfinished row, and the rest of that row is padded with
			// blanks. When len is a multiple of eight, a full eight cells of padding are added.
			for (j = (UInt32)c; j < 8; j++)	// letzte Zeile wird immer mit 8 x " " gefllt
				tbHex.AppendText("       ");
			// The last ASCII row is always written, even when it is empty.
			tbHexRight.AppendText(" " + s + "\n");

            scrollTimer.Start();
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox tbHexRight;
        private System.Windows.Forms.TextBox tbHexLeft;
        private System.Windows.Forms.TextBox tbHexHead;
        private System.Windows.Forms.TextBox tbHex;

        private void InitializeComponent()
		{
            this.tbHex = new System.Windows.Forms.TextBox();
            this.tbHexHead = new System.Windows.Forms.TextBox();
            this.tbHexLeft = new System.Windows.Forms.TextBox();
            this.tbHexRight = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbHex
            // 
            this.tbHex.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHex.Location = new System.Drawing.Point(76, 38);
            this.tbHex.Multiline = true;
            this.tbHex.Name = "tbHex";
            this.tbHex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbHex.Size = new System.Drawing.Size(333, 620);
            this.tbHex.TabIndex = 0;
            // 
            // tbHexHead
            // 
            this.tbHexHead.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHexHead.Location = new System.Drawing.Point(76, 7);
            this.tbHexHead.Multiline = true;
            this.tbHexHead.Name = "tbHexHead";
            this.tbHexHead.Size = new System.Drawing.Size(315, 25);
            this.tbHexHead.TabIndex = 1;
            // 
            // tbHexLeft
            // 
            this.tbHexLeft.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHexLeft.Location = new System.Drawing.Point(4, 38);
            this.tbHexLeft.Multiline = true;
            this.tbHexLeft.Name = "tbHexLeft";
            this.tbHexLeft.Size = new System.Drawing.Size(66, 620);
            this.tbHexLeft.TabIndex = 2;
            this.tbHexLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbHexRight
            // 
            this.tbHexRight.Font = new System.Drawing.Font("Consolas", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHexRight.Location = new System.Drawing.Point(414, 38);
            this.tbHexRight.Multiline = true;
            this.tbHexRight.Name = "tbHexRight";
            this.tbHexRight.Size = new System.Drawing.Size(158, 620);
            this.tbHexRight.TabIndex = 3;
            // 
            // FormHexView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 670);
            this.Controls.Add(this.tbHex);
            this.Controls.Add(this.tbHexRight);
            this.Controls.Add(this.tbHexHead);
            this.Controls.Add(this.tbHexLeft);
            this.Icon = global::SunSpecClient.Resource1.ellenia;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHexView";
            this.Text = "Hex view";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormHexViewFormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		
	}
}
