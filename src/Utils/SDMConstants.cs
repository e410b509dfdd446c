/*
 * Gathers the fixed strings the SDM extension shares: the tab and panel names, extension IDs,
 * parameter names for opening a form, connection descriptor keys, a long run of label, tooltip and
 * message keys, and two worksheet property names, plus one int status code and a version string.
 * All are const, so their values are compiled into each assembly that refers to them, and changing
 * one means rebuilding every user. The class has no state or behaviour beyond these values.
 */
namespace Oracle.SmartView.SDMExtension.Utils
{
    public static class SDMConstants
    {
        /// <summary>
        /// The only int constant here; every other member is a string.
        /// </summary>
        public const int JOB_STATUS_ERROR = 13;
        /// <summary>
        /// Kept as text, so an ordinal comparison would rank 20.9 above 20.12, since 9 sorts after
        /// 1.
        /// </summary>
        public const string VERSION = "20.12";

        // SmartView UI COnstants
        public const string SDM_TAB_NAME = "SDM";
        /// <summary>
        /// Tab and panel names are literal text; the tab IDs live in RibbonConstants as SDM_TAB and
        /// TSS_TAB.
        /// </summary>
        public const string TSS_TAB_NAME = "TSS";
        public const string SDM_PANNEL_NAME = "Smart View";

        public const string SDM_EXTENSION_ID = "Oracle.SmartView.FinancialClose.SupplementalData";
        /// <summary>
        /// The TSS extension ID follows a different pattern from the SDM and EJ IDs beside it.
        /// </summary>
        public const string TSS_EXTENSION_ID = "Oracle.SmartView.TSS@Oracle.com";
        public const string EJ_EXTENSION_ID = "Oracle.SmartView.FinancialClose.EnterpriseJournals";

        // For SDM Open Form Action in SmartView
        public const string APPLICATION = "app";
        public const string URL = "url";
        public const string SERVER = "srv";
        /// <summary>
        /// Unlike the short key names around it, SPATH holds a path that starts with a slash.
        /// </summary>
        public const string SPATH = "/tree/node";
        /// <summary>
        /// Mixed case, so a case-sensitive lookup has to match formInstanceId exactly.
        /// </summary>
        public const string FORM_INSTANCE_ID = "formInstanceId";

        // For generating SDM Assisted Epm Connection
        public const string SDM_DESCRIPTOR_NAME = "SDM_DESCRIPTOR_NAME";
        /// <summary>
        /// Name and description keys come in pairs, one pair each for the SDM, EJ and TSS
        /// descriptors.
        /// </summary>
        public const string SDM_DESCRIPTOR_DESCRIPTION = "SDM_DESCRIPTOR_DESCRIPTION";

        public const string EJ_DESCRIPTOR_NAME = "EJ_DESCRIPTOR_NAME";
        public const string EJ_DESCRIPTOR_DESCRIPTION = "EJ_DESCRIPTOR_DESCRIPTION";

        public const string TSS_DESCRIPTOR_NAME = "TSS_DESCRIPTOR_NAME";
        public const string TSS_DESCRIPTOR_DESCRIPTION = "TSS_DESCRIPTOR_DESCRIPTION";
        // Labels & Tooltips

        public const string COLLECTIONS = "COLLECTIONS";
        /// <summary>
        /// From here nearly every value repeats its constant's name, and many labels have a
        /// _TOOLTIP partner; the values that differ are marked where they occur.
        /// </summary>
        public const string COLLECTION_TOOLTIP = "COLLECTION_TOOLTIP";

        public const string WORKLIST = "WORKLIST";
        public const string WORKLIST_TOOLTIP = "WORKLIST_TOOLTIP";

        public const string REFRESH = "REFRESH";
        public const string REFRESH_TOOLTIP = "REFRESH_TOOLTIP";

        public const string SMART_TEMPLATE = "SMART_TEMPLATE";
        public const string SMART_TEMPLATE_TOOLTIP = "SMART_TEMPLATE_TOOLTIP";

        public const string COLUMNS = "COLUMNS";
        public const string COLUMN_TOOLTIP = "COLUMN_TOOLTIP";

        public const string INSTRUCTION = "INSTRUCTION";
        public const string INSTRUCTION_TOOLTIP = "INSTRUCTION_TOOLTIP";

        public const string QUESTIONS = "QUESTIONS";
        public const string QUESTIONS_TOOLTIP = "QUESTIONS_TOOLTIP";

        public const string WORKFLOW = "WORKFLOW";
        public const string WORKFLOW_TOOLTIP = "WORKFLOW_TOOLTIP";

        public const string EDIT_TEMPLATE = "EDIT_TEMPLATE";
        public const string EDIT_TEMPLATE_TOOLTIP = "EDIT_TEMPLATE_TOOLTIP";

        public const string OPEN = "OPEN";
        public const string OPEN_TOOLTIP = "OPEN_TOOLTIP";

        public const string OPEN_SUMMARY_DIALOG = "OPEN_SUMMARY_DIALOG";
        public const string OPEN_SUMMARY_DIALOG_TOOLTIP = "OPEN_SUMMARY_DIALOG_TOOLTIP";

        public const string FORM_QUESTION = "FORM_QUESTION";

        public const string FEATURE_NOT_IMPLEMENTED = "FEATURE_NOT_IMPLEMENTED";

        public const string FAIL = "FAIL";

        public const string BUTTON_OK = "BUTTON_OK";

