/*
 * Drives the startup, run, configuration, plot, help and about windows through their controls, as
 * a user would. It checks what each job writes to the output, the log file and the controls. Each
 * test gets ProgramTest's fresh folder and startup window, and Start fills the boxes and presses
 * Run before any run-window button is used. Steps that keep running in a message loop are handled
 * with a Windows Forms timer, which clicks buttons while the tested call is still busy.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

namespace DalveVan.Tests
{
	/// <summary>
	/// One test a job, driven through the windows as a user drives them.
	/// </summary>
	public class JobTests : ProgramTest
	{
		[Fact]
		public void StartupShowsTheIntroAndDefaultSettingsRestoresTheDefaults()
		{
			string intro = startup.Controls["richTextIntro"].Text;
			Assert.Contains(Global.name1, intro);
			Assert.Contains(Global.version, intro);
			Assert.Contains(Global.address, intro);
			string[] boxes = { "textBoxMaxN", "textBoxNumberN", "textBoxFirstF", "textBoxSkipM", "textBoxMaxP" };
			// Two passes: the second checks that Default Settings put back the boxes and
			// re-enabled Run after the first pass broke them.
			for (int pass = 0; pass < 2; pass++)
			{
				Assert.Equal(new[] { "1000", "100", "1", "2", "200" }, boxes.Select(b => startup.Controls[b].Text));
				Assert.True(startup.Controls["buttonRun"].Enabled);
				Type(startup, "textBoxNumberN", "7");
				Type(startup, "textBoxSkipM", "abc");
				Assert.False(startup.Controls["buttonRun"].Enabled);
				Click(startup, "buttonDefault");
			}
		}

		[Fact]
		public void StartupDisablesRunForAValueOutOfRange()
		{
			// One bad value a row: Number n above the default Max Number 1000, First f of 0, a
			// non-number Skip m, and an empty Max Points Plotted.
			string[,] bad = { { "textBoxNumberN", "1001" }, { "textBoxFirstF", "0" }, { "textBoxSkipM", "abc" }, { "textBoxMaxP", "" } };
			for (int i = 0; i < bad.GetLength(0); i++)
			{
				Click(startup, "buttonDefault");
				Type(startup, bad[i, 0], bad[i, 1]);
				Assert.False(startup.Controls["buttonRun"].Enabled, bad[i, 0]);
			}
			Click(startup, "buttonDefault");
			// Max Number 50 is below the default Number n of 100, so Run stays off until Max
			// Number is raised to 500.
			Type(startup, "textBoxMaxN", "50");
			Assert.False(startup.Controls["buttonRun"].Enabled);
			Type(startup, "textBoxMaxN", "500");
			Assert.True(startup.Controls["buttonRun"].Enabled);
			// An emptied box shows "0" with the caret after it, so the digit typed next replaces it.
			TextBox box = (TextBox)startup.Controls["textBoxNumberN"];
			box.Text = "";
			box.SelectedText = "7";
			Assert.Equal("7", box.Text);
		}

		[Fact]
		public void RunOpensTheRunWindowWithItsHeader()
		{
			Start("6", "1", "2");
			Assert.False(startup.Visible);
			Assert.Equal("DalveVan - Run", Run.Text);
			Assert.StartsWith("Output Screen: Cleared ", Out);
			Assert.Contains("\n\nDalveVan, " + Global.version + "\nRun on: " + Global.system + "\n", Out);
		}

		[Fact]
		public void ReportPrintsTheLastObjectAndTheFixedElements()
		{
			Start("6", "1", "2");
			Click(Run, "buttonReport");
			// With n = 6, f = 1, m = 2 the objects go in the order 1 3 5 2 6 4, so object 4 is
			// last. Only object 1 is selected on its own turn, which makes it the one fixed
			// element.
			Assert.Contains("\n\nn = 6,  f = 1,  m = 2:  Object 4 was selected last!\nThere is 1 fixed element:  1.\n", Out);
		}

		[Fact]
		public void ReportAllPrintsTheOrdersTheCyclesAndTheFixedElements()
		{
			Start("6", "1", "2");
			Click(Run, "buttonReportAll");
			// The cycles follow the first list: object 2 went 4th, 4 went 6th, 6 went 5th, 5 went
			// 3rd and 3 went 2nd, which closes (4, 6, 5, 3, 2).
			Assert.Contains("\n\nExecution order, when object i was selected:\n1 4 2 6 3 5 \n\n"
				+ "Order of execution, object # selected on k'th selection:\n1 3 5 2 6 4 \n\n"
				+ "The resulting permutation expressed in cyclic notation:\n(1)(4, 6, 5, 3, 2)\n\n"
				+ "The fixed element in this Bratevel permutation is:\n1 \n\n"
				+ "n = 6,  f = 1,  m = 2:  Object 4 was selected last!\nThere is 1 fixed element:  1.\n", Out);
		}

		[Fact]
		public void StatusAndAbortReachALongCalculation()
		{
			// n, Max Number and m of 1000000 make the calculation run long enough for the timer's
			// clicks to land while it runs.
			Start("1000000", "1", "1000000", "1000000");
			int ticks = 0;
			// This timer ticks from the message loop, so its clicks reach the calculation only
			// when events are let through, as MuInterrupt does.
			using (Timer user = new Timer { Interval = 200 })
			{
				// Odd ticks ask for the status, even ticks abort.
				user.Tick += (s, e) => ((Button)Run.Controls[++ticks % 2 == 1 ? "buttonStatusOfCalc" : "buttonAbortCalc"]).PerformClick();
				user.Start();
				Click(Run, "buttonReport");
				// A new report computes afresh after an abort, so it must be aborted again.
				Click(Run, "buttonReport");
			}
			// Expect one abort message for each report, and a status line from an odd tick that
			// carries the percentage and the elapsed seconds.
			Assert.Equal(2, Regex.Matches(Out, "Manually aborted before Orbits finished").Count);
			Assert.Matches(@"Orbits: \d+\.\d\d Percent done, \d+\.\d\d seconds", Out);
			Assert.DoesNotContain("selected last", Out);
			Assert.False(Common.running);
		}

		[Fact]
		public void LoggingKeepsTheOutputAndClearLogFileEmptiesIt()
		{
			Start("6", "1", "2");
			// The first click opens the log and the second closes it. In between, the file gets
			// the open line, the report and the close line, each followed by an empty line.
			Click(Run, "buttonLog");
			Assert.Equal("Logging Is On", Run.Controls["buttonLog"].Text);
			Click(Run, "buttonReport");
			Click(Run, "buttonLog");
			Assert.Equal("Logging Is Off", Run.Controls["buttonLog"].Text);
			string log = Path.Combine(folder, "DalveVan.log");
			Assert.Matches(@"^Log file DalveVan.log Opened .+\n\nn = 6,  f = 1,  m = 2:  Object 4 was selected last!\n"
				+ @"There is 1 fixed element:  1.\n\nLog file DalveVan.log Closed .+\n\n$", File.ReadAllText(log));
			Click(Run, "buttonClearLogFile");
			// With logging off, Clear Log File empties the existing file and reports this only on
			// screen.
			Assert.Equal(0, new FileInfo(log).Length);
			Assert.EndsWith("Log file DalveVan.log Cleared\n", Out);
		}

		[Fact]
		public void ClearOutputLeavesOnlyTheHeader()
		{
			Start("6", "1", "2");
			Click(Run, "buttonReport");
			Click(Run, "buttonClearOutput");
			Assert.StartsWith("Output Screen: Cleared ", Out);
			Assert.DoesNotContain("selected last", Out);
		}

		[Fact]
		public void ConfigurationListsTheLogFilesAndNamesTheNextLog()
		{
			// b.txt is there to be left out: the list is expected to hold a.log alone.
			File.WriteAllText(Path.Combine(folder, "a.log"), "");
			File.WriteAllText(Path.Combine(folder, "b.txt"), "");
			Start("6", "1", "2");
			Click(Run, "buttonConfiguration");
			ConfigForm config = Open<ConfigForm>();
			Assert.Equal(new object[] { "a.log" }, ((ListBox)config.Controls["listBoxFile"]).Items.Cast<object>());
			// A trailing space applies the name, as Change It does.
			Type(config, "textBoxLogFile", "run ");
			Assert.Equal("run.log", config.Controls["textBoxLogFile"].Text);
			Assert.Equal("Log File: run.log", config.Controls["labelLogFile"].Text);
			Click(Run, "buttonLog");
			Assert.True(File.Exists(Path.Combine(folder, "run.log")));
		}

		[Fact]
		public void PlotDrawsThePermutationAndReplotsForANewN()
		{
			Start("6", "1", "2");
			Click(Run, "buttonPlot");
			PlotForm plot = Open<PlotForm>();
			PlotControl xy = (PlotControl)plot.Controls["PlotControlXY"];
			int points = xy.NumberOfPoints;
			Assert.True(xy.ConnectPointsFlag);
			// Each object adds an arrow of three points and a polygon corner.
			Click(plot, "buttonNp");
			Assert.Equal("Number n = 7", plot.Controls["labelNumberN"].Text);
			// Going from n = 6 to 7 adds one object, which is four points. Going to n = 4 drops
			// two objects, which is eight points.
			Assert.Equal(points + 4, xy.NumberOfPoints);
			Click(plot, "buttonNm");
			Assert.Equal(points, xy.NumberOfPoints);
			Type(plot, "textBoxNumberN", "4");
			Click(plot, "buttonNumberN");
			Click(plot, "buttonPlot");
			Assert.Equal("Number n = 4", plot.Controls["labelNumberN"].Text);
			Assert.Equal(points - 8, xy.NumberOfPoints);
			// The first point is the circle's top, (0, 1), and reads back as it was added.
			xy.CurrentIndex = 0;
			Assert.Equal(0, xy.XValue, 2);
			Assert.Equal(1, xy.YValue, 2);
		}

		[Fact]
		public void HelpOpensAtMostThreeWindowsAndAboutOpens()
		{
			Start("6", "1", "2");
			// Four requests open only three windows. After one is closed, the next request opens a
			// new one and the count is three again.
			for (int i = 0; i < 4; i++) RunForm.HelpForm();
			Assert.Equal(3, Application.OpenForms.OfType<HelpForm>().Count());
			Assert.Contains("F12", Open<HelpForm>().Controls["textBoxHelp"].Text);
			Open<HelpForm>().Close();
			RunForm.HelpForm();
			Assert.Equal(3, Application.OpenForms.OfType<HelpForm>().Count());

			string about = null;
			// The menu click does not return while the About window is open, so a timer tick
			// handles the window. The tick waits until the window exists, then reads its label and
			// presses OK.
			using (Timer user = new Timer { Interval = 100 })
			{
				user.Tick += (s, e) =>
				{
					AboutForm form = Open<AboutForm>();
					if (form == null) return;
					about = form.Controls["labelAbout"].Text;
					((Button)form.Controls["buttonOK"]).PerformClick();
				};
				user.Start();
				// menuItemAbout is a private field of RunForm, so it is reached by reflection.
				MenuItem menu = (MenuItem)typeof(RunForm).GetField("menuItemAbout", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Run);
				menu.PerformClick();
			}
			Assert.Contains(Global.version, about);
			Assert.Contains(Global.programURL, about);
		}

		[Fact]
		public void QuitShowsTheStartupWindowAgain()
		{
			Start("6", "1", "2");
			Click(Run, "buttonQuit");
			Assert.True(startup.Visible);
			Assert.False(Global.runFormUp);
		}
	}
}
