namespace Oracle.SmartView.SDMExtension.UIControls
{
    partial class ImportResultDialog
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
            this.ImportResultContainer = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // ImportResultContainer
            // 
            this.ImportResultContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImportResultContainer.Location = new System.Drawing.Point(0, 0);
            this.ImportResultContainer.MinimumSize = new System.Drawing.Size(20, 20);
            this.ImportResultContainer.Name = "ImportResultContainer";
            this.ImportResultContainer.ScriptErrorsSuppressed = true;
            this.ImportResultContainer.Size = new System.Drawing.Size(800, 600);
            this.ImportResultContainer.TabIndex = 0;
            this.ImportResultContainer.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // ImportResultDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.ImportResultContainer);
            this.Name = "ImportResultDialog";
            this.Text = "Import Result";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser ImportResultContainer;
    }
}
