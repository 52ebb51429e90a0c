/*
 * Builds a fixed-size About dialog and fills its caption and label from Global's title, version,
 * author, address and program URL. OK, Enter and Esc all close it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace MyNamespace
{
	/// <summary>
	///    About dialog: the program's name, version, author and addresses, closed by OK.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelAbout;
		private System.Windows.Forms.Button buttonOK;

		public AboutForm()
		{
			InitializeComponent();
			this.Text = "About " + Global.title;
			labelAbout.Text = Global.title + "\n" + Global.version + "\n" + Global.author + "\n"
				+ Global.address + "\n" + Global.programURL;
		}

		private void InitializeComponent()
		{
			this.labelAbout = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelAbout
			// 
			this.labelAbout.Location = new System.Drawing.Point(16, 16);
			this.labelAbout.Name = "labelAbout";
			this.labelAbout.Size = new System.Drawing.Size(400, 80);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(176, 104);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.Text = "OK";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(432, 140);
			this.Controls.Add(this.labelAbout);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
