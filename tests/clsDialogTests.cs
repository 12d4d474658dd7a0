/*
 * Drives the dialogs of frmMain and sbDataGridView, with the callback given to clsModalWatcher
 * acting on each open dialog of the named type. Each test checks what the dialog leaves behind:
 * the saved compare utility, the files and arguments handed to that utility, the selection sum,
 * and the column arrangement.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DaldaTra.DotNet.ApplicationBase.DataGrid;
using Xunit;

namespace dbAnalyst.Tests
{
	public class clsDialogTests
	{
		/// <summary>
		/// Opens Tools &gt; Options, types utility into the box and presses the named button inside
		/// the dialog.
		/// </summary>
		private static void usrAnswerOptions(frmMain frm, string utility, string button)
		{
			using (new clsModalWatcher(typeof(frmOptions), dlg =>
			{
				clsTestSupport.Field<TextBox>(dlg, "txtCompareUtility").Text = utility;
				clsTestSupport.Field<Button>(dlg, button).PerformClick();
			}))
			{
				clsTestSupport.Click(frm, "Handle_tsmiToolsOptions_Click");
			}
		}

		[Fact]
		public void ToolsOptionsStoresTheCompareUtilityOnOkOnly()
		{
			frmMain frm = clsTestSupport.StartMain();
			usrAnswerOptions(frm, "/usr/bin/diff", "btnOK");
			usrAnswerOptions(frm, "/usr/bin/cmp", "btnCancel");
			// Re-reading the settings shows the value from OK kept and the value from Cancel
			// dropped.
			AppSettings.Initialize();
			Assert.Equal("/usr/bin/diff", AppSettings.Application_CompareUtility);
			frm.Close();
		}

		[Fact]
		public void CompareConformedTextWritesBothFilesAndStartsTheUtility()
		{
			frmMain frm = clsTestSupport.StartMain();
			string strArgs = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".args");
			string strUtility = strArgs + ".sh";
			// The script writes 200000 bytes to standard output, then records its arguments one
			// per line in the .args file.
			File.WriteAllText(strUtility, "#!/bin/sh\nhead -c 200000 /dev/zero\nprintf '%s\\n' \"$@\" > '" + strArgs + "'\n");	// a chatty utility
			File.SetAttributes(strUtility, (FileAttributes)unchecked((int)0x80000000 | (0x1ED << 16)));	// executable
			AppSettings.Application_CompareUtility = strUtility;

			// The two texts of this procedure differ in a comment, brackets, a semicolon and
			// letter case. It is loaded into the grid with both text cells of its row selected.
			clsStructureComparison objComparison = clsTestSupport.Comparison();
			clsStoredProcedure objProc = new clsStoredProcedure("dbo.p", 2);
			objProc.Text[0] = "select a -- note\nfrom [t];";
			objProc.Text[1] = "SELECT a FROM t";
			objComparison.StoredProcedures.Add("dbo.p", objProc);
			clsTestSupport.SetField(frm, "_objStructureComparison", objComparison);
			clsTestSupport.Call(frm, "usrResultsLoadStoredProcedures");
			sbDataGridView dgv = clsTestSupport.Field<sbDataGridView>(frm, "_dgvStructureResultsStoredProcedures");
			dgv.ClearSelection();
			dgv[4, 0].Selected = true;
			dgv[3, 0].Selected = true;

			clsTestSupport.Call(frm, "Handle_tsbStoredProcCompare_Click", clsTestSupport.Field<ToolStripButton>(frm, "tsbStoredProcCompare2"), EventArgs.Empty);

			// The left file opens with header lines and the version header and carries an
			// important-note block. It ends with the text stripped of its comment, brackets and
			// semicolon, with FROM on its own line, and the right file ends in the same layout.
			string strLeft = File.ReadAllText(AppSettings.Application_CompareLeftFileName);
			Assert.StartsWith("A\ndb_a\nlocalhost\n\nversion: 1\n\n", strLeft);
			Assert.Contains("-- IMPORTANT NOTE", strLeft);
			Assert.EndsWith("--\n" + new string('-', 60) + "\n\nselect a\nfrom t\n", strLeft);
			Assert.EndsWith("\n\nSELECT a\nFROM t\n", File.ReadAllText(AppSettings.Application_CompareRightFileName));
			// The utility runs apart from the test, so the test waits up to 50 × 100 ms for its
			// .args file.
			for (int i = 0; i < 50 && !File.Exists(strArgs); i++)
			{
				Thread.Sleep(100);
			}
			// The utility gets both file names as its two arguments, left first.
			Assert.Equal(AppSettings.Application_CompareLeftFileName + "\n" + AppSettings.Application_CompareRightFileName + "\n", File.ReadAllText(strArgs));
			frm.Close();
		}

		[Fact]
		public void SumSelectionSkipsBlankAndNonNumericCellsAndTheDialogShowsIt()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("v");
			dt.Rows.Add("1000");
			dt.Rows.Add("234.25");
			// The null and "n/a" cells are skipped, so the sum is 1000 + 234.25 = 1234.25.
			dt.Rows.Add(DBNull.Value);
			dt.Rows.Add("n/a");
			sbDataGridView dgv = clsTestSupport.Grid(dt);
			dgv.SelectAll();
			string strShown = null;
			using (new clsModalWatcher(typeof(frmSumSelection), dlg =>
			{
				strShown = ((frmSumSelection)dlg).usrTextSum;
				dlg.Close();
			}))
			{
				// Ctrl+Shift+S on the grid is handled and opens the sum dialog.
				Assert.True(clsTestSupport.Key(dgv, Keys.S, Keys.Control | Keys.Shift));
			}
			Assert.Equal(1234.25, dgv.SumSelection());
			Assert.Equal("1,234.25", strShown);

			dt = new DataTable();		// number cells under a culture with a decimal comma
			dt.Columns.Add("d", typeof(double));
			dt.Rows.Add(1.5);
			dt.Rows.Add(1000);
			dgv.DataSource = dt;
			dgv.SelectAll();
			System.Globalization.CultureInfo objCulture = Thread.CurrentThread.CurrentCulture;
			// Under de-DE, 1.5 + 1000 = 1001.5 shows a dot for thousands and a comma for decimals.
			// The finally block restores the culture for later tests.
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				using (new clsModalWatcher(typeof(frmSumSelection), dlg =>
				{
					strShown = ((frmSumSelection)dlg).usrTextSum;
					dlg.Close();
				}))
				{
					clsTestSupport.Key(dgv, Keys.S, Keys.Control | Keys.Shift);
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = objCulture;
			}
			Assert.Equal("1.001,5", strShown);
			dgv.FindForm().Close();
		}

		[Fact]
		public void ArrangeColumnsAppliesOrderAndVisibilityOnOkOnlyAndResetColumnOrderUndoesIt()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("a");
			dt.Columns.Add("b");
			dt.Columns.Add("c");
			sbDataGridView dgv = clsTestSupport.Grid(dt);
			// Both passes make the same edits, moving c to the top and unchecking a, yet only the
			// OK pass changes the grid, as the final asserts show.
			foreach (string button in new[] { "btnCancel", "btnOK" })
			{
				string strCaption = null;
				int intWidth = 0, intHeight = 0;
				using (new clsModalWatcher(typeof(frmArrangeColumns), dlg =>
				{
					strCaption = dlg.Text;
					CheckedListBox clb = clsTestSupport.Field<CheckedListBox>(dlg, "clbColumns");
					clb.SelectedIndex = 2;
					clsTestSupport.Field<Button>(dlg, "btnUp").PerformClick();
					clsTestSupport.Field<Button>(dlg, "btnUp").PerformClick();
					clb.SetItemChecked(1, false);
					clsTestSupport.Field<Button>(dlg, button).PerformClick();
				}))
				{
					dgv.ArrangeColumns(dgv.FindForm(), ref intWidth, ref intHeight, "results");
				}
				Assert.Equal("Arrange Columns - results", strCaption);
				// ArrangeColumns sets both ref sizes on each pass.
				Assert.True(intWidth > 0 && intHeight > 0);
			}
			// The result is order c, a, b with a hidden, which comes from the OK pass alone.
			Assert.Equal(new[] { 1, 2, 0 }, new[] { dgv.Columns["a"].DisplayIndex, dgv.Columns["b"].DisplayIndex, dgv.Columns["c"].DisplayIndex });
			Assert.Equal(new[] { false, true, true }, new[] { dgv.Columns["a"].Visible, dgv.Columns["b"].Visible, dgv.Columns["c"].Visible });
			dgv.ResetColumnOrder();
			// The last element is Columns.Count, still 3 after the reset.
			Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { dgv.Columns["a"].DisplayIndex, dgv.Columns["b"].DisplayIndex, dgv.Columns["c"].DisplayIndex, dgv.Columns.Count });
			Assert.True(dgv.Columns["a"].Visible);
			dgv.FindForm().Close();
		}
	}
}
