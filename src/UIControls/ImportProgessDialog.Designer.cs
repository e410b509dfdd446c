namespace Oracle.SmartView.SDMExtension.UIControls
{
    partial class ImportProgessDialog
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
            this.components = new System.ComponentModel.Container();
            this.JobStatusLabel = new System.Windows.Forms.Label();
            this.ImportProgressBar = new System.Windows.Forms.ProgressBar();
            this.JobStatusTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // JobStatusLabel
            // 
            this.JobStatusLabel.AutoEllipsis = true;
            this.JobStatusLabel.Location = new System.Drawing.Point(12, 12);
            this.JobStatusLabel.Name = "JobStatusLabel";
            this.JobStatusLabel.Size = new System.Drawing.Size(360, 20);
            this.JobStatusLabel.TabIndex = 0;
            this.JobStatusLabel.Text = "Saving...";
            // 
            // ImportProgressBar
            // 
            this.ImportProgressBar.Location = new System.Drawing.Point(12, 40);
            this.ImportProgressBar.Maximum = 100;
            this.ImportProgressBar.Minimum = 0;
            this.ImportProgressBar.Name = "ImportProgressBar";
            this.ImportProgressBar.Size = new System.Drawing.Size(360, 23);
            this.ImportProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ImportProgressBar.TabIndex = 1;
            // 
            // JobStatusTimer
            // 
            this.JobStatusTimer.Interval = 500;
            this.JobStatusTimer.Tick += new System.EventHandler(this.JobStatusTimer_Tick);
            // 
            // ImportProgessDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 80);
            this.Controls.Add(this.JobStatusLabel);
            this.Controls.Add(this.ImportProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportProgessDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import Progress";
            this.Shown += new System.EventHandler(this.ImportProgessDialog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportProgessDialog_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label JobStatusLabel;
        private System.Windows.Forms.ProgressBar ImportProgressBar;
        private System.Windows.Forms.Timer JobStatusTimer;
    }
}
