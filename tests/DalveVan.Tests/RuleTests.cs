/*
 * Checks edge cases of the permutation through Report All, and the log's clear and open-failure
 * paths. It also tests Common's and Global's text helpers directly: IsInt32's range, WriteT's line
 * breaks, DoubleSpace and FixFName. The helper tests point Common.outS at a new RichTextBox, so
 * they run without the run window.
 */
using System.IO;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

namespace DalveVan.Tests
{
	/// <summary>
	/// The rules the jobs rest on: the calculation's edge cases and the program's text checks.
	/// </summary>
	public class RuleTests : ProgramTest
	{
		private string ReportAll(string n, string f, string m)
		{
			// Quitting first lets each call open a new run window with its own n, f and m.
			if (Global.runFormUp) Click(Run, "buttonQuit");
			Start(n, f, m);
			Click(Run, "buttonReportAll");
			return Out;
		}

		[Fact]
		public void OrbitsHandlesFAboveNMAboveNOneObjectAndManyFixedElements()
		{
			// f = 8 above n = 6 wraps to 8 - 6 = 2, which the summary shows as "f = 8 => 2".
			string o = ReportAll("6", "8", "2");
			Assert.Contains("selection:\n2 4 6 3 1 5 \n", o);
			Assert.Contains("n = 6,  f = 8 => 2,  m = 2:  Object 5 was selected last!\nThere are 0 fixed elements.\n", o);
			// m = 8 is more than the objects left, so the count goes round the circle more than
			// once. Objects 1, 3 and 5 land on turns 1, 3 and 5.
			o = ReportAll("6", "1", "8");
			Assert.Contains("selection:\n1 4 3 6 5 2 \n", o);
			Assert.Contains("There are 3 fixed elements:  1, 3, 5.\n", o);
			o = ReportAll("1", "1", "2");
			Assert.Contains("notation:\n(1)\n", o);
			Assert.Contains("Object 1 was selected last!\nThere is 1 fixed element:  1.\n", o);
			o = ReportAll("10", "3", "3");
			Assert.Contains("selection:\n3 6 9 2 7 1 8 5 10 4 \n", o);
			Assert.Contains("are:\nNone!\n", o);
			// m = 1 fixes every object; the summary lists the first ten.
			o = ReportAll("12", "1", "1");
			Assert.Contains("There are 12 fixed elements:  1, 2, 3, 4, 5, 6, 7, 8, 9, 10, ... .\n", o);
		}

		[Fact]
		public void ClearLogWhileLoggingCutsTheFileAndLoggingGoesOn()
		{
			// Clearing while logging reopens the same file emptied, so the log starts with the
			// Cleared line and the next report follows it.
			Start("6", "1", "2");
			Click(Run, "buttonLog");
			Click(Run, "buttonReport");
			Click(Run, "buttonClearLogFile");
			Click(Run, "buttonReport");
			Assert.Equal("Logging Is On", Run.Controls["buttonLog"].Text);
			string log = File.ReadAllText(Path.Combine(folder, "DalveVan.log"));
			Assert.StartsWith("Log file DalveVan.log Cleared\n", log);
			Assert.Contains("Object 4 was selected last!", log);
		}

		[Fact]
		public void ALogThatCannotBeOpenedLeavesLoggingOff()
		{
			// A folder named DalveVan.log makes the StreamWriter throw, so ToggleLogg reports the
			// error and logg stays false.
			Directory.CreateDirectory(Path.Combine(folder, "DalveVan.log"));
			Start("6", "1", "2");
			Click(Run, "buttonLog");
			Assert.False(Common.logg);
			Assert.Equal("Logging Is Off", Run.Controls["buttonLog"].Text);
			Assert.Contains("Error in ToggleLogg:", Out);
		}

		[Fact]
		public void PlotFormChecksNAgainstMaxNAndCommitsOnATrailingSpace()
		{
			Start("6", "1", "2");
			Click(Run, "buttonPlot");
			PlotForm plot = Open<PlotForm>();
			Type(plot, "textBoxNumberN", "1001");
			Assert.False(plot.Controls["buttonNumberN"].Enabled);
			// The trailing space enables the button and applies n = 7 at once.
			Type(plot, "textBoxNumberN", "7 ");
			Assert.True(plot.Controls["buttonNumberN"].Enabled);
			Assert.Equal("Number n = 7", plot.Controls["labelNumberN"].Text);
		}

		[Fact]
		public void IsInt32FollowsConvertToInt32()
		{
			// Int32.MaxValue passes and one more fails. Trailing white space passes, as
			// NumberStyles.Integer allows it.
			Assert.True(Global.IsInt32("2147483647"));
			Assert.True(Global.IsInt32("-2147483648"));
			Assert.True(Global.IsInt32("12 "));
			Assert.False(Global.IsInt32("2147483648"));
			Assert.False(Global.IsInt32("3000000000"));
			Assert.False(Global.IsInt32(""));
			Assert.False(Global.IsInt32("12a"));
		}

		[Fact]
		public void WriteTBreaksTheLineAtEightyColumns()
		{
			Common.outS = new RichTextBox();
			int outLen = 0;
			// Sixteen 5-column pieces fill exactly 80 columns, and WriteT breaks only above
			// lineWidth. So the seventeenth piece starts a new line and outLen restarts at 5.
			for (int i = 0; i < 17; i++) Common.WriteT("1234 ", ref outLen);
			Assert.Equal(new string[] { string.Concat(System.Linq.Enumerable.Repeat("1234 ", 16)), "1234 " }, Common.outS.Text.Split('\n'));
			Assert.Equal(5, outLen);
		}

		[Fact]
		public void DoubleSpaceLeavesExactlyOneEmptyLine()
		{
			Common.outS = new RichTextBox();
			Common.DoubleSpace();
			Assert.Equal("", Common.outS.Text);
			string[] ends = { "a", "a\n", "a\n\n" };
			foreach (string text in ends)
			{
				Common.outS.Text = text;
				Common.DoubleSpace();
				Assert.Equal("a\n\n", Common.outS.Text);
			}
		}

		[Fact]
		public void FixFNameAddsTheExtensionOnlyWhereThereIsNone()
		{
			// Spaces are trimmed before the extension check, and a name that already has an
			// extension keeps it.
			string name = " run ";
			Common.FixFName(ref name, "txt");
			Assert.Equal("run.txt", name);
			name = "run.log";
			Common.FixFName(ref name, "txt");
			Assert.Equal("run.log", name);
		}
	}
}
