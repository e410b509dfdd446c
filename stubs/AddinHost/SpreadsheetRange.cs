// Stand-in for a spreadsheet range (Range of stubs/Interop/Excel.cs) and the objects it hands out
// (Font, Interior, Validation, FormatConditions, FormatCondition): a rectangle on a sheet whose
// reads and writes go to the sheet's cells. Its members are public, because the add-in reaches
// many of them through `dynamic` (Cells[r, c] gives a variant), and it has a lowercase `value`
// too, since the add-in writes `.value` and the real interop's names are not case-sensitive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace AddinHost
{
    /// <summary>
    /// How a range counts and enumerates: by cells, or (EntireRow, EntireColumn, Columns) by rows
    /// or columns.
    /// </summary>
    public enum RangeKind
    {
        Cells,
        Rows,
        Columns
    }

    public class SpreadsheetRange : Excel.Range
    {
        private readonly SpreadsheetWorksheet m_Sheet;
        private readonly int m_Row1;
        private readonly int m_Col1;
        private readonly int m_Row2;
        private readonly int m_Col2;
        private readonly RangeKind m_Kind;

        public SpreadsheetRange(SpreadsheetWorksheet sheet, int row1, int col1, int row2, int col2, RangeKind kind = RangeKind.Cells)
        {
            if (row1 < 1 || col1 < 1 || row2 > CellAddress.MaxRows || col2 > CellAddress.MaxColumns || row2 < row1 || col2 < col1)
            {
                throw new COMException(string.Format(CultureInfo.InvariantCulture,
                    "Range out of the sheet: rows {0}-{1}, columns {2}-{3}", row1, row2, col1, col2));
            }
            m_Sheet = sheet;
            m_Row1 = row1;
            m_Col1 = col1;
            m_Row2 = row2;
            m_Col2 = col2;
            m_Kind = kind;
        }

        public SpreadsheetWorksheet Worksheet
        {
            get { return m_Sheet; }
        }

        public int LastRow
        {
            get { return m_Row2; }
        }

        public int LastColumn
        {
            get { return m_Col2; }
        }

        public RangeKind Kind
        {
            get { return m_Kind; }
        }

        private bool IsSingleCell
        {
            get { return m_Row1 == m_Row2 && m_Col1 == m_Col2; }
        }

        #region Indexer and addressing

        /// <summary>
        /// [row, column]: the cell at that offset from the top-left (1-based); [address] or
        /// [address, Missing]: that address, relative to the top-left; [address, address] or
        /// [range, range]: the box spanning both; [n]: the n-th cell (row, column for EntireRow,
        /// EntireColumn ranges). Setting writes the value there.
        /// </summary>
        [IndexerName("_Default")]
        public dynamic this[object RowIndex, [Optional] object ColumnIndex]
        {
            get { return Resolve(RowIndex, ColumnIndex); }
            set
            {
                SpreadsheetRange target = Resolve(RowIndex, ColumnIndex);
                target.Value = value;
            }
        }

        public Excel.Range Item
        {
            get { return this; }
        }

        internal SpreadsheetRange Resolve(object first, object second)
        {
            if (IsMissing(second))
            {
                second = null;
            }
            if (first is string)
            {
                int r1, c1, r2, c2;
                CellAddress.Parse((string)first, out r1, out c1, out r2, out c2);
                SpreadsheetRange corner1 = Offset(r1, c1, r2, c2);
                if (second == null)
                {
                    return corner1;
                }
                return Span(corner1, Resolve(second, null));
            }
            if (first is SpreadsheetRange)
            {
                SpreadsheetRange corner1 = (SpreadsheetRange)first;
                if (second == null)
                {
                    return corner1;
                }
                return Span(corner1, Resolve(second, null));
            }
            if (IsNumber(first))
            {
                int index = Convert.ToInt32(first, CultureInfo.InvariantCulture);
                if (second == null)
                {
                    return NthItem(index);
                }
                if (!IsNumber(second))
                {
                    throw new COMException("A cell is named by row and column numbers.");
                }
                int col = Convert.ToInt32(second, CultureInfo.InvariantCulture);
                int row = m_Row1 + index - 1;
                col = m_Col1 + col - 1;
                return new SpreadsheetRange(m_Sheet, row, col, row, col);
            }
            throw new COMException("Cannot name a range by " + (first == null ? "null" : first.GetType().Name));
        }

        private SpreadsheetRange Offset(int r1, int c1, int r2, int c2)
        {
            // Whole rows or columns stay whole; other addresses count from the top-left.
            int row1 = r1, row2 = r2, col1 = c1, col2 = c2;
            if (!(r1 == 1 && r2 == CellAddress.MaxRows))
            {
                row1 = m_Row1 + r1 - 1;
                row2 = m_Row1 + r2 - 1;
            }
            if (!(c1 == 1 && c2 == CellAddress.MaxColumns))
            {
                col1 = m_Col1 + c1 - 1;
                col2 = m_Col1 + c2 - 1;
            }
            return new SpreadsheetRange(m_Sheet, row1, col1, row2, col2);
        }

        private SpreadsheetRange Span(SpreadsheetRange a, SpreadsheetRange b)
        {
            if (a.m_Sheet != b.m_Sheet)
            {
                throw new COMException("The two corners are on different sheets.");
            }
            return new SpreadsheetRange(m_Sheet, Math.Min(a.m_Row1, b.m_Row1), Math.Min(a.m_Col1, b.m_Col1),
                Math.Max(a.m_Row2, b.m_Row2), Math.Max(a.m_Col2, b.m_Col2));
        }

        private SpreadsheetRange NthItem(int index)
        {
            if (index < 1)
            {
                throw new COMException("Items are counted from 1.");
            }
            if (m_Kind == RangeKind.Rows)
            {
                int row = m_Row1 + index - 1;
                return new SpreadsheetRange(m_Sheet, row, m_Col1, row, m_Col2, RangeKind.Rows);
            }
            if (m_Kind == RangeKind.Columns)
            {
                int col = m_Col1 + index - 1;
                return new SpreadsheetRange(m_Sheet, m_Row1, col, m_Row2, col, RangeKind.Columns);
            }
            int width = m_Col2 - m_Col1 + 1;
            int r = m_Row1 + (index - 1) / width;
            int c = m_Col1 + (index - 1) % width;
            return new SpreadsheetRange(m_Sheet, r, c, r, c);
        }

        /// <summary>
        /// The ReferenceStyle, External and RelativeTo arguments are ignored in this stub, so the
        /// address is always A1-style and never sheet-qualified, unlike Excel, which honours R1C1
        /// style and prefixes the workbook and sheet when External is true.
        /// </summary>
        public string get_Address([Optional] object RowAbsolute, [Optional] object ColumnAbsolute, [Optional] Excel.XlReferenceStyle ReferenceStyle, [Optional] object External, [Optional] object RelativeTo)
        {
            bool rowAbsolute = IsMissing(RowAbsolute) || Convert.ToBoolean(RowAbsolute, CultureInfo.InvariantCulture);
            bool colAbsolute = IsMissing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute, CultureInfo.InvariantCulture);
            return CellAddress.Format(m_Row1, m_Col1, m_Row2, m_Col2, rowAbsolute, colAbsolute);
        }

        /// <summary>
        /// The address as "$B$3" or "$B$3:$D$5".
        /// </summary>
        public string Address
        {
            get { return get_Address(true, true); }
        }

        public int Row
        {
            get { return m_Row1; }
        }

        public int Column
        {
            get { return m_Col1; }
        }

        /// <summary>
        /// Rows for an EntireRow range, columns for an EntireColumn or Columns range, else cells.
        /// </summary>
        public int Count
        {
            get
            {
                long rows = m_Row2 - m_Row1 + 1;
                long cols = m_Col2 - m_Col1 + 1;
                if (m_Kind == RangeKind.Rows)
                {
                    return (int)rows;
                }
                if (m_Kind == RangeKind.Columns)
                {
                    return (int)cols;
                }
                return (int)Math.Min(rows * cols, int.MaxValue);
            }
        }

        public Excel.Range EntireRow
        {
            get { return new SpreadsheetRange(m_Sheet, m_Row1, 1, m_Row2, CellAddress.MaxColumns, RangeKind.Rows); }
        }

        public Excel.Range EntireColumn
        {
            get { return new SpreadsheetRange(m_Sheet, 1, m_Col1, CellAddress.MaxRows, m_Col2, RangeKind.Columns); }
        }

        /// <summary>
        /// Cells (or rows, or columns, by Kind) one by one; a range reaching the sheet's end stops
        /// at the used range.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            int r2 = m_Row2, c2 = m_Col2;
            int ur1, uc1, ur2, uc2;
            m_Sheet.GetUsedBounds(out ur1, out uc1, out ur2, out uc2);
            // For a range reaching the last row or column, this stub enumerates only up to the
            // used range, unlike Excel, which enumerates every cell of the range.
            if (m_Row2 == CellAddress.MaxRows)
            {
                r2 = Math.Max(m_Row1, ur2);
            }
            if (m_Col2 == CellAddress.MaxColumns)
            {
                c2 = Math.Max(m_Col1, uc2);
            }
            List<SpreadsheetRange> items = new List<SpreadsheetRange>();
            if (m_Kind == RangeKind.Rows)
            {
                for (int r = m_Row1; r <= r2; r++)
                {
                    items.Add(new SpreadsheetRange(m_Sheet, r, m_Col1, r, m_Col2, RangeKind.Rows));
                }
            }
            else if (m_Kind == RangeKind.Columns)
            {
                for (int c = m_Col1; c <= c2; c++)
                {
                    items.Add(new SpreadsheetRange(m_Sheet, m_Row1, c, m_Row2, c, RangeKind.Columns));
                }
            }
            else
            {
                for (int r = m_Row1; r <= r2; r++)
                {
                    for (int c = m_Col1; c <= c2; c++)
                    {
                        items.Add(new SpreadsheetRange(m_Sheet, r, c, r, c));
                    }
                }
            }
            return items.GetEnumerator();
        }

        #endregion

        #region Values

        /// <summary>
        /// One cell: the stored value (a formula cell gives its formula text) or null. More cells:
        /// an object[,] counted from 1, as the spreadsheet gives. Setting one value fills every
        /// cell; setting a two-dimensional array spreads it from the top-left. Every set raises
        /// the sheet's Change once, with this range.
        /// </summary>
        public dynamic Value
        {
            get
            {
                if (IsSingleCell)
                {
                    return m_Sheet.GetValue(m_Row1, m_Col1);
                }
                int r2 = m_Row2, c2 = m_Col2;
                int ur1, uc1, ur2, uc2;
                m_Sheet.GetUsedBounds(out ur1, out uc1, out ur2, out uc2);
                // A range running to the sheet's last row or column is cut at the used range, so
                // the returned array can be smaller than the range, unlike Excel, which returns an
                // array as large as the whole range.
                if (m_Row2 == CellAddress.MaxRows)
                {
                    r2 = Math.Max(m_Row1, ur2);
                }
                if (m_Col2 == CellAddress.MaxColumns)
                {
                    c2 = Math.Max(m_Col1, uc2);
                }
                object[,] values = (object[,])Array.CreateInstance(typeof(object),
                    new[] { r2 - m_Row1 + 1, c2 - m_Col1 + 1 }, new[] { 1, 1 });
                for (int r = m_Row1; r <= r2; r++)
                {
                    for (int c = m_Col1; c <= c2; c++)
                    {
                        values[r - m_Row1 + 1, c - m_Col1 + 1] = m_Sheet.GetValue(r, c);
                    }
                }
                return values;
            }
            set
            {
                object newValue = value;
                Array array = newValue as Array;
                if (array != null && array.Rank == 2)
                {
                    int rows = array.GetLength(0);
                    int cols = array.GetLength(1);
                    int lowRow = array.GetLowerBound(0);
                    int lowCol = array.GetLowerBound(1);
                    // Where the array is smaller than the range, the remaining cells are left
                    // untouched in this stub, unlike Excel, which fills them with #N/A.
                    for (int r = 0; r < rows && m_Row1 + r <= m_Row2; r++)
                    {
                        for (int c = 0; c < cols && m_Col1 + c <= m_Col2; c++)
                        {
                            m_Sheet.StoreValue(m_Row1 + r, m_Col1 + c, array.GetValue(lowRow + r, lowCol + c));
                        }
                    }
                }
                else if (array != null && array.Rank == 1)
                {
                    int low = array.GetLowerBound(0);
                    for (int c = 0; c < array.Length && m_Col1 + c <= m_Col2; c++)
                    {
                        for (int r = m_Row1; r <= m_Row2; r++)
                        {
                            m_Sheet.StoreValue(r, m_Col1 + c, array.GetValue(low + c));
                        }
                    }
                }
                else
                {
                    // Writing one value to whole rows or columns throws NotSupportedException in
                    // this stub, unlike Excel, which fills the whole rows or columns.
                    CheckBounded("write a value to");
                    for (int r = m_Row1; r <= m_Row2; r++)
                    {
                        for (int c = m_Col1; c <= m_Col2; c++)
                        {
                            m_Sheet.StoreValue(r, c, newValue);
                        }
                    }
                }
                m_Sheet.RaiseChange(this);
            }
        }

        /// <summary>
        /// The same as Value: the add-in writes `.value` through dynamic.
        /// </summary>
        public dynamic value
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>
        /// This stub returns the same as Value, unlike Excel, where Value2 returns dates and
        /// currency as plain doubles while Value returns them as Date and Currency.
        /// </summary>
        public dynamic Value2
        {
            get { return Value; }
            set { Value = value; }
        }

        public string Text
        {
            // This stub returns the first cell's raw value as invariant-culture text and ignores
            // NumberFormat, unlike Excel, which returns the cell's displayed, formatted text and
            // returns null for a multi-cell range whose cells show different text.
            get
            {
                object v = m_Sheet.GetValue(m_Row1, m_Col1);
                return v == null ? "" : Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Formulas are kept as text and not computed. Reading gives the formula, or the value
        /// where the cell holds none.
        /// </summary>
        public object FormulaLocal
        {
            get
            {
                string formula = m_Sheet.GetFormula(m_Row1, m_Col1);
                if (formula != null)
                {
                    return formula;
                }
                object v = m_Sheet.GetValue(m_Row1, m_Col1);
                return v == null ? "" : Convert.ToString(v, CultureInfo.InvariantCulture);
            }
            set
            {
                CheckBounded("write a formula to");
                for (int r = m_Row1; r <= m_Row2; r++)
                {
                    for (int c = m_Col1; c <= m_Col2; c++)
                    {
                        m_Sheet.StoreFormula(r, c, value);
                    }
                }
                m_Sheet.RaiseChange(this);
            }
        }

        public object Formula
        {
            get { return FormulaLocal; }
            set { FormulaLocal = value; }
        }

        public object Clear()
        {
            m_Sheet.ClearContents(m_Row1, m_Col1, m_Row2, m_Col2);
            m_Sheet.RemoveFormat(m_Row1, m_Col1, m_Row2, m_Col2, null);
            m_Sheet.RaiseChange(this);
            return true;
        }

        public object ClearContents()
        {
            m_Sheet.ClearContents(m_Row1, m_Col1, m_Row2, m_Col2);
            m_Sheet.RaiseChange(this);
            return true;
        }

        public object ClearFormats()
        {
            m_Sheet.RemoveFormat(m_Row1, m_Col1, m_Row2, m_Col2, null);
            return true;
        }

        #endregion

        #region Formats

        public object NumberFormat
        {
            get { return GetCommonFormat(FormatKeys.NumberFormat, SpreadsheetWorksheet.DefaultNumberFormat); }
            set { m_Sheet.SetFormat(m_Row1, m_Col1, m_Row2, m_Col2, FormatKeys.NumberFormat, value == null ? null : value.ToString()); }
        }

        public object WrapText
        {
            get { return GetCommonFormat(FormatKeys.WrapText, false); }
            set { m_Sheet.SetFormat(m_Row1, m_Col1, m_Row2, m_Col2, FormatKeys.WrapText, value); }
        }

        public object HorizontalAlignment
        {
            // With no alignment set, this stub returns null, unlike Excel, which returns xlGeneral
            // for an unformatted cell.
            get { return GetCommonFormat(FormatKeys.HorizontalAlignment, null); }
            set { m_Sheet.SetFormat(m_Row1, m_Col1, m_Row2, m_Col2, FormatKeys.HorizontalAlignment, value); }
        }

        public object VerticalAlignment
        {
            get { return GetCommonFormat(FormatKeys.VerticalAlignment, null); }
            set { m_Sheet.SetFormat(m_Row1, m_Col1, m_Row2, m_Col2, FormatKeys.VerticalAlignment, value); }
        }

        /// <summary>
        /// Hides whole rows (an EntireRow range or one spanning every column) or whole columns
        /// (EntireColumn, or spanning every row); the spreadsheet refuses it on other ranges.
        /// </summary>
        public object Hidden
        {
            get
            {
                if (SpansAllColumns)
                {
                    for (int r = m_Row1; r <= m_Row2; r++)
                    {
                        if (!m_Sheet.IsRowHidden(r))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                if (SpansAllRows)
                {
                    for (int c = m_Col1; c <= m_Col2; c++)
                    {
                        if (!m_Sheet.IsColumnHidden(c))
                        {
                            return false;
                        }
                    }
                    return true;
                }
                throw new COMException("Unable to get the Hidden property: the range is not whole rows or columns.");
            }
            set
            {
                bool hidden = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                if (m_Kind == RangeKind.Rows || (SpansAllColumns && m_Kind != RangeKind.Columns))
                {
                    m_Sheet.SetRowsHidden(m_Row1, m_Row2, hidden);
                }
                else if (m_Kind == RangeKind.Columns || SpansAllRows)
                {
                    m_Sheet.SetColumnsHidden(m_Col1, m_Col2, hidden);
                }
                else
                {
                    throw new COMException("Unable to set the Hidden property: the range is not whole rows or columns.");
                }
            }
        }

        public object ColumnWidth
        {
            get
            {
                double width = m_Sheet.GetColumnWidth(m_Col1);
                for (int c = m_Col1 + 1; c <= m_Col2; c++)
                {
                    if (m_Sheet.GetColumnWidth(c) != width)
                    {
                        return null;
                    }
                }
                return width;
            }
            set { m_Sheet.SetColumnWidth(m_Col1, m_Col2, Convert.ToDouble(value, CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// This stub changes nothing and returns true, unlike Excel, which resizes the columns or
        /// rows to fit their contents.
        /// </summary>
        public object AutoFit()
        {
            return true;
        }

        public Excel.Font Font
        {
            get { return new SpreadsheetFont(this); }
        }

        public Excel.Interior Interior
        {
            get { return new SpreadsheetInterior(this); }
        }

        public Excel.Validation Validation
        {
            get { return new SpreadsheetValidation(this); }
        }

        public Excel.FormatConditions FormatConditions
        {
            get { return new SpreadsheetFormatConditions(this); }
        }

        internal void SetFormat(string key, object value)
        {
            m_Sheet.SetFormat(m_Row1, m_Col1, m_Row2, m_Col2, key, value);
        }

        internal void RemoveFormat(string key)
        {
            m_Sheet.RemoveFormat(m_Row1, m_Col1, m_Row2, m_Col2, key);
        }

        /// <summary>
        /// The format all cells share, or null where they differ (as the spreadsheet answers).
        /// Whole rows or columns are judged by their first cell.
        /// </summary>
        internal object GetCommonFormat(string key, object defaultValue)
        {
            object first = m_Sheet.GetFormat(m_Row1, m_Col1, key) ?? defaultValue;
            if (SpansAllRows || SpansAllColumns)
            {
                return first;
            }
            for (int r = m_Row1; r <= m_Row2; r++)
            {
                for (int c = m_Col1; c <= m_Col2; c++)
                {
                    object other = m_Sheet.GetFormat(r, c, key) ?? defaultValue;
                    if (!Equals(first, other))
                    {
                        return null;
                    }
                }
            }
            return first;
        }

        #endregion

        #region Selection and the rest

        public object Activate()
        {
            m_Sheet.Activate();
            m_Sheet.SetActiveCell(this);
            return true;
        }

        /// <summary>
        /// Moves the selection without raising SelectionChange: only the user's selecting (the
        /// host's select command) raises it.
        /// </summary>
        public object Select()
        {
            if (m_Sheet.Workbook.ActiveWorksheet != m_Sheet)
            {
                throw new COMException("Select method of Range class failed: the sheet is not active.");
            }
            m_Sheet.SetSelection(this);
            return true;
        }

        /// <summary>
        /// This stub records only the range's address and ignores Field, Criteria1, Operator,
        /// Criteria2 and VisibleDropDown, unlike Excel, which filters the rows and hides those that
        /// do not match.
        /// </summary>
        public object AutoFilter([Optional] object Field, [Optional] object Criteria1, [Optional] Excel.XlAutoFilterOperator Operator, [Optional] object Criteria2, [Optional] object VisibleDropDown)
        {
            m_Sheet.AutoFilterAddress = Address;
            return true;
        }

        #endregion

        private bool SpansAllRows
        {
            get { return m_Row1 == 1 && m_Row2 == CellAddress.MaxRows; }
        }

        private bool SpansAllColumns
        {
            get { return m_Col1 == 1 && m_Col2 == CellAddress.MaxColumns; }
        }

        private void CheckBounded(string what)
        {
            if (SpansAllRows || SpansAllColumns)
            {
                throw new NotSupportedException("The stand-in does not " + what + " whole rows or columns: " + Address);
            }
        }

        internal static bool IsMissing(object value)
        {
            return value == null || value is Missing;
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is double
                || value is float || value is decimal || value is uint || value is ulong || value is ushort || value is sbyte;
        }

        public override string ToString()
        {
            return m_Sheet.Name + "!" + Address;
        }
    }

    public class SpreadsheetFont : Excel.Font
    {
        private readonly SpreadsheetRange m_Range;

        internal SpreadsheetFont(SpreadsheetRange range)
        {
            m_Range = range;
        }

        public object Bold
        {
            get { return m_Range.GetCommonFormat(FormatKeys.FontBold, false); }
            set { m_Range.SetFormat(FormatKeys.FontBold, value); }
        }

        public object Size
        {
            get { return m_Range.GetCommonFormat(FormatKeys.FontSize, 11.0); }
            set { m_Range.SetFormat(FormatKeys.FontSize, value); }
        }

        public object Color
        {
            get { return m_Range.GetCommonFormat(FormatKeys.FontColor, null); }
            set { m_Range.SetFormat(FormatKeys.FontColor, value); }
        }
    }

    public class SpreadsheetInterior : Excel.Interior
    {
        private readonly SpreadsheetRange m_Range;
        private readonly SpreadsheetFormatCondition m_Condition;

        internal SpreadsheetInterior(SpreadsheetRange range)
        {
            m_Range = range;
        }

        internal SpreadsheetInterior(SpreadsheetFormatCondition condition)
        {
            m_Condition = condition;
        }

        public object Color
        {
            get
            {
                return m_Condition != null ? m_Condition.InteriorColor : m_Range.GetCommonFormat(FormatKeys.InteriorColor, null);
            }
            set
            {
                if (m_Condition != null)
                {
                    m_Condition.InteriorColor = value;
                }
                else
                {
                    m_Range.SetFormat(FormatKeys.InteriorColor, value);
                }
            }
        }
    }

    /// <summary>
    /// A range's data validation. As in the spreadsheet, Add fails where a cell of the range
    /// already has a rule; Delete removes them.
    /// </summary>
    public class SpreadsheetValidation : Excel.Validation
    {
        private readonly SpreadsheetRange m_Range;

        internal SpreadsheetValidation(SpreadsheetRange range)
        {
            m_Range = range;
        }

        public void Add(Excel.XlDVType Type, [Optional] object AlertStyle, [Optional] object Operator, [Optional] object Formula1, [Optional] object Formula2)
        {
            SpreadsheetWorksheet sheet = m_Range.Worksheet;
            foreach (KeyValuePair<(int, int), SpreadsheetCell> entry in sheet.CellsIn(m_Range.Row, m_Range.Column, m_Range.LastRow, m_Range.LastColumn))
            {
                if (entry.Value.Format.ContainsKey(FormatKeys.Validation))
                {
                    throw new COMException("Application-defined or object-defined error: "
                        + CellAddress.Format(entry.Key.Item1, entry.Key.Item2, true, true) + " already has a validation rule (Validation.Add without Delete).");
                }
            }
            if (sheet.GetValidation(m_Range.Row, m_Range.Column) != null)
            {
                throw new COMException("Application-defined or object-defined error: "
                    + m_Range.Address + " already has a validation rule (Validation.Add without Delete).");
            }
            ValidationRule rule = new ValidationRule();
            rule.Type = Type;
            rule.AlertStyle = AlertStyle;
            rule.Operator = Operator;
            rule.Formula1 = Formula1;
            rule.Formula2 = Formula2;
            m_Range.SetFormat(FormatKeys.Validation, rule);
        }

        public void Delete()
        {
            m_Range.RemoveFormat(FormatKeys.Validation);
        }
    }

    public class SpreadsheetFormatConditions : Excel.FormatConditions
    {
        private readonly SpreadsheetRange m_Range;

        internal SpreadsheetFormatConditions(SpreadsheetRange range)
        {
            m_Range = range;
        }

        public int Count
        {
            get { return m_Range.Worksheet.CountFormatConditions(m_Range.Address); }
        }

        public Excel.FormatCondition Add(Excel.XlFormatConditionType Type, [Optional] object Operator, [Optional] object Formula1, [Optional] object Formula2)
        {
            SpreadsheetFormatCondition condition = new SpreadsheetFormatCondition();
            condition.Type = Type;
            condition.Operator = Operator;
            condition.Formula1 = Formula1;
            condition.Formula2 = Formula2;
            m_Range.Worksheet.AddFormatCondition(m_Range.Address, condition);
            return condition;
        }
    }

    public class SpreadsheetFormatCondition : Excel.FormatCondition
    {
        public Excel.XlFormatConditionType Type;
        public object Operator;
        public object Formula1;
        public object Formula2;
        public object InteriorColor;

        public Excel.Interior Interior
        {
            get { return new SpreadsheetInterior(this); }
        }
    }
}
