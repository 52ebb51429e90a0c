namespace MyNamespace {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Run window for the calculations. Every report handler runs synchronously on the UI thread,
    /// and Common.running is the single flag that the handlers, the timer and closing all check.
    /// </summary>
    public class RunForm : System.Windows.Forms.Form {

///<summary>
///''' Define user-interface controls for our RunForm class.
///''' properties: 
///''' methods: Normal - RunForm(), Run(int iMaxN, int iNumberN, int iFirstF, int iSkipM, int iMaxP, StartupForm callerForm), dispose
///'''          Button click - buttonReport_Click(), buttonReportAll_Click()
///'''          UI events - FocusBothUs(), ClearOutput(), HelpForm()
///''' Return:  form initialization
///'''</summary>

private System.Windows.Forms.Button buttonAbortCalc;

private System.Windows.Forms.Button buttonClearLogFile;

private System.Windows.Forms.Button buttonClearOutput;

private System.Windows.Forms.Button buttonConfiguration;

private System.Windows.Forms.Button buttonLog;

public System.Windows.Forms.Button buttonPlot;

private System.Windows.Forms.Button buttonQuit;

private System.Windows.Forms.Button buttonReport;

private System.Windows.Forms.Button buttonReportAll;

private System.Windows.Forms.Button buttonStatusOfCalc;

private System.Windows.Forms.Label labelCtrlF9;

private System.Windows.Forms.Label labelEsc;

private System.Windows.Forms.Label labelF11;

private System.Windows.Forms.Label labelF12;

private System.Windows.Forms.Label labelF2;

private System.Windows.Forms.Label labelF5;

private System.Windows.Forms.Label labelF6;

private System.Windows.Forms.Label labelF7;

private System.Windows.Forms.Label labelF8;

private System.Windows.Forms.Label labelF9;

private System.Windows.Forms.Label labelRunning;

private System.Windows.Forms.MainMenu mainMenuRun;

private System.Windows.Forms.MenuItem menuItemAbout;

private System.Windows.Forms.MenuItem menuItemExit;

private System.Windows.Forms.MenuItem menuItemFile;

private System.Windows.Forms.MenuItem menuItemHelp;

private System.Windows.Forms.MenuItem menuItemHelpForm;

private System.Windows.Forms.RichTextBox richTextOut;

private System.ComponentModel.IContainer components;

private System.Windows.Forms.Timer timerRun;

private bool tQuitFlag;

private StartupForm objStartupForm;


///<summary>
///''' Initializes Form and creates main form controls 
///'''
///''' Params: 
///''' Return: void
///'''</summary>
    public RunForm() {
        this.InitializeComponent();

        // Maintain constants; assign Width, Height, and global variables.

        Global.runTextOut = richTextOut;
        Global.runTextOut.Clear();
        Global.objRunForm = this;
        // The size comes from runWidth and runHeight and overrides the ClientSize set in
        // InitializeComponent.
        this.Width = RunForm.runWidth;
        this.Height = RunForm.runHeight;
        this.CenterToScreen();
        Common.timeIt = true;
    }

///<summary>
///''' Cleans up any resources being used  
///'''
///''' Params: disposing
///''' Return: void
///'''</summary>

    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }


///<summary>
///''' Required method for Designer support - do not modify
///''' the contents of this method with the code editor.
///'''
///''' Params: void  
///''' Return: void
///'''</summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunForm));
        this.buttonAbortCalc = new System.Windows.Forms.Button();
        this.buttonClearLogFile = new System.Windows.Forms.Button();
        this.buttonClearOutput = new System.Windows.Forms.Button();
        this.buttonConfiguration = new System.Windows.Forms.Button();
        this.buttonLog = new System.Windows.Forms.Button();
        this.buttonPlot = new System.Windows.Forms.Button();
        this.buttonQuit = new System.Windows.Forms.Button();
        this.buttonReport = new System.Windows.Forms.Button();
        this.buttonReportAll = new System.Windows.Forms.Button();
        this.labelCtrlF9 = new System.Windows.Forms.Label();
        this.labelEsc = new System.Windows.Forms.Label();
        this.labelF11 = new System.Windows.Forms.Label();
        this.labelF12 = new System.Windows.Forms.Label();
        this.labelF2 = new System.Windows.Forms.Label();
        this.labelF7 = new System.Windows.Forms.Label();
        this.labelF8 = new System.Windows.Forms.Label();
        this.labelF9 = new System.Windows.Forms.Label();
        this.labelRunning = new System.Windows.Forms.Label();
        this.mainMenuRun = new System.Windows.Forms.MainMenu(this.components);
        this.menuItemFile = new System.Windows.Forms.MenuItem();
        this.menuItemExit = new System.Windows.Forms.MenuItem();
        this.menuItemHelp = new System.Windows.Forms.MenuItem();
        this.menuItemHelpForm = new System.Windows.Forms.MenuItem();
        this.menuItemAbout = new System.Windows.Forms.MenuItem();
        this.richTextOut = new System.Windows.Forms.RichTextBox();
        this.timerRun = new System.Windows.Forms.Timer(this.components);
        this.buttonStatusOfCalc = new System.Windows.Forms.Button();
        this.labelF6 = new System.Windows.Forms.Label();
        this.labelF5 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        
        // buttonAbortCalc
        
        this.buttonAbortCalc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
        this.buttonAbortCalc.Location = new System.Drawing.Point(16, 48);
        this.buttonAbortCalc.Name = "buttonAbortCalc";
        this.buttonAbortCalc.Size = new System.Drawing.Size(88, 23);
        this.buttonAbortCalc.TabIndex = 5;
        this.buttonAbortCalc.Text = "Abort Calc.";
        this.buttonAbortCalc.Click += new System.EventHandler(this.buttonAbortCalc_Click);
        this.buttonAbortCalc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAbortCalc_KeyDown);
        
        // buttonClearLogFile
        
        this.buttonClearLogFile.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
        this.buttonClearLogFile.Location = new System.Drawing.Point(16, 8);
        this.buttonClearLogFile.Name = "buttonClearLogFile";
        this.buttonClearLogFile.Size = new System.Drawing.Size(88, 23);
        this.buttonClearLogFile.TabIndex = 1;
        this.buttonClearLogFile.Text = "Clear Log File";
        this.buttonClearLogFile.Click += new System.EventHandler(this.buttonClearLogFile_Click);
        this.buttonClearLogFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonClearLogFile_KeyDown);
        
        // buttonClearOutput
        
        this.buttonClearOutput.Font = (new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
        this.buttonClearOutput.Location = new System.Drawing.Point(432, 8);
        this.buttonClearOutput.Name = "buttonClearOutput";
        this.buttonClearOutput.Size = new System.Drawing.Size(88, 23);
        this.buttonClearOutput.TabIndex = 4;
        this.buttonClearOutput.Text = "Clear Output";
        this.buttonClearOutput.Click += new System.EventHandler(this.buttonClearOutput_Click);
        this.buttonClearOutput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonClearOutput_KeyDown);

        // buttonConfiguration

        this.buttonConfiguration.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
        this.buttonConfiguration.Location = new System.Drawing.Point(224, 48);
        this.buttonConfiguration.Name = "buttonConfiguration";
        this.buttonConfiguration.Size = new System.Drawing.Size(88, 23);
        this.buttonConfiguration.TabIndex = 6;
        this.buttonConfiguration.Text = "Configuration";
        this.buttonConfiguration.Click += new System.EventHandler(this.buttonConfiguration_Click);
        this.buttonConfiguration.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonConfiguration_KeyDown);
        
        // buttonLog

        this.buttonLog.Cursor = System.Windows.Forms.Cursors.Arrow;
        this.buttonLog.Font = new System.Drawing.Font("Tahoma", 7.75F, System.Drawing.FontStyle.Bold);
        this.buttonLog.Location = new System.Drawing.Point(120, 8);
        this.buttonLog.Name = "buttonLog";
        this.buttonLog.Size = new System.Drawing.Size(88, 23);
        this.buttonLog.TabIndex = 2;
        this.buttonLog.Text = "Logging Is Off";
        this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
        this.buttonLog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonLog_KeyDown);
        
        // buttonPlot
        
        this.buttonPlot.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.buttonPlot.Location = new System.Drawing.Point(536, 48);
        this.buttonPlot.Name = "buttonPlot";
        this.buttonPlot.Size = new System.Drawing.Size(48, 23);
        this.buttonPlot.TabIndex = 9;
        this.buttonPlot.Text = "Plot";
        this.buttonPlot.Click += new System.EventHandler(this.buttonPlot_Click);
        this.buttonPlot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPlot_KeyDown);

        // buttonQuit

        this.buttonQuit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.buttonQuit.Location = new System.Drawing.Point(600, 48);
        this.buttonQuit.Name = "buttonQuit";
        this.buttonQuit.Size = new System.Drawing.Size(48, 23);
        this.buttonQuit.TabIndex = 10;
        this.buttonQuit.Text = "Quit";
        this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
        this.buttonQuit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonQuit_KeyDown);
        
        // buttonReport
        
        this.buttonReport.Font = (new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
        this.buttonReport.Location = new System.Drawing.Point(329, 48);
        this.buttonReport.Name = "buttonReport";
        this.buttonReport.Size = new System.Drawing.Size(88, 23);
        this.buttonReport.TabIndex = 35;
        this.buttonReport.Text = "Report";
        this.buttonReport.Click += new System.EventHandler(this.buttonReport_Click);
        this.buttonReport.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonReport_KeyDown);
        
        // buttonReportAll
        
        this.buttonReportAll.Font = (new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
        this.buttonReportAll.Location = new System.Drawing.Point(432, 48);
        this.buttonReportAll.Name = "buttonReportAll";
        this.buttonReportAll.Size = new System.Drawing.Size(88, 23);
        this.buttonReportAll.TabIndex = 8;
        this.buttonReportAll.Text = "Report All";
        this.buttonReportAll.Click += new System.EventHandler(this.buttonReportAll_Click);
        this.buttonReportAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonReportAll_KeyDown);

        // labelCtrlF9

        this.labelCtrlF9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.labelCtrlF9.Location = new System.Drawing.Point(40, 32);
        this.labelCtrlF9.Name = "labelCtrlF9";
        this.labelCtrlF9.Size = new System.Drawing.Size(40, 16);
        this.labelCtrlF9.TabIndex = 26;
        this.labelCtrlF9.Text = "Ctrl+F9";

        // labelEsc

        this.labelEsc.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.labelEsc.Location = new System.Drawing.Point(48, 72);
        this.labelEsc.Name = "labelEsc";
        this.labelEsc.Size = new System.Drawing.Size(24, 16);
        this.labelEsc.TabIndex = 34;
        this.labelEsc.Text = "Esc";
        
        // labelF11
        
        this.labelF11.Font = (new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
        this.labelF11.Location = new System.Drawing.Point(464, 32);
        this.labelF11.Name = "labelF11";
        this.labelF11.Size = new System.Drawing.Size(24, 16);
        this.labelF11.TabIndex = 25;
        this.labelF11.Text = "F11";
        
        // labelF12
        
        this.labelF12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.labelF12.Location = new System.Drawing.Point(552, 72);
        this.labelF12.Name = "labelF12";
        this.labelF12.Size = new System.Drawing.Size(24, 16);
        this.labelF12.TabIndex = 30;
        this.labelF12.Text = "F12";
        
        //labelF2
        
        this.labelF2.Font = (new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
        this.labelF2.Location = new System.Drawing.Point(616, 72);
        this.labelF2.Name = "labelF2";
        this.labelF2.Size = new System.Drawing.Size(24, 16);
        this.labelF2.TabIndex = 28;
        this.labelF2.Text = "F2";
        
        // labelF7
        
        this.labelF7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.labelF7.Location = new System.Drawing.Point(362, 72);
        this.labelF7.Name = "labelF7";
        this.labelF7.Size = new System.Drawing.Size(24, 16);
        this.labelF7.TabIndex = 36;
        this.labelF7.Text = "F7";
        
        // labelF8

        this.labelF8.Font = (new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
        this.labelF8.Location = new System.Drawing.Point(464, 72);
        this.labelF8.Name = "labelF8";
        this.labelF8.Size = new System.Drawing.Size(24, 16);
        this.labelF8.TabIndex = 27;
        this.labelF8.Text = "F8";
        
        // labelF9

        this.labelF9.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.labelF9.Location = new System.Drawing.Point(152, 32);
        this.labelF9.Name = "labelF9";
        this.labelF9.Size = new System.Drawing.Size(24, 16);
        this.labelF9.TabIndex = 17;
        this.labelF9.Text = "F9";
        
        // labelRunning
        
        this.labelRunning.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.labelRunning.Location = new System.Drawing.Point(222, 11);
        this.labelRunning.Name = "labelRunning";
        this.labelRunning.Size = new System.Drawing.Size(93, 16);
        this.labelRunning.TabIndex = 37;
        this.labelRunning.Text = "**Running**";
        
        // mainMenuRun

        this.mainMenuRun.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemHelp});

        // menuItemFile
        
        this.menuItemFile.Index = 0;
        this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemExit});
        this.menuItemFile.Text = " &File ";
        
        // menuItemExit
        
        this.menuItemExit.Index = 0;
        this.menuItemExit.Text = "E&xit";
        this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
        
        // menuItemHelp
        
        this.menuItemHelp.Index = 1;
        this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHelpForm,
            this.menuItemAbout});
        this.menuItemHelp.Text = " &Help F1 ";
        
        // menuItemHelpForm
        
        this.menuItemHelpForm.Index = 0;
        this.menuItemHelpForm.Text = "&Help Form        F1";
        this.menuItemHelpForm.Click += new System.EventHandler(this.menuItemHelpForm_Click);
        
        // menuItemAbout
        
        this.menuItemAbout.Index = 1;
        this.menuItemAbout.Text = "&About...";
        this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
        
        // richTextOut
        
        this.richTextOut.Cursor = System.Windows.Forms.Cursors.Arrow;
        this.richTextOut.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.richTextOut.Location = new System.Drawing.Point(0, 88);
        this.richTextOut.Name = "richTextOut";
        this.richTextOut.ReadOnly = true;
        this.richTextOut.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
        this.richTextOut.Size = new System.Drawing.Size(664, 440);
        this.richTextOut.TabIndex = 13;
        this.richTextOut.Text = "";
        this.richTextOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);

        // timerRun

        this.timerRun.Enabled = true;
        this.timerRun.Interval = 1000;
        this.timerRun.Tick += new System.EventHandler(this.timerRun_Tick);

        // buttonStatusOfCalc
        
        this.buttonStatusOfCalc.Font = (new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))));
        this.buttonStatusOfCalc.Location = new System.Drawing.Point(120, 48);
        this.buttonStatusOfCalc.Name = "buttonStatusOfCalc";
        this.buttonStatusOfCalc.Size = new System.Drawing.Size(88, 23);
        this.buttonStatusOfCalc.TabIndex = 38;
        this.buttonStatusOfCalc.Text = "Status of Calc.";
        this.buttonStatusOfCalc.Click += new System.EventHandler(this.buttonStatusOfCalc_Click);
        this.buttonStatusOfCalc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonStatusOfCalc_KeyDown);

        // labelF6

        this.labelF6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.labelF6.Location = new System.Drawing.Point(256, 72);
        this.labelF6.Name = "labelF6";
        this.labelF6.Size = new System.Drawing.Size(24, 16);
        this.labelF6.TabIndex = 20;
        this.labelF6.Text = "F6";
        
        // labelF5
        
        this.labelF5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.labelF5.Location = new System.Drawing.Point(152, 72);
        this.labelF5.Name = "labelF5";
        this.labelF5.Size = new System.Drawing.Size(24, 16);
        this.labelF5.TabIndex = 39;
        this.labelF5.Text = "F5";

        // RunForm
        
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(664, 529);
        this.Controls.Add(this.labelF5);
        this.Controls.Add(this.buttonStatusOfCalc);
        this.Controls.Add(this.buttonAbortCalc);
        this.Controls.Add(this.buttonClearLogFile);
        this.Controls.Add(this.buttonClearOutput);
        this.Controls.Add(this.buttonConfiguration);
        this.Controls.Add(this.buttonLog);
        this.Controls.Add(this.buttonPlot);
        this.Controls.Add(this.buttonQuit);
        this.Controls.Add(this.buttonReport);
        this.Controls.Add(this.buttonReportAll);
        this.Controls.Add(this.labelCtrlF9);
        this.Controls.Add(this.labelEsc);
        this.Controls.Add(this.labelF11);
        this.Controls.Add(this.labelF12);
        this.Controls.Add(this.labelF2);
        this.Controls.Add(this.labelF6);
        this.Controls.Add(this.labelF7);
        this.Controls.Add(this.labelF8);
        this.Controls.Add(this.labelF9);
        this.Controls.Add(this.labelRunning);
        this.Controls.Add(this.richTextOut);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Menu = this.mainMenuRun;
        this.Name = "RunForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "<App.Title> - Run";
        this.Closing += new System.ComponentModel.CancelEventHandler(this.memberFormClosing);
        this.Resize += new System.EventHandler(this.RunForm_Resize);
        this.ResumeLayout(false);
    }


