using System;
using System.Globalization;
using System.Windows.Forms;

namespace MyNamespace
{
	/// <summary>
	///    Program-wide names and state shared by the forms. Every member is static.
	/// </summary>
	public class Global
	{
		public static string title = "DalveVan";
		public static string name1 = "DalveVan - The Bratevel Permutation";
		public static string name2 = "Selection order, cycles, fixed elements and last object";
		public static string version = "Version 1.0";
		public static string author = "By the DalveVan developers";
		public static string address = "http://www.program-home.example/Bratevel/index.html";
		// What the program runs on, printed by RunForm.ClearOutput as "Run on: ...".
		public static string system = Environment.OSVersion + ", CLR " + Environment.Version;
		public static string programURL = "";
		public static bool parmsDone;
		public static bool runFormUp;
		// Number of help windows open now.
		public static int helpUp;
		public static RichTextBox runTextOut;
		public static RunForm objRunForm;

		/// <summary>
		/// True when Convert.ToInt32 would accept st: optional white space around an optional
		/// sign and digits, within the Int32 range.
		/// </summary>
		public static bool IsInt32(string st)
		{
			int value;
			return Int32.TryParse(st, NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
		}
	}
}
