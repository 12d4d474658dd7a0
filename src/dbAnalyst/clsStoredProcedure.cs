/*
 * Collects the text of one stored procedure from each database and classifies how the copies
 * differ. The loader fills text slots by appending chunks. Slots stay empty for databases without
 * the procedure, and AnyOrphan reports these. AnyMismatchText grades differences at three levels,
 * and IsImportantDifference decides from the caller's flags which levels count.
 */
using System;
using System.Collections.Generic;

namespace dbAnalyst
{
    public class clsStoredProcedure
    {
        private string _name;
        /// <summary>
        /// One procedure text per database slot; the loader appends with +=, so each slot starts as
        /// an empty string rather than null.
        /// </summary>
        private string[] _text;

        public clsStoredProcedure(string Name,
                                    int dbInstanceCount)
        {
            _name = Name;

            _text = new string[dbInstanceCount];

            for (int i = 0; i < _text.Length; i++)
            {
                _text[i] = string.Empty;
            }
        }

        public string Name
        {
            get { return _name; }
        }

        public string[] Text
        {
            get { return _text; }
        }

        /// <summary>
        /// Builds three sets of distinct non-empty texts: trimmed raw text, trimmed text after
        /// AppUtility.ConformString, and that conformed text lowercased. Returns empty when at most
        /// one raw text exists, "~" when raw texts differ but conformed ones agree, "c" when they
        /// agree only once lowercased, and "x" otherwise. Empty slots are skipped, so a procedure
        /// found in only one database reports no text mismatch.
        /// </summary>
        public string AnyMismatchText
        {
            get
            {
                List<string> unique = new List<string>();

                List<string> uniqueCase = new List<string>();
                List<string> uniqueFormat = new List<string>();

                foreach (string t in Text)
                {
                    if (!t.Equals(string.Empty))
                    {
                        if (!unique.Contains(t.Trim()))
                        {
                            unique.Add(t.Trim());
                        }

                        string conformText = AppUtility.ConformString(t).Trim();

                        if (!uniqueCase.Contains(conformText))
                        {
                            uniqueCase.Add(conformText);
                        }

                        if (!uniqueFormat.Contains(conformText.ToLower()))
                        {
                            uniqueFormat.Add(conformText.ToLower());
                        }
                    }
                }

                if (unique.Count <= 1)
                {
                    return string.Empty;
                }
                else if (uniqueCase.Count == 1)
                {
                    return "~";
                }
                else if (uniqueFormat.Count == 1)
                {
                    return "c";
                }
                
                return "x";
            }
        }

        public string AnyOrphan
        {
            get
            {
                foreach (string t in Text)
                {
                    if (t.Equals(string.Empty))
                    {
                        return "o";
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// An "x" difference always counts; "c" counts only with isTextCaseImportant and "~" only
        /// with isTextFormatImportant. AnyMismatchText is recomputed at each reference here.
        /// </summary>
        public bool IsImportantDifference(bool isTextCaseImportant,
                                            bool isTextFormatImportant,
                                            bool isOrphanImportant)
        {
            if (AnyMismatchText == "x" || isTextCaseImportant && (AnyMismatchText == "c"))
            {
                return true;
            }

            if (isTextFormatImportant && (AnyMismatchText == "~"))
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
