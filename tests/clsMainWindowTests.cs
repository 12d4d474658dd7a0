/*
 * Drives frmMain without a database connection. Its private controls, fields and handlers are
 * reached by name through clsTestSupport, and the tests check the resulting list views, grids,
 * colours and messages. The databases-list test works on the three databases the form starts with.
 * The result tests share usrShowResults, which builds a two-database clsStructureComparison by
 * hand, stores it in the form's comparison field and loads every result grid from it. Message
 * boxes are collected by clsModalWatcher so their text can be asserted, and each test closes its
 * form at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DaldaTra.DotNet.ApplicationBase.DataGrid;
using Xunit;

namespace dbAnalyst.Tests
{
	// -- the main window's own jobs on the databases list and on results that the test fills
	public class clsMainWindowTests
	{
		/// <summary>
		/// Collects the database column, sub-item 1, and sorts it, so comparisons don't depend on
		/// how the list orders or groups its items.
		/// </summary>
		private static List<string> Databases(ListView lvw)
		{
			List<string> lstDatabases = new List<string>();
			foreach (ListViewItem objItem in lvw.Items)
			{
				lstDatabases.Add(objItem.SubItems[1].Text);
			}
			lstDatabases.Sort();
			return lstDatabases;
		}

		/// <summary>
		/// Returns one column's text for every row of the named result grid, in displayed order.
		/// </summary>
		private static List<string> Names(frmMain frm, string grid, int column)
		{
			List<string> lstNames = new List<string>();
			foreach (DataGridViewRow objRow in clsTestSupport.Field<sbDataGridView>(frm, grid).Rows)
			{
				lstNames.Add(objRow.Cells[column].Value.ToString());
			}
			return lstNames;
		}

		/// <summary>
		/// Only Checked is set. The assertions that follow rely on the form reacting to the change
		/// by refiltering or recolouring its grids.
		/// </summary>
		private static void Check(frmMain frm, string checkBox, bool isChecked)
		{
			clsTestSupport.Field<CheckBox>(frm, checkBox).Checked = isChecked;
		}

		[Fact]
		public void AvailableDatabasesFilterAndMoves()
		{
			frmMain frm = clsTestSupport.StartMain();
			ListView lvwAvailable = clsTestSupport.Field<ListView>(frm, "lvwStructureConfigAvailableDatabases");
			ListView lvwSelected = clsTestSupport.Field<ListView>(frm, "lvwStructureConfigSelectedDatabases");
			TextBox txtFilter = clsTestSupport.Field<TextBox>(frm, "txtStructureConfigAvailableDatabasesFilter");
			// Each entry is a pattern followed by the databases it must leave in the list. The
			// patterns target the name, database and server columns in turn and ignore case, as
			// "_PROD" finding sales_prod shows.
			string[][] filters = {
				new[] { "^sales$", "sales_dev", "sales_prod" },		// name
				new[] { "_PROD", "sales_prod" },					// database
				new[] { "^localhost$", "sales_dev", "sales_prod", "warehouse" } };	// server
			foreach (string[] filter in filters)
			{
				txtFilter.Text = filter[0];
				clsTestSupport.Click(frm, "btnStructureConfigAvailableDatabasesFilterApply_Click");
				// GetRange drops the pattern, leaving the expected names to compare with the
				// sorted list.
				Assert.Equal(new List<string>(filter).GetRange(1, filter.Length - 1), Databases(lvwAvailable));
			}
			using (clsModalWatcher watcher = new clsModalWatcher())
			{
				txtFilter.Text = "(";
				// An unparseable pattern produces exactly one message whose first line repeats the
				// pattern.
				clsTestSupport.Click(frm, "btnStructureConfigAvailableDatabasesFilterApply_Click");
				Assert.StartsWith("Invalid Regular Expression: (\n", Assert.Single(watcher.Messages));
			}
			// Clearing empties the filter box and brings back all three databases.
			clsTestSupport.Click(frm, "btnStructureConfigAvailableDatabasesFilterClear_Click");
			Assert.Equal(string.Empty, txtFilter.Text);
			Assert.Equal(3, lvwAvailable.Items.Count);
			// Reading the groups after several filter passes proves that refiltering does not add
			// duplicate group headings.
			foreach (ListView lvw in new[] { lvwAvailable, lvwSelected })	// -- one heading a name, however often filtered
			{
				List<string> lstGroups = new List<string>();
				foreach (ListViewGroup objGroup in lvw.Groups)
				{
					lstGroups.Add(objGroup.Name);
				}
				Assert.Equal(new List<string> { "Sales", "Warehouse" }, lstGroups);
			}

			// Items 0 and 2 are expected to be sales_dev and warehouse, as the assertion after the
			// move shows. Moved items leave the available list.
			lvwAvailable.Items[0].Selected = true;
			lvwAvailable.Items[2].Selected = true;
			clsTestSupport.Click(frm, "btnStructureConfigSelectDb_Click");
			Assert.Equal(new List<string> { "sales_dev", "warehouse" }, Databases(lvwSelected));
			Assert.Equal(new List<string> { "sales_prod" }, Databases(lvwAvailable));
			// The selected list's order isn't assumed, so the warehouse item is located first. It
			// keeps its group heading in the new list.
			Assert.Equal("Warehouse", lvwSelected.Items[lvwSelected.Items[0].SubItems[1].Text == "warehouse" ? 0 : 1].Group.Name);
			lvwSelected.Items[0].Selected = true;
			clsTestSupport.Click(frm, "btnStructureConfigUnselectDb_Click");
			Assert.Equal(1, lvwSelected.Items.Count);
			// Unselect all returns every database to the available list, restoring its count of 3.
			clsTestSupport.Click(frm, "btnStructureConfigUnselectAllDb_Click");
			Assert.Equal(0, lvwSelected.Items.Count);
			Assert.Equal(3, lvwAvailable.Items.Count);

			using (clsModalWatcher watcher = new clsModalWatcher())
			{
				// Start with nothing selected stops at a single message.
				clsTestSupport.Click(frm, "Handle_btnStart_Click");
				Assert.Equal(new[] { "At least one database must be selected" }, watcher.Messages);
			}
			frm.Close();
		}

		// -- a window showing the results of two databases: t1 differs in a data type, t2 does not, v1 is a view;
		//    an index and a foreign key differ by name, another foreign key is only in one database;
		//    a procedure and a view really differ (x), another view only in letter case (c)
		private static frmMain usrShowResults()
		{
			// Every object is built for two databases: the count is the last constructor argument,
			// and index 0 and 1 address the two databases.
			frmMain frm = clsTestSupport.StartMain();
			clsStructureComparison objComparison = clsTestSupport.Comparison();
			foreach (string strName in new[] { "t1", "t2", "v1" })
			{
				// The first argument marks v1 as a view, so only t1 and t2 count as tables.
				clsTable objTable = new clsTable(strName == "v1", "dbo", strName, 2);
				objTable.IsPresent[0] = objTable.IsPresent[1] = true;
				foreach (string strColumn in new[] { "c1", "c2" })
				{
					clsColumn objColumn = new clsColumn(strColumn, 2);
					for (int i = 0; i < 2; i++)
					{
						// Only c1 of t1 in the second database is bigint. Every other definition
						// is int, giving t1 a single data-type difference.
						objColumn.Definition[i] = objColumn.Datatype[i] = (strName == "t1" && strColumn == "c1" && i == 1) ? "bigint" : "int";
						objColumn.Nullable[i] = "nulls";
						objColumn.Default[i] = "<none>";
						objColumn.Order[i] = strColumn == "c1" ? 1 : 2;
					}
					objTable.Columns.Add(objColumn.Key, objColumn);
				}
				// Called after all columns are added, so each column records in which databases
				// its table exists. The column flags skip databases where the table is absent.
				objTable.SetColumnTablePresent();
				objComparison.Tables.Add(objTable.Key, objTable);
			}
			// Each entry is table, columns, then the name in each database. t1's index differs
			// only by name; t2's matches.
			string[][] indexes = { new[] { "dbo.t1", "+c1", "ix_a", "ix_b" }, new[] { "dbo.t2", "+c1", "ix_t2", "ix_t2" } };
			foreach (string[] index in indexes)
			{
				clsIndex objIndex = new clsIndex(index[0], index[1], 2);
				objIndex.Names[0] = index[2];
				objIndex.Names[1] = index[3];
				objComparison.Indexes.Add(clsIndex.BuildKey(index[0], index[1]), objIndex);
			}
			// The empty name in the second database leaves the t2 foreign key present only in the
			// first.
			string[][] foreignKeys = { new[] { "dbo.t1.c2", "fk_a", "fk_b" }, new[] { "dbo.t2.c2", "fk_t2", "" } };
			foreach (string[] foreignKey in foreignKeys)
			{
				clsForeignKey objForeignKey = new clsForeignKey(foreignKey[0], "dbo.t2.c1", 2);
				objForeignKey.Name[0] = foreignKey[1];
				objForeignKey.Name[1] = foreignKey[2];
				objComparison.ForeignKeys.Add(clsForeignKey.BuildKey(foreignKey[0], "dbo.t2.c1"), objForeignKey);
			}
			clsStoredProcedure objProc = new clsStoredProcedure("dbo.p1", 2);
			objProc.Text[0] = "select 1";
			objProc.Text[1] = "select 2";
			objComparison.StoredProcedures.Add("dbo.p1", objProc);
			clsStoredProcedure objSame = new clsStoredProcedure("dbo.p2", 2);
			objSame.Text[0] = objSame.Text[1] = "select 1";
			objComparison.StoredProcedures.Add("dbo.p2", objSame);
			// v1's text really differs; v2 differs only in letter case.
			string[][] views = { new[] { "dbo.v1", "select a from t1", "select b from t1" }, new[] { "dbo.v2", "select a from t1", "SELECT a FROM t1" } };
			foreach (string[] view in views)
			{
				clsViewDef objView = new clsViewDef(view[0], 2);
				objView.Text[0] = view[1];
				objView.Text[1] = view[2];
				objComparison.ViewDefinitions.Add(view[0], objView);
			}
			// The field is set before usrResultsLoadAll because the loader fills every result grid
			// from this comparison.
			clsTestSupport.SetField(frm, "_objStructureComparison", objComparison);
			clsTestSupport.Call(frm, "usrResultsLoadAll");
			return frm;
		}

		/// <summary>
		/// Each row gives a grid, its name column, filter box, apply and clear handlers, a pattern,
		/// the one name the pattern must leave, and the full row count. Patterns are regular
		/// expressions matched without regard to case, as "T2" finding dbo.t2 shows. "t1$" keeps
		/// only the index on dbo.t1.
		/// </summary>
		[Theory]
		[InlineData("_dgvStructureResultsTables", 2, "txtFilterColumn", "Handle_btnFilterColumn_Click", "Handle_btnFilterColumnClear_Click", "T2", "dbo.t2", 2)]
		[InlineData("_dgvStructureResultsIndexes", 0, "txtFilterIndex", "Handle_btnFilterIndex_Click", "Handle_btnFilterIndexClear_Click", "t1$", "dbo.t1", 2)]
		[InlineData("_dgvStructureResultsForeignKeys", 0, "txtFilterForeignKey", "Handle_btnFilterForeignKey_Click", "Handle_btnFilterForeignKeyClear_Click", "t2", "dbo.t2.c2", 2)]
		[InlineData("_dgvStructureResultsStoredProcedures", 0, "txtFilterStoredProc", "Handle_btnFilterStoredProc_Click", "Handle_btnFilterStoredProcClear_Click", "p1", "dbo.p1", 2)]
		[InlineData("_dgvStructureResultsViewDef", 0, "txtFilterViewDef", "Handle_btnFilterViewDef_Click", "Handle_btnFilterViewDefClear_Click", "v2", "dbo.v2", 2)]
		public void ResultTabNameFilter(string grid, int nameColumn, string textBox, string apply, string clear, string pattern, string match, int all)
		{
			frmMain frm = usrShowResults();
			clsTestSupport.Field<TextBox>(frm, textBox).Text = pattern;
			clsTestSupport.Click(frm, apply);
			Assert.Equal(new List<string> { match }, Names(frm, grid, nameColumn));
			using (clsModalWatcher watcher = new clsModalWatcher())
			{
				clsTestSupport.Field<TextBox>(frm, textBox).Text = "[";
				clsTestSupport.Click(frm, apply);
				// An invalid pattern shows one message, matched word for word, and leaves the
				// previous filter in force.
				Assert.StartsWith("Invalid Reqular Expression Pattern: [\n", Assert.Single(watcher.Messages));
				Assert.Equal(new List<string> { match }, Names(frm, grid, nameColumn));
			}
			clsTestSupport.Click(frm, clear);
			// Clear brings back both rows of the grid.
			Assert.Equal(all, Names(frm, grid, nameColumn).Count);
			frm.Close();
		}

		[Fact]
		public void OnlyImportantDifferencesIncludeTablesAndViewsAndColours()
		{
			frmMain frm = usrShowResults();
			// By default views are left out and every table is listed. t1, with its data-type
			// difference, is drawn red.
			Assert.Equal(new List<string> { "dbo.t1", "dbo.t2" }, Names(frm, "_dgvStructureResultsTables", 2));
			Assert.Equal(Color.Red, clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsTables").Rows[0].DefaultCellStyle.ForeColor);
			Check(frm, "chkColumnsIncludeViews", true);
			Check(frm, "chkColumnsIncludeTables", false);
			// Views and tables are switched separately. With tables off and views on, only v1
			// remains.
			Assert.Equal(new List<string> { "dbo.v1" }, Names(frm, "_dgvStructureResultsTables", 2));
			Check(frm, "chkColumnsIncludeTables", true);
			Check(frm, "chkImportantDiffColumn", true);
			// With only important differences shown, t2, identical in both databases, drops out.
			Assert.Equal(new List<string> { "dbo.t1" }, Names(frm, "_dgvStructureResultsTables", 2));

			// -- the column detail of t1, with its own "only important differences"
			clsTestSupport.Call(frm, "usrResultsLoadTableColumns");
			// Both of t1's columns are listed until the detail grid's own box hides c2, whose
			// definitions match.
			Assert.Equal(new List<string> { "c1", "c2" }, Names(frm, "_dgvStructureResultsTableColumns", 0));
			Check(frm, "chkImportantDiffColumn2", true);
			Assert.Equal(new List<string> { "c1" }, Names(frm, "_dgvStructureResultsTableColumns", 0));

			// With the data-type box off, t1's only difference no longer counts, so no table is
			// important.
			Check(frm, "chkImptDiffColumnDataType", false);
			Assert.Empty(Names(frm, "_dgvStructureResultsTables", 2));
			Check(frm, "chkImportantDiffColumn", false);
			// Colour follows importance under the current boxes: with the filter off t1 is listed
			// again, but blue, since its data-type difference is now unimportant.
			Assert.Equal(Color.Blue, clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsTables").Rows[0].DefaultCellStyle.ForeColor);

			Check(frm, "chkImportantDiffIndex", true);
			// t1's index differs only by name, so it is the one important index until the name box
			// is cleared.
			Assert.Equal(new List<string> { "dbo.t1" }, Names(frm, "_dgvStructureResultsIndexes", 0));
			Check(frm, "chkImptDiffIndexName", false);
			Assert.Empty(Names(frm, "_dgvStructureResultsIndexes", 0));

			Check(frm, "chkImportantDiffForeignKey", true);
			Check(frm, "chkImptDiffForeignKeyName", false);
			// With names not counted, only the foreign key missing from the second database stays
			// important and red. Once the filter is off, the name-only difference on dbo.t1.c2
			// shows blue.
			Assert.Equal(new List<string> { "dbo.t2.c2" }, Names(frm, "_dgvStructureResultsForeignKeys", 0));
			Assert.Equal(Color.Red, clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsForeignKeys").Rows[0].DefaultCellStyle.ForeColor);
			Check(frm, "chkImportantDiffForeignKey", false);
			Assert.Equal(Color.Blue, clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsForeignKeys").Rows[0].DefaultCellStyle.ForeColor);

			// -- text that really differs (x) stays listed and red whatever the boxes say
			Check(frm, "chkImptDiffStoredProcTextCase", false);
			// Case and formatting are both switched off before filtering, yet p1's different text
			// still counts while p2, with equal text, is hidden.
			Check(frm, "chkImptDiffStoredProcTextFormatting", false);
			Check(frm, "chkImportantDiffStoredProc", true);
			Assert.Equal(new List<string> { "dbo.p1" }, Names(frm, "_dgvStructureResultsStoredProcedures", 0));
			Assert.Equal(Color.Red, clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsStoredProcedures").Rows[0].DefaultCellStyle.ForeColor);
			Check(frm, "chkImportantDiffViewDef", true);
			// With the case box still on, v2's case-only difference counts alongside v1's real
			// one.
			Assert.Equal(new List<string> { "dbo.v1", "dbo.v2" }, Names(frm, "_dgvStructureResultsViewDef", 0));
			Check(frm, "chkImptDiffViewDefTextCase", false);
			Assert.Equal(new List<string> { "dbo.v1" }, Names(frm, "_dgvStructureResultsViewDef", 0));
			Check(frm, "chkImportantDiffViewDef", false);
			// Row 1 holds v2, whose case-only difference is unimportant once the case box is off.
			Assert.Equal(Color.Blue, clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsViewDef").Rows[1].DefaultCellStyle.ForeColor);
			frm.Close();
		}

		/// <summary>
		/// Cell 3 of the first row is selected, alone or together with cell 2. Each combination
		/// must stop the compare with that grid's own message.
		/// </summary>
		[Theory]
		[InlineData("_dgvStructureResultsStoredProcedures", "Handle_tsbStoredProcCompare_Click", -1, "You need to select exactly 2 cells for comparision")]
		[InlineData("_dgvStructureResultsViewDef", "Handle_tsbViewDefCompare_Click", -1, "You need to select exactly 2 populated cells for comparision")]
		[InlineData("_dgvStructureResultsViewDef", "Handle_tsbViewDefCompare_Click", 2, "You need to select exactly 2 populated cells for comparision")]
		public void CompareTextNeedsTwoSelectedCells(string grid, string handler, int otherCell, string message)
		{
			frmMain frm = usrShowResults();
			sbDataGridView dgv = clsTestSupport.Field<sbDataGridView>(frm, grid);
			dgv.ClearSelection();
			dgv[3, 0].Selected = true;
			if (otherCell >= 0)
			{
				dgv[otherCell, 0].Selected = true;		// the empty "o" cell
			}
			// The left compare file is deleted first, so its absence afterwards proves the handler
			// stopped before writing it.
			File.Delete(AppSettings.Application_CompareLeftFileName);
			using (clsModalWatcher watcher = new clsModalWatcher())
			{
				// The handler is called directly with a null sender and empty event arguments.
				clsTestSupport.Call(frm, handler, null, EventArgs.Empty);
				Assert.Equal(new[] { message }, watcher.Messages);
			}
			Assert.False(File.Exists(AppSettings.Application_CompareLeftFileName));
			frm.Close();
		}
	}
}
