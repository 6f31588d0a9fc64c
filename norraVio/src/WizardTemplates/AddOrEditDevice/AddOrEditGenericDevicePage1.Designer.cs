namespace norraVio.WizardTemplates.AddOrEditDevice
{
    partial class AddOrEditGenericDevicePage1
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
            this.genericDeviceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.selectConfigFileButton = new System.Windows.Forms.Button();
            this.configFilePathLabel = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.genericDeviceTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // genericDeviceTableLayoutPanel
            // 
            this.genericDeviceTableLayoutPanel.ColumnCount = 2;
            this.genericDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.genericDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.genericDeviceTableLayoutPanel.Controls.Add(this.selectConfigFileButton, 0, 0);
            this.genericDeviceTableLayoutPanel.Controls.Add(this.configFilePathLabel, 1, 0);
            this.genericDeviceTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.genericDeviceTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.genericDeviceTableLayoutPanel.Name = "genericDeviceTableLayoutPanel";
            this.genericDeviceTableLayoutPanel.RowCount = 6;
            this.genericDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.genericDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.genericDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.genericDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.genericDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.genericDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.genericDeviceTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.genericDeviceTableLayoutPanel.TabIndex = 23;
            // 
            // selectConfigFileButton
            // 
            this.selectConfigFileButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.selectConfigFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectConfigFileButton.Location = new System.Drawing.Point(3, 13);
            this.selectConfigFileButton.Name = "selectConfigFileButton";
            this.selectConfigFileButton.Size = new System.Drawing.Size(136, 25);
            this.selectConfigFileButton.TabIndex = 17;
            this.selectConfigFileButton.Text = "Select config file";
            this.selectConfigFileButton.UseVisualStyleBackColor = true;
            this.selectConfigFileButton.Click += new System.EventHandler(this.selectConfigFileButton_Click);
            // 
            // configFilePathLabel
            // 
            this.configFilePathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.configFilePathLabel.AutoSize = true;
            this.configFilePathLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configFilePathLabel.Location = new System.Drawing.Point(153, 19);
            this.configFilePathLabel.Margin = new System.Windows.Forms.Padding(3);
            this.configFilePathLabel.Name = "configFilePathLabel";
            this.configFilePathLabel.Size = new System.Drawing.Size(344, 13);
            this.configFilePathLabel.TabIndex = 46;
            this.configFilePathLabel.Text = "No config file selected yet";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // AddOrEditGenericDevicePage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.genericDeviceTableLayoutPanel);
            this.Name = "AddOrEditGenericDevicePage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.genericDeviceTableLayoutPanel.ResumeLayout(false);
            this.genericDeviceTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel genericDeviceTableLayoutPanel;
        private System.Windows.Forms.Button selectConfigFileButton;
        private System.Windows.Forms.Label configFilePathLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
