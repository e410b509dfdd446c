/*
 * Drives a custom ribbon tab for a Smart View extension. The host calls back with control ids
 * prefixed by the tab id, and GetRibbonId strips that prefix before the bare name is matched.
 * Clicks go through OnClick to HandleRibbonEvent, which sends each known name to an action on the
 * FormActionPlanHandler singleton. IsEnabled, IsVisible, GetLabel and GetImage answer the host's
 * state, text and picture queries for the same names. The Create helpers build groups and controls
 * with prefixed ids and record them in m_LstButtonId. Init must run before any callback, because
 * several callbacks read m_Extension.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using Oracle.SmartView.Interop.SVRC;
using System.Runtime.InteropServices;
using Oracle.SmartView.ExtensionHelper;
using Oracle.SmartView.SDMExtension.Utils;


namespace Oracle.SmartView.SDMExtension.Handler
{
    /// <summary>
    /// Abstract base: derived handlers supply the tab id and label, add their controls through the
    /// Create helpers, and may override the ad hoc and validate click hooks.
    /// </summary>
    [ComVisible(true)]
    public abstract class BaseRibbonHandler : DefaultRibbonHandlerImpl
    {
        /// <summary>
        /// Set by Init; GetRibbonId, HandleRibbonEvent's summary path, IsEnabled and IsVisible all
        /// dereference it.
        /// </summary>
        protected BaseExtension m_Extension;
        internal ResourceBundle SDMResourceBundle = ResourceBundle.GetInstance();

        /// <summary>
        /// Groups and items built by CreateRibbonGroup, CreateRibbonButton and CreateRibbonControl,
        /// in creation order, with no duplicate check.
        /// </summary>
        protected List<RibbonGroup> m_RibbonGroup = new List<RibbonGroup>();
        protected List<RibbonItem> m_RibbonItem = new List<RibbonItem>();
        /// <summary>
        /// Prefixed ids of every group and control created here, exposed through LstButtonId; the
        /// setter replaces the whole list, so later Create calls add to the new list.
        /// </summary>
        protected List<string> m_LstButtonId = new List<string>();


        public abstract String GetTabLabel();
        public abstract String GetTabID();

        public List<string> LstButtonId
        {
            get { return this.m_LstButtonId; }
            set { this.m_LstButtonId = value; }
        }

        //override OnClick and call handle ribbon handler
        public override void OnClick(string id, bool fIsSet)
        {

            // The fIsSet flag is not used, so toggle-style controls are handled exactly like plain
            // buttons.
            HandleRibbonEvent(id);
        }

        /// <summary>
        /// Returns everything after the first underscore, for example "SDM_Refresh" becomes
        /// "Refresh". With no underscore IndexOf gives -1, the start becomes 0 and the whole id is
        /// returned. Only the first underscore is cut, so a tab id that itself contains one leaves
        /// part of it in the result.
        /// </summary>
        protected String GetRibbonId(String id)
        {
            m_Extension.GetRibbonHandler().GetTabID();
            String separtor = "_";
            int index = id.IndexOf(separtor);
            return id.Substring(index + 1, id.Length - (index+1));
        }

        public void HandleRibbonEvent(string id)
        {
            // Later comparisons use the bare name, and they are case-sensitive, which is why
            // "save" is lowercase while the other names are not.
            id = GetRibbonId(id);
            OfficeInformation office = new OfficeInformation();
            // In Excel nothing runs unless the active sheet is a Worksheet; a chart sheet, for
            // example, makes the cast yield null. Other host applications skip this check.
            if (office.OfficeApplicationType == OfficeApplications.Excel)
            {
                Microsoft.Office.Interop.Excel._Application excel = (Microsoft.Office.Interop.Excel._Application)office.OfficeApplication;
                Worksheet sheet = excel.ActiveSheet as Worksheet;
                if (sheet == null)
                {
                    // The early return means no action below runs for any button while the check
                    // fails.
                    System.Windows.Forms.MessageBox.Show(SDMResourceBundle.GetString("NO_ACTIVE_WORKSHEET"));
                    return;
                }
            }

            // Separate ifs rather than else-if; the names are all distinct, so at most one handler
            // runs per click, and an unknown name does nothing.
            if (id.Equals("Refresh"))
            {
                OnRefreshRibbonBtnClick();
            }

            if (id.Equals("SubmitData"))
            {
                OnSubmitRibbonBtnClick();
            }

            if (id.Equals("Approve"))
            {
                OnApproveRibbonBtnClick();
            }
            if (id.Equals("Reject"))
            {
                OnRejectRibbonBtnClick();
            }
            if (id.Equals("PostData"))
            {
                OnPushDataRibbonBtnClick();
            }
            if (id.Equals("save"))
            {
                OnSaveRibbonBtnClick();
            }

            if (id.Equals("Claim"))
            {
                OnClaimBtnClick();
            }

            if (id.Equals("Release"))
            {
                OnReleaseBtnClick();
            }

            if (id.Equals("BUTTON_ID_SUMMARY"))
            {
                OnSummaryBtnClick();
            }
            if (id.Equals("BUTTON_ID_ADHOC_CREATE"))
            {
                OnAdhockCreateClick();
            }
            if (id.Equals("BUTTON_ID_ADHOC_DELETE"))
            {
                OnAdhockDeleteClick();
            }
            if (id.Equals("BUTTON_ID_VALIDATE"))
            {
                OnValidateClick();   
            }
            if (id.Equals("BUTTON_ID_FORCE_CLOSE"))
            {
                OnForceCloseClick();
            }
        }

        /// <summary>
        /// Empty hooks that derived tabs override to add ad hoc create, ad hoc delete and validate
        /// behaviour.
        /// </summary>
        public virtual void OnAdhockCreateClick()
        {

        }

        public virtual void OnAdhockDeleteClick()
        {

        }

        public virtual void OnValidateClick()
        {
        }

        /// <summary>
        /// Public and not virtual, unlike the ad hoc hooks, so every tab's force-close goes
        /// straight to the shared handler.
        /// </summary>
        public void OnForceCloseClick()
        {
            FormActionPlanHandler.GetInstance().ForceClose();
        }

        private void OnSummaryBtnClick()
        {
            //sdm extension api object
            FormActionPlanHandler formActionPlanHandler = FormActionPlanHandler.GetInstance();
            // The ids of the form instance currently held by the singleton are turned into strings
            // for the dialog; this does not check whether a form instance is loaded.
            string formInstanceId = formActionPlanHandler.FormInstanceID.ToString();
            string intervalId = formActionPlanHandler.IntervalID.ToString();
            SummaryTabDialog summaryTabDialog = new SummaryTabDialog(m_Extension, formInstanceId, intervalId);
            summaryTabDialog.Show();
        }

        private void OnRejectRibbonBtnClick()
        {
            FormActionPlanHandler.GetInstance().Reject();
        }

        private void OnPushDataRibbonBtnClick()
        {
            FormActionPlanHandler.GetInstance().Post();
        }

        private void OnApproveRibbonBtnClick()
        {
            FormActionPlanHandler.GetInstance().Approve();
        }

        private void OnRefreshRibbonBtnClick()
        {
            FormActionPlanHandler.GetInstance().RefreshData();
        }

        private void OnSubmitRibbonBtnClick()
        {
            // Passes false to SubmitData; what the flag selects is decided inside
            // FormActionPlanHandler.
            FormActionPlanHandler.GetInstance().SubmitData(false);
        }

        private void OnSaveRibbonBtnClick()
        {
            FormActionPlanHandler.GetInstance().SaveData();
        }

        private void OnClaimBtnClick()
        {
            FormActionPlanHandler.GetInstance().Claim();
        }

        private void OnReleaseBtnClick()
        {
            FormActionPlanHandler.GetInstance().Release();
        }
        /// <summary>
        /// base extension Object
        /// </summary>
        public void Init(BaseExtension baseExtesnion)
        {
            // Must be called before the host queries the ribbon, otherwise the callbacks that read
            // m_Extension fail.
            this.m_Extension = baseExtesnion;
        }

        //# Gallery Items
        public override void OnItemClick(string id, int index)
        {
            // Gallery clicks only show the zero-based index of the clicked item and start no
            // action.
            MessageBox.Show(index.ToString() + " item clicked");
        }

        /// <summary>
        /// Create Ribbon Group
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        protected RibbonGroup CreateRibbonGroup(string groupId)
        {
            // The group id is built as tab id, underscore, given id, for example "SDM" plus
            // "GROUP_ID_DATA" gives "SDM_GROUP_ID_DATA", which GetRibbonId turns back into
            // "GROUP_ID_DATA".
            string tabId = GetTabID();
            RibbonGroup rg = new RibbonGroup();
            rg.groupID = tabId + "_" + groupId;
            rg.tabID = tabId;
            // Recorded with the controls, so that invalidating them also has the host read the
            // group's visibility again.
            this.m_LstButtonId.Add(rg.groupID);
            m_RibbonGroup.Add(rg);
            return rg;
        }

        /// <summary>
        /// Create Ribbon Button
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        protected RibbonItem CreateRibbonButton(String groupId, String itemId)
        {
            // Only itemId is given the tab prefix; groupId is stored as passed, so callers pass
            // the already prefixed groupID returned by CreateRibbonGroup.
            string ribbonItemId = GetTabID() + "_" + itemId;
            RibbonItem ribbonItem = new RibbonItem();
            ribbonItem.type = RIBBON_ITEM_TYPE.RIBBON_ITEM_TYPE_BUTTON; 
            ribbonItem.groupID = groupId;
            ribbonItem.ID = ribbonItemId;
            // Each button id is recorded with the group ids, so the same list covers both.
            this.m_LstButtonId.Add(ribbonItemId);
            m_RibbonItem.Add(ribbonItem);
            return ribbonItem;
        }

        /// <summary>
        /// Create Ribbon Control
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        protected RibbonItem CreateRibbonControl(RIBBON_ITEM_TYPE controlType, String groupId, String itemId)
        {
            // Same as CreateRibbonButton but with a caller-chosen control type; the same prefix
            // rule applies to itemId and groupId.
            string ribbonItemId = GetTabID() + "_" + itemId;
            RibbonItem ribbonItem = new RibbonItem();
            ribbonItem.type = controlType;
            ribbonItem.groupID = groupId;
            ribbonItem.ID = ribbonItemId;
            this.m_LstButtonId.Add(ribbonItemId);
            m_RibbonItem.Add(ribbonItem);
            return ribbonItem;
        }

        public override bool IsEnabled(String id)
        {
            // Every control is disabled while there is no connection or the connection is down,
            // including ad hoc create.
            SVConnection sVConnection = m_Extension.GetConnection();
            if (sVConnection == null)
            {
                return false;
            }
            if (!sVConnection.IsConnected())
            {
                return false;
            }

            id = GetRibbonId(id);
            // Ad hoc create needs only a live connection, so it stays usable before any form
            // instance is loaded.
            if (id.Equals("BUTTON_ID_ADHOC_CREATE") )
            {
                return true;
            }

            FormActionPlanHandler formActionPlanHandler = FormActionPlanHandler.GetInstance();
            // From here every control needs a loaded form instance and an active sheet belonging
            // to it.
            if (formActionPlanHandler.FormInstanceDetail == null)
            {
                return false;
            }
            if (!m_Extension.IsActiveSheetFormInstance())
            {
                return false;
            }

            if(id.Equals("SDM_TAB")){
                return true;
            }
            if (id.Equals("GROUP_ID_DATA"))
            {
                return true;
            }

            // Refresh is enabled when the user may do at least one of save, submit, approve,
            // reject or post; for example, with only canPost set it is still enabled.
            if (id.Equals("Refresh"))
            {
                return formActionPlanHandler.FormInstanceDetail.canSave || formActionPlanHandler.FormInstanceDetail.canSubmit || formActionPlanHandler.FormInstanceDetail.canApprove || formActionPlanHandler.FormInstanceDetail.canReject || formActionPlanHandler.FormInstanceDetail.canPost;
            }

            if (id.Equals("save"))
            {
                return formActionPlanHandler.FormInstanceDetail.canSave;
            }

            // Validate shares the submit permission, so it can be used exactly when submitting is
            // allowed.
            if (id.Equals("SubmitData") || id.Equals("BUTTON_ID_VALIDATE"))
            {
                return formActionPlanHandler.FormInstanceDetail.canSubmit;
            }

            if (id.Equals("Approve"))
            {
                return formActionPlanHandler.FormInstanceDetail.canApprove;
            }
            if (id.Equals("Reject"))
            {
                return formActionPlanHandler.FormInstanceDetail.canReject;
            }
            if (id.Equals("PostData"))
            {
                return formActionPlanHandler.FormInstanceDetail.canPost;
            }
            if (id.Equals("Claim"))
            {
                return formActionPlanHandler.FormInstanceDetail.canClaim;
            }
            if (id.Equals("Release"))
            {
                return formActionPlanHandler.FormInstanceDetail.canRelease;
            }

            if (id.Equals("BUTTON_ID_ADHOC_DELETE"))
            {
                // Ad hoc delete depends on the instance being ad hoc rather than on a permission
                // flag.
                return formActionPlanHandler.FormInstanceDetail.isAdhoc;
            }        

            // Names not listed, such as the summary and force-close buttons and the other groups,
            // are enabled once the connection and form instance checks pass.
            return true;
        }

        public override bool GetShowLabel(String id)
        {
            return true;
        }

        public override bool IsVisible(string id)
        {
            // One answer for every id: the whole tab shows or hides together, based only on the
            // extension's connection state.
            return m_Extension.IsExtensionConnectionValid();
        }

        public override bool IsLarge(String id) { return true; }

        public override bool IsSet(String id) { return false; }

        public override bool GetShowImage(string id) { return true; }

        public override String GetKeyTip(string id) { return string.Empty; }

        public override String GetScreenTip(string id) { return string.Empty; }

        public override String GetSuperTip(string id) { return string.Empty; }

        public override void TextChanged(string ID, ref string text) { }

        public override void SelectionChanged(string ID, ref string selectedID, int selectedIndex)
        {
        }

        public override String GetEditBoxText(string ID) { return string.Empty; }

        // Combo Control
        public override void GetComboBox(string id, out RibbonDropDown cb, out RibbonDropDownItem[] items)
        {
            // Empty stubs follow: controls of these kinds get an element with an empty id and no
            // items.
            cb = new RibbonDropDown();
            cb.ID = string.Empty;
            items = null;
        }

        //# Dropdown
        public override void GetDropDown(string id, out RibbonDropDown cb, out RibbonDropDownItem[] items)
        {
            cb = new RibbonDropDown();
            cb.ID = string.Empty;
            items = null;
        }

        //# SplitButton
        public override void GetSplitButton(string id, out RibbonElement sb, out RibbonMenuItem[] items)
        {
            sb = new RibbonElement();
            sb.ID = string.Empty;
            items = null;
        }

        public override void GetGroupButton(string id, out RibbonGroupButton groupbutton, out RibbonElement button)
        {
            groupbutton = new RibbonGroupButton();
            groupbutton.ID = string.Empty;
            button = new RibbonElement();
            button.ID = string.Empty;
        }

        //# Gallery Items
        public override int GetItemCount(String ID) { return (0); }

        public override string GetItemLabel(string ID, int item) { return null; }

        public override string GetItemScreentip(string ID, int item) { return null; }

        public override string GetItemSupertip(string ID, int item) { return null; }

        public override stdole.IPictureDisp GetItemImage(string ID, int item) { return null; }

        public override int GetItemWidth(string ID) { return 0; }

        public override int GetItemHeight(string ID) { return 0; }


        //# Gallery SubItem
        public override void GetSubContent(String id, out RibbonMenuItem[] items)
        {
            items = null;
        }

        //# MenuButton
        public override void GetMenuButton(string id, out RibbonElement mb, out RibbonMenuItem[] items)
        {
            mb = new RibbonElement();
            mb.ID = string.Empty;
            mb.Label = string.Empty;
            items = null;
        }

        //# Image
        public override stdole.IPictureDisp GetImage(string id)
        {
            // Maps the bare name to an image file name, which SDMUtils.GetImage then loads; file
            // names differ in case, for example "refresh_32.PNG".
            id = GetRibbonId(id);
            String imgFileName = null;

            if (id.Equals("Refresh"))
            {
                imgFileName = "refresh_32.PNG";
            }
            else if (id.Equals("SubmitData"))
            {
                imgFileName = "submit_32.png";
            }
            else if (id.Equals("save"))
            {
                imgFileName = "save_32.png";
            }
            else if(id.Equals("Claim"))
            {
                imgFileName = "claim_32.png";
            }
            else if (id.Equals("Release"))
            {
                imgFileName = "release_32.png";
            }
            else if (id.Equals("Approve"))
            {
                imgFileName = "checkmark_lg_qualifier.png";
            }
            else if (id.Equals("Reject"))
            {
                imgFileName = "error_lg_ena.png";
            }
            else if (id.Equals("PostData"))
            {
                imgFileName = "MFT_Transfer_lg_ena.png";
            }
            else if (id.Equals("BUTTON_ID_FORCE_CLOSE"))
            {
                imgFileName = "force_close.png";
            }
            else if (id.Equals("BUTTON_ID_ADHOC_CREATE"))
            {
                imgFileName = "edit_ena.png";
            }
            else if (id.Equals("BUTTON_ID_ADHOC_DELETE"))
            {
                imgFileName = "delete.png";
            }
            else if(id.Equals("BUTTON_ID_VALIDATE"))
            {
                imgFileName = "task_flow_template.png";
            }

            // A separate if rather than part of the chain; no earlier branch matches this name, so
            // the result is the same.
            if (id.Equals("BUTTON_ID_SUMMARY"))
            {
                imgFileName = "reporting.png";
            }

            if (imgFileName != null)
            {
                return SDMUtils.GetImage(imgFileName);
            }
            // Names without a mapped file, such as group ids, get no image.
            return null;

        }

        //# Label
        public override string GetLabel(string id)
        {
            String ribbonTabId = GetTabID();
            String ribbonTabLabel = GetTabLabel();
            // The stripped name is compared with the tab id itself, so a control whose bare name
            // equals the tab id shows the tab label.
            id = GetRibbonId(id);

            if (id.Equals(ribbonTabId))
            {
                return ribbonTabLabel;
            }
            // Group captions come from the resource bundle, keyed by the bare group names that
            // CreateRibbonGroup produces after the prefix is stripped.
            if (id.Equals("GROUP_ID_DATA"))
            {
                return SDMResourceBundle.GetString("RIB_DATA_LABEL");
            }

            if (id.Equals("GROUP_ID_WRK_FLOW"))
            {
                return SDMResourceBundle.GetString("WORKFLOW");
            }
            if (id.Equals("GROUP_ID_PREPARER"))
            {
                return SDMResourceBundle.GetString("PREPARATION");
            }
            if (id.Equals("GROUP_ID_JRNL_DETAILS"))
            {
                return SDMResourceBundle.GetString("JRNL_DETAILS");
            }


            if (id.Equals("Refresh"))
            {
                return SDMResourceBundle.GetString("RIB_REFRESH_LABEL");
            }

            if (id.Equals("SubmitData"))
            {
                return SDMResourceBundle.GetString("RIB_SUBMIT_DATA_LABEL");
            }

            if (id.Equals("save"))
            {
                return SDMResourceBundle.GetString("RIB_SAVE_DATA_LABEL");
            }

            if (id.Equals("Approve"))
            {
                return SDMResourceBundle.GetString("RIB_APPROVE_LABEL");
            }

            if (id.Equals("Reject"))
            {
                return SDMResourceBundle.GetString("RIB_REJECT_LABEL");
            }

            if (id.Equals("PostData"))
            {
                return SDMResourceBundle.GetString("RIB_POST_DATA_LABEL");
            }

            if (id.Equals("Claim"))
            {
                return SDMResourceBundle.GetString("RIB_CLAIM_LABEL");
            }

            if (id.Equals("Release"))
            {
                return SDMResourceBundle.GetString("RIB_RELEASE_LABEL");
            }

            if (id.Equals("BUTTON_ID_VALIDATE"))
            {
                return SDMResourceBundle.GetString("VALIDATE");
            }

            if (id.Equals("BUTTON_ID_FORCE_CLOSE"))
            {
                return SDMResourceBundle.GetString("FORCE_CLOSE");
            }

            if (id.Equals("BUTTON_ID_ADHOC_CREATE"))
            {
                return SDMResourceBundle.GetString("CREATE");
            }

            if (id.Equals("BUTTON_ID_ADHOC_DELETE"))
            {
                return SDMResourceBundle.GetString("DELETE");
            }

            if (id.Equals("BUTTON_ID_SUMMARY"))
            {
                return SDMResourceBundle.GetString("SUMMARY");
            }

            // Unknown names get an empty caption rather than null.
            return string.Empty;
        }
    }
}
