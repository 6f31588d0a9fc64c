using System.Drawing;

namespace norraVio.WizardTemplates.AddOrEditRestEndpoint
{
    partial class AddOrEditRestEndpointPage2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private System.Windows.Forms.NumericUpDown numberOfTagsNumericUpDown;
        private System.Windows.Forms.TableLayoutPanel tagsTableLayoutPanel;
        private System.Windows.Forms.CheckBox deleteAllCheckBox;
        private System.Windows.Forms.Button deleteSelectedButton;
        private System.Windows.Forms.Label tagKeyLabel;
        private System.Windows.Forms.Label tagValueLabel;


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
            this.tagValueLabel = new System.Windows.Forms.Label();
            this.tagKeyLabel = new System.Windows.Forms.Label();
            this.deleteSelectedButton = new System.Windows.Forms.Button();
            this.numberOfTagsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.tagsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.deleteAllCheckBox = new System.Windows.Forms.CheckBox();
            this.noFlickerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfTagsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // noFlickerTableLayoutPanel
            // 
            this.noFlickerTableLayoutPanel.ColumnCount = 4;
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.Controls.Add(this.tagValueLabel, 2, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.tagKeyLabel, 1, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteSelectedButton, 1, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfTagsNumericUpDown, 2, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.tagsTableLayoutPanel, 0, 2);
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteAllCheckBox, 0, 0);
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
            // tagValueLabel
            // 
            this.tagValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tagValueLabel.AutoSize = true;
            this.tagValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tagValueLabel.Location = new System.Drawing.Point(253, 55);
            this.tagValueLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tagValueLabel.Name = "tagValueLabel";
            this.tagValueLabel.Size = new System.Drawing.Size(64, 13);
            this.tagValueLabel.TabIndex = 17;
            this.tagValueLabel.Text = "Tag value";
            this.tagValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tagKeyLabel
            // 
            this.tagKeyLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tagKeyLabel.AutoSize = true;
            this.tagKeyLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tagKeyLabel.Location = new System.Drawing.Point(28, 55);
            this.tagKeyLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tagKeyLabel.Name = "tagKeyLabel";
            this.tagKeyLabel.Size = new System.Drawing.Size(53, 13);
            this.tagKeyLabel.TabIndex = 16;
            this.tagKeyLabel.Text = "Tag key";
            this.tagKeyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deleteSelectedButton
            // 
            this.deleteSelectedButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteSelectedButton.Enabled = false;
            this.deleteSelectedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteSelectedButton.Location = new System.Drawing.Point(87, 10);
            this.deleteSelectedButton.Name = "deleteSelectedButton";
            this.deleteSelectedButton.Size = new System.Drawing.Size(100, 25);
            this.deleteSelectedButton.TabIndex = 36;
            this.deleteSelectedButton.Text = "Delete Selected";
            this.deleteSelectedButton.UseVisualStyleBackColor = true;
            this.deleteSelectedButton.Click += new System.EventHandler(this.deleteSelectedButton_Click);
            // 
            // numberOfTagsNumericUpDown
            // 
            this.numberOfTagsNumericUpDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.numberOfTagsNumericUpDown.Location = new System.Drawing.Point(282, 13);
            this.numberOfTagsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfTagsNumericUpDown.Name = "numberOfTagsNumericUpDown";
            this.numberOfTagsNumericUpDown.Size = new System.Drawing.Size(160, 20);
            this.numberOfTagsNumericUpDown.TabIndex = 34;
            this.numberOfTagsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfTagsNumericUpDown.ValueChanged += new System.EventHandler(this.numberOfTagsNumericUpDown_ValueChanged);
            this.numberOfTagsNumericUpDown.Enter += new System.EventHandler(this.numberOfTagsNumericUpDown_Enter);
            this.numberOfTagsNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numberOfTagsNumericUpDown_KeyUp);
            // 
            // tagsTableLayoutPanel
            // 
            this.tagsTableLayoutPanel.AutoScroll = true;
            this.tagsTableLayoutPanel.AutoSize = true;
            this.tagsTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tagsTableLayoutPanel.ColumnCount = 4;
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.tagsTableLayoutPanel, 4);
            this.tagsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tagsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tagsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tagsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tagsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tagsTableLayoutPanel.Location = new System.Drawing.Point(0, 77);
            this.tagsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tagsTableLayoutPanel.Name = "tagsTableLayoutPanel";
            this.tagsTableLayoutPanel.RowCount = 1;
            this.tagsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tagsTableLayoutPanel.Size = new System.Drawing.Size(500, 233);
            this.tagsTableLayoutPanel.TabIndex = 33;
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
            // AddOrEditRestEndpointPage3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noFlickerTableLayoutPanel);
            this.Name = "AddOrEditRestEndpointPage3";
            this.Size = new System.Drawing.Size(500, 310);
            this.noFlickerTableLayoutPanel.ResumeLayout(false);
            this.noFlickerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfTagsNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
