using Oracle.SmartView.SDMExtension.XmlClasses;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;
using Oracle.SmartView.SDMExtension;
using Excel = Microsoft.Office.Interop.Excel;
using System;
using System.Linq;

namespace Oracle.SmartView.SDMExtension.Handler
{
    public partial class FormActionPlanHandler
    {        
        /// <summary>
        /// This Method will Format the tabular  section in data entry. It will apply data validation to each column based on column data 
        /// type e.g. to Number column numeric data validation will be applied.. 
        /// </summary>
        /// <param name="dataEntryTable">Data Entry table which to be formatted</param>
        /// <param name="startRow">Start row of data entry table</param>
        /// <param name="endRow">End Row of data entry table</param>
        public void FormatTabularTable(FAPSectionData dataEntryTable, int startRow, int endRow)
        {            
            FAPSectionColumn[] columns = dataEntryTable.fapSectionColumn;

            Excel.Workbook workbook = m_ExcelApp.ActiveWorkbook;
            Excel.Worksheet worksheet = workbook.ActiveSheet;
            string[] allowedValues = null;
            string list = null;
            int currentColNum = 1;
            // The culture's list separator is used both to join pick-list values and inside the
            // banding formula, since Excel parses both with the local separator.
            string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            foreach (FAPSectionColumn col in columns)
            {
                Excel.Range range =null;

                string format = null;
                ColumnDataType columnDataType = col.colDataType;
                ColumnType columnType = col.colType;

                switch (columnDataType)
                {
                    //Integer rule will be set
                    case ColumnDataType.Integer:
                        range = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, currentColNum), SDMUtils.GetCellPositionFormIndex(endRow, currentColNum)];
                        // Whole numbers are limited to twelve digits either way, e.g. 999999999999
                        // passes and 1000000000000 is stopped.
                        range.NumberFormat = "#";
                        range.Validation.Add(Excel.XlDVType.xlValidateWholeNumber, Excel.XlDVAlertStyle.xlValidAlertStop,
                                                                Excel.XlFormatConditionOperator.xlBetween, "-999999999999", "999999999999");
                        break;
                    //Decimal rule will be set
                    case ColumnDataType.Number:
                        range = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, currentColNum), SDMUtils.GetCellPositionFormIndex(endRow, currentColNum)];
                        formatNumberFormat(range, col.decimalPlaces, col.thousandSeparator, col.percentage, col.currencyCode, col.negativeNumberFormat);
                        break;
                    //Date column will be autofited
                    case ColumnDataType.Date:
                        range = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, currentColNum), SDMUtils.GetCellPositionFormIndex(endRow, currentColNum)];
                        format = col.format;
                        if (format == null)
                        {                            
                            range.NumberFormat = DATE_FORMAT;
                            // The default format is written back to the column so later code sees
                            // the format actually applied.
                            col.format = DATE_FORMAT;
                        }
                        else
                        {
                            range.NumberFormat = format;
                        }
                        range.EntireColumn.WrapText = false;
                        range.EntireColumn.AutoFit();
                        break;
                    //DateTime column will be autofited
                    case ColumnDataType.DateTime:
                        range = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, currentColNum), SDMUtils.GetCellPositionFormIndex(endRow, currentColNum)];
                        format = col.format;
                        if (format == null)
                        {
                            range.NumberFormat = DATE_TIME_FORMAT.Substring(0, DATE_TIME_FORMAT.Length - 1);
                            col.format =DATE_TIME_FORMAT;
                        }
                        else
                        {
                            // A stored DateTime format, the default included, has its last character
                            // dropped before being applied, so a format of length zero would throw
                            // here.
                            range.NumberFormat = format.Substring(0, format.Length - 1);
                        }
                        range.EntireColumn.WrapText = false;
                        range.EntireColumn.AutoFit();
                        break;
                    //Text column format will be set
                    case ColumnDataType.Text:
                        range = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, currentColNum), SDMUtils.GetCellPositionFormIndex(endRow, currentColNum)];
                        range.NumberFormat = "@";
                        break;
                    case ColumnDataType.YesNo:
                    case ColumnDataType.TrueFalse:
                    case ColumnDataType.List:
                        // View-only and dimension-reference columns get no pick list, and a column
                        // with no allowed values is left without validation.
                        if (!col.viewOnlyCol && !col.dimensionRef) {
                            allowedValues = col.allowedValues;
                            if (allowedValues != null)
                            {
                                list = string.Join(listSeparator, allowedValues);
                                range = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, currentColNum), SDMUtils.GetCellPositionFormIndex(endRow, currentColNum)];
                                // Existing validation is removed first because Validation.Add
                                // fails on a range that already carries a rule.
                                range.Validation.Delete();
                                // The information alert style lets a value outside the list be
                                // kept after a warning.
                                range.Validation.Add(Excel.XlDVType.xlValidateList,
                                            Excel.XlDVAlertStyle.xlValidAlertInformation, Excel.XlFormatConditionOperator.xlBetween, list, Type.Missing);
                            }
                        }
                        break;
                    default:
                        break;
                }


                //Hide the proxy dynamic column and generate the proxy id
                if (columnType.Equals(ColumnType.DynamicDataId))
                {
                    // The id column is hidden whatever its data type, and its width is not set
                    // from the server value nor auto-fitted.
                    range = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, currentColNum), SDMUtils.GetCellPositionFormIndex(endRow, currentColNum)];
                    range.EntireColumn.Hidden = true;

                    // the generated row id column variable holds start from m_StartingRow +1 since the m_StartingRow variable
                    //holds the immediately below header row plus 1 to leave a blank row in between text and table and immediately bellow the table row number
                    int currentRow = m_StartingRow[worksheet.Name] > startRow ? startRow : m_StartingRow[worksheet.Name] + 1;

                    while (currentRow < endRow + 1)
                    {
                        //Only create the dynamic id if a new row is being added - this will prevent regeneration of the proxy ID when the form is refreshed
                        if (worksheet.Cells[currentRow, 1].value == null || worksheet.Cells[currentRow, 1].value == 0)
                        {
                            // Ids come from a decrementing counter, so each new row gets a value
                            // one lower than the previous one and ids are not reused within this
                            // counter's run.
                            worksheet.Cells[currentRow, 1] = proxyDynamicIdCount--;
                        }
                        currentRow++;
                    }
                    //Set the width of the column same as from the server.
                }
                else if (col.colWidthSpecified)
                {
                    // Width applies to the whole sheet column, not just the table rows, and
                    // wrapping is turned on so text fits the fixed width.
                    range = worksheet.Cells[SDMUtils.GetEntireColumnFromColumnIndex(currentColNum), Type.Missing].EntireColumn;
                    range.ColumnWidth = SDMUtils.ConvertPixelsToExcelWidth(col.colWidth);
                    //Switch on wrap text 
                    range.WrapText = true;
                }
                else
                {
                    // Columns without a server width are auto-fitted to their content.
                    range = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, currentColNum), SDMUtils.GetCellPositionFormIndex(endRow, currentColNum)];
                    range.EntireColumn.AutoFit();
                }
                // Columns are laid out left to right from column A in the order of
                // fapSectionColumn, one sheet column each.
                currentColNum++;
            }

            //Format the banded cell style to the whole data entry cell
            Excel.Range tableRange = worksheet.Range[SDMUtils.GetCellPositionFormIndex(startRow, 1), SDMUtils.GetCellPositionFormIndex(endRow, columns.Length)];

            // Two expression rules shade the table by row parity: even sheet rows light blue, odd
            // rows light gray, using localized function names from m_FunctionList.
            tableRange.FormatConditions.Add(Excel.XlFormatConditionType.xlExpression, Excel.XlFormatConditionOperator.xlEqual
                                                            , "=" + m_FunctionList["MOD"] + "(" + m_FunctionList["ROW"] + "()" + listSeparator + "2) = 0").Interior.Color
                                                            = ColorTranslator.ToOle(Color.LightBlue);
            tableRange.FormatConditions.Add(Excel.XlFormatConditionType.xlExpression, Excel.XlFormatConditionOperator.xlEqual
                                                            , "=" + m_FunctionList["MOD"] + "(" + m_FunctionList["ROW"] + "()" + listSeparator + "2) = 1").Interior.Color
                                                            = ColorTranslator.ToOle(Color.LightGray);
        }
    }    
}