///<summary>
///''' Injects values from entry form and cleans up internal variables 
///'''
///''' Params: iMaxN, iNumberN, ifirstF, iSkipM, iMaxP, and parent form
///''' Return: defines form
///'''</summary>
    public void Run(int iMaxN, int iNumberN, int iFirstF, int iSkipM, int iMaxP, StartupForm callerForm) {

        // Stop multiple instances

        if (Global.runFormUp) {
            // A second Run while one form is up discards this new instance. Closing clears
            // runFormUp so a later Run can succeed.
            this.Dispose(true);
            return;
        }

        Common.SetPriority(-1);
        // Defaults to true, so closing with the title bar or File > Exit ends the whole program.
        // Only Quit and F2 set it to false, which returns to the startup form instead.
        tQuitFlag = true;

        // Store globals and maintain constants

        Global.runFormUp = true;
        Common.plotUp = false;
        Global.programURL = "http://www.program-home.example/Bratevel/index.html";
        this.Show();
        this.Text = Global.title + " - Run";
        objStartupForm = callerForm;

        // Initialize variables in class.

        // The running state brackets the DalveVan construction, so report, plot and close
        // requests are refused until setup ends at SetNotRunning.
        this.SetRunning();
        DalveVan objDalveVan = new DalveVan(iMaxN, iNumberN, iFirstF, iSkipM, iMaxP);

        // Store globals needed to run.

        if (Common.homeDir == null) Common.homeDir = System.Environment.CurrentDirectory;
        // Each default fills only an unset value, so choices from an earlier run survive. A
        // selectFilter of 0 counts as unset and becomes 1.
        if (Common.selectPath == null) Common.selectPath = Common.homeDir;
        if (Common.selectFile == null) Common.selectFile = "";
        if (Common.selectFilter == 0) Common.selectFilter = 1;
        Common.outS = Global.runTextOut;
        Common.runCmdLog = this.buttonLog;
        Global.runTextOut.Clear();
        RunForm.ClearOutput();

        this.SetNotRunning();

        Common.DoubleSpace();
        // Focus on Plot after setup, so its KeyDown handler receives the function keys first.
        this.buttonPlot.Focus();
    }


