/*
 * Sends an approve workflow action for the open form instance to the server and updates the form,
 * ribbon and worklist from the reply. Approve calls DisableRibonIcons when the approved form is no
 * longer accessible, which clears the action flags on FormInstanceDetail and makes the ribbon
 * re-query its buttons. CreateFormSectionColumn is a separate helper that merges a server column
 * definition with its section's view-only setting.
 */
using System;
using System.Linq;
using System.Text;
using Oracle.SmartView.SDMExtension.XmlClasses;
using Oracle.SmartView.SDMExtension.Utils;

namespace Oracle.SmartView.SDMExtension.Handler
{
    /// <summary>
    /// Series of methods meant to handle form information to assist in part of the display details 
    /// based on the data received from server
    /// </summary>
    public partial class FormActionPlanHandler
    {

        public void Approve()
        {
            // The request carries only the form instance ID and the action;
            // workflowActionSpecified must be true or the XML serializer leaves the enum field out
            // of the request.
            FAPWorkflowActionReq faprequest = new FAPWorkflowActionReq();
            faprequest.formInstanceId = FormInstanceID;
            faprequest.workflowActionSpecified = true;
            faprequest.workflowAction = WorkflowAction.Approve;

            // The reply is deserialized into the type passed here, so the cast matches what the
            // helper builds.
            FAPWorkflowActionRes aprResp = (FAPWorkflowActionRes)SmartViewRequestHelper.SendXMLRequest(GetConnection(), faprequest, typeof(FAPWorkflowActionRes));
            if (aprResp.status)
            {
                // A successful approval can move the form out of the user's reach, so it is
                // reloaded only while still accessible.
                if (aprResp.accessible)
                {
                    // After every operation re-display the form to take refresh on all the parameters
                    LoadFormInstance(FormInstanceID + "", false);
                }
                else
                {
                    // With no access left, all action buttons are switched off instead of
                    // reloading a form the user cannot open.
                    DisableRibonIcons();
                }
                RefreshWorklist();
                // A non-blank server message is used as a resource key; null, empty or
                // whitespace-only falls back to the generic success notice.
                if (aprResp.message != null && !aprResp.message.Trim().Equals(""))
                {
                    System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString(aprResp.message));
                }
                else
                {
                    m_SDMExtension.ShowSuccessInformationMessage();
                }
            }
            else
            {
                // On failure the form is still reloaded so the display matches server state before
                // the failure message appears.
                LoadFormInstance(FormInstanceID + "", false);
                System.Windows.Forms.MessageBox.Show(m_SDMResourceBundle.GetString("FAIL"));
            }
        }

        public void DisableRibonIcons()
        {
            // Flags are cleared only when details exist, but the ribbon is invalidated either way.
            if (FormInstanceDetail != null)
            {
                FormInstanceDetail.canApprove = false;
                FormInstanceDetail.canReject = false;
                FormInstanceDetail.canPost = false;
                FormInstanceDetail.canSave = false;
                FormInstanceDetail.canSubmit = false;
                FormInstanceDetail.canClaim = false;
                FormInstanceDetail.canRelease = false;
            }
            // Invalidating every known button ID makes Office ask again for each button's state,
            // which now reads the cleared flags.
            m_SVConnOffice.InvalidateControls(((BaseRibbonHandler)m_SDMExtension.RibbonHandler).LstButtonId.ToArray(), Oracle.SmartView.Interop.SVRC.CONTROL_TYPE.CONTROL_TYPE_BUTTON);
        }

        /// <summary>
        /// This method creates object of FormSectionColumn
        /// </summary>
        /// <param name="col">FAPSectionColumn</param>
        /// <param name="secData">FAPSectionData</param>
        public FormSectionColumn CreateFormSectionColumn(FAPSectionColumn col, FAPSectionData secData)
        {
            // Each Specified flag is copied with its value so later serialization keeps whether
            // the server sent that field.
            FormSectionColumn objProp = new FormSectionColumn();
            objProp.keyColSpecified = col.keyColSpecified;
            objProp.keyCol = col.keyCol;
            objProp.filterIdSpecified = col.filterIdSpecified;
            objProp.filterId = col.filterId;
            objProp.colAttributeIdSpecified = col.colAttributeIdSpecified;
            objProp.colAttributeId = col.colAttributeId;
            objProp.calculatedSpecified = col.calculatedSpecified;
            objProp.calculated = col.calculated;
            objProp.colDataTypeSpecified = col.colDataTypeSpecified;
            objProp.colDataType = col.colDataType;
            objProp.colTypeSpecified = col.colTypeSpecified;
            objProp.colType = col.colType;
            objProp.dimensionIdSpecified = col.dimensionIdSpecified;
            objProp.dimensionId = col.dimensionId;
            objProp.dimensionRefSpecified = col.dimensionRefSpecified;
            objProp.dimensionRef = col.dimensionRef;
            objProp.filterIdSpecified = col.filterIdSpecified;
            objProp.filterId = col.filterId;
            objProp.viewOnlyColSpecified = col.viewOnlyColSpecified;
            objProp.viewOnlyCol = col.viewOnlyCol;
            objProp.defaultValue = col.defaultValue;
            // The section's view-only setting is stamped onto every column built from it.
            objProp.isSectionViewOnlySpecified = secData.viewOnlySectionSpecified;
            objProp.isSectionViewOnly = secData.viewOnlySection;
            return objProp;
        }
    }
}
