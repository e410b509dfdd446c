/*
 * Loads a dataset from the server into a newly created, formatted Excel worksheet and keeps
 * per-session dashboard state. One shared instance, created lazily by GetInstance, holds the Excel
 * application, the connection and the resource bundle. Initialize must run before LoadDatasetData,
 * which relies on them. The applied filter and applied view share state: setting one clears the
 * other, so at most one is held at a time. LoadDatasetData removes earlier dashboard sheets,
 * writes a bold, filterable header row with the records below it, then disables ribbon icons
 * through FormActionPlanHandler.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.XPath;

using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension;
using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;
using ResourceBundle = Oracle.SmartView.SDMExtension.Utils.ResourceBundle;
using System.Drawing;

namespace Oracle.SmartView.SDMExtension.Handler
{
    public class DSDashboardHandler
    {
        private Application m_ExcelApp = null;
        private SVConnOffice m_SVConnOffice = null;
        private ResourceBundle m_SDMResourceBundle;
        private BaseExtension m_SDMExtension;
        private SVConnection m_SVConnection = null;
        private SavedFilter m_AppliedFilter = null;
        /// <summary>
        /// Shared instance returned by GetInstance; it is assigned only when null, so every caller
        /// sees the same filter, view and current dataset.
        /// </summary>
        private static DSDashboardHandler m_Instance = null;
        private DCPDataSet m_CurrentDataSet = null;
        private SavedView m_AppliedView = null;

        /// <summary>
        /// Upper bound for the worksheet name; Excel rejects sheet names longer than 31 characters,
        /// so LoadDatasetData cuts the cleaned dataset name to this length.
        /// </summary>
        public const int m_MaxDSNameLength = 31;

        public DCPDataSet GetCurrentDataSet()
        {
            return m_CurrentDataSet;
        }

        public void SetCurrentDataSet(DCPDataSet dcpDataSet)
        {
            this.m_CurrentDataSet = dcpDataSet;
        }

        /// <summary>
        /// Caches the extension's Office connection, the Excel application it exposes, the server
        /// connection and the resource bundle. LoadDatasetData uses m_ExcelApp and m_SVConnection,
        /// so calling it before this method dereferences null fields.
        /// </summary>
        public void Initialize(BaseExtension sdmExtension)
        {
            m_SVConnOffice = sdmExtension.GetSVConnOffice();
            m_SDMExtension = sdmExtension;
            m_ExcelApp = (Application)((ISVConnOffice)m_SVConnOffice).GetOfficeApplication();
            m_SVConnection = m_SDMExtension.GetConnection();
            m_SDMResourceBundle = ResourceBundle.GetInstance();
        }

        /// <summary>
        /// A filter and a view are alternatives: storing a filter drops any applied view, and
        /// SetAppliedView does the reverse.
        /// </summary>
        public void SetAppliedFilter(SavedFilter filter)
        {
            this.m_AppliedView = null;
            this.m_AppliedFilter = filter;
        }

        public SavedFilter GetAppliedFilter()
        {
            return m_AppliedFilter;
        }

        public void SetAppliedView(SavedView view)
        {
            this.m_AppliedFilter = null;
            m_AppliedView = view;
        }

        public SavedView GetAppliedView()
        {
            return m_AppliedView;
        }

        public static DSDashboardHandler GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new DSDashboardHandler();
            }
            return m_Instance;
        }

        /// <summary>
        /// Sends p_DataSetReq over the cached connection and renders the response on a new sheet.
        /// datasetName only supplies the sheet name. The response gives noRows and noColumns as
        /// strings parsed with Int64.Parse, so a non-numeric noColumns throws before any Excel
        /// setting is changed.
        /// </summary>
        public void LoadDatasetData(String datasetName, GetDataSetDataReq p_DataSetReq)
        {
            GetDataSetDataRes dataSetDataRes;

            dataSetDataRes = (GetDataSetDataRes)SmartViewRequestHelper.SendXMLRequest(m_SVConnection, p_DataSetReq, typeof(GetDataSetDataRes));
            DatasetAttribute[] attributeNames = dataSetDataRes.attribute;
            String[] responseData = dataSetDataRes.data;
            String delimeter = dataSetDataRes.delimeter;
            Int64 columnCount = Int64.Parse(dataSetDataRes.noColumns);

            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Sheets workSheets = workBook.Worksheets;
            m_ExcelApp.DisplayAlerts = false;
            // Matches every character that is not an ASCII letter, digit or space, so punctuation
            // is removed from the sheet name.
            Regex rg = new Regex("[^a-zA-Z0-9 ]");
            try
            {
                m_ExcelApp.ScreenUpdating = false;
                // Screen updates, recalculation and alerts are turned off during bulk writes and
                // restored in the finally block even if loading fails.
                m_ExcelApp.Calculation = XlCalculation.xlCalculationManual;
                int rowCount = 1;
                int colCount = 1;
                // Delete all the dataset dashboard worksheets on EJ smart view form
                m_SDMExtension.DeleteDataSetDashboardSheets();
                // The new sheet goes after whichever sheet is active once the old dashboard sheets
                // have been deleted.
                Worksheet workSheet = workSheets.Add(Type.Missing, workBook.ActiveSheet, Type.Missing, Type.Missing);

                // For example "Sales/Costs (EU)" becomes "SalesCosts EU"; a longer result is then
                // cut to its first 31 characters.
                String sheetName = rg.Replace(datasetName, String.Empty);
                if (sheetName.Length > m_MaxDSNameLength)
                {
                    sheetName = sheetName.Substring(0, m_MaxDSNameLength);
                }
                datasetName = sheetName;
                if (datasetName != null)
                    workSheet.Name = datasetName;
                // Tags the sheet with a custom property that marks it as a dataset dashboard
                // worksheet.
                workSheet.CustomProperties.Add("IsDataSetDashboardWorksheet", bool.TrueString);

                workSheet.Activate();

                Int64 rowsCount = Int64.Parse(dataSetDataRes.noRows);
                Int64 columnsCount = Int64.Parse(dataSetDataRes.noColumns);

                // Writes one header per attribute across row 1 in response order, so the attribute
                // order must match the field order inside each record. Number columns are
                // right-aligned from row 2 down to row rowsCount + 1. The header range spans
                // columns 1 to columnsCount, and row 1 is frozen with an AutoFilter on it.
                foreach (DatasetAttribute attributeName in attributeNames)
                {
                    string attribute = attributeName.name;
                    workSheet.Cells[rowCount, colCount] = attribute;
                    Range startCell = workSheet.Cells[rowCount + 1, colCount];
                    Range endCell = workSheet.Cells[rowsCount + 1, colCount];
                    Range colRange = workSheet.Range[startCell, endCell];
                    if (attributeName.dataType == ColumnDataType.Number)
                    {
                        colRange.HorizontalAlignment = XlHAlign.xlHAlignRight;
                    }
                    colCount++;
                    Range headerCell = workSheet.Range[SDMUtils.GetCellPositionFormIndex(1, 1), SDMUtils.GetCellPositionFormIndex(1, (int)columnsCount)];
                    headerCell.Font.Bold = true;
                    headerCell.Interior.Color = Color.FromArgb(Convert.ToInt32("95B1F7", 16));
                    headerCell.VerticalAlignment = XlVAlign.xlVAlignCenter;
                    headerCell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    workSheet.Application.ActiveWindow.SplitRow = 1;
                    workSheet.Application.ActiveWindow.FreezePanes = true;
                    headerCell.EntireRow.AutoFilter(1, Type.Missing, XlAutoFilterOperator.xlAnd, Type.Missing, true);
                }

                // rowCount becomes 2 here, but the data block below is addressed explicitly
                // starting at row 2.
                rowCount++;
                //Sheet data values
                string[,] sheetData = new string[rowsCount, columnsCount];
                // Splits each record on any single character of the delimiter string and copies
                // the first columnsCount fields. A record with fewer fields throws
                // IndexOutOfRangeException, and responseData must hold at least rowsCount records.
                for (Int64 i = 0; i < rowsCount; i++)
                {
                    String[] values = responseData[i].Split(delimeter.ToCharArray()); // responsedata is string array where each record contains all values of record
                    for (Int64 j = 0; j < columnsCount; j++)
                    {
                        sheetData[i, j] = values[j];
                    }
                    // Shades sheet row i + 1 for each even i from 2 upward, giving rows 3, 5, 7
                    // and so on; for i = 4 the range covers row 5 from column 1 to columnsCount.
                    if ((i + 1) % 2 == 1 && i != 0)
                    {
                        Range alternateCell = workSheet.Range[SDMUtils.GetCellPositionFormIndex((int)(i + 1), 1), SDMUtils.GetCellPositionFormIndex((int)(i + 1), (int)columnsCount)];
                        alternateCell.Interior.Color = Color.FromArgb(Convert.ToInt32("DAEBFC", 16));
                    }
                }
                // Writes the whole array in one Range.Value assignment rather than cell by cell;
                // for 3 rows and 4 columns the target is A2:D4.
                Range writeRange1 = workSheet.Cells[2, 1];
                Range writeRange2 = workSheet.Cells[rowsCount + 1, columnsCount];
                workSheet.Range[writeRange1, writeRange2].Value = sheetData;
                workSheet.Columns.AutoFit();
            }
            finally
            {
                m_ExcelApp.ScreenUpdating = true;
                m_ExcelApp.Calculation = XlCalculation.xlCalculationAutomatic;
                m_ExcelApp.DisplayAlerts = true;
            }
            // Runs only when loading succeeds. An exception from the try block propagates after
            // the finally restores Excel settings, leaving the ribbon icons unchanged.
            FormActionPlanHandler.GetInstance().DisableRibonIcons();
        }
    }
}
