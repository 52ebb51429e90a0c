/*
 * A Windows Forms configuration panel that shows and changes the working directory, the chosen
 * file and the pending log file name. It reads and writes all of these through shared static
 * fields on Common. Config opens the panel: it refuses a second copy through Common.configUp,
 * fills the labels and lists the files in the current directory. A 500 ms timer then keeps the
 * labels in step with shared state, locks the directory and log-file buttons while Common.running
 * is set, and closes the panel once Global.runFormUp turns false. Enter applies the log file name
 * and Escape closes the panel.
 */
using System;
using Drawing = System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;//Directory, FileInfo
namespace MyNamespace
{
	public class ConfigForm: System.Windows.Forms.Form
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Ticks every 500 ms, and each tick drives both the display refresh and the auto-close
		/// check.
		/// </summary>
		private System.Windows.Forms.Timer timerConfig;
		private System.Windows.Forms.Label labelLog;
		private System.Windows.Forms.Label labelHomeDir;
		private System.Windows.Forms.Label labelLogFile;
		private System.Windows.Forms.Label labelLogName;
		private System.Windows.Forms.Button buttonLogFile;
		private System.Windows.Forms.Button buttonChangeDir;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.TextBox textBoxLogFile;
		private System.Windows.Forms.Button buttonLog;
		private System.Windows.Forms.ListBox listBoxFile;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogConfig;
		private System.Windows.Forms.OpenFileDialog openFileDialogConfig;
		private System.Windows.Forms.Label labelSelectedFile;
		private System.Windows.Forms.Label labelFilePath;
		private System.Windows.Forms.Button buttonSelectFile;

