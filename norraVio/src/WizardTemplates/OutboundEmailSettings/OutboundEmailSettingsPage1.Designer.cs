namespace norraVio.WizardTemplates.OutboundEmailSettings
{
    partial class OutboundEmailSettingsPage1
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
            this.serverChannelNameLabel = new System.Windows.Forms.Label();
            this.outboundEmailAddressTextBox = new System.Windows.Forms.TextBox();
            this.addServerChannelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.testEmailSendToTextBox = new System.Windows.Forms.TextBox();
            this.secondsAfterFirstEventLabel = new System.Windows.Forms.Label();
            this.maxEventsInQueueLabel = new System.Windows.Forms.Label();
            this.outboundEmailPasswordTextBox = new System.Windows.Forms.TextBox();
            this.smtpHostNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.portNumberTextBox = new System.Windows.Forms.TextBox();
            this.useSslLabel = new System.Windows.Forms.Label();
            this.yesSslRadioButton = new System.Windows.Forms.RadioButton();
            this.noSslRadioButton = new System.Windows.Forms.RadioButton();
            this.sendTestEmailButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.addServerChannelTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // serverChannelNameLabel
            // 
            this.serverChannelNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.serverChannelNameLabel.AutoSize = true;
            this.serverChannelNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serverChannelNameLabel.Location = new System.Drawing.Point(4, 23);
            this.serverChannelNameLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.serverChannelNameLabel.Name = "serverChannelNameLabel";
            this.serverChannelNameLabel.Size = new System.Drawing.Size(143, 13);
            this.serverChannelNameLabel.TabIndex = 14;
            this.serverChannelNameLabel.Text = "Outbound email address";
            this.serverChannelNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // outboundEmailAddressTextBox
            // 
            this.outboundEmailAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addServerChannelTableLayoutPanel.SetColumnSpan(this.outboundEmailAddressTextBox, 2);
            this.outboundEmailAddressTextBox.Location = new System.Drawing.Point(204, 18);
            this.outboundEmailAddressTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.outboundEmailAddressTextBox.Name = "outboundEmailAddressTextBox";
            this.outboundEmailAddressTextBox.Size = new System.Drawing.Size(459, 22);
            this.outboundEmailAddressTextBox.TabIndex = 15;
            this.outboundEmailAddressTextBox.Enter += new System.EventHandler(this.outboundEmailAddressTextBox_Enter);
            this.outboundEmailAddressTextBox.Leave += new System.EventHandler(this.outboundEmailAddressTextBox_Leave);
            // 
            // addServerChannelTableLayoutPanel
            // 
            this.addServerChannelTableLayoutPanel.ColumnCount = 3;
            this.addServerChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addServerChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.addServerChannelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.addServerChannelTableLayoutPanel.Controls.Add(this.testEmailSendToTextBox, 1, 5);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.serverChannelNameLabel, 0, 0);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.secondsAfterFirstEventLabel, 0, 1);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.outboundEmailAddressTextBox, 1, 0);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.maxEventsInQueueLabel, 0, 2);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.outboundEmailPasswordTextBox, 1, 1);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.smtpHostNameTextBox, 1, 2);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.label1, 0, 3);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.portNumberTextBox, 1, 3);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.useSslLabel, 0, 4);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.yesSslRadioButton, 1, 4);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.noSslRadioButton, 2, 4);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.sendTestEmailButton, 2, 5);
            this.addServerChannelTableLayoutPanel.Controls.Add(this.label2, 0, 5);
            this.addServerChannelTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addServerChannelTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addServerChannelTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.addServerChannelTableLayoutPanel.Name = "addServerChannelTableLayoutPanel";
            this.addServerChannelTableLayoutPanel.RowCount = 7;
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.addServerChannelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.addServerChannelTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.addServerChannelTableLayoutPanel.TabIndex = 21;
            // 
            // testEmailSendToTextBox
            // 
            this.testEmailSendToTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.testEmailSendToTextBox.Location = new System.Drawing.Point(204, 313);
            this.testEmailSendToTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.testEmailSendToTextBox.Name = "testEmailSendToTextBox";
            this.testEmailSendToTextBox.Size = new System.Drawing.Size(225, 22);
            this.testEmailSendToTextBox.TabIndex = 25;
            this.testEmailSendToTextBox.Enter += new System.EventHandler(this.testEmailSendToTextBox_Enter);
            this.testEmailSendToTextBox.Leave += new System.EventHandler(this.testEmailSendToTextBox_Leave);
            // 
            // secondsAfterFirstEventLabel
            // 
            this.secondsAfterFirstEventLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.secondsAfterFirstEventLabel.AutoSize = true;
            this.secondsAfterFirstEventLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.secondsAfterFirstEventLabel.Location = new System.Drawing.Point(4, 82);
            this.secondsAfterFirstEventLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.secondsAfterFirstEventLabel.Name = "secondsAfterFirstEventLabel";
            this.secondsAfterFirstEventLabel.Size = new System.Drawing.Size(152, 13);
            this.secondsAfterFirstEventLabel.TabIndex = 14;
            this.secondsAfterFirstEventLabel.Text = "Outbound email password";
            this.secondsAfterFirstEventLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // maxEventsInQueueLabel
            // 
            this.maxEventsInQueueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.maxEventsInQueueLabel.AutoSize = true;
            this.maxEventsInQueueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxEventsInQueueLabel.Location = new System.Drawing.Point(4, 141);
            this.maxEventsInQueueLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.maxEventsInQueueLabel.Name = "maxEventsInQueueLabel";
            this.maxEventsInQueueLabel.Size = new System.Drawing.Size(103, 13);
            this.maxEventsInQueueLabel.TabIndex = 17;
            this.maxEventsInQueueLabel.Text = "SMTP host name";
            this.maxEventsInQueueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // outboundEmailPasswordTextBox
            // 
            this.outboundEmailPasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addServerChannelTableLayoutPanel.SetColumnSpan(this.outboundEmailPasswordTextBox, 2);
            this.outboundEmailPasswordTextBox.Location = new System.Drawing.Point(204, 77);
            this.outboundEmailPasswordTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.outboundEmailPasswordTextBox.Name = "outboundEmailPasswordTextBox";
            this.outboundEmailPasswordTextBox.Size = new System.Drawing.Size(459, 22);
            this.outboundEmailPasswordTextBox.TabIndex = 18;
            this.outboundEmailPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // smtpHostNameTextBox
            // 
            this.smtpHostNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addServerChannelTableLayoutPanel.SetColumnSpan(this.smtpHostNameTextBox, 2);
            this.smtpHostNameTextBox.Location = new System.Drawing.Point(204, 136);
            this.smtpHostNameTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.smtpHostNameTextBox.Name = "smtpHostNameTextBox";
            this.smtpHostNameTextBox.Size = new System.Drawing.Size(459, 22);
            this.smtpHostNameTextBox.TabIndex = 19;
            this.smtpHostNameTextBox.Enter += new System.EventHandler(this.smtpHostNameTextBox_Enter);
            this.smtpHostNameTextBox.Leave += new System.EventHandler(this.smtpHostNameTextBox_Leave);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 200);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Port number";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // portNumberTextBox
            // 
            this.portNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addServerChannelTableLayoutPanel.SetColumnSpan(this.portNumberTextBox, 2);
            this.portNumberTextBox.Location = new System.Drawing.Point(204, 195);
            this.portNumberTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.portNumberTextBox.Name = "portNumberTextBox";
            this.portNumberTextBox.Size = new System.Drawing.Size(459, 22);
            this.portNumberTextBox.TabIndex = 21;
            this.portNumberTextBox.Enter += new System.EventHandler(this.portNumberTextBox_Enter);
            this.portNumberTextBox.Leave += new System.EventHandler(this.portNumberTextBox_Leave);
            // 
            // useSslLabel
            // 
            this.useSslLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.useSslLabel.AutoSize = true;
            this.useSslLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useSslLabel.Location = new System.Drawing.Point(4, 259);
            this.useSslLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.useSslLabel.Name = "useSslLabel";
            this.useSslLabel.Size = new System.Drawing.Size(56, 13);
            this.useSslLabel.TabIndex = 22;
            this.useSslLabel.Text = "Use SSL";
            this.useSslLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // yesSslRadioButton
            // 
            this.yesSslRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.yesSslRadioButton.AutoSize = true;
            this.yesSslRadioButton.Checked = true;
            this.yesSslRadioButton.Location = new System.Drawing.Point(204, 255);
            this.yesSslRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.yesSslRadioButton.Name = "yesSslRadioButton";
            this.yesSslRadioButton.Size = new System.Drawing.Size(225, 20);
            this.yesSslRadioButton.TabIndex = 23;
            this.yesSslRadioButton.TabStop = true;
            this.yesSslRadioButton.Text = "Yes";
            this.yesSslRadioButton.UseVisualStyleBackColor = true;
            // 
            // noSslRadioButton
            // 
            this.noSslRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.noSslRadioButton.AutoSize = true;
            this.noSslRadioButton.Location = new System.Drawing.Point(437, 255);
            this.noSslRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.noSslRadioButton.Name = "noSslRadioButton";
            this.noSslRadioButton.Size = new System.Drawing.Size(226, 20);
            this.noSslRadioButton.TabIndex = 24;
            this.noSslRadioButton.TabStop = true;
            this.noSslRadioButton.Text = "No";
            this.noSslRadioButton.UseVisualStyleBackColor = true;
            // 
            // sendTestEmailButton
            // 
            this.sendTestEmailButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.sendTestEmailButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sendTestEmailButton.Location = new System.Drawing.Point(437, 309);
            this.sendTestEmailButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.sendTestEmailButton.Name = "sendTestEmailButton";
            this.sendTestEmailButton.Size = new System.Drawing.Size(181, 31);
            this.sendTestEmailButton.TabIndex = 26;
            this.sendTestEmailButton.Text = "Send test email";
            this.sendTestEmailButton.UseVisualStyleBackColor = true;
            this.sendTestEmailButton.Click += new System.EventHandler(this.sendTestEmailButton_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 318);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Test email send to address";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OutboundEmailSettingsPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addServerChannelTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "OutboundEmailSettingsPage1";
            this.Size = new System.Drawing.Size(667, 382);
            this.addServerChannelTableLayoutPanel.ResumeLayout(false);
            this.addServerChannelTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label serverChannelNameLabel;
        private System.Windows.Forms.TextBox outboundEmailAddressTextBox;
        private System.Windows.Forms.TableLayoutPanel addServerChannelTableLayoutPanel;
        private System.Windows.Forms.Label secondsAfterFirstEventLabel;
        private System.Windows.Forms.Label maxEventsInQueueLabel;
        private System.Windows.Forms.TextBox outboundEmailPasswordTextBox;
        private System.Windows.Forms.TextBox smtpHostNameTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox portNumberTextBox;
        private System.Windows.Forms.Label useSslLabel;
        private System.Windows.Forms.RadioButton yesSslRadioButton;
        private System.Windows.Forms.RadioButton noSslRadioButton;
        private System.Windows.Forms.Button sendTestEmailButton;
        private System.Windows.Forms.TextBox testEmailSendToTextBox;
        private System.Windows.Forms.Label label2;
    }
}
