/*
 * Holds the application title and the shared main form reference.
 */
using System.Windows.Forms;

namespace dbAnalyst
{
	class AppMain
	{
		public const string AppTitle = "dbAnalyst(SQL Server) 1.0";
		public static frmMain AppForm;
	}
}
