/*
 * Shows a window that places n objects around a unit circle and runs a selection round. The round
 * starts at object f and skips ahead by m each step. The window then draws a link from each object
 * to the step at which it was picked. The n, f and m text boxes, with their Change It and ±1
 * buttons, write into static fields that the static Orbits and report methods share.
 * buttonPlot_Click calls Orbits, which fills a and b, and then adds three pens of points to
 * PlotControlXY. The report methods read a, b and s, so Orbits must finish without an abort before
 * they run.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace MyNamespace
{
	public class PlotForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonAbout;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonFirstF;
		private System.Windows.Forms.Button buttonFm;
		private System.Windows.Forms.Button buttonFp;
		private System.Windows.Forms.Button buttonMm;
		private System.Windows.Forms.Button buttonMp;
		private System.Windows.Forms.Button buttonNm;
		private System.Windows.Forms.Button buttonNp;
		private System.Windows.Forms.Button buttonNumberN;
		private System.Windows.Forms.Button buttonPlot;
		private System.Windows.Forms.Button buttonSkipM;
		private System.Windows.Forms.Label labelFirstF;
		private System.Windows.Forms.Label labelMaxP;
		private System.Windows.Forms.Label labelNumberN;
		private System.Windows.Forms.Label labelSkipM;
		private PlotControl PlotControlXY;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxFirstF;
		private System.Windows.Forms.TextBox textBoxNumberN;
		private System.Windows.Forms.TextBox textBoxSkipM;
		private System.Windows.Forms.Timer timerPlot;
		public static System.Windows.Forms.Screen screen;
		/// <summary>
		/// Indexed 1..n, so it needs at least n+1 entries. Orbits first uses it as the circular
		/// next-object list, then leaves in a[i] the step at which object i was selected.
		/// </summary>
		public static int[] a;
		/// <summary>
		/// b[k] is the object selected at step k, indexed 1..n.
		/// </summary>
		public static int[] b;
		public static int c;
		public static int f;
		/// <summary>
		/// fP, mP and nP hold the f, m and n of the last finished Orbits run, so an unchanged rerun
		/// is skipped. An abort sets nP to 0 to force the next run.
		/// </summary>
		public static int fP;
		/// <summary>
		/// Loop counter shared by every static method here and by buttonPlot_Click.
		/// </summary>
		public static int i;
		public static int k;
		public static int m;
		public static int mP;
		public static int n;
		public static int nP;
		public static int p;
		public static int r;
		/// <summary>
		/// Count of fixed elements, those with b[i] == i, from the last Orbits run.
		/// </summary>
		public static int s;
		public static int maxN;
		public static int maxP;
		public static int maxS;
		/// <summary>
		/// The first fixed elements, x[1..maxS], filled by GenerateFixed.
		/// </summary>
		public static int[] x;
		/// <summary>
		/// Pushes the static n, f and m through the text boxes and their apply methods, so the
		/// labels of a new form match the stored values.
		/// </summary>
		public PlotForm()
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				
				this.Text = Global.title + " - Plot";
				
				    textBoxNumberN.Text = n.ToString();
				 buttonNumberN_Click();
					
					textBoxFirstF.Text = f.ToString();
					 buttonFirstF_Click();
					
					textBoxSkipM.Text = m.ToString();
					 buttonSkipM_Click();
					
					DisplayMaxP();
			}
			
				/// <summary>
				/// Clean up any resources being used.
				/// </summary>
				protected override void Dispose(bool disposing)
				{
					if (disposing)
					{
						if (components != null)
						{
							components.Dispose();
						}
					}
					base.Dispose(disposing);
				}
				
				#region Windows Form Designer generated code
				/// <summary>
				/// Required method for Designer support - do not modify
				/// the contents of this method with the code editor.
				/// </summary>
				private void InitializeComponent()
				{
					this.components = new System.ComponentModel.Container();
					System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotForm));
					this.labelNumberN = new System.Windows.Forms.Label();
					this.buttonNumberN = new System.Windows.Forms.Button();
					this.textBoxNumberN = new System.Windows.Forms.TextBox();
					this.labelFirstF = new System.Windows.Forms.Label();
					this.buttonFirstF = new System.Windows.Forms.Button();
					this.textBoxFirstF = new System.Windows.Forms.TextBox();
					this.buttonSkipM = new System.Windows.Forms.Button();
					this.textBoxSkipM = new System.Windows.Forms.TextBox();
					this.buttonExit = new System.Windows.Forms.Button();
					this.buttonAbout = new System.Windows.Forms.Button();
					this.buttonPlot = new System.Windows.Forms.Button();
					this.labelSkipM = new System.Windows.Forms.Label();
					this.timerPlot = new System.Windows.Forms.Timer(this.components);
					this.buttonNm = new System.Windows.Forms.Button();
					this.buttonNp = new System.Windows.Forms.Button();
					this.buttonFm = new System.Windows.Forms.Button();
					this.buttonFp = new System.Windows.Forms.Button();
					this.buttonMm = new System.Windows.Forms.Button();
					this.buttonMp = new System.Windows.Forms.Button();
					this.PlotControlXY = new MyNamespace.PlotControl();
					this.labelMaxP = new System.Windows.Forms.Label();
					this.SuspendLayout();
					// 
					// labelNumberN
					// 
					this.labelNumberN.Location = new System.Drawing.Point(141, 634);
					this.labelNumberN.Name = "labelNumberN";
					this.labelNumberN.Size = new System.Drawing.Size(94, 32);
					this.labelNumberN.TabIndex = 2;
					this.labelNumberN.Text = "Number n = 1000";
					// 
					// buttonNumberN
					// 
					this.buttonNumberN.BackColor = System.Drawing.SystemColors.Control;
					this.buttonNumberN.Location = new System.Drawing.Point(288, 632);
					this.buttonNumberN.Name = "buttonNumberN";
					this.buttonNumberN.Size = new System.Drawing.Size(75, 23);
					this.buttonNumberN.TabIndex = 4;
					this.buttonNumberN.Text = "Change It";
					this.buttonNumberN.UseVisualStyleBackColor = false;
					this.buttonNumberN.Click += new System.EventHandler(this.buttonNumberN_Click);
					this.buttonNumberN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonNumberN_KeyDown);
					// 
					// textBoxNumberN
					// 
					this.textBoxNumberN.Location = new System.Drawing.Point(232, 632);
					this.textBoxNumberN.Name = "textBoxNumberN";
					this.textBoxNumberN.Size = new System.Drawing.Size(50, 20);
					this.textBoxNumberN.TabIndex = 3;
					this.textBoxNumberN.Text = "0";
					this.textBoxNumberN.TextChanged += new System.EventHandler(this.textBoxNumberN_TextChanged);
					this.textBoxNumberN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxNumberN_KeyDown);
					// 
					// labelFirstF
					// 
					this.labelFirstF.Location = new System.Drawing.Point(398, 634);
					this.labelFirstF.Name = "labelFirstF";
					this.labelFirstF.Size = new System.Drawing.Size(77, 32);
					this.labelFirstF.TabIndex = 5;
					this.labelFirstF.Text = "First f = 1000";
					// 
					// buttonFirstF
					// 
					this.buttonFirstF.BackColor = System.Drawing.SystemColors.Control;
					this.buttonFirstF.Location = new System.Drawing.Point(528, 632);
					this.buttonFirstF.Name = "buttonFirstF";
					this.buttonFirstF.Size = new System.Drawing.Size(75, 23);
					this.buttonFirstF.TabIndex = 7;
					this.buttonFirstF.Text = "Change It";
					this.buttonFirstF.UseVisualStyleBackColor = false;
					this.buttonFirstF.Click += new System.EventHandler(this.buttonFirstF_Click);
					this.buttonFirstF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonFirstF_KeyDown);
					// 
					// textBoxFirstF
					// 
					this.textBoxFirstF.Location = new System.Drawing.Point(472, 632);
					this.textBoxFirstF.Name = "textBoxFirstF";
					this.textBoxFirstF.Size = new System.Drawing.Size(50, 20);
					this.textBoxFirstF.TabIndex = 6;
					this.textBoxFirstF.Text = "0";
					this.textBoxFirstF.TextChanged += new System.EventHandler(this.textBoxFirstF_TextChanged);
					this.textBoxFirstF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFirstF_KeyDown);
					// 
					// buttonSkipM
					// 
					this.buttonSkipM.BackColor = System.Drawing.SystemColors.Control;
					this.buttonSkipM.Location = new System.Drawing.Point(770, 632);
					this.buttonSkipM.Name = "buttonSkipM";
					this.buttonSkipM.Size = new System.Drawing.Size(75, 23);
					this.buttonSkipM.TabIndex = 15;
					this.buttonSkipM.Text = "Change It";
					this.buttonSkipM.UseVisualStyleBackColor = false;
					this.buttonSkipM.Click += new System.EventHandler(this.buttonSkipM_Click);
					this.buttonSkipM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSkipM_KeyDown);
					// 
					// textBoxSkipM
					// 
					this.textBoxSkipM.Location = new System.Drawing.Point(717, 632);
					this.textBoxSkipM.Name = "textBoxSkipM";
					this.textBoxSkipM.Size = new System.Drawing.Size(47, 20);
					this.textBoxSkipM.TabIndex = 14;
					this.textBoxSkipM.Text = "0";
					this.textBoxSkipM.TextChanged += new System.EventHandler(this.textBoxSkipM_TextChanged);
					this.textBoxSkipM.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSkipM_KeyDown);
					// 
					// buttonExit
					// 
					this.buttonExit.BackColor = System.Drawing.SystemColors.Control;
					this.buttonExit.Location = new System.Drawing.Point(918, 658);
					this.buttonExit.Name = "buttonExit";
					this.buttonExit.Size = new System.Drawing.Size(48, 24);
					this.buttonExit.TabIndex = 11;
					this.buttonExit.Text = "Exit";
					this.buttonExit.UseVisualStyleBackColor = false;
					this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
					this.buttonExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonExit_KeyDown);
					// 
					// buttonAbout
					// 
					this.buttonAbout.BackColor = System.Drawing.SystemColors.Control;
					this.buttonAbout.Location = new System.Drawing.Point(864, 658);
					this.buttonAbout.Name = "buttonAbout";
					this.buttonAbout.Size = new System.Drawing.Size(48, 24);
					this.buttonAbout.TabIndex = 10;
					this.buttonAbout.Text = "About";
					this.buttonAbout.UseVisualStyleBackColor = false;
					this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
					this.buttonAbout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAbout_KeyDown);
					// 
					// buttonPlot
					// 
					this.buttonPlot.BackColor = System.Drawing.SystemColors.Control;
					this.buttonPlot.Location = new System.Drawing.Point(864, 632);
					this.buttonPlot.Name = "buttonPlot";
					this.buttonPlot.Size = new System.Drawing.Size(96, 24);
					this.buttonPlot.TabIndex = 12;
					this.buttonPlot.Text = "Plot";
					this.buttonPlot.UseVisualStyleBackColor = false;
					this.buttonPlot.Click += new System.EventHandler(this.buttonPlot_Click);
					this.buttonPlot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPlot_KeyDown);
					// 
					// labelSkipM
					// 
					this.labelSkipM.Location = new System.Drawing.Point(638, 634);
					this.labelSkipM.Name = "labelSkipM";
					this.labelSkipM.Size = new System.Drawing.Size(82, 32);
					this.labelSkipM.TabIndex = 13;
					this.labelSkipM.Text = "Skip m = 1000";
					// 
					// timerPlot
					// 
					this.timerPlot.Enabled = true;
					this.timerPlot.Interval = 500;
					this.timerPlot.Tick += new System.EventHandler(this.timerPlot_Tick);
					// 
					// buttonNm
					// 
					this.buttonNm.BackColor = System.Drawing.SystemColors.Control;
					this.buttonNm.Location = new System.Drawing.Point(288, 658);
					this.buttonNm.Name = "buttonNm";
					this.buttonNm.Size = new System.Drawing.Size(33, 24);
					this.buttonNm.TabIndex = 23;
					this.buttonNm.Text = "-1";
					this.buttonNm.UseVisualStyleBackColor = false;
					this.buttonNm.Click += new System.EventHandler(this.buttonNm_Click);
					// 
					// buttonNp
					// 
					this.buttonNp.BackColor = System.Drawing.SystemColors.Control;
					this.buttonNp.Location = new System.Drawing.Point(330, 658);
					this.buttonNp.Name = "buttonNp";
					this.buttonNp.Size = new System.Drawing.Size(33, 24);
					this.buttonNp.TabIndex = 24;
					this.buttonNp.Text = "+1";
					this.buttonNp.UseVisualStyleBackColor = false;
					this.buttonNp.Click += new System.EventHandler(this.buttonNp_Click);
					// 
					// buttonFm
					// 
					this.buttonFm.BackColor = System.Drawing.SystemColors.Control;
					this.buttonFm.Location = new System.Drawing.Point(528, 658);
					this.buttonFm.Name = "buttonFm";
					this.buttonFm.Size = new System.Drawing.Size(33, 24);
					this.buttonFm.TabIndex = 25;
					this.buttonFm.Text = "-1";
					this.buttonFm.UseVisualStyleBackColor = false;
					this.buttonFm.Click += new System.EventHandler(this.buttonFm_Click);
					// 
					// buttonFp
					// 
					this.buttonFp.BackColor = System.Drawing.SystemColors.Control;
					this.buttonFp.Location = new System.Drawing.Point(570, 658);
					this.buttonFp.Name = "buttonFp";
					this.buttonFp.Size = new System.Drawing.Size(33, 24);
					this.buttonFp.TabIndex = 26;
					this.buttonFp.Text = "+1";
					this.buttonFp.UseVisualStyleBackColor = false;
					this.buttonFp.Click += new System.EventHandler(this.buttonFp_Click);
					// 
					// buttonMm
					// 
					this.buttonMm.BackColor = System.Drawing.SystemColors.Control;
					this.buttonMm.Location = new System.Drawing.Point(770, 658);
					this.buttonMm.Name = "buttonMm";
					this.buttonMm.Size = new System.Drawing.Size(33, 24);
					this.buttonMm.TabIndex = 27;
					this.buttonMm.Text = "-1";
					this.buttonMm.UseVisualStyleBackColor = false;
					this.buttonMm.Click += new System.EventHandler(this.buttonMm_Click);
					// 
					// buttonMp
					// 
					this.buttonMp.BackColor = System.Drawing.SystemColors.Control;
					this.buttonMp.Location = new System.Drawing.Point(812, 658);
					this.buttonMp.Name = "buttonMp";
					this.buttonMp.Size = new System.Drawing.Size(33, 24);
					this.buttonMp.TabIndex = 28;
					this.buttonMp.Text = "+1";
					this.buttonMp.UseVisualStyleBackColor = false;
					this.buttonMp.Click += new System.EventHandler(this.buttonMp_Click);
					// 
					// PlotControlXY
					// 
					this.PlotControlXY.AbsolutePoint = new System.Drawing.Point(-2147483583, -2147483089);
					this.PlotControlXY.BackColor = System.Drawing.SystemColors.Window;
					this.PlotControlXY.ConnectPointsFlag = false;
					this.PlotControlXY.CurrentIndex = 0;
					this.PlotControlXY.LabelX = "";
					this.PlotControlXY.LabelY = "";
					this.PlotControlXY.LineColor = System.Drawing.Color.Blue;
					this.PlotControlXY.Location = new System.Drawing.Point(-24, 16);
					this.PlotControlXY.Name = "PlotControlXY";
					this.PlotControlXY.NumberOfPoints = 0;
					this.PlotControlXY.Size = new System.Drawing.Size(992, 600);
					this.PlotControlXY.TabIndex = 22;
					this.PlotControlXY.XOrigin = 0F;
					this.PlotControlXY.XTickValue = 1F;
					this.PlotControlXY.XValue = -2.147484E+09F;
					this.PlotControlXY.YOrigin = 0F;
					this.PlotControlXY.YTickValue = 1F;
					this.PlotControlXY.YValue = -2.147484E+09F;
					this.PlotControlXY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlotControlXY_KeyDown);
					// 
					// labelMaxP
					// 
					this.labelMaxP.Location = new System.Drawing.Point(12, 634);
					this.labelMaxP.Name = "labelMaxP";
					this.labelMaxP.Size = new System.Drawing.Size(102, 48);
					this.labelMaxP.TabIndex = 29;
					this.labelMaxP.Text = "Max Points Plotted = 1000";
					// 
					// PlotForm
					// 
					this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
					this.BackColor = System.Drawing.SystemColors.Window;
					this.ClientSize = new System.Drawing.Size(992, 694);
					this.Controls.Add(this.labelMaxP);
					this.Controls.Add(this.buttonMp);
					this.Controls.Add(this.buttonMm);
					this.Controls.Add(this.buttonFp);
					this.Controls.Add(this.buttonFm);
					this.Controls.Add(this.buttonNp);
					this.Controls.Add(this.buttonNm);
					this.Controls.Add(this.textBoxSkipM);
					this.Controls.Add(this.textBoxFirstF);
					this.Controls.Add(this.textBoxNumberN);
					this.Controls.Add(this.labelSkipM);
					this.Controls.Add(this.buttonSkipM);
					this.Controls.Add(this.buttonPlot);
					this.Controls.Add(this.buttonAbout);
					this.Controls.Add(this.buttonExit);
					this.Controls.Add(this.labelFirstF);
					this.Controls.Add(this.buttonFirstF);
					this.Controls.Add(this.labelNumberN);
					this.Controls.Add(this.buttonNumberN);
					this.Controls.Add(this.PlotControlXY);
					this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
					this.Name = "PlotForm";
					this.Text = "<App.Title> - Run";
					this.Closing += new System.ComponentModel.CancelEventHandler(this.PlotForm_Closing);
					this.ResumeLayout(false);
					this.PerformLayout();
				}
				#endregion
				
   /// <summary>
   /// Only one plot form may be up: a second instance disposes itself at once. Otherwise the form
   /// draws the first plot and moves focus to Exit.
   /// </summary>
   [STAThread]
		public void Plot()
		{
			if (Common.plotUp)
			{
				Dispose(true);
				return;
			}
			Common.plotUp = true;
			screen = Screen.PrimaryScreen;
			buttonPlot_Click();
			buttonExit.Focus();
		}
		private void textBoxNumberN_TextChanged(object sender, System.EventArgs e)
		{
			textBoxNumberN.Text = textBoxNumberN.Text.TrimStart(' ');
			// Stripping leading zeros turns an entry of "0" into an empty box. That keeps the
			// button enabled but leaves n unchanged when applied, because the apply step skips
			// parsing empty text.
			textBoxNumberN.Text = textBoxNumberN.Text.TrimStart('0');
			if( textBoxNumberN.Text == "" )
			{
				buttonNumberN.Enabled = true;
			}
			else
			{
				string stringValue = textBoxNumberN.Text;
				if( Global.IsInt32(stringValue) )
				{
					int valueChecked = System.Convert.ToInt32(stringValue);
					// n is accepted only in the range 1..maxN.
					buttonNumberN.Enabled = ( 1 <= valueChecked && valueChecked <= maxN );
				}
				else
				{
					buttonNumberN.Enabled = false;
				}
				// A trailing space acts as a commit: the text is trimmed, the caret moves to the
				// end and the value is applied if valid. For example, typing "25 " sets n to 25.
				int lastIndex = stringValue.Length - 1;
				if( 0 <= lastIndex && stringValue[lastIndex] == ' ' )
				{
					textBoxNumberN.Text = textBoxNumberN.Text.Trim(' ');
					textBoxNumberN.SelectionStart = textBoxNumberN.Text.Length;
					if( buttonNumberN.Enabled ) buttonNumberN_Click();
				}
			}
			
		}
		private void textBoxNumberN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Return )
				if( buttonNumberN.Enabled ) buttonNumberN_Click();
			// Escape here also sets abortCalc, as Exit does, while the other two boxes only clear
			// plotUp.
			if( e.KeyCode == Keys.Escape )
			{
				Common.plotUp = false;
				Common.abortCalc = true;
				Dispose(true);
			}
			
		}
		private void buttonNumberN_Click(object sender, System.EventArgs e)
		{
			buttonNumberN_Click();
		}
		private void buttonNumberN_Click()
		{
			if( Common.running ) return;
			// Empty text keeps the previous n; either way, the box is rewritten with the value in
			// use.
			if( textBoxNumberN.Text != "" )
				n = System.Convert.ToInt32(textBoxNumberN.Text);
			textBoxNumberN.Text = n.ToString();
			DisplayNumberN();  // Print value in Label
			textBoxNumberN.Focus();
			textBoxNumberN.SelectionStart = textBoxNumberN.Text.Length;
		}
		private void DisplayNumberN()
		{
			labelNumberN.Text = "Number n = " + n;
		}
		private void textBoxSkipM_TextChanged(object sender, System.EventArgs e)
		{
			textBoxSkipM.Text = textBoxSkipM.Text.TrimStart(' ');
			if( textBoxSkipM.Text == "" )
			{
				buttonSkipM.Enabled = true;
			}
			else
			{
				string stringValue = textBoxSkipM.Text;
				// m gets only the Global.IsInt32 check, with no leading-zero strip or range test.
				buttonSkipM.Enabled = Global.IsInt32(stringValue);
				int lastIndex = stringValue.Length - 1;
				if( 0 <= lastIndex && stringValue[lastIndex] == ' ' )
				{
					textBoxSkipM.Text = textBoxSkipM.Text.Trim(' ');
					textBoxSkipM.SelectionStart = textBoxSkipM.Text.Length;
					if( buttonSkipM.Enabled ) buttonSkipM_Click();
				}
			}
			
		}
		private void textBoxSkipM_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Return )
				if( buttonSkipM.Enabled ) buttonSkipM_Click();
			if( e.KeyCode == Keys.Escape )
			{
				Common.plotUp = false;
				Dispose(true);
			}
			
		}
		private void buttonSkipM_Click(object sender, System.EventArgs e)
		{
			buttonSkipM_Click();
		}
		private void buttonSkipM_Click()
		{
			if( Common.running ) return;
			if( textBoxSkipM.Text != "" )
				m = System.Convert.ToInt32(textBoxSkipM.Text);
			textBoxSkipM.Text = m.ToString();
			DisplaySkipM();  // Print value in Label
			textBoxSkipM.Focus();
			textBoxSkipM.SelectionStart = textBoxSkipM.Text.Length;
		}
		private void DisplaySkipM()
		{
			labelSkipM.Text = "Skip m = " + m;
		}
		private void textBoxFirstF_TextChanged(object sender, System.EventArgs e)
		{
			textBoxFirstF.Text = textBoxFirstF.Text.TrimStart(' ');
			textBoxFirstF.Text = textBoxFirstF.Text.TrimStart('0');
			if( textBoxFirstF.Text == "" )
			{
				buttonFirstF.Enabled = true;
			}
			else
			{
				string stringValue = textBoxFirstF.Text;
				if( Global.IsInt32(stringValue) )
				{
					int valueChecked = System.Convert.ToInt32(stringValue);
					// f has a lower bound of 1 but no upper bound; Orbits wraps values above n.
					buttonFirstF.Enabled = ( 1 <= valueChecked );
				}
				else
				{
					buttonFirstF.Enabled = false;
				}
				int lastIndex = stringValue.Length - 1;
				if( 0 <= lastIndex && stringValue[lastIndex] == ' ' )
				{
					textBoxFirstF.Text = textBoxFirstF.Text.Trim(' ');
					textBoxFirstF.SelectionStart = textBoxFirstF.Text.Length;
					if( buttonFirstF.Enabled ) buttonFirstF_Click();
				}
			}
			
		}
		private void textBoxFirstF_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Return )
				if( buttonFirstF.Enabled ) buttonFirstF_Click();
			if( e.KeyCode == Keys.Escape )
			{
				Common.plotUp = false;
				Dispose(true);
			}
			
		}
		private void buttonFirstF_Click(object sender, System.EventArgs e)
		{
			buttonFirstF_Click();
		}
		private void buttonFirstF_Click()
		{
			if( Common.running ) return;
			if( textBoxFirstF.Text != "" )
				f = System.Convert.ToInt32(textBoxFirstF.Text);
			textBoxFirstF.Text = f.ToString();
			DisplayFirstF();  // Print value in Label
			textBoxFirstF.Focus();
			textBoxFirstF.SelectionStart = textBoxFirstF.Text.Length;
		}
		private void DisplayFirstF()
		{
			labelFirstF.Text = "First f = " + f;
		}
		private void DisplayMaxP()
		{
			labelMaxP.Text = "Max Points Plotted = " + maxP;
		}
		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			Common.plotUp = false;
			Common.abortCalc = true;
			Dispose(true);
		}
		private void buttonAbout_Click(object sender, System.EventArgs e)
		{
			try 
			{
				AboutForm	objAboutForm = new AboutForm(); 
				objAboutForm.ShowDialog();
				
				// The dialog is disposed only when it closes with Cancel; exceptions are written
				// to the console.
				if ( objAboutForm.DialogResult == DialogResult.Cancel ) 
				{
					objAboutForm.Dispose();
				}
			}
			catch( Exception exc ) 
			{
				Console.WriteLine( exc.Message );
			}
		}
		static float dPR = 180f/pi;
		
		/// <summary>
		/// 4·atan(1) equals π. pi2 is the full turn used for the circle step and for the angle per
		/// object.
		/// </summary>
		static float pi = 4f*(float)System.Math.Atan(1d);
		
		static float pi2 = pi*2f;
		private void buttonPlot_Click(object sender, System.EventArgs e)
		{
			buttonPlot_Click();
		}
		private void buttonPlot_Click()
		{
			// SetRunning marks the run form busy until SetNotRunning is called at either exit
			// below.
			if (Common.running) return;
			StartupForm.objRunForm.SetRunning();
			PlotControlXY.Reset();
			PlotControlXY.NumberOfPens    = 3;
			PlotControlXY.AddPen(0, Color.Green, 2f);
			PlotControlXY.XTickValue = .1f;
			PlotControlXY.YTickValue = .1f;
			PlotControlXY.XOrigin = -1.5f;
			PlotControlXY.YOrigin = -.95f;
			PlotControlXY.LabelX        = "";
			PlotControlXY.LabelY        = "";
			// Pen 0 draws the green unit circle from 500 points at (sin t, cos t), so angle 0 is
			// at the top and angles grow clockwise.
			for( float t = 0f; t < pi2; t += pi2/500f ) 
			{
				PlotControlXY.AddPoint((float)Math.Sin(t),(float)Math.Cos(t));
			}
			
			// abortCalc is cleared before Orbits so that an old abort does not stop the new run.
			// If Orbits is aborted, the plot keeps only the circle.
			Common.abortCalc = false;
			Orbits();
			if( Common.abortCalc )
			{
				Common.abortCalc = false;
				StartupForm.objRunForm.SetNotRunning();
				return;
			}
			// Object i sits at angle i·2π/n, so object n lands at angle 0. With n=8, object 2 is
			// at 90°, the right-hand side.
			double dA = pi2/n;
			// Only the first maxP objects get links.
			int numberPlotted = Math.Min(n, maxP);
			PlotControlXY.AddPen(1, Color.Red, 2f);
			for( i = 1; i <= numberPlotted; i++ )
			{
				float sin1 = (float)Math.Sin(dA*i);
				float cos1 = (float)Math.Cos(dA*i);
				float sin2 = (float)Math.Sin(dA*a[i]);
				float cos2 = (float)Math.Cos(dA*a[i]);
				float dX = sin2-sin1;
				float dY = cos2-cos1;
				// dX and dY become a vector 1/15 unit long pointing from object i toward slot
				// a[i], so the red line overshoots its target slightly. When both points coincide,
				// as for a fixed element, dT is 0 and the division is skipped, leaving a dot.
				float dT = 15f*(float)Math.Sqrt(dX*dX + dY*dY);
				if( dT != 0f )
				{
					dX = dX/dT;
					dY = dY/dT;
				}
				// Each link goes out and back to object i, so with connected points the pen
				// returns to its start before the next link.
				PlotControlXY.AddPoint(sin1          ,cos1          );
				PlotControlXY.AddPoint(sin2 + dX, cos2 + dY);
				PlotControlXY.AddPoint(sin1          ,cos1          );
			}
			
			PlotControlXY.AddPen(2, Color.Blue, 2f);
			// Pen 2 joins positions 0..numberPlotted; when numberPlotted equals n, the polygon
			// closes because position n equals position 0.
			for( i = 0; i <= numberPlotted; i++ )
			{
				PlotControlXY.AddPoint((float)Math.Sin(dA*i), (float)Math.Cos(dA*i));
			}
			
			PlotControlXY.m_bConnectPoints = true;
			PlotControlXY.Invalidate();
			StartupForm.objRunForm.SetNotRunning();
		}
		public static void Orbits()
		{
			// Nothing is recomputed when n, f and m match the last finished run.
			if ((n == nP) && (f == fP) && (m == mP)) return;
			nP = n;
			fP = f;
			mP = m;
			for (i = 1; i < n; i++) a[i] = i+1;
			a[n] = 1;
			// p starts as the predecessor of f wrapped into 1..n. For n=10 and f=3, p = 1 +
			// (3+8)%10 = 2; for f=1, p = 10.
			p = 1 + (f % n + n - 2) % n;
			
			k = 1;
			r = n;
			Common.statReq = false;
			Common.tV2 = Common.TimerF();
			do
			{
				// The first pick takes a[p] directly, so object f goes first, and the last pick
				// needs no step. Otherwise p advances (m-1)%r places, where r is the count still
				// in the ring; m=2 picks every second object.
				if ((1 < k) && (k < n))
				{
					for (i = 1; i <= (m - 1) % r; i++)
						p = a[p];
				}
				// c is the object picked at step k. a[c] is read before a[a[p]] is overwritten
				// with k, and then a[p]=c unlinks the pick, leaving p as the predecessor of the
				// next candidate.
				c = a[p];
				b[k] = c;
				c = a[c];
				a[a[p]] = k;
				k++;
				r--;
				a[p] = c;
				// Each step gives Common.MuInterrupt a turn, so an abort or status request set
				// meanwhile is seen. An abort resets nP so the partial a and b are not reused.
				Common.MuInterrupt();
				if( Common.abortCalc )
				{
					Common.WriteLn2("Manually aborted before Orbits finished");
					nP = 0;
					return;
				}
				if( Common.statReq )
					Common.WriteStatus("Orbits: " + (100.0*k/n).ToString("0.00") + " Percent done");
			} while (k <= n);
			
			// On the last step p points at itself, so c equals p and the final a[p]=c overwrote
			// the order just stored; this line restores it to n.
			a[c] = n;
			s = 0;
			for (i = 1; i <= n; i++)
				if (b[i] == i) s++;
		}
		/// <summary>
		/// Prints a, then b, then the cycles of the map i → a[i], working on a copy so that a
		/// survives. It ends with ReportFixed.
		/// </summary>
		public static void ReportDetails()
		{
			int outLen = 0;
			Common.WriteLn("Execution order, when object i was selected:");
			for (i = 1; i <= n; i++)
			{
				Common.WriteT("" + a[i] + " ", ref outLen);
				Common.MuInterrupt();
				if( Common.abortCalc )
				{
					Common.WriteLn();
					Common.WriteLn2("Manually aborted before report finished");
					return;
				}
			}
			Common.WriteLn();
			Common.WriteLn();
			Common.WriteLn("Order of execution, object # selected on k'th selection:");
			outLen = 0;
			for (i = 1; i <= n; i++)
			{
				Common.WriteT("" + b[i] + " ", ref outLen);
				Common.MuInterrupt();
				if( Common.abortCalc )
				{
					Common.WriteLn();
					Common.WriteLn2("Manually aborted before report finished");
					return;
				}
			}
			Common.WriteLn();
			Common.WriteLn();
			Common.WriteLn("The resulting permutation expressed in cyclic notation:");
			outLen = 0;
			// Each cycle starts at c with p as its predecessor, since a[b[c]] equals c. Zeroing
			// the entry behind each step makes the walk hit 0 and close when it comes back around.
			p = b[1];
			c = 1;
			int[] orbitsCopy = new int[n+1];
			for (i = 1; i <= n; i++)
				orbitsCopy[i] = a[i];
			do
			{
				Common.WriteT("(", ref outLen);
				do
				{
					if (c != 0)
					{
						Common.WriteT("" + c, ref outLen);
						orbitsCopy[p] = 0;
						p = c;
						Common.MuInterrupt();
						if( Common.abortCalc )
						{
							Common.WriteLn();
							Common.WriteLn2("Manually aborted before report finished");
							return;
						}
					}
					c = orbitsCopy[p];
					if (c != 0)
						Common.WriteT(", ", ref outLen);
				} while (c != 0);    //Finish when orbit comes around
				Common.WriteT(")", ref outLen);
				// Scans for the first entry not yet zeroed. Its value starts the next cycle, with
				// that index as predecessor; an all-zero copy ends the listing.
				i = 0;
				do
				{
					i++;
					c = orbitsCopy[i];
				} while ((c == 0) && (i < n));
				if (c != 0)
					p = b[c];
			} while (c != 0);
			Common.WriteLn();
			Common.WriteLn();
			
			ReportFixed();
		}
		public static void ReportFixed()
		{
			string s1;
			string s2;
			// s1 and s2 pick singular or plural wording for the count s.
			if (s == 1)
			{
				s1 = "";
				s2 = "is";
			}
			else
			{
				s1 = "s";
				s2 = "are";
			}
			Common.WriteLn("The fixed element" + s1 +
				" in this Bratevel permutation " + s2 + ":");
			for (i = 1; i <= n; i++)
			{
				if (b[i] == i) Common.Write("" + i + " ");
				Common.MuInterrupt();
				if( Common.abortCalc )
				{
					Common.WriteLn();
					Common.WriteLn2("Manually aborted before report finished");
					return;
				}
			}
			
			if (s == 0) Common.Write("None!");
			Common.WriteLn();
			Common.WriteLn();
		}
		/// <summary>
		/// Sums up the last run: n, f (wrapped when above n, so n=10, f=23 shows 3), m, and the
		/// last object picked, b[n]. It then lists at most maxS fixed elements, adding ", ... "
		/// when there are more, as with s=12 and maxS=10.
		/// </summary>
		public static void ReportResults()
		{
			GenerateFixed();
			// Summarize the information from this run
			
			int h = 0;
			string s1;
			string s2;
			if (s == 1)
			{
				s1 = "";
				s2 = "is";
			}
			else
			{
				s1 = "s";
				s2 = "are";
			}
			Common.DoubleSpace();
			Common.Write("n = " + n + ",  f = " + f);
			if (f > n)
				Common.Write(" => " + (1 + (f - 1) % n));
			Common.Write(",  m = " + m);
			Common.WriteLn(":  Object " + b[n] + " was selected last!");
			Common.Write("There " + s2 + " " + s + " fixed element" + s1);
			
			if (s > 0)
			{
				h = s;
				if (h > maxS)
					h = maxS;
				Common.Write(":  ");
				for (i = 1; i <= h; i++)
				{
					Common.Write("" + x[i]);
					if (i != h)
						Common.Write(", ");
				}
			}
			if (s > h)
				Common.Write(", ... ");
			Common.WriteLn(".");
			Common.WriteLn();
		}
		/// <summary>
		/// Copies the first maxS fixed elements into x and returns at the first one past that
		/// limit; its local k hides the static k.
		/// </summary>
		public static void GenerateFixed()
		{
			int k;
			k = 0;
			for (i = 1; i <= n; i++)
			{
				if (b[i] == i)
				{
					k++;
					if (k <= maxS) x[k] = i;
					else return;
				}
			}
		}
		/// <summary>
		/// Every 500 ms, the form closes itself once Global.runFormUp is false.
		/// </summary>
		private void timerPlot_Tick(object sender, System.EventArgs e)
		{
			if( !Global.runFormUp )
			{
				Common.plotUp = false;
				Dispose(true);
			}
		}
		private void buttonExit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit(e);
		}
		/// <summary>
		/// Escape on any button or on the plot closes the form without setting abortCalc.
		/// </summary>
		private void TestExit(System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Escape )
			{
				Common.plotUp = false;
				Dispose(true);
			}
		}
		private void buttonNumberN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit(e);
		}
		private void buttonFirstF_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit(e);
		}
		private void buttonAbout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit(e);
		}
		private void buttonPlot_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit(e);
		}
		private void buttonSkipM_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit(e);
		}
		private void PlotControlXY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit(e);
		}
		/// <summary>
		/// The ±1 buttons keep n within 1..maxN and stop f and m from stepping below 1 or above
		/// maxN. Each applies the new text and redraws at once.
		/// </summary>
		private void buttonNm_Click(object sender, System.EventArgs e)
		{
			if( n <= 1 || Common.running ) return;
			textBoxNumberN.Text = (n - 1).ToString();
			buttonNumberN_Click();
			buttonPlot_Click();
		}
		private void buttonNp_Click(object sender, System.EventArgs e)
		{
			if( n >= maxN || Common.running ) return;
			textBoxNumberN.Text = (n + 1).ToString();
			buttonNumberN_Click();
			buttonPlot_Click();
		}
		private void buttonFm_Click(object sender, System.EventArgs e)
		{
			if( f <= 1 || Common.running ) return;
			textBoxFirstF.Text = (f - 1).ToString();
			buttonFirstF_Click();
			buttonPlot_Click();
		}
		private void buttonFp_Click(object sender, System.EventArgs e)
		{
			if( f >= maxN || Common.running ) return;
			textBoxFirstF.Text = (f + 1).ToString();
			buttonFirstF_Click();
			buttonPlot_Click();
		}
		private void buttonMm_Click(object sender, System.EventArgs e)
		{
			if( m <= 1 || Common.running ) return;
			textBoxSkipM.Text = (m - 1).ToString();
			buttonSkipM_Click();
			buttonPlot_Click();
		}
		private void buttonMp_Click(object sender, System.EventArgs e)
		{
			if( m >= maxN || Common.running ) return;
			textBoxSkipM.Text = (m + 1).ToString();
			buttonSkipM_Click();
			buttonPlot_Click();
		}
		/// <summary>
		/// Closing also aborts a calculation in progress.
		/// </summary>
		private void PlotForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Common.plotUp = false;
			Common.abortCalc = true;
		}
	}
}
