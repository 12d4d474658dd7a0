/*
 * Represents one table or view across all compared databases: a presence flag per database slot
 * and a sorted list of its columns keyed by lowercased name. The loader sets IsPresent as rows
 * arrive. SetColumnTablePresent then copies those flags into every column, so column orphan checks
 * can tell a missing column from a missing table. The difference checks and Match properties roll
 * per-column findings up to the table. They add a table-level orphan flag when the object is
 * absent from some database.
 */
using System;
using System.Collections.Generic;

namespace dbAnalyst
{
    public class clsTable
    {
        private string _key;
        private string _schema;
        private string _name;
        private bool _isView;

        /// <summary>
        /// One flag per database slot, false until the loader sees a row for this object in that
        /// database.
        /// </summary>
        private bool[] _isPresent;
        /// <summary>
        /// Keyed by the column key, so iteration runs alphabetically by lowercased name rather than
        /// by column position.
        /// </summary>
        private SortedList<string, clsColumn> _columns;

        public clsTable(bool isView,
                            string schema, string name,
                            int dbInstanceCount)
        {
            _isView = isView;
            _key = BuildKey(isView, schema, name);
            _schema = schema;
            _name = name;

            _isPresent = new bool[dbInstanceCount];
            _columns = new SortedList<string, clsColumn>();

            for (int i = 0; i < dbInstanceCount; i++)
            {
                _isPresent[i] = false;
            }
        }

        /// <summary>
        /// The "V" or "T" prefix keeps a view and a table with the same schema and name apart.
        /// Example: view dbo.Orders gives "V.dbo.orders".
        /// </summary>
        public static string BuildKey(bool isView, string schema, string name)
        {
            return string.Format("{0}.{1}.{2}", isView ? "V" : "T", schema.ToLower(), name.ToLower());
        }

        public string Key
        {
            get { return _key; }
        }

        public string Schema
        {
            get { return _schema; }
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Built from the stored, un-lowercased schema and name, e.g. "dbo.Orders".
        /// </summary>
        public string FullName
        {
            get { return _schema + "." + _name; }
        }

        public bool[] IsPresent
        {
            get { return _isPresent; }
        }

        public bool IsView
        {
            get { return _isView; }
        }

        public SortedList<string, clsColumn> Columns
        {
            get { return _columns; }
        }

        /// <summary>
        /// Must run after every database is loaded; columns start with all table presence false,
        /// and this overwrites every slot of every column with the table's flags.
        /// </summary>
        public void SetColumnTablePresent()
        {
            foreach (clsColumn c in _columns.Values)
            {
                for (int i = 0; i <= _isPresent.GetUpperBound(0); i++)
                {
                    c.IsTablePresent[i] = _isPresent[i];
                }
            }
        }

        /// <summary>
        /// Stops scanning columns at the first one with an important difference; the table orphan
        /// flag is computed beforehand either way and ORed into the result, so with no columns only
        /// that flag decides.
        /// </summary>
        public bool IsImportantDifference(bool isTableOrphanImportant,
                                            bool isDatatypeImportant,
                                            bool isNullableImportant,
                                            bool isDefaultImportant,
                                            bool isOrphanImportant,
                                            bool isOrderImportant)
        {
            bool returnValue = false;

            bool isOrphanTableDifference = isTableOrphanImportant & IsAnyOrphanTable;

            foreach (clsColumn c in Columns.Values)
            {
                returnValue = c.IsImportantDifference(isDatatypeImportant,
                                                        isNullableImportant,
                                                        isDefaultImportant,
                                                        isOrphanImportant,
                                                        isOrderImportant);
                if (returnValue)
                {
                    break;
                }
            }

            return returnValue || isOrphanTableDifference;
        }

        /// <summary>
        /// Same shape as IsImportantDifference with every flag inverted, so a table with several
        /// kinds of difference can be both important and unimportant.
        /// </summary>
        public bool IsUnimportantDifference(bool isTableOrphanImportant,
                                            bool isDatatypeImportant,
                                            bool isNullableImportant,
                                            bool isDefaultImportant,
                                            bool isOrphanImportant,
                                            bool isOrderImportant)
        {
            bool returnValue = false;

            bool isOrphanTableDifference = (!isTableOrphanImportant) & IsAnyOrphanTable;

            foreach (clsColumn c in Columns.Values)
            {
                returnValue = c.IsUnimportantDifference(isDatatypeImportant,
                                                        isNullableImportant,
                                                        isDefaultImportant,
                                                        isOrphanImportant,
                                                        isOrderImportant);
                if (returnValue)
                {
                    break;
                }
            }

            return returnValue || isOrphanTableDifference;
        }

        /// <summary>
        /// True when at least one database slot lacks the object; with every slot present,
        /// including the single-database case, the result is false.
        /// </summary>
        public bool IsAnyOrphanTable
        {
            get
            {
                foreach (bool isPresent in _isPresent)
                {
                    if (!isPresent)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The table-level orphan is reported with the code "p", distinct from the column-level
        /// "o".
        /// </summary>
        public string AnyOrphanTable
        {
            get
            {
                return IsAnyOrphanTable ? "p" : string.Empty;
            }
        }

        /// <summary>
        /// Each Match property returns its code if any column has that finding, stopping at the
        /// first, and uses the same codes as the column's own Match properties.
        /// </summary>
        public string MatchAnyMismatchDatatype
        {
            get
            {
                foreach (clsColumn c in Columns.Values)
                {
                    if (c.IsAnyMismatchDataType)
                    {
                        return "t";
                    }
                }

                return string.Empty;
            }
        }

        public string MatchAnyMismatchNullable
        {
            get
            {
                foreach (clsColumn c in Columns.Values)
                {
                    if (c.IsAnyMismatchNullable)
                    {
                        return "n";
                    }
                }

                return string.Empty;
            }
        }

        public string MatchAnyMismatchDefault
        {
            get
            {
                foreach (clsColumn c in Columns.Values)
                {
                    if (c.IsAnyMismatchDefault)
                    {
                        return "d";
                    }
                }

                return string.Empty;
            }
        }

        public string MatchAnyOrphan
        {
            get
            {
                foreach (clsColumn c in Columns.Values)
                {
                    if (c.IsAnyOrphan)
                    {
                        return "o";
                    }
                }

                return string.Empty;
            }
        }

        public string MatchAnyMisalign
        {
            get
            {
                foreach (clsColumn c in Columns.Values)
                {
                    if (c.IsAnyMisalign)
                    {
                        return "#";
                    }
                }

                return string.Empty;
            }
        }
    }
}