		public ConfigForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
			this.buttonChangeDir = new System.Windows.Forms.Button();
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonLog = new System.Windows.Forms.Button();
			this.buttonLogFile = new System.Windows.Forms.Button();
			this.buttonSelectFile = new System.Windows.Forms.Button();
			this.folderBrowserDialogConfig = new System.Windows.Forms.FolderBrowserDialog();
			this.labelFilePath = new System.Windows.Forms.Label();
			this.labelHomeDir = new System.Windows.Forms.Label();
			this.labelLog = new System.Windows.Forms.Label();
			this.labelLogFile = new System.Windows.Forms.Label();
			this.labelLogName = new System.Windows.Forms.Label();
			this.labelSelectedFile = new System.Windows.Forms.Label();
			this.listBoxFile = new System.Windows.Forms.ListBox();
			this.openFileDialogConfig = new System.Windows.Forms.OpenFileDialog();
			this.textBoxLogFile = new System.Windows.Forms.TextBox();
			this.timerConfig = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerConfig
			// 
			this.timerConfig.Enabled = true; 
			this.timerConfig.Interval = 500;
			this.timerConfig.Tick += new System.EventHandler(this.timerConfig_Tick);
			// 
			// labelLog
			// 
			this.labelLog.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelLog.Location = new Drawing.Point(120, 94);
			this.labelLog.Name = "labelLog";
			this.labelLog.Size = new Drawing.Size(144, 16);
			this.labelLog.TabIndex = 9;
			this.labelLog.Text = "Log to file mode:";
			// 
			// labelHomeDir
			// 
			this.labelHomeDir.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelHomeDir.Location = new Drawing.Point(32, 132);
			this.labelHomeDir.Name = "labelHomeDir";
			this.labelHomeDir.Size = new Drawing.Size(640, 16);
			this.labelHomeDir.TabIndex = 101;
			this.labelHomeDir.Text = "Home Dir: C:\\MMMMMMMMMMMM\\MMMMMMMMMM\\MMMMMMMMMMM\\MMMMMMMMM\\MMMMMM\\MMMMM";
			// 
			// labelLogFile
			// 
			this.labelLogFile.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelLogFile.Location = new Drawing.Point(48, 240);
			this.labelLogFile.Name = "labelLogFile";
			this.labelLogFile.Size = new Drawing.Size(424, 16);
			this.labelLogFile.TabIndex = 13;
			this.labelLogFile.Text = "Log File: <Not set>";
			// 
			// labelLogName
			// 
			this.labelLogName.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelLogName.Location = new Drawing.Point(360, 95);
			this.labelLogName.Name = "labelLogName";
			this.labelLogName.Size = new Drawing.Size(312, 16);
			this.labelLogName.TabIndex = 17;
			this.labelLogName.Text = "Log File: NoName.log";
			// 
			// buttonLog
			// 
			this.buttonLog.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonLog.Location = new Drawing.Point(264, 93);
			this.buttonLog.Name = "buttonLog";
			this.buttonLog.Size = new Drawing.Size(88, 21);
			this.buttonLog.TabIndex = 23;
			this.buttonLog.Text = "Is Off";
			this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
			this.buttonLog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
			// 
			// buttonLogFile
			// 
			this.buttonLogFile.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonLogFile.Location = new Drawing.Point(128, 257);
			this.buttonLogFile.Name = "buttonLogFile";
			this.buttonLogFile.Size = new Drawing.Size(104, 21);
			this.buttonLogFile.TabIndex = 25;
			this.buttonLogFile.Text = "Change It";
			this.buttonLogFile.Click += new System.EventHandler(this.buttonLogFile_Click);
			this.buttonLogFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
			// 
			// buttonChangeDir
			// 
			this.buttonChangeDir.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0))); 
			this.buttonChangeDir.Location = new Drawing.Point(240, 24);
			this.buttonChangeDir.Name = "buttonChangeDir";
			this.buttonChangeDir.Size = new Drawing.Size(64, 48);
			this.buttonChangeDir.TabIndex = 38;
			this.buttonChangeDir.Text = "Change File Path";
			this.buttonChangeDir.Click += new System.EventHandler(this.buttonChangeDir_Click);
			this.buttonChangeDir.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
			// 
			// buttonExit
			// 
			this.buttonExit.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonExit.Location = new Drawing.Point(429, 36);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new Drawing.Size(64, 24);
			this.buttonExit.TabIndex = 40;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			this.buttonExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
			// 
			// textBoxLogFile
			// 
			this.textBoxLogFile.Location = new Drawing.Point(240, 256);
			this.textBoxLogFile.Name = "textBoxLogFile";
			this.textBoxLogFile.Size = new Drawing.Size(232, 22);
			this.textBoxLogFile.TabIndex = 27;
			this.textBoxLogFile.TextChanged += new System.EventHandler(this.textBoxLogFile_TextChanged);
			this.textBoxLogFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
			// 
			// listBoxFile
			// 
			this.listBoxFile.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listBoxFile.ItemHeight = 16;    
			this.listBoxFile.Location = new Drawing.Point(480, 192);
			this.listBoxFile.Name = "listBoxFile";
			this.listBoxFile.ScrollAlwaysVisible = true;
			this.listBoxFile.Size = new Drawing.Size(200, 212);
			this.listBoxFile.TabIndex = 37;
			this.listBoxFile.SelectedIndexChanged += new System.EventHandler(this.listBoxFile_SelectedIndexChanged);
			this.listBoxFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
			// 
			// openFileDialogConfig
			// 
			this.openFileDialogConfig.Title = "<Title ?>";
			// 
			// buttonSelectFile
			// 
			this.buttonSelectFile.Location = new Drawing.Point(338, 24);
			this.buttonSelectFile.Name = "buttonSelectFile";
			this.buttonSelectFile.Size = new Drawing.Size(64, 48);
			this.buttonSelectFile.TabIndex = 39;
			this.buttonSelectFile.Text = "Select a File";
			this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
			this.buttonSelectFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
			// 
			// labelSelectedFile
			// 
			this.labelSelectedFile.Location = new Drawing.Point(120, 204);
			this.labelSelectedFile.Name = "labelSelectedFile";
			this.labelSelectedFile.Size = new Drawing.Size(352, 16); 
			this.labelSelectedFile.TabIndex = 148;
			this.labelSelectedFile.Text = "Selected file: NoName.log";
			// 
			// labelFilePath
			// 
			this.labelFilePath.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelFilePath.Location = new Drawing.Point(24, 168);
			this.labelFilePath.Name = "labelFilePath";
			this.labelFilePath.Size = new Drawing.Size(648, 16);
			this.labelFilePath.TabIndex = 110;
			this.labelFilePath.Text = "File path: C:\\MMMMMMMMMMMM\\MMMMMMMMMM\\MMMMMMMMMMM\\MMMMMMMMM\\MMMMMM\\MMMMM";
			// 
			// ConfigForm
			// 
			this.AutoScaleBaseSize = new Drawing.Size(8, 15); 
			this.ClientSize = new Drawing.Size(680, 404);
			this.Controls.Add(this.textBoxLogFile);
			this.Controls.Add(this.labelSelectedFile);
			this.Controls.Add(this.buttonSelectFile);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.buttonChangeDir);
			this.Controls.Add(this.buttonLogFile);
			this.Controls.Add(this.buttonLog);
			this.Controls.Add(this.listBoxFile);
			this.Controls.Add(this.labelLogName);
			this.Controls.Add(this.labelLogFile);
			this.Controls.Add(this.labelFilePath);
			this.Controls.Add(this.labelHomeDir);
			this.Controls.Add(this.labelLog);
			this.Font = new Drawing.Font("Courier New", 9.75F, Drawing.FontStyle.Bold, Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((Drawing.Icon)(resources.GetObject("$this.Icon"))); 
			this.Name = "ConfigForm"; 
			this.Text = "ConfigForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ConfigForm_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfigForm_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// -------------------------------------------
		// Config Explosion! == Config Explosion! == Config Explosion! == Config Explosion!

		public void Config()
		{
			// When the flag is already set, another panel is open, so this new instance disposes
			// itself instead of showing a second one.
			if (Common.configUp)
			{ // Doubleclicked
				Dispose(true);
				return;
			}

			// The flag is set first so that a repeat call lands in the branch above.
			Common.configUp = true;
			this.Text = Global.title + " - Configuration";
			labelHomeDir.Text = "Home Dir: " + Common.homeDir;
			// The parameterless tick fills the labels and button states at once rather than up to
			// 500 ms later.
			timerConfig_Tick();
			textBoxLogFile.Focus();
			GetFileNames();
		} // Config

		private void GetFileNames()
		{
			try {
				// The directory and file buttons move the current directory with
				// SetCurrentDirectory, so this list follows them.
				DirectoryInfo dir = new DirectoryInfo(Environment.CurrentDirectory);
				listBoxFile.Items.Clear();
				string s = "*.log";
				// selectFilter holds the dialog's one-based FilterIndex: 1 is the "*.log" entry
				// and 2 is "*.*", so any value above 1 lists every file.
				if (Common.selectFilter>1)
					s = "*.*";
				FileInfo[] fileAll = dir.GetFiles(s);
				foreach (FileInfo file in fileAll) 
				{
					listBoxFile.Items.Add(file.Name);
				} // for
			} catch(Exception ex) {
				// An exception from GetFiles comes after the Clear, so the list stays empty and
				// the message goes to Common.ReportError.
				Common.ReportError("GetFileNames:", ex.Message);
			} // try
		} // GetFileNames

		// ---------------------------------------
		private void buttonChangeDir_Click(object sender, System.EventArgs e)
		{ // Change working directory of .log files
			folderBrowserDialogConfig.SelectedPath = Environment.CurrentDirectory;
			folderBrowserDialogConfig.Description = Global.title + " - Select a file path";
			
			folderBrowserDialogConfig.ShowDialog();
			// Moving the process directory is what changes the file list, the path label and where
			// later relative names resolve.
			Directory.SetCurrentDirectory(folderBrowserDialogConfig.SelectedPath);
			// Keep track of it
			Common.selectPath = Environment.CurrentDirectory;
			GetFileNames();
		} // buttonChangeDir_Click

		private void buttonExit_Click(object sender, System.EventArgs e)
		{ // Exit configuration panel
			// The flag is cleared before disposing so that the next Config call opens normally
			// instead of closing at once.
			Common.configUp = false;
			Dispose(true);
		} // buttonExit_Click

		private void buttonLog_Click(object sender, System.EventArgs e)
		{ // Toggle logg off and on
			Common.ToggleLogg(); 
			DisplayLog();
			buttonLog.Focus();
		} // buttonLog_Click

		// ---------------------------------------

		private void buttonSelectFile_Click(object sender, System.EventArgs e)
		{ // Display and select a file name
			string pathFile = Environment.CurrentDirectory;
			// Reset drops earlier dialog settings, so each property below is rebuilt from the
			// current state.
			openFileDialogConfig.Reset();
			openFileDialogConfig.InitialDirectory = pathFile;
			openFileDialogConfig.Filter = "Log files (*.log)|*.log|All files (*.*)|*.*";
			// The dialog reopens on the filter used last time, and FilterIndex counts the entries
			// of the Filter string from 1.
			openFileDialogConfig.FilterIndex = Common.selectFilter;
			openFileDialogConfig.RestoreDirectory = false;
			openFileDialogConfig.Title = Global.title + " - Select a file";
			if(openFileDialogConfig.ShowDialog() == DialogResult.OK) {
				pathFile = openFileDialogConfig.FileName;
				// Only the last directory separator splits the path, so the folder and the bare
				// file name land in separate fields.
				int i = pathFile.LastIndexOf(Path.DirectorySeparatorChar);
				// For example, "C:\logs\run.log" gives selectPath "C:\logs" and selectFile
				// "run.log".
				Common.selectPath = pathFile.Substring(0, i);
				Common.selectFile = pathFile.Substring(i + 1);
				// Make the selected folder the working directory
				Directory.SetCurrentDirectory(Common.selectPath);
				labelSelectedFile.Text = "Selected file: " + Common.selectFile;
			}
			// Keep track of last setting
			Common.selectFilter = openFileDialogConfig.FilterIndex;
			GetFileNames();
		} // buttonSelectFile_Click

		// ---------------------------------------
		private void buttonLogFile_Click(object sender, System.EventArgs e)
		{
			buttonLogFile_Click();
		}

		private void buttonLogFile_Click()
		{
			Common.DoubleSpace();
			string newLogFile = textBoxLogFile.Text;
			// A typed name is normalised by FixFName with "log" passed in and becomes the pending
			// log file; an empty box is refilled from the selected file, or else from the pending
			// name.
			if (newLogFile != "")
			{
				Common.FixFName(ref newLogFile, "log");
				textBoxLogFile.Text = newLogFile;
				Common.logFileNew = newLogFile;
			}
			else
			{ // newLogFile == ""
				// For example, an empty box with selectFile "run.log" is refilled with "run.log".
				// With no selected file and no pending name, the box stays empty.
				if (Common.selectFile == "")
				{
					if (Common.logFileNew != "")
						textBoxLogFile.Text = Common.logFileNew;
				}
				else
				{
					textBoxLogFile.Text = Common.selectFile;
				}
			}
			DisplayLogFile();
 			RunForm.FocusBothUs();
			textBoxLogFile.Focus(); 
			// The caret moves to the end so that typing continues after the restored name.
			textBoxLogFile.SelectionStart = textBoxLogFile.Text.Length;
		} // buttonLogFile_Click

		// ---------------------------------------
		private void DisplayLog()
		{ // write log text
			if (Common.logg)
				buttonLog.Text = "Is On";
			else
				buttonLog.Text = "Is Off";
		}

		private void DisplayLogName()
		{ // write log text
			if (Common.logg)
				labelLogName.Text = "To log file: " + Common.logFile;
			else
				labelLogName.Text = "";
		} // DisplayLogName

		private void DisplayLogFile()
		{
			string s = Common.logFileNew;
			// With no pending name, the label shows a built-in default name.
			if (s == "")
				s = "DalveVan.log";
			labelLogFile.Text = "Log File: " + s;
		} // DisplayLogFile

		// ---------------------------------------
		// List of .log files
		private void listBoxFile_SelectedIndexChanged(object sender, System.EventArgs e)
		{ // .log file selected
			int i = listBoxFile.SelectedIndex;
			// SelectedIndex is -1 when nothing is selected, for example after GetFileNames clears
			// the list, and indexing with it would throw.
			if (i < 0)
				return;
			Common.selectFile = listBoxFile.Items[i].ToString(); 
		} // listBoxFile_SelectedIndexChanged

		// ---------------------------------------
		// Handle keyboard events for ConfigForm
		private void ConfigForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{ // Accept keyboard input
			// Every control forwards KeyDown here, so Enter and Escape work wherever focus sits.
			if (e.KeyCode == System.Windows.Forms.Keys.Return) 
			{ // if return pressed then apply the log file name
				// The button is disabled while Common.running is set, so Enter cannot change the
				// log file mid-run.
				if (buttonLogFile.Enabled)
					buttonLogFile_Click();
			}
			if (e.KeyCode == System.Windows.Forms.Keys.Escape) 
			{ // if escape pressed then close form
				Common.configUp = false;
				Dispose(true);
			}
		} // ConfigForm_KeyDown

		private void textBoxLogFile_TextChanged(object sender, System.EventArgs e)
		{
			// While running, edits are neither trimmed nor applied.
			if (Common.running)
				return;

			int i;
			string s;
			// Assigning Text raises TextChanged again only if the value changed, so the nested
			// call sees text with no leading spaces and stops there.
			textBoxLogFile.Text = textBoxLogFile.Text.TrimStart(' ');
			s = textBoxLogFile.Text;
			i = s.Length;
			if (i == 0)
			{
				buttonLogFile.Enabled = true;
			}
			else
			{
				// A trailing space acts as a commit key: typing "run " trims to "run" and applies
				// it as Enter would.
				if (s[i-1] == ' ')
				{
					textBoxLogFile.Text = textBoxLogFile.Text.Trim(' ');
					textBoxLogFile.SelectionStart = textBoxLogFile.Text.Length;
					if (buttonLogFile.Enabled)
						buttonLogFile_Click();
				}
			}
		} // textBoxLogFile_TextChanged

		// ---------------------------------------
		private void timerConfig_Tick(object sender, System.EventArgs e)
		{
			// The timer polls the main form's flag, and this panel closes as soon as that form is
			// gone.
			if (!Global.runFormUp)
			{ // Close this dialog as well
				Common.configUp = false;
				Dispose(true);
				return;
			}
			timerConfig_Tick();
		} // timerConfig_Tick

		private void timerConfig_Tick()
		{
			DisplayLog();
			labelFilePath.Text = "File path: " + Environment.CurrentDirectory;
			labelSelectedFile.Text = "Selected file: " + Common.selectFile;
			DisplayLogFile();
			DisplayLogName();
			// The directory and log-file buttons are off while Common.running is set and come back
			// on every tick once it clears.
			if (Common.running)
			{
				buttonChangeDir.Enabled = false;
				buttonLogFile.Enabled = false;
			}
			else
			{
				buttonChangeDir.Enabled = true;
				buttonLogFile.Enabled = true;
			}
		} // timerConfig_Tick

		// -------------------------------------------

		private void ConfigForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing through the window frame skips the Exit and Escape handlers, so the flag is
			// also cleared here.
			Common.configUp = false;
		}

	} // ConfigForm

} // MyNamespace
