/*
 * Builds the submit request for a tabular form section from a worksheet. The section's column
 * definitions are looked up by sheet name. Every column except dynamic-id columns becomes a
 * request column. Each sheet row from the one after the stored starting row down to the last data
 * row is read cell by cell, with dates reformatted to the column's format. A row is kept only if
 * it has at least one filled data cell. The sheet name must already be a key in both
 * m_SectionDataByName and m_StartingRow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Oracle.SmartView.SDMExtension.XmlClasses;
using System.Windows.Forms;

namespace Oracle.SmartView.SDMExtension.Handler
{
    public partial class FormActionPlanHandler
    {
        public FormSectionDataReq FetchTabularSubmitData(Excel.Worksheet sheet)
        {
            FAPSectionData fapSectionData = m_SectionDataByName[sheet.Name];
            FAPSectionColumn[] fapSectionColumnList = fapSectionData.fapSectionColumn;

            FormSectionDataReq formSectionDataReq = new FormSectionDataReq();
            // The array is sized for all columns, but dynamic-id columns are skipped, so any slots
            // past index i stay null.
            formSectionDataReq.formSectionColumn = new FormSectionColumn[fapSectionColumnList.Length];
            formSectionDataReq.secId = fapSectionData.secId;
            bool foundTotal = false;
            int i = 0;
            foreach (FAPSectionColumn fapSectionColumn in fapSectionColumnList)
            {
                if (ColumnType.DynamicDataId.Equals(fapSectionColumn.colType))
                {
                    continue;
                }

                formSectionDataReq.formSectionColumn[i] = CreateFormSectionColumn(fapSectionColumn, fapSectionData);
                i++;
                if (TotalMethod.None != fapSectionColumn.totalingMethod)
                {
                    foundTotal = true;
                }
            }

            Excel.Range usedRange = sheet.UsedRange;
            // The last used row is Row + count - 1. When a column has a totaling method, the final
            // row holds totals and is left out. For example, a used range starting at row 1 with
            // 10 rows gives row 10 without totals and row 9 with totals.
            int totalRow = 0;
            if (foundTotal)
                totalRow = usedRange.Row + usedRange.EntireRow.Count - 2;
            else
                totalRow = usedRange.Row + usedRange.EntireRow.Count - 1;

            // A validation row below the data moves the last data row up by one more.
            if(IsTotalValidationPresent(fapSectionColumnList))
                totalRow -= 1;

            // This counts every column, dynamic-id ones included, so column definition k maps to
            // sheet column k + 1.
            int colCount = fapSectionColumnList.Count();

            List<FormRow> formRowDatas = new List<FormRow>();
            // Data begins on the row after the stored starting row for this sheet.
            for (int row = m_StartingRow[sheet.Name]+1 ; row <= totalRow; row++)
            {
                FormRow formRow = new FormRow();
                formRow.rowIndex = row;
                formRow.dataValue = new String[colCount];
                // Only non-dynamic cells clear this flag, so a row holding nothing but an id is
                // dropped.
                bool isRowEmpty = true;
                for (int col = 1; col <= colCount; col++)
                {
                    string cellValue = null;
                    ColumnDataType dataType = fapSectionColumnList[col - 1].colDataType;
                    ColumnType colType = fapSectionColumnList[col - 1].colType;
                    if (ColumnType.DynamicDataId.Equals(colType))
                    {
                        if (sheet.Cells[row, col].Value != null)
                        {
                            string value = sheet.Cells[row, col].value.ToString();
                            // Int64.Parse throws if the id cell holds anything non-numeric.
                            formRow.dynamicDataId = Int64.Parse(value);
                        }
                    }
                    else
                    {
                        if (sheet.Cells[row, col].Value != null)
                        {
                            isRowEmpty = false;
                            switch (dataType)
                            {
                                case ColumnDataType.Date:
                                    string dateFormat = fapSectionColumnList[col - 1].format;
                                    string originalDate = "" + sheet.Cells[row, col].Value;
                                    DateTime dateTime;
                                    // A value that does not parse as a date is sent unchanged.
                                    if (DateTime.TryParse(originalDate, out dateTime))
                                    {
                                        cellValue = dateTime.ToString(dateFormat);
                                    }
                                    else
                                    {
                                        cellValue = originalDate;
                                    }
                                    break;
                                case ColumnDataType.DateTime:
                                    string dtTimeFormat = fapSectionColumnList[col - 1].format;
                                    // The last character of the format is dropped and " tt" is
                                    // appended. For example, "MM/dd/yyyy hh:mm a" becomes
                                    // "MM/dd/yyyy hh:mm tt". An empty format makes Substring
                                    // throw.
                                    dtTimeFormat = dtTimeFormat.Substring(0, dtTimeFormat.Length - 1).Trim() + " tt";
                                    string originalDtTime = "" + sheet.Cells[row, col].Value;
                                    DateTime dtTime;
                                    if (DateTime.TryParse(originalDtTime, out dtTime))
                                    {
                                        cellValue = dtTime.ToString(dtTimeFormat);
                                    }
                                    else
                                    {
                                        cellValue = originalDtTime;
                                    }
                                    break;
                                default:
                                    cellValue = "" + sheet.Cells[row, col].Value;
                                    break;
                            }
                        }
                        // Empty cells are sent as "", while the slot for a dynamic-id column stays
                        // null.
                        formRow.dataValue[col - 1] = cellValue != null ? cellValue : "";
                    }
                }


                if (!isRowEmpty)
                {
                    formRowDatas.Add(formRow);
                }
            }
            formSectionDataReq.formRow = formRowDatas.ToArray();
            return formSectionDataReq;
        }
    }
}
