using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.UIControls
{
    /// <summary>
    /// Shows the server's page for creating an ad hoc journal. The page reports the new journal
    /// through AdhocListener.NotifyCreation, or cancels through AdhocListener.NotifyCancel.
    /// </summary>
    public partial class NewAdhocDialog : Form
    {
        private BaseExtension m_Extension;

        public NewAdhocDialog()
        {
            InitializeComponent();
        }

        public NewAdhocDialog(BaseExtension extension)
        {
            InitializeComponent();

            m_Extension = extension;
            // The listener is set before navigating so the page can reach it as soon as it loads.
            NewAdhocContainer.ObjectForScripting = new AdhocListener(this);

            GetSSOTokenReq getSSOTokenReq = new GetSSOTokenReq();
            GetSSOTokenRes getSSOTokenRes = (GetSSOTokenRes)SmartViewRequestHelper.SendXMLRequest(extension.GetConnection(), getSSOTokenReq, typeof(GetSSOTokenRes));

            IDictionary<string, string> queryParams = new Dictionary<string, string>();
            queryParams.Add("page", "NewAdhoc");

            String newAdhocURL = extension.ConstructURLForWeb(queryParams);

            String postData = "ora_epm_ctg: " + getSSOTokenRes.assertionToken + Environment.NewLine;
            // Passing post data makes this a POST. The token line is sent both as the body and,
            // after Content-Type, as an extra request header.
            NewAdhocContainer.Navigate(newAdhocURL, null, Encoding.UTF8.GetBytes(postData), "Content-Type: application/x-www-form-urlencoded" + Environment.NewLine + postData);
        }

        /// <summary>
        /// Called by the page through AdhocListener once the journal exists on the server. The
        /// worklist is refreshed first so the new journal's node exists, then the journal is opened
        /// (asking before it replaces open journal sheets). The dialog closes even if opening fails.
        /// </summary>
        public void NotifyCreation(string newFormInstanceId)
        {
            try
            {
                EJConnectionSubTree subTree = (EJConnectionSubTree)m_Extension.GetConnectionSubtree(m_Extension.GetConnection());
                subTree.RefreshTree();
                subTree.LoadFormInstance(newFormInstanceId, true);
            }
            finally
            {
                this.Close();
            }
        }

        /// <summary>
        /// Each loaded document has its own window, so the error handler is attached again after
        /// every completed navigation.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            ((WebBrowser)sender).Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
        }

        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marking the error handled stops the browser's script error prompt.
            e.Handled = true;
        }
    }
}
