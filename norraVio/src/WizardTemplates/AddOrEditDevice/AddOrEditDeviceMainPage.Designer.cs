namespace norraVio.WizardTemplates.AddOrEditDevice
{
    partial class AddOrEditDeviceMainPage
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.addDeviceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.deviceDescriptionTextBox = new System.Windows.Forms.TextBox();
            this.deviceDescriptionLabel = new System.Windows.Forms.Label();
            this.deviceNameTextBox = new System.Windows.Forms.TextBox();
            this.deviceNameLabel = new System.Windows.Forms.Label();
            this.createAttDeviceBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.addDeviceTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addDeviceTableLayoutPanel
            // 
            this.addDeviceTableLayoutPanel.ColumnCount = 2;
            this.addDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.addDeviceTableLayoutPanel.Controls.Add(this.deviceDescriptionTextBox, 1, 1);
            this.addDeviceTableLayoutPanel.Controls.Add(this.deviceDescriptionLabel, 0, 1);
            this.addDeviceTableLayoutPanel.Controls.Add(this.deviceNameTextBox, 1, 0);
            this.addDeviceTableLayoutPanel.Controls.Add(this.deviceNameLabel, 0, 0);
            this.addDeviceTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addDeviceTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addDeviceTableLayoutPanel.Name = "addDeviceTableLayoutPanel";
            this.addDeviceTableLayoutPanel.RowCount = 6;
            this.addDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addDeviceTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addDeviceTableLayoutPanel.TabIndex = 22;
            // 
            // deviceDescriptionTextBox
            // 
            this.deviceDescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceDescriptionTextBox.Location = new System.Drawing.Point(153, 66);
            this.deviceDescriptionTextBox.Name = "deviceDescriptionTextBox";
            this.deviceDescriptionTextBox.Size = new System.Drawing.Size(344, 20);
            this.deviceDescriptionTextBox.TabIndex = 33;
            this.deviceDescriptionTextBox.Enter += new System.EventHandler(this.deviceDescriptionTextBox_Enter);
            this.deviceDescriptionTextBox.Leave += new System.EventHandler(this.deviceDescriptionTextBox_Leave);
            // 
            // deviceDescriptionLabel
            // 
            this.deviceDescriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.deviceDescriptionLabel.AutoSize = true;
            this.deviceDescriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceDescriptionLabel.Location = new System.Drawing.Point(3, 70);
            this.deviceDescriptionLabel.Margin = new System.Windows.Forms.Padding(3);
            this.deviceDescriptionLabel.Name = "deviceDescriptionLabel";
            this.deviceDescriptionLabel.Size = new System.Drawing.Size(128, 13);
            this.deviceDescriptionLabel.TabIndex = 32;
            this.deviceDescriptionLabel.Text = "Description (optional)";
            this.deviceDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceNameTextBox.Location = new System.Drawing.Point(153, 15);
            this.deviceNameTextBox.Name = "deviceNameTextBox";
            this.deviceNameTextBox.Size = new System.Drawing.Size(344, 20);
            this.deviceNameTextBox.TabIndex = 15;
            this.deviceNameTextBox.Enter += new System.EventHandler(this.deviceNameTextBox_Enter);
            this.deviceNameTextBox.Leave += new System.EventHandler(this.deviceNameTextBox_Leave);
            // 
            // deviceNameLabel
            // 
            this.deviceNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.deviceNameLabel.AutoSize = true;
            this.deviceNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceNameLabel.Location = new System.Drawing.Point(3, 19);
            this.deviceNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.deviceNameLabel.Name = "deviceNameLabel";
            this.deviceNameLabel.Size = new System.Drawing.Size(39, 13);
            this.deviceNameLabel.TabIndex = 14;
            this.deviceNameLabel.Text = "Name";
            this.deviceNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddOrEditDeviceMainPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.addDeviceTableLayoutPanel);
            this.Name = "AddOrEditDevicePage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.addDeviceTableLayoutPanel.ResumeLayout(false);
            this.addDeviceTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel addDeviceTableLayoutPanel;
        private System.Windows.Forms.TextBox deviceDescriptionTextBox;
        private System.Windows.Forms.Label deviceDescriptionLabel;
        private System.Windows.Forms.TextBox deviceNameTextBox;
        private System.Windows.Forms.Label deviceNameLabel;
        private System.ComponentModel.BackgroundWorker createAttDeviceBackgroundWorker;
    }
}
