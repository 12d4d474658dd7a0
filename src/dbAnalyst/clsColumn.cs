/*
 * Holds one column's description as seen across several databases, with one array slot per
 * database, and reports where those slots disagree. The loader fills Definition, Datatype,
 * Nullable, Default and Order for each database in which the column appears. It leaves empty
 * strings and zero in the others. IsTablePresent is copied in from the owning table once all
 * databases are loaded. The mismatch checks ignore empty or zero slots, and the orphan check
 * relies on table presence. The Important and Unimportant checks split these findings by the
 * caller's flags, and the Match properties turn each finding into a one-character code.
 */
using System;

namespace dbAnalyst
{
    public class clsColumn
    {
        /// <summary>
        /// Lowercased name used as the lookup key, so "OrderId" in one database and "orderid" in
        /// another land in the same column object.
        /// </summary>
        private string _key;
        private string _name;

        /// <summary>
        /// Each array below has one slot per database, indexed by that database's position in the
        /// comparison's connection list; an empty string or zero marks a database where the column
        /// was not seen.
        /// </summary>
        private string[] _definition;
        private string[] _datatype;
        private string[] _nullable;
        private string[] _default;
        private int[] _order;

        /// <summary>
        /// Stays all false until the owning table's SetColumnTablePresent copies its presence flags
        /// in, so IsAnyOrphan reports nothing before that call.
        /// </summary>
        private bool[] _isTablePresent;

        public clsColumn(string name, int dbInstanceCount)
        {
            _key = BuildKey(name);
            _name = name;

            _definition = new string[dbInstanceCount];
            _datatype = new string[dbInstanceCount];
            _nullable = new string[dbInstanceCount];
            _default = new string[dbInstanceCount];
            _order = new int[dbInstanceCount];

            _isTablePresent = new bool[dbInstanceCount];

            for (int i = 0; i < dbInstanceCount; i++)
            {
                _definition[i] = string.Empty;
                _datatype[i] = string.Empty;
                _nullable[i] = string.Empty;
                _default[i] = string.Empty;
                _order[i] = 0;

                _isTablePresent[i] = false;
            }
        }

        /// <summary>
        /// Case-insensitive key; the loader looks columns up with the result of this same method,
        /// so keys and lookups stay consistent only while both use it.
        /// </summary>
        public static string BuildKey(string name)
        {
            return name.ToLower();
        }

