/*
 * Carries out the workflow actions on a form instance from Excel. Each action method builds a
 * request from FormInstanceID and sends it through SmartViewRequestHelper. Based on the response's
 * status and accessible flags, it then reloads the form or disables the ribbon icons, refreshes
 * the worklist and shows a message. The shared state is the active workbook, the per-sheet section
 * data in m_SectionDataByName and the m_IsActiveSheetModified dirty flag, which IsDataSaved checks
 * before ForceClose and SubmitData go on. SaveData gathers the active sheet into a submit request,
 * follows the resulting import job and reloads the current section when the job ends cleanly.
 */
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System;
using Oracle.SmartView.SDMExtension.Handler;
using Oracle.SmartView.SDMExtension.XmlClasses;
using Oracle.SmartView.SDMExtension.UIControls;
using Oracle.SmartView.SDMExtension.UIControls.EventsArgs;
using Excel = Microsoft.Office.Interop.Excel;
using Oracle.SmartView.SDMExtension.Utils;


namespace Oracle.SmartView.SDMExtension.Handler
{
	public partial class FormActionPlanHandler
	{

		/// <summary>
		/// Writes values chosen for dimension columns back into the active sheet. For each name in
		/// e.ColNames, every section column whose label equals that name gets the ColValues entry
		/// at the same position, so ColValues must be at least as long as ColNames. The active
		/// sheet's name must be a key of m_SectionDataByName, or the lookup throws.
		/// </summary>
		private void PopulateDimensionRef(DimensionRefEventArgs e){
			Excel.Workbook excelWorkBook;
			Excel.Worksheet excelWorkSheet;
			excelWorkBook = m_ExcelApp.ActiveWorkbook;
			excelWorkSheet = excelWorkBook.ActiveSheet;
			string sheetname = excelWorkSheet.Name; 
			FAPSectionData fAPSectionData = m_SectionDataByName[sheetname];
			String[] ColNames = e.ColNames;
			String[] ColValues = e.ColValues;
			// In tabular layout one record is one row. The row is e.RowIndex, and the n-th section
			// column sits in sheet column n (1-based), so a match on the third section column is
			// written to [RowIndex, 3].
			if(FormSectionOrientation.Tabular.Equals(fAPSectionData.displayOption)){
				int row = e.RowIndex;
				FAPSectionColumn[] fAPSectionColumnArray = fAPSectionData.fapSectionColumn;
				int index = 0;
				// index pairs each name with its value. A label shared by several section columns
				// writes the value into all of them.
				foreach(String colName in ColNames){
					int colInd = 0;
					foreach( FAPSectionColumn fAPSectionColumn in fAPSectionColumnArray){
						colInd++;
						if(ColumnType.DynamicDataId.Equals(fAPSectionColumn.colType)){
							if(excelWorkSheet.Cells.Item[row,colInd].value != null){
								long id = long.Parse(excelWorkSheet.Cells.Item[row,colInd].value.ToString());
							}
						}
						if(fAPSectionColumn.colLabel.Equals(colName)){
							excelWorkSheet.Cells.Item[row,colInd] = ColValues[index];
						}
					}//end for loop fAPSectionColumn
					index++;
				} // end for loop of string[]
			}else{
				// In the other layout one record is one column, e.ColIndex, and the section
				// columns run down the rows below the header and summary blocks.
				int col = e.ColIndex; 
				FAPSectionColumn[] fAPSectionColumnArray = fAPSectionData.fapSectionColumn;
				// hrow is the last row before the first field. With m_maxHeaderRowCount 3 and a
				// 4-row summary, hrow = 3 + 1 + 4 + 2 = 10, so the first section column lands on
				// row 11. With neither block, fields start at row 1.
				int hrow =0;
				if(m_maxHeaderRowCount != 0)
				{
					hrow = m_maxHeaderRowCount + 1;
				}
				if(m_SectionDataByName[excelWorkSheet.Name].summaryTablePresent)
				{
					hrow = hrow + m_SheetNameToSummaryRowCount[excelWorkSheet.Name] + 2;
				}
				for (int x=0;x<ColNames.Length;x++){
					// row restarts at hrow for each name, so every pass walks the same rows in
					// section-column order.
					int row = hrow;
					String colName = ColNames[x];
					foreach( FAPSectionColumn fAPSectionColumn in fAPSectionColumnArray){
						row++;
						if(ColumnType.DynamicDataId.Equals(fAPSectionColumn.colType)){
							if(excelWorkSheet.Cells.Item[row,col].value != null){
								long id = (long)excelWorkSheet.Cells.Item[row,col].value;
							}
						}
						if(fAPSectionColumn.colLabel.Equals(colName)){
							excelWorkSheet.Cells.Item[row,col] = ColValues[x];
						}
					}//end for loop fAPSectionColumn
				} // end for loop of string[]
			} // end if condition


		}


