/*
 * Exercises the result grid, sbDataGridView, through keyboard shortcuts and its public calls:
 * copying, copy-special formats, column selection, find, sort, filter, freeze, pivot and file
 * export. Each test builds its own form holding the three-row table from usrGrid. It then drives
 * the grid and compares clipboard text, row order or returned tables with literal expectations. It
 * closes the hosting form at the end. Selections are set cell by cell through usrSelect. Copies
 * that go through the dialog rely on clsModalWatcher to act on the modal frmCopySpecial while the
 * key press that opens it is still running.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DaldaTra.DotNet.ApplicationBase.DataGrid;
using Xunit;

namespace dbAnalyst.Tests
{
	// -- sbDataGridView, the result grid: its keys and public calls
	public class clsGridTests
	{
		/// <summary>
		/// The three rows each serve a feature. qty 3 appears twice for filtering and find.
		/// "Banana" is capitalised for case-sensitive search and sorting. The null note covers null
		/// filters, null sorting and empty output cells, and the quoted note covers escaping.
		/// </summary>
		private static sbDataGridView usrGrid()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("name", typeof(string));
			dt.Columns.Add("qty", typeof(int));
			dt.Columns.Add("note", typeof(string));
			dt.Rows.Add("apple", 3, "red fruit");
			dt.Rows.Add("Banana", 12, DBNull.Value);
			dt.Rows.Add("cherry", 3, "say \"hi\"");
			return clsTestSupport.Grid(dt);
		}

		/// <summary>
		/// Selects the inclusive rectangle from (col1,row1) to (col2,row2), column first as the
		/// grid indexer takes it. Setting the current cell also selects that cell, so the selection
		/// is cleared afterwards and exactly the rectangle is left selected.
		/// </summary>
		private static void usrSelect(sbDataGridView dgv, int col1, int row1, int col2, int row2)
		{
			dgv.CurrentCell = dgv[col1, row1];
			dgv.ClearSelection();
			for (int c = col1; c <= col2; c++)
			{
				for (int r = row1; r <= row2; r++)
				{
					dgv[c, r].Selected = true;
				}
			}
		}

		/// <summary>
		/// Reads the first column of every row in display order, so after sorting or filtering the
		/// string shows which rows remain and in what order, e.g. "apple;cherry;".
		/// </summary>
		private static string Names(sbDataGridView dgv)
		{
			string s = string.Empty;
			foreach (DataGridViewRow objRow in dgv.Rows)
			{
				s += objRow.Cells[0].Value + ";";
			}
			return s;
		}

		/// <summary>
		/// Each expected block ends with a line break because the grid's text output terminates
		/// every line, the last one included.
		/// </summary>
		private static string Lines(params string[] lines)
		{
			return string.Join(Environment.NewLine, lines) + Environment.NewLine;
		}

		[Fact]
		public void CtrlCCopiesTheSelection()
		{
			sbDataGridView dgv = usrGrid();
			usrSelect(dgv, 0, 0, 1, 1);
			// Key returns whether the grid handled the shortcut. For a 2 by 2 selection the copied
			// text carries a header line and a leading tab on every line. Line endings are
			// normalised before comparing.
			Assert.True(clsTestSupport.Key(dgv, Keys.C, Keys.Control));
			Assert.Equal("\tname\tqty\n\tapple\t3\n\tBanana\t12", Clipboard.GetText().Replace("\r\n", "\n").TrimEnd());
			usrSelect(dgv, 0, 2, 0, 2);
			clsTestSupport.Key(dgv, Keys.C, Keys.Control);
			// A single selected cell is copied as its bare value, with no header and no leading
			// tab.
			Assert.Equal("cherry", Clipboard.GetText().TrimEnd());
			dgv.FindForm().Close();
		}

		[Fact]
		public void CopySpecialFixedWidthAndHtml()
		{
			sbDataGridView dgv = usrGrid();
			usrSelect(dgv, 0, 0, 2, 2);
			// Without wrapping, each column is as wide as its widest entry plus one space: name 6
			// for "Banana", qty 3, note 9 for "red fruit". The null note prints as blanks.
			string strNoWrap = Lines("name   qty note      ", "------ --- --------- ", "apple  3   red fruit ", "Banana 12            ", "cherry 3   say \"hi\"  ");
			Assert.Equal(strNoWrap, dgv.DataTableToString(0, false, false, false).ToString());
			// A wrap length of 5 splits cells into 5-character chunks on continuation lines, e.g.
			// "Banana" becomes "Banan" then "a". The row-number gutter stays blank on continuation
			// and border lines.
			Assert.Equal(Lines("  +-----+---+-----+", "  |name |qty|note |", "  +-----+---+-----+",
				"1 |apple|3  |red f|", "  |     |   |ruit |", "  +-----+---+-----+",
				"2 |Banan|12 |     |", "  |a    |   |     |", "  +-----+---+-----+",
				"3 |cherr|3  |say \"|", "  |y    |   |hi\"  |", "  +-----+---+-----+"),
				dgv.DataTableToString(5, true, true, true).ToString());
			// Only the last flag differs from the first call, and it adds a two-character
			// row-number gutter.
			Assert.Equal(Lines("  name   qty note      ", "  ------ --- --------- ", "1 apple  3   red fruit ", "2 Banana 12            ", "3 cherry 3   say \"hi\"  "),
				dgv.DataTableToString(0, false, false, true).ToString());
			// The integer column is right-aligned in the column group. The null note gives an
			// empty cell that still carries the style attribute.
			string strHtml = dgv.DataTableToHTML(false, 9).ToString();
			Assert.Contains("font-size:9pt;", strHtml);
			Assert.Contains("<col align='left'><col align='right'><col align='left'>", strHtml);
			Assert.Contains("<tr><th>name</th><th>qty</th><th>note</th></tr>", strHtml);
			Assert.Contains(">Banana</td><td style='color:#000000;background-color:#FFFFFF;'>12</td><td style='color:#000000;background-color:#FFFFFF;'></td></tr>", strHtml);

			// Starts true so that the assertion below fails if the dialog callback never ran.
			bool isWrapLengthEnabled = true;
			using (new clsModalWatcher(typeof(frmCopySpecial), dlg =>
			{
				((frmCopySpecial)dlg).ApplFormat = "FixedWidth";
				isWrapLengthEnabled = ((frmCopySpecial)dlg).nudFixedWidthWrapLength.Enabled;
				((frmCopySpecial)dlg).btnCopy.PerformClick();
			}))
			{
				// Ctrl+Shift+C opens frmCopySpecial modally. The watcher picks fixed width and
				// clicks Copy, so the clipboard must equal the unwrapped text from the direct call
				// above.
				Assert.True(clsTestSupport.Key(dgv, Keys.C, Keys.Control | Keys.Shift));
			}
			Assert.Equal(strNoWrap, Clipboard.GetText());
			Assert.False(isWrapLengthEnabled);		// wrapping starts unchecked

			// Braces and an accented letter force the RTF writer to escape: the expected RTF has
			// the braces backslash-escaped and the letter written as a Unicode escape with a
			// fallback character.
			dgv[2, 0].Value = "{café}";
			using (new clsModalWatcher(typeof(frmCopySpecial), dlg =>
			{
				((frmCopySpecial)dlg).ApplFormat = "FixedWidth";
				((frmCopySpecial)dlg).btnCopy.PerformClick();
			}))
			{
				clsTestSupport.Key(dgv, Keys.C, Keys.Control | Keys.Shift);
			}
			Assert.Contains(@"apple  3   \{caf\u233?\}", (string)Clipboard.GetData(DataFormats.Rtf));
			// Clicking Copy without choosing a format leaves the dialog's default, which is read
			// back here as HTML.
			using (new clsModalWatcher(typeof(frmCopySpecial), dlg => ((frmCopySpecial)dlg).btnCopy.PerformClick()))
			{
				clsTestSupport.Key(dgv, Keys.C, Keys.Control | Keys.Shift);
			}
			string strClipHtml = (string)Clipboard.GetData(DataFormats.Html);
			// The HTML clipboard header states its end offset in bytes. The count is therefore
			// taken in UTF-8 from the first '<', where "é" takes two bytes, then 101 is added and
			// the result is written as nine zero-padded digits.
			Assert.Contains("EndHTML:" + (System.Text.Encoding.UTF8.GetByteCount(strClipHtml.Substring(strClipHtml.IndexOf('<'))) + 101).ToString("000000000"), strClipHtml);
			dgv.FindForm().Close();
		}

		[Fact]
		public void ShiftSpaceSelectsTheColumnOnlyWhenItIsNotSortable()
		{
			sbDataGridView dgv = usrGrid();
			// Remembered so the first key press can be shown to leave the mode unchanged.
			DataGridViewSelectionMode selectionMode = dgv.SelectionMode;
			dgv.CurrentCell = dgv[1, 1];
			// The columns are still sortable here, so Shift+Space must neither change the
			// selection mode nor select the column.
			clsTestSupport.Key(dgv, Keys.Space, Keys.Shift);
			Assert.Equal(selectionMode, dgv.SelectionMode);
			Assert.False(dgv.Columns[1].Selected);
			usrSelect(dgv, 0, 2, 0, 2);
			clsTestSupport.Key(dgv, Keys.C, Keys.Control);
			Assert.Equal("cherry", Clipboard.GetText().TrimEnd());
			foreach (DataGridViewColumn objColumn in dgv.Columns)
			{
				objColumn.SortMode = DataGridViewColumnSortMode.NotSortable;		// as frmMain makes the tables grid's columns
			}
			dgv.CurrentCell = dgv[1, 1];
			clsTestSupport.Key(dgv, Keys.Space, Keys.Shift);
			// Once every column is NotSortable, the same key switches the grid to
			// ColumnHeaderSelect and selects the current cell's column, index 1.
			Assert.Equal(DataGridViewSelectionMode.ColumnHeaderSelect, dgv.SelectionMode);
			Assert.True(dgv.Columns[1].Selected);
			dgv.FindForm().Close();
		}

		/// <summary>
		/// By row, the search goes left to right and then to the next row, starting after the
		/// current cell. By column, it goes down a column and then on to the next. Example:
		/// searching up by column from (0,2) for "3" passes (0,1) and (0,0), wraps to (2,2), (2,1)
		/// and (2,0), then finds (1,2). Matching ignores case unless isCase is set, and whole word
		/// rejects "Ban" inside "Banana".
		/// </summary>
		[Theory]
		[InlineData(0, 0, "3", false, false, false, false, true, 1, 0)]		// by row, down: the next cell of the row
		[InlineData(1, 0, "3", false, false, false, false, true, 1, 2)]		// by row, down: the rows below
		[InlineData(0, 0, "r", false, false, false, false, true, 2, 0)]		// by row
		[InlineData(0, 0, "r", true, false, false, false, true, 0, 2)]		// by column
		[InlineData(0, 2, "3", false, true, false, false, true, 1, 0)]		// by row, up
		[InlineData(0, 0, "fruit", false, true, false, false, true, 2, 0)]	// by row, up: wraps to the right of the current cell
		[InlineData(0, 2, "3", true, true, false, false, true, 1, 2)]		// by column, up: wraps to the last column, bottom up
		[InlineData(0, 0, "banana", false, false, false, false, true, 0, 1)]
		[InlineData(0, 0, "banana", false, false, false, true, false, 0, 0)]	// case
		[InlineData(0, 0, "Ban", false, false, true, true, false, 0, 0)]		// whole word
		[InlineData(0, 0, "Banana", false, false, true, true, true, 0, 1)]
		public void Find(int col, int row, string findWhat, bool isByColumn, bool isUp, bool isWholeWord, bool isCase, bool isFound, int foundCol, int foundRow)
		{
			sbDataGridView dgv = usrGrid();
			dgv.CurrentCell = dgv[col, row];
			// When nothing matches, Find returns false and the current cell stays put, which is
			// why the failing rows expect the starting cell.
			Assert.Equal(isFound, dgv.Find(findWhat, isByColumn, isUp, isWholeWord, isCase, false));
			Assert.Equal(new[] { foundCol, foundRow }, new[] { dgv.CurrentCell.ColumnIndex, dgv.CurrentCell.RowIndex });
			dgv.FindForm().Close();
		}

		[Fact]
		public void SortAscendingDescendingNone()
		{
			sbDataGridView dgv = usrGrid();
			dgv.CurrentCell = dgv[2, 0];
			// Sorting uses the current cell's column, note. Banana's null note sorts first
			// ascending and last descending.
			dgv.ColumnSortAscending();
			Assert.Equal("Banana;apple;cherry;", Names(dgv));
			dgv.ColumnSortDescending();
			Assert.Equal("cherry;apple;Banana;", Names(dgv));
			// SortedColumnText gives the bracketed column and its direction, or "none" once
			// cleared. ColumnSortNone restores the table's original row order.
			Assert.Equal("[note] DESC", dgv.SortedColumnText);
			dgv.ColumnSortNone();
			Assert.Equal("apple;Banana;cherry;", Names(dgv));
			Assert.Equal("none", dgv.SortedColumnText);
			dgv.FindForm().Close();
		}

		[Fact]
		public void FilterOnCurrentCellIsAdditiveWithCtrlForNotAndNullCells()
		{
			sbDataGridView dgv = usrGrid();
			dgv.CurrentCell = dgv[1, 0];
			// Filtering on the current cell keeps rows equal to its value: qty 3 keeps apple and
			// cherry, and the display text appends the remaining row count.
			dgv.FilterOnCurrentCellAdditive();
			Assert.Equal("apple;cherry;", Names(dgv));
			Assert.Equal("[qty] = '3' (2 rows)", dgv.RowFilterDisplay);
			Assert.True(dgv.IsFiltered);
			dgv.CurrentCell = dgv[0, 0];
			// Holding Control turns the condition into not-equal and joins it with "and" to the
			// filter already in place, which leaves only cherry.
			clsTestSupport.Hold(Keys.Control);
			dgv.FilterOnCurrentCellAdditive();
			clsTestSupport.Hold(Keys.None);
			Assert.Equal("cherry;", Names(dgv));
			Assert.Equal("[qty] = '3' and [name] <> 'apple'", dgv.RowFilter);
			dgv.RemoveFilter();
			Assert.Equal("none", dgv.RowFilterDisplay);
			Assert.False(dgv.IsFiltered);

			dgv.CurrentCell = dgv[2, 1];
			// A null cell filters with "is NULL" rather than an equality. With Control held it
			// becomes "not [note] is NULL".
			dgv.FilterOnCurrentCellAdditive();
			Assert.Equal("Banana;", Names(dgv));
			dgv.RemoveFilter();
			dgv.CurrentCell = dgv[2, 1];
			clsTestSupport.Hold(Keys.Control);
			dgv.FilterOnCurrentCellAdditive();
			clsTestSupport.Hold(Keys.None);
			Assert.Equal("apple;cherry;", Names(dgv));
			Assert.Equal("not [note] is NULL", dgv.RowFilter);
			dgv.FindForm().Close();
		}

		[Fact]
		public void FreezeAndUnfreeze()
		{
			sbDataGridView dgv = usrGrid();
			dgv.CurrentCell = dgv[1, 1];
			// Freezing at cell (1,1) freezes the row and column before it, row 0 and column 0, and
			// IsFrozen reports it.
			dgv.Freeze();
			Assert.True(dgv.IsFrozen);
			Assert.True(dgv.Rows[0].Frozen && dgv.Columns[0].Frozen);
			Assert.False(dgv.Rows[1].Frozen || dgv.Columns[1].Frozen);
			dgv.Unfreeze();
			Assert.False(dgv.IsFrozen);
			Assert.False(dgv.Rows[0].Frozen || dgv.Columns[0].Frozen);

			// Freezing follows display order, not column index. With qty shown last and the
			// current cell in qty, name and note come before it. So note is the last frozen column
			// and gets a divider width of 1, while qty stays unfrozen.
			dgv.Columns["qty"].DisplayIndex = Type.GetType("Mono.Runtime") == null ? 2 : 3;	// name, note, qty (as frmArrangeColumns moves a column last)
			dgv.CurrentCell = dgv[1, 1];
			dgv.Freeze();
			Assert.True(dgv.Columns["note"].Frozen && dgv.Columns["note"].DividerWidth == 1);
			Assert.False(dgv.Columns["qty"].Frozen || dgv.Columns["qty"].DividerWidth == 1);
			dgv.FindForm().Close();
		}

		[Fact]
		public void PivotSelectionTurnsSelectedRowsIntoColumns()
		{
			sbDataGridView dgv = usrGrid();
			// Hiding qty shows that pivoting takes only visible columns.
			dgv.Columns[1].Visible = false;
			usrSelect(dgv, 0, 1, 0, 2);
			// Each selected row becomes a column named "Record" plus its 1-based row number. Each
			// visible column becomes a row, headed by its name in the first column "Column". The
			// null note turns into an empty string.
			DataTable dt = dgv.PivotSelection(10);
			Assert.Equal(new object[] { "Column", "Record 2", "Record 3" }, new object[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName, dt.Columns[2].ColumnName });
			Assert.Equal(new object[] { "name", "Banana", "cherry" }, dt.Rows[0].ItemArray);
			Assert.Equal(new object[] { "note", string.Empty, "say \"hi\"" }, dt.Rows[1].ItemArray);
			Assert.Equal(2, dt.Rows.Count);
			// With an argument of 1, only one record column is kept beside "Column", giving 2
			// columns.
			Assert.Equal(2, dgv.PivotSelection(1).Columns.Count);
			dgv.FindForm().Close();
		}

		[Fact]
		public void DataTableToFileQualifiesValuesAndWritesTheInfoFile()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("name", typeof(string));
			dt.Columns.Add("when", typeof(DateTime));
			dt.Columns.Add("ok", typeof(bool));
			dt.Columns.Add("qty", typeof(int));
			// One row with a quote, a date, a boolean and an integer, and one with nulls, between
			// them reach every qualifier.
			dt.Rows.Add("say \"hi\"", new DateTime(2024, 1, 2), true, 3);
			dt.Rows.Add("plain", DBNull.Value, false, DBNull.Value);
			sbDataGridView dgv = clsTestSupport.Grid(dt);
			ExportToFileDefinition def = new ExportToFileDefinition();
			def.FileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
			def.IncludeFieldNamesOnFirstRow = true;
			def.FieldDelimiter = ",";
			def.LineDelimiter = "\n";
			def.TextQualifier = "\"";
			def.DateTimeQualifier = "#";
			def.DateTimeFormatString = "yyyy-MM-dd";
			def.BooleanQualifier = "'";
			def.AdditionalInformation = "exported from test";
			// Text is wrapped in the text qualifier with inner quotes doubled. Dates use the date
			// qualifier and format string, booleans the boolean qualifier, and integers none.
			// Nulls are written empty with no qualifier, and every line, the last included, ends
			// with the line delimiter.
			dgv.DataTableToFile(def);
			Assert.Equal("\"name\",\"when\",\"ok\",\"qty\"\n\"say \"\"hi\"\"\",#2024-01-02#,'True',3\n\"plain\",,'False',\n", File.ReadAllText(def.FileName));
			// The additional information goes to a side file named after the export file with
			// ".info.txt" appended.
			Assert.Equal("exported from test", File.ReadAllText(def.FileName + ".info.txt"));
			dgv.FindForm().Close();
		}
	}
}
