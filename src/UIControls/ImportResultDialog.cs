using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.UIControls
{
    /// <summary>
    /// Shows the server's page of errors for an import job. The page closes the dialog through
    /// ImportResultListener.NotifyClose.
    /// </summary>
    public partial class ImportResultDialog : Form
    {

        public ImportResultDialog()
        {
            InitializeComponent();
        }

        public ImportResultDialog(BaseExtension extension, long jobId)
        {
            InitializeComponent();

            // The listener is set before navigating so the page can reach it as soon as it loads.
            ImportResultContainer.ObjectForScripting = new ImportResultListener(this);

            GetSSOTokenReq getSSOTokenReq = new GetSSOTokenReq();
            GetSSOTokenRes getSSOTokenRes = (GetSSOTokenRes)SmartViewRequestHelper.SendXMLRequest(extension.GetConnection(), getSSOTokenReq, typeof(GetSSOTokenRes));

            IDictionary<string, string> queryParams = new Dictionary<string, string>();
            queryParams.Add("page", "ImportResult");
            queryParams.Add("jobId", jobId.ToString());

            String importResultURL = extension.ConstructURLForWeb(queryParams);

            String postData = "ora_epm_ctg: " + getSSOTokenRes.assertionToken + Environment.NewLine;
            // Passing post data makes this a POST. The token line is sent both as the body and,
            // after Content-Type, as an extra request header.
            ImportResultContainer.Navigate(importResultURL, null, Encoding.UTF8.GetBytes(postData), "Content-Type: application/x-www-form-urlencoded" + Environment.NewLine + postData);
        }

        /// <summary>
        /// Called by the page through ImportResultListener when the user is done with the errors.
        /// </summary>
        public void NotifyClose()
        {
            this.Close();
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
