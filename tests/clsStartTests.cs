/*
 * Starts the main window against a fresh temporary data folder and checks its title, the grouped
 * list of available connections, and that the settings database file is created on start.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dbAnalyst.Tests
{
	public class clsStartTests
	{
		[Fact]
		public void MainWindowListsTheShippedConnectionsGroupedAndCreatesTheSettingsFile()
		{
			frmMain frm = clsTestSupport.StartMain();
			ListView lvw = clsTestSupport.Field<ListView>(frm, "lvwStructureConfigAvailableDatabases");

			Assert.Equal("dbAnalyst(SQL Server) 1.0", frm.Text);
			// Groups must appear in this order, Sales first and Warehouse second.
			Assert.Equal(new[] { "Sales", "Warehouse" }, new[] { lvw.Groups[0].Name, lvw.Groups[1].Name });
			Assert.Equal(3, lvw.Items.Count);
			Assert.Equal("Sales", lvw.Items[0].Group.Name);
			Assert.Equal("sales_dev", lvw.Items[0].SubItems[1].Text);
			Assert.Equal("localhost", lvw.Items[0].SubItems[2].Text);
			// The third item of three falls in the second group.
			Assert.Equal("Warehouse", lvw.Items[2].Group.Name);
			// The folder is the new one that StartMain chose.
			Assert.True(File.Exists(AppSettings.Application_DataFolder + "dbAnalyst_Settings.db"));
			frm.Close();
		}
	}
}
