/*
 * Program entry point: installs a UI-thread exception handler, creates the main form and stores it
 * in both clsMain.frmMain and AppMain.AppForm before running the message loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace dbAnalyst
{
	public static class clsMain
	{
		public static frmMain frmMain;

		[STAThread]
		static void Main()
		{
			Application.ThreadException += new ThreadExceptionEventHandler(HandleAppThreadException);
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
			Application.EnableVisualStyles();
			frmMain = new frmMain();
			AppMain.AppForm = frmMain;
			Application.Run(frmMain);
		}

		/// <summary>
		/// Once the main form exists, the error box is owned by it; before that, a plain box titled
		/// "&lt;AppTitle&gt; Error" is shown.
		/// </summary>
		private static void HandleAppThreadException(object sender, ThreadExceptionEventArgs eargs)
		{
			if (frmMain != null)
			{
				AppUtility.AppMessageBoxError(eargs.Exception.Message);
				return;
			}

			MessageBox.Show(eargs.Exception.Message,
			string.Format("{0} Error", AppMain.AppTitle),
			MessageBoxButtons.OK,
			MessageBoxIcon.Error);
		}
	}
}