///<summary>
///''' Sets label to indicate program is running
///'''
///''' Params: void
///''' Return: void
///'''</summary>
    public void SetRunning() {
        this.labelRunning.Text = "**Running**";
        Common.running = true;
    }


///<summary>
///''' Sets label to indicate program is not running
///'''
///''' Params: void
///''' Return: void
///'''</summary>

    public void SetNotRunning() {
        this.labelRunning.Text = "";
        Common.running = false;
    }

///<summary>
///''' Event handler for end user require for a full survey report
///'''
///''' Params: object sender, event e.
///''' Return: handles event and displays data in output field.
///'''</summary>

    private void buttonReportAll_Click(object sender, System.EventArgs e) {
        // Needed because function keys call this handler directly and bypass Enabled. The timer
        // also updates Enabled only once a second.
        if (Common.running) return;
        SetRunning();

        // To abort:

        Common.abortCalc = false;
        // With focus here, Escape reaches FunctionKeys through this button's KeyDown handler and
        // sets abortCalc.
        this.buttonAbortCalc.Focus();

        PlotForm.Orbits();
        if (!Common.abortCalc) {
            PlotForm.ReportDetails();
            // The flag is cleared here, so an abort during ReportDetails skips only the rest of
            // the details. ReportResults still runs.
            Common.abortCalc = false;
            PlotForm.ReportResults();
        }

        // So abort can escape branches.

        Common.abortCalc = false;

        SetNotRunning();
        FocusBothUs();
    }


