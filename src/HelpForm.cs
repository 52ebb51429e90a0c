/*
 * Shows a read-only help text docked in a window sized by RunForm.helpWidth and helpHeight.
 * Global.helpUp counts the help windows now open: Help raises it when it fills the text, and the
 * Closed handler lowers it. Callers can use that count to cap how many windows are open. Esc in
 * the text box closes the window.
 */
using System;
using System.Windows.Forms;

namespace MyNamespace
{
	/// <summary>
	///    Help window: a read-only text on the parameters and the run window's buttons and keys.
	///    RunForm opens one on F1 or Help > Help Form while fewer than three are open.
	/// </summary>
	public class HelpForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxHelp;

		public HelpForm()
		{
			InitializeComponent();
			this.Width = RunForm.helpWidth;
			this.Height = RunForm.helpHeight;
			this.Text = Global.title + " - Help";
		}

		private void InitializeComponent()
		{
			this.textBoxHelp = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBoxHelp
			// 
			this.textBoxHelp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxHelp.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold);
			this.textBoxHelp.Multiline = true;
			this.textBoxHelp.Name = "textBoxHelp";
			this.textBoxHelp.ReadOnly = true;
			this.textBoxHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HelpForm_KeyDown);
			// 
			// HelpForm
			// 
			this.Controls.Add(this.textBoxHelp);
			this.Name = "HelpForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Closed += new System.EventHandler(this.HelpForm_Closed);
			this.ResumeLayout(false);
		}

		public void Help()
		{
			// Call Help once per window: each call adds one to the count, while closing takes off
			// only one.
			Global.helpUp++;
			textBoxHelp.Lines = new string[] {
				Global.title + " - " + Global.version,
				"",
				"Startup window:",
				"  Max Number n       the largest n the arrays hold (1 to 1000000)",
				"  Number n           the number of objects in the circle",
				"  First f            the object selected first (above n it wraps round)",
				"  Skip m             every m-th of the objects left is selected next",
				"  Max Points Plotted how many arrows the plot draws at most",
				"  Run opens the run window; Default Settings restores the defaults.",
				"",
				"Run window buttons and keys:",
				"  Ctrl+F9  Clear Log File   empties the log file",
				"  F9       Logging          turns logging to the log file on or off",
				"  Esc      Abort Calc.      stops the calculation that is running",
				"  F5       Status of Calc.  tells how far the calculation is",
				"  F6       Configuration    log file name and folder",
				"  F7       Report           the last object and the fixed elements",
				"  F8       Report All       selection order, cycles and fixed elements too",
				"  F11      Clear Output     empties the output",
				"  F12      Plot             draws the permutation on a circle",
				"  F2       Quit             back to the startup window",
				"  F1       Help             this window; Esc closes it",
			};
			// Puts the caret at the start with nothing selected, so the window opens at the first
			// line.
			textBoxHelp.Select(0, 0);
			textBoxHelp.Focus();
		}

		private void HelpForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The handler is on the text box, which holds the focus, so Esc works while the text
			// is being read.
			if (e.KeyCode == Keys.Escape) Close();
		}

		private void HelpForm_Closed(object sender, System.EventArgs e)
		{
			// This pairs with the increment in Help, so Global.helpUp equals the help windows
			// still open.
			Global.helpUp--;
		}
	}
}
