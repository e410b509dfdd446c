// Part of the spreadsheet stand-in (stubs/AddinHost): reads and writes A1-style addresses
// ("B3", "$B$3:$D$5", "B:B", "3:5"), the way the spreadsheet names its cells.
using System;
using System.Globalization;
using System.Text;

namespace AddinHost
{
    public static class CellAddress
    {
        public const int MaxRows = 1048576;
        public const int MaxColumns = 16384;

        /// <summary>
        /// 1 -> "A", 27 -> "AA".
        /// </summary>
        public static string ColumnLetters(int column)
        {
            if (column < 1)
            {
                throw new ArgumentOutOfRangeException("column", column, "columns start at 1");
            }
            StringBuilder letters = new StringBuilder();
            while (column > 0)
            {
                int rest = (column - 1) % 26;
                letters.Insert(0, (char)('A' + rest));
                column = (column - 1) / 26;
            }
            return letters.ToString();
        }

        /// <summary>
        /// "A" -> 1, "AA" -> 27.
        /// </summary>
        public static int ColumnNumber(string letters)
        {
            int column = 0;
            foreach (char c in letters.ToUpperInvariant())
            {
                if (c < 'A' || c > 'Z')
                {
                    throw new FormatException("not a column name: " + letters);
                }
                column = column * 26 + (c - 'A' + 1);
            }
            return column;
        }

        /// <summary>
        /// Reads an address into its corners (1-based, inclusive). A column range ("B:D") spans all
        /// rows, a row range ("3:5") all columns. A sheet prefix ("Sheet1!A1") is dropped.
        /// </summary>
        public static void Parse(string address, out int row1, out int col1, out int row2, out int col2)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }
            string text = address.Trim().Replace("$", "");
            int bang = text.LastIndexOf('!');
            if (bang >= 0)
            {
                text = text.Substring(bang + 1);
            }
            string[] parts = text.Split(':');
            if (parts.Length > 2 || parts[0].Length == 0)
            {
                throw new FormatException("not a cell address: " + address);
            }
            int r1, c1, r2, c2;
            ParsePart(parts[0], address, out r1, out c1);
            if (parts.Length == 2)
            {
                ParsePart(parts[1], address, out r2, out c2);
            }
            else
            {
                // A lone "B" or "3" without a colon is read here as that whole column or row,
                // unlike the spreadsheet itself, which rejects such an address.
                r2 = r1;
                c2 = c1;
            }
            // A part without a row number names whole columns; without a column, whole rows.
            if (r1 == 0 || r2 == 0)
            {
                if (r1 != 0 || r2 != 0 || c1 == 0 || c2 == 0)
                {
                    throw new FormatException("not a cell address: " + address);
                }
                r1 = 1;
                r2 = MaxRows;
            }
            if (c1 == 0 || c2 == 0)
            {
                if (c1 != 0 || c2 != 0)
                {
                    throw new FormatException("not a cell address: " + address);
                }
                c1 = 1;
                c2 = MaxColumns;
            }
            row1 = Math.Min(r1, r2);
            row2 = Math.Max(r1, r2);
            col1 = Math.Min(c1, c2);
            col2 = Math.Max(c1, c2);
        }

        private static void ParsePart(string part, string address, out int row, out int col)
        {
            int i = 0;
            while (i < part.Length && char.IsLetter(part[i]))
            {
                i++;
            }
            string letters = part.Substring(0, i);
            string digits = part.Substring(i);
            col = letters.Length == 0 ? 0 : ColumnNumber(letters);
            // A row written as 0 ("A0") passes here as row 0, so Parse reads it as the whole
            // column A, unlike the spreadsheet, which rejects row 0.
            row = 0;
            if (digits.Length > 0 && !int.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out row))
            {
                throw new FormatException("not a cell address: " + address);
            }
            if (row > MaxRows || col > MaxColumns || (letters.Length == 0 && digits.Length == 0))
            {
                throw new FormatException("not a cell address: " + address);
            }
        }

        public static string Format(int row, int col, bool rowAbsolute, bool colAbsolute)
        {
            return (colAbsolute ? "$" : "") + ColumnLetters(col) + (rowAbsolute ? "$" : "") + row.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "$B$3", "$B$3:$D$5", "$B:$D" for whole columns, "$3:$5" for whole rows.
        /// </summary>
        public static string Format(int row1, int col1, int row2, int col2, bool rowAbsolute, bool colAbsolute)
        {
            string r = rowAbsolute ? "$" : "";
            string c = colAbsolute ? "$" : "";
            // A range over the whole sheet fails both tests and comes out as "$A$1:$XFD$1048576"
            // in this stub, unlike the spreadsheet, which gives "$1:$1048576".
            if (row1 == 1 && row2 == MaxRows && !(col1 == 1 && col2 == MaxColumns))
            {
                return c + ColumnLetters(col1) + ":" + c + ColumnLetters(col2);
            }
            if (col1 == 1 && col2 == MaxColumns && !(row1 == 1 && row2 == MaxRows))
            {
                return r + row1.ToString(CultureInfo.InvariantCulture) + ":" + r + row2.ToString(CultureInfo.InvariantCulture);
            }
            string first = Format(row1, col1, rowAbsolute, colAbsolute);
            if (row1 == row2 && col1 == col2)
            {
                return first;
            }
            return first + ":" + Format(row2, col2, rowAbsolute, colAbsolute);
        }
    }
}
