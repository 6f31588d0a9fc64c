namespace norraVio.WizardTemplates.AddOrEditSnapshotGroup
{
    partial class AddOrEditSnapshotRestEndpointsPage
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
            this.restEndpointLabel = new System.Windows.Forms.Label();
            this.restTemplateDescriptionLabel = new System.Windows.Forms.Label();
            this.inputDeviceLabel = new System.Windows.Forms.Label();
            this.windowSecondsTextBox = new System.Windows.Forms.TextBox();
            this.inputStreamLabel = new System.Windows.Forms.Label();
            this.mappingsTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.deleteSelectedButton = new System.Windows.Forms.Button();
            this.numberOfRestEndpointMappingsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.beforeRadioButton = new System.Windows.Forms.RadioButton();
            this.afterRadioButton = new System.Windows.Forms.RadioButton();
            this.atRadioButton = new System.Windows.Forms.RadioButton();
            this.noFlickerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRestEndpointMappingsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // noFlickerTableLayoutPanel
            // 
            this.noFlickerTableLayoutPanel.ColumnCount = 6;
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.Controls.Add(this.restEndpointLabel, 4, 3);
            this.noFlickerTableLayoutPanel.Controls.Add(this.restTemplateDescriptionLabel, 3, 3);
            this.noFlickerTableLayoutPanel.Controls.Add(this.inputDeviceLabel, 1, 3);
            this.noFlickerTableLayoutPanel.Controls.Add(this.windowSecondsTextBox, 3, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.inputStreamLabel, 2, 3);
            this.noFlickerTableLayoutPanel.Controls.Add(this.mappingsTableLayoutPanel, 0, 4);
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteSelectedButton, 1, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfRestEndpointMappingsNumericUpDown, 4, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.beforeRadioButton, 2, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.afterRadioButton, 2, 2);
            this.noFlickerTableLayoutPanel.Controls.Add(this.atRadioButton, 2, 1);
            this.noFlickerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noFlickerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.noFlickerTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.noFlickerTableLayoutPanel.Name = "noFlickerTableLayoutPanel";
            this.noFlickerTableLayoutPanel.RowCount = 5;
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.999999F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.999999F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 6.999999F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.999998F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70.00001F));
            this.noFlickerTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.noFlickerTableLayoutPanel.TabIndex = 25;
            // 
            // restEndpointLabel
            // 
            this.restEndpointLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.restEndpointLabel.AutoSize = true;
            this.restEndpointLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.restEndpointLabel.Location = new System.Drawing.Point(483, 88);
            this.restEndpointLabel.Margin = new System.Windows.Forms.Padding(0);
            this.restEndpointLabel.Name = "restEndpointLabel";
            this.restEndpointLabel.Size = new System.Drawing.Size(93, 13);
            this.restEndpointLabel.TabIndex = 38;
            this.restEndpointLabel.Text = "REST endpoint";
            this.restEndpointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // restTemplateDescriptionLabel
            // 
            this.restTemplateDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.restTemplateDescriptionLabel.AutoSize = true;
            this.restTemplateDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.restTemplateDescriptionLabel.Location = new System.Drawing.Point(333, 82);
            this.restTemplateDescriptionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.restTemplateDescriptionLabel.Name = "restTemplateDescriptionLabel";
            this.restTemplateDescriptionLabel.Size = new System.Drawing.Size(150, 26);
            this.restTemplateDescriptionLabel.TabIndex = 17;
            this.restTemplateDescriptionLabel.Text = "REST template description";
            this.restTemplateDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // inputDeviceLabel
            // 
            this.inputDeviceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.inputDeviceLabel.AutoSize = true;
            this.inputDeviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputDeviceLabel.Location = new System.Drawing.Point(33, 88);
            this.inputDeviceLabel.Margin = new System.Windows.Forms.Padding(0);
            this.inputDeviceLabel.Name = "inputDeviceLabel";
            this.inputDeviceLabel.Size = new System.Drawing.Size(81, 13);
            this.inputDeviceLabel.TabIndex = 15;
            this.inputDeviceLabel.Text = "Client device";
            this.inputDeviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // windowSecondsTextBox
            // 
            this.windowSecondsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.windowSecondsTextBox.Location = new System.Drawing.Point(337, 28);
            this.windowSecondsTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.windowSecondsTextBox.Name = "windowSecondsTextBox";
            this.noFlickerTableLayoutPanel.SetRowSpan(this.windowSecondsTextBox, 3);
            this.windowSecondsTextBox.Size = new System.Drawing.Size(142, 22);
            this.windowSecondsTextBox.TabIndex = 41;
            this.windowSecondsTextBox.Enter += new System.EventHandler(this.windowSecondsTextBox_Enter);
            this.windowSecondsTextBox.Leave += new System.EventHandler(this.windowSecondsTextBox_Leave);
            // 
            // inputStreamLabel
            // 
            this.inputStreamLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.inputStreamLabel.AutoSize = true;
            this.inputStreamLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.inputStreamLabel.Location = new System.Drawing.Point(183, 88);
            this.inputStreamLabel.Margin = new System.Windows.Forms.Padding(0);
            this.inputStreamLabel.Name = "inputStreamLabel";
            this.inputStreamLabel.Size = new System.Drawing.Size(150, 13);
            this.inputStreamLabel.TabIndex = 16;
            this.inputStreamLabel.Text = "Client stream";
            this.inputStreamLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mappingsTableLayoutPanel
            // 
            this.mappingsTableLayoutPanel.AutoScroll = true;
            this.mappingsTableLayoutPanel.AutoSize = true;
            this.mappingsTableLayoutPanel.ColumnCount = 6;
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.mappingsTableLayoutPanel, 6);
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.mappingsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingsTableLayoutPanel.Location = new System.Drawing.Point(0, 112);
            this.mappingsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mappingsTableLayoutPanel.Name = "mappingsTableLayoutPanel";
            this.mappingsTableLayoutPanel.RowCount = 1;
            this.mappingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mappingsTableLayoutPanel.Size = new System.Drawing.Size(667, 270);
            this.mappingsTableLayoutPanel.TabIndex = 37;
            // 
            // deleteSelectedButton
            // 
            this.deleteSelectedButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteSelectedButton.Enabled = false;
            this.deleteSelectedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteSelectedButton.Location = new System.Drawing.Point(52, 23);
            this.deleteSelectedButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deleteSelectedButton.Name = "deleteSelectedButton";
            this.noFlickerTableLayoutPanel.SetRowSpan(this.deleteSelectedButton, 3);
            this.deleteSelectedButton.Size = new System.Drawing.Size(112, 31);
            this.deleteSelectedButton.TabIndex = 36;
            this.deleteSelectedButton.Text = "Delete Selected";
            this.deleteSelectedButton.UseVisualStyleBackColor = true;
            this.deleteSelectedButton.Click += new System.EventHandler(this.deleteSelectedButton_Click);
            // 
            // numberOfRestEndpointMappingsNumericUpDown
            // 
            this.numberOfRestEndpointMappingsNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.numberOfRestEndpointMappingsNumericUpDown.Location = new System.Drawing.Point(502, 28);
            this.numberOfRestEndpointMappingsNumericUpDown.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numberOfRestEndpointMappingsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfRestEndpointMappingsNumericUpDown.Name = "numberOfRestEndpointMappingsNumericUpDown";
            this.noFlickerTableLayoutPanel.SetRowSpan(this.numberOfRestEndpointMappingsNumericUpDown, 3);
            this.numberOfRestEndpointMappingsNumericUpDown.Size = new System.Drawing.Size(112, 22);
            this.numberOfRestEndpointMappingsNumericUpDown.TabIndex = 34;
            this.numberOfRestEndpointMappingsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfRestEndpointMappingsNumericUpDown.ValueChanged += new System.EventHandler(this.numberOfRestEndpointMappingsNumericUpDown_ValueChanged);
            this.numberOfRestEndpointMappingsNumericUpDown.Enter += new System.EventHandler(this.numberOfRestEndpointMappingsNumericUpDown_Enter);
            this.numberOfRestEndpointMappingsNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numberOfRestEndpointMappingsNumericUpDown_KeyUp);
            // 
            // beforeRadioButton
            // 
            this.beforeRadioButton.AutoSize = true;
            this.beforeRadioButton.Checked = true;
            this.beforeRadioButton.Location = new System.Drawing.Point(187, 4);
            this.beforeRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.beforeRadioButton.Name = "beforeRadioButton";
            this.beforeRadioButton.Size = new System.Drawing.Size(66, 18);
            this.beforeRadioButton.TabIndex = 39;
            this.beforeRadioButton.TabStop = true;
            this.beforeRadioButton.Text = "Before";
            this.beforeRadioButton.UseVisualStyleBackColor = true;
            // 
            // afterRadioButton
            // 
            this.afterRadioButton.AutoSize = true;
            this.afterRadioButton.Location = new System.Drawing.Point(187, 56);
            this.afterRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.afterRadioButton.Name = "afterRadioButton";
            this.afterRadioButton.Size = new System.Drawing.Size(53, 18);
            this.afterRadioButton.TabIndex = 40;
            this.afterRadioButton.Text = "After";
            this.afterRadioButton.UseVisualStyleBackColor = true;
            // 
            // atRadioButton
            // 
            this.atRadioButton.AutoSize = true;
            this.atRadioButton.Location = new System.Drawing.Point(187, 30);
            this.atRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.atRadioButton.Name = "atRadioButton";
            this.atRadioButton.Size = new System.Drawing.Size(38, 18);
            this.atRadioButton.TabIndex = 42;
            this.atRadioButton.Text = "At";
            this.atRadioButton.UseVisualStyleBackColor = true;
            this.atRadioButton.CheckedChanged += new System.EventHandler(this.atRadioButton_CheckedChanged);
            // 
            // AddOrEditSnapshotRestEndpointsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noFlickerTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AddOrEditSnapshotRestEndpointsPage";
            this.Size = new System.Drawing.Size(667, 382);
            this.noFlickerTableLayoutPanel.ResumeLayout(false);
            this.noFlickerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfRestEndpointMappingsNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private System.Windows.Forms.NumericUpDown numberOfRestEndpointMappingsNumericUpDown;
        private System.Windows.Forms.Button deleteSelectedButton;
        private System.Windows.Forms.Label inputDeviceLabel;
        private System.Windows.Forms.Label inputStreamLabel;
        private System.Windows.Forms.Label restTemplateDescriptionLabel;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel mappingsTableLayoutPanel;
        private System.Windows.Forms.Label restEndpointLabel;
        private System.Windows.Forms.RadioButton beforeRadioButton;
        private System.Windows.Forms.RadioButton afterRadioButton;
        private System.Windows.Forms.TextBox windowSecondsTextBox;
        private System.Windows.Forms.RadioButton atRadioButton;
    }
}
