using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.UIControls
{
    /// <summary>
    /// Shows the server's validation page for a form instance. The page closes the dialog through
    /// FormValidateListener.NotifyOK.
    /// </summary>
    public partial class FormValidateDialog : Form
    {
        public FormValidateDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validation asked for from the ribbon.
        /// </summary>
        public FormValidateDialog(BaseExtension extension, long formInstanceId)
            : this(extension, formInstanceId, false)
        {
        }

        /// <summary>
        /// submitFailed is true when the dialog opens because the server refused a submit; the page
        /// is told so through the submitFailed parameter.
        /// </summary>
        public FormValidateDialog(BaseExtension extension, long formInstanceId, bool submitFailed)
        {
            InitializeComponent();

            // The listener is set before navigating so the page can reach it as soon as it loads.
            FormValidateContainer.ObjectForScripting = new FormValidateListener(this);

            GetSSOTokenReq getSSOTokenReq = new GetSSOTokenReq();
            GetSSOTokenRes getSSOTokenRes = (GetSSOTokenRes)SmartViewRequestHelper.SendXMLRequest(extension.GetConnection(), getSSOTokenReq, typeof(GetSSOTokenRes));

            IDictionary<string, string> queryParams = new Dictionary<string, string>();
            queryParams.Add("page", "FormValidate");
            queryParams.Add("formInstanceId", formInstanceId.ToString());
            queryParams.Add("submitFailed", submitFailed.ToString().ToLower());

            String formValidateURL = extension.ConstructURLForWeb(queryParams);

            String postData = "ora_epm_ctg: " + getSSOTokenRes.assertionToken + Environment.NewLine;
            // Passing post data makes this a POST. The token line is sent both as the body and,
            // after Content-Type, as an extra request header.
            FormValidateContainer.Navigate(formValidateURL, null, Encoding.UTF8.GetBytes(postData), "Content-Type: application/x-www-form-urlencoded" + Environment.NewLine + postData);
        }

        /// <summary>
        /// Called by the page through FormValidateListener when the user accepts the result.
        /// </summary>
        public void NotifyOK()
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
