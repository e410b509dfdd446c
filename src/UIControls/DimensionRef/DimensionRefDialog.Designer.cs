namespace Oracle.SmartView.SDMExtension.UIControls.DimensionRef
{
    partial class DimensionRefDialog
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
            this.DimRefGridLabel = new System.Windows.Forms.Label();
            this.DimRefGrid = new System.Windows.Forms.DataGridView();
            this.DimRefOKButton = new System.Windows.Forms.Button();
            this.DimRefCancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.DimRefGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // DimRefGridLabel
            // 
            this.DimRefGridLabel.AutoSize = true;
            this.DimRefGridLabel.Location = new System.Drawing.Point(12, 9);
            this.DimRefGridLabel.Name = "DimRefGridLabel";
            this.DimRefGridLabel.Size = new System.Drawing.Size(100, 13);
            this.DimRefGridLabel.TabIndex = 0;
            this.DimRefGridLabel.Text = "Dimension Members";
            // 
            // DimRefGrid
            // 
            this.DimRefGrid.AllowUserToAddRows = false;
            this.DimRefGrid.AllowUserToDeleteRows = false;
            this.DimRefGrid.AllowUserToResizeRows = false;
            this.DimRefGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DimRefGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DimRefGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DimRefGrid.Location = new System.Drawing.Point(12, 28);
            this.DimRefGrid.MultiSelect = false;
            this.DimRefGrid.Name = Oracle.SmartView.SDMExtension.Utils.SDMConstants.DIM_REF_GRID_NAME;
            this.DimRefGrid.ReadOnly = true;
            this.DimRefGrid.RowHeadersVisible = false;
            this.DimRefGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DimRefGrid.Size = new System.Drawing.Size(560, 282);
            this.DimRefGrid.TabIndex = 1;
            this.DimRefGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DimRefGrid_CellDoubleClick);
            // 
            // DimRefOKButton
            // 
            this.DimRefOKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DimRefOKButton.Location = new System.Drawing.Point(416, 322);
            this.DimRefOKButton.Name = "DimRefOKButton";
            this.DimRefOKButton.Size = new System.Drawing.Size(75, 23);
            this.DimRefOKButton.TabIndex = 2;
            this.DimRefOKButton.Text = "OK";
            this.DimRefOKButton.UseVisualStyleBackColor = true;
            this.DimRefOKButton.Click += new System.EventHandler(this.DimRefOKButton_Click);
            // 
            // DimRefCancelButton
            // 
            this.DimRefCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DimRefCancelButton.Location = new System.Drawing.Point(497, 322);
            this.DimRefCancelButton.Name = "DimRefCancelButton";
            this.DimRefCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DimRefCancelButton.TabIndex = 3;
            this.DimRefCancelButton.Text = "Cancel";
            this.DimRefCancelButton.UseVisualStyleBackColor = true;
            this.DimRefCancelButton.Click += new System.EventHandler(this.DimRefCancelButton_Click);
            // 
            // DimensionRefDialog
            // 
            this.AcceptButton = this.DimRefOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DimRefCancelButton;
            this.ClientSize = new System.Drawing.Size(584, 357);
            this.Controls.Add(this.DimRefGridLabel);
            this.Controls.Add(this.DimRefGrid);
            this.Controls.Add(this.DimRefOKButton);
            this.Controls.Add(this.DimRefCancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DimensionRefDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dimension Reference";
            this.Shown += new System.EventHandler(this.DimensionRefDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.DimRefGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label DimRefGridLabel;
        private System.Windows.Forms.DataGridView DimRefGrid;
        private System.Windows.Forms.Button DimRefOKButton;
        private System.Windows.Forms.Button DimRefCancelButton;
    }
}
