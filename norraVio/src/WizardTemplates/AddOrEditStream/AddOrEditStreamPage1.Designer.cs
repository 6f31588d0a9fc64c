namespace norraVio.WizardTemplates.AddOrEditStream
{   public partial class AddOrEditStreamPage1 {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel addStreamLayoutPanel;
        private System.Windows.Forms.TextBox streamNameTextBox;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.TextBox unitTextBox;
        private System.Windows.Forms.Label streamDisplayNameLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox streamTypeComboBox;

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
            this.addStreamLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.streamDisplayNameLabel = new System.Windows.Forms.Label();
            this.streamNameTextBox = new System.Windows.Forms.TextBox();
            this.unitLabel = new System.Windows.Forms.Label();
            this.unitTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.streamTypeComboBox = new System.Windows.Forms.ComboBox();
            this.addStreamLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addStreamLayoutPanel
            // 
            this.addStreamLayoutPanel.ColumnCount = 3;
            this.addStreamLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addStreamLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.addStreamLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.addStreamLayoutPanel.Controls.Add(this.streamDisplayNameLabel, 0, 0);
            this.addStreamLayoutPanel.Controls.Add(this.streamNameTextBox, 1, 0);
            this.addStreamLayoutPanel.Controls.Add(this.unitLabel, 0, 2);
            this.addStreamLayoutPanel.Controls.Add(this.unitTextBox, 1, 2);
            this.addStreamLayoutPanel.Controls.Add(this.label1, 0, 1);
            this.addStreamLayoutPanel.Controls.Add(this.streamTypeComboBox, 1, 1);
            this.addStreamLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addStreamLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addStreamLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.addStreamLayoutPanel.Name = "addStreamLayoutPanel";
            this.addStreamLayoutPanel.RowCount = 6;
            this.addStreamLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.addStreamLayoutPanel.TabIndex = 21;
            // 
            // streamDisplayNameLabel
            // 
            this.streamDisplayNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.streamDisplayNameLabel.AutoSize = true;
            this.streamDisplayNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.streamDisplayNameLabel.Location = new System.Drawing.Point(4, 25);
            this.streamDisplayNameLabel.Margin = new System.Windows.Forms.Padding(4);
            this.streamDisplayNameLabel.Name = "streamDisplayNameLabel";
            this.streamDisplayNameLabel.Size = new System.Drawing.Size(39, 13);
            this.streamDisplayNameLabel.TabIndex = 27;
            this.streamDisplayNameLabel.Text = "Name";
            this.streamDisplayNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // streamNameTextBox
            // 
            this.streamNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addStreamLayoutPanel.SetColumnSpan(this.streamNameTextBox, 2);
            this.streamNameTextBox.Location = new System.Drawing.Point(204, 20);
            this.streamNameTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.streamNameTextBox.Name = "streamNameTextBox";
            this.streamNameTextBox.Size = new System.Drawing.Size(459, 22);
            this.streamNameTextBox.TabIndex = 19;
            this.streamNameTextBox.Enter += new System.EventHandler(this.streamDisplayNameTextbox_Enter);
            this.streamNameTextBox.Leave += new System.EventHandler(this.streamDisplayNameTextbox_Leave);
            // 
            // unitLabel
            // 
            this.unitLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.unitLabel.AutoSize = true;
            this.unitLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.unitLabel.Location = new System.Drawing.Point(4, 151);
            this.unitLabel.Margin = new System.Windows.Forms.Padding(4);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(87, 13);
            this.unitLabel.TabIndex = 18;
            this.unitLabel.Text = "Unit (optional)";
            this.unitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // unitTextBox
            // 
            this.unitTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addStreamLayoutPanel.SetColumnSpan(this.unitTextBox, 2);
            this.unitTextBox.Location = new System.Drawing.Point(204, 146);
            this.unitTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.unitTextBox.Name = "unitTextBox";
            this.unitTextBox.Size = new System.Drawing.Size(459, 22);
            this.unitTextBox.TabIndex = 27;
            this.unitTextBox.Enter += new System.EventHandler(this.unitTextbox_Enter);
            this.unitTextBox.Leave += new System.EventHandler(this.unitTextbox_Leave);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 88);
            this.label1.Margin = new System.Windows.Forms.Padding(4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // streamTypeComboBox
            // 
            this.streamTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addStreamLayoutPanel.SetColumnSpan(this.streamTypeComboBox, 2);
            this.streamTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.streamTypeComboBox.FormattingEnabled = true;
            this.streamTypeComboBox.Location = new System.Drawing.Point(204, 82);
            this.streamTypeComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.streamTypeComboBox.Name = "streamTypeComboBox";
            this.streamTypeComboBox.Size = new System.Drawing.Size(459, 24);
            this.streamTypeComboBox.Sorted = true;
            this.streamTypeComboBox.TabIndex = 26;
            this.streamTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.streamTypeComboBox_SelectedIndexChanged);
            // 
            // AddOrEditStreamPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addStreamLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AddOrEditStreamPage1";
            this.Size = new System.Drawing.Size(667, 382);
            this.addStreamLayoutPanel.ResumeLayout(false);
            this.addStreamLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#endregion
