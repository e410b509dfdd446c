using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.SDMExtension.XmlClasses;
using System.Linq;

namespace Oracle.SmartView.SDMExtension.Handler
{
    /// <summary>
    /// Template specific excel event handler class
    /// </summary>
    public partial class FormActionPlanHandler
    {
        #region Format Sheets

        /// <summary>
        /// Formats the title of the current region
        /// </summary>
        /// <param name="dataEntryTable">The Title of the Table</param>
        /// <param name="startRow">Start Row for Column Titles</param>
        /// <param name="startCol">Start Column for Column Titles</param>
        /// <param name="endCol">End Column for Column Titles</param>
        public void FormatNonTabularTable(FAPSectionData dataEntryTable, int startRow, int startCol, int endCol)
        {
            FAPSectionColumn[] columns = dataEntryTable.fapSectionColumn;
            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet sheet = workBook.ActiveSheet;

            string[] allowedValues = null;

            //Column Data Type and Format
            string strAllowedValues = null;
            int indx = startRow;
            string listSapreator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            foreach (FAPSectionColumn column in columns)
            {
                Range range = null;
                string format = null;
                ColumnDataType dataType = column.colDataType;
                ColumnType type = column.colType;
                switch (dataType)
                {
                    case ColumnDataType.Integer:
                        // Each section column is formatted on its own sheet row (indx), across the
                        // new entry columns startCol to endCol.
                        range = sheet.Range[SDMUtils.GetCellPositionFormIndex(indx, startCol), SDMUtils.GetCellPositionFormIndex(indx, endCol)];
                        range.NumberFormat = "#";

                        // The limit allows whole numbers with at most twelve digits, positive or
                        // negative.
                        range.Validation.Add(XlDVType.xlValidateWholeNumber, XlDVAlertStyle.xlValidAlertStop,
                                                    XlFormatConditionOperator.xlBetween, "-999999999999", "999999999999");
                        break;
                    case ColumnDataType.Number:
                        range = sheet.Range[SDMUtils.GetCellPositionFormIndex(indx, startCol), SDMUtils.GetCellPositionFormIndex(indx, endCol)];
                        formatNumberFormat(range, column.decimalPlaces, column.thousandSeparator, column.percentage, column.currencyCode, column.negativeNumberFormat);
                        break;
                    case ColumnDataType.Date:
                        range = sheet.Range[SDMUtils.GetCellPositionFormIndex(indx, startCol), SDMUtils.GetCellPositionFormIndex(indx, endCol)];
                        format = column.format;
                        if (format == null)
                        {
                            range.NumberFormat = DATE_FORMAT;
                            // The default is written back to the column, so later calls and other
                            // readers see the format as set.
                            column.format = DATE_FORMAT;
                        }
                        else
                        {
                            range.NumberFormat = format;
                        }
                        range.EntireColumn.WrapText = false;
                        range.EntireColumn.AutoFit();
                        break;
                    case ColumnDataType.DateTime:
                        range = sheet.Range[SDMUtils.GetCellPositionFormIndex(indx, startCol), SDMUtils.GetCellPositionFormIndex(indx, endCol)];
                        format = column.format;
                        if (format == null)
                        {
                            range.NumberFormat = DATE_TIME_FORMAT.Substring(0, DATE_TIME_FORMAT.Length - 1);
                            column.format = DATE_TIME_FORMAT;
                        }
                        else
                        {
                            // A stored date-time format, the default included, is applied without
                            // its last character.
                            range.NumberFormat = format.Substring(0, format.Length - 1);
                        }
                        range.EntireColumn.WrapText = false;
                        range.EntireColumn.AutoFit();
                        break;
                    case ColumnDataType.YesNo:
                    case ColumnDataType.TrueFalse:
                    case ColumnDataType.List:
                        if (!column.viewOnlyCol && !column.dimensionRef)
                        {
                            allowedValues = column.allowedValues;
                            if (allowedValues != null)
                            {
                                // Excel reads list validation sources with the current culture's
                                // list separator, so the values are joined with that separator.
                                strAllowedValues = String.Join(listSapreator, allowedValues);
                                range = sheet.Range[SDMUtils.GetCellPositionFormIndex(indx, startCol), SDMUtils.GetCellPositionFormIndex(indx, endCol)];
                                // Any earlier validation is removed first, because adding a second
                                // one to the same range fails.
                                range.Validation.Delete();
                                range.Validation.Add(XlDVType.xlValidateList, XlDVAlertStyle.xlValidAlertInformation,
                                                                      XlFormatConditionOperator.xlBetween, strAllowedValues, Type.Missing);
                            }
                        }
                        break;
                    case ColumnDataType.Text:
                        break;
                }

                if (ColumnType.DynamicDataId.Equals(type))
                {
                    // The range begins one column earlier to include the label column. The whole
                    // id row is hidden.
                    range = sheet.Range[SDMUtils.GetCellPositionFormIndex(indx, startCol - 1), SDMUtils.GetCellPositionFormIndex(indx, endCol)];
                    range.EntireRow.Hidden = true;

                    //Assign a new Proxy Id if the cell value is null.
                    for (int colIndx = startCol; colIndx < endCol + 1; colIndx++)
                    {
                        if (sheet.Cells[indx, colIndx].value == null || sheet.Cells[indx, colIndx].value == 0)
                        {
                            // Each new proxy id takes the current counter value, and the counter
                            // then drops by one, so ids handed out in a session never repeat.
                            sheet.Cells[indx, colIndx] = proxyDynamicIdCount--;
                        }
                    }
                }
                indx++;
            }

            // setting banding for non-tabular ranges
            Range tableRange = sheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, startCol), SDMUtils.GetCellPositionFormIndex(startRow + columns.Length - 1, endCol)];
            // The formula uses function names taken from m_FunctionList and the culture's list
            // separator, so it must match how this Excel reads formulas. Even columns are shaded
            // light blue and odd columns light gray. For example, column C is 3, MOD gives 1, so
            // it is gray.
            tableRange.FormatConditions.Add(Microsoft.Office.Interop.Excel.XlFormatConditionType.xlExpression,
                XlFormatConditionOperator.xlEqual, "="+m_FunctionList["MOD"]+"("+m_FunctionList["COLUMN"]+"()"+listSapreator+"2) = 0")
                .Interior.Color = ColorTranslator.ToOle(Color.LightBlue);
            tableRange.FormatConditions.Add(Microsoft.Office.Interop.Excel.XlFormatConditionType.xlExpression,
                XlFormatConditionOperator.xlEqual, "=" + m_FunctionList["MOD"] + "(" + m_FunctionList["COLUMN"] + "()" + listSapreator + "2) = 1")
                .Interior.Color = ColorTranslator.ToOle(Color.LightGray);
        }

        /// <summary>
        /// populate default value to column
        /// </summary>
        /// <param name="sectionData">relavant section data</param>
        /// <param name="startRow">start row</param>
        /// <param name="endRow">end row</param>
        public void PopulateTabularDefaultValue(FAPSectionData sectionData, int startRow, int endRow)
        {
            FAPSectionColumn[] columns = sectionData.fapSectionColumn;
            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet sheet = workBook.ActiveSheet;
            // Section column i maps to sheet column i, starting at column A. Existing cell values
            // in the row range are overwritten.
            int colCount = 1;

            foreach (FAPSectionColumn column in columns)
            {
                if (column.useDefaultValue)
                {
                    for (int row = startRow; row <= endRow; row++)
                    {
                        sheet.Cells[row, colCount] = column.defaultValue;
                    }
                }
                colCount++;
            }
        }

        /// <summary>
        /// populate non-tabular default value
        /// </summary>
        /// <param name="sheetName">sheetname</param>
        /// <param name="startCol">start column</param>
        /// <param name="endCol">end column</param>
        public void PopulateNonTabularDefaultValue(string sheetName, int startCol, int endCol)
        {
            FAPSectionColumn[] columns = m_SectionDataByName[sheetName].fapSectionColumn;
            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet sheet = workBook.ActiveSheet;
            int rowIndex = 0;

            if (m_HeaderSectionData != null)
            {
                // rowIndex skips the header rows plus one spacer row, and the summary rows plus two
                // more. Example: 3 header rows and 4 summary rows give 4 + 4 + 2 = 10, so the first
                // section column sits on row 11.
                rowIndex = m_maxHeaderRowCount + 1;
            }

            if (m_SectionDataByName[sheetName].summaryTablePresent)
            {
                rowIndex = rowIndex + m_SheetNameToSummaryRowCount[sheetName] + 2;

            }

            foreach(FAPSectionColumn column in columns)
            {
                rowIndex++;
                if (column.useDefaultValue)
                {
                    for (int col = startCol; col <= endCol; col++)
                    {
                        // Only empty cells receive the default, so values already entered are
                        // kept.
                        if (sheet.Cells[rowIndex, col].Value == null)
                        {
                            sheet.Cells[rowIndex, col] = column.defaultValue;
                        }
                    }
                }
            }
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Checks whether a totaling method is set for any of the columns
        /// </summary>
        /// <param name="columns">The columns of the section</param>
        private bool IsTotalMethodPresent(FAPSectionColumn[] columns)
        {
            bool isTotalMethodPresent = false;
            foreach (FAPSectionColumn c in columns)
            {
                if (c.totalingMethod != TotalMethod.None)
                {
                    isTotalMethodPresent = true;
                }
            }
            return isTotalMethodPresent;
        }

        /// <summary>
        /// Checks whether validatation total is present for any of the columns
        /// </summary>
        /// <param name="columns">The columns of the section</param>
        /// <returns></returns>
        private bool IsTotalValidationPresent(FAPSectionColumn[] columns)
        {
            bool isTotalValidPresent = false;
            foreach (FAPSectionColumn col in columns)
            {
                // A null or empty validation total both count as not set.
                if (col.validatationTotal != null && !"".Equals(col.validatationTotal))
                {
                    isTotalValidPresent = true;
                    break;
                }

            }
            return isTotalValidPresent;
        }

        /// <summary>
        /// Event handler for before select cell event
        /// </summary>
        /// <param name="target"> The target Range that is beig selected </param>
        private void Sheet_BeforeSelectCell(Range target)
        {
            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet sheet = workBook.ActiveSheet;

            // This flag lets exactly one selection event through untouched and is then reset.
            if (isSelectionOnEditMode)
            {
                isSelectionOnEditMode = false;
                return;
            }

            if (m_SectionDataByName[sheet.Name].displayOption == FormSectionOrientation.Tabular)
            {
                BeforeSelectCellTabular(sheet, target);
            }
            else
            {
                BeforeSelectCellNonTabular(sheet, target);
            }
        }

        /// <summary>
        /// Event handler for before select cell event for non tabular grid
        /// </summary>
        /// <param name="sheet"> The currently open Worksheet </param>
        /// <param name="target">The target Range of the event.</param>
        private void BeforeSelectCellNonTabular(Worksheet sheet, Range target)
        {
            Range usedRange = sheet.UsedRange;
            int selectedCol;
            int selectedRow;
            int lastUsedRow;
            int lastUsedCol;

            if (m_SectionDataByName[sheet.Name].viewOnlySection || !m_FormInstanceDetail.canSave)
            {
                return;
            }
            SDMUtils.IsCellClickedWithInAddress(usedRange.get_Address(true, true, XlReferenceStyle.xlA1, Type.Missing, Type.Missing),
                                                target.get_Address(true, true, XlReferenceStyle.xlA1, Type.Missing, Type.Missing),
                                                out selectedCol, out selectedRow, out lastUsedRow, out lastUsedCol);
            int rowsAboveSection = 0;
            //Start Row of Non Tabular details after Header and Summary tables
            if (m_maxHeaderRowCount != 0)
            {
                rowsAboveSection = m_maxHeaderRowCount + 1;
            }

            // Selections within the header rows are ignored. The summary block is checked next,
            // once its rows have been added to the offset.
            if (selectedRow <= rowsAboveSection)
            {
                return;
            }

            if (m_SectionDataByName[sheet.Name].summaryTablePresent)
            {
                rowsAboveSection = rowsAboveSection + m_SheetNameToSummaryRowCount[sheet.Name] + 2;
            }

            if (selectedRow <= rowsAboveSection)
            {
                return;
            }

            // Rows below the last section column do not belong to the form.
            if (selectedRow > rowsAboveSection + m_SectionDataByName[sheet.Name].fapSectionColumn.Length || selectedCol == 0)
            {
                return;
            }

            int lastCoveredCol;
            int noOfRowsCoveredInNonTab = 0;
            m_SheetNameToTotalNonTabularRows.TryGetValue(sheet.Name, out noOfRowsCoveredInNonTab);
            // In the non-tabular layout each section column is a sheet row, and entries run across
            // sheet columns. Column 1 holds the labels, so with no entries yet covered,
            // lastCoveredCol is 2 and new entries start in column 3.
            lastCoveredCol = 2 + noOfRowsCoveredInNonTab;

            //For avoiding generation of dynamic id and default value previosly entered value will be over written .
            if (selectedCol <= lastCoveredCol)
            {
                return;
            }
            PopulateNonTabularDefaultValue(sheet.Name, lastCoveredCol + 1, selectedCol);
            // Example: with 0 columns covered and selectedCol 5, lastCoveredCol is 2, the count
            // becomes 3, and columns 3 to 5 are formatted. The count is stored before formatting,
            // so a repeat selection of the same area returns early.
            m_SheetNameToTotalNonTabularRows[sheet.Name] = noOfRowsCoveredInNonTab + selectedCol - lastCoveredCol;
            FormatNonTabularTable(m_SectionDataByName[sheet.Name], rowsAboveSection + 1, lastCoveredCol + 1, selectedCol);
        }

        /// <summary>
        /// Event handler for before select cell event for tabular grid
        /// </summary>
        /// <param name="sheet"> The currently open Worksheet </param>
        /// <param name="target">The target Range of the event.</param>
        private void BeforeSelectCellTabular(Worksheet sheet, Range target)
        {
            Range usedRange = sheet.UsedRange;
            int selectedCol;
            int selectedRow;
            int lastUsedRow;
            int lastUsedCol;

            if (m_SectionDataByName[sheet.Name].viewOnlySection || !m_FormInstanceDetail.canSave)
            {
                return;
            }

            // Selecting inside the used range adds nothing. The grid grows only when the selection
            // reaches past it.
            if (SDMUtils.IsCellClickedWithInAddress(usedRange.get_Address(true, true, XlReferenceStyle.xlA1, Type.Missing, Type.Missing),
                                                target.get_Address(true, true, XlReferenceStyle.xlA1, Type.Missing, Type.Missing),
                                                        out selectedCol, out selectedRow, out lastUsedRow, out lastUsedCol))
            {
                return;
            }
            
            // A selection in a column past the section's columns, or on no row, is ignored.
            if (selectedCol > m_SectionDataByName[sheet.Name].fapSectionColumn.Length || selectedRow == 0)
            {
                return;
            }

            FAPSectionColumn[] columns = m_SectionDataByName[sheet.Name].fapSectionColumn;

            if (IsTotalMethodPresent(columns))
            {
                bool isTotalValidPresent = IsTotalValidationPresent(columns);
                //if section contains total and total validation
                if (isTotalValidPresent)
                {
                    // With total validation there are two summary rows (totals, then validation)
                    // below the grid, so the start is moved back one row and both rows are cleared
                    // before the grid grows over them.
                    lastUsedRow--;
                    ClearTotalMethodsRows(m_SectionDataByName[sheet.Name], lastUsedRow, lastUsedRow + 1);
                }
                //if section contains total and no total validation
                else
                {
                    ClearTotalMethodsRows(m_SectionDataByName[sheet.Name], lastUsedRow, lastUsedRow);
                }
                // The new rows run from the first cleared row to the selected row. Defaults,
                // formats and totals must run in this order so that totals are rebuilt after the
                // new rows hold their values.
                PopulateTabularDefaultValue(m_SectionDataByName[sheet.Name], lastUsedRow, selectedRow);
                FormatTabularTable(m_SectionDataByName[sheet.Name], lastUsedRow, selectedRow);
                // Totals are rebuilt for the rows from just below the starting row of the sheet
                // down to the new last row.
                PopulateTotalMethodsRows(m_SectionDataByName[sheet.Name], m_StartingRow[sheet.Name] + 1, selectedRow);

                if (isTotalValidPresent)
                {
                    // The validation total goes two rows below the last data row, which leaves the
                    // totals row in between.
                    PopulateValidationTotal(m_SectionDataByName[sheet.Name], selectedRow + 2);
                }
            }
            else
            {
                // Without totals there is no summary row to clear, so the new rows start one past
                // the last used row.
                PopulateTabularDefaultValue(m_SectionDataByName[sheet.Name], lastUsedRow + 1, selectedRow);
                FormatTabularTable(m_SectionDataByName[sheet.Name], lastUsedRow + 1, selectedRow);
            }
        }

        #endregion

    }
}
