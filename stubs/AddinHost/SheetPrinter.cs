// Part of the spreadsheet stand-in (stubs/AddinHost): draws a sheet's used range as text, with
// row numbers and column letters, hidden rows and columns marked with "~", as the host's `show`
// command prints it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace AddinHost
{
    public static class SheetPrinter
    {
        public const int MaxCellWidth = 18;

        /// <summary>
        /// A stored value as the grid shows it: numbers in invariant culture, dates as
        /// yyyy-MM-dd (with the time when there is one), formulas as their text.
        /// </summary>
        public static string Text(object value)
        {
            if (value == null)
            {
                return "";
            }
            if (value is double)
            {
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            }
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero
                    ? date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                    : date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (value is bool)
            {
                return (bool)value ? "TRUE" : "FALSE";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static IList<string> Grid(SpreadsheetWorksheet sheet)
        {
            List<string> lines = new List<string>();
            int r1, c1, r2, c2;
            if (!sheet.GetUsedBounds(out r1, out c1, out r2, out c2))
            {
                lines.Add("sheet " + sheet.Name + " is empty");
                return lines;
            }
            lines.Add("sheet " + sheet.Name + ", used range " + CellAddress.Format(r1, c1, r2, c2, true, true));
            int rowLabelWidth = Math.Max(3, (r2.ToString(CultureInfo.InvariantCulture) + "~").Length);
            List<int> widths = new List<int>();
            List<string> headers = new List<string>();
            for (int c = c1; c <= c2; c++)
            {
                string header = CellAddress.ColumnLetters(c) + (sheet.IsColumnHidden(c) ? "~" : "");
                int width = header.Length;
                for (int r = r1; r <= r2; r++)
                {
                    width = Math.Max(width, Math.Min(MaxCellWidth, Text(sheet.GetValue(r, c)).Length));
                }
                widths.Add(width);
                headers.Add(header);
            }
            StringBuilder line = new StringBuilder();
            line.Append(new string(' ', rowLabelWidth)).Append(" |");
            for (int i = 0; i < headers.Count; i++)
            {
                line.Append(' ').Append(headers[i].PadRight(widths[i])).Append(" |");
            }
            lines.Add(line.ToString());
            lines.Add(new string('-', line.Length));
            bool anyHidden = headers.Any(h => h.EndsWith("~"));
            for (int r = r1; r <= r2; r++)
            {
                line.Clear();
                string label = r.ToString(CultureInfo.InvariantCulture) + (sheet.IsRowHidden(r) ? "~" : "");
                anyHidden |= sheet.IsRowHidden(r);
                line.Append(label.PadLeft(rowLabelWidth)).Append(" |");
                for (int c = c1; c <= c2; c++)
                {
                    string text = Text(sheet.GetValue(r, c)).Replace("\r", " ").Replace("\n", " ");
                    int width = widths[c - c1];
                    if (text.Length > width)
                    {
                        text = text.Substring(0, width - 1) + ">";
                    }
                    line.Append(' ').Append(text.PadRight(width)).Append(" |");
                }
                lines.Add(line.ToString().TrimEnd());
            }
            if (anyHidden)
            {
                lines.Add("(~ hidden)");
            }
            return lines;
        }
    }
}
