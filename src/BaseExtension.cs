/*
 * Implements the host side of a Smart View connection extension, with subclasses supplying the
 * application id, ribbon handler, descriptor, URL test and subtree. The host calls StartUp first,
 * which stores the office instance, creates the ribbon handler once when running in Excel, caches
 * the Excel application and process id, then lets the subclass register its provider.
 * GetConnectionSubtree records the connection, asks the subclass whether its URL belongs to this
 * extension and caches one subtree per connection XML. OnDataSourceConnection tracks the connected
 * state; on disconnect it clears form action plans and deletes flagged sheets before refreshing
 * ribbon controls. Bundle lookups use SDMResourceBundle, which this class never assigns, so a
 * subclass must set it first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Microsoft.VisualBasic.Compatibility.VB6;
using Oracle.SmartView.ExtensionHelper;
using Oracle.SmartView.Interop.SVRC;
using Oracle.SmartView.SDMExtension.Handler;
using Oracle.SmartView.SDMExtension.Utils;
using stdole;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace Oracle.SmartView.SDMExtension
{
    public abstract partial class BaseExtension : ISVConnExtension4, ISVConnExtension3, ISVConnExtension2, ISVConnExtension
    {
        /// <summary>
        /// Subtrees cached by the connection's XML text, so connections with identical XML share
        /// one subtree instead of building a new one.
        /// </summary>
        private readonly Dictionary<string, ISVConnectionSubtree> m_mapSubtrees = new Dictionary<string, ISVConnectionSubtree>();

        /// <summary>
        /// Set in StartUp from the office instance; the sheet helpers below use it without a null
        /// check, so they need StartUp to have run.
        /// </summary>
        public Application m_ExcelApp;
        private SVConnOffice m_SVConnOffice;
        private SVConnection m_Connection;
        /// <summary>
        /// Result of the subclass URL test, overwritten on every GetConnectionSubtree call, and
        /// read only through the parameterless IsExtensionConnectionValid.
        /// </summary>
        protected bool m_IsExtensionConnectionValid = false;
        private BaseRibbonHandler m_RibbonHandler;
        internal ResourceBundle SDMResourceBundle;
        /// <summary>
        /// Static, so every extension instance in the process sees the same value, set from the
        /// current process id in StartUp.
        /// </summary>
        public static int _PID;
        private const string SMART_TEMPLATE_ACTION = "smart_template_action";
        private const string SMART_TAG_ACTION = "smart_tag_action";
        /// <summary>
        /// Updated only by OnDataSourceConnection.
        /// </summary>
        public bool m_IsConnected;

        public abstract BaseRibbonHandler GetRibbonHandler();

        public abstract bool IsExtensionConnectionValid(string urlString);

        public abstract int GetApplicationId();

        public abstract string GetApplicationDescription();

        public abstract void AddApplicationProviderSupport(SVConnOffice svcInstance);

        public abstract SVExtensionDescriptor GetSVExtensionDescriptor();

        public abstract ISVConnectionSubtree createArtifactSubTree(SVConnection svConnection);

        public abstract string GetBundlePrefix();

        public SVConnOffice GetSVConnOffice()
        {
            return m_SVConnOffice;
        }

        public string[] DataProviders => null;

        public ISVDataProvider GetDataProvider(string providerGUID)
        {
            return null;
        }

        /// <summary>
        /// Reading the handler creates it on first use, so the host may ask for it before StartUp;
        /// outside Excel it stays null.
        /// </summary>
        public ISVRibbonHandler RibbonHandler
        {
            get
            {
                InitSDMRibbon();
                return m_RibbonHandler;
            }
        }

        public static int PID => _PID;

        /// <summary>
        /// On disconnect the cleanup runs before the controls are invalidated, so the ribbon is
        /// refreshed against a workbook that no longer has the workflow sheets.
        /// </summary>
        public new void OnDataSourceConnection(Connection Connection, bool bConnected)
        {
            m_IsConnected = bConnected;
            if (!bConnected)
            {
                FormActionPlanHandler.Cleanup(this);
                DeleteFormWorkflowSheets();
            }
            // Controls are refreshed on both connect and disconnect, by the ids of the ribbon
            // handler that the host reads.
            m_SVConnOffice.InvalidateControls(m_RibbonHandler.LstButtonId.ToArray(), CONTROL_TYPE.CONTROL_TYPE_UNKNOWN);
        }

        public new string GetExtensionHeader()
        {
            return m_RibbonHandler.GetTabLabel();
        }

        public new bool IsConnected()
        {
            return m_IsConnected;
        }

        /// <summary>
        /// All three must hold: a connection has been seen, the data source reported connected, and
        /// the last URL test accepted it.
        /// </summary>
        public new bool IsExtensionConnectionValid()
        {
            if (m_Connection == null)
            {
                return false;
            }

            if (!IsConnected())
            {
                return false;
            }

            return m_IsExtensionConnectionValid;
        }

        /// <summary>
        /// Id 4 is compared with the subclass's GetApplicationId; EJExtension returns 7, so this is
        /// false for it.
        /// </summary>
        public bool IsSupplementalDataManager()
        {
            return GetApplicationId() == 4;
        }

        public bool IsEnterpriseJournal()
        {
            return GetApplicationId() == 7;
        }

        public new SVConnection GetConnection()
        {
            return m_Connection;
        }


        public void ShutDown()
        {

        }

        /// <summary>
        /// The ribbon is initialised before the Excel application is fetched and the subclass
        /// registers its provider last, after the instance and process id are stored.
        /// </summary>
        public void StartUp(SVConnOffice svcInstance)
        {
            m_SVConnOffice = svcInstance;
            InitSDMRibbon();

            m_ExcelApp = (Application)m_SVConnOffice.GetOfficeApplication();
            _PID = Process.GetCurrentProcess().Id;

            AddApplicationProviderSupport(svcInstance);
        }

        /// <summary>
        /// Creates the handler at most once, and only when the host application is Excel; Init
        /// receives this extension so the handler can call back into it.
        /// </summary>
        private void InitSDMRibbon()
        {
            if (m_RibbonHandler == null &&
                new OfficeInformation().OfficeApplicationType == OfficeApplications.Excel)
            {
                m_RibbonHandler = GetRibbonHandler();
                m_RibbonHandler.Init(this);
            }
        }

        public new string SubmitData(string dataIn)
        {
            return null;
        }

        public new UIProviderDescriptor[] UIControls => null;

        public new SVExtensionDescriptor descriptor => GetSVExtensionDescriptor();

        public new object[] ContextUI => new object[] { };

        public virtual ActionHookDescriptor[] GetConnectionActionHooks(SVConnection Connection)
        {
            return new ActionHookDescriptor[] { };
        }

        /// <summary>
        /// The connection is stored even when its URL is rejected, so GetConnection returns it
        /// while the parameterless validity check reports false.
        /// </summary>
        public ISVConnectionSubtree GetConnectionSubtree(SVConnection connection)
        {
            m_Connection = connection;

            // set some bool flag so this extension 
            // is known enabled or not for this
            // connection
            string url = connection.URL;

            m_IsExtensionConnectionValid = IsExtensionConnectionValid(url);

            if (!m_IsExtensionConnectionValid)
            {
                // Returning null tells the host this extension adds nothing under the connection.
                return null;
            }

            ISVConnectionSubtree subtree;
            var xml = connection.XML;
            if (!m_mapSubtrees.TryGetValue(xml, out subtree))
            {
                subtree = createArtifactSubTree(connection);
                m_mapSubtrees[xml] = subtree;
            }
            return subtree;
        }


        public void OnConnectionActionHook(SVConnection Connection, string actionID)
        {

        }

        public ISVExtensionDocumentContents GetDocumentContents(object document)
        {
            return null;
        }

        #region Bundle Utils

        /// <summary>
        /// The subclass prefix is prepended to the name, so with EJExtension's "EJ_" a resource
        /// name "NAME" is looked up as "EJ_NAME".
        /// </summary>
        public string GetBundleString(string resourcename)
        {
            var key = GetBundlePrefix() + resourcename;
            return SDMResourceBundle.GetString(key);
        }

        #endregion Bundle Utils

        #region Excel Utils

        /// <summary>
        /// Check if active sheet is form instance sheet
        /// </summary>
        /// <returns></returns>
        public bool IsActiveSheetFormInstance()
        {
            var workbook = m_ExcelApp.ActiveWorkbook;
            var activeSheet = (Worksheet)workbook.ActiveSheet;
            bool isFormInstance = false;
            foreach (CustomProperty customProperty in activeSheet.CustomProperties)
            {
                string customPropName = customProperty.Name;
                string customValue = customProperty.Value;
                // Both name and value are compared case-sensitively, and the value must equal
                // true.ToString(), which is "True".
                if (customPropName.Equals("IsFormInstanceWorksheet") && customValue.Equals(true.ToString()))
                {
                    isFormInstance = true;
                    break;
                }
            }

            return isFormInstance;
        }

        #endregion Excel Utils

        #region Construct URL

        /// <summary>
        /// The server part is the text before "sdm" in the connection URL; when splitting on "sdm"
        /// does not give exactly two pieces, the text before the first "ej" is used instead. Fixed
        /// query parameters come first, then each caller pair with key and value escaped by
        /// Uri.EscapeDataString, then AppId last.
        /// </summary>
        public string ConstructURLForWeb(IDictionary<string, string> p_URLParams)
        {
            var url = new StringBuilder();
            var connection = GetConnection();
            var server = string.Empty;
            var connectionUrl = connection.URL.Split(new[] { "sdm" }, StringSplitOptions.None);

            server = connectionUrl[0];

            if (connectionUrl.Length != 2)
            {
                server = connection.URL.Split(new[] { "ej" }, StringSplitOptions.None)[0];
            }

            url.Append(server);
            url.Append("/faces/oracle/apps/epm/sdm/ui/dialog/common/SmartView.jspx");
            url.Append("?AuthType=CLIENT-CERT");
            url.Append("&" + "_adf.no-new-window-redirect=true");
            foreach (var param in p_URLParams)
            {
                var key = param.Key;
                var value = param.Value;
                url.Append("&").Append(Uri.EscapeDataString(key)).Append("=").Append(Uri.EscapeDataString(value));
            }

            url.Append("&").Append("AppId").Append("=").Append(GetApplicationId());

            return url.ToString();
        }
        #endregion

        #region Form Action Plan Cleanup

        public void DeleteFormWorkflowSheets()
        {
            DeleteSheets("IsFormInstanceWorksheet");
        }

        public void DeleteDataSetDashboardSheets()
        {
            DeleteSheets("IsDataSetDashboardWorksheet");
        }

        /// <summary>
        /// Deletes every sheet in the active workbook that has the given custom property set to
        /// "True". Excel alerts are turned off so the delete confirmation dialog does not appear,
        /// and are turned back on at the end.
        /// </summary>
        private void DeleteSheets(string sheetPropName)
        {
            // With no workbook open there is no sheet to delete.
            if (m_ExcelApp.ActiveWorkbook == null)
            {
                return;
            }
            m_ExcelApp.DisplayAlerts = false;
            Sheets sheets = m_ExcelApp.ActiveWorkbook.Worksheets;
            foreach (Worksheet activeSheet in sheets)
            {
                CustomProperties customProperties = activeSheet.CustomProperties;
                bool isFormInstance = false;
                foreach (CustomProperty customProperty in customProperties)
                {
                    string customPropName = customProperty.Name;
                    string customValue = customProperty.Value;
                    if (customPropName.Equals(sheetPropName) && customValue.Equals(true.ToString()))
                    {
                        isFormInstance = true;
                        break;
                    }
                }

                if (isFormInstance)
                {
                    if (sheets.Count == 1)
                    {
                        //A workbook must keep at least one sheet
                        sheets.Add();
                    }

                    activeSheet.Delete();
                    // Releases the COM reference to the deleted sheet at once so it is not held
                    // until garbage collection; a sheet that is no COM object has none.
                    if (Marshal.IsComObject(activeSheet))
                    {
                        Marshal.FinalReleaseComObject(activeSheet);
                    }
                }
            }

            m_ExcelApp.DisplayAlerts = true;
        }

        #endregion Form Action Plan Cleanup

        //Show Success Information Message
        public void ShowSuccessInformationMessage()
        {
            MessageBox.Show(SDMResourceBundle.GetString("SUCCESS"),
                GetApplicationDescription(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }
    }
}