		/// <summary>Method is used to delete the AdHoc form </summary>
		public void DeleteAdhoc()
		{
			// Unlike the other actions, this request also carries IntervalID, and a failure shows
			// the server's message as-is rather than looking it up in the resource bundle.
			FAPWorkflowActionReq wfActionReq = new FAPWorkflowActionReq();
			wfActionReq.formInstanceId = FormInstanceID;
			wfActionReq.intervalId = IntervalID;
			wfActionReq.workflowActionSpecified = true;
			wfActionReq.workflowAction = WorkflowAction.DeleteInstance;
			FAPWorkflowActionRes fapWfActionRes = (FAPWorkflowActionRes)SmartViewRequestHelper.
				SendXMLRequest(GetConnection(), wfActionReq, typeof(FAPWorkflowActionRes));
			if (fapWfActionRes.status)
			{
				RefreshWorklist();
				m_SDMExtension.DeleteFormWorkflowSheets();
				// Cleared after the workflow sheets are deleted, so no instance detail outlives
				// its sheets.
				m_FormInstanceDetail = null;
				DisableRibonIcons();
				m_SDMExtension.ShowSuccessInformationMessage();
			}
			else
				MessageBox.Show(fapWfActionRes.message);
		}
		/// <summary>Method is used to force close the form instance</summary>
		public void ForceClose()
		{
			// Stops when the sheet has unsaved edits; IsDataSaved has already shown the warning.
			if(!GetInstance().IsDataSaved())
				return;
			FAPWorkflowActionReq wfActionReq = new FAPWorkflowActionReq();
			wfActionReq.formInstanceId=FormInstanceID;
			wfActionReq.workflowActionSpecified=true;
			wfActionReq.workflowAction=WorkflowAction.ForceClose;
			FAPWorkflowActionRes fapWfActionRes = (FAPWorkflowActionRes)
				SmartViewRequestHelper.SendXMLRequest(GetConnection(),wfActionReq,typeof(FAPWorkflowActionRes));
			if(fapWfActionRes.status)
			{				
				RefreshWorklist();
				m_SDMExtension.DeleteFormWorkflowSheets();
				// A non-blank server message is used as a key into m_SDMResourceBundle and the
				// looked-up text is shown. Only a null or blank message gets the generic success
				// text.
				if(fapWfActionRes.message != null && !fapWfActionRes.message.Trim().Equals(""))
					MessageBox.Show(m_SDMResourceBundle.GetString(fapWfActionRes.message));
				else
					m_SDMExtension.ShowSuccessInformationMessage();
			}
			else
				MessageBox.Show(m_SDMResourceBundle.GetString("FAIL"));
		}
		/// <summary>Method is used to reject the form instance</summary>
		public void Reject()
		{
			FAPWorkflowActionReq wfActionReq = new FAPWorkflowActionReq();
			wfActionReq.formInstanceId=FormInstanceID;
			wfActionReq.workflowActionSpecified=true;
			wfActionReq.workflowAction=WorkflowAction.Reject;
			FAPWorkflowActionRes fapWfActionRes = (FAPWorkflowActionRes)SmartViewRequestHelper.SendXMLRequest(GetConnection(),wfActionReq,typeof(FAPWorkflowActionRes));
			if(fapWfActionRes.status)
			{
				// accessible decides what follows a successful action. If it is set, the instance
				// is reloaded, leaving cell edit mode first when Excel is interactive. Otherwise
				// the ribbon icons are disabled.
				if(fapWfActionRes.accessible)
				{
					if(IsExcelInteractive())
						ExitEditMode();
					LoadFormInstance(FormInstanceID.ToString(), false);
				}
				else
				{
					DisableRibonIcons();
				}
				RefreshWorklist();
				if(fapWfActionRes.message != null && !fapWfActionRes.message.Trim().Equals(""))
					MessageBox.Show(m_SDMResourceBundle.GetString(fapWfActionRes.message));
				else
					m_SDMExtension.ShowSuccessInformationMessage();
			}
			else
			{
				// On failure the instance is reloaded so the sheet shows the server's state again
				// before the FAIL message.
				LoadFormInstance(FormInstanceID.ToString(), false);
				MessageBox.Show(m_SDMResourceBundle.GetString("FAIL"));
			}
		}
		/// <summary>Method is used to Post the form instance</summary>
		public void Post()
		{
			FAPWorkflowActionReq wfActionReq = new FAPWorkflowActionReq();
			wfActionReq.formInstanceId=FormInstanceID;
			wfActionReq.workflowActionSpecified=true;
			wfActionReq.workflowAction=WorkflowAction.Post;
			FAPWorkflowActionRes fapWfActionRes = (FAPWorkflowActionRes)SmartViewRequestHelper.SendXMLRequest(GetConnection(),wfActionReq,typeof(FAPWorkflowActionRes));
			if(fapWfActionRes.status)
			{
				// Handled the same way as in Reject.
				if(fapWfActionRes.accessible)
				{
					if(IsExcelInteractive())
						ExitEditMode();
					LoadFormInstance(FormInstanceID.ToString(), false);
				}
				else
				{
					DisableRibonIcons();
				}
				RefreshWorklist();
				if(fapWfActionRes.message != null && !fapWfActionRes.message.Trim().Equals(""))
					MessageBox.Show(m_SDMResourceBundle.GetString(fapWfActionRes.message));
				else
					m_SDMExtension.ShowSuccessInformationMessage();
			}
			else
			{
				LoadFormInstance(FormInstanceID.ToString(), false);
				MessageBox.Show(m_SDMResourceBundle.GetString("FAIL"));
			}
		}
		/// <summary>Method is used to refresh form instance data</summary>
		public void RefreshData()
		{
			// An id of 0 skips the refresh entirely.
			if(FormInstanceID != 0)
			{
				// The reload would overwrite unsaved edits, so the user must confirm with Yes. No
				// leaves the sheet as it is.
				if(m_IsActiveSheetModified)
				{
					ResourceBundle resourceBundle = ResourceBundle.GetInstance();
					if(MessageBox.Show(m_SDMExtension.GetBundleString("REFRESH_WARNING_MSG"),resourceBundle.GetString("WARNING"),
					                   MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes){
						LoadFormInstance(FormInstanceID.ToString(), false);
					}
				}else
					LoadFormInstance(FormInstanceID.ToString(), false);
			}
		}
		/// <summary>Method is used to Reload form instance</summary>
		public void ReloadExistingForm()
		{
				// Reloads only the section held in m_CurrentFormSectionId, whereas the workflow
				// and refresh methods reload through LoadFormInstance.
				LoadFormInstanceSection(FormInstanceID.ToString(), m_CurrentFormSectionId, false, false);
		}
		/// <summary>Method is used to check if data saved or not </summary>
		public bool IsDataSaved()
		{
			// Returns false when m_IsActiveSheetModified is set, after showing a modal warning, so
			// callers only need to return. It saves nothing itself.
			bool isSaved = true;
			if(m_IsActiveSheetModified)
			{
				ResourceBundle resourceBundle = ResourceBundle.GetInstance();
				MessageBox.Show(resourceBundle.GetString("DIRTY_DATA_ERROR"), resourceBundle.GetString("WARNING"),
				                MessageBoxButtons.OK, MessageBoxIcon.Warning);
				isSaved = false;
			}
			return isSaved;
		}


		/// <summary>Method is used to save form Data</summary>
		public void SaveData()
		{
			Excel.Workbook excelWorkBook;
			Excel.Worksheet excelWorkSheet;
			excelWorkBook = m_ExcelApp.ActiveWorkbook;
			excelWorkSheet = excelWorkBook.ActiveSheet;
			FAPSubmitDataReq submitDataReq = new FAPSubmitDataReq();
			submitDataReq.formSectionData = new FormSectionDataReq();
			submitDataReq.formInstanceId=FormInstanceID;
			submitDataReq.intervalId = IntervalID;
			// Always true here. SubmitData moves the instance on through a separate Submit
			// workflow action instead.
			submitDataReq.saveOnly=true;
			FormSectionDataReq formSectionData = null;
			FormSectionDataReq headerFormSectionData = null;
			// Edit mode is left before the fetch methods read the sheet's cells.
			if(IsExcelInteractive())
				ExitEditMode();
			// The section's display option picks which reader turns the sheet into request data.
			if(FormSectionOrientation.Tabular.Equals(m_SectionDataByName[excelWorkSheet.Name].displayOption)){
				formSectionData = FetchTabularSubmitData (excelWorkSheet);
			}else{
				formSectionData = FetchNonTabularSubmitData(excelWorkSheet);
			}
			
			// With a header table, the header data becomes the root and the section data its
			// single child, giving header → [section]. Without one, the section data is sent
			// alone.
			if(isHeaderTablePresent()){
				headerFormSectionData = FetchHeaderSubmitData(excelWorkSheet);
				headerFormSectionData.childFormSectionData = new FormSectionDataReq[1];
				headerFormSectionData.childFormSectionData[0] = formSectionData;
				submitDataReq.formSectionData = headerFormSectionData;
			}else{
				submitDataReq.formSectionData = formSectionData;
			}
			FAPSubmitDataRes submitDataRes = (FAPSubmitDataRes)SmartViewRequestHelper.SendXMLRequest(GetConnection(), submitDataReq, typeof(FAPSubmitDataRes));
			
            // The progress dialog follows the job whose id the server returned. Only an OK result
            // is acted on: errors open a non-modal result dialog for the same job, and a clean run
            // reloads the current section to show the saved data. Any other result leaves the
            // sheet untouched.
            using (ImportProgessDialog progressDialog = new ImportProgessDialog(m_SDMExtension, submitDataRes.jobId))
            {
            	progressDialog.TopMost = true;
                if (progressDialog.ShowDialog() == DialogResult.OK)
                {
                    if (progressDialog.HasErrors)
                    {
                        ImportResultDialog importResultDialog = new ImportResultDialog(m_SDMExtension, submitDataRes.jobId);
                        importResultDialog.Show();
                    }
                    else
                    {
						GetInstance().ReloadExistingForm();
                    }
                }

           }
		}
		
		/// <summary>Method is used to submit data</summary>
		public void SubmitData(bool isSaveOnly)
		{
			if(!IsDataSaved())
				return;
			FAPWorkflowActionReq wfActionReq = new FAPWorkflowActionReq();
			wfActionReq.formInstanceId=FormInstanceID;
			wfActionReq.workflowActionSpecified=true;
			wfActionReq.workflowAction=WorkflowAction.Submit;			
			
			FAPWorkflowActionRes fapWfActionRes = (FAPWorkflowActionRes)SmartViewRequestHelper.SendXMLRequest(GetConnection(),wfActionReq,typeof(FAPWorkflowActionRes));
			
			// A statusCode of "Failed" is checked before status and opens the validation dialog
			// for this instance, with no reload. Any other failure reloads the instance without a
			// message.
			if(fapWfActionRes.statusCode != null && fapWfActionRes.statusCode=="Failed")
			{
				FormValidateDialog fmValidate = new FormValidateDialog(m_SDMExtension,GetInstance().FormInstanceID,true);
				fmValidate.Show();
			} else if(fapWfActionRes.status)
			{
				if(fapWfActionRes.accessible)
				{
					LoadFormInstance(FormInstanceID.ToString(), false);
				}
				else
				{
					DisableRibonIcons();
				}
				RefreshWorklist();
				// Here a non-blank message is shown with an error icon, under the application
				// description as caption.
				if(fapWfActionRes.message != null && !fapWfActionRes.message.Trim().Equals(""))
					MessageBox.Show(m_SDMResourceBundle.GetString(fapWfActionRes.message), m_SDMExtension.GetApplicationDescription(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					m_SDMExtension.ShowSuccessInformationMessage();
			}
			else
				LoadFormInstance(FormInstanceID.ToString(), false);
		}
		/// <summary>Method is used to claim form instance </summary>
		public void Claim()
		{
			FAPWorkflowActionReq wfActionReq = new FAPWorkflowActionReq();
			wfActionReq.formInstanceId=FormInstanceID;
			wfActionReq.workflowActionSpecified=true;
			wfActionReq.workflowAction=WorkflowAction.Claim;
			// The inner if is the whole body of the outer one, so the prompt appears only for an
			// instance that is already claimed. Answering No returns before any request is sent.
			if(FormInstanceDetail.isClaimed)
			if(MessageBox.Show(m_SDMResourceBundle.GetString("FORCE_CLAIM"),"",                  
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.No){ 
				return;
			}
			FAPWorkflowActionRes fapWfActionRes = (FAPWorkflowActionRes)SmartViewRequestHelper.SendXMLRequest(GetConnection(),wfActionReq,typeof(FAPWorkflowActionRes));
			if(fapWfActionRes.status)
			{
				if(fapWfActionRes.accessible)
				{
					LoadFormInstance(FormInstanceID.ToString(), false);
				}
				else
				{
					DisableRibonIcons();
				}
				RefreshWorklist();
				if(fapWfActionRes.message != null && !fapWfActionRes.message.Trim().Equals(""))
					MessageBox.Show(m_SDMResourceBundle.GetString(fapWfActionRes.message));
				else
					m_SDMExtension.ShowSuccessInformationMessage();
			}
			else
			{
				LoadFormInstance(FormInstanceID.ToString(), false);
				MessageBox.Show(m_SDMResourceBundle.GetString("FAIL"));
			}
		}
		/// <summary>Method is used for release form instance </summary>
		public void Release()
		{
			FAPWorkflowActionReq wfActionReq = new FAPWorkflowActionReq();
			wfActionReq.formInstanceId=FormInstanceID;
			wfActionReq.workflowActionSpecified=true;
			wfActionReq.workflowAction=WorkflowAction.Release;
			FAPWorkflowActionRes fapWfActionRes = (FAPWorkflowActionRes)SmartViewRequestHelper.SendXMLRequest(GetConnection(),wfActionReq,typeof(FAPWorkflowActionRes));
			// Handled as in Claim. Unlike Reject and Post, no edit-mode exit precedes the reload.
			if(fapWfActionRes.status)
			{
				if(fapWfActionRes.accessible)
				{
					LoadFormInstance(FormInstanceID.ToString(), false);
				}
				else
				{
					DisableRibonIcons();
				}
				RefreshWorklist();
				if(fapWfActionRes.message != null && !fapWfActionRes.message.Trim().Equals(""))
					MessageBox.Show(m_SDMResourceBundle.GetString(fapWfActionRes.message));
				else
					m_SDMExtension.ShowSuccessInformationMessage();
			}
			else
			{
				LoadFormInstance(FormInstanceID.ToString(), false);
				MessageBox.Show(m_SDMResourceBundle.GetString("FAIL"));
			}
		}
	}	
}
