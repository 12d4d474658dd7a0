/*
 * Checks the comparison model's rules on objects built by hand, with no database. It covers
 * clsSQLStatement's conformed text, and the one-letter difference flags plus important/unimportant
 * decisions on columns, tables, indexes, foreign keys and row counts. Flags are read as
 * concatenated strings, so one assertion covers several properties. The importance methods take
 * one boolean per kind of difference. The two settings tests point AppSettings at a test data
 * folder before calling Initialize, then check persistence across a second Initialize and rollback
 * of queued writes.
 */
using System;
using Xunit;

namespace dbAnalyst.Tests
{
	// -- the rules that the comparison's flags and filters rest on
	public class clsRuleTests
	{
		/// <summary>
		/// Comments outside literals are removed and brackets around identifiers are dropped unless
		/// the name holds a space. Runs of whitespace collapse and operators get single spaces.
		/// Lines break before clause keywords and list commas, with "left outer join" kept
		/// together. A trailing semicolon before a comment disappears, while the one before "go"
		/// stays on its own line.
		/// </summary>
		[Theory]
		[InlineData("SELECT [a], 'x -- y' /* c */ FROM [t] WHERE b = 1; -- note", "SELECT a\n, 'x -- y'\nFROM t\nWHERE b = 1")]
		[InlineData("select a from t left  outer join u on t.id = u.id\r\n  order by a", "select a\nfrom t\nleft outer join u on t.id = u.id\norder by a")]
		[InlineData("exec p @x = 1 ;\ngo", "exec p @x = 1\n;\n\ngo")]
		[InlineData("select 'it''s' from t where a<>b or c >= 1", "select 'it''s'\nfrom t\nwhere a <> b\nor c >= 1")]
		[InlineData("select '[x]' as [my col], [a] from [dbo].[t]", "select '[x]' as [my col]\n, a\nfrom dbo.t")]
		public void ConformedSqlDropsCommentsKeepsLiteralsAndBreaksAtKeywords(string sql, string conformed)
		{
			Assert.Equal(conformed, new clsSQLStatement(sql).ConformedSQL);
		}

		[Fact]
		public void ConformedSqlThrowsOnAnUnclosedLiteral()
		{
			// The position is the zero-based index of the opening quote: "select " fills 0 to 6,
			// so the quote is at 7.
			Assert.Equal("Unclosed literal ' at 7", Assert.Throws<Exception>(() => new clsSQLStatement("select 'abc")).Message);
		}

		/// <summary>
		/// Builds a column with one entry per database. Definition copies the data type, so a
		/// non-empty definition marks the column as present there.
		/// </summary>
		private static clsColumn Column(string[] datatype, string[] nullable, string[] defaults, int[] order, bool[] isTablePresent)
		{
			clsColumn objColumn = new clsColumn("c", datatype.Length);
			for (int i = 0; i < datatype.Length; i++)
			{
				objColumn.Datatype[i] = datatype[i];
				objColumn.Nullable[i] = nullable[i];
				objColumn.Default[i] = defaults[i];
				objColumn.Definition[i] = datatype[i];
				objColumn.Order[i] = order[i];
				objColumn.IsTablePresent[i] = isTablePresent[i];
			}
			return objColumn;
		}

		[Fact]
		public void ColumnFlagsIgnoreDatabasesWithoutTheColumn()
		{
			bool[] present = { true, true, true };
			clsColumn objSame = Column(new[] { "int", "", "int" }, new[] { "nulls", "", "nulls" }, new[] { "0", "", "0" }, new[] { 1, 0, 1 }, new[] { true, false, true });
			// The middle database has no table, so its empty values are ignored and no flag is
			// raised.
			Assert.Equal(string.Empty, objSame.MatchAnyMismatchDatatype + objSame.MatchAnyMismatchNullable + objSame.MatchAnyMismatchDefault + objSame.MatchAnyOrphan + objSame.MatchAnyMisalign);

			clsColumn objDiffer = Column(new[] { "int", "", "bigint" }, new[] { "nulls", "", "no nulls" }, new[] { "0", "", "1" }, new[] { 1, 0, 2 }, present);
			// With the table present everywhere, the empty middle column and the third database's
			// values raise every flag: t data type, n nullable, d default, o orphan and # order.
			Assert.Equal("tndo#", objDiffer.MatchAnyMismatchDatatype + objDiffer.MatchAnyMismatchNullable + objDiffer.MatchAnyMismatchDefault + objDiffer.MatchAnyOrphan + objDiffer.MatchAnyMisalign);
		}

