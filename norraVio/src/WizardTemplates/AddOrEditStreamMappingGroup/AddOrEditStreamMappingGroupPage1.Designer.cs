namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    partial class AddOrEditStreamMappingGroupPage1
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
            this.streamMappingNameLabel = new System.Windows.Forms.Label();
            this.streamMappingGroupNameTextBox = new System.Windows.Forms.TextBox();
            this.addStreamMappingLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.clientDeviceLabel = new System.Windows.Forms.Label();
            this.clientDeviceComboBox = new System.Windows.Forms.ComboBox();
            this.clientStreamLabel = new System.Windows.Forms.Label();
            this.scaleNumericValueLabel = new System.Windows.Forms.Label();
            this.clientStreamComboBox = new System.Windows.Forms.ComboBox();
            this.scaleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.scaleConstantTextBox = new System.Windows.Forms.TextBox();
            this.plusLabel = new System.Windows.Forms.Label();
            this.scaleMultiplierTextBox = new System.Windows.Forms.TextBox();
            this.timesLabel = new System.Windows.Forms.Label();
            this.transmissionCriteriaComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.addStreamMappingLayoutPanel.SuspendLayout();
            this.scaleTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // streamMappingNameLabel
            // 
            this.streamMappingNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.streamMappingNameLabel.AutoSize = true;
            this.streamMappingNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.streamMappingNameLabel.Location = new System.Drawing.Point(3, 19);
            this.streamMappingNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.streamMappingNameLabel.Name = "streamMappingNameLabel";
            this.streamMappingNameLabel.Size = new System.Drawing.Size(39, 13);
            this.streamMappingNameLabel.TabIndex = 14;
            this.streamMappingNameLabel.Text = "Name";
            this.streamMappingNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // streamMappingGroupNameTextBox
            // 
            this.streamMappingGroupNameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.streamMappingGroupNameTextBox.Location = new System.Drawing.Point(153, 15);
            this.streamMappingGroupNameTextBox.Name = "streamMappingGroupNameTextBox";
            this.streamMappingGroupNameTextBox.Size = new System.Drawing.Size(344, 20);
            this.streamMappingGroupNameTextBox.TabIndex = 15;
            this.streamMappingGroupNameTextBox.Enter += new System.EventHandler(this.streamMappingNameTextBox_Enter);
            this.streamMappingGroupNameTextBox.Leave += new System.EventHandler(this.streamMappingNameTextBox_Leave);
            // 
            // addStreamMappingLayoutPanel
            // 
            this.addStreamMappingLayoutPanel.ColumnCount = 2;
            this.addStreamMappingLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addStreamMappingLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.addStreamMappingLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.addStreamMappingLayoutPanel.Controls.Add(this.streamMappingGroupNameTextBox, 1, 0);
            this.addStreamMappingLayoutPanel.Controls.Add(this.streamMappingNameLabel, 0, 0);
            this.addStreamMappingLayoutPanel.Controls.Add(this.clientDeviceLabel, 0, 1);
            this.addStreamMappingLayoutPanel.Controls.Add(this.clientDeviceComboBox, 1, 1);
            this.addStreamMappingLayoutPanel.Controls.Add(this.clientStreamLabel, 0, 2);
            this.addStreamMappingLayoutPanel.Controls.Add(this.clientStreamComboBox, 1, 2);
            this.addStreamMappingLayoutPanel.Controls.Add(this.scaleNumericValueLabel, 0, 4);
            this.addStreamMappingLayoutPanel.Controls.Add(this.scaleTableLayoutPanel, 1, 4);
            this.addStreamMappingLayoutPanel.Controls.Add(this.transmissionCriteriaComboBox, 1, 3);
            this.addStreamMappingLayoutPanel.Controls.Add(this.label1, 0, 3);
            this.addStreamMappingLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addStreamMappingLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addStreamMappingLayoutPanel.Name = "addStreamMappingLayoutPanel";
            this.addStreamMappingLayoutPanel.RowCount = 6;
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.addStreamMappingLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addStreamMappingLayoutPanel.TabIndex = 21;
            // 
            // clientDeviceLabel
            // 
            this.clientDeviceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.clientDeviceLabel.AutoSize = true;
            this.clientDeviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientDeviceLabel.Location = new System.Drawing.Point(3, 70);
            this.clientDeviceLabel.Margin = new System.Windows.Forms.Padding(3);
            this.clientDeviceLabel.Name = "clientDeviceLabel";
            this.clientDeviceLabel.Size = new System.Drawing.Size(81, 13);
            this.clientDeviceLabel.TabIndex = 14;
            this.clientDeviceLabel.Text = "Client device";
            this.clientDeviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clientDeviceComboBox
            // 
            this.clientDeviceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.clientDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clientDeviceComboBox.FormattingEnabled = true;
            this.clientDeviceComboBox.Location = new System.Drawing.Point(153, 66);
            this.clientDeviceComboBox.Name = "clientDeviceComboBox";
            this.clientDeviceComboBox.Size = new System.Drawing.Size(344, 21);
            this.clientDeviceComboBox.Sorted = true;
            this.clientDeviceComboBox.TabIndex = 16;
            this.clientDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.clientDeviceComboBox_SelectedIndexChanged);
            // 
            // clientStreamLabel
            // 
            this.clientStreamLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.clientStreamLabel.AutoSize = true;
            this.clientStreamLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientStreamLabel.Location = new System.Drawing.Point(3, 121);
            this.clientStreamLabel.Margin = new System.Windows.Forms.Padding(3);
            this.clientStreamLabel.Name = "clientStreamLabel";
            this.clientStreamLabel.Size = new System.Drawing.Size(80, 13);
            this.clientStreamLabel.TabIndex = 15;
            this.clientStreamLabel.Text = "Client stream";
            this.clientStreamLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scaleNumericValueLabel
            // 
            this.scaleNumericValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.scaleNumericValueLabel.AutoSize = true;
            this.scaleNumericValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scaleNumericValueLabel.Location = new System.Drawing.Point(3, 223);
            this.scaleNumericValueLabel.Margin = new System.Windows.Forms.Padding(3);
            this.scaleNumericValueLabel.Name = "scaleNumericValueLabel";
            this.scaleNumericValueLabel.Size = new System.Drawing.Size(96, 13);
            this.scaleNumericValueLabel.TabIndex = 31;
            this.scaleNumericValueLabel.Text = "Scale (optional)";
            this.scaleNumericValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clientStreamComboBox
            // 
            this.clientStreamComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.clientStreamComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.clientStreamComboBox.Enabled = false;
            this.clientStreamComboBox.FormattingEnabled = true;
            this.clientStreamComboBox.Location = new System.Drawing.Point(153, 117);
            this.clientStreamComboBox.Name = "clientStreamComboBox";
            this.clientStreamComboBox.Size = new System.Drawing.Size(344, 21);
            this.clientStreamComboBox.Sorted = true;
            this.clientStreamComboBox.TabIndex = 17;
            this.clientStreamComboBox.SelectedIndexChanged += new System.EventHandler(this.clientStreamComboBox_SelectedIndexChanged);
            // 
            // scaleTableLayoutPanel
            // 
            this.scaleTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.scaleTableLayoutPanel.ColumnCount = 4;
            this.scaleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.scaleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.scaleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.scaleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.scaleTableLayoutPanel.Controls.Add(this.scaleConstantTextBox, 3, 0);
            this.scaleTableLayoutPanel.Controls.Add(this.plusLabel, 2, 0);
            this.scaleTableLayoutPanel.Controls.Add(this.scaleMultiplierTextBox, 1, 0);
            this.scaleTableLayoutPanel.Controls.Add(this.timesLabel, 0, 0);
            this.scaleTableLayoutPanel.Enabled = false;
            this.scaleTableLayoutPanel.Location = new System.Drawing.Point(153, 213);
            this.scaleTableLayoutPanel.Name = "scaleTableLayoutPanel";
            this.scaleTableLayoutPanel.RowCount = 1;
            this.scaleTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.scaleTableLayoutPanel.Size = new System.Drawing.Size(344, 32);
            this.scaleTableLayoutPanel.TabIndex = 33;
            // 
            // scaleConstantTextBox
            // 
            this.scaleConstantTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.scaleConstantTextBox.Location = new System.Drawing.Point(260, 6);
            this.scaleConstantTextBox.Name = "scaleConstantTextBox";
            this.scaleConstantTextBox.Size = new System.Drawing.Size(81, 20);
            this.scaleConstantTextBox.TabIndex = 20;
            this.scaleConstantTextBox.Enter += new System.EventHandler(this.scaleConstantTextBox_Enter);
            this.scaleConstantTextBox.Leave += new System.EventHandler(this.scaleConstantTextBox_Leave);
            // 
            // plusLabel
            // 
            this.plusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.plusLabel.AutoSize = true;
            this.plusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.plusLabel.Location = new System.Drawing.Point(209, 9);
            this.plusLabel.Name = "plusLabel";
            this.plusLabel.Size = new System.Drawing.Size(45, 13);
            this.plusLabel.TabIndex = 18;
            this.plusLabel.Text = "+";
            this.plusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // scaleMultiplierTextBox
            // 
            this.scaleMultiplierTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.scaleMultiplierTextBox.Location = new System.Drawing.Point(123, 6);
            this.scaleMultiplierTextBox.Name = "scaleMultiplierTextBox";
            this.scaleMultiplierTextBox.Size = new System.Drawing.Size(80, 20);
            this.scaleMultiplierTextBox.TabIndex = 19;
            this.scaleMultiplierTextBox.Enter += new System.EventHandler(this.scaleMultiplierTextBox_Enter);
            this.scaleMultiplierTextBox.Leave += new System.EventHandler(this.scaleMultiplierTextBox_Leave);
            // 
            // timesLabel
            // 
            this.timesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.timesLabel.AutoSize = true;
            this.timesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timesLabel.Location = new System.Drawing.Point(3, 9);
            this.timesLabel.Margin = new System.Windows.Forms.Padding(3);
            this.timesLabel.Name = "timesLabel";
            this.timesLabel.Size = new System.Drawing.Size(114, 13);
            this.timesLabel.TabIndex = 17;
            this.timesLabel.Text = "[client val]  x";
            this.timesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // transmissionCriteriaComboBox
            // 
            this.transmissionCriteriaComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.transmissionCriteriaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.transmissionCriteriaComboBox.Enabled = false;
            this.transmissionCriteriaComboBox.FormattingEnabled = true;
            this.transmissionCriteriaComboBox.Location = new System.Drawing.Point(153, 168);
            this.transmissionCriteriaComboBox.Name = "transmissionCriteriaComboBox";
            this.transmissionCriteriaComboBox.Size = new System.Drawing.Size(344, 21);
            this.transmissionCriteriaComboBox.Sorted = true;
            this.transmissionCriteriaComboBox.TabIndex = 18;
            this.transmissionCriteriaComboBox.SelectedIndexChanged += new System.EventHandler(this.transmissionCriteriaComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 172);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Transmission criteria";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddOrEditStreamMappingGroupPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addStreamMappingLayoutPanel);
            this.Name = "AddOrEditStreamMappingGroupPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.addStreamMappingLayoutPanel.ResumeLayout(false);
            this.addStreamMappingLayoutPanel.PerformLayout();
            this.scaleTableLayoutPanel.ResumeLayout(false);
            this.scaleTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label streamMappingNameLabel;
        private System.Windows.Forms.TextBox streamMappingGroupNameTextBox;
        private System.Windows.Forms.TableLayoutPanel addStreamMappingLayoutPanel;
        private System.Windows.Forms.Label clientStreamLabel;
        private System.Windows.Forms.Label clientDeviceLabel;
        private System.Windows.Forms.ComboBox clientStreamComboBox;
        private System.Windows.Forms.ComboBox clientDeviceComboBox;
        private System.Windows.Forms.Label scaleNumericValueLabel;
        private System.Windows.Forms.TextBox scaleMultiplierTextBox;
        private System.Windows.Forms.Label timesLabel;
        private System.Windows.Forms.Label plusLabel;
        private System.Windows.Forms.TextBox scaleConstantTextBox;
        private System.Windows.Forms.TableLayoutPanel scaleTableLayoutPanel;
        private System.Windows.Forms.ComboBox transmissionCriteriaComboBox;
        private System.Windows.Forms.Label label1;
    }
}
