namespace norraVio.WizardTemplates.AddOrEditDevice
{
    partial class AddOrEditOpcDevicePage2 : rIoTUi.Wizard.WizardPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.numberOfStreamsLabel = new System.Windows.Forms.Label();
            this.createStreamTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.noFlickerTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.deleteAllCheckBox = new System.Windows.Forms.CheckBox();
            this.deleteSelectedButton = new System.Windows.Forms.Button();
            this.numberOfOpcStreamsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.noFlickerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfOpcStreamsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // numberOfStreamsLabel
            // 
            this.numberOfStreamsLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numberOfStreamsLabel.AutoSize = true;
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.numberOfStreamsLabel, 2);
            this.numberOfStreamsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numberOfStreamsLabel.Location = new System.Drawing.Point(28, 55);
            this.numberOfStreamsLabel.Margin = new System.Windows.Forms.Padding(3);
            this.numberOfStreamsLabel.Name = "numberOfStreamsLabel";
            this.numberOfStreamsLabel.Size = new System.Drawing.Size(108, 13);
            this.numberOfStreamsLabel.TabIndex = 15;
            this.numberOfStreamsLabel.Text = "Stream definitions";
            this.numberOfStreamsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // createStreamTableLayoutPanel
            // 
            this.createStreamTableLayoutPanel.AutoScroll = true;
            this.createStreamTableLayoutPanel.AutoSize = true;
            this.createStreamTableLayoutPanel.ColumnCount = 3;
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.createStreamTableLayoutPanel, 4);
            this.createStreamTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.createStreamTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.createStreamTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.createStreamTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.createStreamTableLayoutPanel.Location = new System.Drawing.Point(0, 77);
            this.createStreamTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.createStreamTableLayoutPanel.Name = "createStreamTableLayoutPanel";
            this.createStreamTableLayoutPanel.RowCount = 1;
            this.createStreamTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.createStreamTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 233F));
            this.createStreamTableLayoutPanel.Size = new System.Drawing.Size(500, 233);
            this.createStreamTableLayoutPanel.TabIndex = 32;
            // 
            // noFlickerTableLayoutPanel
            // 
            this.noFlickerTableLayoutPanel.ColumnCount = 4;
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteAllCheckBox, 0, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteSelectedButton, 1, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfOpcStreamsNumericUpDown, 2, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfStreamsLabel, 1, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.createStreamTableLayoutPanel, 0, 2);
            this.noFlickerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noFlickerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.noFlickerTableLayoutPanel.Name = "noFlickerTableLayoutPanel";
            this.noFlickerTableLayoutPanel.RowCount = 3;
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.noFlickerTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.noFlickerTableLayoutPanel.TabIndex = 39;
            // 
            // deleteAllCheckBox
            // 
            this.deleteAllCheckBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteAllCheckBox.AutoSize = true;
            this.deleteAllCheckBox.Location = new System.Drawing.Point(5, 16);
            this.deleteAllCheckBox.Name = "deleteAllCheckBox";
            this.deleteAllCheckBox.Size = new System.Drawing.Size(15, 14);
            this.deleteAllCheckBox.TabIndex = 39;
            this.deleteAllCheckBox.UseVisualStyleBackColor = true;
            this.deleteAllCheckBox.CheckedChanged += new System.EventHandler(this.deleteAllCheckBox_Changed);
            // 
            // deleteSelectedButton
            // 
            this.deleteSelectedButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteSelectedButton.Enabled = false;
            this.deleteSelectedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteSelectedButton.Location = new System.Drawing.Point(50, 10);
            this.deleteSelectedButton.Name = "deleteSelectedButton";
            this.deleteSelectedButton.Size = new System.Drawing.Size(100, 25);
            this.deleteSelectedButton.TabIndex = 38;
            this.deleteSelectedButton.Text = "Delete Selected";
            this.deleteSelectedButton.UseVisualStyleBackColor = true;
            this.deleteSelectedButton.Click += new System.EventHandler(this.deleteSelectedButton_Click);
            // 
            // numberOfOpcStreamsNumericUpDown
            // 
            this.numberOfOpcStreamsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numberOfOpcStreamsNumericUpDown.Location = new System.Drawing.Point(178, 13);
            this.numberOfOpcStreamsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfOpcStreamsNumericUpDown.Name = "numberOfOpcStreamsNumericUpDown";
            this.numberOfOpcStreamsNumericUpDown.Size = new System.Drawing.Size(294, 20);
            this.numberOfOpcStreamsNumericUpDown.TabIndex = 37;
            this.numberOfOpcStreamsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfOpcStreamsNumericUpDown.ValueChanged += new System.EventHandler(this.numberOfOpcStreamsNumericUpDown_ValueChanged);
            this.numberOfOpcStreamsNumericUpDown.Enter += new System.EventHandler(this.numberOfOpcStreamsNumericUpDown_Enter);
            this.numberOfOpcStreamsNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numberOfOpcStreamsNumericUpDown_KeyUp);
            // 
            // AddOrEditOpcDevicePage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.noFlickerTableLayoutPanel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AddOrEditOpcDevicePage2";
            this.Size = new System.Drawing.Size(500, 310);
            this.noFlickerTableLayoutPanel.ResumeLayout(false);
            this.noFlickerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfOpcStreamsNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label numberOfStreamsLabel;
        private System.Windows.Forms.TableLayoutPanel createStreamTableLayoutPanel;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private System.Windows.Forms.NumericUpDown numberOfOpcStreamsNumericUpDown;
        private System.Windows.Forms.Button deleteSelectedButton;
        private System.Windows.Forms.CheckBox deleteAllCheckBox;
    }
}
