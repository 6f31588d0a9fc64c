namespace norraVio.Forms
{
    partial class UploadErrorLogsForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadErrorLogsForm));
            this.uploadButton = new System.Windows.Forms.Button();
            this.numberOfDaysToDownloadLabel = new System.Windows.Forms.Label();
            this.downloadErrorLogsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.folderLabel = new System.Windows.Forms.Label();
            this.numberOfDaysToDownloadNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.selectFolderButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.downloadErrorLogsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfDaysToDownloadNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // uploadButton
            // 
            this.uploadButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.uploadButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uploadButton.Location = new System.Drawing.Point(181, 142);
            this.uploadButton.Name = "uploadButton";
            this.uploadButton.Size = new System.Drawing.Size(100, 25);
            this.uploadButton.TabIndex = 6;
            this.uploadButton.Text = "Upload";
            this.uploadButton.UseVisualStyleBackColor = true;
            this.uploadButton.Click += new System.EventHandler(this.uploadButton_Click);
            // 
            // numberOfDaysToDownloadLabel
            // 
            this.numberOfDaysToDownloadLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numberOfDaysToDownloadLabel.AutoSize = true;
            this.numberOfDaysToDownloadLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberOfDaysToDownloadLabel.Location = new System.Drawing.Point(3, 18);
            this.numberOfDaysToDownloadLabel.Margin = new System.Windows.Forms.Padding(3);
            this.numberOfDaysToDownloadLabel.Name = "numberOfDaysToDownloadLabel";
            this.numberOfDaysToDownloadLabel.Size = new System.Drawing.Size(114, 26);
            this.numberOfDaysToDownloadLabel.TabIndex = 4;
            this.numberOfDaysToDownloadLabel.Text = "Number of days to upload";
            // 
            // downloadErrorLogsTableLayoutPanel
            // 
            this.downloadErrorLogsTableLayoutPanel.ColumnCount = 2;
            this.downloadErrorLogsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.downloadErrorLogsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.downloadErrorLogsTableLayoutPanel.Controls.Add(this.folderLabel, 1, 1);
            this.downloadErrorLogsTableLayoutPanel.Controls.Add(this.numberOfDaysToDownloadLabel, 0, 0);
            this.downloadErrorLogsTableLayoutPanel.Controls.Add(this.numberOfDaysToDownloadNumericUpDown, 1, 0);
            this.downloadErrorLogsTableLayoutPanel.Controls.Add(this.uploadButton, 1, 2);
            this.downloadErrorLogsTableLayoutPanel.Controls.Add(this.selectFolderButton, 0, 1);
            this.downloadErrorLogsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.downloadErrorLogsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.downloadErrorLogsTableLayoutPanel.Name = "downloadErrorLogsTableLayoutPanel";
            this.downloadErrorLogsTableLayoutPanel.RowCount = 3;
            this.downloadErrorLogsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.downloadErrorLogsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.downloadErrorLogsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.downloadErrorLogsTableLayoutPanel.Size = new System.Drawing.Size(284, 186);
            this.downloadErrorLogsTableLayoutPanel.TabIndex = 7;
            // 
            // folderLabel
            // 
            this.folderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.folderLabel.AutoSize = true;
            this.folderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderLabel.Location = new System.Drawing.Point(145, 86);
            this.folderLabel.Margin = new System.Windows.Forms.Padding(3);
            this.folderLabel.Name = "folderLabel";
            this.folderLabel.Size = new System.Drawing.Size(136, 13);
            this.folderLabel.TabIndex = 35;
            this.folderLabel.Text = "No folder selected yet";
            // 
            // numberOfDaysToDownloadNumericUpDown
            // 
            this.numberOfDaysToDownloadNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numberOfDaysToDownloadNumericUpDown.Location = new System.Drawing.Point(145, 21);
            this.numberOfDaysToDownloadNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numberOfDaysToDownloadNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfDaysToDownloadNumericUpDown.Name = "numberOfDaysToDownloadNumericUpDown";
            this.numberOfDaysToDownloadNumericUpDown.Size = new System.Drawing.Size(136, 20);
            this.numberOfDaysToDownloadNumericUpDown.TabIndex = 33;
            this.numberOfDaysToDownloadNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // selectFolderButton
            // 
            this.selectFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.selectFolderButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectFolderButton.Location = new System.Drawing.Point(3, 80);
            this.selectFolderButton.Name = "selectFolderButton";
            this.selectFolderButton.Size = new System.Drawing.Size(136, 25);
            this.selectFolderButton.TabIndex = 34;
            this.selectFolderButton.Text = "Select folder";
            this.selectFolderButton.UseVisualStyleBackColor = true;
            this.selectFolderButton.Click += new System.EventHandler(this.selectFolderButton_Click);
            // 
            // UploadErrorLogsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 186);
            this.Controls.Add(this.downloadErrorLogsTableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadErrorLogsForm";
            this.Text = "Upload Error Logs";
            this.downloadErrorLogsTableLayoutPanel.ResumeLayout(false);
            this.downloadErrorLogsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfDaysToDownloadNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button uploadButton;
        private System.Windows.Forms.Label numberOfDaysToDownloadLabel;
        private System.Windows.Forms.TableLayoutPanel downloadErrorLogsTableLayoutPanel;
        private System.Windows.Forms.NumericUpDown numberOfDaysToDownloadNumericUpDown;
        private System.Windows.Forms.Label folderLabel;
        private System.Windows.Forms.Button selectFolderButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
