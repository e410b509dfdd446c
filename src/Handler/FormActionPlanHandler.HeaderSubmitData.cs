/*
 * Builds the header section's submit request by reading the header cells of the given worksheet.
 * Column metadata comes from m_HeaderSectionData, and the per-sheet cell positions come from
 * m_ReadOnlyHeaderRowIndex, so both must be filled for this sheet before the call. The
 * DynamicDataId column is left out of the column list and the value array and goes into the row's
 * dynamicDataId instead. Every other column is matched to a sheet cell by label, and its value is
 * formatted by data type.
 */
using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.SDMExtension.XmlClasses;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace Oracle.SmartView.SDMExtension.Handler
{
    public partial class FormActionPlanHandler
    {
        /// <summary>
        /// Returns a request with one FormRow whose dataValue entries line up by index with
        /// formSectionColumn.
        /// </summary>
        public FormSectionDataReq FetchHeaderSubmitData(Worksheet activeSheet)
        {
            FormSectionDataReq formSectionData = new FormSectionDataReq();
            FAPSectionData fapSectionData = m_HeaderSectionData;
            FAPSectionColumn[] columnsList = fapSectionData.fapSectionColumn;
            // One slot is taken off for the DynamicDataId column, so 5 metadata columns give 4
            // slots.
            formSectionData.formSectionColumn = new FormSectionColumn[columnsList.Length - 1];
            formSectionData.secId = fapSectionData.secId;
            // shiftId counts only non-dynamic columns, so the entries are packed with no gap where
            // the dynamic column sat.
            int shiftId = 0;
            foreach (FAPSectionColumn cell in columnsList)
            {
                if (!ColumnType.DynamicDataId.Equals(cell.colType))
                {
                    formSectionData.formSectionColumn[shiftId] = CreateFormSectionColumn(cell, fapSectionData);
                    shiftId++;
                }
            }
            int shiftedcolumnnum = 0;
            FormRow form = new FormRow();
            form.dataValue = new string[columnsList.Count() - 1];
            Dictionary<int, Dictionary<int, FAPSectionColumn>> rowColColumnMap = null;
            // The map is keyed by sheet name, and each value maps a row number to its column
            // numbers and the metadata for the header cell there.
            m_ReadOnlyHeaderRowIndex.TryGetValue(activeSheet.Name, out rowColColumnMap);
            foreach (FAPSectionColumn cell in columnsList)
            {
                 // Each metadata column scans every mapped cell to find where its value sits on
                 // the sheet.
                 foreach (KeyValuePair<int, Dictionary<int, FAPSectionColumn>> key in rowColColumnMap)
                 {
                    int rownum = key.Key;
                    foreach (KeyValuePair<int, FAPSectionColumn> entry in key.Value)
                    {
                        int colnum = entry.Key;
                        FAPSectionColumn column = entry.Value;
                        //Handle Dynamic data Id columns
                        if (ColumnType.DynamicDataId.Equals(column.colType))
                        {
                            // The dynamic id is read only on the pass for the DynamicDataId
                            // metadata column. The break leaves only this row's column loop, so
                            // later rows are still scanned.
                            if (ColumnType.DynamicDataId.Equals(cell.colType))
                            {
                                if (activeSheet.Cells[rownum, colnum].Value != null)
                                {
                                    form.dynamicDataId = (long)activeSheet.Cells[rownum, colnum].Value;
                                }
                                break;
                            }                            
                        }

                        // Cells are matched by column label, not by position in the metadata
                        // array.
                        if (cell.colLabel.Equals(column.colLabel))
                        {
                            string data = null;
                            if (activeSheet.Cells[rownum, colnum].Value != null)
                            {
                                data = activeSheet.Cells[rownum, colnum].Value + string.Empty;
                            }
                            // An empty cell is sent as an empty string rather than null.
                            form.dataValue[shiftedcolumnnum] = string.IsNullOrEmpty(data) ? "" : data;
                            if (activeSheet.Cells[rownum, colnum].Value != null)
                            {
                                switch (cell.colDataType)
                                {
                                    case ColumnDataType.Date:
                                        string connectionDateFormat = cell.format;
                                        string unformatedDate = activeSheet.Cells[rownum, colnum].Value + string.Empty;
                                        DateTime datevalue;
                                        // A value that does not parse as a date is sent as the
                                        // sheet's raw text.
                                        if (DateTime.TryParse(unformatedDate, out datevalue))
                                        {
                                            data = datevalue.ToString(connectionDateFormat);
                                        }
                                        else
                                        {
                                            data = unformatedDate;
                                        }
                                        break;
                                    case ColumnDataType.DateTime:
                                        string connectionDateTimeFormat = cell.format;
                                        // The last character of the configured format is replaced
                                        // by the .NET AM/PM designator. For example, "yyyy-MM-dd
                                        // hh:mm a" becomes "yyyy-MM-dd hh:mm" plus " tt".
                                        connectionDateTimeFormat = connectionDateTimeFormat.Substring(0, connectionDateTimeFormat.Length - 1).Trim() + " tt";
                                        string unformatedDateTime = activeSheet.Cells[rownum, colnum].Value + string.Empty;
                                        DateTime datetimevalue;
                                        if (DateTime.TryParse(unformatedDateTime, out datetimevalue))
                                        {
                                            data = datetimevalue.ToString(connectionDateTimeFormat);
                                        }
                                        else
                                        {
                                            data = unformatedDateTime;
                                        }
                                        break;
                                    default:
                                        // Other data types are sent as the cell value's plain
                                        // string form.
                                        data = activeSheet.Cells[rownum, colnum].Value + string.Empty;
                                        break;
                                }
                            }
                            form.dataValue[shiftedcolumnnum] = string.IsNullOrEmpty(data) ? "" : data;
                            break;
                        }
                    }
                }
                // The value index advances only for non-dynamic columns, which keeps it in step
                // with the packed formSectionColumn array.
                if (!ColumnType.DynamicDataId.Equals(cell.colType))
                {
                    shiftedcolumnnum++;
                }
            }
            // The header always goes out as a single row.
            formSectionData.formRow = new FormRow[1];
            formSectionData.formRow[0] = form;
            return formSectionData;
        }

    }
}
