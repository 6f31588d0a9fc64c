namespace norraVio.Forms
{
	partial class ConnectToSpecificTargetForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectToSpecificTargetForm));
			this.connectToSpecificTargetLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.previousIpAddressTextBox = new System.Windows.Forms.TextBox();
			this.targetIpAddressLabel = new System.Windows.Forms.Label();
			this.connectButton = new System.Windows.Forms.Button();
			this.targetIpAddressTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.connectLocalButton = new System.Windows.Forms.Button();
			this.connectToSpecificTargetLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// connectToSpecificTargetLayoutPanel
			// 
			this.connectToSpecificTargetLayoutPanel.ColumnCount = 2;
			this.connectToSpecificTargetLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.connectToSpecificTargetLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.previousIpAddressTextBox, 1, 0);
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.targetIpAddressLabel, 0, 1);
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.connectButton, 1, 2);
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.targetIpAddressTextBox, 1, 1);
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.label1, 0, 0);
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.connectLocalButton, 0, 2);
			this.connectToSpecificTargetLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.connectToSpecificTargetLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.connectToSpecificTargetLayoutPanel.Name = "connectToSpecificTargetLayoutPanel";
			this.connectToSpecificTargetLayoutPanel.RowCount = 3;
			this.connectToSpecificTargetLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.connectToSpecificTargetLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.connectToSpecificTargetLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.connectToSpecificTargetLayoutPanel.Size = new System.Drawing.Size(375, 157);
			this.connectToSpecificTargetLayoutPanel.TabIndex = 27;
			// 
			// previousIpAddressTextBox
			// 
			this.previousIpAddressTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.previousIpAddressTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.previousIpAddressTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.previousIpAddressTextBox.Location = new System.Drawing.Point(194, 24);
			this.previousIpAddressTextBox.Name = "previousIpAddressTextBox";
			this.previousIpAddressTextBox.ReadOnly = true;
			this.previousIpAddressTextBox.Size = new System.Drawing.Size(174, 13);
			this.previousIpAddressTextBox.TabIndex = 26;
			this.previousIpAddressTextBox.TabStop = false;
			this.previousIpAddressTextBox.Text = "No previous IP address stored";
			// 
			// targetIpAddressLabel
			// 
			this.targetIpAddressLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.targetIpAddressLabel.AutoSize = true;
			this.targetIpAddressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.targetIpAddressLabel.Location = new System.Drawing.Point(3, 86);
			this.targetIpAddressLabel.Margin = new System.Windows.Forms.Padding(3);
			this.targetIpAddressLabel.Name = "targetIpAddressLabel";
			this.targetIpAddressLabel.Size = new System.Drawing.Size(155, 13);
			this.targetIpAddressLabel.TabIndex = 14;
			this.targetIpAddressLabel.Text = "Connect target IP address";
			this.targetIpAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// connectButton
			// 
			this.connectButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.connectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.connectButton.Location = new System.Drawing.Point(272, 128);
			this.connectButton.Name = "connectButton";
			this.connectButton.Size = new System.Drawing.Size(100, 25);
			this.connectButton.TabIndex = 24;
			this.connectButton.Text = "Connect";
			this.connectButton.UseVisualStyleBackColor = true;
			this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
			// 
			// targetIpAddressTextBox
			// 
			this.targetIpAddressTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.targetIpAddressTextBox.Location = new System.Drawing.Point(194, 83);
			this.targetIpAddressTextBox.Name = "targetIpAddressTextBox";
			this.targetIpAddressTextBox.Size = new System.Drawing.Size(174, 20);
			this.targetIpAddressTextBox.TabIndex = 15;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(3, 24);
			this.label1.Margin = new System.Windows.Forms.Padding(3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(157, 13);
			this.label1.TabIndex = 25;
			this.label1.Text = "Previous target IP address";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// connectLocalButton
			// 
			this.connectLocalButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.connectLocalButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.connectLocalButton.Location = new System.Drawing.Point(3, 128);
			this.connectLocalButton.Name = "connectLocalButton";
			this.connectLocalButton.Size = new System.Drawing.Size(150, 25);
			this.connectLocalButton.TabIndex = 27;
			this.connectLocalButton.Text = "Connect to localhost";
			this.connectLocalButton.UseVisualStyleBackColor = true;
			this.connectLocalButton.Click += new System.EventHandler(this.connectLocalButton_Click);
			// 
			// ConnectToSpecificTargetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(375, 157);
			this.Controls.Add(this.connectToSpecificTargetLayoutPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectToSpecificTargetForm";
			this.Text = "Connect To Specific Target";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectToSpecificTargetForm_FormClosing);
			this.Load += new System.EventHandler(this.ConnectToSpecificTargetForm_Load);
			this.connectToSpecificTargetLayoutPanel.ResumeLayout(false);
			this.connectToSpecificTargetLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel connectToSpecificTargetLayoutPanel;
		private System.Windows.Forms.Label targetIpAddressLabel;
		private System.Windows.Forms.Button connectButton;
		private System.Windows.Forms.TextBox targetIpAddressTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox previousIpAddressTextBox;
		private System.Windows.Forms.Button connectLocalButton;
	}
}