///<summary>
///''' Event handler for end user requesting a survey result report
///'''
///''' Params: object sender, event e.
///''' Return: handles event and displays data in output field.
///'''</summary>

    private void buttonReport_Click(object sender, System.EventArgs e) {
        if (Common.running) return;
        SetRunning();
        
        // To abort:
        
        Common.abortCalc = false;
        this.buttonAbortCalc.Focus();

        PlotForm.Orbits();
        if (!Common.abortCalc) {
            PlotForm.ReportResults();
        }

        // So abort can escape branches.

        Common.abortCalc = false;

        SetNotRunning();
        FocusBothUs();

    }



///<summary>
///''' Sets focus to both us
///'''
///''' Params: void
///''' Return: void
///'''</summary>

    public static void FocusBothUs() {
        // Puts the caret at the end, so the newest output stays in view and keys typed in the box
        // still reach FunctionKeys.
        Global.runTextOut.Select(Global.runTextOut.Text.Length, 0);
        Global.runTextOut.Focus();
    }

///<summary>
///''' Clears output with time stamp 
///'''
///''' Params: void
///''' Return: void
///'''</summary>
  public static void ClearOutput() {
        // A new DateTimePicker's Value starts at the current local date and time, and that value
        // is used as the clear time stamp.
        DateTimePicker dtPick = new DateTimePicker();
        string clock = dtPick.Value.ToString();
        Common.DoubleSpace();
        // The text is emptied before the header is written, so the header is always the first
        // thing in the box.
        Global.runTextOut.Text = "";
        Common.WriteLn2("Output Screen: Cleared " + clock);
        Common.WriteLn(Global.runTextOut, null, Global.title + ", " + Global.version);
        if (Global.system != "") Common.WriteLn("Run on: " + Global.system);
        Common.WriteLn();
  }

