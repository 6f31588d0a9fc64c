using System.Windows.Forms;

namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    partial class VisibilityDynamicGraphicPage1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel visibilityDynamicGraphicTableLayoutPanel;

        private System.Windows.Forms.ColorDialog triggerColorDialog;
        private System.Windows.Forms.Label triggerValueLabel;
        private System.Windows.Forms.TextBox triggerValueTextBox;
        private System.Windows.Forms.ColorDialog baseColorDialog;
        private System.Windows.Forms.Label defaultStateLabel;
        private System.Windows.Forms.RadioButton hiddenRadioButton;
        private RadioButton visibleRadioButton;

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
            this.visibilityDynamicGraphicTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.triggerValueLabel = new System.Windows.Forms.Label();
            this.triggerValueTextBox = new System.Windows.Forms.TextBox();
            this.defaultStateLabel = new System.Windows.Forms.Label();
            this.hiddenRadioButton = new System.Windows.Forms.RadioButton();
            this.visibleRadioButton = new System.Windows.Forms.RadioButton();
            this.triggerColorDialog = new System.Windows.Forms.ColorDialog();
            this.baseColorDialog = new System.Windows.Forms.ColorDialog();
            this.visibilityDynamicGraphicTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // visibilityDynamicGraphicTableLayoutPanel
            // 
            this.visibilityDynamicGraphicTableLayoutPanel.ColumnCount = 3;
            this.visibilityDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.visibilityDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.visibilityDynamicGraphicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.visibilityDynamicGraphicTableLayoutPanel.Controls.Add(this.triggerValueLabel, 0, 1);
            this.visibilityDynamicGraphicTableLayoutPanel.Controls.Add(this.triggerValueTextBox, 1, 1);
            this.visibilityDynamicGraphicTableLayoutPanel.Controls.Add(this.defaultStateLabel, 0, 0);
            this.visibilityDynamicGraphicTableLayoutPanel.Controls.Add(this.hiddenRadioButton, 1, 0);
            this.visibilityDynamicGraphicTableLayoutPanel.Controls.Add(this.visibleRadioButton, 2, 0);
            this.visibilityDynamicGraphicTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.visibilityDynamicGraphicTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.visibilityDynamicGraphicTableLayoutPanel.Name = "visibilityDynamicGraphicTableLayoutPanel";
            this.visibilityDynamicGraphicTableLayoutPanel.RowCount = 6;
            this.visibilityDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.visibilityDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.visibilityDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.visibilityDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.visibilityDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.visibilityDynamicGraphicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.visibilityDynamicGraphicTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.visibilityDynamicGraphicTableLayoutPanel.TabIndex = 21;
            // 
            // triggerValueLabel
            // 
            this.triggerValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.triggerValueLabel.AutoSize = true;
            this.triggerValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.triggerValueLabel.Location = new System.Drawing.Point(3, 70);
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
            this.visibilityDynamicGraphicTableLayoutPanel.SetColumnSpan(this.triggerValueTextBox, 2);
            this.triggerValueTextBox.Location = new System.Drawing.Point(153, 66);
            this.triggerValueTextBox.Name = "triggerValueTextBox";
            this.triggerValueTextBox.Size = new System.Drawing.Size(344, 20);
            this.triggerValueTextBox.TabIndex = 26;
            this.triggerValueTextBox.Enter += new System.EventHandler(this.triggerValueTextBox_Enter);
            this.triggerValueTextBox.Leave += new System.EventHandler(this.triggerValueTextBox_Leave);
            // 
            // defaultStateLabel
            // 
            this.defaultStateLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.defaultStateLabel.AutoSize = true;
            this.defaultStateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultStateLabel.Location = new System.Drawing.Point(3, 19);
            this.defaultStateLabel.Margin = new System.Windows.Forms.Padding(3);
            this.defaultStateLabel.Name = "defaultStateLabel";
            this.defaultStateLabel.Size = new System.Drawing.Size(80, 13);
            this.defaultStateLabel.TabIndex = 27;
            this.defaultStateLabel.Text = "Default state";
            this.defaultStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hiddenRadioButton
            // 
            this.hiddenRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.hiddenRadioButton.AutoSize = true;
            this.hiddenRadioButton.Checked = true;
            this.hiddenRadioButton.Location = new System.Drawing.Point(153, 17);
            this.hiddenRadioButton.Name = "hiddenRadioButton";
            this.hiddenRadioButton.Size = new System.Drawing.Size(169, 17);
            this.hiddenRadioButton.TabIndex = 29;
            this.hiddenRadioButton.TabStop = true;
            this.hiddenRadioButton.Text = "Hidden";
            this.hiddenRadioButton.UseVisualStyleBackColor = true;
            // 
            // visibleRadioButton
            // 
            this.visibleRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.visibleRadioButton.AutoSize = true;
            this.visibleRadioButton.Location = new System.Drawing.Point(328, 17);
            this.visibleRadioButton.Name = "visibleRadioButton";
            this.visibleRadioButton.Size = new System.Drawing.Size(169, 17);
            this.visibleRadioButton.TabIndex = 28;
            this.visibleRadioButton.Text = "Visible";
            this.visibleRadioButton.UseVisualStyleBackColor = true;
            // 
            // VisibilityDynamicGraphicPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.visibilityDynamicGraphicTableLayoutPanel);
            this.Name = "VisibilityDynamicGraphicPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.visibilityDynamicGraphicTableLayoutPanel.ResumeLayout(false);
            this.visibilityDynamicGraphicTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
