// A stand-in for a real localization add-in, which whoever installs the library hands in and
// which does not exist here. It reads its texts from Translations.tsv beside its DLL: a header
// of an index column and the culture names, en-US first, then one row a text: its index, its
// en-US text and its translations, an empty cell where there is none.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Obtanix.LocalizationAddIn;

namespace LocalizationAddIn
{
    public class TableLocalizationAddIn : ILocalizationAddInLibrary1
    {
        public TableLocalizationAddIn()
        {
            String folder = Path.GetDirectoryName(typeof(TableLocalizationAddIn).Assembly.Location);
            String[] lines = File.ReadAllLines(Path.Combine(folder, TableFileName));
            String[] header = lines[0].Split('\t');
            _locales = new CultureInfo[header.Length - 1];
            for (var i = 1; i < header.Length; i++)
            {
                _locales[i - 1] = CultureInfo.GetCultureInfo(header[i]);
            }
            for (var i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length > 0)
                {
                    _rows.Add(lines[i].Split('\t'));
                }
            }
        }

        public CultureInfo[] Locales
        {
            get { return _locales; }
        }

        /// <summary>
        /// The parameter's name is not needed: a text has one index wherever it stands.
        /// </summary>
        public String GetLocalizationIndex(String[] parameterName, String defaultText)
        {
            String[] row = _rows.Find(cells => cells[1] == defaultText);
            return (row == null) ? null : row[0];
        }

        public String LocalizedText(String index, CultureInfo locale)
        {
            String[] row = _rows.Find(cells => cells[0] == index);
            Int32 column = Array.IndexOf(_locales, locale) + 1;
            if (row == null || column == 0 || column >= row.Length || row[column].Length == 0)
            {
                return null;
            }
            return row[column];
        }

        public void Dispose()
        {
            _rows.Clear();
        }

        private const String TableFileName = "Translations.tsv";
        private readonly CultureInfo[] _locales;
        private readonly List<String[]> _rows = new List<String[]>();
    }
}
