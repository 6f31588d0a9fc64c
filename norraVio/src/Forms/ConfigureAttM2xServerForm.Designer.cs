namespace norraVio.Forms
{
	partial class ConfigureAttM2xServerForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureAttM2xServerForm));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.apiKeyTextBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.applyApiKeyButton = new System.Windows.Forms.Button();
			this.clientInitStatusLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tableLayoutPanel1.Controls.Add(this.apiKeyTextBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.applyApiKeyButton, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.clientInitStatusLabel, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(484, 161);
			this.tableLayoutPanel1.TabIndex = 32;
			// 
			// apiKeyTextBox
			// 
			this.apiKeyTextBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.apiKeyTextBox.Location = new System.Drawing.Point(148, 30);
			this.apiKeyTextBox.Name = "apiKeyTextBox";
			this.apiKeyTextBox.Size = new System.Drawing.Size(333, 20);
			this.apiKeyTextBox.TabIndex = 27;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(3, 33);
			this.label3.Margin = new System.Windows.Forms.Padding(3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(93, 13);
			this.label3.TabIndex = 26;
			this.label3.Text = "Master API key";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// applyApiKeyButton
			// 
			this.applyApiKeyButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.applyApiKeyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.applyApiKeyButton.Location = new System.Drawing.Point(331, 124);
			this.applyApiKeyButton.Name = "applyApiKeyButton";
			this.applyApiKeyButton.Size = new System.Drawing.Size(150, 25);
			this.applyApiKeyButton.TabIndex = 24;
			this.applyApiKeyButton.Text = "Apply API key";
			this.applyApiKeyButton.UseVisualStyleBackColor = true;
			this.applyApiKeyButton.Click += new System.EventHandler(this.applyApiKeyButton_Click);
			// 
			// clientInitStatusLabel
			// 
			this.clientInitStatusLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.clientInitStatusLabel.AutoSize = true;
			this.clientInitStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.clientInitStatusLabel.ForeColor = System.Drawing.Color.Red;
			this.clientInitStatusLabel.Location = new System.Drawing.Point(332, 89);
			this.clientInitStatusLabel.Margin = new System.Windows.Forms.Padding(3);
			this.clientInitStatusLabel.Name = "clientInitStatusLabel";
			this.clientInitStatusLabel.Size = new System.Drawing.Size(149, 13);
			this.clientInitStatusLabel.TabIndex = 5;
			this.clientInitStatusLabel.Text = "Server connection status";
			// 
			// ConfigureAttM2xServerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 161);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigureAttM2xServerForm";
			this.Text = "ATT M2X Server Configuration";
			this.Load += new System.EventHandler(this.ConfigureAttM2xServerForm_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TextBox apiKeyTextBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button applyApiKeyButton;
		private System.Windows.Forms.Label clientInitStatusLabel;
	}
}