		[Theory]
		[InlineData(0, true, false)]
		[InlineData(1, true, false)]
		[InlineData(2, true, false)]
		[InlineData(3, true, false)]
		[InlineData(4, true, false)]
		[InlineData(0, false, true)]
		[InlineData(4, false, true)]
		public void ColumnAndTableImportanceFollowTheBoxes(int difference, bool isImportant, bool isUnimportant)
		{
			// difference picks what the second database changes: 0 data type, 1 nullable, 2
			// default, 3 definition emptied so the column is missing, 4 order. The boxes follow
			// the same order.
			string[] datatype = { "int", difference == 0 ? "bigint" : "int" };
			string[] nullable = { "nulls", difference == 1 ? "no nulls" : "nulls" };
			string[] defaults = { "0", difference == 2 ? "1" : "0" };
			string[] definition = { "x", difference == 3 ? string.Empty : "x" };
			int[] order = { 1, difference == 4 ? 2 : 1 };
			clsColumn objColumn = Column(datatype, nullable, defaults, order, new[] { true, true });
			objColumn.Definition[1] = definition[1];
			// Each row ends with all five boxes equal: all on for an important difference, all off
			// for an unimportant one.
			bool[] boxes = { !isUnimportant, !isUnimportant, !isUnimportant, !isUnimportant, !isUnimportant };
			boxes[difference] = isImportant;

			Assert.Equal(isImportant, objColumn.IsImportantDifference(boxes[0], boxes[1], boxes[2], boxes[3], boxes[4]));
			Assert.Equal(isUnimportant, objColumn.IsUnimportantDifference(boxes[0], boxes[1], boxes[2], boxes[3], boxes[4]));

			clsTable objTable = new clsTable(false, "dbo", "t", 2);
			objTable.IsPresent[0] = objTable.IsPresent[1] = true;
			objTable.Columns.Add(objColumn.Key, objColumn);
			// A one-column table answers as its column does. The leading true is the table-orphan
			// box, which has no effect here since the table exists in both databases.
			Assert.Equal(isImportant, objTable.IsImportantDifference(true, boxes[0], boxes[1], boxes[2], boxes[3], boxes[4]));
			Assert.Equal(isUnimportant, objTable.IsUnimportantDifference(true, boxes[0], boxes[1], boxes[2], boxes[3], boxes[4]));
		}

		[Fact]
		public void TableOnlyInOneDatabaseIsFlaggedPNotItsColumns()
		{
			clsTable objTable = new clsTable(false, "dbo", "t", 2);
			objTable.IsPresent[0] = true;
			clsColumn objColumn = new clsColumn("c", 2);
			objColumn.Definition[0] = objColumn.Datatype[0] = "int";
			objColumn.Order[0] = 1;
			objTable.Columns.Add(objColumn.Key, objColumn);
			objTable.SetColumnTablePresent();

			// The table is missing from the second database. SetColumnTablePresent makes its
			// column skip that database, so only the table's own "p" flag is raised.
			Assert.Equal("p", objTable.AnyOrphanTable);
			Assert.Equal(string.Empty, objTable.MatchAnyOrphan + objTable.MatchAnyMismatchDatatype + objTable.MatchAnyMisalign);
			// The first argument alone decides a missing table: on, it is important even with
			// every column box off; off, it is unimportant even with them all on.
			Assert.True(objTable.IsImportantDifference(true, false, false, false, false, false));
			Assert.False(objTable.IsImportantDifference(false, true, true, true, true, true));
			Assert.True(objTable.IsUnimportantDifference(false, true, true, true, true, true));
			// Keys are "T." or "V." plus schema and name in lower case, whatever case BuildKey is
			// given.
			Assert.Equal("T.dbo.t", objTable.Key);
			Assert.Equal("V.dbo.t", clsTable.BuildKey(true, "DBO", "T"));
		}

