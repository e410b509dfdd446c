namespace Oracle.SmartView.SDMExtension.UIControls
{
    partial class NewAdhocDialog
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
            this.NewAdhocContainer = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // NewAdhocContainer
            // 
            this.NewAdhocContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NewAdhocContainer.Location = new System.Drawing.Point(0, 0);
            this.NewAdhocContainer.MinimumSize = new System.Drawing.Size(20, 20);
            this.NewAdhocContainer.Name = "NewAdhocContainer";
            this.NewAdhocContainer.ScriptErrorsSuppressed = true;
            this.NewAdhocContainer.Size = new System.Drawing.Size(800, 600);
            this.NewAdhocContainer.TabIndex = 0;
            this.NewAdhocContainer.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // NewAdhocDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.NewAdhocContainer);
            this.Name = "NewAdhocDialog";
            this.Text = "New Ad Hoc Journal";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser NewAdhocContainer;
    }
}
