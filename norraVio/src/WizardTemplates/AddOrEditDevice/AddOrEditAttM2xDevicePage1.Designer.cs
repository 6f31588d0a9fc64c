namespace norraVio.WizardTemplates.AddOrEditDevice
{
    partial class AddOrEditAttM2xDevicePage1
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
            this.addServerChannelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mqttRadioButton = new System.Windows.Forms.RadioButton();
            this.httpRadioButton = new System.Windows.Forms.RadioButton();
            this.addServerChannelTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addServerChannelTableLayoutPanel
            // 
            this.addServerChannelTableLayoutPanel.ColumnCount = 2;
            this.addServerChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addServerChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.addServerChannelTableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 1, 0);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.label3, 0, 0);
            this.addServerChannelTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addServerChannelTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addServerChannelTableLayoutPanel.Name = "addServerChannelTableLayoutPanel";
            this.addServerChannelTableLayoutPanel.RowCount = 8;
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.addServerChannelTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addServerChannelTableLayoutPanel.TabIndex = 21;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(3, 12);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Protocol";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.mqttRadioButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.httpRadioButton, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(153, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(344, 32);
            this.tableLayoutPanel1.TabIndex = 29;
            // 
            // mqttRadioButton
            // 
            this.mqttRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.mqttRadioButton.AutoSize = true;
            this.mqttRadioButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.mqttRadioButton.Location = new System.Drawing.Point(175, 7);
            this.mqttRadioButton.Name = "mqttRadioButton";
            this.mqttRadioButton.Size = new System.Drawing.Size(166, 17);
            this.mqttRadioButton.TabIndex = 1;
            this.mqttRadioButton.Text = "MQTT";
            this.mqttRadioButton.UseVisualStyleBackColor = true;
            // 
            // httpRadioButton
            // 
            this.httpRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.httpRadioButton.AutoSize = true;
            this.httpRadioButton.Checked = true;
            this.httpRadioButton.Location = new System.Drawing.Point(3, 7);
            this.httpRadioButton.Name = "httpRadioButton";
            this.httpRadioButton.Size = new System.Drawing.Size(166, 17);
            this.httpRadioButton.TabIndex = 0;
            this.httpRadioButton.TabStop = true;
            this.httpRadioButton.Text = "HTTP";
            this.httpRadioButton.UseVisualStyleBackColor = true;
            // 
            // AddOrEditAttM2xDevicePage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addServerChannelTableLayoutPanel);
            this.Name = "AddOrEditAttM2xDevicePage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.addServerChannelTableLayoutPanel.ResumeLayout(false);
            this.addServerChannelTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel addServerChannelTableLayoutPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton httpRadioButton;
        private System.Windows.Forms.RadioButton mqttRadioButton;
    }
}
