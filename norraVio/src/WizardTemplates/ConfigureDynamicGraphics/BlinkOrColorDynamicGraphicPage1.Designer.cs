namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    partial class BlinkOrColorDynamicGraphicPage1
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
            this.blinkOrColorDynamicGraphicTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.triggerValueLabel = new System.Windows.Forms.Label();
            this.triggerValueTextBox = new System.Windows.Forms.TextBox();
            this.triggerColorLabel = new System.Windows.Forms.Label();
            this.triggerColorPictureBox = new System.Windows.Forms.PictureBox();
            this.selectTriggerColorButton = new System.Windows.Forms.Button();
            this.baseColorLabel = new System.Windows.Forms.Label();
            this.baseColorPictureBox = new System.Windows.Forms.PictureBox();
            this.selectBaseColorButton = new System.Windows.Forms.Button();
            this.triggerColorDialog = new System.Windows.Forms.ColorDialog();
            this.baseColorDialog = new System.Windows.Forms.ColorDialog();
            this.blinkOrColorDynamicGraphicTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.triggerColorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseColorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // blinkOrColorDynamicGraphicTableLayoutPanel
            // 
            this.blinkOrColorDynamicGraphicTableLayoutPanel.ColumnCount = 3;
            this.blinkOrColorDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Controls.Add(this.triggerValueLabel, 0, 2);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Controls.Add(this.triggerValueTextBox, 1, 2);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Controls.Add(this.triggerColorLabel, 0, 1);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Controls.Add(this.triggerColorPictureBox, 1, 1);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Controls.Add(this.selectTriggerColorButton, 2, 1);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Controls.Add(this.baseColorLabel, 0, 0);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Controls.Add(this.baseColorPictureBox, 1, 0);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Controls.Add(this.selectBaseColorButton, 2, 0);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Name = "blinkOrColorDynamicGraphicTableLayoutPanel";
            this.blinkOrColorDynamicGraphicTableLayoutPanel.RowCount = 6;
            this.blinkOrColorDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.TabIndex = 21;
            // 
            // triggerValueLabel
            // 
            this.triggerValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.triggerValueLabel.AutoSize = true;
            this.triggerValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.triggerValueLabel.Location = new System.Drawing.Point(3, 121);
            this.triggerValueLabel.Margin = new System.Windows.Forms.Padding(3);
            this.triggerValueLabel.Name = "triggerValueLabel";
            this.triggerValueLabel.Size = new System.Drawing.Size(82, 13);
            this.triggerValueLabel.TabIndex = 25;
            this.triggerValueLabel.Text = "Trigger value";
            this.triggerValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // triggerValueTextBox
            // 
            this.triggerValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.blinkOrColorDynamicGraphicTableLayoutPanel.SetColumnSpan(this.triggerValueTextBox, 2);
            this.triggerValueTextBox.Location = new System.Drawing.Point(153, 117);
            this.triggerValueTextBox.Name = "triggerValueTextBox";
            this.triggerValueTextBox.Size = new System.Drawing.Size(344, 20);
            this.triggerValueTextBox.TabIndex = 26;
            this.triggerValueTextBox.Enter += new System.EventHandler(this.triggerValueTextBox_Enter);
            this.triggerValueTextBox.Leave += new System.EventHandler(this.triggerValueTextBox_Leave);
            // 
            // triggerColorLabel
            // 
            this.triggerColorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.triggerColorLabel.AutoSize = true;
            this.triggerColorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.triggerColorLabel.Location = new System.Drawing.Point(3, 70);
            this.triggerColorLabel.Margin = new System.Windows.Forms.Padding(3);
            this.triggerColorLabel.Name = "triggerColorLabel";
            this.triggerColorLabel.Size = new System.Drawing.Size(79, 13);
            this.triggerColorLabel.TabIndex = 22;
            this.triggerColorLabel.Text = "Trigger color";
            this.triggerColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // triggerColorPictureBox
            // 
            this.triggerColorPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.triggerColorPictureBox.Location = new System.Drawing.Point(153, 64);
            this.triggerColorPictureBox.Name = "triggerColorPictureBox";
            this.triggerColorPictureBox.Size = new System.Drawing.Size(169, 25);
            this.triggerColorPictureBox.TabIndex = 24;
            this.triggerColorPictureBox.TabStop = false;
            // 
            // selectTriggerColorButton
            // 
            this.selectTriggerColorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.selectTriggerColorButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.selectTriggerColorButton.Location = new System.Drawing.Point(328, 64);
            this.selectTriggerColorButton.Name = "selectTriggerColorButton";
            this.selectTriggerColorButton.Size = new System.Drawing.Size(169, 25);
            this.selectTriggerColorButton.TabIndex = 23;
            this.selectTriggerColorButton.Text = "Select";
            this.selectTriggerColorButton.UseVisualStyleBackColor = true;
            this.selectTriggerColorButton.Click += new System.EventHandler(this.selectTriggerColorButton_Click);
            // 
            // baseColorLabel
            // 
            this.baseColorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.baseColorLabel.AutoSize = true;
            this.baseColorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baseColorLabel.Location = new System.Drawing.Point(3, 19);
            this.baseColorLabel.Margin = new System.Windows.Forms.Padding(3);
            this.baseColorLabel.Name = "baseColorLabel";
            this.baseColorLabel.Size = new System.Drawing.Size(67, 13);
            this.baseColorLabel.TabIndex = 27;
            this.baseColorLabel.Text = "Base color";
            this.baseColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // baseColorPictureBox
            // 
            this.baseColorPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.baseColorPictureBox.Location = new System.Drawing.Point(153, 13);
            this.baseColorPictureBox.Name = "baseColorPictureBox";
            this.baseColorPictureBox.Size = new System.Drawing.Size(169, 25);
            this.baseColorPictureBox.TabIndex = 28;
            this.baseColorPictureBox.TabStop = false;
            // 
            // selectBaseColorButton
            // 
            this.selectBaseColorButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.selectBaseColorButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.selectBaseColorButton.Location = new System.Drawing.Point(328, 13);
            this.selectBaseColorButton.Name = "selectBaseColorButton";
            this.selectBaseColorButton.Size = new System.Drawing.Size(169, 25);
            this.selectBaseColorButton.TabIndex = 22;
            this.selectBaseColorButton.Text = "Select";
            this.selectBaseColorButton.UseVisualStyleBackColor = true;
            this.selectBaseColorButton.Click += new System.EventHandler(this.selectBaseColorButton_Click);
            // 
            // BlinkOrColorDynamicGraphicPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.blinkOrColorDynamicGraphicTableLayoutPanel);
            this.Name = "BlinkOrColorDynamicGraphicPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.ResumeLayout(false);
            this.blinkOrColorDynamicGraphicTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.triggerColorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseColorPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel blinkOrColorDynamicGraphicTableLayoutPanel;
        private System.Windows.Forms.ColorDialog triggerColorDialog;
        private System.Windows.Forms.Label triggerColorLabel;
        private System.Windows.Forms.Button selectTriggerColorButton;
        private System.Windows.Forms.PictureBox triggerColorPictureBox;
        private System.Windows.Forms.Label triggerValueLabel;
        private System.Windows.Forms.TextBox triggerValueTextBox;
        private System.Windows.Forms.Label baseColorLabel;
        private System.Windows.Forms.PictureBox baseColorPictureBox;
        private System.Windows.Forms.Button selectBaseColorButton;
        private System.Windows.Forms.ColorDialog baseColorDialog;
    }
}