        public const string BUTTON_CANCEL = "BUTTON_CANCEL";

        public const string DESCRIPTION = "DESCRIPTION";

        public const string DATA_SET_NAME = "DATA_SET_NAME";

        public const string DATA_SET_COLUMNS = "DATA_SET_COLUMNS";

        public const string EXCEL_COLUMNS = "EXCEL_COLUMNS";

        public const string DATA_TYPE = "DATA_TYPE";

        public const string SMART_TAG = "SMART_TAG";

        public const string STRING = "STRING";

        public const string DATE = "DATE";

        public const string NUMBER = "NUMBER";

        public const string DIM_REF_GRID_NAME = "DIM_REF_GRID_NAME";

        public const string NO_ROW_SELECTED = "NO_ROW_SELECTED";

        public const string DIM_REF_DILOG_TITLE = "DIM_REF_DILOG_TITLE";

        public const string SDM_ERROR_DIALOG_TITLE = "SDM_ERROR_DIALOG_TITLE";

        public const string SDM_ERROR_MSG_COL_HEADER = "SDM_ERROR_MSG_COL_HEADER";

        public const string SDM_SN_COL_HEADER = "SDM_SN_COL_HEADER";

        public const string REQUIRED = "REQUIRED";

        public const string QUESTION_ACTION = "QUESTION_ACTION";

        public const string QUESTION_TEXT = "QUESTION_TEXT";

        public const string APPLY_LISTS = "APPLY_LISTS";

        public const string APPLY_LISTS_TOOLTIP = "APPLY_LISTS_TOOLTIP";

        public const string APPLY_FILTERS = "APPLY_FILTERS";

        /// <summary>
        /// Value and name differ: the string reads APPLY_FILTER_TOOLTIP, without the S after
        /// FILTER.
        /// </summary>
        public const string APPLY_FILTERS_TOOLTIP = "APPLY_FILTER_TOOLTIP";

        public const string RESET = "RESET";

        public const string RESET_TOOLTIP = "RESET_TOOLTIP";


        public const string DEFAULT_INTERVAL = "DEFAULT_INTERVAL";

        public const string DELETE_SHEET_CONFIRMATION = "DELETE_SHEET_CONFIRMATION";

        public const string CANNOT_ENTER_DATA_OUTSIDE_TABLE = "CANNOT_ENTER_DATA_OUTSIDE_TABLE";

        public const string CANNOT_MODIFY_SUMMARY_TABLE = "CANNOT_MODIFY_SUMMARY_TABLE";

        /// <summary>
        /// The READ_ONLY keys split by what is protected: a section, a column, a calculation column
        /// or a totaling row, with the total validation row and the header field further down.
        /// </summary>
        public const string READ_ONLY_SECTION = "READ_ONLY_SECTION";

        public const string READ_ONLY_COLUMN = "READ_ONLY_COLUMN";

        public const string READ_ONLY_CALCULATION_COLUMN = "READ_ONLY_CALCULATION_COLUMN";

        public const string READ_ONLY_TOTALING_ROW = "READ_ONLY_TOTALING_ROW";

        public const string REMOVE_SHEET_CONFIRM_DILOG_TITLE = "REMOVE_SHEET_CONFIRM_DILOG_TITLE";

        public const string EXCEPTION_GET_CONNECTION_HOOK = "EXCEPTION_GET_CONNECTION_HOOK";

        public const string NO_ACTIVE_WORKSHEET = "NO_ACTIVE_WORKSHEET";

        public const string FORM_NO_QUESTION = "FORM_NO_QUESTION";

        public const string INVALID_CELL_SELECTED = "INVALID_CELL_SELECTED";

        public const string SAVE_BEFORE_SWITCH = "SAVE_BEFORE_SWITCH";

        public const string READ_ONLY_TOTAL_VALIDATION_ROW = "READ_ONLY_TOTAL_VALIDATION_ROW";

        public const string RELOAD_DSDASHBOARD_CONFIRMATION = "RELOAD_DSDASHBOARD_CONFIRMATION";

        public const string CANNOT_ENTER_DATA_OUTSIDE_HEADER_TABLE = "CANNOT_ENTER_DATA_OUTSIDE_HEADER_TABLE";

        public const string READ_ONLY_HEADER_FIELD = "READ_ONLY_HEADER_FIELD";

        public const string CANNOT_MODIFY_COLUMN_NAME = "CANNOT_MODIFY_COLUMN_NAME";

        public const string FORCE_CLAIM = "FORCE_CLAIM";

        /// <summary>
        /// Provider keys for SDM and, below, TSS follow the same name-equals-value pattern.
        /// </summary>
        public const string SDM_EXTENSION_PROVIDER = "SDM_EXTENSION_PROVIDER";

        // TSS

        public const string TSS_EXTENSION_PROVIDER = "TSS_EXTENSION_PROVIDER";

        //Hardcoded Labels
        public const string RIB_SDM_LABEL = "RIB_SDM_LABEL";

        /// <summary>
        /// These two hold names that differ from their constants, IsFormInstanceWorksheet and
        /// IsDataSetDashboardWorksheet, so renaming a constant leaves the string, which is the part
        /// any comparison sees, unchanged.
        /// </summary>
        public const string SHEET_PROP_FORM_INSTANCE = "IsFormInstanceWorksheet";

        public const string SHEET_PROP_DATA_SET_DASHBOARD = "IsDataSetDashboardWorksheet";

    }
}
