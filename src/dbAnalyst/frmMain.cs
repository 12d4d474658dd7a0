/*
 * Main window of a database structure comparison tool. Connection lines are read from a text file
 * beside the executable, or from an embedded resource, and shown as "available" items; the user
 * moves some of them into a "selected" list and starts a run. The run builds a
 * clsStructureComparison, passes it to a modal dialog, then projects its tables, indexes, foreign
 * keys, stored procedures and view definitions into DataTables bound to one grid per tab. Each
 * load method applies a regex name filter and the "important differences" checkboxes, and each
 * refresh method colors rows red or blue. _objStructureComparison stays null until the first
 * start, and every load method returns early until it is set. _isLoadingStructure,
 * _lastRowStructure and a short timer together keep the master/detail column view from rebuilding
 * on every cell change.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

using DaldaTra.DotNet.ApplicationBase;
using DaldaTra.DotNet.ApplicationBase.DataGrid;

namespace dbAnalyst
{
	public partial class frmMain : Form
	{
		//
		// -- RESULT COLUMN CONSTANTS
		//
		//
		// -- tables & views
		private const int COL_RESULTS_TB_OBJECT        = 0;
		/// <summary>
		/// These indexes must match the order usrResultsLoadTables adds its columns: hidden object
		/// (0), type, name, then the p/t/n/d/o flags and "#" (3–8). The per-connection columns
		/// follow from COL_RESULTS_TB_MATCH_ORDER + 1 = 9 onward.
		/// </summary>
		private const int COL_RESULTS_TB_TYPE          = 1;
		private const int COL_RESULTS_TB_NAME          = 2;
		private const int COL_RESULTS_TB_MATCH_TABLE   = 3;
		private const int COL_RESULTS_TB_MATCH_DATATYPE= 4;
		private const int COL_RESULTS_TB_MATCH_NULLABLE= 5;
		private const int COL_RESULTS_TB_MATCH_DEFAULT = 6;
		private const int COL_RESULTS_TB_MATCH_ORPHAN  = 7;
		private const int COL_RESULTS_TB_MATCH_ORDER   = 8;
		//
		// -- index columns 
		private const int COL_RESULTS_IX_TABLE         = 0;
		/// <summary>
		/// Index grid layout: table, indexed columns, then the n/p/o flags. Per-connection cells
		/// start at COL_RESULTS_IX_MATCH_ORPHAN + 1 = 5, so the first connection lands in column 5.
		/// </summary>
		private const int COL_RESULTS_IX_COLUMNS       = 1;
		private const int COL_RESULTS_IX_MATCH_NAME    = 2;
		private const int COL_RESULTS_IX_MATCH_PROPERTIES = 3;
		private const int COL_RESULTS_IX_MATCH_ORPHAN  = 4;
		//
		// -- foreign key columns
		private const int COL_RESULTS_FK_CONSTRAINED   = 0;
		/// <summary>
		/// Foreign key grid layout: constrained keys, referenced keys, then the n/o flags.
		/// Per-connection cells start at COL_RESULTS_FK_MATCH_ORPHAN + 1 = 4.
		/// </summary>
		private const int COL_RESULTS_FK_REFERENCED    = 1;
		private const int COL_RESULTS_FK_MATCH_NAME    = 2;
		private const int COL_RESULTS_FK_MATCH_ORPHAN  = 3;
		//
		// -- stored procedure text columns
		private const int COL_RESULTS_SP_NAME            = 0;
		/// <summary>
		/// Stored procedure grid layout: name, then the text flag "x" and orphan flag "o".
		/// Per-connection cells start at column 3.
		/// </summary>
		private const int COL_RESULTS_SP_MATCH_TEXT      = 1;
		private const int COL_RESULTS_SP_MATCH_ORPHAN    = 2;
		/// <summary>
		/// The view definition grid uses the same layout as the stored procedure grid, with
		/// per-connection cells starting at column 3.
		/// </summary>
		private const int COL_RESULTS_VW_NAME            = 0;
		private const int COL_RESULTS_VW_MATCH_TEXT      = 1;
		private const int COL_RESULTS_VW_MATCH_ORPHAN    = 2;
		//
		// -- rowcount comparison columns
		private const int COL_RESULTS_RW_NAME            = 0;
		private const int COL_RESULTS_RW_MATCH_ROWS      = 1;
		private const int COL_RESULTS_RW_MATCH_ORPHAN    = 2;
		//
		// -- objects
		private clsStructureComparison                    _objStructureComparison;
		/// <summary>
		/// Master grid with one row per table or view. Its CurrentCellChanged event, through the
		/// debounce timer, decides which table's columns appear in the detail grid.
		/// </summary>
		private DaldaTra.DotNet.ApplicationBase.DataGrid.sbDataGridView _dgvStructureResultsTables;
		/// <summary>
		/// Detail grid listing the columns of the table selected in the master grid.
		/// usrResultsLoadTableColumns rebuilds it only when the master row changes.
		/// </summary>
		private DaldaTra.DotNet.ApplicationBase.DataGrid.sbDataGridView _dgvStructureResultsTableColumns;
		private DaldaTra.DotNet.ApplicationBase.DataGrid.sbDataGridView _dgvStructureResultsForeignKeys;
		private DaldaTra.DotNet.ApplicationBase.DataGrid.sbDataGridView _dgvStructureResultsIndexes;
		private DaldaTra.DotNet.ApplicationBase.DataGrid.sbDataGridView _dgvStructureResultsStoredProcedures;
		private DaldaTra.DotNet.ApplicationBase.DataGrid.sbDataGridView _dgvStructureResultsViewDef;
		//
		// -- misc.
		private bool                                      _isLoadingStructure;
		/// <summary>
		/// Raw non-comment lines from the connections source, in file order. A line's position in
		/// this list becomes the hidden "#" id of its list item, and the untrimmed line is kept in
		/// the item's Tag for the comparison.
		/// </summary>
		private List<string>                              _connections = new List<string>();
		/// <summary>
		/// One-shot timer that empties the status label. Its tick handler disables it again, so
		/// each arming clears the label only once.
		/// </summary>
		private Timer                                     _tmrClearStatusBar;
		/// <summary>
		/// Master row index whose columns are currently shown in the detail grid. -1 means "none",
		/// which forces the next usrResultsLoadTableColumns call to rebuild even if the current row
		/// index has not changed.
		/// </summary>
		private int                                       _lastRowStructure = -1;
		/// <summary>
		/// Debounce timer for the master grid: each cell change restarts it, and only its tick
		/// loads the detail grid.
		/// </summary>
		private Timer                                     _tmrStructureDetail;
		//
		#region Constructors  (1) 

		public frmMain()
		{
			// Must run first: every following statement touches controls that InitializeComponent
			// creates.
			this.InitializeComponent();
			//
			this.Text = AppMain.AppTitle;

			//
			// -- used to clear status bar after period of time
			// 
			_tmrClearStatusBar = new Timer();
			// The 3000 ms interval is only the initial value; the two-argument usrSetStatus
			// overwrites Interval before each arming.
			_tmrClearStatusBar.Enabled  = false;
			_tmrClearStatusBar.Interval = 3000;
			_tmrClearStatusBar.Tick += new System.EventHandler(Handle_tmrClearStatusBar_Tick);

			//
			// -- timers
			_tmrStructureDetail = new System.Windows.Forms.Timer();
			// 300 ms delay. Holding an arrow key in the master grid keeps restarting this
			// countdown, so the detail grid is built once, for the row where movement stops,
			// instead of once per row passed.
			_tmrStructureDetail.Enabled  = false;
			_tmrStructureDetail.Interval = 300;
			_tmrStructureDetail.Tick    += new System.EventHandler(Handle_tmrStructureDetail_Tick);
			//
			// -- surpress the ID column
			//
			lvwStructureConfigAvailableDatabases.Columns[0].Width = 0;
			// A zero width hides the "#" column. The id it holds, the two-digit position in
			// _connections, still drives the ascending sort of both list views.
			lvwStructureConfigSelectedDatabases.Columns[0].Width  = 0;
			//
			// -- table column detail header
			//
			lblColumnsDetailHeader.Text = string.Empty;

			//
			// -- initialize structure result grids
			//
			_dgvStructureResultsTables = new sbDataGridView();
			// Applies the shared read-only, cell-select, fill-docked, wrapping style before the
			// grid is placed in its container.
			this.usrInitializeDataGridView(_dgvStructureResultsTables);
			// Only the master grid listens for cell changes; the other grids react solely to their
			// Sorted events.
			_dgvStructureResultsTables.CurrentCellChanged += new System.EventHandler(Handle_dgvStructureResultsMaster_CurrentCellChanged);
			_dgvStructureResultsTables.Sorted += new System.EventHandler(Handle_dgvStructureResultsTables_Sorted);
			pnlColumnsMaster.Controls.Add(_dgvStructureResultsTables);
			// With Dock Fill, the control at the front of the z-order is docked last. Bringing the
			// grid to the front makes it take the space left below the top-docked header panel
			// instead of sliding under it.
			_dgvStructureResultsTables.BringToFront();
			//
			_dgvStructureResultsTableColumns = new sbDataGridView();
			this.usrInitializeDataGridView(_dgvStructureResultsTableColumns);
			_dgvStructureResultsTableColumns.Sorted += new System.EventHandler(Handle_dgvStructureResultsTableColumns_Sorted);
			pnlColumnsDetail.Controls.Add(_dgvStructureResultsTableColumns);
			_dgvStructureResultsTableColumns.BringToFront();
			//
			_dgvStructureResultsForeignKeys = new sbDataGridView();
			this.usrInitializeDataGridView(_dgvStructureResultsForeignKeys);
			_dgvStructureResultsForeignKeys.Sorted += new System.EventHandler(Handle_dgvStructureResultsForeignKeys_Sorted);
			tpgForeignKeys.Controls.Add(_dgvStructureResultsForeignKeys);
			_dgvStructureResultsForeignKeys.BringToFront();
			//
			_dgvStructureResultsIndexes = new sbDataGridView();
			this.usrInitializeDataGridView(_dgvStructureResultsIndexes);
			// Row resizing is re-enabled because index cells hold two lines, the name and the
			// properties, joined by a newline.
			_dgvStructureResultsIndexes.AllowUserToResizeRows = true;
			_dgvStructureResultsIndexes.Sorted += new System.EventHandler(Handle_dgvStructureResultsIndexes_Sorted);
			tpgIndexes.Controls.Add(_dgvStructureResultsIndexes);
			_dgvStructureResultsIndexes.BringToFront();
			//
			_dgvStructureResultsStoredProcedures = new sbDataGridView();
			this.usrInitializeDataGridView(_dgvStructureResultsStoredProcedures);
			// Definition cells hold multi-line SQL text, so users may stretch rows to read them.
			_dgvStructureResultsStoredProcedures.AllowUserToResizeRows  = true;
			_dgvStructureResultsStoredProcedures.Sorted += new System.EventHandler(Handle_dgvStructureResultsStoredProcedures_Sorted);
			tpgStoredProcDefinitions.Controls.Add(_dgvStructureResultsStoredProcedures);
			_dgvStructureResultsStoredProcedures.BringToFront();
			//
			_dgvStructureResultsViewDef = new sbDataGridView();
			this.usrInitializeDataGridView(_dgvStructureResultsViewDef);
			_dgvStructureResultsViewDef.AllowUserToResizeRows   = true;
			_dgvStructureResultsViewDef.Sorted += new System.EventHandler(Handle_dgvStructureResultsViewDef_Sorted);
			tpgViewDefinitions.Controls.Add(_dgvStructureResultsViewDef);

			_dgvStructureResultsViewDef.BringToFront();
		}
		#endregion Constructors 

		#region Event Handlers (35) 
		/// <summary>
		/// Validates the table/view name filter before reloading. Blank or whitespace-only input
		/// empties the box, which turns filtering off. Anything else is compiled once, only to test
		/// it: an invalid pattern such as "abc(" makes the Regex constructor throw, and the handler
		/// shows the message and returns without reloading.
		/// </summary>
		private void Handle_btnFilterColumn_Click(object sender, EventArgs e)
		{
			string strPattern = this.txtFilterColumn.Text.Trim();
			if (strPattern.Length == 0)
			{
				this.txtFilterColumn.Clear();
			}
			else
			{
				try
				{
					// The instance is discarded; only a constructor exception matters here.
					// usrResultsLoadTables builds the same Regex again without a try.
					new Regex(strPattern, RegexOptions.IgnoreCase);
				}
				catch (Exception insException)
				{
					AppUtility.AppMessageBoxError(string.Format("Invalid Reqular Expression Pattern: {0}\n\n{1}", strPattern, insException.Message));
					return;
				}
			}
			usrResultsLoadTables();
		}

		/// <summary>
		/// Clearing the box before reloading makes usrResultsLoadTables see an empty pattern and
		/// skip name filtering.
		/// </summary>
		private void Handle_btnFilterColumnClear_Click(object sender, EventArgs e)
		{
			this.txtFilterColumn.Clear();
			this.usrResultsLoadTables();
		}

		/// <summary>
		/// Same validate-then-reload sequence as the table/view filter; the foreign key load
		/// matches the pattern against ConstrainedKeys.
		/// </summary>
		private void Handle_btnFilterForeignKey_Click(object sender, EventArgs e)
		{
			string strPattern = this.txtFilterForeignKey.Text.Trim();
			if (strPattern.Length == 0)
			{
				this.txtFilterForeignKey.Clear();
			}
			else
			{
				try
				{
					new Regex(strPattern, RegexOptions.IgnoreCase);
				}
				catch (Exception insException)
				{
					AppUtility.AppMessageBoxError(string.Format("Invalid Reqular Expression Pattern: {0}\n\n{1}", strPattern, insException.Message));
					return;
				}
			}
			usrResultsLoadForeignKeys();
		}

		private void Handle_btnFilterForeignKeyClear_Click(object sender, EventArgs e)
		{
			this.txtFilterForeignKey.Clear();
			this.usrResultsLoadForeignKeys();
		}

		/// <summary>
		/// Same validate-then-reload sequence; the index load matches the pattern against the
		/// index's table text only.
		/// </summary>
		private void Handle_btnFilterIndex_Click(object sender, EventArgs e)
		{

			string strPattern = this.txtFilterIndex.Text.Trim();
			if (strPattern.Length == 0)
			{
				this.txtFilterIndex.Clear();
			}
			else
			{
				try
				{
					new Regex(strPattern, RegexOptions.IgnoreCase);
				}
				catch (Exception insException)
				{
					AppUtility.AppMessageBoxError(string.Format("Invalid Reqular Expression Pattern: {0}\n\n{1}", strPattern, insException.Message));
					return;
				}
			}
			usrResultsLoadIndexes();
		}

		private void Handle_btnFilterIndexClear_Click(object sender, EventArgs e)
		{
			this.txtFilterIndex.Clear();
			this.usrResultsLoadIndexes();
		}

		/// <summary>
		/// Same validate-then-reload sequence; the stored procedure load matches the pattern
		/// against the procedure name.
		/// </summary>
		private void Handle_btnFilterStoredProc_Click(object sender, EventArgs e)
		{
			string strPattern = this.txtFilterStoredProc.Text.Trim();
			if (strPattern.Length == 0)
			{
				this.txtFilterStoredProc.Clear();
			}
			else
			{
				try
				{
					new Regex(strPattern, RegexOptions.IgnoreCase);
				}
				catch (Exception insException)
				{
					AppUtility.AppMessageBoxError(string.Format("Invalid Reqular Expression Pattern: {0}\n\n{1}", strPattern, insException.Message));
					return;
				}
			}
			usrResultsLoadStoredProcedures();
		}

		private void Handle_btnFilterStoredProcClear_Click(object sender, EventArgs e)
		{
			this.txtFilterStoredProc.Clear();
			this.usrResultsLoadStoredProcedures();
		}

		/// <summary>
		/// Same validate-then-reload sequence; the view definition load matches the pattern against
		/// the view name.
		/// </summary>
		private void Handle_btnFilterViewDef_Click(object sender, EventArgs e)
		{
			string strPattern = this.txtFilterViewDef.Text.Trim();
			if (strPattern.Length == 0)
			{
				this.txtFilterViewDef.Clear();
			}
			else
			{
				try
				{
					new Regex(strPattern, RegexOptions.IgnoreCase);
				}
				catch (Exception insException)
				{
					AppUtility.AppMessageBoxError(string.Format("Invalid Reqular Expression Pattern: {0}\n\n{1}", strPattern, insException.Message));
					return;
				}
			}
			usrResultsLoadViewDefinitions();
		}

		private void Handle_btnFilterViewDefClear_Click(object sender, EventArgs e)
		{
			this.txtFilterViewDef.Clear();
			this.usrResultsLoadViewDefinitions();
		}

		private void Handle_btnStart_Click(object sender, EventArgs e)
		{
			this.usrStructureCompareStart();
		}

		/// <summary>
		/// The detail checkbox keeps the same master row selected, so _lastRowStructure is reset
		/// first. Without the reset, usrResultsLoadTableColumns would see an unchanged row index
		/// and skip the rebuild.
		/// </summary>
		private void Handle_chkImportantDiffColumn2_CheckedChanged(object sender, EventArgs e)
		{
			this._lastRowStructure = -1;
			this.usrResultsLoadTableColumns();
		}

		/// <summary>
		/// Row colors live on each DataGridViewRow's DefaultCellStyle, so after a sort the refresh
		/// method resizes the grid and reapplies the colors.
		/// </summary>
		private void Handle_dgvStructureResultsForeignKeys_Sorted(object sender, EventArgs e)
		{
			this.usrResultsRefreshForeignKeys();
		}

		private void Handle_dgvStructureResultsIndexes_Sorted(object sender, EventArgs e)
		{
			this.usrResultsRefreshIndexes();
		}

		private void Handle_dgvStructureResultsMaster_CurrentCellChanged(object sender, EventArgs e)
		{
			//
			// -- Ignore changing the current cell during load. The overhead is 
			//    incredible, disabling multiple events while loading the previous
			//    structure to prevent having it fire over and over.
			//
			if (this._isLoadingStructure)
			{
				return;
			}
			// With no bound data or no rows, there is no table whose columns could be shown, so
			// the timer is not started.
			if (this._dgvStructureResultsTables.DataSource == null)
			{
				return;
			}
			if (this._dgvStructureResultsTables.Rows.Count == 0)
			{
				return;
			}
			//
			this._tmrStructureDetail.Enabled = false;
			this._tmrStructureDetail.Enabled = true;
		}

		private void Handle_dgvStructureResultsStoredProcedures_Sorted(object sender, EventArgs e)
		{
			this.usrResultsRefreshStoredProcedures();
		}

		private void Handle_dgvStructureResultsTables_Sorted(object sender, EventArgs e)
		{
			this.usrResultsRefreshTables();
		}

		private void Handle_dgvStructureResultsTableColumns_Sorted(object sender, EventArgs e)
		{
			this.usrResultsRefreshTableColumns();
		}

		private void Handle_dgvStructureResultsViewDef_Sorted(object sender, EventArgs e)
		{
			this.usrResultsRefreshViewDef();
		}

		/// <summary>
		/// AppSettings is initialized before connections are read; the compare handlers later read
		/// its file name settings.
		/// </summary>
		private void Handle_frmMain_Load(object sender, EventArgs e)
		{
			AppSettings.Initialize();
			this.usrStructureCompareInitializeConnections();
		}

		/// <summary>
		/// Keeps the available-databases panel at half the form width. For example, a form 1009
		/// pixels wide gives a left panel of 504 pixels; the selected list fills the rest beside
		/// the center buttons.
		/// </summary>
		private void Handle_frmMain_Resize(object sender, EventArgs e)
		{
			this.pnlStructureConfigureDbsLeft.Width = this.Width / 2;
		}

		private void Handle_frmMain_Shown(object sender, EventArgs e)
		{
			//
			// -- we want the dock to be visible by default so that the user
			//    is aware it exists and may be used
			//
			tbrResultsStoredProc.Visible = true;
			tbrResultsViewDef.Visible    = true;
		}

		private void Handle_ResultsLoadForeignKeys(object sender, EventArgs e)
		{
			this.usrResultsLoadForeignKeys();
		}

		private void Handle_ResultsLoadIndexes(object sender, EventArgs e)
		{
			this.usrResultsLoadIndexes();
		}

		private void Handle_ResultsLoadStoredProcedures(object sender, EventArgs e)
		{
			this.usrResultsLoadStoredProcedures();
		}

		private void Handle_ResultsLoadTables(object sender, EventArgs e)
		{
			this.usrResultsLoadTables();
		}

		private void Handle_ResultsLoadViewDefinitions(object sender, EventArgs e)
		{
			this.usrResultsLoadViewDefinitions();
		}

		private void tsmiFileExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Shared by both stored procedure toolbar buttons; sender tells them apart. The handler
		/// needs a bound grid with rows and exactly two selected cells, and orders the two cells by
		/// column so the leftmost connection's text goes to the left file.
		/// </summary>
		private void Handle_tsbStoredProcCompare_Click(object sender, EventArgs e)
		{
			if (_dgvStructureResultsStoredProcedures.DataSource == null)
			{
				return;
			}
			if (_dgvStructureResultsStoredProcedures.Rows.Count == 0)
			{
				return;
			}
			// SelectedCells may include the name or flag columns too. Only the count is checked
			// here, so any two cells pass this test.
			if (_dgvStructureResultsStoredProcedures.SelectedCells == null || _dgvStructureResultsStoredProcedures.SelectedCells.Count != 2)
			{
				AppUtility.AppMessageBoxInfo("You need to select exactly 2 cells for comparision");
				return;
			}
			//
			// -- figure out selected cell order (left to right)
			int intSelectedCell1;
			int intSelectedCell2;
			// SelectedCells order follows selection, not screen position. Example: picking column
			// 5 and then column 3 can give SelectedCells[0] at column 5, so cell 1 becomes index 1
			// (column 3) and cell 2 becomes index 0 (column 5).
			if (_dgvStructureResultsStoredProcedures.SelectedCells[0].ColumnIndex < _dgvStructureResultsStoredProcedures.SelectedCells[1].ColumnIndex)
			{
				intSelectedCell1 = 0;
				intSelectedCell2 = 1;
			}
			else
			{
				intSelectedCell1 = 1;
				intSelectedCell2 = 0;
			}
			//
			// -- write output files
			//
			this.usrWriteFile(AppSettings.Application_CompareLeftFileName,  _dgvStructureResultsStoredProcedures, intSelectedCell1, sender == tsbStoredProcCompare2);
			this.usrWriteFile(AppSettings.Application_CompareRightFileName, _dgvStructureResultsStoredProcedures, intSelectedCell2, sender == tsbStoredProcCompare2);
			//
			// -- compare result files
			//
			AppUtility.CompareTextFiles(AppSettings.Application_CompareLeftFileName,AppSettings.Application_CompareRightFileName);
		}

		/// <summary>
		/// Same flow as the stored procedure compare, plus a check that both selected cells hold
		/// text.
		/// </summary>
		private void Handle_tsbViewDefCompare_Click(object sender, EventArgs e)
		{
			if (_dgvStructureResultsViewDef.DataSource == null)
			{
				return;
			}
			if (_dgvStructureResultsViewDef.Rows.Count == 0)
			{
				return;
			}
			if (_dgvStructureResultsViewDef.SelectedCells == null || _dgvStructureResultsViewDef.SelectedCells.Count != 2)
			{
				AppUtility.AppMessageBoxInfo("You need to select exactly 2 populated cells for comparision");
				return;
			}
			//
			// -- ignore empty cells
			//
			if (_dgvStructureResultsViewDef.SelectedCells[0].Value.ToString() == string.Empty ||
				_dgvStructureResultsViewDef.SelectedCells[1].Value.ToString() == string.Empty)
			{
				AppUtility.AppMessageBoxInfo("You need to select exactly 2 populated cells for comparision");
				return;
			}
			//
			// -- figure out selected cell order (left to right)
			int intSelectedCell1;
			int intSelectedCell2;
			if (_dgvStructureResultsViewDef.SelectedCells[0].ColumnIndex < _dgvStructureResultsViewDef.SelectedCells[1].ColumnIndex)
			{
				intSelectedCell1 = 0;
				intSelectedCell2 = 1;
			}
			else
			{
				intSelectedCell1 = 1;
				intSelectedCell2 = 0;
			}
			//
			// -- write output files
			//
			this.usrWriteFile(AppSettings.Application_CompareLeftFileName, _dgvStructureResultsViewDef, intSelectedCell1, sender == tsbViewDefCompare2);
			this.usrWriteFile(AppSettings.Application_CompareRightFileName, _dgvStructureResultsViewDef, intSelectedCell2, sender == tsbViewDefCompare2);
			//
			// -- compare result files
			//
			AppUtility.CompareTextFiles(AppSettings.Application_CompareLeftFileName,AppSettings.Application_CompareRightFileName);
		}

		/// <summary>
		/// usrLoadConnectionDisplay clears both list views before refilling the available list, so
		/// applying a filter also empties the current selection.
		/// </summary>
		private void btnStructureConfigAvailableDatabasesFilterApply_Click(object sender, EventArgs e)
		{
			this.usrLoadConnectionDisplay();
		}

		private void btnStructureConfigAvailableDatabasesFilterClear_Click(object sender, EventArgs e)
		{
			this.txtStructureConfigAvailableDatabasesFilter.Clear();
			this.usrLoadConnectionDisplay();
		}

		/// <summary>
		/// Walks backwards so that RemoveAt does not shift the indexes of items not yet visited.
		/// Each selected item keeps its server group in the selected list; both lists hold the same
		/// group objects because usrLoadConnectionDisplay adds every group to both.
		/// </summary>
		private void btnStructureConfigSelectDb_Click(object sender, EventArgs e)
		{
			for (int intInx = this.lvwStructureConfigAvailableDatabases.Items.Count - 1; intInx >= 0; intInx--)
			{
				ListViewItem objItem = this.lvwStructureConfigAvailableDatabases.Items[intInx];
				if (objItem.Selected)
				{
					// The group is read before removal and assigned again after the move, so the
					// item appears under the same group heading in the other list.
					ListViewGroup objGroup = objItem.Group;
					this.lvwStructureConfigAvailableDatabases.Items.RemoveAt(intInx);
					// The selected list sorts ascending by item text, the hidden two-digit id.
					// Items added in reverse still display in id order, e.g. "03" above "12".
					this.lvwStructureConfigSelectedDatabases.Items.Add(objItem);
					objItem.Group = objGroup;
				}
			}
			this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
			this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
		}

		/// <summary>
		/// Moves every item back to the available list, walking backwards for the same index-shift
		/// reason as the select handler; Selected is not checked.
		/// </summary>
		private void btnStructureConfigUnselectAllDb_Click(object sender, EventArgs e)
		{
			for (int intInx = this.lvwStructureConfigSelectedDatabases.Items.Count - 1; intInx >= 0; intInx--)
			{
				ListViewItem objItem = this.lvwStructureConfigSelectedDatabases.Items[intInx];
				ListViewGroup objGroup = objItem.Group;
				this.lvwStructureConfigSelectedDatabases.Items.RemoveAt(intInx);
				objItem.Group = objGroup;
				this.lvwStructureConfigAvailableDatabases.Items.Add(objItem);
			}
			this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
			this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
		}

		/// <summary>
		/// Reverse of the select handler: only selected items move back to the available list,
		/// keeping their group.
		/// </summary>
		private void btnStructureConfigUnselectDb_Click(object sender, EventArgs e)
		{
			for (int intInx = this.lvwStructureConfigSelectedDatabases.Items.Count - 1; intInx >= 0; intInx--)
			{
				ListViewItem objItem = this.lvwStructureConfigSelectedDatabases.Items[intInx];
				if (objItem.Selected)
				{
					ListViewGroup objGroup = objItem.Group;
					this.lvwStructureConfigSelectedDatabases.Items.RemoveAt(intInx);
					objItem.Group = objGroup;
					this.lvwStructureConfigAvailableDatabases.Items.Add(objItem);
				}
			}
			this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
			this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
		}

		/// <summary>
		/// Double-click shortcut for moving one database to the selected list. HitTest at the mouse
		/// position returns no item for a click on empty space or a group header, and the handler
		/// then does nothing.
		/// </summary>
		private void lvwStructureConfigAvailableDatabases_MouseDoubleClick(object sender, MouseEventArgs e)
		{
				ListViewHitTestInfo objHitTestInfo = this.lvwStructureConfigAvailableDatabases.HitTest(e.X, e.Y);
				if (objHitTestInfo == null)
				{
					return;
				}
				if (objHitTestInfo.Item == null)
				{
					return;
				}
				ListViewGroup objGroup = objHitTestInfo.Item.Group;
				this.lvwStructureConfigAvailableDatabases.Items.Remove(objHitTestInfo.Item);
				objHitTestInfo.Item.Group = objGroup;
				this.lvwStructureConfigSelectedDatabases.Items.Add(objHitTestInfo.Item);
				this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
				this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
		}

		/// <summary>
		/// Mirror of the available-list double-click: moves the clicked item back to the available
		/// list and keeps its group.
		/// </summary>
		private void lvwStructureConfigSelectedDatabases_MouseDoubleClick(object sender, MouseEventArgs e)
		{
				ListViewHitTestInfo objHitTestInfo = this.lvwStructureConfigSelectedDatabases.HitTest(e.X, e.Y);
				if (objHitTestInfo == null)
				{
					return;
				}
				if (objHitTestInfo.Item == null)
				{
					return;
				}
				ListViewGroup objGroup = objHitTestInfo.Item.Group;
				this.lvwStructureConfigSelectedDatabases.Items.Remove(objHitTestInfo.Item);
				objHitTestInfo.Item.Group = objGroup;
				this.lvwStructureConfigAvailableDatabases.Items.Add(objHitTestInfo.Item);
				this.lvwStructureConfigAvailableDatabases.SelectedItems.Clear();
				this.lvwStructureConfigSelectedDatabases.SelectedItems.Clear();
		}

		/// <summary>
		/// The using block disposes the modal About form once ShowDialog returns.
		/// </summary>
		private void Handle_tsmiHelpAbout_Click(object sender, EventArgs e)
		{
			using (frmAbout objAbout = new frmAbout())
			{
				objAbout.ShowDialog(this);
			}
		}

		private void Handle_tsmiHelpHelp_Click(object sender, EventArgs e)
		{
			//
			// -- help file is in the same directory as the executable
			//
			FileInfo insFileInfo = new FileInfo(new FileInfo(Application.ExecutablePath).Directory.FullName + @"\dbAnalyst.pdf");
			//
			if (!insFileInfo.Exists)
			{
				AppUtility.AppMessageBoxInfo("dbAnalyst Help File Does Not Exist.\n\n" + insFileInfo.FullName);
				return;
			}
			Process proHelp                          = new Process();
			proHelp.StartInfo.UseShellExecute        = true;
			proHelp.StartInfo.WindowStyle            = ProcessWindowStyle.Normal;
			proHelp.StartInfo.FileName               = insFileInfo.FullName;
			proHelp.Start();
			proHelp.Dispose();
		}

		private void Handle_tsmiToolsOptions_Click(object sender, EventArgs e)
		{
			this.usrShowToolsOptionsDialog();
		}

		#endregion Event Handlers 
		//
		#region Methods       (22) 

		private void Handle_tmrClearStatusBar_Tick(object sender, System.EventArgs e)
		{
			// Disabled first so the timer behaves as one-shot: the label is cleared once per
			// arming.
			this._tmrClearStatusBar.Enabled = false;
			this.usrClearStatus();
		}

		/// <summary>
		/// DoEvents lets the status strip repaint immediately even when a long operation follows on
		/// the UI thread.
		/// </summary>
		private void usrClearStatus()
		{
			this.tsslStatus.Text = string.Empty;
			Application.DoEvents();
		}

		/// <summary>
		/// Rebuilds the available list from _connections and empties the selected list. Groups are
		/// recreated per distinct label. When the filter box is not blank, an invalid regex shows
		/// an error and leaves both lists empty.
		/// </summary>
		private void usrLoadConnectionDisplay()
		{
			//
			// -- clear list views
			this.lvwStructureConfigAvailableDatabases.Items.Clear();
			// The selected list is emptied too, because each group object built below is shared by
			// both views and the old groups are discarded.
			this.lvwStructureConfigSelectedDatabases.Items.Clear();
			this.lvwStructureConfigAvailableDatabases.Groups.Clear();
			this.lvwStructureConfigSelectedDatabases.Groups.Clear();
			//
			// -- used to filter
			Regex insFilter = null;
			//
			string strFilter = this.txtStructureConfigAvailableDatabasesFilter.Text.Trim();
			bool   isFilter  = strFilter.Length > 0;
			if (isFilter)
			{
				try
				{
					insFilter = new Regex(strFilter, RegexOptions.IgnoreCase);
				}
				catch (Exception insException)
				{
					AppUtility.AppMessageBoxError(string.Format("Invalid Regular Expression: {0}\n{1}", strFilter, insException.Message));
					return;
				}
			}
			//
			// -- used to create groups by server name
			//
			Dictionary<string, ListViewGroup> dicGroups = new Dictionary<string, ListViewGroup>();
			// intInx is the position in _connections, not in the displayed list, so filtered lists
			// show gaps in the hidden ids and the id still maps back to the source line.
			for (int intInx = 0; intInx < this._connections.Count; intInx++)
			{
				// Every line must contain "::". With IndexOf returning -1, Substring(0, -1)
				// throws. The text before "::" is the group label.
				string strItemLine = this._connections[intInx];
				string strItem          = string.Empty;
				string strDatabase      = string.Empty;
				string strServer        = string.Empty;
				//
				// -- parse out line elements
				//
				strItem = strItemLine.Substring(0,strItemLine.IndexOf("::")).Trim();
				//
				foreach(string element in strItemLine.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries))
				{
					if (element.Trim().ToLower().StartsWith("initial catalog"))
					{
						strDatabase = element.Substring(element.IndexOf('=')+1).Trim();
					}
					if (element.Trim().ToLower().StartsWith("data source"))
					{
						strServer   = element.Substring(element.IndexOf('=')+1).Trim();
					}
				}
				//
				// -- filter logic
				//
				bool isDisplay = true;
				if (isFilter)
				{
					// An item is shown when the pattern matches any one of the label, the database
					// or the server.
					isDisplay = (insFilter.Match(strItem).Success || insFilter.Match(strDatabase).Success || insFilter.Match(strServer).Success);
				}
				//
				if (isDisplay)
				{
					// One ListViewGroup per distinct label, keyed by label text, added to both
					// list views so moved items can keep it.
					if (!dicGroups.ContainsKey(strItem))
					{
						dicGroups.Add(strItem, new ListViewGroup(strItem, strItem));
						this.lvwStructureConfigAvailableDatabases.Groups.Add(dicGroups[strItem]);
						this.lvwStructureConfigSelectedDatabases.Groups.Add(dicGroups[strItem]);
					}
					// Item text is the source index formatted "00", e.g. 7 gives "07"; this is the
					// hidden id column. The database and server become sub-items 1 and 2, which
					// usrStructureCompareStart reads back.
					ListViewItem objItem =  this.lvwStructureConfigAvailableDatabases.Items.Add(new ListViewItem(intInx.ToString("00"),dicGroups[strItem]));
					objItem.SubItems.Add(strDatabase);
					objItem.SubItems.Add(strServer);
					// The untrimmed source line travels with the item; usrStructureCompareStart
					// passes Tag.ToString() to clsConnection.
					objItem.Tag = strItemLine;
				}
			}
		}

		/// <summary>
		/// Common setup for every result grid: no user edits, additions, deletions or column
		/// reordering, cell-level selection for the two-cell compare, fill docking, and wrapped
		/// top-left text so multi-line cells show every line.
		/// </summary>
		private void usrInitializeDataGridView(sbDataGridView dgv)
		{
			dgv.AllowUserToOrderColumns = false;
			dgv.AllowUserToAddRows = false;
			dgv.AllowUserToDeleteRows = false;
			dgv.AllowUserToResizeRows = false;
			dgv.ReadOnly = true;
			dgv.SelectionMode = DataGridViewSelectionMode.CellSelect;
			dgv.Dock = DockStyle.Fill;
			// The row header width follows the header height plus 3 pixels, keeping the row header
			// roughly square.
			dgv.RowHeadersWidth = dgv.ColumnHeadersHeight + 3;
			dgv.TabStop = false;
			dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
			dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			dgv.BorderStyle = BorderStyle.None;
		}

		/// <summary>
		/// Each load method sets tabMain.SelectedTab to its own page, so the call order decides the
		/// final tab: tables run last, and the "tables &amp; views" page ends up showing.
		/// </summary>
		private void usrResultsLoadAll()
		{
			this.usrResultsLoadIndexes();
			this.usrResultsLoadForeignKeys();
			this.usrResultsLoadStoredProcedures();
			this.usrResultsLoadViewDefinitions();
			this.usrResultsLoadTables();
		}

		//
		#region Load Result Datasets (6) 

		private void usrResultsLoadForeignKeys()
		{
			// _objStructureComparison is null until a comparison starts, so checkbox changes made
			// before that do nothing.
			if (this._objStructureComparison == null)
			{
				return;
			}
			// Unbound before the new table is built, so the grid does not keep showing stale rows
			// while rows are added.
			this._dgvStructureResultsForeignKeys.DataSource = null;
			//
			// -- setup result column headings
			//
			DataTable dtbResults = new DataTable();
			// Column order must match the COL_RESULTS_FK_* constants, because rows are filled by
			// index.
			dtbResults.Columns.Add("constrained", System.Type.GetType("System.String"));
			dtbResults.Columns.Add("referenced",  System.Type.GetType("System.String"));
			dtbResults.Columns.Add("n",           System.Type.GetType("System.String"));
			dtbResults.Columns.Add("o",           System.Type.GetType("System.String"));
			//
			for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
			{
				// One extra column per connection, in Connections order, headed by the
				// connection's Name.
				dtbResults.Columns.Add(this._objStructureComparison.Connections[intDb].Name);
			}
			//
			// -- used to filter
			string strPattern = txtFilterForeignKey.Text.Trim();
			bool   isFilter   = (strPattern.Length > 0);
			Regex  insFilter  = null;
			if (isFilter)
			{
				insFilter = new Regex(strPattern, RegexOptions.IgnoreCase);
			}
			//
			foreach (clsForeignKey objForeignKey in this._objStructureComparison.ForeignKeys.Values)
			{
				//
				// -- apply filter
				//
				if (isFilter && !insFilter.Match(objForeignKey.ConstrainedKeys).Success)
				{
					// Only the constrained-key text is tested against the filter; referenced keys
					// are not matched.
					continue;
				}
				//
				// -- apply importance
				//
				if (chkImportantDiffForeignKey.Checked && !objForeignKey.IsImportantDifference(chkImptDiffForeignKeyName.Checked,
				                                                                               chkImptDiffForeignKeyOrphan.Checked))
				{
					// With "only important differences" on, the row is kept only if the object
					// reports an important difference for the name/orphan kinds currently checked;
					// with it off, every row passes.
					continue;
				}
				//
				// -- need to add row for gui
				//
				DataRow dwRow = dtbResults.NewRow();
				//
				dwRow[COL_RESULTS_FK_CONSTRAINED]     = objForeignKey.ConstrainedKeys;
				dwRow[COL_RESULTS_FK_REFERENCED]      = objForeignKey.ReferencedKeys;
				dwRow[COL_RESULTS_FK_MATCH_NAME]      = objForeignKey.AnyMismatchName;
				dwRow[COL_RESULTS_FK_MATCH_ORPHAN]    = objForeignKey.AnyOrphan;
				for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
				{
					// Per-connection cell index is 3 + 1 + intDb, so the second connection (intDb
					// 1) fills column 5 with that database's key name.
					dwRow[COL_RESULTS_FK_MATCH_ORPHAN + 1 + intDb] = objForeignKey.Name[intDb];
				}
				//
				// -- add row
				//
				dtbResults.Rows.Add(dwRow);
			}
			//
			// -- bind result
			//
			this.tabMain.SelectedTab                         = this.tpgForeignKeys;
			// The tab is selected before binding, so after usrResultsLoadAll the last-loaded tab
			// is the one left showing.
			this._dgvStructureResultsForeignKeys.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this._dgvStructureResultsForeignKeys.DataSource    = dtbResults;
			// Sizing and coloring run after binding, because they walk the grid's bound Rows and
			// Columns.
			this.usrResultsRefreshForeignKeys();
		}

		/// <summary>
		/// Builds the index results grid: one row per index object. Row filtering matches the table
		/// text against the index filter, the importance filter uses the name, properties and
		/// orphan checkboxes, and each per-connection cell shows name and properties.
		/// </summary>
		private void usrResultsLoadIndexes()
		{
			if (this._objStructureComparison == null)
			{
				return;
			}
			this._dgvStructureResultsIndexes.DataSource = null;
			//
			// -- setup result column headings
			//
			DataTable dtbResults = new DataTable();
			dtbResults.Columns.Add("table",        System.Type.GetType("System.String"));
			// The embedded newline gives a two-line header; AutoResizeColumnHeadersHeight in the
			// refresh makes room for it.
			dtbResults.Columns.Add("indexed\ncolumns",      System.Type.GetType("System.String"));
			dtbResults.Columns.Add("n",            System.Type.GetType("System.String"));
			dtbResults.Columns.Add("p",            System.Type.GetType("System.String"));
			dtbResults.Columns.Add("o",            System.Type.GetType("System.String"));
			//
			for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
			{
				dtbResults.Columns.Add(this._objStructureComparison.Connections[intDb].Name);
			}
			//
			// -- used to filter
			string strPattern = txtFilterIndex.Text.Trim();
			bool   isFilter   = (strPattern.Length > 0);
			Regex  insFilter  = null;
			if (isFilter)
			{
				insFilter = new Regex(strPattern, RegexOptions.IgnoreCase);
			}
			//
			foreach (clsIndex objIndex in this._objStructureComparison.Indexes.Values)
			{
				//
				// -- apply filter
				//
				if (isFilter && !insFilter.Match(objIndex.Table).Success)
				{
					continue;
				}
				//
				// -- apply importance
				//
				if (chkImportantDiffIndex.Checked && !objIndex.IsImportantDifference(chkImptDiffIndexName.Checked,
				                                                                     chkImptDiffIndexProperty.Checked,
				                                                                     chkImptDiffIndexOrphan.Checked))
				{
					continue;
				}
				//
				// -- need to add row for gui
				//
				DataRow dwRow = dtbResults.NewRow();
				//
				dwRow[COL_RESULTS_IX_TABLE]      = objIndex.Table;
				dwRow[COL_RESULTS_IX_COLUMNS]    = objIndex.Columns;
				dwRow[COL_RESULTS_IX_MATCH_NAME] = objIndex.AnyMismatchName;
				dwRow[COL_RESULTS_IX_MATCH_PROPERTIES] = objIndex.AnyMismatchProperties;
				dwRow[COL_RESULTS_IX_MATCH_ORPHAN] = objIndex.AnyOrphan;
				for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
				{
					// Each per-connection cell is "name\nproperties", e.g. two wrapped lines; the
					// index refresh auto-sizes rows so both lines stay visible.
					dwRow[COL_RESULTS_IX_MATCH_ORPHAN + 1 + intDb] = string.Format("{0}\n{1}",objIndex.Names[intDb],objIndex.Properties[intDb]);
				}
				//
				// -- add row
				//
				dtbResults.Rows.Add(dwRow);
			}
			//
			// -- bind result
			//
			this.tabMain.SelectedTab                       = this.tpgIndexes;
			this._dgvStructureResultsIndexes.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this._dgvStructureResultsIndexes.DataSource    = dtbResults;
			this.usrResultsRefreshIndexes();
		}

		/// <summary>
		/// Builds the stored procedure grid. Alongside each connection's text it labels identical
		/// definitions with the same version number, so matching copies can be spotted without
		/// reading the SQL.
		/// </summary>
		private void usrResultsLoadStoredProcedures()
		{
			if (this._objStructureComparison == null)
			{
				return;
			}
			this._dgvStructureResultsStoredProcedures.DataSource = null;
			//
			// -- setup result column headings
			//
			DataTable dtbResults = new DataTable();
			dtbResults.Columns.Add("name",   System.Type.GetType("System.String"));
			dtbResults.Columns.Add("x",      System.Type.GetType("System.String"));
			dtbResults.Columns.Add("o",      System.Type.GetType("System.String"));
			//
			for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
			{
				dtbResults.Columns.Add(this._objStructureComparison.Connections[intDb].Name);
			}
			//
			// -- used to filter
			string strPattern = txtFilterStoredProc.Text.Trim();
			bool   isFilter   = (strPattern.Length > 0);
			Regex  insFilter  = null;
			if (isFilter)
			{
				insFilter = new Regex(strPattern, RegexOptions.IgnoreCase);
			}
			//
			foreach (clsStoredProcedure objProc in this._objStructureComparison.StoredProcedures.Values)
			{
				//
				// -- apply filter
				//
				if (isFilter && !insFilter.Match(objProc.Name).Success)
				{
					continue;
				}
				//
				// -- apply importance
				//
				if (chkImportantDiffStoredProc.Checked && !objProc.IsImportantDifference(chkImptDiffStoredProcTextCase    .Checked, 
				                                                                         chkImptDiffStoredProcTextFormatting.Checked, 
				                                                                         chkImptDiffStoredProcOrphan        .Checked))
				{
					continue;
				}
				//
				// -- need to add row for gui
				//
				DataRow dwRow = dtbResults.NewRow();
				//
				dwRow[COL_RESULTS_SP_NAME]       = objProc.Name;
				dwRow[COL_RESULTS_SP_MATCH_TEXT] = objProc.AnyMismatchText;
				dwRow[COL_RESULTS_SP_MATCH_ORPHAN]      = objProc.AnyOrphan;
				// The hash list is per row, so version numbers restart at 1 for every procedure
				// and count distinct texts in connection order.
				List<string> lstUniqueMd5 = new List<string>();
				for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
				{
					// Trim makes leading and trailing whitespace irrelevant to versioning. Blank
					// text leaves the cell DBNull, so it shows empty and gets no version.
					string strText = objProc.Text[intDb].Trim();
					if (strText.Length > 0)
					{
						// The Base64 MD5 of the text's bytes in Encoding.Default serves as the
						// identity key; texts differing by a single inner character get different
						// keys.
						string strTextMd5=  Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(strText)));
						if (!lstUniqueMd5.Contains(strTextMd5))
						{
							lstUniqueMd5.Add(strTextMd5);
						}
						// Finds the hash's position, which always exists because it was added just
						// above. Example: texts A, B, A, blank across four connections give
						// versions 1, 2, 1 and an empty cell.
						int intVersion = 0;
						for (; intVersion < lstUniqueMd5.Count; intVersion++)
						{
							if (lstUniqueMd5[intVersion] == strTextMd5)
							{
								break;
							}
						}
						// Everything before the first '\n' is the version label; usrWriteFile
						// writes that line separately from the SQL text after it.
						dwRow[COL_RESULTS_SP_MATCH_ORPHAN + 1 + intDb] = string.Format("version: {0}\n\n {1}",intVersion+1,strText);
					}
				}
				//
				// -- add row
				//
				dtbResults.Rows.Add(dwRow);
			}
			//
			// -- bind result
			//
			this.tabMain.SelectedTab                       = this.tpgStoredProcDefinitions;
			this._dgvStructureResultsStoredProcedures.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this._dgvStructureResultsStoredProcedures.DataSource    = dtbResults;
			this.usrResultsRefreshStoredProcedures();
		}

		/// <summary>
		/// Fills the detail grid for the master row holding the current cell, rebuilding only when
		/// that row index differs from _lastRowStructure.
		/// </summary>
		private void usrResultsLoadTableColumns()
		{
			if (this._objStructureComparison == null)
			{
				return;
			}
			// CurrentCell is null when the master grid is empty or unbound, leaving nothing to
			// show.
			if (this._dgvStructureResultsTables.CurrentCell == null)
			{
				return;
			}
			if (this._dgvStructureResultsTables.CurrentCell.RowIndex != this._lastRowStructure)
			{
				this._lastRowStructure = this._dgvStructureResultsTables.CurrentCell.RowIndex;
				this._dgvStructureResultsTableColumns.DataSource = null;
				//
				clsTable objTable = (clsTable) this._dgvStructureResultsTables.CurrentRow.Cells[COL_RESULTS_TB_OBJECT].Value;
				// The clsTable comes from the hidden System.Object column of the master row, e.g.
				// a header of "TABLE: dbo.Orders".
				lblColumnsDetailHeader.Text = string.Format("{0}: {1}.{2}",objTable.IsView ? "VIEW" : "TABLE",objTable.Schema,objTable.Name);
				//
				// -- setup result column headings
				//
				DataTable dtbResults = new DataTable();
				// Flag columns t/n/d/o occupy 1–4 and "#" 5; per-connection definitions start at
				// column 6. The fill code below uses these literal indexes.
				dtbResults.Columns.Add("column", System.Type.GetType("System.String"));
				dtbResults.Columns.Add("t",      System.Type.GetType("System.String"));
				dtbResults.Columns.Add("n",      System.Type.GetType("System.String"));
				dtbResults.Columns.Add("d",      System.Type.GetType("System.String"));
				dtbResults.Columns.Add("o",      System.Type.GetType("System.String"));
				//
				// -- force order last
				//
				dtbResults.Columns.Add("#", System.Type.GetType("System.String"));
				//
				for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
				{
					dtbResults.Columns.Add(this._objStructureComparison.Connections[intDb].Name);
				}
				//
				// -- add result rows
				//
				foreach (clsColumn objColumn in objTable.Columns.Values)
				{
					// The detail view has its own "only important" checkbox but shares the
					// datatype, nullable, default, orphan and order checkboxes with the master
					// grid.
					if (chkImportantDiffColumn2.Checked && 
					    !objColumn.IsImportantDifference(chkImptDiffColumnDataType.Checked,
					                                     chkImptDiffColumnNullable.Checked,
					                                     chkImptDiffColumnDefault.Checked,
					                                     chkImptDiffColumnOrphan.Checked,
					                                     chkImptDiffColumnColOrder.Checked)
					   )
					{
						continue;
					}
					//
					// -- need to add row for gui
					//
					DataRow dwRow = dtbResults.NewRow();
					//
					dwRow[0]   = objColumn.Name;
					// Literal indexes 0–5 must stay in step with the column additions above.
					dwRow[1]   = objColumn.MatchAnyMismatchDatatype;
					dwRow[2]   = objColumn.MatchAnyMismatchNullable;
					dwRow[3]   = objColumn.MatchAnyMismatchDefault;
					dwRow[4]   = objColumn.MatchAnyOrphan;
					dwRow[5]   = objColumn.MatchAnyMisalign;
					for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
					{
						// An empty definition leaves that connection's cell DBNull, so it shows
						// blank.
						if (!objColumn.Definition[intDb].Equals(string.Empty))
						{
							// The order is zero-padded to as many digits as the table's column
							// count has. Example: 12 columns give format "00", so order 3 prints
							// as "[#03] " followed by the definition.
							dwRow[6 + intDb]   = string.Format("[#{0}] {1}",objColumn.Order[intDb].ToString(new string('0',objTable.Columns.Count.ToString().Length)),objColumn.Definition[intDb]);
						}
					}
					//
					// -- add row
					//
					dtbResults.Rows.Add(dwRow);
				}
				this._dgvStructureResultsTableColumns.SelectionMode = DataGridViewSelectionMode.CellSelect;
				this._dgvStructureResultsTableColumns.DataSource    = dtbResults;
				// The flag widths are set after auto sizing; if set before, the auto-size calls
				// would replace them.
				this._dgvStructureResultsTableColumns.AutoSizeCols(50);
				this._dgvStructureResultsTableColumns.AutoResizeColumnHeadersHeight();
				_dgvStructureResultsTableColumns.Columns[1].Width = 18;
				_dgvStructureResultsTableColumns.Columns[2].Width = 18;
				_dgvStructureResultsTableColumns.Columns[3].Width = 18;
				_dgvStructureResultsTableColumns.Columns[4].Width = 18;
				_dgvStructureResultsTableColumns.Columns[5].Width = 18;
				this.usrResultsRefreshTableColumns();
			}
		}

		/// <summary>
		/// Rebuilds the master tables/views grid from the comparison, applying the
		/// include-tables/views checkboxes, the regex filter on FullName and the importance
		/// checkboxes. It then recolors the grid and reloads the detail grid.
		/// </summary>
		private void usrResultsLoadTables()
		{
			if (this._objStructureComparison == null)
			{
				return;
			}
			//
			// -- rebind child grids
			//
			this._isLoadingStructure = true;
			// Clearing DataSource can raise CurrentCellChanged; the _isLoadingStructure flag,
			// raised just above, makes that handler return. -1 forces the detail grid to rebuild
			// afterwards.
			this._lastRowStructure = -1;
			this._dgvStructureResultsTables.DataSource       = null;
			this._dgvStructureResultsTableColumns.DataSource = null;
			lblColumnsDetailHeader.Text = string.Empty;
			this._isLoadingStructure = false;
			//
			// -- setup result column headings
			//
			DataTable dtbResults = new DataTable();
			// Typed System.Object so the row can carry the clsTable instance itself;
			// usrResultsLoadTableColumns reads it back from there.
			dtbResults.Columns.Add("object", System.Type.GetType("System.Object"));
			dtbResults.Columns.Add("type", System.Type.GetType("System.String"));
			dtbResults.Columns.Add("name", System.Type.GetType("System.String"));
			dtbResults.Columns.Add("p",    System.Type.GetType("System.String"));
			dtbResults.Columns.Add("t",    System.Type.GetType("System.String"));
			dtbResults.Columns.Add("n",    System.Type.GetType("System.String"));
			dtbResults.Columns.Add("d",    System.Type.GetType("System.String"));
			dtbResults.Columns.Add("o",    System.Type.GetType("System.String"));
			//
			// -- force order last
			//
			dtbResults.Columns.Add("#", System.Type.GetType("System.String"));
			//
			for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
			{
				// Per-connection columns follow "#", starting at column 9.
				dtbResults.Columns.Add(this._objStructureComparison.Connections[intDb].Name);
			}
			//
			// -- used to filter
			string strPattern = txtFilterColumn.Text.Trim();
			bool   isFilter   = (strPattern.Length > 0);
			bool   isValidRow;
			Regex  insFilter  = null;
			if (isFilter)
			{
				insFilter = new Regex(strPattern, RegexOptions.IgnoreCase);
			}
			//
			foreach (clsTable objTable in this._objStructureComparison.Tables.Values)
			{
				//
				// -- apply filters
				//
				isValidRow = true;
				// Views and tables are excluded by their own include checkbox; with both unchecked
				// the grid binds with no rows.
				if (objTable.IsView && !chkColumnsIncludeViews.Checked)
				{
					isValidRow = false;
				}
				else if (!objTable.IsView && !chkColumnsIncludeTables.Checked)
				{
					isValidRow = false;
				}
				if (isValidRow && isFilter && !insFilter.Match(objTable.FullName).Success)
				{
					isValidRow = false;
				}
				//
				if (isValidRow)
				{
					// Uses the master "only important" checkbox together with the table-orphan and
					// the five column-kind checkboxes.
					if (chkImportantDiffColumn.Checked && 
					    !objTable.IsImportantDifference(chkImptDiffTableOrphan.Checked,
					                                    chkImptDiffColumnDataType.Checked,
					                                    chkImptDiffColumnNullable.Checked,
					                                    chkImptDiffColumnDefault.Checked,
					                                    chkImptDiffColumnOrphan.Checked,
					                                    chkImptDiffColumnColOrder.Checked)
					   )
					{
						continue;
					}
					//
					// -- need to add row for gui
					//
					DataRow dwRow = dtbResults.NewRow();
					//
					dwRow[COL_RESULTS_TB_OBJECT]         = objTable;
					dwRow[COL_RESULTS_TB_TYPE]           = objTable.IsView ? "View" : "Table";
					dwRow[COL_RESULTS_TB_NAME]           = objTable.FullName;
					dwRow[COL_RESULTS_TB_MATCH_TABLE]    = objTable.AnyOrphanTable;
					dwRow[COL_RESULTS_TB_MATCH_DATATYPE] = objTable.MatchAnyMismatchDatatype;
					dwRow[COL_RESULTS_TB_MATCH_NULLABLE] = objTable.MatchAnyMismatchNullable;
					dwRow[COL_RESULTS_TB_MATCH_DEFAULT]  = objTable.MatchAnyMismatchDefault;
					dwRow[COL_RESULTS_TB_MATCH_ORPHAN]   = objTable.MatchAnyOrphan;
					dwRow[COL_RESULTS_TB_MATCH_ORDER]    = objTable.MatchAnyMisalign;
					for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
					{
						if (objTable.IsPresent[intDb])
						{
							// The cell reads "present" only where the table exists in that
							// connection; elsewhere it stays DBNull and shows blank.
							dwRow[COL_RESULTS_TB_MATCH_ORDER + 1 + intDb] = "present";
						}
					}
					//
					// -- add row
					//
					dtbResults.Rows.Add(dwRow);
				}
			}
			//
			// -- bind result
			//
			this.tabMain.SelectedTab                   = this.tpgColumns;
			// Binding the new DataSource sets a current cell, and the guard keeps that change from
			// starting the detail timer; the detail grid is loaded directly below instead.
			this._isLoadingStructure                   = true;
			this._dgvStructureResultsTables.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this._dgvStructureResultsTables.DataSource    = dtbResults;
			this._isLoadingStructure                   = false;
			this._dgvStructureResultsTables.AutoSizeCols(50);
			this._dgvStructureResultsTables.AutoResizeColumnHeadersHeight();
			// The "p" column is hidden, but usrResultsRefreshTables still reads it when coloring
			// rows.
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_TABLE].Visible = false;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_DATATYPE].Width = 18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_NULLABLE].Width = 18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_DEFAULT].Width = 18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_ORPHAN].Width = 18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_MATCH_ORDER].Width = 18;
			_dgvStructureResultsTables.Columns[COL_RESULTS_TB_OBJECT].Visible = false;
			foreach (DataGridViewColumn col in this._dgvStructureResultsTables.Columns)
			{
				// With every column NotSortable, clicking a header does not sort the master grid.
				col.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			this.usrResultsRefreshTables();
			// _lastRowStructure was reset to -1 earlier, so this builds the detail for whichever
			// row binding made current.
			this.usrResultsLoadTableColumns();
		}

		/// <summary>
		/// Builds the view definition grid with the same per-row version numbering as the stored
		/// procedure grid. Here the label reads "version N" with no colon, and it is matched
		/// against the view name filter.
		/// </summary>
		private void usrResultsLoadViewDefinitions()
		{
			if (this._objStructureComparison == null)
			{
				return;
			}
			this._dgvStructureResultsViewDef.DataSource = null;
			//
			// -- setup result column headings
			//
			DataTable dtbResults = new DataTable();
			dtbResults.Columns.Add("name",   System.Type.GetType("System.String"));
			dtbResults.Columns.Add("x",      System.Type.GetType("System.String"));
			dtbResults.Columns.Add("o",      System.Type.GetType("System.String"));
			//
			for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
			{
				dtbResults.Columns.Add(this._objStructureComparison.Connections[intDb].Name);
			}
			//
			// -- used to filter
			string strPattern = txtFilterViewDef.Text.Trim();
			bool   isFilter   = (strPattern.Length > 0);
			Regex  insFilter  = null;
			if (isFilter)
			{
				insFilter = new Regex(strPattern, RegexOptions.IgnoreCase);
			}
			//
			foreach (clsViewDef objViewDef in this._objStructureComparison.ViewDefinitions.Values)
			{
				//
				// -- apply filter
				//
				if (isFilter && !insFilter.Match(objViewDef.Name).Success)
				{
					continue;
				}
				//
				// -- apply importance
				//
				if (chkImportantDiffViewDef.Checked && !objViewDef.IsImportantDifference(chkImptDiffViewDefTextCase    .Checked, 
				                                                                         chkImptDiffViewDefTextFormatting.Checked, 
				                                                                         chkImptDiffViewDefOrphan        .Checked))
				{
					continue;
				}
				//
				// -- need to add row for gui
				//
				DataRow dwRow = dtbResults.NewRow();
				//
				dwRow[COL_RESULTS_VW_NAME]       = objViewDef.Name;
				dwRow[COL_RESULTS_VW_MATCH_TEXT] = objViewDef.AnyMismatchText;
				dwRow[COL_RESULTS_VW_MATCH_ORPHAN]      = objViewDef.AnyOrphan;
				List<string> lstUniqueMd5 = new List<string>();
				for (int intDb = 0; intDb < this._objStructureComparison.Connections.Count; intDb++)
				{
					string strText = objViewDef.Text[intDb].Trim();
					if (strText.Length > 0)
					{
						string strTextMd5 = Convert.ToBase64String(new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(strText)));
						if (!lstUniqueMd5.Contains(strTextMd5))
						{
							lstUniqueMd5.Add(strTextMd5);
						}
						int intVersion = 0;
						for (; intVersion < lstUniqueMd5.Count; intVersion++)
						{
							if (lstUniqueMd5[intVersion] == strTextMd5)
							{
								break;
							}
						}
						dwRow[COL_RESULTS_VW_MATCH_ORPHAN + 1 + intDb] = string.Format("version {0}\n\n{1}",intVersion+1,strText);
					}
				}
				//
				// -- add row
				//
				dtbResults.Rows.Add(dwRow);
			}
			//
			// -- bind result
			//
			this.tabMain.SelectedTab                       = this.tpgViewDefinitions;
			this._dgvStructureResultsViewDef.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this._dgvStructureResultsViewDef.DataSource    = dtbResults;
			this.usrResultsRefreshViewDef();
		}

		#endregion Reload Result Datasets 
		//
		#region Refresh Layout        (5) 

		private void usrResultsRefreshForeignKeys()
		{
			// Columns are auto-sized to all cells first, and the flag columns then set to 18
			// pixels, so the flags stay narrow regardless of content.
			this._dgvStructureResultsForeignKeys.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
			this._dgvStructureResultsForeignKeys.AutoResizeColumnHeadersHeight();
			_dgvStructureResultsForeignKeys.Columns[COL_RESULTS_FK_MATCH_NAME].Width   = 18;
			_dgvStructureResultsForeignKeys.Columns[COL_RESULTS_FK_MATCH_ORPHAN].Width = 18;
			//
			// -- colorize according to gui
			//
			foreach (DataGridViewRow objRow in this._dgvStructureResultsForeignKeys.Rows)
			{
				// && binds tighter than ||, so each clause reads "flag set and its kind checked".
				// A row turns red when any set flag is of a checked kind, and blue when every set
				// flag is of an unchecked kind. Example: name flag set, name unchecked, orphan
				// blank gives blue; rows with no flags keep the default color.
				if (!objRow.Cells[COL_RESULTS_FK_MATCH_NAME].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffForeignKeyName.Checked ||
				    !objRow.Cells[COL_RESULTS_FK_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffForeignKeyOrphan.Checked)
				{
					objRow.DefaultCellStyle.ForeColor = Color.Red;
				}
				else if (!objRow.Cells[COL_RESULTS_FK_MATCH_NAME].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffForeignKeyName.Checked ||
				         !objRow.Cells[COL_RESULTS_FK_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffForeignKeyOrphan.Checked)
				{
					objRow.DefaultCellStyle.ForeColor = Color.Blue;
				}
			}
		}

		private void usrResultsRefreshIndexes()
		{
			// Rows are auto-sized as well, because index cells wrap onto two lines.
			this._dgvStructureResultsIndexes.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
			this._dgvStructureResultsIndexes.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
			this._dgvStructureResultsIndexes.AutoResizeColumnHeadersHeight();
			_dgvStructureResultsIndexes.Columns[COL_RESULTS_IX_MATCH_NAME].Width       = 18;
			_dgvStructureResultsIndexes.Columns[COL_RESULTS_IX_MATCH_PROPERTIES].Width = 18;
			_dgvStructureResultsIndexes.Columns[COL_RESULTS_IX_MATCH_ORPHAN].Width     = 18;
			//
			// -- colorize according to gui
			//
			foreach (DataGridViewRow objRow in this._dgvStructureResultsIndexes.Rows)
			{
				// Same red/blue rule as foreign keys, over the name, properties and orphan flags.
				if (!objRow.Cells[COL_RESULTS_IX_MATCH_NAME].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffIndexName.Checked ||
				    !objRow.Cells[COL_RESULTS_IX_MATCH_PROPERTIES].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffIndexProperty.Checked ||
				    !objRow.Cells[COL_RESULTS_IX_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffIndexOrphan.Checked)
				{
					objRow.DefaultCellStyle.ForeColor = Color.Red;
				}
				else if (!objRow.Cells[COL_RESULTS_IX_MATCH_NAME].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffIndexName.Checked ||
				         !objRow.Cells[COL_RESULTS_IX_MATCH_PROPERTIES].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffIndexProperty.Checked ||
				         !objRow.Cells[COL_RESULTS_IX_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffIndexOrphan.Checked)
				{
					objRow.DefaultCellStyle.ForeColor = Color.Blue;
				}
			}
		}

		private void usrResultsRefreshStoredProcedures()
		{
			this._dgvStructureResultsStoredProcedures.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
			this._dgvStructureResultsStoredProcedures.AutoResizeColumnHeadersHeight();
			//
			_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_TEXT].Width   = 20;
			// The text and orphan flags get 20-pixel centered columns after the all-cells auto
			// sizing.
			_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_ORPHAN].Width = 20;
			//
			_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_TEXT].DefaultCellStyle.Alignment   = DataGridViewContentAlignment.TopCenter;
			_dgvStructureResultsStoredProcedures.Columns[COL_RESULTS_SP_MATCH_ORPHAN].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
			//			
			for (int intInx = COL_RESULTS_SP_MATCH_ORPHAN+1; intInx < this._dgvStructureResultsStoredProcedures.ColumnCount; intInx++)
			{
				// Overrides the all-cells auto sizing, which would otherwise stretch each
				// definition column to the width of its longest SQL line.
				_dgvStructureResultsStoredProcedures.Columns[intInx].Width = 150;
			}
			//
			// -- colorize according to gui
			//
			foreach (DataGridViewRow objRow in this._dgvStructureResultsStoredProcedures.Rows)
			{
				// "x" in the text flag is red regardless of checkboxes. "c" (case) and "~"
				// (formatting) are red when their checkbox is checked and blue when not. Any
				// orphan flag is red or blue by the same checked/unchecked rule.
				if (objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "x" ||
				   (objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "c" && chkImptDiffStoredProcTextCase.Checked) ||
				   (objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "~" && chkImptDiffStoredProcTextFormatting.Checked) ||
				   (!objRow.Cells[COL_RESULTS_SP_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffStoredProcOrphan.Checked))
				{
					objRow.DefaultCellStyle.ForeColor = Color.Red;
				}
				else if (objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "c" ||
				         objRow.Cells[COL_RESULTS_SP_MATCH_TEXT].Value.ToString().Trim() == "~" ||
				         !objRow.Cells[COL_RESULTS_SP_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty))
				{
					objRow.DefaultCellStyle.ForeColor = Color.Blue;
				}
			}
		}

		/// <summary>
		/// Colors detail rows with the same red/blue rule, using literal flag columns 1–5. Values
		/// are not trimmed here, unlike the other refresh methods.
		/// </summary>
		private void usrResultsRefreshTableColumns()
		{
			//
			// -- colorize according to gui
			//
			foreach (DataGridViewRow objRow in this._dgvStructureResultsTableColumns.Rows)
			{
				if (!objRow.Cells[1].Value.ToString().Equals(string.Empty) && chkImptDiffColumnDataType.Checked ||
				    !objRow.Cells[2].Value.ToString().Equals(string.Empty) && chkImptDiffColumnNullable.Checked ||
				    !objRow.Cells[3].Value.ToString().Equals(string.Empty) && chkImptDiffColumnDefault.Checked ||
				    !objRow.Cells[4].Value.ToString().Equals(string.Empty) && chkImptDiffColumnOrphan.Checked ||
				    !objRow.Cells[5].Value.ToString().Equals(string.Empty) && chkImptDiffColumnColOrder.Checked)
				{
					objRow.DefaultCellStyle.ForeColor = Color.Red;
				}
				else if (!objRow.Cells[1].Value.ToString().Equals(string.Empty) && !chkImptDiffColumnDataType.Checked ||
				    !objRow.Cells[2].Value.ToString().Equals(string.Empty) && !chkImptDiffColumnNullable.Checked ||
				    !objRow.Cells[3].Value.ToString().Equals(string.Empty) && !chkImptDiffColumnDefault.Checked ||
				    !objRow.Cells[4].Value.ToString().Equals(string.Empty) && !chkImptDiffColumnOrphan.Checked ||
				    !objRow.Cells[5].Value.ToString().Equals(string.Empty) && !chkImptDiffColumnColOrder.Checked)
				{
					objRow.DefaultCellStyle.ForeColor = Color.Blue;
				}
			}
		}
	
		/// <summary>
		/// Same red/blue rule over the six master flags, including the hidden "p" table-orphan flag
		/// tied to chkImptDiffTableOrphan.
		/// </summary>
		private void usrResultsRefreshTables()
		{
			//
			// -- colorize according to gui
			//
			foreach (DataGridViewRow objRow in this._dgvStructureResultsTables.Rows)
			{
				if (!objRow.Cells[COL_RESULTS_TB_MATCH_TABLE].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffTableOrphan.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_DATATYPE].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffColumnDataType.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_NULLABLE].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffColumnNullable.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_DEFAULT].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffColumnDefault.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffColumnOrphan.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_ORDER].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffColumnColOrder.Checked)
				{
					objRow.DefaultCellStyle.ForeColor = Color.Red;
				}
				else if (!objRow.Cells[COL_RESULTS_TB_MATCH_TABLE].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffTableOrphan.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_DATATYPE].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffColumnDataType.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_NULLABLE].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffColumnNullable.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_DEFAULT].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffColumnDefault.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffColumnOrphan.Checked ||
				    !objRow.Cells[COL_RESULTS_TB_MATCH_ORDER].Value.ToString().Trim().Equals(string.Empty) && !chkImptDiffColumnColOrder.Checked)
				{
					objRow.DefaultCellStyle.ForeColor = Color.Blue;
				}
			}
		}

		private void usrResultsRefreshViewDef()
		{
			// Same sizing, alignment and coloring sequence as the stored procedure refresh, using
			// the view checkboxes.
			this._dgvStructureResultsViewDef.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
			this._dgvStructureResultsViewDef.AutoResizeColumnHeadersHeight();
			//
			_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_TEXT].Width   = 20;
			_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_ORPHAN].Width = 20;
			//
			_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_TEXT].DefaultCellStyle.Alignment   = DataGridViewContentAlignment.TopCenter;
			_dgvStructureResultsViewDef.Columns[COL_RESULTS_VW_MATCH_ORPHAN].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
			//
			for (int intInx = COL_RESULTS_VW_MATCH_ORPHAN+1; intInx < this._dgvStructureResultsViewDef.ColumnCount; intInx++)
			{
				_dgvStructureResultsViewDef.Columns[intInx].Width = 150;
			}
			//
			// -- colorize according to gui
			//
			foreach (DataGridViewRow objRow in this._dgvStructureResultsViewDef.Rows)
			{
				if (objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "x" ||
				   (objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "c" && chkImptDiffViewDefTextCase.Checked) ||
				   (objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "~" && chkImptDiffViewDefTextFormatting.Checked) ||
				   (!objRow.Cells[COL_RESULTS_VW_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty) && chkImptDiffViewDefOrphan.Checked))
				{
					objRow.DefaultCellStyle.ForeColor = Color.Red;
				}
				else if (objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "c" ||
				         objRow.Cells[COL_RESULTS_VW_MATCH_TEXT].Value.ToString().Trim() == "~" ||
				         !objRow.Cells[COL_RESULTS_VW_MATCH_ORPHAN].Value.ToString().Trim().Equals(string.Empty))
				{
					objRow.DefaultCellStyle.ForeColor = Color.Blue;
				}
			}
		}

		#endregion Refresh Layout 

		private void usrSetStatus(string message)
		{
			this.tsslStatus.Text = string.Format("{0} ...",message);
			Application.DoEvents();
		}

		private void usrSetStatus(string message,int displayPeriodMS)
		{
			this.tsslStatus.Text = string.Format("{0} ...",message);
			this._tmrClearStatusBar.Interval = displayPeriodMS;
			this._tmrClearStatusBar.Enabled  = true;
			Application.DoEvents();
		}

		/// <summary>
		/// The using block disposes the modal options form once ShowDialog returns.
		/// </summary>
		public void usrShowToolsOptionsDialog()
		{
			using (frmOptions objOptions = new frmOptions())
			{
				objOptions.ShowDialog(this);
			}
		}

		/// <summary>
		/// Fills _connections once at form load, then shows the list. A connections.txt beside the
		/// executable takes precedence; the embedded resource is read only when that file is
		/// missing.
		/// </summary>
		private void usrStructureCompareInitializeConnections()
		{
			//
			// -- custom connection file in the same directory as the executable
			//
			FileInfo insAssemblyInfo = new FileInfo(Application.ExecutablePath);
			string strConnectionsFile      = string.Format(@"{0}\connections.txt",insAssemblyInfo.DirectoryName);
			if (File.Exists(strConnectionsFile))
			{
				using (StreamReader objReader = new StreamReader(strConnectionsFile))
				{
					string strLine;
					while ((strLine = objReader.ReadLine()) != null)
					{
						// Blank lines and lines starting with "--" after trimming are skipped.
						// Kept lines are stored untrimmed, so the "::" parse and the Tag see the
						// original text.
						if (strLine.Trim().Length > 0 && !strLine.Trim().StartsWith("--"))
						{
							_connections.Add(strLine);
						}
					}			
				}
			}
			else
			{
				//
				// -- embedded resource file
				//
				Assembly insAssembly = Assembly.GetExecutingAssembly();
				//
				using(Stream stmOutput = insAssembly.GetManifestResourceStream("dbAnalyst.connections.txt"))
				{
					using(StreamReader objReader = new StreamReader(stmOutput))
					{
						string strLine;
						while ((strLine = objReader.ReadLine()) != null)
						{
							// Same skip rule as the file branch, so both sources accept the same
							// format.
							if (strLine.Trim().Length > 0 && !strLine.Trim().StartsWith("--"))
							{
								_connections.Add(strLine);
							}
						}
					}
				}
			}
			//
			this.usrLoadConnectionDisplay();
		}

		/// <summary>
		/// Clears previous results, builds a new comparison from the selected list, shows the modal
		/// dialog, then loads every result grid unless an error or cancel was reported.
		/// </summary>
		private void usrStructureCompareStart()
		{
			//
			this._isLoadingStructure = true;
			// Unbinding happens under the guard for the same reason as in usrResultsLoadTables;
			// the other grids are unbound by their own load methods.
			this._lastRowStructure = -1;
			this._dgvStructureResultsTables.DataSource  = null;
			this._dgvStructureResultsTableColumns.DataSource = null;
			lblColumnsDetailHeader.Text = string.Empty;
			this._dgvStructureResultsForeignKeys.DataSource  = null;
			this._isLoadingStructure = false;
			//
			this._objStructureComparison = new clsStructureComparison();
			//
			if (this.lvwStructureConfigSelectedDatabases.Items.Count < 1)
			{
				// The fresh comparison object is already assigned at this point, so the earlier
				// results are gone even when this check fails.
				AppUtility.AppMessageBoxInfo("At least one database must be selected");
				return;
			}
			//
			foreach (ListViewItem objItem in this.lvwStructureConfigSelectedDatabases.Items)
			{
				// Connections follow the selected list's order, sorted by hidden id, and that
				// order fixes the per-connection column order in every grid. The first argument
				// joins group label, database and server with newlines; the second is the raw
				// connection line from Tag.
				this._objStructureComparison.Connections.Add(new clsConnection(string.Format("{0}\n{1}\n{2}",objItem.Group.Name,objItem.SubItems[1].Text,objItem.SubItems[2].Text),objItem.Tag.ToString()));
			}
			//
			//
			using (frmCancelStructure objLoad = new frmCancelStructure(this._objStructureComparison))
			{
				// The dialog receives the comparison object. After it closes, IsError is checked
				// before IsCanceled, and results load only when neither is set.
				objLoad.ShowDialog(this);
			}
			if (this._objStructureComparison.IsError)
			{
				AppUtility.AppMessageBoxError(this._objStructureComparison.ErrorMessage);
				return;
			}
			if (this._objStructureComparison.IsCanceled)
			{
				AppUtility.AppMessageBoxInfo("Comparison was canceled");
				return;
			}
			//
			this.usrResultsLoadAll();
		}

		/// <summary>
		/// Overwrites fileName, since append is false. It writes the column header text, a blank
		/// line, then the cell text up to the first '\n' (the version label), another blank line,
		/// and the rest either raw or as AppUtility.ConformString output under a fixed note banner.
		/// A cell with no '\n' produces only the header and blank line.
		/// </summary>
		private void usrWriteFile(string fileName, DataGridView dgv, int index, bool isConformed)
		{
			using (StreamWriter objWriter = new StreamWriter(fileName,false))
			{
				objWriter.WriteLine(dgv.Columns[dgv.SelectedCells[index].ColumnIndex].HeaderText);
				objWriter.WriteLine();
				//
				string strBuffer = dgv.SelectedCells[index].Value.ToString();
				// For stored procedure cells the text after the first '\n' still begins with a
				// newline and a space from the "\n\n " format, so the raw body starts on a fresh
				// line.
				int    intSplit  = strBuffer.IndexOf('\n');
				//
				if (intSplit >= 0)
				{
					objWriter.WriteLine(strBuffer.Substring(0,intSplit));
					objWriter.WriteLine();
					strBuffer = strBuffer.Substring(intSplit+1);
					//
					if (!isConformed)
					{
						objWriter.WriteLine(strBuffer);
					}
					else
					{
						objWriter.WriteLine(new string('-',60));
						objWriter.WriteLine("-- IMPORTANT NOTE");
						objWriter.WriteLine(new string('-',60));
						objWriter.WriteLine("-- This SQL has been reformatted and conformed");
						objWriter.WriteLine("-- to facilitate comparison and identification of true differences");
						objWriter.WriteLine("-- and should *NOT* be used for any other purpose.");
						objWriter.WriteLine("--");
						objWriter.WriteLine("--     1. comments have been removed");
						objWriter.WriteLine("--     2. sql has been reformatted");
						objWriter.WriteLine("--     3. all '[' and ']' characters have been removed");
						objWriter.WriteLine("--     4. any trailing ';' characters have been removed");
						objWriter.WriteLine("--");
						objWriter.WriteLine(new string('-',60));
						objWriter.WriteLine();
						objWriter.WriteLine(AppUtility.ConformString(strBuffer));
					}
				}
				// The explicit Flush and Close write the file before CompareTextFiles opens it;
				// disposal by using would also close it.
				objWriter.Flush();
				objWriter.Close();
			}
		}

		/// <summary>
		/// Fires once, 300 ms after the last master cell change, and loads the detail grid for the
		/// row the cursor ended on.
		/// </summary>
		private void Handle_tmrStructureDetail_Tick(object sender, EventArgs e)
		{
			this._tmrStructureDetail.Enabled = false;
			this.usrResultsLoadTableColumns();
		}

		#endregion Methods 
	}
}