///<summary>
///''' Shows help form and brings it to the front of desktop
///'''
///''' Params: void
///''' Return: displays help form 
///'''</summary>

    public static void HelpForm() {
        if (Global.helpUp < 3) {
            HelpForm objHelpForm = new HelpForm();
            objHelpForm.Show();
            objHelpForm.Help();
        }
    }

///<summary>
///''' Event handler for user desire to clear log file. Invokes ClearLog().
///'''
///''' Params: object sender, event e.
///''' Return: handles event.
///'''</summary>

    private void buttonClearLogFile_Click(object sender, System.EventArgs e) {
        Common.ClearLog();
        this.SetLogCaption();
        FocusBothUs();
    }

///<summary>
///''' Event handler for user desire to clear output field.
///'''
///''' Params: object sender, event e.
///''' Return: handles event with ClearOutput().
///'''</summary>

    private void buttonClearOutput_Click(object sender, System.EventArgs e) {
        RunForm.ClearOutput();
    }


///<summary>
///''' Event handler for user desire to toggle logging from on to off.
///'''
///''' Params: object sender, event e.
///''' Return: handles event with ToggleLogg().
///'''</summary>

    private void buttonLog_Click(object sender, System.EventArgs e) {
        Common.ToggleLogg();
        FocusBothUs();
    }


