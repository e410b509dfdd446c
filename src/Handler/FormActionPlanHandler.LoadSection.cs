/*
 * Loads one section of a form instance onto a new worksheet in the active workbook. It first
 * checks whether any sheet is already tagged as a form sheet, and can ask the user before those
 * sheets are replaced. It then requests the instance detail over the connection and resets the
 * per-sheet layout maps that the populate helpers fill. Header, summary and then tabular or
 * non-tabular content are written in that order onto the one new sheet. Finally, sheet and
 * workbook events are attached and the ribbon buttons are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.Handler
{
    public partial class FormActionPlanHandler
    {
        /// <summary>
        /// Fetches the form instance from the server and lays its section out on a new sheet,
        /// replacing the form sheets already open.
        /// </summary>
        public void LoadFormInstanceSection(string formInstanceId, string sectionId, bool showConfirmDialog, bool reserved)
        {
            // Set when any sheet carries the IsFormInstanceWorksheet custom property; the
            // or-assignment keeps it true once any match is seen.
            bool formSheetsOpen = false;
            foreach (Worksheet sheet in m_ExcelApp.ActiveWorkbook.Worksheets)
            {
                foreach (CustomProperty customProperty in sheet.CustomProperties)
                {
                    formSheetsOpen |= customProperty.Name.Equals("IsFormInstanceWorksheet");
                }
            }
            if (showConfirmDialog && formSheetsOpen)
            {
                if (MessageBox.Show(m_SDMResourceBundle.GetString("DELETE_SHEET_CONFIRMATION"),
                    m_SDMResourceBundle.GetString("REMOVE_SHEET_CONFIRM_DILOG_TITLE"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    // Declining leaves the existing sheets and all loaded state untouched.
                    return;
                }
            }

            GetFormInstanceReq formInstanceReq = new GetFormInstanceReq();
            // long.Parse throws on a non-numeric id, and this happens before any field is reset.
            formInstanceReq.formInstanceId = long.Parse(formInstanceId);
            formInstanceReq.sectionId = sectionId;
            m_FormInstanceDetail = (FormInstanceRes)SmartViewRequestHelper.SendXMLRequest(GetConnection(), formInstanceReq, typeof(FormInstanceRes));
            m_CurrentFormSectionId = sectionId;

            // Every per-sheet map is rebuilt so that entries from a previous load are dropped; the
            // populate helpers below fill them, keyed by worksheet name.
            m_SectionDataByName = new Dictionary<string, FAPSectionData>();
            m_StartingRow = new Dictionary<string, int>();
            m_StartingCol = new Dictionary<string, int>();
            m_ReadOnlyColIndex = new Dictionary<string, Dictionary<int, bool>>();
            m_CalculatedColIndex = new Dictionary<string, Dictionary<int, bool>>();
            m_ReadOnlyHeaderRowIndex = new Dictionary<string, Dictionary<int, Dictionary<int, FAPSectionColumn>>>();
            m_SheetNameToSummaryRowCount = new Dictionary<string, int>();
            m_SheetNameToTotalNonTabularRows = new Dictionary<string, int>();
            m_maxHeaderRowCount = 0;
            m_maxHeaderColCount = 0;

            // A top-level section with a child is the header; its child holds the data section.
            FAPSectionData sectionData = m_FormInstanceDetail.fapSectionData[0];
            // Cleared so that a header from an earlier load is not reused when this section has no
            // child; only the first child becomes the data section.
            m_HeaderSectionData = null;
            if (sectionData.childSectionData != null && sectionData.childSectionData.Length > 0)
            {
                m_HeaderSectionData = sectionData;
                sectionData = sectionData.childSectionData[0];
            }

            m_SDMExtension.DeleteFormWorkflowSheets();
            // Screen updating is off while cells are written, and the finally block turns it back
            // on even if population throws.
            m_ExcelApp.ScreenUpdating = false;
            try
            {
                Workbook workbook = m_ExcelApp.ActiveWorkbook;
                Worksheet ws = workbook.Worksheets.Add(Type.Missing, workbook.ActiveSheet, Type.Missing, Type.Missing);
                ws.Name = CreateSheetName(sectionData.sectionName, 1);
                // This tag is what the scan at the top looks for, so the next load will detect
                // this sheet.
                ws.CustomProperties.Add("IsFormInstanceWorksheet", true.ToString());
                ws.Activate();
                // Keyed by ws.Name after the rename, because the other maps use the same final
                // name.
                m_SectionDataByName.Add(ws.Name, sectionData);

                if (m_HeaderSectionData != null)
                {
                    PopulateHeaderTable(m_HeaderSectionData, ws);
                }
                if (sectionData.summaryTablePresent)
                {
                    PopulateSummaryTable(sectionData.summaryTable, ws);
                }
                // The header or summary step may already have set a starting row for this sheet;
                // row 1 is used only if neither did.
                if (!m_StartingRow.ContainsKey(ws.Name))
                {
                    m_StartingRow.Add(ws.Name, 1);
                }

                if (sectionData.displayOption == FormSectionOrientation.Tabular)
                {
                    PopulateTabularTable(sectionData, ws);
                }
                else
                {
                    // The non-tabular row total starts at zero for this sheet before population.
                    m_SheetNameToTotalNonTabularRows[ws.Name] = 0;
                    PopulateNonTabularTable(sectionData, ws);
                }

                ws.SelectionChange += new DocEvents_SelectionChangeEventHandler(Sheet_BeforeSelectCell);
                ws.Change += new DocEvents_ChangeEventHandler(Worksheet_Change);
                ws.BeforeDoubleClick += new DocEvents_BeforeDoubleClickEventHandler(Sheet_BeforeDoubleClick);
                // Removing the handler before adding it keeps repeated loads from attaching the
                // workbook handler more than once.
                workbook.SheetActivate -= new WorkbookEvents_SheetActivateEventHandler(activeSheet_SelectionChange);
                workbook.SheetActivate += new WorkbookEvents_SheetActivateEventHandler(activeSheet_SelectionChange);
            }
            finally
            {
                m_ExcelApp.ScreenUpdating = true;
            }

            // Writing the cells raised Change; the freshly loaded sheet holds no edits.
            m_IsActiveSheetModified = false;
            // Invalidates every ribbon button id so the controls pick up the new sheet state.
            m_SVConnOffice.InvalidateControls(((BaseRibbonHandler)m_SDMExtension.RibbonHandler).LstButtonId.ToArray(), CONTROL_TYPE.CONTROL_TYPE_UNKNOWN);
        }
    }
}
