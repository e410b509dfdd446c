/*
 * Handles worksheet events for a form's sheets: selection changes record the active sheet name and
 * refresh the ribbon, any edit marks the sheet as modified, and double-clicks are checked before
 * Excel enters cell edit. Sheet_BeforeDoubleClick picks a tabular or non-tabular check based on
 * the section's display option. Both checks send clicks in the header band to ValidateHeaderTable,
 * then refuse summary, label, out-of-table, read-only, totaling and calculated cells with a
 * message and a cancel. Dimension reference fields open a modeless DimensionRefDialog instead. The
 * dialog's selection event feeds PopulateDimensionRef for section cells or
 * PopulateHeaderDimensionRef for header cells. All of these read shared per-sheet state: section
 * data, summary row counts, header sizes and read-only maps keyed by sheet name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension.UIControls;
using Oracle.SmartView.SDMExtension.XmlClasses;
using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.UIControls.DimensionRef;
using Oracle.SmartView.SDMExtension.UIControls.EventsArgs;

namespace Oracle.SmartView.SDMExtension.Handler
{
    public partial class FormActionPlanHandler
    {
        /// <summary>
        /// Runs when the selection moves, records the active sheet name and asks the host to
        /// invalidate the ribbon buttons so their enabled state is evaluated again.
        /// </summary>
        private void activeSheet_SelectionChange(Object ActiveSheet)
        {
            Workbook activeWorkBook = m_ExcelApp.ActiveWorkbook;
            Worksheet activeSheet = activeWorkBook.ActiveSheet;
            m_CurrentActiveSheetName = activeSheet.Name;
            // Every button id the ribbon handler tracks is invalidated at once, with the default
            // control type.
            m_SVConnOffice.InvalidateControls(((BaseRibbonHandler)m_SDMExtension.RibbonHandler).LstButtonId.ToArray(), default(CONTROL_TYPE));
        }

        private void Worksheet_Change(Microsoft.Office.Interop.Excel.Range Target)
        {
            // Any change on the sheet sets the flag; nothing here clears it.
            m_IsActiveSheetModified = true;
        }


        /// <summary>
        /// Setting cancel to true stops Excel from entering edit mode on the clicked cell, so every
        /// refused cell and every dialog-driven field ends with cancel true.
        /// </summary>
        private void Sheet_BeforeDoubleClick(Microsoft.Office.Interop.Excel.Range target, ref bool cancel)
        {
            Microsoft.Office.Interop.Excel.Workbook activeWorkBook = m_ExcelApp.ActiveWorkbook;
            Microsoft.Office.Interop.Excel.Worksheet activeSheet = activeWorkBook.ActiveSheet;
            // The indexer throws KeyNotFoundException if the active sheet has no section data
            // registered under its name.
            if (m_SectionDataByName[activeSheet.Name].displayOption == FormSectionOrientation.Tabular)
            {
                cancel = BeforeDoubleClickTabular(activeSheet, target);
            }
            else
            {
                cancel = BeforeDoubleClickNonTabular(activeSheet, target);
            }
        }

        /// <summary>
        /// Walks the tabular layout from top to bottom: header band, header gap row, summary table,
        /// column-name row, then data rows. The first rule that matches shows a message and returns
        /// true; a cell that passes every rule returns false and is edited normally.
        /// </summary>
        private bool BeforeDoubleClickTabular(Microsoft.Office.Interop.Excel.Worksheet sheet, Microsoft.Office.Interop.Excel.Range target)
        {
            // The absolute A1 address of a single cell, for example "$C$15", gives column letters
            // "C" (column 3) and row 15.
            string currentCell = target.get_Address(true, true, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            // The first '$' is at index 0, so LastIndexOf('$') - 1 is exactly the length of the
            // column letters; for "$AB$7" that is 3 - 1 = 2, giving "AB".
            int colIndex = SDMUtils.GetColumnNumberFromName(currentCell.Substring(currentCell.IndexOf('$') + 1, currentCell.LastIndexOf('$') - 1));
            int rowIndex = System.Convert.ToInt32(currentCell.Substring(currentCell.LastIndexOf('$') + 1));
            bool cancel = false;
            int maxRowCount = 0;
            if(m_HeaderSectionData != null)
            {
                // Rows inside the header band are handled entirely by the header field rules.
                if( rowIndex <= m_maxHeaderRowCount)
                {
                    return ValidateHeaderTable(sheet, rowIndex, colIndex);
                }
                // The row right after the header band is a gap row; with three header rows,
                // maxRowCount becomes 4 and row 4 is refused.
                maxRowCount = m_maxHeaderRowCount + 1; //0 means no header row and 1 means single header row
                if (rowIndex == maxRowCount)
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_ENTER_DATA_OUTSIDE_HEADER_TABLE"), GetMessageBoxTitle());
                    return cancel = true;
                }
            }
            if (m_SectionDataByName[sheet.Name].summaryTablePresent)
            {
                // The summary block takes its rows plus two more beyond the header band. With four
                // header-related rows and five summary rows, maxRowCount is 4 + 5 + 2 = 11.
                // Without a header it is 0 + 5 + 2 = 7.
                maxRowCount = maxRowCount + m_SheetNameToSummaryRowCount[sheet.Name] + 2;
                // Row 1 and column 1 stay open inside the summary block; only cells from row 2 and
                // column 2 onward are refused.
                if ((rowIndex > 1 && rowIndex <= maxRowCount) && colIndex > 1)
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_MODIFY_SUMMARY_TABLE"), GetMessageBoxTitle());
                    cancel = true;
                    return cancel;
                }
            }
            // The row right after the summary block (row 12 in the example above) holds the column
            // labels.
            if (rowIndex == maxRowCount + 1)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_MODIFY_COLUMN_NAME"), GetMessageBoxTitle());
                return cancel = true;
            }
            // Each section column occupies one sheet column, so anything to the right of the last
            // one is outside the table.
            if (colIndex > m_SectionDataByName[sheet.Name].fapSectionColumn.Length)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_ENTER_DATA_OUTSIDE_TABLE"), GetMessageBoxTitle());
                cancel = true;
                return cancel;
            }
            if (m_SectionDataByName[sheet.Name].viewOnlySection)
            {
                // Last used row = first used row + number of used rows - 1; a used range starting
                // at row 1 with 20 rows ends at row 20. View-only sections refuse only rows below
                // this.
                int rowCount = sheet.UsedRange.Row + sheet.UsedRange.EntireRow.Count - 1;
                if (rowIndex > rowCount)
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_SECTION"), GetMessageBoxTitle());
                    cancel = true;
                    return cancel;
                }
            }
            // A form instance that cannot be saved makes every remaining data cell read-only.
            if (!m_FormInstanceDetail.canSave)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_COLUMN"), GetMessageBoxTitle());
                return cancel = true;
            }
            bool totalingPresent = IsTotalMethodPresent(m_SectionDataByName[sheet.Name].fapSectionColumn);
            // The totaling row is the last used row, or the one before it when a total validation
            // row follows. For example, with the used range ending at row 20 and validation
            // present, row 19 totals and row 20 validates.
            if (totalingPresent)
            {
                // The totaling row is the last used row, or the one before it when a total
                // validation row follows; for example with the used range ending at row 20 and
                // validation present, row 19 totals and row 20 validates.
                int rowCount = sheet.UsedRange.Row + sheet.UsedRange.EntireRow.Count - 1;
                int totalingRow = 0, totalValidationRow = 0;
                bool isTotalValidationPresent = IsTotalValidationPresent(m_SectionDataByName[sheet.Name].fapSectionColumn);
                if (isTotalValidationPresent)
                {
                    totalingRow = rowCount - 1;
                    totalValidationRow = rowCount;
                }
                else
                {
                    totalingRow = rowCount;
                }
                if (rowIndex == totalingRow)
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_TOTALING_ROW"), GetMessageBoxTitle());
                    cancel = true;
                    return cancel;
                }
                if (isTotalValidationPresent && rowIndex == totalValidationRow)
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_TOTAL_VALIDATION_ROW"), GetMessageBoxTitle());
                    cancel = true;
                    return cancel;
                }
            }
            // The read-only and calculated maps for a tabular sheet are indexed by sheet column
            // number.
            if (m_ReadOnlyColIndex[sheet.Name][colIndex])
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_COLUMN"), GetMessageBoxTitle());
                cancel = true;
                return cancel;
            }
            if (m_CalculatedColIndex[sheet.Name][colIndex])
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_CALCULATION_COLUMN"), GetMessageBoxTitle());
                cancel = true;
                return cancel;
            }
            // Sheet column 1 maps to section column index 0.
            if (m_SectionDataByName[sheet.Name].fapSectionColumn[colIndex - 1].dimensionRef)
            {
                long dimensionId = m_SectionDataByName[sheet.Name].fapSectionColumn[colIndex - 1].dimensionId;
                FAPDimensionRef fapDimensionRef = null;
                // The first dimension reference with a matching id wins; if none matches, no
                // dialog opens but the click is still cancelled.
                foreach(FAPDimensionRef fapDimRef in m_SectionDataByName[sheet.Name].fapDimensionRefList)
                {
                    if (dimensionId == fapDimRef.dimensionId)
                    {
                        fapDimensionRef = fapDimRef;
                        break;
                    }
                }
                if (fapDimensionRef != null)
                {
                    // The dialog is shown modeless and on top; the chosen value reaches the sheet
                    // later through PopulateDimensionRef, which receives the event raised by the
                    // dialog.
                    DimensionRefDialog dialog = new DimensionRefDialog(m_SDMExtension, fapDimensionRef, m_CurrentFormSectionId, rowIndex, colIndex);
                    dialog.TopMost = true;
                    dialog.Show();
                    dialog.DimRefSelected += new DimensionRefDialog.OnDimensionRefSelect(PopulateDimensionRef);
                }
                cancel = true;
                return cancel;
            }
            return cancel;
        }

        /// <summary>
        /// Finds the header's dimension reference for the field's dimension id and opens the same
        /// modeless dialog, routing its selection to PopulateHeaderDimensionRef. If no reference
        /// matches, nothing happens.
        /// </summary>
        private void openHeaderDimensionRefDialg(FAPSectionColumn fapSectionColumn, int rowIndex, int colIndex)
        {
            long dimensionId = fapSectionColumn.dimensionId;
            FAPDimensionRef fapDimensionRef = null;
            foreach (FAPDimensionRef fapDimRef in m_HeaderSectionData.fapDimensionRefList)
            {
                if (dimensionId == fapDimRef.dimensionId)
                {
                    fapDimensionRef = fapDimRef;
                    break;
                }
            }
            if (fapDimensionRef != null)
            {
                DimensionRefDialog dialog = new DimensionRefDialog(m_SDMExtension, fapDimensionRef, m_CurrentFormSectionId, rowIndex, colIndex);
                dialog.TopMost = true;
                dialog.Show();
                dialog.DimRefSelected += new DimensionRefDialog.OnDimensionRefSelect(PopulateHeaderDimensionRef);
            }
        }

        /// <summary>
        /// The transposed layout: fields run down the rows, column 2 holds the field names and
        /// values sit to the right. The header and summary rules are the same as in the tabular
        /// check; after them, the per-field maps are indexed by row instead of column.
        /// </summary>
        private bool BeforeDoubleClickNonTabular(Microsoft.Office.Interop.Excel.Worksheet sheet, Microsoft.Office.Interop.Excel.Range target)
        {
            string currentCell = target.get_Address(true, true, XlReferenceStyle.xlA1, Type.Missing, Type.Missing);
            int colIndex = SDMUtils.GetColumnNumberFromName(currentCell.Substring(currentCell.IndexOf('$') + 1, currentCell.LastIndexOf('$') - 1));
            int rowIndex = System.Convert.ToInt32(currentCell.Substring(currentCell.LastIndexOf('$') + 1));
            bool cancel = false;
            int maxRowCount = 0;
            if (m_HeaderSectionData != null)
            {
                if (rowIndex <= m_maxHeaderRowCount)
                {
                    return ValidateHeaderTable(sheet, rowIndex, colIndex);
                }
                maxRowCount = m_maxHeaderRowCount + 1; //0 means no header row and 1 means single header row
                if (rowIndex == maxRowCount)
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_ENTER_DATA_OUTSIDE_HEADER_TABLE"), GetMessageBoxTitle());
                    return cancel = true;
                }
            }
            if (m_SectionDataByName[sheet.Name].summaryTablePresent)
            {
                maxRowCount = maxRowCount + m_SheetNameToSummaryRowCount[sheet.Name] + 2;
                if ((rowIndex > 1 && rowIndex <= maxRowCount) && colIndex > 1)
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_MODIFY_SUMMARY_TABLE"), GetMessageBoxTitle());
                    cancel = true;
                    return cancel;
                }
            }
            // Column 2 holds field names in this layout, so it plays the role of the tabular
            // column-name row.
            if (colIndex == 2)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_MODIFY_COLUMN_NAME"), GetMessageBoxTitle());
                return cancel = true;
            }
            // One row per section column follows the header and summary block; with maxRowCount 11
            // and six columns, rows 12 to 17 hold fields and row 18 onward is refused.
            int maxRowCountForNonTabular = maxRowCount + m_SectionDataByName[sheet.Name].fapSectionColumn.Length;
            if (rowIndex > maxRowCountForNonTabular)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_ENTER_DATA_OUTSIDE_TABLE"), GetMessageBoxTitle());
                cancel = true;
                return cancel;
            }
            if (m_SectionDataByName[sheet.Name].viewOnlySection)
            {
                int colCount = sheet.UsedRange.EntireColumn.Count;
                // View-only sections refuse columns more than one past the used column count.
                if (colIndex > (colCount + 1))
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_SECTION"), GetMessageBoxTitle());
                    cancel = true;
                    return cancel;
                }
            }
            if (!m_FormInstanceDetail.canSave)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_COLUMN"), GetMessageBoxTitle());
                return cancel = true;
            }
            // Rows at or above maxRowCount hold no section field; the cells the summary check let
            // through there stay open, as in the tabular layout.
            if (rowIndex <= maxRowCount)
            {
                return cancel;
            }
            // In this layout the read-only and calculated maps are looked up by sheet row.
            if (m_ReadOnlyColIndex[sheet.Name][rowIndex])
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_COLUMN"), GetMessageBoxTitle());
                cancel = true;
                return cancel;
            }
            if (m_CalculatedColIndex[sheet.Name][rowIndex])
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_CALCULATION_COLUMN"), GetMessageBoxTitle());
                cancel = true;
                return cancel;
            }
            // Row maxRowCount + 1 maps to section column index 0; with maxRowCount 11, row 14 maps
            // to index 2.
            if (m_SectionDataByName[sheet.Name].fapSectionColumn[rowIndex - maxRowCount - 1].dimensionRef)
            {
                long dimensionId = m_SectionDataByName[sheet.Name].fapSectionColumn[rowIndex - maxRowCount - 1].dimensionId;
                FAPDimensionRef fapDimensionRef = null;
                foreach (FAPDimensionRef fapDimRef in m_SectionDataByName[sheet.Name].fapDimensionRefList)
                {
                    if (dimensionId == fapDimRef.dimensionId)
                    {
                        fapDimensionRef = fapDimRef;
                        break;
                    }
                }
                if (fapDimensionRef != null)
                {
                    DimensionRefDialog dialog = new DimensionRefDialog(m_SDMExtension, fapDimensionRef, m_CurrentFormSectionId, rowIndex, colIndex);
                    dialog.TopMost = true;
                    dialog.Show();
                    dialog.DimRefSelected += new DimensionRefDialog.OnDimensionRefSelect(PopulateDimensionRef);
                }
                cancel = true;
                return cancel;
            }
            return cancel;
        }

        /// <summary>
        /// Applies the header field rules to a cell in the header band and returns the cancel
        /// value. Only cells present in the per-sheet map of header row, then column, to section
        /// column count as header fields; any other cell inside the band is refused as being
        /// outside the header table.
        /// </summary>
        private bool ValidateHeaderTable(Microsoft.Office.Interop.Excel.Worksheet sheet, int rowIndex, int colIndex)
        {
            if (!m_FormInstanceDetail.canSave)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_COLUMN"), GetMessageBoxTitle());
                return true;
            }
            Dictionary<int, Dictionary<int, FAPSectionColumn>> rowIndexVsReadOnlyColIndexData = null;
            m_ReadOnlyHeaderRowIndex.TryGetValue(sheet.Name, out rowIndexVsReadOnlyColIndexData);
            // Columns beyond the widest header row are refused before the map lookup.
            if (colIndex > m_maxHeaderColCount)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_ENTER_DATA_OUTSIDE_HEADER_TABLE"), GetMessageBoxTitle());
                return true;
            }
            Dictionary<int, FAPSectionColumn> colIndexToReadOnlyMap = null;
            rowIndexVsReadOnlyColIndexData.TryGetValue(rowIndex, out colIndexToReadOnlyMap);
            if (colIndexToReadOnlyMap == null || !colIndexToReadOnlyMap.ContainsKey(colIndex))
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("CANNOT_ENTER_DATA_OUTSIDE_HEADER_TABLE"), GetMessageBoxTitle());
                return true;
            }
            FAPSectionColumn fapSectionColumn=null;
            colIndexToReadOnlyMap.TryGetValue(colIndex, out fapSectionColumn);
            if (fapSectionColumn.viewOnlyCol)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_HEADER_FIELD"), GetMessageBoxTitle());
                return true;
            }
            if(fapSectionColumn.calculated)
            {
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("READ_ONLY_CALCULATION_COLUMN"), GetMessageBoxTitle());
                return true;
            }
            // Dimension reference header fields are filled only through the dialog, so the click
            // is cancelled after it opens.
            if (fapSectionColumn.dimensionRef)
            {
                openHeaderDimensionRefDialg(fapSectionColumn, rowIndex, colIndex);
                return true;
            }
            // viewOnlyCol was already found false above, so this returns false and Excel edits the
            // header cell normally.
            return fapSectionColumn.viewOnlyCol;
        }

        /// <summary>
        /// Receives the dialog's selection as parallel arrays of column names and values and writes
        /// each value into the header cell whose field label equals the name.
        /// </summary>
        private void PopulateHeaderDimensionRef(DimensionRefEventArgs e)
        {
            Microsoft.Office.Interop.Excel.Workbook activeWorkBook = m_ExcelApp.ActiveWorkbook;
            Microsoft.Office.Interop.Excel.Worksheet sheet = activeWorkBook.ActiveSheet;
            FAPSectionData fapSectionData = m_SectionDataByName[sheet.Name];
            String[] colNames = e.ColNames;
            String[] colValues = e.ColValues;

            Dictionary<int, Dictionary<int, FAPSectionColumn>> rowIndexVsReadOnlyColIndexData = null;
            // The header map is read for the active sheet at the time the event fires, not the
            // sheet where the dialog was opened.
            m_ReadOnlyHeaderRowIndex.TryGetValue(sheet.Name, out rowIndexVsReadOnlyColIndexData);
            for (int i = 0; i < colNames.Length; i++)
            {
                String colName = colNames[i];
                // Each header row is scanned in map order for every selected name, so a label
                // repeated across rows receives the value in each of those rows.
                foreach (KeyValuePair<int, Dictionary<int, FAPSectionColumn>> entry in rowIndexVsReadOnlyColIndexData)
                {
                    int rowIndex = entry.Key;
                    foreach (KeyValuePair<int, FAPSectionColumn> colEntry in entry.Value)
                    {
                        int colIndex = colEntry.Key;
                        FAPSectionColumn fapSectionColumn = colEntry.Value;
                        // Reaching a dynamic data id column stops the scan of that header row, so
                        // fields listed after it in the row are not matched.
                        if (ColumnType.DynamicDataId.Equals(fapSectionColumn.colType))
                        {
                            if (sheet.Cells[rowIndex, colIndex].value != null)
                            {
                                long dimensionId = long.Parse(sheet.Cells[rowIndex, colIndex].value.ToString());
                            }
                            break;
                        }
                        if (fapSectionColumn.colLabel.Equals(colName))
                        {
                            // colValues is assumed to line up with colNames index by index.
                            sheet.Cells[rowIndex, colIndex].value = colValues[i];
                            // Only the first matching field in a row is written for each name.
                            break;
                        }
                    }
                }
            }
        }
    }
}
