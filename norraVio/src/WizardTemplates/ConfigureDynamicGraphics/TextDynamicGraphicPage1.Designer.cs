namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    partial class TextDynamicGraphicPage1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent ()
        {
            this.textDynamicGraphicTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.fontColorLabel = new System.Windows.Forms.Label();
            this.fontColorPictureBox = new System.Windows.Forms.PictureBox();
            this.fontColorButton = new System.Windows.Forms.Button();
            this.fontSizeLabel = new System.Windows.Forms.Label();
            this.fontSizeTextBox = new System.Windows.Forms.TextBox();
            this.fontColorDialog = new System.Windows.Forms.ColorDialog();
            this.baseColorDialog = new System.Windows.Forms.ColorDialog();
            this.textDynamicGraphicTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontColorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // textDynamicGraphicTableLayoutPanel
            // 
            this.textDynamicGraphicTableLayoutPanel.ColumnCount = 3;
            this.textDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.textDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.textDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.textDynamicGraphicTableLayoutPanel.Controls.Add(this.fontColorLabel, 0, 1);
            this.textDynamicGraphicTableLayoutPanel.Controls.Add(this.fontColorPictureBox, 1, 1);
            this.textDynamicGraphicTableLayoutPanel.Controls.Add(this.fontColorButton, 2, 1);
            this.textDynamicGraphicTableLayoutPanel.Controls.Add(this.fontSizeLabel, 0, 0);
            this.textDynamicGraphicTableLayoutPanel.Controls.Add(this.fontSizeTextBox, 1, 0);
            this.textDynamicGraphicTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textDynamicGraphicTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.textDynamicGraphicTableLayoutPanel.Name = "textDynamicGraphicTableLayoutPanel";
            this.textDynamicGraphicTableLayoutPanel.RowCount = 6;
            this.textDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.textDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.textDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.textDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.textDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.textDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.textDynamicGraphicTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.textDynamicGraphicTableLayoutPanel.TabIndex = 21;
            // 
            // fontColorLabel
            // 
            this.fontColorLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.fontColorLabel.AutoSize = true;
            this.fontColorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontColorLabel.Location = new System.Drawing.Point(3, 70);
            this.fontColorLabel.Margin = new System.Windows.Forms.Padding(3);
            this.fontColorLabel.Name = "fontColorLabel";
            this.fontColorLabel.Size = new System.Drawing.Size(64, 13);
            this.fontColorLabel.TabIndex = 22;
            this.fontColorLabel.Text = "Font color";
            this.fontColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fontColorPictureBox
            // 
            this.fontColorPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fontColorPictureBox.Location = new System.Drawing.Point(153, 64);
            this.fontColorPictureBox.Name = "fontColorPictureBox";
            this.fontColorPictureBox.Size = new System.Drawing.Size(169, 25);
            this.fontColorPictureBox.TabIndex = 24;
            this.fontColorPictureBox.TabStop = false;
            // 
            // fontColorButton
            // 
            this.fontColorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fontColorButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.fontColorButton.Location = new System.Drawing.Point(328, 64);
            this.fontColorButton.Name = "fontColorButton";
            this.fontColorButton.Size = new System.Drawing.Size(169, 25);
            this.fontColorButton.TabIndex = 23;
            this.fontColorButton.Text = "Select";
            this.fontColorButton.UseVisualStyleBackColor = true;
            // 
            // fontSizeLabel
            // 
            this.fontSizeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.fontSizeLabel.AutoSize = true;
            this.fontSizeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontSizeLabel.Location = new System.Drawing.Point(3, 19);
            this.fontSizeLabel.Margin = new System.Windows.Forms.Padding(3);
            this.fontSizeLabel.Name = "fontSizeLabel";
            this.fontSizeLabel.Size = new System.Drawing.Size(58, 13);
            this.fontSizeLabel.TabIndex = 27;
            this.fontSizeLabel.Text = "Font size";
            this.fontSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fontSizeTextBox
            // 
            this.fontSizeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textDynamicGraphicTableLayoutPanel.SetColumnSpan(this.fontSizeTextBox, 2);
            this.fontSizeTextBox.Location = new System.Drawing.Point(153, 15);
            this.fontSizeTextBox.Name = "fontSizeTextBox";
            this.fontSizeTextBox.Size = new System.Drawing.Size(344, 20);
            this.fontSizeTextBox.TabIndex = 28;
            // 
            // TextDynamicGraphicPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textDynamicGraphicTableLayoutPanel);
            this.Name = "TextDynamicGraphicPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.textDynamicGraphicTableLayoutPanel.ResumeLayout(false);
            this.textDynamicGraphicTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontColorPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel textDynamicGraphicTableLayoutPanel;
        private System.Windows.Forms.ColorDialog fontColorDialog;
        private System.Windows.Forms.Label fontColorLabel;
        private System.Windows.Forms.Label fontSizeLabel;
        private System.Windows.Forms.ColorDialog baseColorDialog;
        private System.Windows.Forms.PictureBox fontColorPictureBox;
        private System.Windows.Forms.Button fontColorButton;
        private System.Windows.Forms.TextBox fontSizeTextBox;
    }
}
