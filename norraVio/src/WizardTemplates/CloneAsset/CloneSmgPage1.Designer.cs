namespace norraVio.WizardTemplates.CloneAsset
{
    partial class CloneSmgPage1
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
            this.cloneSmgLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.smgCloneTypeComboBox = new System.Windows.Forms.ComboBox();
            this.cloneSmgLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cloneSmgLayoutPanel
            // 
            this.cloneSmgLayoutPanel.ColumnCount = 3;
            this.cloneSmgLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.cloneSmgLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.cloneSmgLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.cloneSmgLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.cloneSmgLayoutPanel.Controls.Add(this.smgCloneTypeComboBox, 1, 0);
            this.cloneSmgLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cloneSmgLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.cloneSmgLayoutPanel.Name = "cloneSmgLayoutPanel";
            this.cloneSmgLayoutPanel.RowCount = 6;
            this.cloneSmgLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.cloneSmgLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.cloneSmgLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.cloneSmgLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.cloneSmgLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.cloneSmgLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.cloneSmgLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.cloneSmgLayoutPanel.TabIndex = 21;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 17);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 28;
            this.label1.Text = "Type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // smgCloneTypeComboBox
            // 
            this.smgCloneTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cloneSmgLayoutPanel.SetColumnSpan(this.smgCloneTypeComboBox, 2);
            this.smgCloneTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.smgCloneTypeComboBox.FormattingEnabled = true;
            this.smgCloneTypeComboBox.Location = new System.Drawing.Point(153, 14);
            this.smgCloneTypeComboBox.Name = "smgCloneTypeComboBox";
            this.smgCloneTypeComboBox.Size = new System.Drawing.Size(344, 21);
            this.smgCloneTypeComboBox.Sorted = true;
            this.smgCloneTypeComboBox.TabIndex = 26;
            this.smgCloneTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.smgTypeComboBox_SelectedIndexChanged);
            // 
            // CloneSmgPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cloneSmgLayoutPanel);
            this.Name = "CloneSmgPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.cloneSmgLayoutPanel.ResumeLayout(false);
            this.cloneSmgLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel cloneSmgLayoutPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox smgCloneTypeComboBox;
    }
}
