// Stand-in for a spreadsheet sheet (Worksheet of stubs/Interop/Excel.cs): cells held in memory with
// their values, formulas (kept as text, not computed) and formats; hidden rows and columns; custom
// properties; and the sheet events SelectionChange, Change and BeforeDoubleClick.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace AddinHost
{
    /// <summary>
    /// One cell's contents and its own formats (formats not set here come from its row, then its
    /// column).
    /// </summary>
    public class SpreadsheetCell
    {
        public object Value;
        public string Formula;
        public readonly Dictionary<string, object> Format = new Dictionary<string, object>();

        public bool HasContent
        {
            get { return Value != null || Formula != null; }
        }
    }

    /// <summary>
    /// A list or number rule a range was given with Validation.Add.
    /// </summary>
    public class ValidationRule
    {
        public Excel.XlDVType Type;
        public object AlertStyle;
        public object Operator;
        public object Formula1;
        public object Formula2;

        public override string ToString()
        {
            return Type + " " + Formula1 + (Formula2 == null || Formula2 is System.Reflection.Missing ? "" : " " + Formula2);
        }
    }

    public class SpreadsheetWorksheet : Excel.Worksheet
    {
        public const string DefaultNumberFormat = "General";
        public const double DefaultColumnWidth = 8.43;

        private static readonly string[] DateFormats = new string[]
        {
            "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss",
            "yyyy-MM-ddTHH:mm:ss.fff", "M/d/yyyy", "M/d/yyyy H:mm", "M/d/yyyy H:mm:ss",
            "M/d/yyyy h:mm tt", "M/d/yyyy h:mm:ss tt", "MM/dd/yyyy hh:mm:ss tt"
        };

        private readonly SpreadsheetWorkbook m_Workbook;
        private string m_Name;
        private readonly Dictionary<(int, int), SpreadsheetCell> m_Cells = new Dictionary<(int, int), SpreadsheetCell>();
        private readonly Dictionary<int, Dictionary<string, object>> m_RowFormats = new Dictionary<int, Dictionary<string, object>>();
        private readonly Dictionary<int, Dictionary<string, object>> m_ColumnFormats = new Dictionary<int, Dictionary<string, object>>();
        private readonly HashSet<int> m_HiddenRows = new HashSet<int>();
        private readonly HashSet<int> m_HiddenColumns = new HashSet<int>();
        private readonly Dictionary<int, double> m_ColumnWidths = new Dictionary<int, double>();
        private readonly SpreadsheetCustomProperties m_CustomProperties = new SpreadsheetCustomProperties();
        private readonly List<KeyValuePair<string, SpreadsheetFormatCondition>> m_FormatConditions = new List<KeyValuePair<string, SpreadsheetFormatCondition>>();
        private SpreadsheetRange m_Selection;
        private SpreadsheetRange m_ActiveCell;

        public event Excel.DocEvents_SelectionChangeEventHandler SelectionChange;
        public event Excel.DocEvents_ChangeEventHandler Change;
        public event Excel.DocEvents_BeforeDoubleClickEventHandler BeforeDoubleClick;

        internal SpreadsheetWorksheet(SpreadsheetWorkbook workbook, string name)
        {
            m_Workbook = workbook;
            m_Name = name;
            m_ActiveCell = new SpreadsheetRange(this, 1, 1, 1, 1);
            m_Selection = m_ActiveCell;
        }

        #region What the add-in calls

        public Excel.Application Application
        {
            get { return m_Workbook.Application; }
        }

        public SpreadsheetWorkbook Workbook
        {
            get { return m_Workbook; }
        }

        public void Activate()
        {
            m_Workbook.ActivateSheet(this);
        }

        public void Delete()
        {
            m_Workbook.RemoveSheet(this);
        }

        public bool IsDeleted
        {
            get { return !m_Workbook.Contains(this); }
        }

        /// <summary>
        /// Names are unique in the workbook (ignoring case), at most 31 characters, and hold none
        /// of : \ / ? * [ ].
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            // Excel also refuses a sheet name that starts or ends with an apostrophe, as well as
            // the name History; this stub lets both through.
            set
            {
                if (string.IsNullOrEmpty(value) || value.Length > 31 || value.IndexOfAny(new[] { ':', '\\', '/', '?', '*', '[', ']' }) >= 0)
                {
                    throw new COMException("The sheet name '" + value + "' is not valid: at most 31 characters, none of : \\ / ? * [ ].");
                }
                SpreadsheetWorksheet other = m_Workbook.FindSheet(value);
                if (other != null && other != this)
                {
                    throw new COMException("That name is already taken: " + value);
                }
                m_Name = value;
            }
        }

        /// <summary>
        /// Replace is ignored here and the sheet is only activated, whereas in Excel Select(false)
        /// adds the sheet to the group of selected sheets instead of replacing that group.
        /// </summary>
        public void Select([Optional] object Replace)
        {
            Activate();
        }

        public Excel.Range Cells
        {
            get { return new SpreadsheetRange(this, 1, 1, CellAddress.MaxRows, CellAddress.MaxColumns); }
        }

        public Excel.Range Columns
        {
            get { return new SpreadsheetRange(this, 1, 1, CellAddress.MaxRows, CellAddress.MaxColumns, RangeKind.Columns); }
        }

        /// <summary>
        /// ws.Range[a, b]: the whole sheet's range, whose indexer takes an address, two addresses
        /// or two ranges.
        /// </summary>
        public Excel.Range Range
        {
            get { return Cells; }
        }

        Excel.Range Excel._Worksheet.this[object Cell1, object Cell2]
        {
            get { return GetRange(Cell1, Cell2); }
        }

        /// <summary>
        /// The bounding box of the cells holding a value or a formula; A1 on an empty sheet.
        /// </summary>
        public Excel.Range UsedRange
        {
            // Only cells holding a value or a formula count toward the bounds here, while Excel's
            // UsedRange also takes in cells that hold nothing but formatting.
            get
            {
                int r1, c1, r2, c2;
                if (!GetUsedBounds(out r1, out c1, out r2, out c2))
                {
                    return new SpreadsheetRange(this, 1, 1, 1, 1);
                }
                return new SpreadsheetRange(this, r1, c1, r2, c2);
            }
        }

        public Excel.CustomProperties CustomProperties
        {
            get { return m_CustomProperties; }
        }

        #endregion

        #region What the host and tests use

        /// <summary>
        /// A range by address ("B3", "B3:D5", "B:B") or by two corners (addresses or ranges).
        /// </summary>
        public SpreadsheetRange GetRange(object cell1, object cell2 = null)
        {
            SpreadsheetRange all = new SpreadsheetRange(this, 1, 1, CellAddress.MaxRows, CellAddress.MaxColumns);
            return all.Resolve(cell1, cell2);
        }

        public SpreadsheetRange Selection
        {
            get { return m_Selection; }
        }

        public Excel.Range ActiveCell
        {
            get { return m_ActiveCell; }
        }

        public int SplitRow { get; set; }

        public int SplitColumn { get; set; }

        public bool FreezePanes { get; set; }

        /// <summary>
        /// The address given to Range.AutoFilter, or null.
        /// </summary>
        public string AutoFilterAddress { get; internal set; }

        public IList<KeyValuePair<string, SpreadsheetFormatCondition>> FormatConditions
        {
            get { return m_FormatConditions.ToList(); }
        }

        /// <summary>
        /// The stored value (a formula cell gives its formula text), or null.
        /// </summary>
        public object GetValue(int row, int col)
        {
            SpreadsheetCell cell;
            if (!m_Cells.TryGetValue((row, col), out cell))
            {
                return null;
            }
            return cell.Formula != null ? cell.Formula : cell.Value;
        }

        public string GetFormula(int row, int col)
        {
            SpreadsheetCell cell;
            return m_Cells.TryGetValue((row, col), out cell) ? cell.Formula : null;
        }

        public object GetFormat(int row, int col, string key)
        {
            SpreadsheetCell cell;
            object value;
            if (m_Cells.TryGetValue((row, col), out cell) && cell.Format.TryGetValue(key, out value))
            {
                return value;
            }
            Dictionary<string, object> format;
            if (m_RowFormats.TryGetValue(row, out format) && format.TryGetValue(key, out value))
            {
                return value;
            }
            if (m_ColumnFormats.TryGetValue(col, out format) && format.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        public string GetNumberFormat(int row, int col)
        {
            object format = GetFormat(row, col, FormatKeys.NumberFormat);
            return format == null ? DefaultNumberFormat : format.ToString();
        }

        public ValidationRule GetValidation(int row, int col)
        {
            return GetFormat(row, col, FormatKeys.Validation) as ValidationRule;
        }

        public bool IsRowHidden(int row)
        {
            return m_HiddenRows.Contains(row);
        }

        public bool IsColumnHidden(int col)
        {
            return m_HiddenColumns.Contains(col);
        }

        public double GetColumnWidth(int col)
        {
            double width;
            return m_ColumnWidths.TryGetValue(col, out width) ? width : DefaultColumnWidth;
        }

        public bool GetUsedBounds(out int row1, out int col1, out int row2, out int col2)
        {
            row1 = col1 = int.MaxValue;
            row2 = col2 = 0;
            foreach (KeyValuePair<(int, int), SpreadsheetCell> entry in m_Cells)
            {
                if (!entry.Value.HasContent)
                {
                    continue;
                }
                row1 = Math.Min(row1, entry.Key.Item1);
                row2 = Math.Max(row2, entry.Key.Item1);
                col1 = Math.Min(col1, entry.Key.Item2);
                col2 = Math.Max(col2, entry.Key.Item2);
            }
            if (row2 == 0)
            {
                row1 = col1 = row2 = col2 = 1;
                return false;
            }
            return true;
        }

        /// <summary>
        /// What the host does when the user selects a range: the selection moves and
        /// SelectionChange is raised with it.
        /// </summary>
        public void UserSelect(SpreadsheetRange range)
        {
            m_Selection = range;
            m_ActiveCell = new SpreadsheetRange(this, range.Row, range.Column, range.Row, range.Column);
            if (SelectionChange != null)
            {
                SelectionChange(range);
            }
        }

        /// <summary>
        /// What the host does when the user double-clicks a cell: BeforeDoubleClick is raised;
        /// true means a handler cancelled it (the cell is not entered).
        /// </summary>
        public bool UserDoubleClick(SpreadsheetRange range)
        {
            bool cancel = false;
            if (BeforeDoubleClick != null)
            {
                BeforeDoubleClick(range, ref cancel);
            }
            return cancel;
        }

        public bool HasSelectionChangeHandlers
        {
            get { return SelectionChange != null; }
        }

        public bool HasChangeHandlers
        {
            get { return Change != null; }
        }

        public bool HasBeforeDoubleClickHandlers
        {
            get { return BeforeDoubleClick != null; }
        }

        #endregion

        #region Used by ranges

        internal void SetSelection(SpreadsheetRange range)
        {
            m_Selection = range;
            m_ActiveCell = new SpreadsheetRange(this, range.Row, range.Column, range.Row, range.Column);
        }

        internal void SetActiveCell(SpreadsheetRange range)
        {
            m_ActiveCell = new SpreadsheetRange(this, range.Row, range.Column, range.Row, range.Column);
        }

        internal void RaiseChange(SpreadsheetRange range)
        {
            if (Change != null)
            {
                Change(range);
            }
        }

        internal SpreadsheetCell GetCell(int row, int col, bool create)
        {
            SpreadsheetCell cell;
            if (!m_Cells.TryGetValue((row, col), out cell) && create)
            {
                cell = new SpreadsheetCell();
                m_Cells[(row, col)] = cell;
            }
            return cell;
        }

        internal IEnumerable<KeyValuePair<(int, int), SpreadsheetCell>> CellsIn(int r1, int c1, int r2, int c2)
        {
            return m_Cells.Where(e => e.Key.Item1 >= r1 && e.Key.Item1 <= r2 && e.Key.Item2 >= c1 && e.Key.Item2 <= c2).ToList();
        }

        /// <summary>
        /// Stores a value by the spreadsheet's rules: null or "" empties the cell; a string that
        /// starts with "=" is a formula; a string that reads as a number (invariant culture) is
        /// stored as a double, one that reads as a date as a DateTime, unless the cell's number
        /// format is "@" (text); every number type is stored as a double.
        /// </summary>
        internal void StoreValue(int row, int col, object value)
        {
            if (value is SpreadsheetRange)
            {
                value = ((SpreadsheetRange)value).Value;
            }
            if (value is System.Reflection.Missing || value is DBNull)
            {
                value = null;
            }
            SpreadsheetCell cell = GetCell(row, col, value != null);
            if (cell == null)
            {
                return;
            }
            cell.Formula = null;
            cell.Value = null;
            if (value == null)
            {
                return;
            }
            bool isText = GetNumberFormat(row, col) == "@";
            if (value is string)
            {
                string text = (string)value;
                if (text.Length == 0)
                {
                    return;
                }
                if (isText)
                {
                    cell.Value = text;
                    return;
                }
                if (text.StartsWith("=") && text.Length > 1)
                {
                    cell.Formula = text;
                    return;
                }
                double number;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                    && !double.IsNaN(number) && !double.IsInfinity(number))
                {
                    cell.Value = number;
                    return;
                }
                DateTime date;
                if (DateTime.TryParseExact(text.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    cell.Value = date;
                    return;
                }
                cell.Value = text;
                return;
            }
            if (value is char)
            {
                StoreValue(row, col, value.ToString());
                return;
            }
            if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                cell.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return;
            }
            if (value is bool || value is DateTime)
            {
                cell.Value = value;
                return;
            }
            if (value.GetType().IsEnum)
            {
                cell.Value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return;
            }
            cell.Value = value.ToString();
        }

        internal void StoreFormula(int row, int col, object formula)
        {
            string text = formula == null ? null : Convert.ToString(formula, CultureInfo.InvariantCulture);
            if (text != null && text.StartsWith("=") && text.Length > 1 && GetNumberFormat(row, col) != "@")
            {
                SpreadsheetCell cell = GetCell(row, col, true);
                cell.Value = null;
                cell.Formula = text;
                return;
            }
            StoreValue(row, col, formula);
        }

        /// <summary>
        /// Sets a format on a rectangle. Whole rows and whole columns keep it as a row or column
        /// format (and the cells already there take it too), other rectangles on each cell.
        /// </summary>
        internal void SetFormat(int r1, int c1, int r2, int c2, string key, object value)
        {
            bool allRows = r1 == 1 && r2 == CellAddress.MaxRows;
            bool allColumns = c1 == 1 && c2 == CellAddress.MaxColumns;
            if (allRows && allColumns)
            {
                for (int c = 1; c <= CellAddress.MaxColumns; c++)
                {
                    FormatOf(m_ColumnFormats, c)[key] = value;
                }
                foreach (Dictionary<string, object> rowFormat in m_RowFormats.Values)
                {
                    rowFormat.Remove(key);
                }
            }
            else if (allRows)
            {
                for (int c = c1; c <= c2; c++)
                {
                    FormatOf(m_ColumnFormats, c)[key] = value;
                }
            }
            else if (allColumns)
            {
                for (int r = r1; r <= r2; r++)
                {
                    FormatOf(m_RowFormats, r)[key] = value;
                }
            }
            if (allRows || allColumns)
            {
                foreach (KeyValuePair<(int, int), SpreadsheetCell> entry in CellsIn(r1, c1, r2, c2))
                {
                    entry.Value.Format[key] = value;
                }
                return;
            }
            for (int r = r1; r <= r2; r++)
            {
                for (int c = c1; c <= c2; c++)
                {
                    GetCell(r, c, true).Format[key] = value;
                }
            }
        }

        internal void RemoveFormat(int r1, int c1, int r2, int c2, string key)
        {
            bool allRows = r1 == 1 && r2 == CellAddress.MaxRows;
            bool allColumns = c1 == 1 && c2 == CellAddress.MaxColumns;
            if (allRows)
            {
                foreach (KeyValuePair<int, Dictionary<string, object>> entry in m_ColumnFormats)
                {
                    if (entry.Key >= c1 && entry.Key <= c2)
                    {
                        entry.Value.Remove(key);
                    }
                }
            }
            if (allColumns)
            {
                foreach (KeyValuePair<int, Dictionary<string, object>> entry in m_RowFormats)
                {
                    if (entry.Key >= r1 && entry.Key <= r2)
                    {
                        entry.Value.Remove(key);
                    }
                }
            }
            foreach (KeyValuePair<(int, int), SpreadsheetCell> entry in CellsIn(r1, c1, r2, c2))
            {
                if (key == null)
                {
                    entry.Value.Format.Clear();
                }
                else
                {
                    entry.Value.Format.Remove(key);
                }
            }
        }

        internal void ClearContents(int r1, int c1, int r2, int c2)
        {
            foreach (KeyValuePair<(int, int), SpreadsheetCell> entry in CellsIn(r1, c1, r2, c2))
            {
                entry.Value.Value = null;
                entry.Value.Formula = null;
            }
        }

        internal void SetRowsHidden(int r1, int r2, bool hidden)
        {
            for (int r = r1; r <= r2; r++)
            {
                if (hidden)
                {
                    m_HiddenRows.Add(r);
                }
                else
                {
                    m_HiddenRows.Remove(r);
                }
            }
        }

        internal void SetColumnsHidden(int c1, int c2, bool hidden)
        {
            for (int c = c1; c <= c2; c++)
            {
                if (hidden)
                {
                    m_HiddenColumns.Add(c);
                }
                else
                {
                    m_HiddenColumns.Remove(c);
                }
            }
        }

        /// <summary>
        /// Widths are stored without any check, whereas Excel refuses a column width above 255.
        /// </summary>
        internal void SetColumnWidth(int c1, int c2, double width)
        {
            for (int c = c1; c <= c2; c++)
            {
                m_ColumnWidths[c] = width;
            }
        }

        internal void AddFormatCondition(string address, SpreadsheetFormatCondition condition)
        {
            m_FormatConditions.Add(new KeyValuePair<string, SpreadsheetFormatCondition>(address, condition));
        }

        internal int CountFormatConditions(string address)
        {
            return m_FormatConditions.Count(c => c.Key == address);
        }

        private static Dictionary<string, object> FormatOf(Dictionary<int, Dictionary<string, object>> formats, int index)
        {
            Dictionary<string, object> format;
            if (!formats.TryGetValue(index, out format))
            {
                format = new Dictionary<string, object>();
                formats[index] = format;
            }
            return format;
        }

        #endregion

        public override string ToString()
        {
            return m_Name;
        }
    }

    /// <summary>
    /// The names formats are kept under.
    /// </summary>
    public static class FormatKeys
    {
        public const string NumberFormat = "NumberFormat";
        public const string WrapText = "WrapText";
        public const string HorizontalAlignment = "HorizontalAlignment";
        public const string VerticalAlignment = "VerticalAlignment";
        public const string FontBold = "Font.Bold";
        public const string FontSize = "Font.Size";
        public const string FontColor = "Font.Color";
        public const string InteriorColor = "Interior.Color";
        public const string Validation = "Validation";
    }
}
