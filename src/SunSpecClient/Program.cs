/*
 * Starts the Windows Forms application with visual styles and runs MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace SunSpecClient
{
	internal sealed class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}
	}
}