		/// <summary>
		/// Names and properties compare ignoring case, so the first row raises no flags. "n" is a
		/// name difference, "p" a properties difference, "o" a name missing in one database.
		/// </summary>
		[Theory]
		[InlineData("IX_a", "ix_A", "nonclustered", "NONCLUSTERED", "", false)]
		[InlineData("ix_a", "ix_b", "nonclustered", "nonclustered", "n", true)]
		[InlineData("ix_a", "ix_a", "nonclustered", "nonclustered|unique", "p", true)]
		[InlineData("ix_a", "", "nonclustered", "", "o", true)]
		public void IndexAndForeignKeyFlags(string name0, string name1, string properties0, string properties1, string flags, bool isImportant)
		{
			clsIndex objIndex = new clsIndex("dbo.t", " +c\n", 2);
			objIndex.Names[0] = name0;
			objIndex.Names[1] = name1;
			objIndex.Properties[0] = properties0;
			objIndex.Properties[1] = properties1;
			Assert.Equal(flags, objIndex.AnyMismatchName + objIndex.AnyMismatchProperties + objIndex.AnyOrphan);
			Assert.Equal(isImportant, objIndex.IsImportantDifference(true, true, true));
			// Turning off only the box for the raised flag makes the same index unimportant.
			Assert.False(objIndex.IsImportantDifference(flags != "n", flags != "p", flags != "o"));
			// The column list is stored with the surrounding spaces and line break trimmed.
			Assert.Equal("+c", objIndex.Columns);

			// Foreign keys have no properties, so the "p" row stops before them.
			if (flags == "p")
			{
				return;
			}
			clsForeignKey objForeignKey = new clsForeignKey("dbo.t.c", "dbo.u.id", 2);
			objForeignKey.Name[0] = name0;
			objForeignKey.Name[1] = name1;
			Assert.Equal(flags, objForeignKey.AnyMismatchName + objForeignKey.AnyOrphan);
			Assert.Equal(isImportant, objForeignKey.IsImportantDifference(true, true));
			Assert.False(objForeignKey.IsImportantDifference(flags != "n", flags != "o"));
		}

		/// <summary>
		/// A count of -1 means the table is absent: it raises "o" and is left out of the count
		/// comparison. So 5, -1, 5 gives no "#", while 5, 7, -1 gives both flags.
		/// </summary>
		[Theory]
		[InlineData(5, 5, 5, "", false)]
		[InlineData(5, -1, 5, "o", true)]
		[InlineData(5, 7, -1, "#o", true)]
		public void RowCountFlags(int count0, int count1, int count2, string flags, bool isImportant)
		{
			clsRowCount objRowCount = new clsRowCount("dbo.t", 3);
			// Before any count is set, the row count already reports "o".
			Assert.Equal("o", objRowCount.AnyOrphan);
			objRowCount.RowCount[0] = count0;
			objRowCount.RowCount[1] = count1;
			objRowCount.RowCount[2] = count2;
			Assert.Equal(flags, objRowCount.AnyMismatchRowCount + objRowCount.AnyOrphan);
			Assert.Equal(isImportant, objRowCount.IsImportantDifference(true, true));
			Assert.False(objRowCount.IsImportantDifference(false, false));
		}

		[Fact]
		public void SettingsSurviveANewInitializeOnTheSameFile()
		{
			clsTestSupport.UseDataFolder();
			AppSettings.Initialize();
			// Defaults after the first Initialize: an empty compare utility and the about form
			// shown at startup.
			Assert.Equal(string.Empty, AppSettings.Application_CompareUtility);
			Assert.True(AppSettings.Application_ShowAboutFormAtStartup);
			AppSettings.Application_CompareUtility = "/opt/it's/compare";
			AppSettings.Application_ShowAboutFormAtStartup = false;
			// A second Initialize on the same file must read back the stored values, apostrophe
			// included, rather than reset them.
			AppSettings.Initialize();
			Assert.Equal("/opt/it's/compare", AppSettings.Application_CompareUtility);
			Assert.False(AppSettings.Application_ShowAboutFormAtStartup);
		}

		[Fact]
		public void QueuedSettingsAreAllUndoneWhenOneFails()
		{
			clsTestSupport.UseDataFolder();
			AppSettings.Initialize();
			using (System.Data.SQLite.SQLiteConnection cx = new System.Data.SQLite.SQLiteConnection("Data Source=" + AppSettings.Application_DataFolder + "dbAnalyst_Settings.db"))
			{
				cx.Open();
				// The trigger aborts any insert of the about-form key, so the second queued write
				// fails.
				new System.Data.SQLite.SQLiteCommand("create trigger refuse before insert on settings_tb when new.key_tx = 'Application_ShowAboutFormAtStartup' begin select raise(abort, 'refused'); end", cx).ExecuteNonQuery();
			}
			// With immediate execution off, the setters only queue their writes. Turning it back
			// on runs the queue, which throws.
			AppSettings.IsImmediateExecute = false;
			AppSettings.Application_CompareUtility = "/usr/bin/diff";
			AppSettings.Application_ShowAboutFormAtStartup = false;
			Assert.Throws<System.Data.SQLite.SQLiteException>(() => AppSettings.IsImmediateExecute = true);
			// The compare utility is still empty, so the first queued write was undone along with
			// the failing one.
			Assert.Equal(string.Empty, AppSettings.Application_CompareUtility);
		}
	}
}