///<summary>
///''' Event handler for user desire to terminate program. 
///'''
///''' Params: object sender, event e.
///''' Return: handles event. closes run form.
///'''</summary>

    private void buttonQuit_Click(object sender, System.EventArgs e) {
        tQuitFlag = false;
        this.Close();
    }


///<summary>
///''' Event handler for user desire to modify configuration 
///'''
///''' Params: object sender, event e.
///''' Return: handles event and constructs form.
///'''</summary>

    private void buttonConfiguration_Click(object sender, System.EventArgs e) {
        // Only one configuration form at a time while configUp is set.
        if (Common.configUp) return;
        ConfigForm objConfigForm = new ConfigForm();
        objConfigForm.Show();
        objConfigForm.Config();
    }

///<summary>
///''' Event handler for user desire for the About screen
///'''
///''' Params: object sender, event e.
///''' Return: handles event and shows about box.
///'''</summary>

    private void menuItemAbout_Click(object sender, System.EventArgs e) {
        try {
            AboutForm objAboutForm = new AboutForm();
            // ShowDialog returns only after the About box closes. Any error while showing it goes
            // to the console and does not stop the run form.
            objAboutForm.ShowDialog();
            if (objAboutForm.DialogResult == DialogResult.Cancel) {
                objAboutForm.Dispose();
            }
        }
        catch (Exception err) {
            System.Console.WriteLine(err.Message);
        }
    }

