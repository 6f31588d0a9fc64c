namespace norraVio.WizardTemplates.AddOrEditRestEndpoint
{
    partial class AddOrEditRestEndpointPage1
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
            this.endpointNameName = new System.Windows.Forms.Label();
            this.endpointNameTextBox = new System.Windows.Forms.TextBox();
            this.addRestTamplateTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.timeFormatLabel = new System.Windows.Forms.Label();
            this.endpointUrlLabel = new System.Windows.Forms.Label();
            this.chooseClientStreamLabel = new System.Windows.Forms.Label();
            this.endpointUrlTextBox = new System.Windows.Forms.TextBox();
            this.endpointApiKeyTextBox = new System.Windows.Forms.TextBox();
            this.localTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.utcTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.addRestTamplateTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // endpointNameName
            // 
            this.endpointNameName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.endpointNameName.AutoSize = true;
            this.endpointNameName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.endpointNameName.Location = new System.Drawing.Point(3, 19);
            this.endpointNameName.Margin = new System.Windows.Forms.Padding(3);
            this.endpointNameName.Name = "endpointNameName";
            this.endpointNameName.Size = new System.Drawing.Size(39, 13);
            this.endpointNameName.TabIndex = 14;
            this.endpointNameName.Text = "Name";
            this.endpointNameName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // endpointNameTextBox
            // 
            this.endpointNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addRestTamplateTableLayoutPanel.SetColumnSpan(this.endpointNameTextBox, 2);
            this.endpointNameTextBox.Location = new System.Drawing.Point(153, 15);
            this.endpointNameTextBox.Name = "endpointNameTextBox";
            this.endpointNameTextBox.Size = new System.Drawing.Size(344, 20);
            this.endpointNameTextBox.TabIndex = 15;
            this.endpointNameTextBox.Enter += new System.EventHandler(this.endpointNameTextBox_Enter);
            this.endpointNameTextBox.Leave += new System.EventHandler(this.endpointNameTextBox_Leave);
            // 
            // addRestTamplateTableLayoutPanel
            // 
            this.addRestTamplateTableLayoutPanel.AutoSize = true;
            this.addRestTamplateTableLayoutPanel.ColumnCount = 3;
            this.addRestTamplateTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addRestTamplateTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.addRestTamplateTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.timeFormatLabel, 0, 3);
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.endpointNameTextBox, 1, 0);
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.endpointNameName, 0, 0);
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.endpointUrlLabel, 0, 1);
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.chooseClientStreamLabel, 0, 2);
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.endpointUrlTextBox, 1, 1);
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.endpointApiKeyTextBox, 1, 2);
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.localTimeRadioButton, 1, 3);
            this.addRestTamplateTableLayoutPanel.Controls.Add(this.utcTimeRadioButton, 2, 3);
            this.addRestTamplateTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addRestTamplateTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addRestTamplateTableLayoutPanel.Name = "addRestTamplateTableLayoutPanel";
            this.addRestTamplateTableLayoutPanel.RowCount = 6;
            this.addRestTamplateTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addRestTamplateTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addRestTamplateTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addRestTamplateTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addRestTamplateTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addRestTamplateTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addRestTamplateTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addRestTamplateTableLayoutPanel.TabIndex = 21;
            // 
            // timeFormatLabel
            // 
            this.timeFormatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.timeFormatLabel.AutoSize = true;
            this.timeFormatLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeFormatLabel.Location = new System.Drawing.Point(3, 172);
            this.timeFormatLabel.Margin = new System.Windows.Forms.Padding(3);
            this.timeFormatLabel.Name = "timeFormatLabel";
            this.timeFormatLabel.Size = new System.Drawing.Size(73, 13);
            this.timeFormatLabel.TabIndex = 21;
            this.timeFormatLabel.Text = "Time format";
            this.timeFormatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // endpointUrlLabel
            // 
            this.endpointUrlLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.endpointUrlLabel.AutoSize = true;
            this.endpointUrlLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.endpointUrlLabel.Location = new System.Drawing.Point(3, 70);
            this.endpointUrlLabel.Margin = new System.Windows.Forms.Padding(3);
            this.endpointUrlLabel.Name = "endpointUrlLabel";
            this.endpointUrlLabel.Size = new System.Drawing.Size(86, 13);
            this.endpointUrlLabel.TabIndex = 14;
            this.endpointUrlLabel.Text = "Endpoint URL";
            this.endpointUrlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chooseClientStreamLabel
            // 
            this.chooseClientStreamLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.chooseClientStreamLabel.AutoSize = true;
            this.chooseClientStreamLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseClientStreamLabel.Location = new System.Drawing.Point(3, 121);
            this.chooseClientStreamLabel.Margin = new System.Windows.Forms.Padding(3);
            this.chooseClientStreamLabel.Name = "chooseClientStreamLabel";
            this.chooseClientStreamLabel.Size = new System.Drawing.Size(108, 13);
            this.chooseClientStreamLabel.TabIndex = 15;
            this.chooseClientStreamLabel.Text = "API key (optional)";
            this.chooseClientStreamLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // endpointUrlTextBox
            // 
            this.endpointUrlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addRestTamplateTableLayoutPanel.SetColumnSpan(this.endpointUrlTextBox, 2);
            this.endpointUrlTextBox.Location = new System.Drawing.Point(153, 66);
            this.endpointUrlTextBox.Name = "endpointUrlTextBox";
            this.endpointUrlTextBox.Size = new System.Drawing.Size(344, 20);
            this.endpointUrlTextBox.TabIndex = 17;
            this.endpointUrlTextBox.Enter += new System.EventHandler(this.endpointUrlTextBox_Enter);
            this.endpointUrlTextBox.Leave += new System.EventHandler(this.endpointUrlTextBox_Leave);
            // 
            // endpointApiKeyTextBox
            // 
            this.endpointApiKeyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addRestTamplateTableLayoutPanel.SetColumnSpan(this.endpointApiKeyTextBox, 2);
            this.endpointApiKeyTextBox.Location = new System.Drawing.Point(153, 117);
            this.endpointApiKeyTextBox.Name = "endpointApiKeyTextBox";
            this.endpointApiKeyTextBox.Size = new System.Drawing.Size(344, 20);
            this.endpointApiKeyTextBox.TabIndex = 18;
            this.endpointApiKeyTextBox.Enter += new System.EventHandler(this.endpointApiKeyTextBox_Enter);
            this.endpointApiKeyTextBox.Leave += new System.EventHandler(this.endpointApiKeyTextBox_Leave);
            // 
            // localTimeRadioButton
            // 
            this.localTimeRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.localTimeRadioButton.AutoSize = true;
            this.localTimeRadioButton.Checked = true;
            this.localTimeRadioButton.Location = new System.Drawing.Point(153, 170);
            this.localTimeRadioButton.Name = "localTimeRadioButton";
            this.localTimeRadioButton.Size = new System.Drawing.Size(169, 17);
            this.localTimeRadioButton.TabIndex = 19;
            this.localTimeRadioButton.TabStop = true;
            this.localTimeRadioButton.Text = "Local time";
            this.localTimeRadioButton.UseVisualStyleBackColor = true;
            // 
            // utcTimeRadioButton
            // 
            this.utcTimeRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.utcTimeRadioButton.AutoSize = true;
            this.utcTimeRadioButton.Location = new System.Drawing.Point(328, 170);
            this.utcTimeRadioButton.Name = "utcTimeRadioButton";
            this.utcTimeRadioButton.Size = new System.Drawing.Size(169, 17);
            this.utcTimeRadioButton.TabIndex = 20;
            this.utcTimeRadioButton.Text = "UTC time";
            this.utcTimeRadioButton.UseVisualStyleBackColor = true;
            // 
            // AddOrEditRestEndpointPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addRestTamplateTableLayoutPanel);
            this.Name = "AddOrEditRestEndpointPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.addRestTamplateTableLayoutPanel.ResumeLayout(false);
            this.addRestTamplateTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label endpointNameName;
        private System.Windows.Forms.TextBox endpointNameTextBox;
        private System.Windows.Forms.TableLayoutPanel addRestTamplateTableLayoutPanel;
        private System.Windows.Forms.Label chooseClientStreamLabel;
        private System.Windows.Forms.Label endpointUrlLabel;
        private System.Windows.Forms.TextBox endpointUrlTextBox;
        private System.Windows.Forms.TextBox endpointApiKeyTextBox;
        private System.Windows.Forms.Label timeFormatLabel;
        private System.Windows.Forms.RadioButton localTimeRadioButton;
        private System.Windows.Forms.RadioButton utcTimeRadioButton;
    }
}
