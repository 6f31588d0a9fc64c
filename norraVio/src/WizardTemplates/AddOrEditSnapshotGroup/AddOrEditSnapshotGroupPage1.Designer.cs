namespace norraVio.WizardTemplates.AddOrEditSnapshotGroup
{
	partial class AddOrEditSnapshotGroupPage1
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
        	this.snapshotNameLabel = new System.Windows.Forms.Label();
        	this.snapshotGroupNameTextBox = new System.Windows.Forms.TextBox();
        	this.snapshotTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        	this.chooseClientDeviceLabel = new System.Windows.Forms.Label();
        	this.clientStreamComboBox = new System.Windows.Forms.ComboBox();
        	this.eventCriteriaComboBox = new System.Windows.Forms.ComboBox();
        	this.clientDeviceComboBox = new System.Windows.Forms.ComboBox();
        	this.chooseClientStreamLabel = new System.Windows.Forms.Label();
        	this.eventCriteriaLabel = new System.Windows.Forms.Label();
        	this.snapshotTableLayoutPanel.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// snapshotNameLabel
        	// 
        	this.snapshotNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.snapshotNameLabel.AutoSize = true;
        	this.snapshotNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.snapshotNameLabel.Location = new System.Drawing.Point(3, 19);
        	this.snapshotNameLabel.Margin = new System.Windows.Forms.Padding(3);
        	this.snapshotNameLabel.Name = "snapshotNameLabel";
        	this.snapshotNameLabel.Size = new System.Drawing.Size(39, 13);
        	this.snapshotNameLabel.TabIndex = 14;
        	this.snapshotNameLabel.Text = "Name";
        	this.snapshotNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	// 
        	// snapshotGroupNameTextBox
        	// 
        	this.snapshotGroupNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.snapshotGroupNameTextBox.Location = new System.Drawing.Point(153, 15);
        	this.snapshotGroupNameTextBox.Name = "snapshotGroupNameTextBox";
        	this.snapshotGroupNameTextBox.Size = new System.Drawing.Size(344, 20);
        	this.snapshotGroupNameTextBox.TabIndex = 15;
        	this.snapshotGroupNameTextBox.Enter += new System.EventHandler(this.snapshotGroupNameTextBox_Enter);
        	this.snapshotGroupNameTextBox.Leave += new System.EventHandler(this.snapshotGroupNameTextBox_Leave);
        	// 
        	// snapshotTableLayoutPanel
        	// 
        	this.snapshotTableLayoutPanel.ColumnCount = 2;
        	this.snapshotTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
        	this.snapshotTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
        	this.snapshotTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        	this.snapshotTableLayoutPanel.Controls.Add(this.snapshotGroupNameTextBox, 1, 0);
        	this.snapshotTableLayoutPanel.Controls.Add(this.snapshotNameLabel, 0, 0);
        	this.snapshotTableLayoutPanel.Controls.Add(this.chooseClientDeviceLabel, 0, 1);
        	this.snapshotTableLayoutPanel.Controls.Add(this.clientStreamComboBox, 1, 2);
        	this.snapshotTableLayoutPanel.Controls.Add(this.eventCriteriaComboBox, 1, 3);
        	this.snapshotTableLayoutPanel.Controls.Add(this.clientDeviceComboBox, 1, 1);
        	this.snapshotTableLayoutPanel.Controls.Add(this.chooseClientStreamLabel, 0, 2);
        	this.snapshotTableLayoutPanel.Controls.Add(this.eventCriteriaLabel, 0, 3);
        	this.snapshotTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.snapshotTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        	this.snapshotTableLayoutPanel.Name = "snapshotTableLayoutPanel";
        	this.snapshotTableLayoutPanel.RowCount = 6;
        	this.snapshotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        	this.snapshotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        	this.snapshotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        	this.snapshotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        	this.snapshotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        	this.snapshotTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        	this.snapshotTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
        	this.snapshotTableLayoutPanel.TabIndex = 21;
        	// 
        	// chooseClientDeviceLabel
        	// 
        	this.chooseClientDeviceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.chooseClientDeviceLabel.AutoSize = true;
        	this.chooseClientDeviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.chooseClientDeviceLabel.Location = new System.Drawing.Point(3, 70);
        	this.chooseClientDeviceLabel.Margin = new System.Windows.Forms.Padding(3);
        	this.chooseClientDeviceLabel.Name = "chooseClientDeviceLabel";
        	this.chooseClientDeviceLabel.Size = new System.Drawing.Size(112, 13);
        	this.chooseClientDeviceLabel.TabIndex = 14;
        	this.chooseClientDeviceLabel.Text = "Lead client device";
        	this.chooseClientDeviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	// 
        	// clientStreamComboBox
        	// 
        	this.clientStreamComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.clientStreamComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.clientStreamComboBox.Enabled = false;
        	this.clientStreamComboBox.FormattingEnabled = true;
        	this.clientStreamComboBox.Location = new System.Drawing.Point(153, 117);
        	this.clientStreamComboBox.Name = "clientStreamComboBox";
        	this.clientStreamComboBox.Size = new System.Drawing.Size(344, 21);
        	this.clientStreamComboBox.Sorted = true;
        	this.clientStreamComboBox.TabIndex = 17;
        	this.clientStreamComboBox.SelectedIndexChanged += new System.EventHandler(this.clientStreamComboBox_SelectedIndexChanged);
        	// 
        	// eventCriteriaComboBox
        	// 
        	this.eventCriteriaComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.eventCriteriaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.eventCriteriaComboBox.Enabled = false;
        	this.eventCriteriaComboBox.FormattingEnabled = true;
        	this.eventCriteriaComboBox.Location = new System.Drawing.Point(153, 168);
        	this.eventCriteriaComboBox.Name = "eventCriteriaComboBox";
        	this.eventCriteriaComboBox.Size = new System.Drawing.Size(344, 21);
        	this.eventCriteriaComboBox.Sorted = true;
        	this.eventCriteriaComboBox.TabIndex = 18;
        	this.eventCriteriaComboBox.SelectedIndexChanged += new System.EventHandler(this.eventCriteriaComboBox_SelectedIndexChanged);
        	// 
        	// clientDeviceComboBox
        	// 
        	this.clientDeviceComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        	this.clientDeviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.clientDeviceComboBox.FormattingEnabled = true;
        	this.clientDeviceComboBox.Location = new System.Drawing.Point(153, 66);
        	this.clientDeviceComboBox.Name = "clientDeviceComboBox";
        	this.clientDeviceComboBox.Size = new System.Drawing.Size(344, 21);
        	this.clientDeviceComboBox.Sorted = true;
        	this.clientDeviceComboBox.TabIndex = 16;
        	this.clientDeviceComboBox.SelectedIndexChanged += new System.EventHandler(this.clientDeviceComboBox_SelectedIndexChanged);
        	// 
        	// chooseClientStreamLabel
        	// 
        	this.chooseClientStreamLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.chooseClientStreamLabel.AutoSize = true;
        	this.chooseClientStreamLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.chooseClientStreamLabel.Location = new System.Drawing.Point(3, 121);
        	this.chooseClientStreamLabel.Margin = new System.Windows.Forms.Padding(3);
        	this.chooseClientStreamLabel.Name = "chooseClientStreamLabel";
        	this.chooseClientStreamLabel.Size = new System.Drawing.Size(111, 13);
        	this.chooseClientStreamLabel.TabIndex = 15;
        	this.chooseClientStreamLabel.Text = "Lead client stream";
        	this.chooseClientStreamLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	// 
        	// eventCriteriaLabel
        	// 
        	this.eventCriteriaLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.eventCriteriaLabel.AutoSize = true;
        	this.eventCriteriaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.eventCriteriaLabel.Location = new System.Drawing.Point(3, 172);
        	this.eventCriteriaLabel.Margin = new System.Windows.Forms.Padding(3);
        	this.eventCriteriaLabel.Name = "eventCriteriaLabel";
        	this.eventCriteriaLabel.Size = new System.Drawing.Size(114, 13);
        	this.eventCriteriaLabel.TabIndex = 19;
        	this.eventCriteriaLabel.Text = "Lead event criteria";
        	this.eventCriteriaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        	// 
        	// AddOrEditSnapshotGroupPage1
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Controls.Add(this.snapshotTableLayoutPanel);
        	this.Name = "AddOrEditSnapshotGroupPage1";
        	this.Size = new System.Drawing.Size(500, 310);
        	this.snapshotTableLayoutPanel.ResumeLayout(false);
        	this.snapshotTableLayoutPanel.PerformLayout();
        	this.ResumeLayout(false);
        }
        private System.Windows.Forms.Label snapshotNameLabel;
        private System.Windows.Forms.TextBox snapshotGroupNameTextBox;
        private System.Windows.Forms.TableLayoutPanel snapshotTableLayoutPanel;
        private System.Windows.Forms.Label chooseClientStreamLabel;
        private System.Windows.Forms.Label chooseClientDeviceLabel;
        private System.Windows.Forms.ComboBox clientStreamComboBox;
        private System.Windows.Forms.ComboBox eventCriteriaComboBox;
        private System.Windows.Forms.ComboBox clientDeviceComboBox;
        private System.Windows.Forms.Label eventCriteriaLabel;

		#endregion
	}
}
