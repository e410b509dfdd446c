/*
 * Turns a transposed worksheet into a submit request for a form section: each field is a sheet row
 * starting at the sheet's starting row, and each record is a sheet column starting at column 3. It
 * reads the section's column definitions and the record count from per-sheet dictionaries keyed by
 * the sheet name, so the sheet must have been loaded into them first. Dates are formatted with
 * each column's own pattern. Other members refresh the worklist tree for the connection,
 * connecting it first if needed, and supply the message box title.
 */
using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension.Common;
using Oracle.SmartView.SDMExtension.XmlClasses;
using System;


namespace Oracle.SmartView.SDMExtension.Handler
{
    /// <summary>
    /// Handler class for the providing handler functionalities to alter plans.
    /// </summary>
    public partial class FormActionPlanHandler
    {
        /// <summary>
        /// The date format
        /// </summary>
        private static readonly String DATE_FORMAT = "yyyy-MM-dd";

        private static long proxyDynamicIdCount = -100000;

        /// <summary>
        /// The date time format
        /// </summary>
        private static readonly String DATE_TIME_FORMAT = "yyyy-MM-dd'T'HH:mm:ssZ";

        /// <summary>
        /// The m_ instance
        /// </summary>
        private static FormActionPlanHandler m_Instance = null;

        /// <summary>
        /// Fetches the non tabular submit data.
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <returns>FormSectionDataReq.</returns>
        public FormSectionDataReq FetchNonTabularSubmitData(Worksheet sheet)
        {
            FAPSectionData sectionData = m_SectionDataByName[sheet.Name];

            FAPSectionColumn[] columns = sectionData.fapSectionColumn;
            FormSectionDataReq sectionDataReq = new FormSectionDataReq();
            sectionDataReq.formSectionColumn = new FormSectionColumn[columns.Length];
            sectionDataReq.secId = sectionData.secId;
            int count = 0;
            foreach (FAPSectionColumn column in columns)
            {
                // DynamicDataId columns are left out of the request's columns, and count advances
                // only on added ones, so the filled entries stay packed at the front and any
                // leftover slots stay null.
                if (!ColumnType.DynamicDataId.Equals(column.colType))
                {
                    sectionDataReq.formSectionColumn[count] = CreateFormSectionColumn(column, sectionData);
                    count++;
                }

            }

            Range usedRange = sheet.UsedRange;
            // Last used row: a used range starting at row 2 with 10 rows gives 2 + 10 - 1 = 11.
            int totalRow = usedRange.Row + usedRange.EntireRow.Count - 1;
            int totalColumn = columns.Length;

            // One FormRow per record, with the record count taken from the per-sheet total.
            sectionDataReq.formRow = new FormRow[m_SheetNameToTotalNonTabularRows[sheet.Name]];
            int recordCol = 3;
            int recordIndex = 0;
            // Records sit in sheet columns 3 through total + 2, so a total of 4 reads columns 3,
            // 4, 5 and 6.
            for (; recordCol <= m_SheetNameToTotalNonTabularRows[sheet.Name] + 2; recordCol++)
            {
                FormRow row = new FormRow();
                // One slot per column minus the single DynamicDataId column, whose value goes to
                // dynamicDataId instead.
                row.dataValue = new String[totalColumn - 1];
                int columnIndex = 0;
                // Each sheet row maps to the next column definition in order, so the field rows
                // must follow the order of the columns array.
                for (int i = m_StartingRow[sheet.Name]; i <= totalRow; i++)
                {
                    string text = null;
                    ColumnDataType columnDataType = columns[columnIndex].colDataType;
                    ColumnType columnType = columns[columnIndex].colType;
                    if (ColumnType.DynamicDataId.Equals(columnType))
                    {
                        if (sheet.Cells[i, recordCol].Value != null)
                        {
                            row.dynamicDataId = (long)sheet.Cells[i, recordCol].Value;
                        }

                        columnIndex++;
                    }
                    else
                    {
                        if (sheet.Cells[i, recordCol].Value != null)
                        {
                            switch (columnDataType)
                            {
                                case ColumnDataType.Date:
                                    String dateFormat = columns[columnIndex].format;
                                    // A DateTime takes the column's own format pattern; text typed
                                    // into the cell is sent as it is.
                                    text = sheet.Cells[i, recordCol].Value is DateTime ? ((DateTime)sheet.Cells[i, recordCol].Value).ToString(dateFormat).Trim() : string.Empty + sheet.Cells[i, recordCol].Value;
                                    break;
                                case ColumnDataType.DateTime:
                                    String dateTimeFormat = columns[columnIndex].format;
                                    // Drops the pattern's last character and appends an AM/PM
                                    // designator: "yyyy-MM-dd'T'HH:mm:ssZ" becomes
                                    // "yyyy-MM-dd'T'HH:mm:ss tt".
                                    dateTimeFormat = dateTimeFormat.Substring(0, dateTimeFormat.Length - 1).Trim() + " tt";
                                    text = sheet.Cells[i, recordCol].Value is DateTime ? ((DateTime)sheet.Cells[i, recordCol].Value).ToString(dateTimeFormat).Trim() : string.Empty + sheet.Cells[i, recordCol].Value;
                                    break;
                                default:
                                    // Any other type is sent as the cell value's string form.
                                    text = string.Empty + sheet.Cells[i, recordCol].Value;
                                    break;
                            }
                        }

                        // columnIndex - 1 assumes the DynamicDataId column comes first; if it does
                        // not, index -1 throws. Empty cells become "".
                        row.dataValue[columnIndex - 1] = text != null ? text : "";
                        columnIndex++;
                    }
                }
                sectionDataReq.formRow[recordIndex] = row;
                recordIndex++;
            }
            return sectionDataReq;
        }

        /// <summary>
        /// Refreshes the worklist.
        /// </summary>
        public void RefreshWorklist()
        {
            // GetConnection tries to connect first, so the subtree is looked up and refreshed even
            // when that attempt failed.
            ConnectionTree connectionItem = (ConnectionTree)this.m_SDMExtension.GetConnectionSubtree(GetConnection());
            connectionItem.RefreshTree();
        }

        /// <summary>
        /// Gets the connection.
        /// </summary>
        /// <returns>SVConnection.</returns>
        private SVConnection GetConnection()
        {
            ISVConnection3 connection = (ISVConnection3)m_SVConnection;
            // A failed Connect is swallowed, and the same connection object is returned whether or
            // not it ended up connected, so callers must not assume it is connected.
            if (!connection.IsConnected())
            {
                try
                {
                    connection.Connect();
                }
                catch (Exception)
                {
                }
            }
            return (SVConnection)connection;
        }

        private String GetMessageBoxTitle()
        {
            // The title comes from the extension's application description.
            return this.m_SDMExtension.GetApplicationDescription();
        }

    }
}
