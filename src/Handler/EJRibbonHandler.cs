/*
 * Defines the EJ ribbon tab: its groups, buttons and journal detail labels, how they are shown,
 * and what the ad hoc and validate buttons do. GetRibbonDescriptor registers everything through
 * base-class helpers that fill the inherited group and item lists, then copies those lists into
 * arrays. Label and visibility callbacks read the current form instance from
 * FormActionPlanHandler, so the journal details group appears only while a loaded form instance
 * sheet is active. Click handlers check that data is saved, or ask for confirmation, before
 * opening dialogs or deleting.
 */
using System;
using System.Collections.Generic;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension.UIControls;
using Oracle.SmartView.SDMExtension.XmlClasses;
using ResourceBundle = Oracle.SmartView.SDMExtension.Utils.ResourceBundle;

namespace Oracle.SmartView.SDMExtension.Handler
{
    /// <summary>
    /// ComVisible lets COM clients reach this class and its public callbacks.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class EJRibbonHandler : BaseRibbonHandler
    {
        // Controls in this list get small labels and are only visible while a form instance sheet is active.
        private static List<string> SMALL_LABEL_CONTROL = new List<string> {
            "GROUP_ID_JRNL_DETAILS"
        };

        /// <summary>
        /// Each group is created before its controls because controls attach to the group's
        /// groupID. Controls are registered in the order listed, and each value label follows its
        /// caption label; GetLabel fills the value labels from the form instance.
        /// </summary>
        public override void GetRibbonDescriptor(out RibbonGroup[] groups, out RibbonItem[] items)
        {
            RibbonGroup refreshGroup = CreateRibbonGroup("GROUP_ID_REFRESH");
            RibbonGroup prepareGroup = CreateRibbonGroup("GROUP_ID_PREPARER");
            RibbonGroup workFlowGroup = CreateRibbonGroup("GROUP_ID_WRK_FLOW");
            RibbonGroup journalDetailsGroup = CreateRibbonGroup("GROUP_ID_JRNL_DETAILS");

            CreateRibbonButton(refreshGroup.groupID, "Refresh");
            CreateRibbonButton(prepareGroup.groupID, "BUTTON_ID_SUMMARY");
            CreateRibbonButton(prepareGroup.groupID, "save");
            CreateRibbonButton(prepareGroup.groupID, "BUTTON_ID_VALIDATE");
            CreateRibbonButton(prepareGroup.groupID, "BUTTON_ID_ADHOC_CREATE");
            CreateRibbonButton(prepareGroup.groupID, "BUTTON_ID_ADHOC_DELETE");
            CreateRibbonButton(workFlowGroup.groupID, "SubmitData");
            CreateRibbonButton(workFlowGroup.groupID, "BUTTON_ID_FORCE_CLOSE");
            CreateRibbonButton(workFlowGroup.groupID, "Approve");
            CreateRibbonButton(workFlowGroup.groupID, "Reject");
            CreateRibbonButton(workFlowGroup.groupID, "PostData");
            CreateRibbonButton(workFlowGroup.groupID, "Claim");
            CreateRibbonButton(workFlowGroup.groupID, "Release");

            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_YEAR");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_PERIOD");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_JRNLID");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_YEAR_VAL");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_PERIOD_VAL");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_JRNLID_VAL");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_SEPARATOR, journalDetailsGroup.groupID, "BUTTON_ID_SEP");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_PREP_NAME");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_POST_STATUS");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_JRNL_BAT");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_PREP_NAME_VAL");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_POST_STATUS_VAL");
            CreateRibbonControl(RIBBON_ITEM_TYPE.RIBBON_LABEL, journalDetailsGroup.groupID, "LABEL_ID_JRNL_BAT_VAL");
            // Convert the lists to arrays
            groups = new RibbonGroup[m_RibbonGroup.Count];
            items = new RibbonItem[m_RibbonItem.Count];
            // CopyTo needs arrays at least as long as the lists, which the sizing above ensures.
            m_RibbonGroup.CopyTo(groups);
            m_RibbonItem.CopyTo(items);
        }

        /// <summary>
        /// Starts from the base decision and can only narrow it, so a hidden control stays hidden.
        /// The journal details group is shown only when FormInstanceDetail is loaded and the active
        /// sheet is a form instance. All other ids keep the base result.
        /// </summary>
        public override bool IsVisible(String id)
        {
            bool visible = base.IsVisible(id);
            if (visible)
            {
                string ribbonId = GetRibbonId(id);
                if (SMALL_LABEL_CONTROL.Contains(ribbonId))
                {
                    if ((FormActionPlanHandler.GetInstance().FormInstanceDetail != null) &&
                        m_Extension.IsActiveSheetFormInstance())
                    {
                        return true;
                    }
                    return false;
                }
            }
            return visible;
        }

        /// <summary>
        /// Text comes from the resource bundle key RIB_EJ_LABEL.
        /// </summary>
        public override String GetTabLabel()
        {
            return ResourceBundle.GetInstance().GetString("RIB_EJ_LABEL");
        }

        /// <summary>
        /// Fixed tab identifier; unlike the label it is not taken from the resource bundle.
        /// </summary>
        public override String GetTabID()
        {
            return "EJ";
        }

        // All controls identified by this method will have small label setting.
        public override bool IsLarge(String id)
        {
            // Ids are reduced by GetRibbonId before comparison, the same mapping IsVisible and
            // GetLabel apply, so the list holds plain control ids.
            id = GetRibbonId(id);

            if (SMALL_LABEL_CONTROL.Contains(id))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Caption ids map to bundle strings, while the _VAL ids read the current
        /// FormInstanceDetail. Those value ids assume it is loaded, since formInstanceRes is
        /// dereferenced without a null check. Ids not matched here, and value ids whose dimension
        /// is not found, fall through to base.GetLabel.
        /// </summary>
        public override String GetLabel(String id)
        {
            String ribbonId = GetRibbonId(id);
            FormInstanceRes formInstanceRes = FormActionPlanHandler.GetInstance().FormInstanceDetail;
            if (ribbonId == "GROUP_ID_JRNL_DETAILS") { return SDMResourceBundle.GetString("JRNL_DETAILS"); }
            else if (ribbonId == "LABEL_ID_YEAR") { return SDMResourceBundle.GetString("YEAR"); }
            else if (ribbonId == "LABEL_ID_PERIOD") { return SDMResourceBundle.GetString("PERIOD"); }
            else if (ribbonId == "LABEL_ID_JRNLID") { return SDMResourceBundle.GetString("JOURNAL_ID"); }
            else if (ribbonId == "LABEL_ID_YEAR_VAL")
            {
                // Takes the member of the first dimension whose dimType equals "Year" exactly; the
                // comparison is case-sensitive, so "YEAR" would not match.
                foreach (DCIDimMemArtifact dcitem in formInstanceRes.dciDimList)
                {
                    if ("Year" == dcitem.dimType)
                    {
                        return ConstructValue(dcitem.member);
                    }
                }
            }
            else if (ribbonId == "LABEL_ID_PERIOD_VAL")
            {
                foreach (DCIDimMemArtifact dcitem in formInstanceRes.dciDimList)
                {
                    if ("Period" == dcitem.dimType)
                    {
                        return ConstructValue(dcitem.member);
                    }
                }
            }
            else if (ribbonId == "LABEL_ID_JRNLID_VAL")
            {
                // Same lookup as for Year and Period, keyed on the "Journal" dimension type.
                foreach (DCIDimMemArtifact dcitem in formInstanceRes.dciDimList)
                {
                    if ("Journal" == dcitem.dimType)
                    {
                        return ConstructValue(dcitem.member);
                    }
                }
            }
            else if (ribbonId == "GROUP_ID_WRK_FLOW") { return SDMResourceBundle.GetString("WORKFLOW"); }
            else if (ribbonId == "LABEL_ID_PREP_NAME") { return SDMResourceBundle.GetString("PREPARED_BY"); }
            else if (ribbonId == "LABEL_ID_POST_STATUS") { return SDMResourceBundle.GetString("POST_STATUS"); }
            else if (ribbonId == "LABEL_ID_JRNL_BAT") { return SDMResourceBundle.GetString("JOURNAL_BATCH"); }
            else if (ribbonId == "LABEL_ID_PREP_NAME_VAL") { return ConstructValue(formInstanceRes.preparerName); }
            else if (ribbonId == "LABEL_ID_POST_STATUS_VAL") { return ConstructValue(formInstanceRes.postStatus); }
            else if (ribbonId == "LABEL_ID_JRNL_BAT_VAL") { return ConstructValue(formInstanceRes.postBatch); }

            return base.GetLabel(id);
        }

        /// <summary>
        /// Prefixes a value with a colon so it reads after its caption, e.g. "P01" gives ": P01"; a
        /// null value yields ": ".
        /// </summary>
        private string ConstructValue(string val)
        {
            return ": " + val;
        }

        /// <summary>
        /// Opens the new ad hoc dialog only when IsDataSaved returns true; otherwise the click does
        /// nothing here.
        /// </summary>
        public override void OnAdhockCreateClick()
        {
            if (!FormActionPlanHandler.GetInstance().IsDataSaved())
            {
                return;
            }
            NewAdhocDialog newAdhocDialog = new NewAdhocDialog(m_Extension);
            newAdhocDialog.Show();
        }

        public override void OnValidateClick()
        {
            if (!FormActionPlanHandler.GetInstance().IsDataSaved())
            {
                return;
            }
            // The dialog receives the current FormInstanceID, read after the saved-data check.
            FormValidateDialog formValidateDialog = new FormValidateDialog(m_Extension, FormActionPlanHandler.GetInstance().FormInstanceID);
            formValidateDialog.Show();
        }

        /// <summary>
        /// Deletion goes through FormActionPlanHandler only after the user confirms.
        /// </summary>
        public override void OnAdhockDeleteClick()
        {
            if (ShowConfirmationMessageForDeleteAdhoc())
            {
                FormActionPlanHandler.GetInstance().DeleteAdhoc();
            }
        }

        /// <summary>
        /// Shows a Yes/No warning built from bundle strings; returns false only when No is chosen
        /// and true for any other result.
        /// </summary>
        private bool ShowConfirmationMessageForDeleteAdhoc()
        {
            ResourceBundle resourceBundle = ResourceBundle.GetInstance();
            if (System.Windows.Forms.MessageBox.Show(m_Extension.GetBundleString("DELETE_ADHOC_CONFIRMATION"),
                resourceBundle.GetString("DELETE"),
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning)
                        == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            return true;
        }

    }
}
