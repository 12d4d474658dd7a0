/*
 * End-to-end runs of frmMain's analysis, driven through clsTestSupport's reflection helpers, with
 * the result grids then read row by row. One run builds two PostgreSQL databases from SQL_A and
 * SQL_B and checks the flag columns of every result tab. The other points at a database that does
 * not exist and checks the error path.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DaldaTra.DotNet.ApplicationBase.DataGrid;
using Xunit;

namespace dbAnalyst.Tests
{
	// -- "start analysis" on two databases of the SQL Server stand-in, as frmMain joins it
	public class clsComparisonTests
	{
		/// <summary>
		/// First database: customer.name is varchar(50), email is nullable and status defaults to
		/// 0. Legacy, dtotal and ix_customer_email exist only here.
		/// </summary>
		private const string SQL_A = @"
			create domain nvarchar as text;
			create table customer (id int primary key, name varchar(50) not null, email varchar(100), status int default 0);
			create table orders (id int primary key, customer_id int constraint fk_orders_customer_a references customer (id), total numeric(10,2));
			create table legacy (id int, customer_id int constraint fk_legacy_customer references customer (id), note nvarchar);
			create index ix_orders_customer_a on orders (customer_id);
			create index ix_orders_total on orders (total);
			create index ix_customer_email on customer (email desc) include (name);
			create procedure refresh_totals() language sql as $$ UPDATE orders SET total = 0 $$;
			create procedure dtotal() language sql as $$ select 1 $$;
			create view big_orders as select id, total from orders where total > 100;";

		/// <summary>
		/// Second database: name is varchar(80), email is not null, status defaults to 1 and phone
		/// is extra. The orders columns are swapped, its index and foreign key are named
		/// differently, ix_orders_total is unique, the procedure differs only in case and the view
		/// uses another threshold.
		/// </summary>
		private const string SQL_B = @"
			create table customer (id int primary key, name varchar(80) not null, email varchar(100) not null, status int default 1, phone text);
			create table orders (id int primary key, total numeric(10,2), customer_id int constraint fk_orders_customer_b references customer (id));
			create index ix_orders_customer_b on orders (customer_id);
			create unique index ix_orders_total on orders (total);
			create procedure refresh_totals() language sql as $$ update orders set total = 0 $$;
			create view big_orders as select id, total from orders where total > 500;";

		/// <summary>
		/// Replaces frmMain's _connections with the given strings and reloads the list. It then
		/// selects every available database, moves them across and clicks Start, in the order a
		/// user would.
		/// </summary>
		private static frmMain usrStartAnalysis(clsModalWatcher watcher, params string[] connections)
		{
			frmMain frm = clsTestSupport.StartMain();
			List<string> lstConnections = clsTestSupport.Field<List<string>>(frm, "_connections");
			lstConnections.Clear();
			lstConnections.AddRange(connections);
			clsTestSupport.Call(frm, "usrLoadConnectionDisplay");
			foreach (ListViewItem objItem in clsTestSupport.Field<ListView>(frm, "lvwStructureConfigAvailableDatabases").Items)
			{
				objItem.Selected = true;
			}
			clsTestSupport.Click(frm, "btnStructureConfigSelectDb_Click");
			clsTestSupport.Click(frm, "Handle_btnStart_Click");
			return frm;
		}

		// -- the row of the grid that holds all the given values
		private static DataRow Row(frmMain frm, string grid, params string[] values)
		{
			// A row matches when each value equals the whole text of one of its cells, and DBNull
			// reads as empty. Returns the first match, or null.
			foreach (DataRow r in clsTestSupport.Field<sbDataGridView>(frm, grid).DataSource.Rows)
			{
				List<string> lstCells = new List<string>();
				foreach (object objCell in r.ItemArray)
				{
					lstCells.Add(objCell.ToString());
				}
				if (new List<string>(values).TrueForAll(lstCells.Contains))
				{
					return r;
				}
			}
			return null;
		}

		private static string Flags(DataRow r, params string[] columns)
		{
			string strFlags = string.Empty;
			foreach (string strColumn in columns)
			{
				// Empty cells become "-", so each flag keeps its place: "-tndo-" means t, n, d and
				// o are set and p and # are clear.
				strFlags += r[strColumn].ToString() == string.Empty ? "-" : r[strColumn].ToString();
			}
			return strFlags;
		}

		[Fact]
		public void StartAnalysisFillsEveryTabWithTheFlaggedDifferences()
		{
			string a = clsTestSupport.CreateDatabase("dbanalyst_test_a", SQL_A);
			string b = clsTestSupport.CreateDatabase("dbanalyst_test_b", SQL_B);
			using (clsModalWatcher watcher = new clsModalWatcher())
			{
				frmMain frm = usrStartAnalysis(watcher, a, b);
				// A successful run shows no message box.
				Assert.Empty(watcher.Messages);

				// -- tables & views: p, t, n, d, o, #
				Assert.Equal("-tndo-", Flags(Row(frm, "_dgvStructureResultsTables", "public.customer"), "p", "t", "n", "d", "o", "#"));
				// Orders has the same columns in both databases, only in another order.
				Assert.Equal("-----#", Flags(Row(frm, "_dgvStructureResultsTables", "public.orders"), "p", "t", "n", "d", "o", "#"));
				Assert.Equal("p-----", Flags(Row(frm, "_dgvStructureResultsTables", "public.legacy"), "p", "t", "n", "d", "o", "#"));
				// Legacy exists only in the first database: cell 9 reads present and cell 10 is
				// null.
				DataRow rLegacy = Row(frm, "_dgvStructureResultsTables", "public.legacy");
				Assert.Equal("present", rLegacy[9]);
				Assert.Equal(System.DBNull.Value, rLegacy[10]);
				Assert.Equal("nvarchar (-1)", clsTestSupport.Field<clsStructureComparison>(frm, "_objStructureComparison").Tables["T.public.legacy"].Columns["note"].Datatype[0]);

				// -- the column detail of the selected table
				sbDataGridView dgvTables = clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsTables");
				// The first row is public.customer; making it current and loading the detail fills
				// the column grid for that table.
				dgvTables.CurrentCell = dgvTables[2, 0];
				clsTestSupport.Call(frm, "usrResultsLoadTableColumns");
				Assert.Equal("TABLE: public.customer", clsTestSupport.Field<Label>(frm, "lblColumnsDetailHeader").Text);
				DataTable dtColumns = clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsTableColumns").DataSource;
				// Cells 6 and 7 hold each database's description of the column. Name differs only
				// in length, so only t is set.
				Assert.Equal("[#2] varchar (50)--no nulls--", Row(frm, "_dgvStructureResultsTableColumns", "name")[6]);
				Assert.Equal("[#2] varchar (80)--no nulls--", Row(frm, "_dgvStructureResultsTableColumns", "name")[7]);
				Assert.Equal("t----", Flags(Row(frm, "_dgvStructureResultsTableColumns", "name"), "t", "n", "d", "o", "#"));
				Assert.Equal("-n---", Flags(Row(frm, "_dgvStructureResultsTableColumns", "email"), "t", "n", "d", "o", "#"));
				Assert.Equal("--d--", Flags(Row(frm, "_dgvStructureResultsTableColumns", "status"), "t", "n", "d", "o", "#"));
				Assert.Equal("---o-", Flags(Row(frm, "_dgvStructureResultsTableColumns", "phone"), "t", "n", "d", "o", "#"));
				// The union of both tables' columns: id, name, email, status and phone.
				Assert.Equal(5, dtColumns.Rows.Count);

				// -- indexes: n, p, o
				Assert.Equal("n--", Flags(Row(frm, "_dgvStructureResultsIndexes", "public.orders", "+customer_id"), "n", "p", "o"));
				// ix_orders_total is unique only in the second database, which sets p alone.
				Assert.Equal("-p-", Flags(Row(frm, "_dgvStructureResultsIndexes", "public.orders", "+total"), "n", "p", "o"));
				// A descending key column carries a minus, and included columns follow
				// "(included)" on the next line. This index exists only in the first database.
				DataRow rEmail = Row(frm, "_dgvStructureResultsIndexes", "public.customer", "-email\n(included)name");
				Assert.Equal("--o", Flags(rEmail, "n", "p", "o"));
				Assert.Equal("ix_customer_email\nnonclustered", rEmail[5]);
				// The cell for the second database, which lacks the index, is a bare line break.
				Assert.Equal("\n", rEmail[6]);
				// The primary key's index appears under PostgreSQL's own name, with its properties
				// after the line break.
				Assert.Equal("customer_pkey\nnonclustered|unique|primary", Row(frm, "_dgvStructureResultsIndexes", "public.customer", "+id")[5]);

				// -- foreign keys: n, o
				Assert.Equal("n-", Flags(Row(frm, "_dgvStructureResultsForeignKeys", "public.orders.customer_id"), "n", "o"));
				Assert.Equal("public.customer.id", Row(frm, "_dgvStructureResultsForeignKeys", "public.orders.customer_id")[1]);
				Assert.Equal("-o", Flags(Row(frm, "_dgvStructureResultsForeignKeys", "public.legacy.customer_id"), "n", "o"));

				// -- stored procedures differing in letter case only: c; views that really differ: x
				DataRow rProc = Row(frm, "_dgvStructureResultsStoredProcedures", "public.refresh_totals");
				// Refresh_totals differs only in letter case, so c is set and x is not.
				Assert.Equal("c-", Flags(rProc, "x", "o"));
				// Cells 3 and 4 hold each side's text after a version header and a blank line.
				Assert.Equal("version: 1\n\n UPDATE orders SET total = 0", rProc[3]);
				Assert.Equal("version: 2\n\n update orders set total = 0", rProc[4]);
				Assert.Equal("-o", Flags(Row(frm, "_dgvStructureResultsStoredProcedures", "public.dtotal"), "x", "o"));
				DataRow rView = Row(frm, "_dgvStructureResultsViewDef", "public.big_orders");
				// The view bodies differ in their threshold, 100 against 500, so x is set.
				Assert.Equal("x-", Flags(rView, "x", "o"));
				Assert.Contains("100", rView[3].ToString());
				Assert.Contains("500", rView[4].ToString());
				frm.Close();
			}
		}

		[Fact]
		public void DatabaseThatDoesNotExistGivesTheConnectionAndTheServersMessage()
		{
			// The error message starts with the part after "Missing :: ".
			string strMissing = "Missing :: Provider=SQLOLEDB;Data Source=localhost;Initial Catalog=dbanalyst_missing;" + clsTestSupport.LOGIN;
			using (clsModalWatcher watcher = new clsModalWatcher())
			{
				frmMain frm = usrStartAnalysis(watcher, strMissing);
				clsStructureComparison objComparison = clsTestSupport.Field<clsStructureComparison>(frm, "_objStructureComparison");

				Assert.True(objComparison.IsError);
				Assert.StartsWith("Provider=SQLOLEDB;Data Source=localhost;Initial Catalog=dbanalyst_missing", objComparison.ErrorMessage);
				Assert.Contains("database \"dbanalyst_missing\" does not exist", objComparison.ErrorMessage);
				// Exactly one message box appears, and it shows that same error.
				Assert.Equal(new[] { objComparison.ErrorMessage }, watcher.Messages);
				Assert.True(frm.Visible);
				frm.Close();
			}
		}
	}
}