///<summary>
///''' Event handler for user desire to terminate program while in RunForm
///'''
///''' Params: object sender, event e.
///''' Return: handles event. closea form.
///'''</summary>

    private void menuItemExit_Click(object sender, System.EventArgs e) {
        tQuitFlag = true;
        this.Close();
    }

///<summary>
///''' Event handler for user desire to summon help form 
///'''
///''' Params: object sender, event e.
///''' Return: handles event and invokes HelpForm().
///'''</summary>

    private void menuItemHelpForm_Click(object sender, System.EventArgs e) {
        Common.DoubleSpace();
        RunForm.HelpForm();
    }

///<summary>
///''' Event handler to set logging caption position.   
///'''
///''' Params: none
///''' Return: updates button caption.
///'''</summary>

    public void SetLogCaption() {
        if (Common.logg) {
            if (this.buttonLog.Text != "Logging Is On") this.buttonLog.Text = "Logging Is On";
        } else {
            if (this.buttonLog.Text != "Logging Is Off") this.buttonLog.Text = "Logging Is Off";
        }
    }

///<summary>
///''' Event handler to freeze buttons when running calculation.   
///'''
///''' Params: object sender, event e.
///''' Return: toggles buttons enabled.
///'''</summary>

    private void timerRun_Tick(object sender, System.EventArgs e) {
        // Report, Report All and Plot can be up to a second out of step with Common.running,
        // because this only runs on each tick.
        if (Common.running) {
            this.buttonReport.Enabled = false;
            this.buttonReportAll.Enabled = false;
            this.buttonPlot.Enabled = false;
        } else {
            this.buttonReport.Enabled = true;
            this.buttonReportAll.Enabled = true;
            this.buttonPlot.Enabled = true;
        }
        Application.DoEvents();
    }

///<summary>
///''' Event handler for user function keys.   
///'''
///''' Params: object sender, event e.
///''' Return: handles event and executes function.
///'''</summary>

    private void FunctionKeys(object sender, System.Windows.Forms.KeyEventArgs e) {
        if (e.KeyCode == Keys.F1) {
            RunForm.HelpForm();
        } else if (e.KeyCode == Keys.F2) {
            tQuitFlag = false;
            this.Close();
        } else if (e.KeyCode == Keys.F5) {
            this.buttonStatusOfCalc_Click(sender, e);
        } else if (e.KeyCode == Keys.F6) {
            this.buttonConfiguration_Click(sender, e);
        } else if (e.KeyCode == Keys.F7) {
            this.buttonReport_Click(sender, e);
        } else if (e.KeyCode == Keys.F8) {
            this.buttonReportAll_Click(sender, e);
        } else if (e.KeyCode == Keys.F9) {
            // Only exactly Ctrl clears the log file. Ctrl+Shift+F9 or a plain F9 toggles logging.
            if (Control.ModifierKeys != Keys.Control)
                this.buttonLog_Click(sender, e);
            else
                this.buttonClearLogFile_Click(sender, e);
        } else if (e.KeyCode == Keys.F11) {
            this.buttonClearOutput_Click(sender, e);
        } else if (e.KeyCode == Keys.F12) {
            this.buttonPlot_Click(sender, e);
        } else if (e.KeyCode == Keys.Escape) {
            this.buttonAbortCalc_Click(sender, e);
        }
    }

    private void RunForm_Resize(object sender, System.EventArgs e) {
        // Re-size RichTextOut box; 
        int top = this.buttonQuit.Top + this.buttonQuit.Height + 18;
        this.richTextOut.SetBounds(1, top,
            this.ClientRectangle.Width - 2, this.ClientRectangle.Height - top - 1);
    }

///<summary>
///''' Event handler for user function keys while focus on richTexOut.   
///'''
///''' Params: object sender, event e.
///''' Return: handles event and calls FunctionKeys(sender, e).
///'''</summary>
    private void richTextOut_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

