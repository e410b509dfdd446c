using System;
using System.Windows.Forms;

using Oracle.SmartView.SDMExtension.Utils;
using Oracle.SmartView.SDMExtension.XmlClasses;

namespace Oracle.SmartView.SDMExtension.UIControls
{
    /// <summary>
    /// Modal dialog that follows an import job on the server until it completes, then closes with
    /// DialogResult.OK. HasErrors tells the caller whether the job ended in error.
    /// </summary>
    public partial class ImportProgessDialog : Form
    {
        private BaseExtension m_Extension;
        private long m_JobId;
        private bool m_HasErrors = false;

        public ImportProgessDialog()
        {
            InitializeComponent();
        }

        public ImportProgessDialog(BaseExtension extension, long jobId)
        {
            InitializeComponent();

            m_Extension = extension;
            m_JobId = jobId;
        }

        /// <summary>
        /// True when the job completed with status SDMConstants.JOB_STATUS_ERROR. Read it only after
        /// ShowDialog returned DialogResult.OK.
        /// </summary>
        public bool HasErrors
        {
            get { return m_HasErrors; }
        }

        private void ImportProgessDialog_Shown(object sender, EventArgs e)
        {
            // Polling starts only once the dialog is on screen, so the first status is shown in it.
            JobStatusTimer.Start();
        }

        private void ImportProgessDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            JobStatusTimer.Stop();
        }

        /// <summary>
        /// The timer is stopped while the request runs and started again only when the job is not
        /// yet complete, so ticks never overlap.
        /// </summary>
        private void JobStatusTimer_Tick(object sender, EventArgs e)
        {
            JobStatusTimer.Stop();

            JobStatusRes jobStatusRes;
            try
            {
                JobStatusReq jobStatusReq = new JobStatusReq();
                jobStatusReq.jobId = m_JobId;
                jobStatusRes = (JobStatusRes)SmartViewRequestHelper.SendXMLRequest(m_Extension.GetConnection(), jobStatusReq, typeof(JobStatusRes));
            }
            catch (Exception ex)
            {
                // The job's outcome is unknown, so the dialog ends with Cancel and the caller does
                // not treat the save as done.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            ShowJobStatus(jobStatusRes);

            if (jobStatusRes.isCompleted)
            {
                m_HasErrors = (jobStatusRes.jobStatusCode == SDMConstants.JOB_STATUS_ERROR);
                // Setting DialogResult closes the modal dialog.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                JobStatusTimer.Start();
            }
        }

        private void ShowJobStatus(JobStatusRes jobStatusRes)
        {
            // The server's percentage is kept within the bar's range; a completed job shows full.
            int percent = jobStatusRes.isCompleted ? ImportProgressBar.Maximum : jobStatusRes.perComplete;
            percent = Math.Max(ImportProgressBar.Minimum, Math.Min(ImportProgressBar.Maximum, percent));
            ImportProgressBar.Value = percent;

            // The label has one line; the job's message (its errors) is for the result dialog.
            string status = jobStatusRes.jobStatusDesc;
            if (status == null || status.Trim().Length == 0)
            {
                status = jobStatusRes.message;
            }
            if (status != null)
            {
                JobStatusLabel.Text = status;
            }
        }
    }
}
