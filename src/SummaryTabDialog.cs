/*
 * Shows a web summary page for one form instance and interval inside a browser control that fills
 * the dialog. The constructor gets an SSO assertion token over the extension's connection, builds
 * the page URL, and posts the token along with the request. After each document loads, script
 * errors from its window are marked as handled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

using System.Collections;

namespace Oracle.SmartView.SDMExtension
{
    public partial class SummaryTabDialog : Form
    {
        public SummaryTabDialog()
        {
            InitializeComponent();
        }

        public SummaryTabDialog(BaseExtension extension, string formInstanceId, string intervalId)
        {
            InitializeComponent();

            GetSSOTokenReq getSSOTokenReq = new GetSSOTokenReq();
            // The token is fetched before navigation because it goes into both the POST body and
            // the request headers.
            GetSSOTokenRes getSSOTokenRes = (GetSSOTokenRes)SmartViewRequestHelper.SendXMLRequest(extension.GetConnection(), getSSOTokenReq, typeof(GetSSOTokenRes));

            IDictionary<string, string> queryParams = new Dictionary<string, string>();
            queryParams.Add("page", "FAPSummary");
            queryParams.Add("formInstanceId", formInstanceId);
            queryParams.Add("intervalId", intervalId);

            String formSummaryURL = extension.ConstructURLForWeb(queryParams);

            // Because post data is supplied, Navigate sends a POST. The same text goes out as the
            // UTF-8 body and as an extra header line after Content-Type.
            String postData = "ora_epm_ctg: " + getSSOTokenRes.assertionToken + Environment.NewLine;
            FormSummaryContainer.Navigate(formSummaryURL, null, Encoding.UTF8.GetBytes(postData), "Content-Type: application/x-www-form-urlencoded" + Environment.NewLine + postData);
        }


        /// <summary>
        /// The handler is attached after each load because the Window object belongs to the
        /// document that just loaded.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            ((WebBrowser)sender).Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
        }

        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marking the error handled keeps the browser from showing a script error prompt.
            e.Handled = true;
        }
    }
}
