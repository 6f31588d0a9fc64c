namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    partial class FillDynamicGraphicPage1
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
            this.fillDynamicGraphicTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.fillColorLabelLabel = new System.Windows.Forms.Label();
            this.fillColorPictureBox = new System.Windows.Forms.PictureBox();
            this.fillColorButton = new System.Windows.Forms.Button();
            this.numberOfBreaksTextBox = new System.Windows.Forms.TextBox();
            this.numberOfBreaksLabel = new System.Windows.Forms.Label();
            this.maximumTextBox = new System.Windows.Forms.TextBox();
            this.minimumTextBox = new System.Windows.Forms.TextBox();
            this.maximumLabel = new System.Windows.Forms.Label();
            this.minimumLabel = new System.Windows.Forms.Label();
            this.fontColorDialog = new System.Windows.Forms.ColorDialog();
            this.baseColorDialog = new System.Windows.Forms.ColorDialog();
            this.fillDynamicGraphicTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fillColorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // fillDynamicGraphicTableLayoutPanel
            // 
            this.fillDynamicGraphicTableLayoutPanel.ColumnCount = 3;
            this.fillDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.fillDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.fillDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.fillColorLabelLabel, 0, 3);
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.fillColorPictureBox, 1, 3);
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.fillColorButton, 2, 3);
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.numberOfBreaksTextBox, 1, 2);
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.numberOfBreaksLabel, 0, 2);
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.maximumTextBox, 1, 1);
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.minimumTextBox, 1, 0);
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.maximumLabel, 0, 1);
            this.fillDynamicGraphicTableLayoutPanel.Controls.Add(this.minimumLabel, 0, 0);
            this.fillDynamicGraphicTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fillDynamicGraphicTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.fillDynamicGraphicTableLayoutPanel.Name = "fillDynamicGraphicTableLayoutPanel";
            this.fillDynamicGraphicTableLayoutPanel.RowCount = 6;
            this.fillDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.fillDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.fillDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.fillDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.fillDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.fillDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.fillDynamicGraphicTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.fillDynamicGraphicTableLayoutPanel.TabIndex = 21;
            // 
            // fillColorLabelLabel
            // 
            this.fillColorLabelLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.fillColorLabelLabel.AutoSize = true;
            this.fillColorLabelLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fillColorLabelLabel.Location = new System.Drawing.Point(3, 172);
            this.fillColorLabelLabel.Margin = new System.Windows.Forms.Padding(3);
            this.fillColorLabelLabel.Name = "fillColorLabelLabel";
            this.fillColorLabelLabel.Size = new System.Drawing.Size(55, 13);
            this.fillColorLabelLabel.TabIndex = 22;
            this.fillColorLabelLabel.Text = "Fill color";
            this.fillColorLabelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fillColorPictureBox
            // 
            this.fillColorPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fillColorPictureBox.Location = new System.Drawing.Point(153, 166);
            this.fillColorPictureBox.Name = "fillColorPictureBox";
            this.fillColorPictureBox.Size = new System.Drawing.Size(169, 25);
            this.fillColorPictureBox.TabIndex = 24;
            this.fillColorPictureBox.TabStop = false;
            // 
            // fillColorButton
            // 
            this.fillColorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fillColorButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.fillColorButton.Location = new System.Drawing.Point(328, 166);
            this.fillColorButton.Name = "fillColorButton";
            this.fillColorButton.Size = new System.Drawing.Size(169, 25);
            this.fillColorButton.TabIndex = 33;
            this.fillColorButton.Text = "Select";
            this.fillColorButton.UseVisualStyleBackColor = true;
            this.fillColorButton.Click += new System.EventHandler(this.selectFillColorButton_Click);
            // 
            // numberOfBreaksTextBox
            // 
            this.numberOfBreaksTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fillDynamicGraphicTableLayoutPanel.SetColumnSpan(this.numberOfBreaksTextBox, 2);
            this.numberOfBreaksTextBox.Location = new System.Drawing.Point(153, 117);
            this.numberOfBreaksTextBox.Name = "numberOfBreaksTextBox";
            this.numberOfBreaksTextBox.Size = new System.Drawing.Size(344, 20);
            this.numberOfBreaksTextBox.TabIndex = 32;
            this.numberOfBreaksTextBox.Enter += new System.EventHandler(this.numberOfBreaksTextBox_Enter);
            this.numberOfBreaksTextBox.Leave += new System.EventHandler(this.numberOfBreaksTextBox_Leave);
            // 
            // numberOfBreaksLabel
            // 
            this.numberOfBreaksLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numberOfBreaksLabel.AutoSize = true;
            this.numberOfBreaksLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberOfBreaksLabel.Location = new System.Drawing.Point(3, 121);
            this.numberOfBreaksLabel.Margin = new System.Windows.Forms.Padding(3);
            this.numberOfBreaksLabel.Name = "numberOfBreaksLabel";
            this.numberOfBreaksLabel.Size = new System.Drawing.Size(111, 13);
            this.numberOfBreaksLabel.TabIndex = 27;
            this.numberOfBreaksLabel.Text = "Number of breaks ";
            this.numberOfBreaksLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // maximumTextBox
            // 
            this.maximumTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fillDynamicGraphicTableLayoutPanel.SetColumnSpan(this.maximumTextBox, 2);
            this.maximumTextBox.Location = new System.Drawing.Point(153, 66);
            this.maximumTextBox.Name = "maximumTextBox";
            this.maximumTextBox.Size = new System.Drawing.Size(344, 20);
            this.maximumTextBox.TabIndex = 31;
            this.maximumTextBox.Enter += new System.EventHandler(this.maximumTextBox_Enter);
            this.maximumTextBox.Leave += new System.EventHandler(this.maximumTextBox_Leave);
            // 
            // minimumTextBox
            // 
            this.minimumTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fillDynamicGraphicTableLayoutPanel.SetColumnSpan(this.minimumTextBox, 2);
            this.minimumTextBox.Location = new System.Drawing.Point(153, 15);
            this.minimumTextBox.Name = "minimumTextBox";
            this.minimumTextBox.Size = new System.Drawing.Size(344, 20);
            this.minimumTextBox.TabIndex = 30;
            this.minimumTextBox.Enter += new System.EventHandler(this.minimumTextBox_Enter);
            this.minimumTextBox.Leave += new System.EventHandler(this.minimumTextBox_Leave);
            // 
            // maximumLabel
            // 
            this.maximumLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.maximumLabel.AutoSize = true;
            this.maximumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maximumLabel.Location = new System.Drawing.Point(3, 70);
            this.maximumLabel.Margin = new System.Windows.Forms.Padding(3);
            this.maximumLabel.Name = "maximumLabel";
            this.maximumLabel.Size = new System.Drawing.Size(58, 13);
            this.maximumLabel.TabIndex = 31;
            this.maximumLabel.Text = "Maximum";
            this.maximumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // minimumLabel
            // 
            this.minimumLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.minimumLabel.AutoSize = true;
            this.minimumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minimumLabel.Location = new System.Drawing.Point(3, 19);
            this.minimumLabel.Margin = new System.Windows.Forms.Padding(3);
            this.minimumLabel.Name = "minimumLabel";
            this.minimumLabel.Size = new System.Drawing.Size(55, 13);
            this.minimumLabel.TabIndex = 32;
            this.minimumLabel.Text = "Minimum";
            this.minimumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FillDynamicGraphicPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fillDynamicGraphicTableLayoutPanel);
            this.Name = "FillDynamicGraphicPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.fillDynamicGraphicTableLayoutPanel.ResumeLayout(false);
            this.fillDynamicGraphicTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fillColorPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel fillDynamicGraphicTableLayoutPanel;
        private System.Windows.Forms.ColorDialog fontColorDialog;
        private System.Windows.Forms.Label fillColorLabelLabel;
        private System.Windows.Forms.Label numberOfBreaksLabel;
        private System.Windows.Forms.ColorDialog baseColorDialog;
        private System.Windows.Forms.PictureBox fillColorPictureBox;
        private System.Windows.Forms.Button fillColorButton;
        private System.Windows.Forms.TextBox numberOfBreaksTextBox;
        private System.Windows.Forms.TextBox maximumTextBox;
        private System.Windows.Forms.TextBox minimumTextBox;
        private System.Windows.Forms.Label maximumLabel;
        private System.Windows.Forms.Label minimumLabel;
    }
}
