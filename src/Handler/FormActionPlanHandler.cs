/*
 * Lays out a form instance's sections on Excel worksheets. At the top of a sheet it writes a
 * header area of label/value cell pairs, and below that either a tabular table (labels across one
 * row, values below) or a non-tabular table (labels down column B, values to the right). State is
 * kept on one shared instance: per-sheet dictionaries of starting rows, read-only and calculated
 * flags, and header cell-to-column maps. PopulateHeaderTable must run for a sheet before its table
 * is populated, because it records the sheet's starting row, which the table methods read.
 * Initialize must bind the Excel application first, because every method writes through it.
 */
using Oracle.SmartView.SDMExtension.XmlClasses;
using System;
using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using System.Collections.Generic;
using Oracle.SmartView.SDMExtension.Utils;
using System.Runtime.InteropServices;

namespace Oracle.SmartView.SDMExtension.Handler
{
    public partial class FormActionPlanHandler
    {

        /// <summary>
        /// Win32 call used by xlBringToFront with Excel's window handle, so keystrokes sent
        /// afterwards go to Excel.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int SetForegroundWindow(int hWnd);

        private Microsoft.Office.Interop.Excel.Application m_ExcelApp;
        private Oracle.SmartView.Interop.SVRC.SVConnOffice m_SVConnOffice;
        private ResourceBundle m_SDMResourceBundle;
        private BaseExtension m_SDMExtension;
        private SVConnection m_SVConnection;
        private Dictionary<string, FAPSectionData> m_SectionDataByName;
        /// <summary>
        /// Keyed by sheet name: the row where the section table begins under the header area, set
        /// by PopulateHeaderTable as the largest header row plus 2.
        /// </summary>
        private Dictionary<string, int> m_StartingRow;
        private Dictionary<string, int> m_StartingCol;

        //contains per sheet readonly column index
        private Dictionary<string, Dictionary<int, bool>> m_ReadOnlyColIndex;
        /// <summary>
        /// Keyed by sheet name; inner keys are column indexes for tabular tables but row indexes
        /// for non-tabular ones, and this holds for m_ReadOnlyColIndex too.
        /// </summary>
        private Dictionary<string, Dictionary<int, bool>> m_CalculatedColIndex;
        /// <summary>
        /// Sheet name, then header row, then value column, mapped to the FAPSectionColumn shown in
        /// that cell.
        /// </summary>
        private Dictionary<string, Dictionary<int, Dictionary<int, FAPSectionColumn>>> m_ReadOnlyHeaderRowIndex;
        private FAPSectionData m_HeaderSectionData;
        private Boolean m_IsActiveSheetModified = false;
        private string m_ActiveSheetName = null;
        private bool isSelectionOnEditMode;
        private Dictionary<string, int> m_SheetNameToSummaryRowCount;
        /// <summary>
        /// Raised by PopulateHeaderTable to the largest header row and column it has written; the
        /// row value fixes where the table starts.
        /// </summary>
        private int m_maxHeaderRowCount;
        private int m_maxHeaderColCount;
        private int m_TotalColumnCount;


        private string m_CurrentFormSectionId;

        private FormInstanceRes m_FormInstanceDetail;
        private GetDataSetDataRes m_DatasetData;

        private string m_CurrentActiveSheetName;
        /// <summary>
        /// Excel caps worksheet names at 31 characters; CreateSheetName uses this limit.
        /// </summary>
        public const int m_MaxFrmTmplSctnNameLength = 31;
        /// <summary>
        /// Per sheet: the largest colValues length seen among the non-tabular columns written to
        /// it.
        /// </summary>
        private Dictionary<string, int> m_SheetNameToTotalNonTabularRows;


        /// <summary>
        /// Each Excel function name maps to itself.
        /// </summary>
        private Dictionary<String, String> m_FunctionList = new Dictionary<String, String>
                            {
                        {"MOD", "MOD"},{"SUM", "SUM"},{"AVERAGE", "AVERAGE"},{"COUNT", "COUNT"},
                        {"COUNTA", "COUNTA"},{"ROUND", "ROUND"},{"COUNTBLANK", "COUNTBLANK"},
                        {"ROW", "ROW"},{"COLUMN", "COLUMN"}, {"MIN", "MIN"},  {"IF", "IF"}
                            };