        public string Key
        {
            get { return _key; }
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The array itself is returned, so callers write into its slots directly; this is how the
        /// loader and the owning table fill them.
        /// </summary>
        public bool[] IsTablePresent
        {
            get { return _isTablePresent; }
        }

        public string[] Definition
        {
            get { return _definition; }
        }

        public string[] Datatype
        {
            get { return _datatype; }
        }

        public string[] Nullable
        {
            get { return _nullable; }
        }

        public string[] Default
        {
            get { return _default; }
        }

        public int[] Order
        {
            get { return _order; }
        }

        /// <summary>
        /// Returns true at the first finding whose flag is set, checked in the order datatype,
        /// nullable, default, orphan, order; with every flag false it returns false.
        /// </summary>
        public bool IsImportantDifference(bool isDatatypeImportant,
                                            bool isNullableImportant,
                                            bool isDefaultImportant,
                                            bool isOrphanImportant,
                                            bool isOrderImportant)
        {
            if (isDatatypeImportant && IsAnyMismatchDataType)
            {
                return true;
            }

            if (isNullableImportant && IsAnyMismatchNullable)
            {
                return true;
            }

            if (isDefaultImportant && IsAnyMismatchDefault)
            {
                return true;
            }

            if (isOrphanImportant && IsAnyOrphan)
            {
                return true;
            }

            if (isOrderImportant && IsAnyMisalign)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirror of IsImportantDifference: true when some finding exists whose flag is cleared, so
        /// a column with several kinds of difference can be both important and unimportant.
        /// </summary>
        public bool IsUnimportantDifference(bool isDatatypeImportant,
                                            bool isNullableImportant,
                                            bool isDefaultImportant,
                                            bool isOrphanImportant,
                                            bool isOrderImportant)
        {
            if (!isDatatypeImportant && IsAnyMismatchDataType)
            {
                return true;
            }

            if (!isNullableImportant && IsAnyMismatchNullable)
            {
                return true;
            }

            if (!isDefaultImportant && IsAnyMismatchDefault)
            {
                return true;
            }

            if (!isOrphanImportant && IsAnyOrphan)
            {
                return true;
            }

            if (!isOrderImportant && IsAnyMisalign)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares slot pairs and skips empty slots, so a database lacking the column is not
        /// counted as a datatype difference. Example: datatypes {"int", "", "bigint"} have upper
        /// bound 2; the pair i=0, j=2 compares "int" with "bigint" and returns true. With a single
        /// database the upper bound is 0, the outer loop never runs, and the result is false.
        /// </summary>
        public bool IsAnyMismatchDataType
        {
            get
            {
                for (int i = 0; i <= _datatype.GetUpperBound(0) - 1; i++)
                {
                    for (int j = 1; j <= _datatype.GetUpperBound(0); j++)
                    {
                        if (_datatype[i] != string.Empty
                            && _datatype[j] != string.Empty
                            && _datatype[i] != _datatype[j])
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Same pairwise scan as the datatype check, over the "nulls" or "no nulls" text stored by
        /// the loader.
        /// </summary>
        public bool IsAnyMismatchNullable
        {
            get
            {
                for (int i = 0; i <= _nullable.GetUpperBound(0) - 1; i++)
                {
                    for (int j = 1; j <= _nullable.GetUpperBound(0); j++)
                    {
                        if (_nullable[i] != string.Empty
                            && _nullable[j] != string.Empty
                            && _nullable[i] != _nullable[j])
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        public bool IsAnyMismatchDefault
        {
            get
            {
                for (int i = 0; i <= _default.GetUpperBound(0) - 1; i++)
                {
                    for (int j = 1; j <= _default.GetUpperBound(0); j++)
                    {
                        if (_default[i] != string.Empty
                            && _default[j] != string.Empty
                            && _default[i] != _default[j])
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// True when a database has the owning table but no definition for this column, i.e. the
        /// column is missing from a table that exists there; a database lacking the whole table is
        /// not counted.
        /// </summary>
        public bool IsAnyOrphan
        {
            get
            {
                for (int i = 0; i <= _definition.GetUpperBound(0); i++)
                {
                    if (_isTablePresent[i] && _definition[i].Equals(string.Empty))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Pairwise scan of the 1-based column positions, where 0 means the column was absent.
        /// Example: orders {3, 0, 4} skip the 0 and compare 3 with 4, returning true.
        /// </summary>
        public bool IsAnyMisalign
        {
            get
            {
                for (int i = 0; i <= _definition.GetUpperBound(0) - 1; i++)
                {
                    for (int j = 1; j <= _definition.GetUpperBound(0); j++)
                    {
                        if (_order[i] != 0
                            && _order[j] != 0
                            && _order[i] != _order[j])
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Each Match property reduces one finding to a one-character code, or to an empty string
        /// when there is no such finding.
        /// </summary>
        public string MatchAnyMismatchDatatype
        {
            get
            {
                return IsAnyMismatchDataType ? "t" : string.Empty;
            }
        }

        public string MatchAnyMismatchNullable
        {
            get
            {
                return IsAnyMismatchNullable ? "n" : string.Empty;
            }
        }

        public string MatchAnyMismatchDefault
        {
            get
            {
                return IsAnyMismatchDefault ? "d" : string.Empty;
            }
        }

        public string MatchAnyOrphan
        {
            get
            {
                return IsAnyOrphan ? "o" : string.Empty;
            }
        }

        public string MatchAnyMisalign
        {
            get
            {
                return IsAnyMisalign ? "#" : string.Empty;
            }
        }
    }
}
