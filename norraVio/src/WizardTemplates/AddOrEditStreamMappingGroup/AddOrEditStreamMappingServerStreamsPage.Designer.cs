namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    partial class AddOrEditStreamMappingServerStreamsPage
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
            this.noFlickerTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.eventCriteriaLabel = new System.Windows.Forms.Label();
            this.mappingsTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.deleteSelectedButton = new System.Windows.Forms.Button();
            this.serverDeviceLabel = new System.Windows.Forms.Label();
            this.serverStreamLabel = new System.Windows.Forms.Label();
            this.numberOfServerStreamMappingsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.noFlickerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfServerStreamMappingsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // noFlickerTableLayoutPanel
            // 
            this.noFlickerTableLayoutPanel.ColumnCount = 5;
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.noFlickerTableLayoutPanel.Controls.Add(this.eventCriteriaLabel, 3, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.mappingsTableLayoutPanel, 0, 2);
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteSelectedButton, 1, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.serverDeviceLabel, 1, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.serverStreamLabel, 2, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfServerStreamMappingsNumericUpDown, 2, 0);
            this.noFlickerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noFlickerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.noFlickerTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.noFlickerTableLayoutPanel.Name = "noFlickerTableLayoutPanel";
            this.noFlickerTableLayoutPanel.RowCount = 3;
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.noFlickerTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.noFlickerTableLayoutPanel.TabIndex = 25;
            // 
            // eventCriteriaLabel
            // 
            this.eventCriteriaLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.eventCriteriaLabel.AutoSize = true;
            this.eventCriteriaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eventCriteriaLabel.Location = new System.Drawing.Point(437, 79);
            this.eventCriteriaLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.eventCriteriaLabel.Name = "eventCriteriaLabel";
            this.eventCriteriaLabel.Size = new System.Drawing.Size(83, 13);
            this.eventCriteriaLabel.TabIndex = 39;
            this.eventCriteriaLabel.Text = "Event criteria";
            this.eventCriteriaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mappingsTableLayoutPanel
            // 
            this.mappingsTableLayoutPanel.AutoScroll = true;
            this.mappingsTableLayoutPanel.AutoSize = true;
            this.mappingsTableLayoutPanel.ColumnCount = 5;
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.mappingsTableLayoutPanel, 5);
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mappingsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingsTableLayoutPanel.Location = new System.Drawing.Point(0, 114);
            this.mappingsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mappingsTableLayoutPanel.Name = "mappingsTableLayoutPanel";
            this.mappingsTableLayoutPanel.RowCount = 1;
            this.mappingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mappingsTableLayoutPanel.Size = new System.Drawing.Size(667, 268);
            this.mappingsTableLayoutPanel.TabIndex = 37;
            // 
            // deleteSelectedButton
            // 
            this.deleteSelectedButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteSelectedButton.Enabled = false;
            this.deleteSelectedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteSelectedButton.Location = new System.Drawing.Point(77, 13);
            this.deleteSelectedButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deleteSelectedButton.Name = "deleteSelectedButton";
            this.deleteSelectedButton.Size = new System.Drawing.Size(112, 31);
            this.deleteSelectedButton.TabIndex = 36;
            this.deleteSelectedButton.Text = "Delete Selected";
            this.deleteSelectedButton.UseVisualStyleBackColor = true;
            this.deleteSelectedButton.Click += new System.EventHandler(this.deleteSelectedButton_Click);
            // 
            // serverDeviceLabel
            // 
            this.serverDeviceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.serverDeviceLabel.AutoSize = true;
            this.serverDeviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverDeviceLabel.Location = new System.Drawing.Point(37, 79);
            this.serverDeviceLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.serverDeviceLabel.Name = "serverDeviceLabel";
            this.serverDeviceLabel.Size = new System.Drawing.Size(86, 13);
            this.serverDeviceLabel.TabIndex = 17;
            this.serverDeviceLabel.Text = "Server device";
            this.serverDeviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serverStreamLabel
            // 
            this.serverStreamLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.serverStreamLabel.AutoSize = true;
            this.serverStreamLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverStreamLabel.Location = new System.Drawing.Point(237, 79);
            this.serverStreamLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.serverStreamLabel.Name = "serverStreamLabel";
            this.serverStreamLabel.Size = new System.Drawing.Size(85, 13);
            this.serverStreamLabel.TabIndex = 38;
            this.serverStreamLabel.Text = "Server stream";
            this.serverStreamLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numberOfServerStreamMappingsNumericUpDown
            // 
            this.numberOfServerStreamMappingsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.numberOfServerStreamMappingsNumericUpDown, 2);
            this.numberOfServerStreamMappingsNumericUpDown.Location = new System.Drawing.Point(237, 17);
            this.numberOfServerStreamMappingsNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numberOfServerStreamMappingsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfServerStreamMappingsNumericUpDown.Name = "numberOfServerStreamMappingsNumericUpDown";
            this.numberOfServerStreamMappingsNumericUpDown.Size = new System.Drawing.Size(392, 22);
            this.numberOfServerStreamMappingsNumericUpDown.TabIndex = 40;
            this.numberOfServerStreamMappingsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfServerStreamMappingsNumericUpDown.ValueChanged += new System.EventHandler(this.numberOfServerStreamMappingsNumericUpDown_ValueChanged);
            this.numberOfServerStreamMappingsNumericUpDown.Enter += new System.EventHandler(this.numberOfServerStreamMappingsNumericUpDown_Enter);
            this.numberOfServerStreamMappingsNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numberOfServerStreamMappingsNumericUpDown_KeyUp);
            // 
            // AddOrEditStreamMappingServerStreamsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noFlickerTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AddOrEditStreamMappingServerStreamsPage";
            this.Size = new System.Drawing.Size(667, 382);
            this.noFlickerTableLayoutPanel.ResumeLayout(false);
            this.noFlickerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfServerStreamMappingsNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private System.Windows.Forms.Button deleteSelectedButton;
        private System.Windows.Forms.Label serverDeviceLabel;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel mappingsTableLayoutPanel;
        private System.Windows.Forms.Label serverStreamLabel;
        private System.Windows.Forms.NumericUpDown numberOfServerStreamMappingsNumericUpDown;
        private System.Windows.Forms.Label eventCriteriaLabel;
    }
}
