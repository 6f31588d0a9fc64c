namespace norraVio.WizardTemplates.AddOrEditDevice
{
    partial class AddOrEditOpcDevicePage1 : rIoTUi.Wizard.WizardPage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.opcDeviceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.opcServerNameTextBox = new System.Windows.Forms.TextBox();
            this.opcServerNameLabel = new System.Windows.Forms.Label();
            this.opcDeviceTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // opcDeviceTableLayoutPanel
            // 
            this.opcDeviceTableLayoutPanel.ColumnCount = 2;
            this.opcDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.opcDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.opcDeviceTableLayoutPanel.Controls.Add(this.opcServerNameTextBox, 1, 0);
            this.opcDeviceTableLayoutPanel.Controls.Add(this.opcServerNameLabel, 0, 0);
            this.opcDeviceTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.opcDeviceTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.opcDeviceTableLayoutPanel.Name = "opcDeviceTableLayoutPanel";
            this.opcDeviceTableLayoutPanel.RowCount = 6;
            this.opcDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.opcDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.opcDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.opcDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.opcDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.opcDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.opcDeviceTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.opcDeviceTableLayoutPanel.TabIndex = 23;
            // 
            // opcServerNameTextBox
            // 
            this.opcServerNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.opcServerNameTextBox.Location = new System.Drawing.Point(153, 15);
            this.opcServerNameTextBox.Name = "opcServerNameTextBox";
            this.opcServerNameTextBox.Size = new System.Drawing.Size(344, 20);
            this.opcServerNameTextBox.TabIndex = 13;
            this.opcServerNameTextBox.Enter += new System.EventHandler(this.opcServerNameTextBox_Enter);
            this.opcServerNameTextBox.Leave += new System.EventHandler(this.opcServerNameTextBox_Leave);
            // 
            // opcServerNameLabel
            // 
            this.opcServerNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.opcServerNameLabel.AutoSize = true;
            this.opcServerNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opcServerNameLabel.Location = new System.Drawing.Point(3, 19);
            this.opcServerNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.opcServerNameLabel.Name = "opcServerNameLabel";
            this.opcServerNameLabel.Size = new System.Drawing.Size(105, 13);
            this.opcServerNameLabel.TabIndex = 39;
            this.opcServerNameLabel.Text = "OPC server name";
            this.opcServerNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddOrEditOpcDevicePage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.opcDeviceTableLayoutPanel);
            this.Name = "AddOrEditOpcDevicePage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.opcDeviceTableLayoutPanel.ResumeLayout(false);
            this.opcDeviceTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel opcDeviceTableLayoutPanel;
        private System.Windows.Forms.TextBox opcServerNameTextBox;
        private System.Windows.Forms.Label opcServerNameLabel;
    }
}
