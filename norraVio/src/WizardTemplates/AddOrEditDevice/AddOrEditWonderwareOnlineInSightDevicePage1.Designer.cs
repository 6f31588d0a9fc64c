namespace norraVio.WizardTemplates.AddOrEditDevice
{
    partial class AddOrEditWonderwareOnlineInSightDevicePage1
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
            this.clientIdLabel = new System.Windows.Forms.Label();
            this.uaaUriLabel = new System.Windows.Forms.Label();
            this.endpointTextBox = new System.Windows.Forms.TextBox();
            this.bearerTokenTextBox = new System.Windows.Forms.TextBox();
            this.wonderwareDeviceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.wonderwareDeviceTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // clientIdLabel
            // 
            this.clientIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.clientIdLabel.AutoSize = true;
            this.clientIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clientIdLabel.Location = new System.Drawing.Point(3, 70);
            this.clientIdLabel.Margin = new System.Windows.Forms.Padding(3);
            this.clientIdLabel.Name = "clientIdLabel";
            this.clientIdLabel.Size = new System.Drawing.Size(136, 13);
            this.clientIdLabel.TabIndex = 41;
            this.clientIdLabel.Text = "Bearer token (API key)";
            this.clientIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uaaUriLabel
            // 
            this.uaaUriLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uaaUriLabel.AutoSize = true;
            this.uaaUriLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uaaUriLabel.Location = new System.Drawing.Point(3, 19);
            this.uaaUriLabel.Margin = new System.Windows.Forms.Padding(3);
            this.uaaUriLabel.Name = "uaaUriLabel";
            this.uaaUriLabel.Size = new System.Drawing.Size(57, 13);
            this.uaaUriLabel.TabIndex = 39;
            this.uaaUriLabel.Text = "Endpoint";
            this.uaaUriLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // endpointTextBox
            // 
            this.endpointTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.endpointTextBox.Location = new System.Drawing.Point(178, 15);
            this.endpointTextBox.Name = "endpointTextBox";
            this.endpointTextBox.Size = new System.Drawing.Size(319, 20);
            this.endpointTextBox.TabIndex = 13;
            this.endpointTextBox.Enter += new System.EventHandler(this.endpointTextBox_Enter);
            this.endpointTextBox.Leave += new System.EventHandler(this.endpointTextBox_Leave);
            // 
            // bearerTokenTextBox
            // 
            this.bearerTokenTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bearerTokenTextBox.Location = new System.Drawing.Point(178, 66);
            this.bearerTokenTextBox.Name = "bearerTokenTextBox";
            this.bearerTokenTextBox.Size = new System.Drawing.Size(319, 20);
            this.bearerTokenTextBox.TabIndex = 14;
            this.bearerTokenTextBox.Enter += new System.EventHandler(this.bearerTokenTextBox_Enter);
            this.bearerTokenTextBox.Leave += new System.EventHandler(this.bearerTokenTextBox_Leave);
            // 
            // wonderwareDeviceTableLayoutPanel
            // 
            this.wonderwareDeviceTableLayoutPanel.ColumnCount = 2;
            this.wonderwareDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.wonderwareDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.wonderwareDeviceTableLayoutPanel.Controls.Add(this.bearerTokenTextBox, 1, 1);
            this.wonderwareDeviceTableLayoutPanel.Controls.Add(this.endpointTextBox, 1, 0);
            this.wonderwareDeviceTableLayoutPanel.Controls.Add(this.uaaUriLabel, 0, 0);
            this.wonderwareDeviceTableLayoutPanel.Controls.Add(this.clientIdLabel, 0, 1);
            this.wonderwareDeviceTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wonderwareDeviceTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.wonderwareDeviceTableLayoutPanel.Name = "wonderwareDeviceTableLayoutPanel";
            this.wonderwareDeviceTableLayoutPanel.RowCount = 6;
            this.wonderwareDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.wonderwareDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.wonderwareDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.wonderwareDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.wonderwareDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.wonderwareDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.wonderwareDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.wonderwareDeviceTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.wonderwareDeviceTableLayoutPanel.TabIndex = 12;
            // 
            // AddOrEditWonderwareDevicePage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wonderwareDeviceTableLayoutPanel);
            this.Name = "AddOrEditWonderwareDevicePage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.wonderwareDeviceTableLayoutPanel.ResumeLayout(false);
            this.wonderwareDeviceTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label clientIdLabel;
        private System.Windows.Forms.Label uaaUriLabel;
        private System.Windows.Forms.TextBox endpointTextBox;
        private System.Windows.Forms.TextBox bearerTokenTextBox;
        private System.Windows.Forms.TableLayoutPanel wonderwareDeviceTableLayoutPanel;
    }
}
