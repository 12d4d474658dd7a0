using System;
using System.Collections.Generic;

namespace dbAnalyst
{
	public class clsRowCount
	{
		private string _name;
		private int[] _rowcount;

		public clsRowCount(string Name, int dbInstanceCount)
		{
			_name = Name;
			_rowcount = new int[dbInstanceCount];
			// Every slot starts as missing, so any slot left unset counts as an orphan.
			for (int i = 0; i < _rowcount.Length; i++)
			{
				_rowcount[i] = -1;    // -1 signifies the row doesn't exist in this database
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public int[] RowCount
		{
			get
			{
				// Returns the array itself, so callers fill in the counts in place.
				return _rowcount;
			}
		}

		public string AnyMismatchRowCount
		{
			get
			{
				List<int> results = new List<int>();

				foreach (int rowcounttmp in this.RowCount)
				{
					if (rowcounttmp >= 0)		// a negative count signifies the row doesn't exist in this database
					{
						if (!results.Contains(rowcounttmp))
						{
							results.Add(rowcounttmp);
						}

						// Stops at the second distinct count, and missing databases are skipped,
						// so {5, -1, 5} gives empty and {5, 7, 5} gives "#".
						if (results.Count > 1)
						{
							return "#";
						}
					}
				}

				return string.Empty;
			}
		}


		public string AnyOrphan
		{
			get
			{
				foreach (int rowcounttmp in this.RowCount)
				{
					if (rowcounttmp < 0)		// a negative count signifies the row doesn't exist in this database
					{
						return "o";
					}
				}

				return string.Empty;
			}
		}

		public bool IsImportantDifference(bool isRowCountImportant, bool isOrphanImportant)
		{
			if (isRowCountImportant)
			{
				if (AnyMismatchRowCount.Length > 0)
				{
					return true;
				}
			}

			if (isOrphanImportant)
			{
				if (AnyOrphan.Length > 0)
				{
					return true;
				}
			}

			return false;
		}
	}
}
