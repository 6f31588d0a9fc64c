namespace norraVio.WizardTemplates.CloneAsset
{
    partial class CloneDevicePage1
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
            this.numberOfClonesLabel = new System.Windows.Forms.Label();
            this.namingConventionComboBox = new System.Windows.Forms.ComboBox();
            this.namingConventionLabel = new System.Windows.Forms.Label();
            this.clonesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.noFlickerTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.numberOfClonesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.noFlickerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfClonesNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // numberOfClonesLabel
            // 
            this.numberOfClonesLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numberOfClonesLabel.AutoSize = true;
            this.numberOfClonesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberOfClonesLabel.Location = new System.Drawing.Point(28, 62);
            this.numberOfClonesLabel.Margin = new System.Windows.Forms.Padding(3);
            this.numberOfClonesLabel.Name = "numberOfClonesLabel";
            this.numberOfClonesLabel.Size = new System.Drawing.Size(106, 13);
            this.numberOfClonesLabel.TabIndex = 14;
            this.numberOfClonesLabel.Text = "Number of clones";
            this.numberOfClonesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // namingConventionComboBox
            // 
            this.namingConventionComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.namingConventionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.namingConventionComboBox.FormattingEnabled = true;
            this.namingConventionComboBox.Items.AddRange(new object[] {
            "Index (dev1, dev2, ..., dev[n])",
            "Custom"});
            this.namingConventionComboBox.Location = new System.Drawing.Point(178, 12);
            this.namingConventionComboBox.Name = "namingConventionComboBox";
            this.namingConventionComboBox.Size = new System.Drawing.Size(294, 21);
            this.namingConventionComboBox.TabIndex = 25;
            this.namingConventionComboBox.SelectedIndexChanged += new System.EventHandler(this.namingConventionComboBox_SelectedIndexChanged);
            // 
            // namingConventionLabel
            // 
            this.namingConventionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.namingConventionLabel.AutoSize = true;
            this.namingConventionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.namingConventionLabel.Location = new System.Drawing.Point(28, 16);
            this.namingConventionLabel.Margin = new System.Windows.Forms.Padding(3);
            this.namingConventionLabel.Name = "namingConventionLabel";
            this.namingConventionLabel.Size = new System.Drawing.Size(116, 13);
            this.namingConventionLabel.TabIndex = 14;
            this.namingConventionLabel.Text = "Naming convention";
            this.namingConventionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // clonesTableLayoutPanel
            // 
            this.clonesTableLayoutPanel.AutoScroll = true;
            this.clonesTableLayoutPanel.ColumnCount = 3;
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.clonesTableLayoutPanel, 4);
            this.clonesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.clonesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.clonesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.clonesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clonesTableLayoutPanel.Location = new System.Drawing.Point(0, 123);
            this.clonesTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.clonesTableLayoutPanel.Name = "clonesTableLayoutPanel";
            this.clonesTableLayoutPanel.RowCount = 2;
            this.clonesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.clonesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.clonesTableLayoutPanel.Size = new System.Drawing.Size(500, 187);
            this.clonesTableLayoutPanel.TabIndex = 27;
            // 
            // noFlickerTableLayoutPanel
            // 
            this.noFlickerTableLayoutPanel.ColumnCount = 4;
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.Controls.Add(this.clonesTableLayoutPanel, 0, 3);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfClonesNumericUpDown, 2, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.namingConventionComboBox, 2, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.namingConventionLabel, 1, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfClonesLabel, 1, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.label1, 1, 2);
            this.noFlickerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noFlickerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.noFlickerTableLayoutPanel.Name = "noFlickerTableLayoutPanel";
            this.noFlickerTableLayoutPanel.RowCount = 4;
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.noFlickerTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.noFlickerTableLayoutPanel.TabIndex = 26;
            // 
            // numberOfClonesNumericUpDown
            // 
            this.numberOfClonesNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numberOfClonesNumericUpDown.Location = new System.Drawing.Point(178, 59);
            this.numberOfClonesNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfClonesNumericUpDown.Name = "numberOfClonesNumericUpDown";
            this.numberOfClonesNumericUpDown.Size = new System.Drawing.Size(294, 20);
            this.numberOfClonesNumericUpDown.TabIndex = 27;
            this.numberOfClonesNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfClonesNumericUpDown.ValueChanged += new System.EventHandler(this.numberOfClonesNumericUpDown_ValueChanged);
            this.numberOfClonesNumericUpDown.Enter += new System.EventHandler(this.numberOfClonesNumericUpDown_Enter);
            this.numberOfClonesNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numberOfClonesNumericUpDown_KeyUp);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(28, 101);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 28;
            this.label1.Text = "Clone name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CloneDevicePage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noFlickerTableLayoutPanel);
            this.Name = "CloneDevicePage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.noFlickerTableLayoutPanel.ResumeLayout(false);
            this.noFlickerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfClonesNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Label numberOfClonesLabel;
        private System.Windows.Forms.Label namingConventionLabel;
        private System.Windows.Forms.ComboBox namingConventionComboBox;
        private System.Windows.Forms.TableLayoutPanel clonesTableLayoutPanel;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private System.Windows.Forms.NumericUpDown numberOfClonesNumericUpDown;
        private System.Windows.Forms.Label label1;
    }
}
