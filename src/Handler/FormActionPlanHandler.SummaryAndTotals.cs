/*
 * Writes summary-table blocks into a worksheet and styles them, builds Excel custom number
 * formats, and writes, styles and clears the totals and validation rows under a data-entry section
 * on the active sheet. PopulateSummaryTable lays out header labels and pipe-separated values from
 * column 2 onward, keeps per-sheet row counts and the next free row in shared dictionaries so a
 * later table on the same sheet stacks below the earlier one, then calls FormatSummaryTable.
 * formatNumberFormat is the shared helper for NUMBER summary columns, total cells and validation
 * cells. Total formulas go in through FormulaLocal, using function names from m_FunctionList and
 * the culture's list separator.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Excel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.Handler
{
    public partial class FormActionPlanHandler
    {
        /// <summary>
        /// Data arrives as one flat pipe-separated string read row by row, each row holding one
        /// value per row header followed by one per column header. For example, 2 row headers and 3
        /// column headers give 5 columns, so 10 values make 2 data rows. When data is null nothing
        /// is written, but m_TotalColumnCount is still updated.
        /// </summary>
        public void PopulateSummaryTable(Oracle.SmartView.SDMExtension.XmlClasses.SummaryTable summaryTable, Worksheet ws)
        {
            FAPSummaryColumn[] colHeader = summaryTable.colHeader;
            FAPSummaryColumn[] rowHeader = summaryTable.rowHeader;

            int rowHeaderLength = rowHeader.Length;
            int colHeaderLength = colHeader.Length;
            int totalColumns = rowHeaderLength + colHeaderLength;
            m_TotalColumnCount = totalColumns;

            int iColumn = 2;    // Start at an offset of 2 for the hidden Row_ID
            int iRow = 1; // Start at an offset of 1 for header rows  
            int totalRows = 0;
            if (summaryTable.data != null)
            {
                string[] rows = summaryTable.data.Split('|');
                // Integer division drops a trailing partial row: 11 values over 5 columns give 2
                // rows, and the 11th value is never written.
                totalRows = rows.Length / totalColumns;

                // A second summary table on the same sheet adds its rows plus the two rows between
                // the tables to the count, so the count still spans every summary block.
                int summaryRowCount;
                m_SheetNameToSummaryRowCount[ws.Name] = m_SheetNameToSummaryRowCount.TryGetValue(ws.Name, out summaryRowCount)
                    ? summaryRowCount + 2 + totalRows : totalRows;
                
                // m_StartingRow holds the next free row for each sheet, so the first table starts
                // at row 1. A table at row 1 with 3 data rows uses rows 1 to 4 and stores 6,
                // leaving row 5 blank before the next table.
                if (m_StartingRow.ContainsKey(ws.Name))
                {
                    // TryGetValue overwrites the default iRow with this sheet's stored start row,
                    // and the entry is then replaced with the row after this table.
                    m_StartingRow.TryGetValue(ws.Name, out iRow);
                    m_StartingRow.Remove(ws.Name);
                    m_StartingRow.Add(ws.Name, iRow + totalRows + 2);
                }
                else
                {
                    m_StartingRow.Add(ws.Name, iRow + totalRows + 2);
                }


                // The header row lists row-header labels first and column-header labels after
                // them, matching the order of values in each data row. Column 1 is left free for
                // the hidden Row_ID.
                for (int i = 0; i < rowHeaderLength; i++)
                {
                    ws.Cells[iRow, iColumn] = rowHeader[i].colLabel;
                    iColumn++;
                }

                for (int i = 0; i < colHeaderLength; i++)
                {
                    ws.Cells[iRow, iColumn] = colHeader[i].colLabel;
                    iColumn++;
                }

                int k = 0;
                // k runs across every cell, so value number i*totalColumns+j lands in data row i
                // and column j+2, directly under its header.
                for (int i = 0; i < totalRows; i++)
                {
                    for (int j = 0; j < totalColumns; j++)
                    {
                        ws.Cells[i + iRow + 1, j + 2] = rows[k];
                        k++;
                    }
                }
                FormatSummaryTable(summaryTable, ws, iRow, rowHeaderLength, colHeaderLength, totalRows);
            }
        }

        /// <summary>
        /// rowCount and colCount are the numbers of row-header and column-header entries, not sheet
        /// rows, and totalRow is the number of data rows. Joining both header arrays in write order
        /// lines up index i with sheet column i+2.
        /// </summary>
        public static void FormatSummaryTable(Oracle.SmartView.SDMExtension.XmlClasses.SummaryTable summaryTable, Worksheet ws, int startRow, int rowCount, int colCount, int totalRow)
        {
            FAPSummaryColumn[] colHeader = summaryTable.colHeader;
            FAPSummaryColumn[] rowHeader = summaryTable.rowHeader;

            int headerCol = rowCount + colCount;
            FAPSummaryColumn[] combinedSummaryTable = new FAPSummaryColumn[headerCol];
            System.Array.Copy(summaryTable.rowHeader, combinedSummaryTable, rowCount);
            System.Array.Copy(summaryTable.colHeader, 0, combinedSummaryTable, rowCount, colCount);

            // With 2 row headers and 3 column headers, the dark gray header band spans columns 2
            // to 6 on startRow.
            Microsoft.Office.Interop.Excel.Range headerRange = ws.Range[
                SDMUtils.GetCellPositionFormIndex(startRow, 2),
                SDMUtils.GetCellPositionFormIndex(startRow, headerCol + 1)];
            headerRange.Font.Color = Color.Black;
            headerRange.Interior.Color = Color.DarkGray.ToArgb();

            for (int i = 0; i < combinedSummaryTable.Length; i++)
            {
                // The data-type check ignores case. Only NUMBER columns get a number format over
                // their data rows; all other columns keep Excel's default.
                if ("NUMBER".Equals(combinedSummaryTable[i].dataType, StringComparison.CurrentCultureIgnoreCase))
                {
                    formatNumberFormat(ws.Range[
                        SDMUtils.GetCellPositionFormIndex(startRow + 1, i + 2),
                        SDMUtils.GetCellPositionFormIndex(startRow + totalRow, i + 2)],
                        combinedSummaryTable[i].decimalPlaces, combinedSummaryTable[i].thousandSeparator, combinedSummaryTable[i].percentage, combinedSummaryTable[i].currencyCode, combinedSummaryTable[i].negativeNumberFormat);
                }
            }

            // Only the row-header columns (2 to rowCount+1) are shaded light gray, which marks
            // them as labels; the value columns keep their own fill.
            Microsoft.Office.Interop.Excel.Range dataRange = ws.Range[
                SDMUtils.GetCellPositionFormIndex(startRow + 1, 2),
                SDMUtils.GetCellPositionFormIndex(totalRow + startRow, rowCount + 1)];
            dataRange.Font.Color = Color.Black;
            dataRange.Interior.Color = Color.LightGray.ToArgb();

        }

        /// <summary>
        /// True once header-section data has been set, that is, when m_HeaderSectionData is not
        /// null.
        /// </summary>
        private Boolean isHeaderTablePresent()
        {
            return m_HeaderSectionData != null;
        }

        /// <summary>
        /// Builds a three-section Excel format (positive; negative; zero) and applies it together
        /// with decimal validation. With 2 decimals, thousand separators on, no currency, no
        /// percentage and a negative format containing '(', the result is ###,#.00;(###,#.00);0.
        /// Without the '(' it is ###,#.00; -###,#.00;0.
        /// </summary>
        public static void formatNumberFormat(Microsoft.Office.Interop.Excel.Range range, Int32 decimalPlaces, Boolean thousandSepEnabled, Boolean percentage, string currencyCode, string negativeNumberFormat)
        {
            string currencySymbol = null;
            string numberFormat = "#";
            if (thousandSepEnabled)
            {
                numberFormat = "###,#";
            }
            if (decimalPlaces > 0)
            {
                numberFormat = numberFormat + ".";
                for (int i = 0; i < decimalPlaces; i++)
                {
                    numberFormat = numberFormat + "0";
                }
            }
            if (currencyCode != null)
            {
                currencySymbol = SDMUtils.GetCurrencySymbol(currencyCode);
                // Quoting the symbol makes Excel show it as literal text in front of the digits.
                numberFormat = "\"" + currencySymbol + "\"" + numberFormat;
            }
            if (percentage)
            {
                // The backslash makes % a literal character, so Excel does not multiply the value
                // by 100.
                numberFormat = numberFormat + "\\%";
            }
            // Any '(' in negativeNumberFormat selects parentheses. Null or any other text selects
            // a leading minus preceded by a space.
            if (negativeNumberFormat != null && negativeNumberFormat.Contains('('))
            {
                numberFormat = numberFormat + ";(" + numberFormat + ")";
            }
            else
            {
                numberFormat = numberFormat + "; -" + numberFormat;
            }
            // The zero section is needed because a format made only of # shows nothing for 0. This
            // section shows 0, with the currency symbol in front when there is one.
            if (currencySymbol != null)
            {
                numberFormat = numberFormat + ";\"" + currencySymbol + "\"0";
            }
            else
            {
                numberFormat = numberFormat + ";0";
            }

            range.NumberFormat = numberFormat;
            // Formatting and autofit apply to the whole column, not just the given range.
            range.EntireColumn.WrapText = false;
            range.EntireColumn.AutoFit();

            // Allows any decimal between -999999999999999 and 999999999999999. The stop alert
            // rejects entries outside that range.
            range.Validation.Add(
                XlDVType.xlValidateDecimal,
                XlDVAlertStyle.xlValidAlertStop,
                XlFormatConditionOperator.xlBetween,
                "-999999999999999",
                "999999999999999"
            );
        }

        /// <summary>
        /// Writes one total formula per column in row endRow+1 of the active sheet, chosen by each
        /// column's totalingMethod. A column's sheet index is its 1-based position in
        /// fapSectionColumn. Formulas, formats and widths are written only when startRow &lt;
        /// endRow, but the green row styling below is always applied.
        /// </summary>
        public void PopulateTotalMethodsRows(FAPSectionData dataEntryTable, Int32 startRow, Int32 endRow)
        {
            FAPSectionColumn[] columns = dataEntryTable.fapSectionColumn;

            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet dmTaskWorkSheet = workBook.ActiveSheet;

            // iColumn is incremented before use, so the first section column lands in sheet column
            // 1.
            int iColumn = 0;
            // FormulaLocal reads arguments apart with the culture's list separator.
            String listSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            if (startRow < endRow)
            {
                foreach (FAPSectionColumn column in columns)
                {
                    iColumn++;
                    TotalMethod totalMethod = column.totalingMethod;
                    string rangeName = SDMUtils.GetCellPositionFormIndex(startRow, iColumn) +
                        ":" + SDMUtils.GetCellPositionFormIndex(endRow, iColumn);

                    switch (totalMethod)
                    {
                        case TotalMethod.Sum:
                            // Written as IF(COUNTA(r) <> 0, +SUM(r), ""), so the total stays blank
                            // while range r is empty instead of showing 0.
                            String sumFormula = "=" + m_FunctionList["IF"] + "(" +
                                                  m_FunctionList["COUNTA"] + "(" + rangeName + ") <> 0 " + listSeparator + " +" +
                                                  m_FunctionList["SUM"] + "(" + rangeName + ")" + listSeparator + "\"\")";
                            dmTaskWorkSheet.Cells[endRow + 1, iColumn].FormulaLocal = sumFormula;
                            break;
                        case TotalMethod.Average:
                            // ROUND(SUM(r)/(COUNT(r)+COUNTBLANK(r)), d) counts blank cells in the
                            // divisor, so they act as zeros. Values 4 and 6 plus one blank give
                            // 10/3, shown as 3.33 when d is 2. d falls back to 0 when
                            // decimalPlaces is not specified.
                            String avgFormula = "=" + m_FunctionList["ROUND"] +
                                "(" + m_FunctionList["SUM"] + "(" + rangeName + ")/(" +
                                m_FunctionList["COUNT"] + "(" + rangeName + ")+" +
                                m_FunctionList["COUNTBLANK"] + "(" + rangeName + "))" + listSeparator +
                                (column.decimalPlacesSpecified ? column.decimalPlaces : 0) + ")";
                            dmTaskWorkSheet.Cells[endRow + 1, iColumn].FormulaLocal = avgFormula;
                            break;
                        case TotalMethod.Count:
                            // COUNT counts numeric cells only, so text entries in the column are
                            // not counted.
                            String countFormula = "=" + m_FunctionList["COUNT"] + "(" + SDMUtils.GetCellPositionFormIndex(startRow, iColumn) + ":" +
                                                  SDMUtils.GetCellPositionFormIndex(endRow, iColumn) + ")";
                            dmTaskWorkSheet.Cells[endRow + 1, iColumn].FormulaLocal = countFormula;
                            break;
                    }

                    // Integer total cells show whole numbers and accept only whole numbers between
                    // -999999999999 and 999999999999. Number total cells reuse formatNumberFormat,
                    // which also autofits the whole column.
                    switch (column.colDataType)
                    {
                        case ColumnDataType.Integer:
                            Microsoft.Office.Interop.Excel.Range intCellRange = dmTaskWorkSheet.Cells[endRow + 1, iColumn];
                            intCellRange.NumberFormat = "#";
                            intCellRange.Validation.Add
                               (
                               XlDVType.xlValidateWholeNumber,
                               XlDVAlertStyle.xlValidAlertStop,
                               XlFormatConditionOperator.xlBetween,
                               "-999999999999",
                               "999999999999"
                               );
                            break;
                        case ColumnDataType.Number:
                            Microsoft.Office.Interop.Excel.Range cellRange = dmTaskWorkSheet.Cells[endRow + 1, iColumn];
                            formatNumberFormat(cellRange, column.decimalPlaces, column.thousandSeparator, column.percentage, column.currencyCode, column.negativeNumberFormat);
                            break;
                    }

                    // DynamicDataId columns keep their width. Other columns take colWidth,
                    // converted from pixels, with wrapping on, or are autofit when no width is
                    // given.
                    if (!ColumnType.DynamicDataId.Equals(column.colType))
                    {
                        if (column.colWidthSpecified)
                        {
                            Microsoft.Office.Interop.Excel.Range datasetDataColRange = dmTaskWorkSheet.Range[SDMUtils.GetEntireColumnFromColumnIndex(iColumn), Type.Missing].EntireColumn;
                            datasetDataColRange.ColumnWidth = SDMUtils.ConvertPixelsToExcelWidth(column.colWidth);
                            datasetDataColRange.WrapText = true;
                        }
                        else
                        {
                            dmTaskWorkSheet.Range[SDMUtils.GetEntireColumnFromColumnIndex(iColumn), Type.Missing].EntireColumn.AutoFit();
                        }
                    }
                }
            }
            // The styled row covers columns 1 to columns.Length of row endRow+1, even when no
            // formulas were written.
            Microsoft.Office.Interop.Excel.Range formatRange = dmTaskWorkSheet.Range[
            SDMUtils.GetCellPositionFormIndex(endRow + 1, 1),
            SDMUtils.GetCellPositionFormIndex(endRow + 1, columns.Length)];
            FormatTotalMethodsRow(formatRange);
        }

        /// <summary>
        /// Wipes formats and contents from rows startRow to endRow across every section column on
        /// the active sheet.
        /// </summary>
        public void ClearTotalMethodsRows(FAPSectionData dataEntryTable, Int32 startRow, Int32 endRow)
        {
            FAPSectionColumn[] columns = dataEntryTable.fapSectionColumn;

            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet dmTaskWorkSheet = workBook.ActiveSheet;

            Microsoft.Office.Interop.Excel.Range range = dmTaskWorkSheet.Range[
                SDMUtils.GetCellPositionFormIndex(startRow, 1),
                SDMUtils.GetCellPositionFormIndex(endRow, columns.Length)];

            range.ClearFormats();
            range.Clear();
        }

        /// <summary>
        /// The light green fill marks the totals row apart from data and validation rows.
        /// </summary>
        public void FormatTotalMethodsRow(Microsoft.Office.Interop.Excel.Range formatRange)
        {
            formatRange.WrapText = false;
            formatRange.Font.Size = 10;
            formatRange.Font.Color = Color.Black;
            formatRange.VerticalAlignment = XlVAlign.xlVAlignCenter;
            formatRange.HorizontalAlignment = XlVAlign.xlVAlignCenter;

            formatRange.Interior.Color = Color.LightGreen.ToArgb();
        }

        /// <summary>
        /// Only columns with a non-null validatationTotal get a number format and validation on row
        /// endRow, with the same Integer and Number rules as the totals row. The whole row is then
        /// styled and filled light sky blue.
        /// </summary>
        public void FormatTotalValidationRow(FAPSectionData dataEntryTable, Int32 endRow)
        {
            FAPSectionColumn[] columns = dataEntryTable.fapSectionColumn;

            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet dmTaskWorkSheet = workBook.ActiveSheet;

            int iColumn = 1;

            // iColumn advances with columnIterator and stays one ahead, giving the 1-based sheet
            // column.
            for (int columnIterator = 0; columnIterator < columns.Length; columnIterator++, iColumn++)
            {
                FAPSectionColumn column = columns[columnIterator];
                if (column.validatationTotal != null)
                {
                    switch (column.colDataType)
                    {
                        case ColumnDataType.Integer:
                            Microsoft.Office.Interop.Excel.Range validationFormatRange = dmTaskWorkSheet.Range[
                               SDMUtils.GetCellPositionFormIndex(endRow, iColumn),
                               SDMUtils.GetCellPositionFormIndex(endRow, iColumn)];
                            validationFormatRange.NumberFormat = "#";
                            validationFormatRange.Validation.Add
                               (
                               XlDVType.xlValidateWholeNumber,
                               XlDVAlertStyle.xlValidAlertStop,
                               XlFormatConditionOperator.xlBetween,
                               "-999999999999",
                               "999999999999"
                               );
                            break;
                        case ColumnDataType.Number:
                            Microsoft.Office.Interop.Excel.Range validationFormatRangeNo = dmTaskWorkSheet.Range[
                               SDMUtils.GetCellPositionFormIndex(endRow, iColumn),
                               SDMUtils.GetCellPositionFormIndex(endRow, iColumn)];
                            formatNumberFormat(validationFormatRangeNo, column.decimalPlaces, column.thousandSeparator, column.percentage, column.currencyCode, column.negativeNumberFormat);
                            break;
                    }
                }
            }
            Microsoft.Office.Interop.Excel.Range validationRowRange = dmTaskWorkSheet.Range[
            SDMUtils.GetCellPositionFormIndex(endRow, 1),
            SDMUtils.GetCellPositionFormIndex(endRow, columns.Length)];

            validationRowRange.WrapText = false;
            validationRowRange.Font.Size = 10;
            validationRowRange.Font.Color = Color.Black;
            validationRowRange.VerticalAlignment = XlVAlign.xlVAlignCenter;
            validationRowRange.HorizontalAlignment = XlVAlign.xlVAlignCenter;
            validationRowRange.Interior.Color = Color.LightSkyBlue.ToArgb();
        }

        /// <summary>
        /// Styles the header, freezes the top row through the active window's SplitRow, and turns
        /// on AutoFilter across the header's entire row, with dropdowns shown and no criteria on
        /// field 1. The row is activated and selected before the filter is applied. Column A is
        /// hidden.
        /// </summary>
        public void FormatTabularTableHeader(Microsoft.Office.Interop.Excel.Range range)
        {
            range.Font.Bold = true;
            range.WrapText = false;
            range.Font.Size = 10;
            range.Font.Color = Color.Black;
            range.Interior.Color = Color.Silver.ToArgb();
            range.VerticalAlignment = XlVAlign.xlVAlignCenter;
            range.HorizontalAlignment = XlHAlign.xlHAlignCenter;

            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet dmTaskWorkSheet = workBook.ActiveSheet;
            dmTaskWorkSheet.Application.ActiveWindow.SplitRow = 1;
            dmTaskWorkSheet.Application.ActiveWindow.FreezePanes = true;

            Microsoft.Office.Interop.Excel.Range dataRange = range.EntireRow;
            dataRange.Activate();
            dataRange.Select();
            dataRange.AutoFilter(1, Type.Missing, XlAutoFilterOperator.xlAnd, Type.Missing, true);

            dmTaskWorkSheet.Range["A1", Type.Missing].EntireColumn.Hidden = true;
        }

        /// <summary>
        /// Left-aligns and autofits the header columns, freezes the first column through
        /// SplitColumn, and hides column A.
        /// </summary>
        public void FormatNonTabularTableHeader(Microsoft.Office.Interop.Excel.Range range)
        {
            range.Font.Bold = true;
            range.WrapText = false;
            range.Font.Size = 10;
            range.Font.Color = Color.Black;
            range.Interior.Color = Color.Silver.ToArgb();
            range.VerticalAlignment = XlVAlign.xlVAlignCenter;
            range.HorizontalAlignment = XlHAlign.xlHAlignLeft;
            range.EntireColumn.WrapText = false;
            range.EntireColumn.AutoFit();

            Workbook workBook = m_ExcelApp.ActiveWorkbook;
            Worksheet dmTaskWorkSheet = workBook.ActiveSheet;
            dmTaskWorkSheet.Application.ActiveWindow.SplitColumn = 1;
            dmTaskWorkSheet.Application.ActiveWindow.FreezePanes = true;

            dmTaskWorkSheet.Range["A1", Type.Missing].EntireColumn.Hidden = true;
        }
    }
}
