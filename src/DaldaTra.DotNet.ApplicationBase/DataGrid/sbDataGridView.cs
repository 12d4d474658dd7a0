/*
 * Extends the WinForms DataGridView for a grid bound to a DataTable, adding selection by keyboard
 * and mouse, copying, pivoting and summing the selection, freeze panes, sorting and filtering
 * through the table's DefaultView, find, and export to fixed-width text, HTML and delimited files.
 * Mouse and key handlers switch SelectionMode between cell, row-header and column-header selection
 * before they select anything. The export and pivot methods first take the bounding rectangle of
 * SelectedCells, by row index and by column DisplayIndex, then map display positions back to
 * column indexes. Sort and filter changes go to DataSource.DefaultView; filter methods raise
 * _isIgnoreSelectionChanged around the change and then call the selection handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DaldaTra.DotNet.ApplicationBase.DataGrid
{
	/// <summary>
	/// Grid control whose DataSource is typed as DataTable; many members assume grid column i and
	/// table column i describe the same field.
	/// </summary>
	public class sbDataGridView : DataGridView
	{
        /// <summary>
        /// Text reported by SortedColumnTextNone and RowFilterDisplayNone when no sort or no filter
        /// is set.
        /// </summary>
        private const string NONE = "none";

		#region "Events"
		/// <summary>
		/// Wires the header, cell, selection and mouse-down handlers once per instance; nothing
		/// else in the class subscribes them.
		/// </summary>
		public sbDataGridView()
		{
			this.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(sbDataGridView_ColumnHeaderMouseClick);
			this.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(sbDataGridView_RowHeaderMouseClick);
			this.CellMouseClick += new DataGridViewCellMouseEventHandler(sbDataGridView_CellMouseClick);
			this.SelectionChanged += new EventHandler(sbDataGridView_SelectionChanged);
			this.MouseDown += new MouseEventHandler(sbDataGridView_MouseDown);
		}

        /// <summary>
        /// Any mouse press runs the selection handler directly, with null arguments, the same way
        /// the internal callers do.
        /// </summary>
        private void sbDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            sbDataGridView_SelectionChanged(null, null);
        }
        #endregion
		#region "Properties"
        /// <summary>
        /// Hides the base DataSource with a DataTable-typed one, so a binding made through the base
        /// property with another type fails the cast in the getter.
        /// </summary>
        new public DataTable DataSource
		{
			get
			{
				if (base.DataSource == null)
				{
					return null;
				}
				return (DataTable)base.DataSource;
			}

			set
			{
				// Raised while rebinding and lowered at the end, bracketing the selection events
				// the rebind raises.
				this._isIgnoreSelectionChanged = true;
				base.DataSource = value;
				// An empty or null table leaves no current row (-1) and no highlight style.
				if ((value == null) || (value.Rows.Count == 0))
				{
					this._lastCurrentRow = -1;
					this._selectedStyle = null;
				}
				else
				{
					this._lastCurrentRow = 0;
					// Copies row 0's own default style and recolors it LightSteelBlue; it is
					// applied to row 0 only when highlighting is on and the grid has more than one
					// row and more than one column.
					this._selectedStyle = new DataGridViewCellStyle(this.Rows[0].DefaultCellStyle);
					this._selectedStyle.BackColor = Color.LightSteelBlue;
                    if (this._highlightCurrentRow & (this.Rows.Count > 1) & (this.Columns.Count > 1)) 
                    {
                        this.Rows[0].DefaultCellStyle = this._selectedStyle;
                    }
				}
				this._isIgnoreSelectionChanged = false;
			}
		}

        /// <summary>
        /// True when there is no table, no grid rows or no grid columns; most public operations
        /// return early on it.
        /// </summary>
        private bool IsEmpty
		{
			get
			{
				if (this.DataSource == null)
				{
					return true;
				}
				if (this.RowCount == 0)
				{
					return true;
				}
				if (this.ColumnCount == 0)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Starts from the current cell's row and lowers it to the smallest selected row; a current
		/// row of 5 with selected rows 3 to 6 returns 3. CurrentCell must be set.
		/// </summary>
		public int FirstSelectedRow
		{
			get
			{
				int r;
				r = this.CurrentCell.RowIndex;
				foreach (DataGridViewCell c in this.SelectedCells)
				{
					if (c.RowIndex < r)
					{
						r = c.RowIndex;
					}
				}
				return r;
			}
		}
		#endregion
		#region "Copy"
		/// <summary>
		/// ClipboardCopyMode is set before GetClipboardContent because that call reads it: a single
		/// cell copies bare text, anything larger copies with header text.
		/// </summary>
		public void CopySelectionToClipboard()
		{
			if (this.SelectedCells.Count == 1)
			{
				this.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			}
			else
			{
				this.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			}
			Clipboard.SetDataObject(this.GetClipboardContent());
		}

        /// <summary>
        /// Same as the two-argument overload with header text included in the width.
        /// </summary>
        public void AutoSizeCols(int rowsToTest)
        {
            AutoSizeCols(rowsToTest, true);
        }
        /// <summary>
        /// Sizes each table column from measured text, then lets the grid auto-resize, then caps
        /// every column at 300 pixels again. A rowsToTest below zero or above the row count means
        /// all rows. Grid column iCol is set from table column iCol, so both orders must match.
        /// </summary>
        public void AutoSizeCols(int rowsToTest, bool isIncludeHeaderText)
		{
			if (this.DataSource == null)
			{
				return;
			}
			DataTable dt = this.DataSource;
			if ((rowsToTest < 0) || (rowsToTest > dt.Rows.Count))
			{
				rowsToTest = dt.Rows.Count;
			}
			// The 1x1 bitmap exists only to obtain a Graphics object for MeasureString.
			using (Bitmap bm = new Bitmap(1, 1, PixelFormat.Format32bppArgb)) {
				using (Graphics g = Graphics.FromImage(bm)) {
					for (int iCol = 0; iCol < dt.Columns.Count; iCol++)		// Loop through each column
					{
						double nWidth;
						if (isIncludeHeaderText)
						{
							// With header text included, the column name's measured width is the
							// starting minimum; otherwise measuring starts at zero.
							nWidth = g.MeasureString(dt.Columns[iCol].ColumnName, this.Font).Width;
						}
						else
						{
							nWidth = 0;
						}
						for (int iRow = 0; iRow < rowsToTest; iRow++)			// Loop through each row
						{
							double w = g.MeasureString(dt.Rows[iRow][iCol].ToString().Trim(), this.Font).Width;
							if (w > nWidth)
							{
								nWidth = w;
							}
						}
						// Adds 2 pixels of margin and caps at 300; a longest measured value of
						// 120.3 pixels gives 122.3, stored as 122 after the integer cast.
						nWidth += 2;
						if (nWidth > 300)
						{
							nWidth = 300;
						}
						this.Columns[iCol].Width = (int)nWidth;
					}
					if (isIncludeHeaderText)
					{
						// AutoResizeColumns can widen a column beyond the measured width, which is
						// why the cap is applied a second time below.
						this.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
					}
					else
					{
						this.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
					}
					for (int iCol = 0; iCol < dt.Columns.Count; iCol++)
					{
						if (this.Columns[iCol].Width > 300)
						{
							this.Columns[iCol].Width = 300;
						}
					}
				}
			}
		}

        /// <summary>
        /// Gives every grid column with a matching table column index the same width; does nothing
        /// when there is no table.
        /// </summary>
        public void AutoSizeColsFixed(int width)
        {
            if (this.DataSource == null)
            {
                return;
            }
            DataTable dt = this.DataSource;
            for (int iCol = 0; iCol < dt.Columns.Count; iCol++)     // Loop through each column
            {
                this.Columns[iCol].Width = width;
            }
        }

        /// <summary>
        /// Highlight style built by the DataSource setter; null when the bound table is empty.
        /// </summary>
        private DataGridViewCellStyle _selectedStyle;
        private bool _highlightCurrentRow;
        /// <summary>
        /// Setting the flag immediately runs the selection handler so the change takes effect
        /// without waiting for a selection event.
        /// </summary>
        public bool HighlightCurrentRow
        {
            get { return _highlightCurrentRow;  }
            set
            {
                _highlightCurrentRow = value;
                this.sbDataGridView_SelectionChanged(null, null);
            }
        }

		/// <summary>
		/// Transposes the selected rows: the result's first column "Column" holds grid column
		/// names, and each selected grid row becomes one "Record n" column. Rows span from the
		/// smallest to the largest selected row index, starting from CurrentCell, which must be
		/// set. With an empty grid only the "Column" column is returned.
		/// </summary>
		public DataTable PivotSelection(int intMaxRows)
		{
			int intRowFirst;
			int intRowLast;
			DataRow dr;

			intRowFirst = this.CurrentCell.RowIndex;
			intRowLast = this.CurrentCell.RowIndex;

			foreach (DataGridViewCell objCell in this.SelectedCells)
			{
				if (objCell.RowIndex < intRowFirst)
				{
					intRowFirst = objCell.RowIndex;
				}
				else if (objCell.RowIndex > intRowLast)
				{
					intRowLast = objCell.RowIndex;
				}
			}

			// Caps the row span at intMaxRows: rows 2 to 10 with a limit of 5 end at 2 + 5 - 1 =
			// 6. A limit of 0 leaves intRowLast below intRowFirst, so no record columns are added.
			if ((intRowLast - intRowFirst) + 1 > intMaxRows)		// Limit what we display...
			{
				intRowLast = intRowFirst + intMaxRows - 1;
			}

			DataTable dt = new DataTable();
			dt.Columns.Add("Column", Type.GetType("System.String"));
			if (!this.IsEmpty)
			{
                // Keyed by DisplayIndex so visible columns come out in on-screen order, with the
                // grid column index as the value; hidden columns are left out.
                SortedList<int, int> sl = new SortedList<int, int>();
				foreach (DataGridViewColumn dc in this.Columns)
				{
					if (dc.Visible)
					{
                        sl.Add(dc.DisplayIndex, dc.Index);
					}
				}
                //
				for (int iRow = intRowFirst; iRow <= intRowLast; iRow++)
				{
					// Record numbers are one-based grid row indexes, so grid row 2 becomes "Record
					// 3".
					dt.Columns.Add("Record " + (iRow + 1).ToString(), Type.GetType("System.Object"));
				}
                //
                foreach (int index in sl.Values)
				{
					dr = dt.NewRow();
					dr[0] = this.Columns[index].Name;
					for (int iRow = intRowFirst; iRow <= intRowLast; iRow++)
					{
						// Shifts the row index by intRowFirst and skips the "Column" column;
						// values are the formatted text the grid shows, not the raw data.
						dr[iRow - intRowFirst + 1] = this.Rows[iRow].Cells[index].FormattedValue;
                    }
					dt.Rows.Add(dr);
                }
                sl = null;
			}
			return dt;
		}

		/// <summary>
		/// Opens the copy dialog modally over the containing form, handing it this grid; does
		/// nothing when no table is bound.
		/// </summary>
		public void ShowCopySpecial()
		{
			if (this.DataSource == null)
			{
				return;
			}
			using (frmCopySpecial frm = new frmCopySpecial())
			{
				frm.DataGrid = this;
				frm.ApplFormat = "html";	// Keep this "html", until they make a choice...
				frm.ShowDialog(this.FindForm());
			}
		}

		/// <summary>
		/// Shows the selection sum with a thousands separator and as many decimals as the sum's
		/// invariant text has, formatted in the current culture.
		/// </summary>
		public void ShowSumSelection()
		{
			if (this.DataSource == null)
			{
				return;
			}
			string strFmt;
			double decSum;
			int intPos;
			int intLen;

			// Builds the format from the invariant text: 1234.5 gives length 6 and '.' at 4, so
			// one '0' is added, "#,##0.0", shown as 1,234.5; a whole number has no '.' and stays
			// "#,##0".
			strFmt = "#,##0";
			decSum = SumSelection();
			intLen = decSum.ToString(CultureInfo.InvariantCulture).Length;
			intPos = decSum.ToString(CultureInfo.InvariantCulture).IndexOf(".");
			if (intPos >= 0)
			{
				strFmt = strFmt + "." + (new string('0', intLen - intPos - 1));
			}
			using (frmSumSelection sumSelection = new frmSumSelection())
			{
				sumSelection.usrTextSum = decSum.ToString(strFmt);
				sumSelection.ShowDialog(this.FindForm());
			}
		}

		/// <summary>
		/// Adds up the raw values of all selected cells, parsed with invariant culture; returns 0
		/// for an empty grid.
		/// </summary>
		public double SumSelection()
		{
			string strValue;
			double decValue;
			double decSum;

			decSum = 0;

			if (this.IsEmpty)
			{
				return 0;
			}

			foreach (DataGridViewCell objCell in this.SelectedCells)
			{
				// Null and DBNull values convert to an empty string, which falls into the blank
				// case below.
				strValue = Convert.ToString(objCell.Value, CultureInfo.InvariantCulture).Trim();
				if (strValue.Length == 0)
				{
					decValue = 0;			// Blank Values = 0
				}
				else
				{
					// NumberStyles.Any accepts thousands separators, signs and currency symbols,
					// so "1,234.50" adds 1234.5; text that fails to parse leaves decValue at 0 and
					// adds nothing.
					double.TryParse(strValue, NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out decValue);
				}
				decSum = decSum + decValue;
			}
			return decSum;
		}
        #endregion
        #region "Freeze"
        /// <summary>
        /// Freeze state: the row index and column index carrying the divider, each -1 when that
        /// axis is not frozen.
        /// </summary>
        private bool _isFrozen;
        private int _frozenColumn = -1;
        private int _frozenRow = -1;
        public bool IsFrozen
        {
            get
            {
                return _isFrozen;
            }
        }

        /// <summary>
        /// Clears the Frozen flag from row 0 and column 0 and removes the one-pixel divider from
        /// the stored row and column, then marks the grid unfrozen; does nothing on an empty grid.
        /// </summary>
        public void Unfreeze()
        {
            if (this.IsEmpty)
            {
                return;
            }
            if (this._frozenRow > -1)
            {
                this.Rows[0].Frozen = false;
                this.Rows[this._frozenRow].DividerHeight = 0;
                this._frozenRow = -1;
            }
            if (this._frozenColumn > -1)
            {
                this.Columns[0].Frozen = false;
                this.Columns[this._frozenColumn].DividerWidth = 0;
                this._frozenColumn = -1;
            }
            this._isFrozen = false;
        }

        /// <summary>
        /// Freezes the rows above the current cell and the columns to its left in display order,
        /// like freeze panes; CurrentCell must be set. A current cell in row 0 at the first display
        /// position freezes nothing and leaves IsFrozen false.
        /// </summary>
        public void Freeze()
        {
            if (this.IsEmpty)
            {
                return;
            }
            if (this.IsFrozen)
            {
                // Clears any earlier freeze first so its Frozen flags and dividers do not remain
                // beside the new ones.
                this.Unfreeze();
            }
            // Current row 3 at display position 2 gives frozen row 2 and display position 1; the
            // column value is still a display position at this point.
            this._frozenRow = this.CurrentCell.RowIndex - 1;
            this._frozenColumn = this.Columns[this.CurrentCell.ColumnIndex].DisplayIndex - 1;

            if (this._frozenRow > -1)
            {
                this.Rows[this._frozenRow].Frozen = true;
                this.Rows[this._frozenRow].DividerHeight = 1;
            }
            if (this._frozenColumn > -1)
            {
                // Converts the display position into the column's Index before indexing Columns,
                // since the two differ once columns are reordered.
                this._frozenColumn = this.GetColumnIndexesInDisplayIndexOrder()[this._frozenColumn];
                this.Columns[this._frozenColumn].Frozen = true;
                this.Columns[this._frozenColumn].DividerWidth = 1;
            }
            // Frozen if either axis was frozen.
            this._isFrozen = ((this._frozenColumn > -1) | (this._frozenRow > -1));
        }
        #endregion
        #region "Sort"
        public string SortedColumnTextNone
        {
            get { return NONE; }
        }
        /// <summary>
        /// Reads and writes DefaultView.Sort directly; the setter puts CurrentCell back at the same
        /// column and row position, which after re-sorting may hold a different record.
        /// </summary>
        public string RowSort
		{
			get
			{
				return this.DataSource.DefaultView.Sort;
			}
			set
			{
				int iCol = -1;
				int iRow = -1;
				if (this.CurrentCell != null)
				{
					iCol = this.CurrentCell.ColumnIndex;
					iRow = this.CurrentCell.RowIndex;
				}
				this.DataSource.DefaultView.Sort = value;
				if ((iCol >= 0) && (iRow >= 0))
				{
					this.CurrentCell = this[iCol, iRow];
				}
			}
		}

		/// <summary>
		/// Returns the DefaultView sort expression, or "none" when no sort is set.
		/// </summary>
		public string SortedColumnText
		{
			get
			{
				string s;
				s = this.DataSource.DefaultView.Sort;
				if (s == string.Empty)
				{
					s = this.SortedColumnTextNone;
				}
				return s;
			}
		}

		/// <summary>
		/// Sorts on the current column's DataPropertyName; with Ctrl held and a sort already
		/// present the column is appended as a further key, otherwise it replaces the sort. Sort
		/// "[Name]" plus Ctrl on column Age gives "[Name], [Age]". CurrentCell must be set.
		/// </summary>
		public void ColumnSortAscending()
		{
			string strSort;
			bool blnCtrl;
			int iCol;
			int iRow;

			// The modifier state is read at call time, so the same call behaves differently when
			// invoked from a key or menu with Ctrl down.
			blnCtrl = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
            
			strSort = this.DataSource.DefaultView.Sort;
			
			iCol = -1;
			iRow = -1;
			if (this.CurrentCell != null)
			{
				iCol = this.CurrentCell.ColumnIndex;
				iRow = this.CurrentCell.RowIndex;
			}
			if ((blnCtrl) && (strSort.Length > 0))
			{
				this.DataSource.DefaultView.Sort = (strSort + string.Format(", [{0}]", this.Columns[this.CurrentCell.ColumnIndex].DataPropertyName));
			}
			else
			{
				this.DataSource.DefaultView.Sort = string.Format("[{0}]", this.Columns[this.CurrentCell.ColumnIndex].DataPropertyName);
			}

			// Restores the cell position saved before sorting, as RowSort does.
			if ((iCol >= 0) && (iRow >= 0))
			{
				this.CurrentCell = this[iCol, iRow];
			}
		}

		/// <summary>
		/// Same as ColumnSortAscending but adds DESC, e.g. "[Name], [Age] DESC" with Ctrl held.
		/// </summary>
		public void ColumnSortDescending()
		{
			string strSort;
			bool blnCtrl;
			int iCol;
			int iRow;

			blnCtrl = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
			
			strSort = this.DataSource.DefaultView.Sort;
			
			iCol = -1;
			iRow = -1;
			if (this.CurrentCell != null)
			{
				iCol = this.CurrentCell.ColumnIndex;
				iRow = this.CurrentCell.RowIndex;
			}
			if ((blnCtrl) && (strSort.Length > 0))
			{
				this.DataSource.DefaultView.Sort = (strSort + string.Format(", [{0}] DESC", this.Columns[this.CurrentCell.ColumnIndex].DataPropertyName));
			}
			else
			{
				this.DataSource.DefaultView.Sort = string.Format("[{0}] DESC", this.Columns[this.CurrentCell.ColumnIndex].DataPropertyName);
			}			
			
			if ((iCol >= 0) && (iRow >= 0))
			{
				this.CurrentCell = this[iCol, iRow];
			}
		}

		/// <summary>
		/// Removes any sort and restores the current cell position.
		/// </summary>
		public void ColumnSortNone()
		{
			int iCol;
			int iRow;

			iCol = -1;
			iRow = -1;
			if (this.CurrentCell != null)
			{
				iCol = this.CurrentCell.ColumnIndex;
				iRow = this.CurrentCell.RowIndex;
			}
			this.DataSource.DefaultView.Sort = System.String.Empty;
			if ((iCol >= 0) && (iRow >= 0))
			{
				this.CurrentCell = this[iCol, iRow];
			}
		}
        #endregion
        #region "Filter"
        public string RowFilterDisplayNone
        {
            get { return NONE; }
        }
        /// <summary>
        /// Shows the filter with the count of rows that pass it, e.g. "[A] = '1' (12 rows)", or
        /// "none" when no filter is set. A table must be bound.
        /// </summary>
        public string RowFilterDisplay
        {
            get
            {
                DataTable dt = this.DataSource;
                if (dt.DefaultView.RowFilter.Length == 0)
                {
                    return this.RowFilterDisplayNone;
                }
                else
                {
                    return string.Format("{0} ({1} rows)", dt.DefaultView.RowFilter, dt.DefaultView.Count);
                }
            }
        }

        /// <summary>
        /// Trims the filter both when read and when written.
        /// </summary>
        public string RowFilter
        {
            get { return this.DataSource.DefaultView.RowFilter.Trim(); }
            set
            {
                this.DataSource.DefaultView.RowFilter = value.Trim();
            }
        }

        /// <summary>
        /// Replaces any existing filter with one matching the current cell: "is NULL" for DBNull,
        /// otherwise equality on the value's text. The column name comes from the table column at
        /// the grid column's index.
        /// </summary>
        public void xFilterOnCurrentCell()
        {
            DataTable dt = this.DataSource;
            bool blnCtrl = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
            this._isIgnoreSelectionChanged = true;
            if (this.CurrentCell.Value is System.DBNull)
            {
                dt.DefaultView.RowFilter = string.Format("[{0}] is NULL", dt.Columns[this.CurrentCell.ColumnIndex].ColumnName);
            }
            else
            {
                // Doubles single quotes so the value stays one literal in the RowFilter
                // expression: it's becomes 'it''s'.
                dt.DefaultView.RowFilter = string.Format("[{0}] = '{1}'", dt.Columns[this.CurrentCell.ColumnIndex].ColumnName, this.CurrentCell.Value.ToString().Replace("'", "''"));
            }
            this._isIgnoreSelectionChanged = false;
            this.sbDataGridView_SelectionChanged(null, null);
        }

        /// <summary>
        /// Quotes the current cell's value for a RowFilter expression, choosing the branch by the
        /// type's full name. DateTime values use the fixed "yyyy-MM-dd HH:mm:ss.fff" pattern;
        /// others are trimmed with quotes doubled.
        /// </summary>
        private string FilterValueString(object value, Type type)
        {
            if (type.ToString() == "System.DateTime")
            {
                return string.Format("'{0}'", ((DateTime)this.CurrentCell.Value).ToString("yyyy-MM-dd HH:mm:ss.fff"));
            }
            else
            {
                return string.Format("'{0}'", this.CurrentCell.Value.ToString().Trim().Replace("'", "''"));
            }
        }

        /// <summary>
        /// Adds a condition on the current cell to the existing filter with "and"; Ctrl held turns
        /// it into "&lt;&gt;" or "not ... is NULL". With filter "[A] = '1'" and Ctrl on B=2 the
        /// result is "[A] = '1' and [B] &lt;&gt; '2'". Does nothing without a current cell.
        /// </summary>
        public void FilterOnCurrentCellAdditive()
        {
            // Check for a current cell :
            if (this.CurrentCell == null)
            {
                return;
            }

            DataTable dt = this.DataSource;

            // The type comes from the table column while the name in the expression comes from the
            // grid column's HeaderText, so the header must equal the table column name for the
            // filter to parse.
            Type type = dt.Columns[this.CurrentCell.ColumnIndex].DataType;
            object value = this.CurrentCell.Value;
            string strCol = this.Columns[this.CurrentCell.ColumnIndex].HeaderText;

            bool blnCtrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            this._isIgnoreSelectionChanged = true;

            // An empty filter takes the condition without a leading " and ".
            if (dt.DefaultView.RowFilter.Length == 0)
            {
                if (blnCtrl)
                {
                    if (value is System.DBNull)
                    {
                        dt.DefaultView.RowFilter += string.Format("not [{0}] is NULL", strCol);
                    }
                    else
                    {
                        dt.DefaultView.RowFilter += string.Format("[{0}] <> {1}", strCol, this.FilterValueString(value, type));
                    }
                }
                else
                {
                    if (value is System.DBNull)
                    {
                        dt.DefaultView.RowFilter += string.Format("[{0}] is NULL", strCol);
                    }
                    else
                    {
                        dt.DefaultView.RowFilter += string.Format("[{0}] = {1}", strCol, this.FilterValueString(value, type));
                    }
                }
            }
            else
            {
                if (blnCtrl)
                {
                    if (value is System.DBNull)
                    {
                        dt.DefaultView.RowFilter += string.Format(" and not [{0}] is NULL", strCol);
                    }
                    else
                    {
                        dt.DefaultView.RowFilter += string.Format(" and [{0}] <> {1}", strCol, this.FilterValueString(value, type));
                    }
                }
                else
                {
                    if (value is System.DBNull)
                    {
                        dt.DefaultView.RowFilter += string.Format(" and [{0}] is NULL", strCol);
                    }
                    else
                    {
                        dt.DefaultView.RowFilter += string.Format(" and [{0}] = {1}", strCol, this.FilterValueString(value, type));
                    }
                }
            }
            this._isIgnoreSelectionChanged = false;
            this.sbDataGridView_SelectionChanged(null, null);
        }

        /// <summary>
        /// Clears the filter inside the same ignore flag bracket as the other filter methods, then
        /// runs the selection handler.
        /// </summary>
        public void RemoveFilter()
        {
            this._isIgnoreSelectionChanged = true;
            this.DataSource.DefaultView.RowFilter = String.Empty;
            this._isIgnoreSelectionChanged = false;
            this.sbDataGridView_SelectionChanged(null, null);
        }

        /// <summary>
        /// False when no table is bound, otherwise true for any non-empty filter.
        /// </summary>
        public bool IsFiltered
        {
            get 
            {
                if (this.DataSource == null)
                {
                    return false;
                }
                return this.DataSource.DefaultView.RowFilter.Length != 0;
            }
        }
        #endregion
        #region "Form Arrange"
        /// <summary>
        /// Gate for column header clicks; when false a header click does not select the column.
        /// </summary>
        private bool _isColumnSelectMode = true;
        /// <summary>
        /// Set to -1 or 0 by the DataSource setter.
        /// </summary>
        private int _lastCurrentRow = -1;
        /// <summary>
        /// Starts true, so the flag is raised until the first DataSource assignment lowers it.
        /// </summary>
        private bool _isIgnoreSelectionChanged = true;
        
        public bool IsColumnSelectMode
        {
            get { return this._isColumnSelectMode; }
            set { this._isColumnSelectMode = value; }
        }

        /// <summary>
        /// Opens the column arrange dialog modally; the caller's size is reused only when both
        /// sides exceed 100, and the dialog's final size is written back through the ref parameters
        /// for the next call.
        /// </summary>
        public void ArrangeColumns(Form parent, ref int width, ref int height, string name)
        {
            using (frmArrangeColumns frmArrange = new frmArrangeColumns())
            {
                if ((width > 100) & (height > 100))
                {
                    frmArrange.Width = width;
                    frmArrange.Height = height;
                }
                frmArrange.Initialize(this, name);
                frmArrange.ShowDialog(parent);
                width = frmArrange.Width;
                height = frmArrange.Height;
                frmArrange.Close();
            }
        }

        /// <summary>
        /// Shows every table column again and sets grid DisplayIndex 0, 1, 2 ... in the order the
        /// dictionary is enumerated; grid columns are found by table column name, and grid columns
        /// with no table column are left untouched.
        /// </summary>
        public void ResetColumnOrder()
        {
            Dictionary<string, DataGridViewColumn> dictColumns = new Dictionary<string, DataGridViewColumn>();
            DataTable dt = this.DataSource;
            int iCol;
            for (iCol = 0; iCol < dt.Columns.Count; iCol++)     // Loop through each column
            {
                dictColumns.Add(dt.Columns[iCol].ColumnName, this.Columns[dt.Columns[iCol].ColumnName]);
            }
            // the columns stay in the grid: Mono binds them again when they are cleared and added
            //
            iCol = 0;
            foreach (KeyValuePair<string, DataGridViewColumn> pair in dictColumns)
            {
                pair.Value.Visible = true;
                pair.Value.DisplayIndex = iCol++;
            }
        }

        /// <summary>
        /// Returns an array whose position is a DisplayIndex and whose value is that column's
        /// Index: DisplayIndexes 2, 0, 1 for columns 0, 1, 2 give [1, 2, 0]. Hidden columns are
        /// included; the array has ColumnCount slots and is filled by key.
        /// </summary>
        private int[] GetColumnIndexesInDisplayIndexOrder()
        {
            SortedDictionary<int, int> dictDisplayIndex = new SortedDictionary<int, int>();
            for (int i = 0; i < this.ColumnCount; i++)
            {
                dictDisplayIndex.Add(this.Columns[i].DisplayIndex, this.Columns[i].Index);
            }
            //
            int[] intDisplayIndex = new int[this.ColumnCount];
            foreach (KeyValuePair<int, int> pair in dictDisplayIndex)
            {
                intDisplayIndex[pair.Key] = pair.Value;
            }
            return intDisplayIndex;
        }

        /// <summary>
        /// Like the method above but with hidden columns dropped and the result packed:
        /// DisplayIndexes 2, 0, 1 with column 2 hidden give [1, 0].
        /// </summary>
        private int[] GetVisibleColumnIndexesInDisplayIndexOrder()
        {
            SortedDictionary<int, int> dictDisplayIndex = new SortedDictionary<int, int>();
            for (int i = 0; i < this.ColumnCount; i++)
            {
                if (this.Columns[i].Visible)
                {
                    dictDisplayIndex.Add(this.Columns[i].DisplayIndex, this.Columns[i].Index);
                }
            }
            //
            int[] intDisplayIndex = new int[dictDisplayIndex.Count];
            int j = 0;
            foreach (KeyValuePair<int, int> pair in dictDisplayIndex)
            {
                intDisplayIndex[j++] = pair.Value;
            }
            return intDisplayIndex;
        }
        #endregion
        #region "Export"
        /// <summary>
        /// Renders the selection's bounding rectangle as fixed-width text, including every visible
        /// column in that rectangle even if its cells are not selected. A maxColWidth of 0 means no
        /// limit; above 0 it caps widths and wraps longer values onto extra lines; below 0 it
        /// throws. An empty grid or empty selection yields an empty builder.
        /// </summary>
        public StringBuilder DataTableToString(int maxColWidth, bool isColDividers, bool isRowDividers, bool isRowNumbers)
        {
            StringBuilder sbRows = new StringBuilder();
            StringBuilder sbHead = new StringBuilder();
            //
            int intLength;
            string strText;
            StringBuilder[] sbText;
            //
            string col_div = " ";
            string number_format = string.Empty;
            string number_pad = string.Empty;
            //
            if (isColDividers)
            {
                col_div = "|";
            }
            if (maxColWidth < 0)
            {
                throw new Exception(string.Format("Invalid Column Width ({0})", maxColWidth));
            }
            if (this.IsEmpty)
            {
                return new StringBuilder();
            }
            if (this.SelectedCells.Count == 0)
            {
                return new StringBuilder();
            }
            int[] col_index = this.GetColumnIndexesInDisplayIndexOrder();
            if (isRowNumbers)
            {
                // Zero-padded row numbers as wide as the row count plus a space: 250 rows give
                // "000 ", so row 7 prints "007 "; number_pad is the same width in spaces for
                // header and divider lines.
                number_format = new string('0', this.Rows.Count.ToString().Length) + " ";
                number_pad = new string(' ', this.Rows.Count.ToString().Length + 1);
            }
            // Bounds start at the first selected cell and widen over all selected cells; columns
            // are tracked by DisplayIndex so the rectangle matches what is on screen.
            int row_first = this.SelectedCells[0].RowIndex;
            int row_last = this.SelectedCells[0].RowIndex;
            int col_first_display_index = this.Columns[this.SelectedCells[0].ColumnIndex].DisplayIndex;
            int col_last_display_index = this.Columns[this.SelectedCells[0].ColumnIndex].DisplayIndex;
            // Who said the DisplayIndex could not be GREATER than Column Count??...  But, it can...
            foreach (DataGridViewCell dg in this.SelectedCells)
            {
                if (dg.RowIndex < row_first)
                {
                    row_first = dg.RowIndex;
                }
                else if (dg.RowIndex > row_last)
                {
                    row_last = dg.RowIndex;
                }
                if (this.Columns[dg.ColumnIndex].DisplayIndex < col_first_display_index)
                {
                    col_first_display_index = this.Columns[dg.ColumnIndex].DisplayIndex;
                }
                else if (this.Columns[dg.ColumnIndex].DisplayIndex > col_last_display_index)
                {
                    col_last_display_index = this.Columns[dg.ColumnIndex].DisplayIndex;
                }
            }
            try
            {
                // One width slot per display position in the rectangle; hidden columns keep width
                // 0.
                int[] max_col_width = new int[col_last_display_index - col_first_display_index + 1];
                //
                // Set Column Widths...
                for (int i = col_first_display_index; i <= col_last_display_index; i++)
                {
                    if (this.Columns[col_index[i]].Visible)
                    {
                        strText = this.Columns[col_index[i]].HeaderText;
                        intLength = strText.Length;		// Only evaluate length, for efficiency...
                        // Width is the longest of the header and the trimmed cell texts, capped at
                        // maxColWidth when it is above 0: a 6-char header, 14-char longest cell
                        // and a cap of 10 give 10.
                        if (intLength > max_col_width[i - col_first_display_index])
                        {
                            if (maxColWidth == 0)
                            {
                                max_col_width[i - col_first_display_index] = intLength;
                            }
                            else if (intLength > maxColWidth)
                            {
                                max_col_width[i - col_first_display_index] = maxColWidth;
                            }
                            else
                            {
                                max_col_width[i - col_first_display_index] = intLength;
                            }
                        }
                        //
                        for (int j = row_first; j <= row_last; j++)
                        {
                            intLength = this.Rows[j].Cells[col_index[i]].FormattedValue.ToString().Trim().Length;
                            if (intLength > max_col_width[i - col_first_display_index])
                            {
                                if (maxColWidth == 0)
                                {
                                    max_col_width[i - col_first_display_index] = intLength;
                                }
                                else if (intLength > maxColWidth)
                                {
                                    max_col_width[i - col_first_display_index] = maxColWidth;
                                }
                                else
                                {
                                    max_col_width[i - col_first_display_index] = intLength;
                                }
                            }
                        }
                    }
                }
                //
                sbHead.Append(number_pad);
                if (isColDividers)
                {
                    sbHead.Append("+");
                }
                for (int i = col_first_display_index; i <= col_last_display_index; i++)
                {
                    if (this.Columns[col_index[i]].Visible)
                    {
                        sbHead.Append(new string('-', max_col_width[i - col_first_display_index]));
                        if (isColDividers)
                        {
                            sbHead.Append("+");
                        }
                        else
                        {
                            sbHead.Append(" ");
                        }
                    }
                }
                sbHead.Append(Environment.NewLine);
                // Without column dividers there is no top border line.
                if (isColDividers)
                {
                    sbRows.Append(sbHead.ToString());
                }
                //
                sbRows.Append(number_pad);
                if (isColDividers)
                {
                    sbRows.Append(col_div);
                }
                for (int i = col_first_display_index; i <= col_last_display_index; i++)
                {
                    if (this.Columns[col_index[i]].Visible)
                    {
                        // Header line breaks become spaces and the header is cut to its column
                        // width before padding.
                        strText = this.Columns[col_index[i]].HeaderText.Replace('\n', ' ');
                        if (strText.Length > max_col_width[i - col_first_display_index])
                        {
                            strText = strText.Substring(0, max_col_width[i - col_first_display_index]);
                        }
                        sbRows.Append(strText.PadRight(max_col_width[i - col_first_display_index]));
                        sbRows.Append(col_div);
                    }
                }
                sbRows.Append(Environment.NewLine);
                // The separator always follows the header line.
                sbRows.Append(sbHead.ToString());
                //
                if (maxColWidth == 0)
                {
                    // Unlimited width: one output line per row, with line breaks and tabs turned
                    // into spaces so a value cannot break the layout.
                    for (int i = row_first; i <= row_last; i++)
                    {
                        if (isRowNumbers)
                        {
                            sbRows.Append((i + 1).ToString(number_format));
                        }
                        //
                        if (isColDividers)
                        {
                            sbRows.Append(col_div);
                        }
                        for (int j = col_first_display_index; j <= col_last_display_index; j++)
                        {
                            if (this.Columns[col_index[j]].Visible)
                            {
                                strText = this.Rows[i].Cells[col_index[j]].FormattedValue.ToString().Replace(Environment.NewLine, " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ").Trim();
                                sbRows.Append(strText.PadRight(max_col_width[j - col_first_display_index]));
                                sbRows.Append(col_div);
                            }
                        }
                        sbRows.Append(Environment.NewLine);
                        if (isRowDividers)
                        {
                            sbRows.Append(sbHead.ToString());
                        }
                    }
                }
                else
                {
                    int intRow;
                    for (int i = row_first; i <= row_last; i++)
                    {
                        sbText = new StringBuilder[1];
                        sbText[0] = new StringBuilder();
                        StringBuilder sbDivider = new StringBuilder();
                        //
                        if (isRowNumbers)
                        {
                            sbRows.Append((i + 1).ToString(number_format));
                            sbDivider.Append(number_pad);
                        }
                        //
                        if (isColDividers)
                        {
                            sbText[0].Append(col_div);
                            sbDivider.Append(col_div);
                        }
                        //
                        for (int j = col_first_display_index; j <= col_last_display_index; j++)
                        {
                            if (this.Columns[col_index[j]].Visible)
                            {
                                // Extends the blank prefix by the width of the nearest earlier
                                // column with nonzero width, skipping hidden columns, so
                                // continuation lines opened for this column start in its position.
                                if (j > col_first_display_index)
                                {
                                    for (int k = j - 1; k >= col_first_display_index; k--)
                                    {
                                        if (max_col_width[k - col_first_display_index] > 0)
                                        {
                                            sbDivider.Append(new string(' ', max_col_width[k - col_first_display_index]));
                                            sbDivider.Append(col_div);
                                            break;
                                        }
                                    }
                                }
                                //
                                strText = this.Rows[i].Cells[col_index[j]].FormattedValue.ToString().Replace(Environment.NewLine, " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " ").Trim();
                                //
                                if (strText.Length < maxColWidth)
                                {
                                    sbText[0].Append(strText.PadRight(max_col_width[j - col_first_display_index]));
                                    sbText[0].Append(col_div);
                                    //
                                    for (int iLine = 1; iLine <= sbText.Length - 1; iLine++)
                                    {
                                        sbText[iLine].Append(" ".PadRight(max_col_width[j - col_first_display_index]));
                                        sbText[iLine].Append(col_div);
                                    }
                                }
                                else
                                {
                                    // Long text is cut into maxColWidth chunks, one per line, plus
                                    // a padded remainder: a limit of 10 and 23 characters give
                                    // lines of 10, 10 and 3; exactly 10 characters give one line
                                    // and no remainder.
                                    intRow = 0;
                                    //
                                    for (int k = 1; k <= strText.Length / maxColWidth; k++)
                                    {
                                        intRow++;
                                        if (sbText.Length < intRow)
                                        {
                                            // A new line is created only when this cell needs more
                                            // lines than earlier cells did, and it starts with the
                                            // blank prefix.
                                            Array.Resize(ref sbText, intRow);
                                            sbText[intRow - 1] = new StringBuilder();
                                            sbText[intRow - 1].Append(sbDivider.ToString());
                                        }
                                        sbText[intRow - 1].Append(strText.Substring((intRow - 1) * maxColWidth, maxColWidth));
                                        sbText[intRow - 1].Append(col_div);
                                    }
                                    if (strText.Length % maxColWidth > 0)
                                    {
                                        intRow++;
                                        if (sbText.Length < intRow)
                                        {
                                            Array.Resize(ref sbText, intRow);
                                            sbText[intRow - 1] = new StringBuilder();
                                            sbText[intRow - 1].Append(sbDivider.ToString());
                                        }
                                        sbText[intRow - 1].Append(strText.Substring((intRow - 1) * maxColWidth).PadRight(max_col_width[j - col_first_display_index]));
                                        sbText[intRow - 1].Append(col_div);
                                    }
                                    //
                                    for (int k = intRow; k <= sbText.Length - 1; k++)
                                    {
                                        sbText[k].Append(new string(' ', max_col_width[j - col_first_display_index]));
                                        sbText[k].Append(col_div);
                                    }
                                }
                            }
                        }
                        //
                        for (int iLine = 0; iLine <= sbText.Length - 1; iLine++)
                        {
                            sbRows.Append(sbText[iLine].ToString());
                            sbRows.Append(Environment.NewLine);
                        }
                        if (isRowDividers)
                        {
                            sbRows.Append(sbHead.ToString());
                        }
                    }
                }
                return sbRows;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Renders the selection's bounding rectangle as an HTML table over the same rectangle as
        /// the text export. With embedded styles, borders are inline, the font is fixed at 8pt and
        /// cell colors are omitted; otherwise a style sheet uses fontSize and each cell carries its
        /// inherited colors and bold.
        /// </summary>
        public StringBuilder DataTableToHTML(bool blnIsEmbedHtmlStyles, decimal fontSize)
        {
            StringBuilder sb = new StringBuilder();
            if (this.IsEmpty)
            {
                return new StringBuilder();
            }
            if (this.SelectedCells.Count == 0)
            {
                return new StringBuilder();
            }
            string strText;
            int[] colDisplayIndex = this.GetColumnIndexesInDisplayIndexOrder();
            int row_first = this.SelectedCells[0].RowIndex;
            int row_last = this.SelectedCells[0].RowIndex;
            int col_first_display_index = this.Columns[this.SelectedCells[0].ColumnIndex].DisplayIndex;
            int col_last_display_index = this.Columns[this.SelectedCells[0].ColumnIndex].DisplayIndex;
            // Who said the DisplayIndex could not be GREATER than Column Count??...  But, it can...
            foreach (DataGridViewCell dg in this.SelectedCells)
            {
                if (dg.RowIndex < row_first)
                {
                    row_first = dg.RowIndex;
                }
                else if (dg.RowIndex > row_last)
                {
                    row_last = dg.RowIndex;
                }
                if (this.Columns[dg.ColumnIndex].DisplayIndex < col_first_display_index)
                {
                    col_first_display_index = this.Columns[dg.ColumnIndex].DisplayIndex;
                }
                else if (this.Columns[dg.ColumnIndex].DisplayIndex > col_last_display_index)
                {
                    col_last_display_index = this.Columns[dg.ColumnIndex].DisplayIndex;
                }
            }
            try
            {
                bool[] is_col_header_right_align = new bool[col_last_display_index - col_first_display_index + 1];
                //
                // Set Column Alignments...
                for (int i = col_first_display_index; i <= col_last_display_index; i++)
                {
                    if (this.Columns[colDisplayIndex[i]].Visible)
                    {
                        is_col_header_right_align[i - col_first_display_index] = this.IsNumericDataType(this.Columns[colDisplayIndex[i]].ValueType);
                    }
                }
                //
                sb.Append("<html><head>\n");
                if (blnIsEmbedHtmlStyles)
                {
                    sb.Append("<body><table cellpadding='2' style='font-family:arial; font-size:8pt; border-style:solid; border-width:1px; border-collapse:collapse;'>\n");
                }
                else
                {
                    sb.Append("<style type='text/css'>\n");
                    sb.Append("<!--\n");
                    sb.Append("table {font-family:arial; font-size:" + fontSize + "pt; border-style:solid; border-width:1px; border-collapse:collapse;}\n");
                    sb.Append("td {border-style:solid; border-width: 1px;}\n");
                    sb.Append("th {border-style:solid; border-width:1px; background-color:#FFFFCC;}\n");
                    sb.Append("-->\n");
                    sb.Append("</style></head>\n");
                    sb.Append("<body><table cellpadding='2'>\n");
                }
                for (int i = col_first_display_index; i <= col_last_display_index; i++)
                {
                    if (this.Columns[colDisplayIndex[i]].Visible)
                    {
                        // Numeric value types get right-aligned columns, all others left-aligned.
                        if (this.IsNumericDataType(this.Columns[colDisplayIndex[i]].ValueType))
                        {
                            sb.Append("<col align='right'>");
                        }
                        else
                        {
                            sb.Append("<col align='left'>");
                        }
                    }
                }
                sb.Append("\n");
                //
                sb.Append("<tr>");
                for (int i = col_first_display_index; i <= col_last_display_index; i++)
                {
                    if (this.Columns[colDisplayIndex[i]].Visible)
                    {
                        strText = this.Columns[colDisplayIndex[i]].HeaderText.Replace('\n', ' ');
                        if (blnIsEmbedHtmlStyles)
                        {
                            sb.Append("<th style='border-style:solid; border-width:1px; background-color:#FFFFCC;'>");
                        }
                        else
                        {
                            sb.Append("<th>");
                        }
                        // replace & with &amp
                        sb.Append(strText.Replace("&", "&amp;").Replace("<", "&lt;"));
                        sb.Append("</th>");
                    }
                }
                sb.Append("</tr>\n");
                //
                Color foreColor; string foreStyle;
                Color backColor; string backStyle;
                string fontStyle;
                string style;
                for (int j = row_first; j <= row_last; j++)
                {
                    sb.Append("<tr>");
                    for (int i = col_first_display_index; i <= col_last_display_index; i++)
                    {
                        if (this.Columns[colDisplayIndex[i]].Visible)
                        {
                            // Inherited colors become six-digit hex: R 255, G 8, B 0 give
                            // "#FF0800"; an empty color emits nothing.
                            foreColor = this.Rows[j].Cells[colDisplayIndex[i]].InheritedStyle.ForeColor;
                            if (foreColor.IsEmpty)
                            {
                                foreStyle = string.Empty;
                            }
                            else
                            {
                                foreStyle = string.Format("color:#{0}{1}{2};", foreColor.R.ToString("X").PadLeft(2, '0'), foreColor.G.ToString("X").PadLeft(2, '0'), foreColor.B.ToString("X").PadLeft(2, '0'));
                            }
                            backColor = this.Rows[j].Cells[colDisplayIndex[i]].InheritedStyle.BackColor;
                            if (backColor.IsEmpty)
                            {
                                backStyle = string.Empty;
                            }
                            else
                            {
                                backStyle = string.Format("background-color:#{0}{1}{2};", backColor.R.ToString("X").PadLeft(2, '0'), backColor.G.ToString("X").PadLeft(2, '0'), backColor.B.ToString("X").PadLeft(2, '0'));
                            }
                            if (this.Rows[j].Cells[colDisplayIndex[i]].InheritedStyle.Font.Bold)
                            {
                                fontStyle = "font-weight:bold";
                            }
                            else
                            {
                                fontStyle = string.Empty;
                            }
                            //
                            if ((foreStyle.Length == 0) & (backStyle.Length == 0) & (fontStyle.Length == 0))
                            {
                                style = string.Empty;
                            }
                            else
                            {
                                style = string.Format("style='{0}{1}{2}'", foreStyle, backStyle, fontStyle);
                            }
                            //
                            if (blnIsEmbedHtmlStyles)
                            {
                                sb.Append("<td style='border-style:solid; border-width: 1px;'>");
                            }
                            else
                            {
                                sb.Append(string.Format("<td {0}>", style));
                            }
                            // Cell text is escaped, line breaks become <br> and tabs spaces, so
                            // multi-line values stay in one cell.
                            sb.Append(this.Rows[j].Cells[colDisplayIndex[i]].FormattedValue.ToString().TrimEnd().Replace("&", "&amp;").Replace("<", "&lt;").Replace("\r\n", "<br>").Replace("\r", "<br>").Replace("\n", "<br>").Replace("\t", " ").Trim());
                            sb.Append("</td>");
                        }
                    }
                    sb.Append("</tr>\n");
                }
                sb.Append("</table></body></html>");
                //
                return sb;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Writes all grid rows, not just the selection, for visible columns in display order, with
        /// optional header names, using the delimiters and qualifiers in exportDef. It then writes
        /// exportDef.AdditionalInformation to a companion file named FileName + ".info.txt". An
        /// existing file's attributes are reset to Normal first so a read-only file can be
        /// overwritten.
        /// </summary>
        public void DataTableToFile(ExportToFileDefinition exportDef)
        {
            FileInfo nf = new FileInfo(exportDef.FileName);
            if (nf.Exists)
            {
                nf.Attributes = FileAttributes.Normal;
            }
            using (StreamWriter sw = new StreamWriter(nf.FullName, false))
            {
                int[] cols = this.GetVisibleColumnIndexesInDisplayIndexOrder();
                string[] colTypes = new string[cols.Length];
                DataTable dt = this.DataSource;
                for (int i = 0; i < colTypes.Length; i++)
                {
                    // Column types come from the table at the grid column's index and choose the
                    // formatting branch in FormatValue.
                    colTypes[i] = dt.Columns[cols[i]].DataType.ToString();
                }
                if (exportDef.IncludeFieldNamesOnFirstRow) 
                {
                    for (int i = 0; i < cols.Length; i++)
                    {
                        // Header names are formatted as strings, so they get the text qualifier.
                        sw.Write(this.FormatValue(this.Columns[cols[i]].HeaderText, (typeof(string)).ToString(), exportDef));
                        if (i == cols.Length - 1)
                        {
                            sw.Write(exportDef.LineDelimiter);
                        }
                        else
                        {
                            sw.Write(exportDef.FieldDelimiter);
                        }
                    }
                }
                for (int i = 0; i < this.RowCount; i++)
                {
                    for (int j = 0; j < cols.Length; j++)
                    {
                        // DBNull cells write nothing, but the delimiter still follows, so every
                        // line keeps the same field count.
                        if (!(this[cols[j], i].Value is System.DBNull))
                        {
                            sw.Write(this.FormatValue(this[cols[j], i].Value.ToString(), colTypes[j], exportDef));
                        }
                        if (j == cols.Length - 1)
                        {
                            sw.Write(exportDef.LineDelimiter);
                        }
                        else
                        {
                            sw.Write(exportDef.FieldDelimiter);
                        }
                    }
                }
                sw.Flush();
                sw.Close();
            }
            using (StreamWriter sw = new StreamWriter(exportDef.FileName + ".info.txt", false))
            {
                sw.Write(exportDef.AdditionalInformation);
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// Formats one value by its type's full name. DateTime: returned as is when neither
        /// qualifier nor format is set, wrapped when only a qualifier is set, otherwise parsed and
        /// re-formatted, with blank text returned trimmed and unqualified. Booleans take their
        /// qualifier; strings and chars take the text qualifier with embedded qualifiers replaced
        /// by DoubleTextQualifier, so a"b becomes "a""b" with double-quote settings. Other types
        /// pass unchanged.
        /// </summary>
        private string FormatValue(string value, string type, ExportToFileDefinition def)
        {
            switch (type)
            {
                case "System.DateTime":
                    if ((def.DateTimeQualifier.Length == 0) & (def.DateTimeFormatString.Length == 0))
                    {
                        return value;
                    }
                    else if (def.DateTimeFormatString.Length == 0)
                    {
                        return string.Format("{0}{1}{0}", def.DateTimeQualifier, value);
                    }
                    else
                    {
                        if (value.Trim().Length == 0)
                        {
                            return value.Trim();
                        }
                        else
                        {
                            // DateTime.Parse uses the current culture, matching the ToString the
                            // caller applied to the cell value.
                            DateTime dt = DateTime.Parse(value);
                            return string.Format("{0}{1}{0}", def.DateTimeQualifier, dt.ToString(def.DateTimeFormatString));
                        }
                    }
                case "System.Boolean":
                    if (def.BooleanQualifier.Length == 0)
                    {
                        return value;
                    }
                    else
                    {
                        return string.Format("{0}{1}{0}", def.BooleanQualifier, value);
                    }
                case "System.Char":
                case "System.String":
                    if (def.TextQualifier.Length == 0)
                    {
                        return value;
                    }
                    else
                    {
                        if (value.IndexOf(def.TextQualifier) == -1)
                        {
                            return string.Format("{0}{1}{0}", def.TextQualifier, value);
                        }
                        else
                        {
                            return string.Format("{0}{1}{0}", def.TextQualifier, value.Replace(def.TextQualifier, def.DoubleTextQualifier));
                        }
                    }
                default:
                    return value;
            }
        }
        #endregion
        /// <summary>
        /// Intercepts key presses before the grid handles them. Shift+Space selects the current
        /// column only when it is not sortable (a sortable column swallows the key), Ctrl+Space
        /// selects the current row, End moves to the last visible cell of the row, and Ctrl+C,
        /// Ctrl+Shift+C and Ctrl+Shift+S copy, open copy special and show the sum. Returning true
        /// marks the key handled.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            if (msg.Msg == 256)
            {
                // The key code is in WParam; modifiers come from Control.ModifierKeys at the
                // moment of processing.
                Keys keyCode = (Keys)((int)msg.WParam);
                bool isShift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                bool isCtrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                //
                if (keyCode == Keys.Space)
                {
                    if (isShift)
                    {
                        // Select Column
                        // No column select if sortable...
                        if (this.Columns[this.CurrentCell.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
                        {
                            return true;
                        }
                        if (this.SelectionMode != DataGridViewSelectionMode.ColumnHeaderSelect)
                        {
                            this.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                        }
                        this.Columns[this.CurrentCell.ColumnIndex].Selected = true;
                        return true;
                    }
                    else if (isCtrl)
                    {
                        // Select Row
                        if (this.SelectionMode != DataGridViewSelectionMode.RowHeaderSelect)
                        {
                            this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                        }
                        this.Rows[this.CurrentCell.RowIndex].Selected = true;
                        return true;
                    }
                    else
                    {
                        return base.PreProcessMessage(ref msg);
                    }
                }
                else if (keyCode == Keys.End)
                {
                    // Scans from the highest column Index down, not in display order, and stops at
                    // the first visible cell; the key then still goes to the base.
                    if (this.ColumnCount > 0 && this.RowCount > 0 && this.CurrentRow != null)
                    {
                        for (int i = this.ColumnCount - 1; i >= 0; i--)
                        {
                            if (this[i, this.CurrentRow.Index].Visible)
                            {
                                this.CurrentCell = this[i, this.CurrentRow.Index];
                                this.FirstDisplayedScrollingColumnIndex = i;
                                break;
                            }
                        }
                    }
                }
                else if (isCtrl & isShift & (keyCode == Keys.C))
                {
                    this.ShowCopySpecial();
                    return true;
                }
                else if (isCtrl & (keyCode == Keys.C))
                {
                    this.CopySelectionToClipboard();
                    return true;
                }
                else if (isCtrl & isShift & (keyCode == Keys.S))
                {
                    this.ShowSumSelection();
                    return true;
                }
            }
            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// Clicks on headers report negative indexes and are left alone; a body click returns the
        /// grid to cell selection.
        /// </summary>
        private void sbDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
            {
                return;
            }
            if (this.SelectionMode != DataGridViewSelectionMode.CellSelect)
            {
                this.SelectionMode = DataGridViewSelectionMode.CellSelect;
            }
            //
            this.CurrentCell.Selected = true;			// without this, current cell Highlight (blue) doesn't appear...
        }

        /// <summary>
        /// Switches to row selection, selects the clicked row and moves the current cell to it,
        /// keeping the current column; CurrentCell must be set.
        /// </summary>
        private void sbDataGridView_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Added this so that +/-/* control selection if using Row Select mode
            if (this.SelectionMode != DataGridViewSelectionMode.RowHeaderSelect)
            {
                this.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            }
            this.Rows[e.RowIndex].Selected = true;
            this.CurrentCell = this[this.CurrentCell.ColumnIndex, e.RowIndex];
        }

        /// <summary>
        /// Selects the clicked column only when column select mode is on and the column is not
        /// sortable, leaving sortable headers to the grid's own sort.
        /// </summary>
        private void sbDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Control Column selection at only certain times...
            if (!this._isColumnSelectMode)
            {
                return;
            }
            // No column select if sortable...
            if (this.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                return;
            }
            // Added this so that +/-/* control selection if using Column Select mode
            if (this.SelectionMode != DataGridViewSelectionMode.ColumnHeaderSelect)
            {
                this.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
            }
            this.Columns[e.ColumnIndex].Selected = true;
            // Keeps the current row while moving the current cell into the clicked column.
            this.CurrentCell = this[e.ColumnIndex, this.CurrentCell.RowIndex];
        }

        #region "Find"
        /// <summary>
        /// Searches outward from the current cell, wrapping around, and stops at the first match,
        /// which isMatch makes current; the current cell itself is never tested. Column-wise order
        /// (or the active column only) walks down or up columns; row-wise walks across rows.
        /// Columns go by Index, not display order. Example: 3x3 grid, current (1,1), row-wise down:
        /// (2,1), row 2, row 0, then (0,1).
        /// </summary>
        public bool Find(string findWhat, bool isSearchByColumn, bool isSearchUp, bool isMatchWholeWord, bool isMatchCase, bool isActiveColumnOnly)
        {
            if (IsEmpty) return false;
            int currentRowIndex = this.CurrentCell.RowIndex;
            int currentColIndex = this.CurrentCell.ColumnIndex;
            // Last valid indexes, not counts, so the loops below use <= and >=.
            int rowCount = this.Rows.Count - 1;
            int columnCount = this.Columns.Count - 1;
            //
            if (!isMatchCase)
            {
                // Lowers the search text once here; isMatch expects it already lowered when case
                // is ignored.
                findWhat = findWhat.ToLower();
            }
            //
            if ((isSearchByColumn) | (isActiveColumnOnly))
            {
                if (isSearchUp)
                {

                    // from the currentRow to the upper rows in same column
                    for (int r = currentRowIndex - 1; r >= 0; r--)
                    {
                        if (this.isMatch(currentColIndex, r, findWhat, isMatchWholeWord, isMatchCase))
                        {
                            return true;
                        }
                    }
                    // With active column only, the other columns are skipped and the search wraps
                    // within the current column.
                    if (!isActiveColumnOnly)
                    {
                        // between left columns and current column;  in the last row then above row...
                        for (int c = currentColIndex - 1; c >= 0; c--)
                        {
                            for (int r = rowCount; r >= 0; r--)
                            {
                                if (this.isMatch(c, r, findWhat, isMatchWholeWord, isMatchCase))
                                {
                                    return true;
                                }
                            }
                        }
                        // between last column and right of current column
                        for (int c = columnCount; c > currentColIndex; c--)
                        {
                            for (int r = rowCount; r >= 0; r--)
                            {
                                if (this.isMatch(c, r, findWhat, isMatchWholeWord, isMatchCase))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    //
                    for (int r = rowCount; r > currentRowIndex; r--)
                    {
                        if (this.isMatch(currentColIndex, r, findWhat, isMatchWholeWord, isMatchCase))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    //from the currentRow to the lower rows in same column
                    for (int r = currentRowIndex + 1; r <= rowCount; r++)
                    {
                        if (isMatch(currentColIndex, r, findWhat, isMatchWholeWord, isMatchCase))
                        {
                            return true;
                        }
                    }
                    if (!isActiveColumnOnly)
                    {
                        // between right columns and the last column, from first row to last row
                        for (int c = currentColIndex + 1; c <= columnCount; c++)
                        {
                            for (int r = 0; r <= rowCount; r++)
                            {
                                if (this.isMatch(c, r, findWhat, isMatchWholeWord, isMatchCase))
                                {
                                    return true;
                                }
                            }
                        }
                        // between first column and current column, from first row to last row...
                        for (int c = 0; c < currentColIndex; c++)
                        {
                            for (int r = 0; r <= rowCount; r++)
                            {
                                if (this.isMatch(c, r, findWhat, isMatchWholeWord, isMatchCase))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    //
                    for (int r = 0; r < currentRowIndex; r++)
                    {
                        if (isMatch(currentColIndex, r, findWhat, isMatchWholeWord, isMatchCase))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                if (isSearchUp)
                {
                    for (int c = currentColIndex - 1; c >= 0; c--)
                    {
                        if (isMatch(c, currentRowIndex, findWhat, isMatchWholeWord, isMatchCase))
                        {
                            return true;
                        }
                    }
                    for (int r = currentRowIndex - 1; r >= 0; r--)
                    {
                        for (int c = columnCount; c >= 0; c--)
                        {
                            if (isMatch(c, r, findWhat, isMatchWholeWord, isMatchCase))
                            {
                                return true;
                            }
                        }
                    }
                    for (int r = rowCount; r > currentRowIndex; r--)
                    {
                        for (int c = columnCount; c >= 0; c--)
                        {
                            if (isMatch(c, r, findWhat, isMatchWholeWord, isMatchCase))
                            {
                                return true;
                            }
                        }
                    }
                    for (int c = columnCount; c > currentColIndex; c--)
                    {
                        if (isMatch(c, currentRowIndex, findWhat, isMatchWholeWord, isMatchCase))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    for (int c = currentColIndex + 1; c <= columnCount; c++)
                    {
                        if (isMatch(c, currentRowIndex, findWhat, isMatchWholeWord, isMatchCase))
                        {
                            return true;
                        }
                    }
                    for (int r = currentRowIndex + 1; r <= rowCount; r++)
                    {
                        for (int c = 0; c <= columnCount; c++)
                        {
                            if (isMatch(c, r, findWhat, isMatchWholeWord, isMatchCase))
                            {
                                return true;
                            }
                        }
                    }
                    for (int r = 0; r < currentRowIndex; r++)
                    {
                        for (int c = 0; c <= columnCount; c++)
                        {
                            if (isMatch(c, r, findWhat, isMatchWholeWord, isMatchCase))
                            {
                                return true;
                            }
                        }
                    }
                    for (int c = 0; c < currentColIndex; c++)
                    {
                        if (isMatch(c, currentRowIndex, findWhat, isMatchWholeWord, isMatchCase))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Hidden columns never match. Whole word means the entire cell text equals the search
        /// text, not a word inside it; otherwise any substring matches. Without match case the cell
        /// text is lowered and compared with the already lowered search text. On a match the cell
        /// becomes current and the selection handler runs.
        /// </summary>
        private bool isMatch(int col, int row, string findWhat, bool isMatchWholeWord, bool isMatchCase)
        {
            string colValue = this[col, row].FormattedValue.ToString();
            // If the cell is not visible, go on to the next one
            if (!this.Columns[col].Visible)
                return false;
            if (isMatchCase)
            {
                if (isMatchWholeWord)
                {
                    if (colValue.Equals(findWhat))
                    {
                        this.CurrentCell = this[col, row];
                        this.sbDataGridView_SelectionChanged(null, null);
                        return true;
                    }
                }
                else
                {
                    if (colValue.IndexOf(findWhat) >= 0)
                    {
                        this.CurrentCell = this[col, row];
                        this.sbDataGridView_SelectionChanged(null, null);
                        return true;
                    }
                }
            }
            else if (isMatchWholeWord)
            {
                if (colValue.ToLower().Equals(findWhat))
                {
                    this.CurrentCell = this[col, row];
                    this.sbDataGridView_SelectionChanged(null, null);
                    return true;
                }
            }
            else
            {
                if (colValue.ToLower().IndexOf(findWhat) >= 0)
                {
                    this.CurrentCell = this[col, row];
                    this.sbDataGridView_SelectionChanged(null, null);
                    return true;
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Public way to rerun the selection handler after outside changes.
        /// </summary>
        public void RefreshSelection()
        {
            this.sbDataGridView_SelectionChanged(null, null);
        }

        /// <summary>
        /// Target of the SelectionChanged event and of the internal refresh calls, which pass null
        /// for both arguments.
        /// </summary>
        private void sbDataGridView_SelectionChanged(object sender, EventArgs e)
        {
        }
        #region "Parameters"
        /// <summary>
        /// Strips the first 7 characters ("System.") from the full type name and lowers the rest:
        /// System.Int32 gives "int32", which is numeric; Byte, SByte and non-numeric types return
        /// false.
        /// </summary>
        private bool IsNumericDataType(Type type)
        {
			switch (type.ToString().Substring(7).ToLower())		// remove "System."
			{
				case "decimal":
				case "double":
				case "single":
				case "int16":
				case "int32":
				case "int64":
				case "uint16":
				case "uint32":
				case "uint64":
					return true;
				default:
					return false;
			}
        }
        #endregion
    }
}
