namespace Oracle.SmartView.SDMExtension.UIControls
{
    partial class FormValidateDialog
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
            this.FormValidateContainer = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // FormValidateContainer
            // 
            this.FormValidateContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FormValidateContainer.Location = new System.Drawing.Point(0, 0);
            this.FormValidateContainer.MinimumSize = new System.Drawing.Size(20, 20);
            this.FormValidateContainer.Name = "FormValidateContainer";
            this.FormValidateContainer.ScriptErrorsSuppressed = true;
            this.FormValidateContainer.Size = new System.Drawing.Size(800, 600);
            this.FormValidateContainer.TabIndex = 0;
            this.FormValidateContainer.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // FormValidateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.FormValidateContainer);
            this.Name = "FormValidateDialog";
            this.Text = "Validation";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser FormValidateContainer;
    }
}
