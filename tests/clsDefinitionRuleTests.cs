/*
 * Checks from a table of cases that clsStoredProcedure and clsViewDef give the same mismatch flag,
 * orphan flag and importance for a pair of definition texts.
 */
using Xunit;

namespace dbAnalyst.Tests
{
	// -- stored procedure and view definitions: the text flags and which of them count as important
	public class clsDefinitionRuleTests
	{
		/// <summary>
		/// Equal texts give no flag and never count as important. Whitespace-only changes give ~
		/// and count only with isFormatImportant, and case-only changes give c and count only with
		/// isCaseImportant. Any other change gives x and counts even with all three false. An empty
		/// right side gives o and counts only with isOrphanImportant.
		/// </summary>
		[Theory]
		[InlineData("select a from b", "select a from b", "", "", false, true, true, true)]
		[InlineData("select a from b", "select  a\n  from b", "~", "", true, false, true, false)]
		[InlineData("select a from b", "select  a\n  from b", "~", "", false, true, false, true)]
		[InlineData("select a from b", "SELECT a FROM b", "c", "", true, true, false, false)]
		[InlineData("select a from b", "SELECT a FROM b", "c", "", false, false, true, true)]
		[InlineData("select a from b", "select a from c", "x", "", true, false, false, false)]
		[InlineData("select a from b", "", "", "o", true, false, false, true)]
		[InlineData("select a from b", "", "", "o", false, true, true, false)]
		public void AnyMismatchTextAndIsImportantDifference(string left, string right, string mismatch, string orphan,
			bool isImportant, bool isCaseImportant, bool isFormatImportant, bool isOrphanImportant)
		{
			clsStoredProcedure objProc = new clsStoredProcedure("dbo.p", 2);
			clsViewDef objView = new clsViewDef("dbo.v", 2);
			objProc.Text[0] = objView.Text[0] = left;
			objProc.Text[1] = objView.Text[1] = right;

			Assert.Equal(mismatch, objProc.AnyMismatchText);
			Assert.Equal(mismatch, objView.AnyMismatchText);
			Assert.Equal(orphan, objProc.AnyOrphan);
			Assert.Equal(orphan, objView.AnyOrphan);
			Assert.Equal(isImportant, objProc.IsImportantDifference(isCaseImportant, isFormatImportant, isOrphanImportant));
			Assert.Equal(isImportant, objView.IsImportantDifference(isCaseImportant, isFormatImportant, isOrphanImportant));
		}
	}
}