        public FormInstanceRes FormInstanceDetail
        {
            get { return m_FormInstanceDetail; }
        }
        public long FormInstanceID
        {
            get { return m_FormInstanceDetail.formInstanceId; }
        }
        public long IntervalID
        {
            get { return m_FormInstanceDetail.intervalId; }
        }
        private FormActionPlanHandler()
        {
        }

        /// <summary>
        /// Creates the instance on first call; Initialize must still be called before the
        /// Excel-bound methods are used.
        /// </summary>
        public static FormActionPlanHandler GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new FormActionPlanHandler();
            }
            return m_Instance;
        }

        /// <summary>
        /// Drops the current instance so its per-sheet dictionaries and cached form data are
        /// discarded, then builds a fresh instance bound to extn.
        /// </summary>
        public static void Cleanup(BaseExtension extn)
        {
            m_Instance = null;
            GetInstance().Initialize(extn);
        }

        // Information about whether the Excel Application is Busy or not.
        private bool IsExcelInteractive()
        {
            return m_ExcelApp.Interactive;
        }

        // Method that sends 'Enter' key for making Excel cell to exit 'EditMode'.
        private void ExitEditMode()
        {
            // Set before the keystroke and not cleared here.
            isSelectionOnEditMode = true;
            // The active cell is captured first because Enter commits the edit and moves the
            // selection; reselecting it at the end returns the user to the same cell.
            Microsoft.Office.Interop.Excel.Range activeRange = m_ExcelApp.ActiveCell;
            // Bring Excel Application Window to front and then send 'Enter' key
            xlBringToFront();
            m_ExcelApp.ActiveWindow.Activate();
            // Flush lets pending keystrokes be processed first, and SendWait blocks until Excel
            // has handled the Enter.
            System.Windows.Forms.SendKeys.Flush();
            System.Windows.Forms.SendKeys.SendWait("{ENTER}");
            activeRange.Select();
        }

        // Brings Office Application window to front
        private void xlBringToFront()
        {
            SetForegroundWindow(m_ExcelApp.Hwnd);
        }
        /// <summary>
        /// The Excel application is reached through the Smart View office connection, so that
        /// connection is fetched first.
        /// </summary>
        public void Initialize(BaseExtension sdmExtension)
        {
            m_SVConnOffice = sdmExtension.GetSVConnOffice();
            m_SDMExtension = sdmExtension;
            m_ExcelApp = (Microsoft.Office.Interop.Excel.Application)((ISVConnOffice)m_SVConnOffice).GetOfficeApplication();
            m_SVConnection = m_SDMExtension.GetConnection();
            m_SDMResourceBundle = ResourceBundle.GetInstance();
        }
        public void LoadFormInstance(string formInstanceId, Boolean showConFirmDialog)
        {
            // Reloads using the section that is currently shown, so the user stays on the same
            // section.
            LoadFormInstanceSection(formInstanceId, this.m_CurrentFormSectionId, showConFirmDialog, false);
        }

        private string CreateSheetName(string sheetName, int index)
        {
            String _SheetName = "";
            // Names over 31 characters are cut to 27 and given "_" plus the index: a 40-character
            // name with index 3 becomes 27 + 2 = 29 characters, and the result fits 31 for indexes
            // up to three digits.
            if ((sheetName.Length) > m_MaxFrmTmplSctnNameLength)
            {
                _SheetName = sheetName.Substring(0, 27) + "_" + index;
            }
            else
            {
                _SheetName = sheetName;
            }
            return _SheetName;

        }

        /// <summary>
        /// Does nothing unless PopulateHeaderTable has already set a starting row for this sheet.
        /// Example: with a starting row of 5 and rowCount 4, the labels go in row 5 and the data in
        /// rows 6 to 9.
        /// </summary>
        public void PopulateTabularTable(FAPSectionData dataEntryTable, Worksheet ws)
        {
            FAPSectionColumn[] columnList = dataEntryTable.fapSectionColumn;
            //load col readonly index
            Dictionary<int, Boolean> readOnlyColIndex = new Dictionary<int, bool>();
            Dictionary<int, Boolean> calculatedColIndex = new Dictionary<int, bool>();
            int colIndex = 0;
            int endRow = 0;
            if (m_StartingRow.ContainsKey(ws.Name))
            {
                //The data starts one row below the header row in the table.
                int startingRow = this.m_StartingRow[ws.Name] + 1;
                //the data count is now rowcount -1 because one row is a part of header row.
                int dataEndRow = startingRow + dataEntryTable.rowCount - 1;
                // Formats the data block before the values are written into it.
                FormatTabularTable(dataEntryTable, startingRow, dataEndRow);
                // Column i of the list fills sheet column i. Each column writes its own values
                // downward, so a short colValues array leaves blank cells under it.
                foreach (FAPSectionColumn column in columnList)
                {
                    colIndex++;
                    int rowIndex = this.m_StartingRow[ws.Name];
                    ws.Cells[rowIndex, colIndex] = column.colLabel;
                    readOnlyColIndex.Add(colIndex, column.viewOnlyCol);
                    calculatedColIndex.Add(colIndex, column.calculated);
                    rowIndex++;
                    if (column.colValues != null)
                    {
                        foreach (string value in column.colValues)
                        {
                            ws.Cells[rowIndex, colIndex] = value;
                            rowIndex++;
                        }
                    }
                }
                // Dictionary.Add throws if the sheet already has an entry, so each sheet can be
                // populated only once per instance.
                m_ReadOnlyColIndex.Add(ws.Name, readOnlyColIndex);
                m_CalculatedColIndex.Add(ws.Name, calculatedColIndex);
                // Covers the label row from column 1 through the last column.
                Range headerRange = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(this.m_StartingRow[ws.Name], 1),
                    SDMUtils.GetCellPositionFormIndex(this.m_StartingRow[ws.Name], columnList.Length)];
                FormatTabularTableHeader(headerRange);
                //total value of rows
                endRow = dataEndRow;
                // The totals row sits directly under the data. With data ending at row 9, totals
                // go in row 10 and a validation row in row 11; without totals, the validation row
                // goes in row 10.
                if (IsTotalMethodPresent(columnList))
                {
                    PopulateTotalMethodsRows(dataEntryTable, this.m_StartingRow[ws.Name] + 1, endRow);
                    endRow++;
                }
                if (IsTotalValidationPresent(columnList))
                {
                    endRow++;
                    PopulateValidationTotal(dataEntryTable, endRow);
                }
            }
        }

        /// <summary>
        /// Writes to the active sheet of the active workbook rather than a passed sheet, so the
        /// target sheet must be active. Columns whose validatationTotal is null are left blank.
        /// </summary>
        public void PopulateValidationTotal(FAPSectionData dataEntryTable, int endRow)
        {
            FAPSectionColumn[] columnList = dataEntryTable.fapSectionColumn;
            Microsoft.Office.Interop.Excel.Workbook workbook = m_ExcelApp.ActiveWorkbook;
            Microsoft.Office.Interop.Excel.Worksheet newWorksheet = workbook.ActiveSheet;
            int colIndex = 0;
            foreach (FAPSectionColumn column in columnList)
            {
                colIndex++;
                if (column.validatationTotal != null)
                {
                    newWorksheet.Cells[endRow, colIndex] = column.validatationTotal;
                }
            }
            FormatTotalValidationRow(dataEntryTable, endRow);
        }

        /// <summary>
        /// Each column becomes one row: its description goes in column B and its values go in C
        /// onward. Example: with a starting row of 5 and three columns, rows 5 to 7 are used; a
        /// column with 2 values fills C and D.
        /// </summary>
        public void PopulateNonTabularTable(FAPSectionData dataEntryTable, Worksheet ws)
        {
            FAPSectionColumn[] columnList = dataEntryTable.fapSectionColumn;
            //load col readonly index
            Dictionary<int, Boolean> readOnlyRowIndex = new Dictionary<int, bool>();
            Dictionary<int, Boolean> calculatedRowIndex = new Dictionary<int, bool>();
            //Starting column index=2
            int rowIndex = this.m_StartingRow[ws.Name];
            //for formatting set max colIndex
            int maxColIndex = 0;
            int valueRowcount = 0;
            foreach (FAPSectionColumn column in columnList)
            {
                int colIndex = 2;
                ws.Cells[rowIndex, colIndex] = column.colDesc;
                // Flags are keyed by sheet row here, in the same dictionaries that tabular sheets
                // key by column.
                readOnlyRowIndex.Add(rowIndex, column.viewOnlyCol);
                calculatedRowIndex.Add(rowIndex, column.calculated);
                colIndex++;
                if (column.colValues != null)
                {
                    //get maximum value colIndex
                    m_SheetNameToTotalNonTabularRows.TryGetValue(ws.Name, out valueRowcount);
                    if (valueRowcount < column.colValues.Length)
                    {
                        m_SheetNameToTotalNonTabularRows[ws.Name] = column.colValues.Length;
                    }
                    foreach (string value in column.colValues)
                    {
                        ws.Cells[rowIndex, colIndex] = value;
                        colIndex++;
                    }
                }
                rowIndex++;
                // colIndex is one past the last written column: 5 after filling C and D.
                if (colIndex > maxColIndex)
                    maxColIndex = colIndex;
            }

            m_ReadOnlyColIndex.Add(ws.Name, readOnlyRowIndex);
            m_CalculatedColIndex.Add(ws.Name, calculatedRowIndex);
            // Turns the one-past value into the last written column, e.g. 5 becomes 4 (column D);
            // with no values anywhere it becomes 2.
            maxColIndex--;
            Range headerRange = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(this.m_StartingRow[ws.Name], 2), SDMUtils.GetCellPositionFormIndex(this.m_StartingRow[ws.Name] + columnList.Length - 1, 2)];
            FormatNonTabularTableHeader(headerRange);
            int startingCol = 3;
            // When no column had values, maxColIndex is 2 and only the table's first row is
            // hidden.
            if (maxColIndex >= startingCol)
            {
                FormatNonTabularTable(dataEntryTable, this.m_StartingRow[ws.Name], startingCol, maxColIndex);
            }
            else
            {
                ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(this.m_StartingRow[ws.Name], startingCol - 1),
                    SDMUtils.GetCellPositionFormIndex(this.m_StartingRow[ws.Name], maxColIndex)].EntireRow.Hidden = true;
            }
        }

        /// <summary>
        /// Dynamic data id columns go to B1/C1 and register a new row dictionary for the sheet.
        /// Other columns add into that dictionary, so the code expects the dynamic id column to
        /// come before them. Any other column with displayColumnNumber n puts its label in column
        /// 2n and its value in column 2n+1. The first such column for n goes in row 2 and each
        /// later one goes one row lower, e.g. two columns with n = 2 fill D2:E2 and D3:E3.
        /// </summary>
        public void PopulateHeaderTable(FAPSectionData headerTable, Worksheet ws)
        {
            FAPSectionColumn[] columnList = headerTable.fapSectionColumn;
            //contains html row count --> for dynamic adding data
            Dictionary<int, int> htmlRowCount = new Dictionary<int, int>();
            String str_ws = ws.Name;
            foreach (FAPSectionColumn column in columnList)
            {
                if (ColumnType.DynamicDataId.Equals(column.colType))
                {
                    //Starting Row Index for header
                    int hdHtmlRowIndex = 1;
                    //Starting Col Index for Header
                    int hdHtmlColIndex = 2;
                    ws.Cells[hdHtmlRowIndex, hdHtmlColIndex] = column.colDesc;
                    ws.Cells[hdHtmlRowIndex, hdHtmlColIndex + 1] = ((column.colValues == null || column.colValues.Length == 0) ? "" : column.colValues[0]);
                    FormatHeaderTableHeader(ws, hdHtmlRowIndex, hdHtmlColIndex);
                    FormatHeaderTableData(ws, column, hdHtmlRowIndex, hdHtmlColIndex + 1);

                    if (m_maxHeaderRowCount < hdHtmlRowIndex)
                        m_maxHeaderRowCount = hdHtmlRowIndex;
                    if (m_maxHeaderColCount < hdHtmlColIndex)
                        m_maxHeaderColCount = hdHtmlColIndex;

                    Dictionary<int, Oracle.SmartView.SDMExtension.XmlClasses.FAPSectionColumn> colDict = new Dictionary<int, FAPSectionColumn>();
                    colDict.Add(hdHtmlColIndex + 1, column);
                    Dictionary<int, Dictionary<int, Oracle.SmartView.SDMExtension.XmlClasses.FAPSectionColumn>> rowDict = new Dictionary<int, Dictionary<int, FAPSectionColumn>>();
                    rowDict.Add(hdHtmlRowIndex, colDict);
                    m_ReadOnlyHeaderRowIndex.Add(str_ws, rowDict);

                }
                else
                {
                    Dictionary<int, Dictionary<int, FAPSectionColumn>> rowDict = null;
                    m_ReadOnlyHeaderRowIndex.TryGetValue(str_ws, out rowDict);

                    int colIndex = column.displayColumnNumber;
                    int colWriterRow = 0;

                    if (!htmlRowCount.ContainsKey(colIndex))
                    {
                        colWriterRow = 2;
                    }
                    else
                    {
                        int startRow = 0;
                        htmlRowCount.TryGetValue(colIndex, out startRow);
                        colWriterRow = startRow + 1;
                    }
                    //starting row index
                    if (colWriterRow > m_maxHeaderRowCount)
                        m_maxHeaderRowCount = colWriterRow;

                    //starting column index
                    int _firstColIndex = colIndex * 2;
                    ws.Cells[colWriterRow, _firstColIndex] = column.colDesc;
                    FormatHeaderTableHeader(ws, colWriterRow, _firstColIndex);

                    int _secondColIndex = colIndex * 2 + 1;
                    FormatHeaderTableData(ws, column, colWriterRow, _secondColIndex);
                    if (_secondColIndex > m_maxHeaderColCount)
                        m_maxHeaderColCount = _secondColIndex;

                    ws.Cells[colWriterRow, _secondColIndex] = ((column.colValues == null || column.colValues.Length == 0) ? "" : column.colValues[0]);

                    // The default value only replaces a missing or empty first value.
                    if (column.useDefaultValue)
                    {
                        if (column.colValues == null || column.colValues.Length == 0 || column.colValues[0] == "")
                        {
                            ws.Cells[colWriterRow, _secondColIndex] = column.defaultValue;
                        }
                    }

                    // Records which column owns this value cell, grouped by row.
                    if (rowDict.ContainsKey(colWriterRow))
                    {
                        rowDict[colWriterRow].Add(_secondColIndex, column);
                    }
                    else
                    {
                        Dictionary<int, FAPSectionColumn> colDict = new Dictionary<int, FAPSectionColumn>();
                        colDict.Add(_secondColIndex, column);
                        rowDict.Add(colWriterRow, colDict);
                    }
                    // Replaced rather than added, so the next column with the same number goes one
                    // row lower.
                    if (htmlRowCount.ContainsKey(colIndex))
                    {
                        htmlRowCount.Remove(colIndex);
                    }
                    htmlRowCount.Add(colIndex, colWriterRow);
                }
            }

            // Leaves one blank row under the header: if the header reached row 3, the table starts
            // at row 5. Add throws if the sheet was already registered.
            m_StartingRow.Add(ws.Name, m_maxHeaderRowCount + 2);
        }


        /// <summary>
        /// Styles one label cell bold and black on silver, and stops wrapping in its column.
        /// </summary>
        public void FormatHeaderTableHeader(Worksheet ws, int rowIndex, int colIndex)
        {
            Range header = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex), SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex)];
            header.Font.Bold = true;
            header.WrapText = false;
            header.Font.Size = 10;
            header.Font.Color = System.Drawing.Color.Black;
            header.Interior.Color = System.Drawing.Color.Silver.ToArgb();
            header.VerticalAlignment = XlVAlign.xlVAlignCenter;
            header.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            header.EntireColumn.WrapText = false;
        }

        /// <summary>
        /// Applies the number format or validation for the column's data type, then styles the
        /// value cell.
        /// </summary>
        public void FormatHeaderTableData(Worksheet ws, FAPSectionColumn col, int rowIndex, int colIndex)
        {
            Range range = null;
            _Workbook workbook = m_ExcelApp.ActiveWorkbook;
            string format = null;
            string[] validValues = null;
            string stringValue = null;
            string listSupportedSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            switch (col.colDataType)
            {
                case ColumnDataType.Text:
                    range = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex), SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex)];
                    // The "@" format makes Excel keep entries as text.
                    range.NumberFormat = "@";
                    break;
                case ColumnDataType.Integer:
                    range = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex), SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex)];
                    range.NumberFormat = "#";
                    // A stop alert rejects any entry that is not a whole number within plus or
                    // minus 999999999999.
                    range.Validation.Add(XlDVType.xlValidateWholeNumber,
                        XlDVAlertStyle.xlValidAlertStop, XlFormatConditionOperator.xlBetween
                        , "-999999999999", "999999999999");
                    break;
                case ColumnDataType.Number:
                    range = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex), SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex)];
                    formatNumberFormat(range, col.decimalPlaces, col.thousandSeparator,
                        col.percentage, col.currencyCode, col.negativeNumberFormat);
                    break;
                case ColumnDataType.Date:
                    range = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex), SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex)];
                    format = col.format;
                    if (format == null)
                    {
                        // When the column has no format, the default is applied and written back
                        // onto the column, so later uses of this column see the same format.
                        range.NumberFormat = DATE_FORMAT;
                        col.format = DATE_FORMAT;
                    }
                    else
                    {
                        range.NumberFormat = format;
                    }
                    range.EntireColumn.WrapText = false;
                    range.EntireColumn.AutoFit();
                    break;
                case ColumnDataType.DateTime:
                    range = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex), SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex)];
                    format = col.format;
                    if (format == null)
                    {
                        range.NumberFormat = DATE_TIME_FORMAT;
                        col.format = DATE_TIME_FORMAT;
                    }
                    else
                    {
                        // An explicit DateTime format is applied without its final character.
                        range.NumberFormat = format.Substring(0, format.Length - 1);
                    }
                    range.EntireColumn.WrapText = false;
                    range.EntireColumn.AutoFit();
                    break;
                case ColumnDataType.YesNo:
                case ColumnDataType.TrueFalse:
                case ColumnDataType.List:
                    // Dropdowns are added only for editable columns that are not dimension
                    // references. The allowed values are joined with the culture's list separator,
                    // which Excel expects in a literal list.
                    if (!col.viewOnlyCol && !col.dimensionRef)
                    {
                        validValues = col.allowedValues;
                        if (validValues != null)
                        {
                            stringValue = String.Join(listSupportedSeparator, validValues);
                            range = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex), SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex)];
                            // Any existing rule is deleted first so that Add does not meet a cell
                            // that already has validation. The information alert lets other values
                            // be entered after a notice.
                            range.Validation.Delete();
                            range.Validation.Add(XlDVType.xlValidateList, XlDVAlertStyle.xlValidAlertInformation, XlFormatConditionOperator.xlBetween, stringValue, Type.Missing);
                        }
                    }
                    break;
            }
            // The cell is fetched again because some branches leave range null.
            range = ((_Worksheet)ws)[SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex), SDMUtils.GetCellPositionFormIndex(rowIndex, colIndex)];
            if (ColumnType.DynamicDataId.Equals(col.colType))
            {
                // The dynamic id row is hidden. An empty or zero cell gets the current
                // proxyDynamicIdCount, which then drops by one so that the next such cell gets a
                // different value.
                range.EntireRow.Hidden = true;
                if (ws.Cells[rowIndex, colIndex].value == null || ws.Cells[rowIndex, colIndex].value == 0)
                    ws.Cells[rowIndex, colIndex] = proxyDynamicIdCount--;
            }
            // Every value cell gets bold green text on pink, whatever its data type.
            range.Font.Bold = true;
            range.Font.Color = System.Drawing.Color.Green;
            range.Interior.Color = System.Drawing.Color.Pink.ToArgb();
            range.VerticalAlignment = XlVAlign.xlVAlignCenter;
            range.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            range.EntireColumn.WrapText = false;
        }
    }
}
