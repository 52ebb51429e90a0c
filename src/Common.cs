using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MyNamespace
{
	/// <summary>
	///    Output, logging and calculation control shared by every form. All members are static.
	///    Output goes to the run window's box outS and, while logg is set, to the log outL too.
	/// </summary>
	public class Common
	{
		public static bool running, abortCalc, statReq, plotUp, configUp, timeIt, logg;
		public static string homeDir, selectPath, selectFile;
		public static int selectFilter;
		public static string logFile = "";
		public static string logFileNew = "";
		public static RichTextBox outS;
		public static StreamWriter outL;
		public static Button runCmdLog;
		// When the running calculation started, in TimerF seconds.
		public static double tV2;

		// The output box's width in columns of its font.
		private const int lineWidth = 80;
		private static double lastEvents;

		//--------- Output --------------//
		public static void WriteLn(RichTextBox box, StreamWriter file, string st)
		{
			if (box != null) box.AppendText(st + "\n");
			if (file != null) file.WriteLine(st);
		}
		public static void WriteLn(RichTextBox box, StreamWriter file)
		{
			WriteLn(box, file, "");
		}
		public static void WriteLn(string st)
		{
			WriteLn(outS, logg ? outL : null, st);
		}
		public static void WriteLn()
		{
			WriteLn("");
		}
		public static void Write(string st)
		{
			if (outS != null) outS.AppendText(st);
			if (logg) outL.Write(st);
		}
		public static void WriteLn2(string st)
		{
			WriteLn(st);
			WriteLn();
		}
		public static void WriteDLn2(string st)
		{
			DoubleSpace();
			WriteLn2(st);
		}
		/// <summary>
		/// Ends the output so far in exactly one empty line; an empty box stays empty.
		/// </summary>
		public static void DoubleSpace()
		{
			string text = outS.Text;
			if (text == "" || text.EndsWith("\n\n")) return;
			if (!text.EndsWith("\n")) WriteLn();
			WriteLn();
		}
		/// <summary>
		/// Writes st on a running line of at most lineWidth columns; outLen is the length so far.
		/// </summary>
		public static void WriteT(string st, ref int outLen)
		{
			if (outLen + st.Length > lineWidth)
			{
				WriteLn();
				outLen = 0;
			}
			Write(st);
			outLen += st.Length;
		}
		public static void WriteStatus(string st)
		{
			if (timeIt) st += ", " + (TimerF() - tV2).ToString("0.00") + " seconds";
			WriteLn(st);
			statReq = false;
		}
		public static void ReportError(string where, string message)
		{
			WriteLn("Error in " + where + " " + message);
		}

		//--------- Calculation control --------------//
		public static double TimerF()
		{
			return Stopwatch.GetTimestamp() / (double)Stopwatch.Frequency;
		}
		/// <summary>
		/// Called at each step of a long loop: about every tenth of a second it lets the windows
		/// handle pending events, so Abort, Status and closing reach their handlers.
		/// </summary>
		public static void MuInterrupt()
		{
			double t = TimerF();
			if (t - lastEvents < 0.1) return;
			lastEvents = t;
			Application.DoEvents();
		}
		/// <summary>
		/// -1 below normal, 0 normal, 1 above normal, for the program's thread.
		/// </summary>
		public static void SetPriority(int level)
		{
			try
			{
				Thread.CurrentThread.Priority = level < 0 ? ThreadPriority.BelowNormal
					: level > 0 ? ThreadPriority.AboveNormal : ThreadPriority.Normal;
			}
			catch
			{
			}
		}

		//--------- Logging --------------//
		// The file that logging opens next, in the current folder.
		private static string LogName()
		{
			return logFileNew == "" ? "DalveVan.log" : logFileNew;
		}
		// Opens name as the log, appending or emptied, written through at once.
		private static void OpenLog(string name, bool append)
		{
			outL = new StreamWriter(name, append);
			outL.AutoFlush = true;
			logFile = name;
		}
		public static void ToggleLogg()
		{
			string clock = DateTime.Now.ToString();
			if (!logg)
			{
				try
				{
					OpenLog(LogName(), true);
					logg = true;
					WriteLn("Log file " + logFile + " Opened " + clock);
				}
				catch (Exception ex)
				{
					ReportError("ToggleLogg:", ex.Message);
				}
			}
			else
			{
				WriteLn("Log file " + logFile + " Closed " + clock);
				WriteLn();
				outL.Close();
				logg = false;
			}
			runCmdLog.Text = logg ? "Logging Is On" : "Logging Is Off";
		}
		/// <summary>
		/// Empties the open log, which logging goes on into, or else the file logging would open.
		/// </summary>
		public static void ClearLog()
		{
			string name = logg ? logFile : LogName();
			try
			{
				if (logg)
				{
					outL.Close();
					OpenLog(name, false);
				}
				else if (File.Exists(name)) File.WriteAllText(name, "");
			}
			catch (Exception ex)
			{
				logg = false;
				ReportError("ClearLog:", ex.Message);
				return;
			}
			WriteLn("Log file " + name + " Cleared");
		}
		/// <summary>
		/// Trims name and appends "." + ext when it has no extension.
		/// </summary>
		public static void FixFName(ref string name, string ext)
		{
			name = name.Trim();
			if (!Path.HasExtension(name)) name += "." + ext;
		}
	}
}
