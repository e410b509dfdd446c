/*
 * Holds the ribbon identifiers: tab, group and button IDs, label IDs and label keys. Because they
 * are const, each value is compiled into every assembly that refers to it, so a changed value
 * needs those assemblies rebuilt. Each string also has to stay identical wherever the same ribbon
 * item is identified.
 */
namespace Oracle.SmartView.SDMExtension.Utils
{
    public static class RibbonConstants
    {
        // Tabs
        public const string SDM_TAB_ID = "SDM_TAB";
        public const string TSS_TAB_ID = "TSS_TAB";

        // Ribbon Groups
        public const string GROUP_ID_DATA = "GROUP_ID_DATA";
        public const string GROUP_ID_REFRESH = "GROUP_ID_REFRESH";
        /// <summary>
        /// Name and value differ here: the constant reads PREPARATION but the string ends in
        /// PREPARER.
        /// </summary>
        public const string GROUP_ID_PREPARATION = "GROUP_ID_PREPARER";
        public const string GROUP_ID_WRK_FLOW = "GROUP_ID_WRK_FLOW";

        public const string GROUP_ID_JRNL_DETAILS = "GROUP_ID_JRNL_DETAILS";

        // Ribbon Buttons

        public const string BUTTON_ID_REFRESH = "Refresh";
        public const string BUTTON_ID_SUMMARY = "BUTTON_ID_SUMMARY";

        /// <summary>
        /// These button IDs are plain words, not their constant names, and their case is not
        /// uniform: this one is all lowercase, so a case-sensitive match needs the exact form.
        /// </summary>
        public const string BUTTON_ID_SAVE = "save";
        public const string BUTTON_ID_SUBMIT_DATA = "SubmitData";
        public const string BUTTON_ID_APPROVE = "Approve";
        public const string BUTTON_ID_REJECT = "Reject";
        public const string BUTTON_ID_POST_DATA = "PostData";
        public const string BUTTON_ID_CLAIM = "Claim";
        public const string BUTTON_ID_RELEASE = "Release";

        /// <summary>
        /// These button IDs, like the summary one, repeat the constant name instead.
        /// </summary>
        public const string BUTTON_ID_ADHOC_CREATE = "BUTTON_ID_ADHOC_CREATE";
        public const string BUTTON_ID_ADHOC_DELETE = "BUTTON_ID_ADHOC_DELETE";

        public const string BUTTON_ID_FORCE_CLOSE = "BUTTON_ID_FORCE_CLOSE";
        public const string BUTTON_ID_VALIDATE = "BUTTON_ID_VALIDATE";

        /// <summary>
        /// Labels come in pairs that share a stem, a base ID and a _VAL ID.
        /// </summary>
        public const string LABEL_ID_YEAR = "LABEL_ID_YEAR";
        public const string LABEL_ID_YEAR_VAL = "LABEL_ID_YEAR_VAL";
        public const string LABEL_ID_PERIOD = "LABEL_ID_PERIOD";
        public const string LABEL_ID_PERIOD_VAL = "LABEL_ID_PERIOD_VAL";
        public const string LABEL_ID_JRNLID = "LABEL_ID_JRNLID";
        public const string LABEL_ID_JRNLID_VAL = "LABEL_ID_JRNLID_VAL";
        public const string LABEL_ID_PREP_NAME = "LABEL_ID_PREP_NAME";
        public const string LABEL_ID_PREP_NAME_VAL = "LABEL_ID_PREP_NAME_VAL";
        public const string LABEL_ID_JRNL_BAT = "LABEL_ID_JRNL_BAT";
        public const string LABEL_ID_JRNL_BAT_VAL = "LABEL_ID_JRNL_BAT_VAL";
        public const string LABEL_ID_POST_STATUS = "LABEL_ID_POST_STATUS";
        public const string LABEL_ID_POST_STATUS_VAL = "LABEL_ID_POST_STATUS_VAL";

        /// <summary>
        /// RIB_SDM_LABEL also exists in SDMConstants with the same text; they are separate
        /// constants, so changing one leaves the other as it was.
        /// </summary>
        public const string RIB_SDM_LABEL = "RIB_SDM_LABEL";
        public const string RIB_DATA_LABEL = "RIB_DATA_LABEL";
        public const string RIB_META_DATA_LABEL = "RIB_META_DATA_LABEL";
        public const string RIB_INTEGRATE_LABEL = "RIB_INTEGRATE_LABEL";
        public const string RIB_REFRESH_LABEL = "RIB_REFRESH_LABEL";
        public const string RIB_SUBMIT_DATA_LABEL = "RIB_SUBMIT_DATA_LABEL";
        public const string RIB_SAVE_DATA_LABEL = "RIB_SAVE_DATA_LABEL";
        public const string RIB_SMART_TAG_LABEL = "RIB_SMART_TAG_LABEL";
        public const string RIB_SMART_TEMPLATE_LABEL = "RIB_SMART_TEMPLATE_LABEL";
        public const string RIB_APPROVE_LABEL = "RIB_APPROVE_LABEL";
        public const string RIB_REJECT_LABEL = "RIB_REJECT_LABEL";
        public const string RIB_POST_DATA_LABEL = "RIB_POST_DATA_LABEL";
        public const string RIB_CLAIM_LABEL = "RIB_CLAIM_LABEL";
        public const string RIB_RELEASE_LABEL = "RIB_RELEASE_LABEL";
    }
}
