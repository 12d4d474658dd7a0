/*
 * Shared UI and process helpers used across the application. Every message box is owned by the
 * main form in clsMain.frmMain, and the one-argument overloads use AppMain.AppTitle as the
 * caption. The process helpers start a file or program and return at once, without waiting for it
 * to exit. CompareTextFiles reads the compare tool path from AppSettings and opens the options
 * dialog when that file is missing. ConformString hands SQL text to clsSQLStatement, while
 * xConformString reshapes it with plain string replacement.
 */
using System.Windows.Forms;
using System.IO;

namespace dbAnalyst
{
	class AppUtility
	{
		public static DialogResult AppMessageBoxQuestion_YES_No(string text)
		{
			return AppMessageBoxQuestion_YES_No(text, AppMain.AppTitle);
		}

		/// <summary>
		/// Yes is the default button (Button1); the yes_NO pair below makes No the default instead.
		/// </summary>
		public static DialogResult AppMessageBoxQuestion_YES_No(string text, string caption)
		{
			return MessageBox.Show(clsMain.frmMain, text, caption,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult AppMessageBoxQuestion_yes_NO(string text)
		{
			return AppMessageBoxQuestion_yes_NO(text, AppMain.AppTitle);
		}

		public static DialogResult AppMessageBoxQuestion_yes_NO(string text, string caption)
		{
			return MessageBox.Show(clsMain.frmMain, text, caption,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
		}

		public static void AppMessageBoxInfo(string text)
		{
			AppMessageBoxInfo(text, AppMain.AppTitle);
		}

		public static void AppMessageBoxInfo(string text, string caption)
		{
			MessageBox.Show(clsMain.frmMain, text, caption,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void AppMessageBoxWarning(string text)
		{
			AppMessageBoxWarning(text, AppMain.AppTitle);
		}

		public static void AppMessageBoxWarning(string text, string caption)
		{
			MessageBox.Show(clsMain.frmMain, text, caption,
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void AppMessageBoxError(string text)
		{
			AppMessageBoxError(text, AppMain.AppTitle);
		}

		public static void AppMessageBoxError(string text, string caption)
		{
			MessageBox.Show(clsMain.frmMain, text, caption,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// With UseShellExecute true, the shell opens FileName with its associated program, so
		/// documents work as well as executables.
		/// </summary>
		public static void ShellExecute(string FileName)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.UseShellExecute = true;
			p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
			p.StartInfo.FileName = FileName;
			p.Start();
		}

		public static void StartProcess(string ExeFileName)
		{
			// Note: Some exe support redirected standard input, some redirected standard out, some don't
			// support both, while still others don't use either.
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			// With UseShellExecute false, the file is started directly, so it must be an
			// executable; standard output is not redirected.
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardOutput = false;
			p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
			p.StartInfo.FileName = ExeFileName;
			p.Start();
		}

		public static void StartProcess(string ExeFileName, string Arguments)
		{
			// Note: Some exe support redirected standard input, some redirected standard out, some don't
			// support both, while still others don't use either.
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardOutput = false;
			p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
			p.StartInfo.FileName = ExeFileName;
			p.StartInfo.Arguments = Arguments;
			p.Start();
		}

		public static void CompareTextFiles(string leftFileName, string rightFileName)
		{
			// If the tool is missing, the user is sent to the options dialog. The second check
			// reads the setting again, so a path chosen there is used at once, and nothing starts
			// if it is still missing.
			if (!File.Exists(AppSettings.Application_CompareUtility))
			{
				AppMessageBoxInfo("External text compare utility has not been defined.\n\n Please identify an external text compare utility such as Beyond Compare.");
				AppMain.AppForm.usrShowToolsOptionsDialog();
			}

			if ( ! File.Exists(AppSettings.Application_CompareUtility))
				return;

			// Both paths are quoted so that names containing spaces still arrive as exactly two
			// arguments.
			string Arguments = string.Format("\"{0}\" \"{1}\"", leftFileName, rightFileName);
			StartProcess(AppSettings.Application_CompareUtility, Arguments);
		}

		public static string ConformString(string s)
		{
			clsSQLStatement sql = new clsSQLStatement(s);
			return sql.ConformedSQL;
		}

		/// <summary>
		/// Line-based alternative to ConformString. Each line loses its -- comment, is trimmed and
		/// lowercased, and non-empty lines are joined with single spaces. Tabs and brackets are
		/// then dropped, runs of spaces collapse, and commas and clause keywords get line breaks.
		/// Example: "SELECT a , b FROM t" becomes "select\na\n,b\nfrom\nt ", keeping a trailing
		/// space.
		/// </summary>
		public static string xConformString(string s)
		{
			System.Text.StringBuilder newString = new System.Text.StringBuilder();

			// Remove line comments and line breaks.
			using (StringReader reader = new StringReader(s))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					int idx = line.IndexOf("--");
					if (idx >= 0)
						line = line.Substring(0, idx);

					line = line.Trim();
					if (line.Length > 0)
					{
						newString.Append(line.ToLower());
						newString.Append(' ');
					}
				}
			}

			newString = newString
				.Replace('\t', ' ')
				.Replace("[", string.Empty)
				.Replace("]", string.Empty);
			// Replace is repeated until no double space is left, because one pass turns three
			// spaces into two.
			while (newString.ToString().Contains("  "))
				newString = newString.Replace("  ", " ");
			// Spaces on both sides of a comma are removed before the comma is moved to a new line,
			// so each list item after the first starts with ",".
			newString = newString.Replace(" ,", ",");
			newString = newString.Replace(", ", ",");
			newString = newString.Replace(",", "\n,");
			// Each keyword pair splits the keyword from the word after it and, through the second
			// replacement, from the word before it.
			newString = newString.Replace("select ", "select\n");
			newString = newString.Replace(" select", "\nselect");
			newString = newString.Replace("from ", "from\n");
			newString = newString.Replace(" from", "\nfrom");
			newString = newString.Replace("where ", "where\n");
			newString = newString.Replace(" where", "\nwhere");
			newString = newString.Replace("having ", "having\n");
			newString = newString.Replace(" having", "\nhaving");
			newString = newString.Replace("group by ", "group by\n");
			newString = newString.Replace(" group by", "\ngroup by");
			newString = newString.Replace("order by ", "order by\n");
			newString = newString.Replace(" order by", "\norder by");

			return newString.ToString();
		}

	}
}
