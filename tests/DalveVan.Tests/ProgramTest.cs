using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

// The forms keep their state in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalveVan.Tests
{
	/// <summary>
	/// Starts the program as Main does, in a new empty folder, and closes its windows afterwards.
	/// </summary>
	public abstract class ProgramTest : IDisposable
	{
		protected readonly StartupForm startup;
		protected readonly string folder;

		protected ProgramTest()
		{
			folder = Path.Combine(Path.GetTempPath(), "DalveVan.Tests." + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.CurrentDirectory = folder;
			Common.logFileNew = "";
			Global.parmsDone = true;
			startup = new StartupForm();
			startup.Show();
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				if (!(form is StartupForm) && !(form is RunForm)) form.Close();
			if (Global.runFormUp) Click(Run, "buttonQuit");
			startup.Dispose();
			Application.DoEvents();
		}

		protected static RunForm Run { get { return StartupForm.objRunForm; } }
		protected static string Out { get { return Global.runTextOut.Text; } }

		protected static void Type(Control form, string box, string text)
		{
			form.Controls[box].Text = text;
		}

		protected static void Click(Control form, string button)
		{
			((Button)form.Controls[button]).PerformClick();
			Application.DoEvents();
		}

		protected static T Open<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().LastOrDefault();
		}

		/// <summary>
		/// Fills the startup window's boxes and presses Run.
		/// </summary>
		protected void Start(string n, string f, string m, string maxN = "1000")
		{
			Type(startup, "textBoxMaxN", maxN);
			Type(startup, "textBoxNumberN", n);
			Type(startup, "textBoxFirstF", f);
			Type(startup, "textBoxSkipM", m);
			Click(startup, "buttonRun");
		}
	}
}
