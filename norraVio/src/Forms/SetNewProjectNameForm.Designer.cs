namespace norraVio.Forms
{
    partial class SetNewProjectNameForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetNewProjectNameForm));
            this.okButton = new System.Windows.Forms.Button();
            this.newProjectNameTextBox = new System.Windows.Forms.TextBox();
            this.valueToForceLabel = new System.Windows.Forms.Label();
            this.streamForceSendTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.createDirectoryForProjectCheckBox = new System.Windows.Forms.CheckBox();
            this.streamForceSendTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Location = new System.Drawing.Point(231, 70);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 25);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // newProjectNameTextBox
            // 
            this.newProjectNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.newProjectNameTextBox.Location = new System.Drawing.Point(170, 17);
            this.newProjectNameTextBox.Name = "newProjectNameTextBox";
            this.newProjectNameTextBox.Size = new System.Drawing.Size(161, 20);
            this.newProjectNameTextBox.TabIndex = 5;
            // 
            // valueToForceLabel
            // 
            this.valueToForceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.valueToForceLabel.AutoSize = true;
            this.valueToForceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueToForceLabel.Location = new System.Drawing.Point(3, 21);
            this.valueToForceLabel.Margin = new System.Windows.Forms.Padding(3);
            this.valueToForceLabel.Name = "valueToForceLabel";
            this.valueToForceLabel.Size = new System.Drawing.Size(109, 13);
            this.valueToForceLabel.TabIndex = 4;
            this.valueToForceLabel.Text = "New project name";
            // 
            // streamForceSendTableLayoutPanel
            // 
            this.streamForceSendTableLayoutPanel.ColumnCount = 2;
            this.streamForceSendTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.streamForceSendTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.streamForceSendTableLayoutPanel.Controls.Add(this.valueToForceLabel, 0, 0);
            this.streamForceSendTableLayoutPanel.Controls.Add(this.newProjectNameTextBox, 1, 0);
            this.streamForceSendTableLayoutPanel.Controls.Add(this.okButton, 1, 1);
            this.streamForceSendTableLayoutPanel.Controls.Add(this.createDirectoryForProjectCheckBox, 0, 1);
            this.streamForceSendTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.streamForceSendTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.streamForceSendTableLayoutPanel.Name = "streamForceSendTableLayoutPanel";
            this.streamForceSendTableLayoutPanel.RowCount = 2;
            this.streamForceSendTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.streamForceSendTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.streamForceSendTableLayoutPanel.Size = new System.Drawing.Size(334, 111);
            this.streamForceSendTableLayoutPanel.TabIndex = 7;
            // 
            // createDirectoryForProjectCheckBox
            // 
            this.createDirectoryForProjectCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.createDirectoryForProjectCheckBox.AutoSize = true;
            this.createDirectoryForProjectCheckBox.Checked = true;
            this.createDirectoryForProjectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createDirectoryForProjectCheckBox.Location = new System.Drawing.Point(3, 74);
            this.createDirectoryForProjectCheckBox.Name = "createDirectoryForProjectCheckBox";
            this.createDirectoryForProjectCheckBox.Size = new System.Drawing.Size(161, 17);
            this.createDirectoryForProjectCheckBox.TabIndex = 7;
            this.createDirectoryForProjectCheckBox.Text = "Create directory for project";
            this.createDirectoryForProjectCheckBox.UseVisualStyleBackColor = true;
            // 
            // SetNewProjectNameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 111);
            this.Controls.Add(this.streamForceSendTableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetNewProjectNameForm";
            this.Text = "New Project Name";
            this.streamForceSendTableLayoutPanel.ResumeLayout(false);
            this.streamForceSendTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.TextBox newProjectNameTextBox;
        private System.Windows.Forms.Label valueToForceLabel;
        private System.Windows.Forms.TableLayoutPanel streamForceSendTableLayoutPanel;
        private System.Windows.Forms.CheckBox createDirectoryForProjectCheckBox;
    }
}
