/*
 * Tracks one foreign-key column pairing, keyed by its constrained and referenced column paths, and
 * records the constraint name it carries in each database. Empty name slots mark databases without
 * that pairing. AnyMismatchName and AnyOrphan turn the name slots into one-character codes, which
 * IsImportantDifference filters by the caller's flags.
 */
using System;
using System.Collections.Generic;

namespace dbAnalyst
{
    public class clsForeignKey
    {
        private string _constrainedKeys;
        private string _referencedKeys;
        /// <summary>
        /// One constraint name per database slot, left empty where the pairing is absent.
        /// </summary>
        private string[] _name;

        public clsForeignKey(string ConstrainedKeys,
                                string ReferencedKeys,
                                int dbInstanceCount)
        {
            _constrainedKeys = ConstrainedKeys;
            _referencedKeys = ReferencedKeys;

            _name = new string[dbInstanceCount];

            for (int i = 0; i < _name.Length; i++)
            {
                _name[i] = string.Empty;
            }
        }

        public string ConstrainedKeys
        {
            get { return _constrainedKeys; }
        }

        public string ReferencedKeys
        {
            get { return _referencedKeys; }
        }

        public string[] Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Example: "dbo.Order.CustomerId" and "dbo.Customer.Id" give
        /// "dbo.order.customerid--dbo.customer.id"; lowercasing lets the same pairing from
        /// different databases share one entry.
        /// </summary>
        public static string BuildKey(string ConstrainedKeys, string ReferencedKeys)
        {
            return string.Format("{0}--{1}", ConstrainedKeys.ToLower(), ReferencedKeys.ToLower());
        }

        /// <summary>
        /// Collects distinct lowercased non-empty names and returns "n" as soon as a second one
        /// appears, so names that differ only in case count as equal and empty slots are ignored.
        /// </summary>
        public string AnyMismatchName
        {
            get
            {
                List<string> unique = new List<string>();

                foreach (string n in Name)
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
        /// Returns "o" if any database slot is still empty, meaning that database lacks this
        /// pairing.
        /// </summary>
        public string AnyOrphan
        {
            get
            {
                foreach (string n in Name)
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
                                            bool isOrphanImportant)
        {
            if (isNameImportant && (AnyMismatchName.Length > 0))
            {
                return true;
            }

            if (isOrphanImportant && (AnyOrphan.Length > 0))
            {
                return true;
            }

            return false;
        }
    }
}
