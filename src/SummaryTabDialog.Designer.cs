namespace Oracle.SmartView.SDMExtension
{
    partial class SummaryTabDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.FormSummaryContainer = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // FormSummaryContainer
            // 
            this.FormSummaryContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FormSummaryContainer.Location = new System.Drawing.Point(0, 0);
            this.FormSummaryContainer.MinimumSize = new System.Drawing.Size(20, 20);
            this.FormSummaryContainer.Name = "FormSummaryContainer";
            this.FormSummaryContainer.ScriptErrorsSuppressed = true;
            this.FormSummaryContainer.Size = new System.Drawing.Size(1280, 800);
            this.FormSummaryContainer.TabIndex = 0;
            this.FormSummaryContainer.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // SummaryTabDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.FormSummaryContainer);
            this.Name = "SummaryTabDialog";
            this.Text = "Summary Dialog";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser FormSummaryContainer;
    }
}
