/*
 * Holds string settings for a file export: file name, line and field delimiters, text, date and
 * boolean qualifiers, a date format, and true/false strings. Setting TextQualifier also recomputes
 * DoubleTextQualifier, which keeps the two paired.
 */
using System;

namespace DaldaTra.DotNet.ApplicationBase.DataGrid
{
    public class ExportToFileDefinition
    {
        public bool IncludeFieldNamesOnFirstRow = false;
        public string TextQualifier
        {
            get
            {
                return _textQualifier;
            }

            set
            {
                _textQualifier = value;
                // The qualifier is repeated twice, so '"' gives '""'. A null value yields an empty
                // string here, because concatenating two nulls produces "".
                _doubleTextQualifier = _textQualifier + _textQualifier;
            }
        }

        /// <summary>
        /// This is read-only. It starts empty and changes only through the TextQualifier setter.
        /// </summary>
        public string DoubleTextQualifier
        {
            get
            {
                return _doubleTextQualifier;
            }
        }

        public string FileName = String.Empty;
        public string LineDelimiter = String.Empty;
        public string FieldDelimiter = String.Empty;
        private string _textQualifier = String.Empty;
        private string _doubleTextQualifier = String.Empty;
        public string DateTimeQualifier = String.Empty;
        public string BooleanQualifier = String.Empty;
        public string DateTimeFormatString = String.Empty;
        public string BooleanTrueValueString = String.Empty;
        public string BooleanFalseValueString = String.Empty;
        public string AdditionalInformation = String.Empty;
    }
}
