/*
 * Tracks one index shape, a table plus its ordered column list, across several databases,
 * recording the index name and a property string for each database. The key is built from table
 * and columns rather than from the name. As a result, the same index under different names still
 * lines up, and the name difference is reported by AnyMismatchName. Empty name slots mark
 * databases without the index. The three checks yield one-character codes that
 * IsImportantDifference filters.
 */
using System;
using System.Collections.Generic;

namespace dbAnalyst
{
    public class clsIndex
    {
        private string _table;
        /// <summary>
        /// Column list as built by the loader: one column per line, each prefixed "+", "-" or
        /// "(included)".
        /// </summary>
        private string _columns;
        private string[] _name;
        /// <summary>
        /// Per-database property text: the lowercased index type followed by "|unique" and
        /// "|primary" where those apply.
        /// </summary>
        private string[] _properties;

        public clsIndex(string table, string columns, int dbInstanceCount)
        {
            _table = table;
            // Stored trimmed, which drops the loader's trailing newline; the dictionary key is
            // built from the untrimmed text, so this value and the key can differ by that newline.
            _columns = columns.Trim();
            
            _name = new string[dbInstanceCount];
            _properties = new string[dbInstanceCount];

            for (int i = 0; i < _name.Length; i++)
            {
                _name[i] = string.Empty;
            }

            for (int i = 0; i < _properties.Length; i++)
            {
                _properties[i] = string.Empty;
            }
        }

        public string Table
        {
            get { return _table; }
        }

        public string Columns
        {
            get { return _columns; }
        }

        public string[] Names
        {
            get { return _name; }
        }

        public string[] Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// Example: table "dbo.Orders" with columns "+Id\n" gives "dbo.orders::+id\n".
        /// </summary>
        public static string BuildKey(string Table, string Columns)
        {
            return string.Format("{0}::{1}", Table.ToLower(), Columns.ToLower());
        }

        /// <summary>
        /// Returns "n" once two distinct lowercased non-empty names are seen; empty slots are
        /// skipped.
        /// </summary>
        public string AnyMismatchName
        {
            get
            {
                List<string> unique = new List<string>();

                foreach (string n in Names)
                {
                    if (!n.Equals(string.Empty))
                    {
                        if (!unique.Contains(n.ToLower()))
                        {
                            unique.Add(n.ToLower());
                        }

                        if (unique.Count > 1)
                        {
                            return "n";
                        }
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Compares property strings case-insensitively, ignoring empty slots, and returns "p" once
        /// two distinct values appear, e.g. "clustered|unique|primary" in one database and
        /// "nonclustered|unique" in another.
        /// </summary>
        public string AnyMismatchProperties
        {
            get
            {
                List<string> unique = new List<string>();

                foreach (string p in Properties)
                {
                    if (!p.Equals(string.Empty))
                    {
                        if (!unique.Contains(p.ToLower()))
                        {
                            unique.Add(p.ToLower());
                        }

                        if (unique.Count > 1)
                        {
                            return "p";
                        }
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Returns "o" if any database slot has no name, meaning that database has no index of this
        /// shape.
        /// </summary>
        public string AnyOrphan
        {
            get
            {
                foreach (string n in Names)
                {
                    if (n.Equals(string.Empty))
                    {
                        return "o";
                    }
                }

                return string.Empty;
            }
        }

        public bool IsImportantDifference(bool isNameImportant,
                                            bool isPropertiesImportant,
                                            bool isOrphanImportant)
        {
            if (isNameImportant && AnyMismatchName.Length > 0)
            {
                return true;
            }

            if (isPropertiesImportant && AnyMismatchProperties.Length > 0)
            {
                return true;
            }

            if (isOrphanImportant && AnyOrphan.Length > 0)
            {
                return true;
            }

            return false;
        }
    }
}
