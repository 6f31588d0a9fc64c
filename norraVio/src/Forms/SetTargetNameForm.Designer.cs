namespace norraVio.Forms
{
	partial class SetTargetNameForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTargetNameForm));
			this.connectToSpecificTargetLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.nameToGiveTargetLabel = new System.Windows.Forms.Label();
			this.setButton = new System.Windows.Forms.Button();
			this.nameToGiveTargetTextBox = new System.Windows.Forms.TextBox();
			this.connectToSpecificTargetLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// connectToSpecificTargetLayoutPanel
			// 
			this.connectToSpecificTargetLayoutPanel.ColumnCount = 2;
			this.connectToSpecificTargetLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.connectToSpecificTargetLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.nameToGiveTargetLabel, 0, 0);
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.setButton, 1, 1);
			this.connectToSpecificTargetLayoutPanel.Controls.Add(this.nameToGiveTargetTextBox, 1, 0);
			this.connectToSpecificTargetLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.connectToSpecificTargetLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.connectToSpecificTargetLayoutPanel.Name = "connectToSpecificTargetLayoutPanel";
			this.connectToSpecificTargetLayoutPanel.RowCount = 2;
			this.connectToSpecificTargetLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.connectToSpecificTargetLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.connectToSpecificTargetLayoutPanel.Size = new System.Drawing.Size(284, 111);
			this.connectToSpecificTargetLayoutPanel.TabIndex = 30;
			// 
			// nameToGiveTargetLabel
			// 
			this.nameToGiveTargetLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.nameToGiveTargetLabel.AutoSize = true;
			this.nameToGiveTargetLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nameToGiveTargetLabel.Location = new System.Drawing.Point(3, 21);
			this.nameToGiveTargetLabel.Margin = new System.Windows.Forms.Padding(3);
			this.nameToGiveTargetLabel.Name = "nameToGiveTargetLabel";
			this.nameToGiveTargetLabel.Size = new System.Drawing.Size(119, 13);
			this.nameToGiveTargetLabel.TabIndex = 14;
			this.nameToGiveTargetLabel.Text = "Name to give target";
			this.nameToGiveTargetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// setButton
			// 
			this.setButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.setButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.setButton.Location = new System.Drawing.Point(181, 70);
			this.setButton.Name = "setButton";
			this.setButton.Size = new System.Drawing.Size(100, 25);
			this.setButton.TabIndex = 24;
			this.setButton.Text = "Set";
			this.setButton.UseVisualStyleBackColor = true;
			this.setButton.Click += new System.EventHandler(this.setButton_Click);
			// 
			// nameToGiveTargetTextBox
			// 
			this.nameToGiveTargetTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.nameToGiveTargetTextBox.Location = new System.Drawing.Point(145, 17);
			this.nameToGiveTargetTextBox.Name = "nameToGiveTargetTextBox";
			this.nameToGiveTargetTextBox.Size = new System.Drawing.Size(136, 20);
			this.nameToGiveTargetTextBox.TabIndex = 27;
			// 
			// SetTargetNameForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 111);
			this.Controls.Add(this.connectToSpecificTargetLayoutPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetTargetNameForm";
			this.Text = "Set Target Name";
			this.connectToSpecificTargetLayoutPanel.ResumeLayout(false);
			this.connectToSpecificTargetLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel connectToSpecificTargetLayoutPanel;
		private System.Windows.Forms.Label nameToGiveTargetLabel;
		private System.Windows.Forms.Button setButton;
		private System.Windows.Forms.TextBox nameToGiveTargetTextBox;
	}
}
