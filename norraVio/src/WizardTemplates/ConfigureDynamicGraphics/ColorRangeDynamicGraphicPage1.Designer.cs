namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    partial class ColorRangeDynamicGraphicPage1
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
            this.noFlickerTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.valueLabel = new System.Windows.Forms.Label();
            this.deleteSelectedButton = new System.Windows.Forms.Button();
            this.numberOfColors = new System.Windows.Forms.NumericUpDown();
            this.colorsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.deleteAllCheckBox = new System.Windows.Forms.CheckBox();
            this.colorLabel = new System.Windows.Forms.Label();
            this.selectColorDialog = new System.Windows.Forms.ColorDialog();
            this.noFlickerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfColors)).BeginInit();
            this.SuspendLayout();
            // 
            // noFlickerTableLayoutPanel
            // 
            this.noFlickerTableLayoutPanel.ColumnCount = 5;
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.Controls.Add(this.valueLabel, 1, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteSelectedButton, 1, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfColors, 2, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.colorsTableLayoutPanel, 0, 2);
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteAllCheckBox, 0, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.colorLabel, 2, 1);
            this.noFlickerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noFlickerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.noFlickerTableLayoutPanel.Name = "noFlickerTableLayoutPanel";
            this.noFlickerTableLayoutPanel.RowCount = 3;
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.noFlickerTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.noFlickerTableLayoutPanel.TabIndex = 25;
            // 
            // valueLabel
            // 
            this.valueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.valueLabel.AutoSize = true;
            this.valueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueLabel.Location = new System.Drawing.Point(28, 55);
            this.valueLabel.Margin = new System.Windows.Forms.Padding(3);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(39, 13);
            this.valueLabel.TabIndex = 16;
            this.valueLabel.Text = "Value";
            this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deleteSelectedButton
            // 
            this.deleteSelectedButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteSelectedButton.Enabled = false;
            this.deleteSelectedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteSelectedButton.Location = new System.Drawing.Point(50, 10);
            this.deleteSelectedButton.Name = "deleteSelectedButton";
            this.deleteSelectedButton.Size = new System.Drawing.Size(100, 25);
            this.deleteSelectedButton.TabIndex = 36;
            this.deleteSelectedButton.Text = "Delete Selected";
            this.deleteSelectedButton.UseVisualStyleBackColor = true;
            this.deleteSelectedButton.Click += new System.EventHandler(this.deleteSelectedButton_Click);
            // 
            // numberOfColors
            // 
            this.numberOfColors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.numberOfColors, 2);
            this.numberOfColors.Location = new System.Drawing.Point(178, 13);
            this.numberOfColors.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfColors.Name = "numberOfColors";
            this.numberOfColors.Size = new System.Drawing.Size(294, 20);
            this.numberOfColors.TabIndex = 34;
            this.numberOfColors.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfColors.ValueChanged += new System.EventHandler(this.numberOfRecipientsNumericUpDown_ValueChanged);
            this.numberOfColors.Enter += new System.EventHandler(this.numberOfColorsNumericUpDown_Enter);
            this.numberOfColors.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numberOfColorsNumericUpDown_KeyUp);
            // 
            // colorsTableLayoutPanel
            // 
            this.colorsTableLayoutPanel.AutoScroll = true;
            this.colorsTableLayoutPanel.AutoSize = true;
            this.colorsTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorsTableLayoutPanel.ColumnCount = 5;
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.colorsTableLayoutPanel, 5);
            this.colorsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.colorsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.colorsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.colorsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.colorsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.colorsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorsTableLayoutPanel.Location = new System.Drawing.Point(0, 77);
            this.colorsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.colorsTableLayoutPanel.Name = "colorsTableLayoutPanel";
            this.colorsTableLayoutPanel.RowCount = 1;
            this.colorsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.colorsTableLayoutPanel.Size = new System.Drawing.Size(500, 233);
            this.colorsTableLayoutPanel.TabIndex = 33;
            // 
            // deleteAllCheckBox
            // 
            this.deleteAllCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteAllCheckBox.AutoSize = true;
            this.deleteAllCheckBox.Location = new System.Drawing.Point(5, 16);
            this.deleteAllCheckBox.Name = "deleteAllCheckBox";
            this.deleteAllCheckBox.Size = new System.Drawing.Size(15, 14);
            this.deleteAllCheckBox.TabIndex = 35;
            this.deleteAllCheckBox.UseVisualStyleBackColor = true;
            this.deleteAllCheckBox.CheckedChanged += new System.EventHandler(this.deleteAllCheckBox_Changed);
            // 
            // colorLabel
            // 
            this.colorLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.colorLabel.AutoSize = true;
            this.colorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colorLabel.Location = new System.Drawing.Point(178, 55);
            this.colorLabel.Margin = new System.Windows.Forms.Padding(3);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(36, 13);
            this.colorLabel.TabIndex = 17;
            this.colorLabel.Text = "Color";
            this.colorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ColorRangeDynamicGraphicPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noFlickerTableLayoutPanel);
            this.Name = "ColorRangeDynamicGraphicPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.noFlickerTableLayoutPanel.ResumeLayout(false);
            this.noFlickerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfColors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private System.Windows.Forms.NumericUpDown numberOfColors;
        private System.Windows.Forms.TableLayoutPanel colorsTableLayoutPanel;
        private System.Windows.Forms.CheckBox deleteAllCheckBox;
        private System.Windows.Forms.Button deleteSelectedButton;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label colorLabel;
        private System.Windows.Forms.ColorDialog selectColorDialog;
    }
}