///<summary>
///''' Event handler for form closing.   
///'''
///''' Params: object sender, event e.
///''' Return: facilitates exits from multiple buttons
///'''         closes log file and disposes resources of run form.
///'''</summary>

    private void memberFormClosing(object sender, CancelEventArgs e) {

        // Stop user from closing while running.

        if (Common.running) {
            // Closing while a calculation runs is cancelled and raises the abort flag. The first
            // Quit stops the calculation and the second Quit closes the form.
            Common.abortCalc = true;
            Common.WriteDLn2("When **Running**, select Quit twice to quit");
            e.Cancel = true;
            return;
        }

        // Stop logging and close log file.

        if (Common.logg) {
            DateTimePicker dtPick = new DateTimePicker();
            string clock = dtPick.Value.ToString();
            Common.WriteLn("Log file " + Common.logFile + " Closed " + clock);
            // Both lines must go out before Close. A closed writer would throw on the next write.
            Common.WriteLn(null, Common.outL);
            Common.outL.Close();
            Common.logg = false;
        }

        this.Hide();
        // Cleared only after the log is closed, so a new run form cannot start while the old one
        // is still logging.
        Global.runFormUp = false;

        // true ends the program through TotalQuit; false reshows the startup form, so this form
        // must not be disposed on that path.
        if (tQuitFlag) {
            this.Dispose(true);
            objStartupForm.TotalQuit();
        } else objStartupForm.Show();
    }

///<summary>
///''' Event handler to for plotting from the run form.   
///'''
///''' Params: object sender, event e.
///''' Return: creates plot form.
///'''</summary>
    
    private void buttonPlot_Click(object sender, System.EventArgs e) {
        if (Common.running) return;
        // No plot while a calculation runs, and only one plot form while plotUp is set.
        if (Common.plotUp) return;
        PlotForm objPlotForm = new PlotForm();
        objPlotForm.Show();
        objPlotForm.Plot();
    }

///<summary>
///''' Returns next double from a subset of a string as converted by Convert.ToDouble(). 
///''' Deletes string before converting. 
///'''
///''' Params: reference string
///''' Return: double or 0.0
///'''</summary>
    private static double NextDb(ref string st) {
        string dbStr;
        int ichar;

        st = st.TrimStart(' ');
        ichar = st.IndexOf(' ');
        if (ichar < 0) ichar = st.Length;
        dbStr = st.Substring(0, ichar);
        st = st.Remove(0, ichar);
        try {
            // Parsed with the current culture, so the decimal separator follows the system
            // settings.
            return Convert.ToDouble(dbStr);
        } catch {
            return 0.0;
        }
    }

///<summary>
///''' Event handler to abort computation.   
///'''
///''' Params: none
///''' Return: if not already clicked, turns abortCalc = true.
///'''</summary>

    private void buttonAbortCalc_Click(object sender, System.EventArgs e) {
        // Repeated abort requests leave the flag set; only the report handlers clear it.
        if (Common.abortCalc) return;
        Common.abortCalc = true;
    }

    private void buttonClearLogFile_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonLog_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonShowData_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonClearOutput_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonAbortCalc_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonConfiguration_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonLoad_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonReportAll_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonPlot_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonQuit_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

    private void buttonReport_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

///<summary>
///''' Event handler to show a status report.   
///'''
///''' Params: none
///''' Return: if print out in process, handles event with statReq = true.
///'''         else show status report = false.
///'''</summary>

    private void buttonStatusOfCalc_Click(object sender, System.EventArgs e) {
        // A status request is recorded only while a calculation runs. Otherwise this only
        // refocuses the output.
        if (Common.running) {
            Common.statReq = true;
        }
        FocusBothUs();
    }

    private void buttonStatusOfCalc_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e) {
        this.FunctionKeys(sender, e);
    }

///<summary>
///''' Global declarations and memberForm variables
///''' Void return
///'''
///''' Params: void
///''' Return: void
///'''</summary>

    public static int helpHeight = 520;

    /// <summary>
    /// Width paired with helpHeight.
    /// </summary>
    public static int helpWidth = 698;

    /// <summary>
    /// Outer size of the run form, applied in the constructor.
    /// </summary>
    public static int runHeight = 564;

    public static int runWidth = 682;
    }

}
