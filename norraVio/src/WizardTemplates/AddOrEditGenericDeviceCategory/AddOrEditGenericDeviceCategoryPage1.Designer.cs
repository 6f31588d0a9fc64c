namespace norraVio.WizardTemplates.AddOrEditGenericDeviceCategory
{
    partial class AddOrEditGenericDeviceCategoryPage1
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
            this.runtimeLibNamespaceLabel = new System.Windows.Forms.Label();
            this.deviceCategoryNameLabel = new System.Windows.Forms.Label();
            this.genericDeviceCategoryNameTextBox = new System.Windows.Forms.TextBox();
            this.genericCategoryTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.auxLibsAdded = new System.Windows.Forms.ListBox();
            this.selectRuntimeLibButton = new System.Windows.Forms.Button();
            this.runtimeLibSelectedLabel = new System.Windows.Forms.Label();
            this.runtimeLibNamespaceTextBox = new System.Windows.Forms.TextBox();
            this.selectConfigurationFileButton = new System.Windows.Forms.Button();
            this.runtimeConfigFileSelectedLabel = new System.Windows.Forms.Label();
            this.removeAuxLibsButton = new System.Windows.Forms.Button();
            this.addAuxLibsButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.yesNumericOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.noNumericOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.genericCategoryTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // runtimeLibNamespaceLabel
            // 
            this.runtimeLibNamespaceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.runtimeLibNamespaceLabel.AutoSize = true;
            this.runtimeLibNamespaceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.runtimeLibNamespaceLabel.Location = new System.Drawing.Point(4, 128);
            this.runtimeLibNamespaceLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.runtimeLibNamespaceLabel.Name = "runtimeLibNamespaceLabel";
            this.runtimeLibNamespaceLabel.Size = new System.Drawing.Size(159, 13);
            this.runtimeLibNamespaceLabel.TabIndex = 38;
            this.runtimeLibNamespaceLabel.Text = "Runtime library namespace";
            this.runtimeLibNamespaceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deviceCategoryNameLabel
            // 
            this.deviceCategoryNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.deviceCategoryNameLabel.AutoSize = true;
            this.deviceCategoryNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceCategoryNameLabel.Location = new System.Drawing.Point(4, 20);
            this.deviceCategoryNameLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deviceCategoryNameLabel.Name = "deviceCategoryNameLabel";
            this.deviceCategoryNameLabel.Size = new System.Drawing.Size(180, 13);
            this.deviceCategoryNameLabel.TabIndex = 39;
            this.deviceCategoryNameLabel.Text = "Generic device category name";
            this.deviceCategoryNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // genericDeviceCategoryNameTextBox
            // 
            this.genericDeviceCategoryNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.genericCategoryTableLayoutPanel.SetColumnSpan(this.genericDeviceCategoryNameTextBox, 2);
            this.genericDeviceCategoryNameTextBox.Location = new System.Drawing.Point(204, 16);
            this.genericDeviceCategoryNameTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.genericDeviceCategoryNameTextBox.Name = "genericDeviceCategoryNameTextBox";
            this.genericDeviceCategoryNameTextBox.Size = new System.Drawing.Size(459, 22);
            this.genericDeviceCategoryNameTextBox.TabIndex = 13;
            this.genericDeviceCategoryNameTextBox.Enter += new System.EventHandler(this.genericDeviceCategoryNameTextBox_Enter);
            this.genericDeviceCategoryNameTextBox.Leave += new System.EventHandler(this.genericDeviceCategoryNameTextBox_Leave);
            // 
            // genericCategoryTableLayoutPanel
            // 
            this.genericCategoryTableLayoutPanel.ColumnCount = 3;
            this.genericCategoryTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.genericCategoryTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.genericCategoryTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.genericCategoryTableLayoutPanel.Controls.Add(this.noNumericOnlyRadioButton, 1, 4);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.yesNumericOnlyRadioButton, 0, 4);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.label1, 0, 4);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.genericDeviceCategoryNameTextBox, 1, 0);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.deviceCategoryNameLabel, 0, 0);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.auxLibsAdded, 1, 5);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.selectRuntimeLibButton, 0, 1);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.runtimeLibSelectedLabel, 1, 1);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.runtimeLibNamespaceLabel, 0, 2);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.runtimeLibNamespaceTextBox, 1, 2);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.selectConfigurationFileButton, 0, 3);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.runtimeConfigFileSelectedLabel, 1, 3);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.removeAuxLibsButton, 0, 6);
            this.genericCategoryTableLayoutPanel.Controls.Add(this.addAuxLibsButton, 0, 5);
            this.genericCategoryTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.genericCategoryTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.genericCategoryTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.genericCategoryTableLayoutPanel.Name = "genericCategoryTableLayoutPanel";
            this.genericCategoryTableLayoutPanel.RowCount = 7;
            this.genericCategoryTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.genericCategoryTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.genericCategoryTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.genericCategoryTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.genericCategoryTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.genericCategoryTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.genericCategoryTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.genericCategoryTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.genericCategoryTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.genericCategoryTableLayoutPanel.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 236);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 52;
            this.label1.Text = "Numeric only";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // auxLibsAdded
            // 
            this.genericCategoryTableLayoutPanel.SetColumnSpan(this.auxLibsAdded, 2);
            this.auxLibsAdded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.auxLibsAdded.FormattingEnabled = true;
            this.auxLibsAdded.ItemHeight = 16;
            this.auxLibsAdded.Location = new System.Drawing.Point(204, 274);
            this.auxLibsAdded.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.auxLibsAdded.Name = "auxLibsAdded";
            this.genericCategoryTableLayoutPanel.SetRowSpan(this.auxLibsAdded, 2);
            this.auxLibsAdded.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.auxLibsAdded.Size = new System.Drawing.Size(459, 104);
            this.auxLibsAdded.TabIndex = 22;
            this.auxLibsAdded.SelectedIndexChanged += new System.EventHandler(this.auxLibsAdded_SelectedIndexChanged);
            // 
            // selectRuntimeLibButton
            // 
            this.selectRuntimeLibButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.selectRuntimeLibButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectRuntimeLibButton.Location = new System.Drawing.Point(4, 65);
            this.selectRuntimeLibButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.selectRuntimeLibButton.Name = "selectRuntimeLibButton";
            this.selectRuntimeLibButton.Size = new System.Drawing.Size(192, 31);
            this.selectRuntimeLibButton.TabIndex = 15;
            this.selectRuntimeLibButton.Text = "Select runtime library";
            this.selectRuntimeLibButton.UseVisualStyleBackColor = true;
            this.selectRuntimeLibButton.Click += new System.EventHandler(this.selectRuntimeLibButton_Click);
            // 
            // runtimeLibSelectedLabel
            // 
            this.runtimeLibSelectedLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.runtimeLibSelectedLabel.AutoSize = true;
            this.genericCategoryTableLayoutPanel.SetColumnSpan(this.runtimeLibSelectedLabel, 2);
            this.runtimeLibSelectedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.runtimeLibSelectedLabel.Location = new System.Drawing.Point(204, 74);
            this.runtimeLibSelectedLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.runtimeLibSelectedLabel.Name = "runtimeLibSelectedLabel";
            this.runtimeLibSelectedLabel.Size = new System.Drawing.Size(148, 13);
            this.runtimeLibSelectedLabel.TabIndex = 49;
            this.runtimeLibSelectedLabel.Text = noRuntimeLibSelected;
            this.runtimeLibSelectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // runtimeLibNamespaceTextBox
            // 
            this.runtimeLibNamespaceTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.genericCategoryTableLayoutPanel.SetColumnSpan(this.runtimeLibNamespaceTextBox, 2);
            this.runtimeLibNamespaceTextBox.Location = new System.Drawing.Point(204, 124);
            this.runtimeLibNamespaceTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.runtimeLibNamespaceTextBox.Name = "runtimeLibNamespaceTextBox";
            this.runtimeLibNamespaceTextBox.Size = new System.Drawing.Size(459, 22);
            this.runtimeLibNamespaceTextBox.TabIndex = 16;
            this.runtimeLibNamespaceTextBox.Enter += new System.EventHandler(this.runtimeLibNamespaceTextBox_Enter);
            this.runtimeLibNamespaceTextBox.Leave += new System.EventHandler(this.runtimeLibNamespaceTextBox_Leave);
            // 
            // selectConfigurationFileButton
            // 
            this.selectConfigurationFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.selectConfigurationFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectConfigurationFileButton.Location = new System.Drawing.Point(4, 173);
            this.selectConfigurationFileButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.selectConfigurationFileButton.Name = "selectConfigurationFileButton";
            this.selectConfigurationFileButton.Size = new System.Drawing.Size(192, 31);
            this.selectConfigurationFileButton.TabIndex = 17;
            this.selectConfigurationFileButton.Text = "Select configuration file";
            this.selectConfigurationFileButton.UseVisualStyleBackColor = true;
            this.selectConfigurationFileButton.Click += new System.EventHandler(this.selectConfigurationFileButton_Click);
            // 
            // runtimeConfigFileSelectedLabel
            // 
            this.runtimeConfigFileSelectedLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.runtimeConfigFileSelectedLabel.AutoSize = true;
            this.genericCategoryTableLayoutPanel.SetColumnSpan(this.runtimeConfigFileSelectedLabel, 2);
            this.runtimeConfigFileSelectedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.runtimeConfigFileSelectedLabel.Location = new System.Drawing.Point(204, 182);
            this.runtimeConfigFileSelectedLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.runtimeConfigFileSelectedLabel.Name = "runtimeConfigFileSelectedLabel";
            this.runtimeConfigFileSelectedLabel.Size = new System.Drawing.Size(161, 13);
            this.runtimeConfigFileSelectedLabel.TabIndex = 51;
            this.runtimeConfigFileSelectedLabel.Text = noRuntimeConfigSelected;
            this.runtimeConfigFileSelectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // removeAuxLibsButton
            // 
            this.removeAuxLibsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.removeAuxLibsButton.Enabled = false;
            this.removeAuxLibsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.removeAuxLibsButton.Location = new System.Drawing.Point(4, 337);
            this.removeAuxLibsButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.removeAuxLibsButton.Name = "removeAuxLibsButton";
            this.removeAuxLibsButton.Size = new System.Drawing.Size(192, 31);
            this.removeAuxLibsButton.TabIndex = 21;
            this.removeAuxLibsButton.Text = "Remove auxillary libraries";
            this.removeAuxLibsButton.UseVisualStyleBackColor = true;
            this.removeAuxLibsButton.Click += new System.EventHandler(this.removeAuxLibsButton_Click);
            // 
            // addAuxLibsButton
            // 
            this.addAuxLibsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addAuxLibsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addAuxLibsButton.Location = new System.Drawing.Point(4, 281);
            this.addAuxLibsButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.addAuxLibsButton.Name = "addAuxLibsButton";
            this.addAuxLibsButton.Size = new System.Drawing.Size(192, 31);
            this.addAuxLibsButton.TabIndex = 20;
            this.addAuxLibsButton.Text = "Add auxillary libraries";
            this.addAuxLibsButton.UseVisualStyleBackColor = true;
            this.addAuxLibsButton.Click += new System.EventHandler(this.addAuxLibsButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "dll";
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // yesNumericOnlyRadioButton
            // 
            this.yesNumericOnlyRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.yesNumericOnlyRadioButton.AutoSize = true;
            this.yesNumericOnlyRadioButton.Checked = true;
            this.yesNumericOnlyRadioButton.Location = new System.Drawing.Point(204, 233);
            this.yesNumericOnlyRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.yesNumericOnlyRadioButton.Name = "yesNumericOnlyRadioButton";
            this.yesNumericOnlyRadioButton.Size = new System.Drawing.Size(225, 20);
            this.yesNumericOnlyRadioButton.TabIndex = 18;
            this.yesNumericOnlyRadioButton.Text = "Yes";
            this.yesNumericOnlyRadioButton.UseVisualStyleBackColor = true;
            // 
            // noNumericOnlyRadioButton
            // 
            this.noNumericOnlyRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.noNumericOnlyRadioButton.AutoSize = true;
            this.noNumericOnlyRadioButton.Location = new System.Drawing.Point(437, 233);
            this.noNumericOnlyRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.noNumericOnlyRadioButton.Name = "noNumericOnlyRadioButton";
            this.noNumericOnlyRadioButton.Size = new System.Drawing.Size(226, 20);
            this.noNumericOnlyRadioButton.TabIndex = 19;
            this.noNumericOnlyRadioButton.Text = "No";
            this.noNumericOnlyRadioButton.UseVisualStyleBackColor = true;
            // 
            // AddOrEditGenericDeviceCategoryPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.genericCategoryTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AddOrEditGenericDeviceCategoryPage1";
            this.Size = new System.Drawing.Size(667, 382);
            this.genericCategoryTableLayoutPanel.ResumeLayout(false);
            this.genericCategoryTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label runtimeLibNamespaceLabel;
        private System.Windows.Forms.Label deviceCategoryNameLabel;
        private System.Windows.Forms.TextBox genericDeviceCategoryNameTextBox;
        private System.Windows.Forms.TableLayoutPanel genericCategoryTableLayoutPanel;
        private System.Windows.Forms.TextBox runtimeLibNamespaceTextBox;
        private System.Windows.Forms.Button addAuxLibsButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ListBox auxLibsAdded;
        private System.Windows.Forms.Button removeAuxLibsButton;
        private System.Windows.Forms.Button selectRuntimeLibButton;
        private System.Windows.Forms.Label runtimeLibSelectedLabel;
        private System.Windows.Forms.Label runtimeConfigFileSelectedLabel;
        private System.Windows.Forms.Button selectConfigurationFileButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton noNumericOnlyRadioButton;
        private System.Windows.Forms.RadioButton yesNumericOnlyRadioButton;
    }
}
