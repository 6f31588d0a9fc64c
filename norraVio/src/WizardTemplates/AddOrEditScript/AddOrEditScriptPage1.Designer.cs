namespace norraVio.WizardTemplates.AddOrEditScript
{
    partial class AddOrEditScriptPage1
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
            this.scriptNameLabel = new System.Windows.Forms.Label();
            this.scriptNameTextBox = new System.Windows.Forms.TextBox();
            this.addScriptTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.executionIntervalLabel = new System.Windows.Forms.Label();
            this.executionIntervalTextBox = new System.Windows.Forms.TextBox();
            this.addScriptTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // scriptNameLabel
            // 
            this.scriptNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.scriptNameLabel.AutoSize = true;
            this.scriptNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scriptNameLabel.Location = new System.Drawing.Point(3, 19);
            this.scriptNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.scriptNameLabel.Name = "scriptNameLabel";
            this.scriptNameLabel.Size = new System.Drawing.Size(39, 13);
            this.scriptNameLabel.TabIndex = 14;
            this.scriptNameLabel.Text = "Name";
            this.scriptNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // scriptNameTextBox
            // 
            this.scriptNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.scriptNameTextBox.Location = new System.Drawing.Point(153, 15);
            this.scriptNameTextBox.Name = "scriptNameTextBox";
            this.scriptNameTextBox.Size = new System.Drawing.Size(344, 20);
            this.scriptNameTextBox.TabIndex = 17;
            this.scriptNameTextBox.Enter += new System.EventHandler(this.scriptNameTextBox_Enter);
            this.scriptNameTextBox.Leave += new System.EventHandler(this.scriptNameTextBox_Leave);
            // 
            // addScriptTableLayoutPanel
            // 
            this.addScriptTableLayoutPanel.ColumnCount = 2;
            this.addScriptTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addScriptTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.addScriptTableLayoutPanel.Controls.Add(this.scriptNameLabel, 0, 0);
            this.addScriptTableLayoutPanel.Controls.Add(this.scriptNameTextBox, 1, 0);
            this.addScriptTableLayoutPanel.Controls.Add(this.executionIntervalLabel, 0, 1);
            this.addScriptTableLayoutPanel.Controls.Add(this.executionIntervalTextBox, 1, 1);
            this.addScriptTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addScriptTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addScriptTableLayoutPanel.Name = "addScriptTableLayoutPanel";
            this.addScriptTableLayoutPanel.RowCount = 6;
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addScriptTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addScriptTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addScriptTableLayoutPanel.TabIndex = 21;
            // 
            // executionIntervalLabel
            // 
            this.executionIntervalLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.executionIntervalLabel.AutoSize = true;
            this.executionIntervalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.executionIntervalLabel.Location = new System.Drawing.Point(3, 70);
            this.executionIntervalLabel.Margin = new System.Windows.Forms.Padding(3);
            this.executionIntervalLabel.Name = "executionIntervalLabel";
            this.executionIntervalLabel.Size = new System.Drawing.Size(136, 13);
            this.executionIntervalLabel.TabIndex = 17;
            this.executionIntervalLabel.Text = "Execution interval (ms)";
            this.executionIntervalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // executionIntervalTextBox
            // 
            this.executionIntervalTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.executionIntervalTextBox.Location = new System.Drawing.Point(153, 66);
            this.executionIntervalTextBox.Name = "executionIntervalTextBox";
            this.executionIntervalTextBox.Size = new System.Drawing.Size(344, 20);
            this.executionIntervalTextBox.TabIndex = 18;
            this.executionIntervalTextBox.Enter += new System.EventHandler(this.executionIntervalTextBox_Enter);
            this.executionIntervalTextBox.Leave += new System.EventHandler(this.executionIntervalTextBox_Leave);
            // 
            // AddOrEditScriptPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addScriptTableLayoutPanel);
            this.Name = "AddOrEditScriptPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.addScriptTableLayoutPanel.ResumeLayout(false);
            this.addScriptTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label scriptNameLabel;
        private System.Windows.Forms.TextBox scriptNameTextBox;
        private System.Windows.Forms.TableLayoutPanel addScriptTableLayoutPanel;
        private System.Windows.Forms.Label executionIntervalLabel;
        private System.Windows.Forms.TextBox executionIntervalTextBox;
    }
}
