namespace norraVio.WizardTemplates.ChooseServerDevices
{
    partial class ChooseServerDevicesPage1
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
            this.chooseServerDevicesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.deviceIDLabel = new System.Windows.Forms.Label();
            this.namingConventionLabel = new System.Windows.Forms.Label();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.checkAllCheckBox = new System.Windows.Forms.CheckBox();
            this.chooseServerDevicesTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chooseServerDevicesTableLayoutPanel
            // 
            this.chooseServerDevicesTableLayoutPanel.AutoScroll = true;
            this.chooseServerDevicesTableLayoutPanel.ColumnCount = 5;
            this.chooseServerDevicesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.chooseServerDevicesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.chooseServerDevicesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.chooseServerDevicesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.chooseServerDevicesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.chooseServerDevicesTableLayoutPanel.Controls.Add(this.deviceIDLabel, 2, 0);
            this.chooseServerDevicesTableLayoutPanel.Controls.Add(this.namingConventionLabel, 1, 0);
            this.chooseServerDevicesTableLayoutPanel.Controls.Add(this.searchTextBox, 3, 0);
            this.chooseServerDevicesTableLayoutPanel.Controls.Add(this.checkAllCheckBox, 0, 0);
            this.chooseServerDevicesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chooseServerDevicesTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.chooseServerDevicesTableLayoutPanel.Name = "chooseServerDevicesTableLayoutPanel";
            this.chooseServerDevicesTableLayoutPanel.RowCount = 6;
            this.chooseServerDevicesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseServerDevicesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseServerDevicesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseServerDevicesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseServerDevicesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseServerDevicesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseServerDevicesTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.chooseServerDevicesTableLayoutPanel.TabIndex = 21;
            // 
            // deviceIDLabel
            // 
            this.deviceIDLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.deviceIDLabel.AutoSize = true;
            this.deviceIDLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceIDLabel.Location = new System.Drawing.Point(178, 6);
            this.deviceIDLabel.Margin = new System.Windows.Forms.Padding(3);
            this.deviceIDLabel.Name = "deviceIDLabel";
            this.deviceIDLabel.Size = new System.Drawing.Size(64, 13);
            this.deviceIDLabel.TabIndex = 17;
            this.deviceIDLabel.Text = "Device ID";
            this.deviceIDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // namingConventionLabel
            // 
            this.namingConventionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.namingConventionLabel.AutoSize = true;
            this.namingConventionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.namingConventionLabel.Location = new System.Drawing.Point(28, 6);
            this.namingConventionLabel.Margin = new System.Windows.Forms.Padding(3);
            this.namingConventionLabel.Name = "namingConventionLabel";
            this.namingConventionLabel.Size = new System.Drawing.Size(81, 13);
            this.namingConventionLabel.TabIndex = 15;
            this.namingConventionLabel.Text = "Device name";
            this.namingConventionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTextBox.Location = new System.Drawing.Point(328, 3);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(144, 20);
            this.searchTextBox.TabIndex = 18;
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
            this.searchTextBox.Enter += new System.EventHandler(this.searchTextBox_Enter);
            this.searchTextBox.Leave += new System.EventHandler(this.searchTextBox_Leave);
            // 
            // checkAllCheckBox
            // 
            this.checkAllCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAllCheckBox.AutoSize = true;
            this.checkAllCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkAllCheckBox.Location = new System.Drawing.Point(3, 5);
            this.checkAllCheckBox.Name = "checkAllCheckBox";
            this.checkAllCheckBox.Size = new System.Drawing.Size(19, 14);
            this.checkAllCheckBox.TabIndex = 19;
            this.checkAllCheckBox.UseVisualStyleBackColor = true;
            this.checkAllCheckBox.CheckedChanged += new System.EventHandler(this.checkAllCheckBox_CheckedChanged);
            // 
            // ChooseServerDevicesPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chooseServerDevicesTableLayoutPanel);
            this.Name = "ChooseServerDevicesPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.chooseServerDevicesTableLayoutPanel.ResumeLayout(false);
            this.chooseServerDevicesTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel chooseServerDevicesTableLayoutPanel;
        private System.Windows.Forms.Label namingConventionLabel;
        private System.Windows.Forms.Label deviceIDLabel;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.CheckBox checkAllCheckBox;
    }
}
