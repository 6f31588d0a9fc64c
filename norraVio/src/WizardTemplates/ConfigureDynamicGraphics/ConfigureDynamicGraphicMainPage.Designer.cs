namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    partial class ConfigureDynamicGraphicMainPage
    {
        #region Control variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The label for the dynamic graphic name.
        /// </summary>
        private System.Windows.Forms.Label streamMappingNameLabel;

        /// <summary>
        /// The text box for the dynamic graphic name.
        /// </summary>
        private System.Windows.Forms.TextBox dynamicGraphicNameTextBox;

        private System.Windows.Forms.TableLayoutPanel configureDynamicGraphicsTableLayoutPanel;

        /// <summary>
        /// The label for the mapped stream.
        /// </summary>
        private System.Windows.Forms.Label mappedStreamLabel;

        /// <summary>
        /// The combo box for the server streams in the device selected.
        /// </summary>
        private System.Windows.Forms.ComboBox serverStreamComboBox;

        /// <summary>
        /// The combo box for the server devices.
        /// </summary>
        private System.Windows.Forms.ComboBox serverDeviceComboBox;

        private System.Windows.Forms.Label mappedDeviceLabel;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.streamMappingNameLabel = new System.Windows.Forms.Label();
            this.dynamicGraphicNameTextBox = new System.Windows.Forms.TextBox();
            this.configureDynamicGraphicsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mappedDeviceLabel = new System.Windows.Forms.Label();
            this.mappedStreamLabel = new System.Windows.Forms.Label();
            this.serverDeviceComboBox = new System.Windows.Forms.ComboBox();
            this.serverStreamComboBox = new System.Windows.Forms.ComboBox();
            this.configureDynamicGraphicsTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // streamMappingNameLabel
            // 
            this.streamMappingNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.streamMappingNameLabel.AutoSize = true;
            this.streamMappingNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.streamMappingNameLabel.Location = new System.Drawing.Point(3, 19);
            this.streamMappingNameLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.streamMappingNameLabel.Name = "streamMappingNameLabel";
            this.streamMappingNameLabel.Size = new System.Drawing.Size(39, 13);
            this.streamMappingNameLabel.TabIndex = 14;
            this.streamMappingNameLabel.Text = "Name";
            this.streamMappingNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dynamicGraphicNameTextBox
            // 
            this.dynamicGraphicNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.configureDynamicGraphicsTableLayoutPanel.SetColumnSpan(this.dynamicGraphicNameTextBox, 2);
            this.dynamicGraphicNameTextBox.Location = new System.Drawing.Point(153, 15);
            this.dynamicGraphicNameTextBox.Name = "dynamicGraphicNameTextBox";
            this.dynamicGraphicNameTextBox.Size = new System.Drawing.Size(344, 20);
            this.dynamicGraphicNameTextBox.TabIndex = 15;
            this.dynamicGraphicNameTextBox.Enter += new System.EventHandler(this.dynamicGraphicNameTextBox_Enter);
            this.dynamicGraphicNameTextBox.Leave += new System.EventHandler(this.dynamicGraphicTextBox_Leave);
            // 
            // configureDynamicGraphicsTableLayoutPanel
            // 
            this.configureDynamicGraphicsTableLayoutPanel.ColumnCount = 3;
            this.configureDynamicGraphicsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.configureDynamicGraphicsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.configureDynamicGraphicsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.configureDynamicGraphicsTableLayoutPanel.Controls.Add(this.dynamicGraphicNameTextBox, 1, 0);
            this.configureDynamicGraphicsTableLayoutPanel.Controls.Add(this.streamMappingNameLabel, 0, 0);
            this.configureDynamicGraphicsTableLayoutPanel.Controls.Add(this.mappedDeviceLabel, 0, 1);
            this.configureDynamicGraphicsTableLayoutPanel.Controls.Add(this.mappedStreamLabel, 0, 2);
            this.configureDynamicGraphicsTableLayoutPanel.Controls.Add(this.serverDeviceComboBox, 1, 1);
            this.configureDynamicGraphicsTableLayoutPanel.Controls.Add(this.serverStreamComboBox, 1, 2);
            this.configureDynamicGraphicsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configureDynamicGraphicsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.configureDynamicGraphicsTableLayoutPanel.Name = "configureDynamicGraphicsTableLayoutPanel";
            this.configureDynamicGraphicsTableLayoutPanel.RowCount = 6;
            this.configureDynamicGraphicsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.configureDynamicGraphicsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.configureDynamicGraphicsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.configureDynamicGraphicsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.configureDynamicGraphicsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.configureDynamicGraphicsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.configureDynamicGraphicsTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.configureDynamicGraphicsTableLayoutPanel.TabIndex = 21;
            // 
            // mappedDeviceLabel
            // 
            this.mappedDeviceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mappedDeviceLabel.AutoSize = true;
            this.mappedDeviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mappedDeviceLabel.Location = new System.Drawing.Point(3, 70);
            this.mappedDeviceLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.mappedDeviceLabel.Name = "mappedDeviceLabel";
            this.mappedDeviceLabel.Size = new System.Drawing.Size(86, 13);
            this.mappedDeviceLabel.TabIndex = 18;
            this.mappedDeviceLabel.Text = "Server device";
            this.mappedDeviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mappedStreamLabel
            // 
            this.mappedStreamLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mappedStreamLabel.AutoSize = true;
            this.mappedStreamLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mappedStreamLabel.Location = new System.Drawing.Point(3, 121);
            this.mappedStreamLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.mappedStreamLabel.Name = "mappedStreamLabel";
            this.mappedStreamLabel.Size = new System.Drawing.Size(85, 13);
            this.mappedStreamLabel.TabIndex = 27;
            this.mappedStreamLabel.Text = "Server stream";
            this.mappedStreamLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // serverDeviceComboBox
            // 
            this.serverDeviceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.configureDynamicGraphicsTableLayoutPanel.SetColumnSpan(this.serverDeviceComboBox, 2);
            this.serverDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serverDeviceComboBox.FormattingEnabled = true;
            this.serverDeviceComboBox.Location = new System.Drawing.Point(153, 66);
            this.serverDeviceComboBox.Name = "mappedDeviceComboBox";
            this.serverDeviceComboBox.Size = new System.Drawing.Size(344, 21);
            this.serverDeviceComboBox.Sorted = true;
            this.serverDeviceComboBox.TabIndex = 18;
            this.serverDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.serverDeviceComboBox_SelectedIndexChanged);
            // 
            // serverStreamComboBox
            // 
            this.serverStreamComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.configureDynamicGraphicsTableLayoutPanel.SetColumnSpan(this.serverStreamComboBox, 2);
            this.serverStreamComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serverStreamComboBox.Enabled = false;
            this.serverStreamComboBox.FormattingEnabled = true;
            this.serverStreamComboBox.Location = new System.Drawing.Point(153, 117);
            this.serverStreamComboBox.Name = "mappedStreamComboBox";
            this.serverStreamComboBox.Size = new System.Drawing.Size(344, 21);
            this.serverStreamComboBox.Sorted = true;
            this.serverStreamComboBox.TabIndex = 19;
            this.serverStreamComboBox.SelectedIndexChanged += new System.EventHandler(this.serverStreamComboBox_SelectedIndexChanged);
            // 
            // ConfigureDynamicGraphicMainPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.configureDynamicGraphicsTableLayoutPanel);
            this.Name = "ConfigureDynamicGraphicMainPage";
            this.Size = new System.Drawing.Size(500, 310);
            this.configureDynamicGraphicsTableLayoutPanel.ResumeLayout(false);
            this.configureDynamicGraphicsTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
