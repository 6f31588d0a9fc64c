namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    partial class AddOrEditStreamMappingRestEndpointsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.noFlickerTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.eventCriteriaLabel = new System.Windows.Forms.Label();
            this.mappingsTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.deleteSelectedButton = new System.Windows.Forms.Button();
            this.restMapTemplateTypeLabel = new System.Windows.Forms.Label();
            this.serverStreamLabel = new System.Windows.Forms.Label();
            this.numberOfRestEndpointMappingsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.noFlickerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRestEndpointMappingsNumericUpDown)).BeginInit();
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
            this.noFlickerTableLayoutPanel.Controls.Add(this.restMapTemplateTypeLabel, 1, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.serverStreamLabel, 2, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfRestEndpointMappingsNumericUpDown, 2, 0);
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
            this.eventCriteriaLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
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
            this.mappingsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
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
            // restMapTemplateTypeLabel
            // 
            this.restMapTemplateTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.restMapTemplateTypeLabel.AutoSize = true;
            this.restMapTemplateTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.restMapTemplateTypeLabel.Location = new System.Drawing.Point(37, 79);
            this.restMapTemplateTypeLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.restMapTemplateTypeLabel.Name = "restMapTemplateTypeLabel";
            this.restMapTemplateTypeLabel.Size = new System.Drawing.Size(158, 13);
            this.restMapTemplateTypeLabel.TabIndex = 17;
            this.restMapTemplateTypeLabel.Text = "REST template description";
            this.restMapTemplateTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serverStreamLabel
            // 
            this.serverStreamLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.serverStreamLabel.AutoSize = true;
            this.serverStreamLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverStreamLabel.Location = new System.Drawing.Point(237, 79);
            this.serverStreamLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.serverStreamLabel.Name = "serverStreamLabel";
            this.serverStreamLabel.Size = new System.Drawing.Size(93, 13);
            this.serverStreamLabel.TabIndex = 38;
            this.serverStreamLabel.Text = "REST endpoint";
            this.serverStreamLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numberOfRestEndpointMappingsNumericUpDown
            // 
            this.numberOfRestEndpointMappingsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.numberOfRestEndpointMappingsNumericUpDown, 2);
            this.numberOfRestEndpointMappingsNumericUpDown.Location = new System.Drawing.Point(237, 17);
            this.numberOfRestEndpointMappingsNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numberOfRestEndpointMappingsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfRestEndpointMappingsNumericUpDown.Name = "numberOfRestEndpointMappingsNumericUpDown";
            this.numberOfRestEndpointMappingsNumericUpDown.Size = new System.Drawing.Size(392, 22);
            this.numberOfRestEndpointMappingsNumericUpDown.TabIndex = 40;
            this.numberOfRestEndpointMappingsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfRestEndpointMappingsNumericUpDown.ValueChanged += new System.EventHandler(this.numberOfRestEndpointMappingsNumericUpDown_ValueChanged);
            this.numberOfRestEndpointMappingsNumericUpDown.Enter += new System.EventHandler(this.numberOfServerStreamMappingsNumericUpDown_Enter);
            // 
            // AddOrEditStreamMappingRestEndpointsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noFlickerTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AddOrEditStreamMappingRestEndpointsPage";
            this.Size = new System.Drawing.Size(667, 382);
            this.noFlickerTableLayoutPanel.ResumeLayout(false);
            this.noFlickerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRestEndpointMappingsNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private System.Windows.Forms.Button deleteSelectedButton;
        private System.Windows.Forms.Label restMapTemplateTypeLabel;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel mappingsTableLayoutPanel;
        private System.Windows.Forms.Label serverStreamLabel;
        private System.Windows.Forms.NumericUpDown numberOfRestEndpointMappingsNumericUpDown;
        private System.Windows.Forms.Label eventCriteriaLabel;
    }
}
