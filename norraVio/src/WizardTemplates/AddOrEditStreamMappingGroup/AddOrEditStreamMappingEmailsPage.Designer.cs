using System.ComponentModel;
using System.Windows.Forms;

using NoFlickerTableLayoutPanel;

namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    public partial class AddOrEditStreamMappingEmailsPage
    {
        private IContainer components = null;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel noFlickerTableLayoutPanel;
        private Button deleteSelectedButton;
        private NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel mappingsTableLayoutPanel;
        private NumericUpDown numberOfEmailMappingsNumericUpDown;
        private Label eventCriteriaLabel;
        private Label customMessageLabel;
        private Label descriptionLabel;
        private Label emailAddressLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.noFlickerTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.customMessageLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.emailAddressLabel = new System.Windows.Forms.Label();
            this.mappingsTableLayoutPanel = new NoFlickerTableLayoutPanel.NoFlickerTableLayoutPanel();
            this.deleteSelectedButton = new System.Windows.Forms.Button();
            this.numberOfEmailMappingsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.eventCriteriaLabel = new System.Windows.Forms.Label();
            this.noFlickerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfEmailMappingsNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // noFlickerTableLayoutPanel
            // 
            this.noFlickerTableLayoutPanel.ColumnCount = 6;
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.noFlickerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.noFlickerTableLayoutPanel.Controls.Add(this.customMessageLabel, 3, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.descriptionLabel, 2, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.emailAddressLabel, 1, 1);
            this.noFlickerTableLayoutPanel.Controls.Add(this.mappingsTableLayoutPanel, 0, 2);
            this.noFlickerTableLayoutPanel.Controls.Add(this.deleteSelectedButton, 1, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.numberOfEmailMappingsNumericUpDown, 2, 0);
            this.noFlickerTableLayoutPanel.Controls.Add(this.eventCriteriaLabel, 4, 1);
            this.noFlickerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noFlickerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.noFlickerTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.noFlickerTableLayoutPanel.Name = "noFlickerTableLayoutPanel";
            this.noFlickerTableLayoutPanel.RowCount = 3;
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.noFlickerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.noFlickerTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.noFlickerTableLayoutPanel.TabIndex = 25;
            // 
            // customMessageLabel
            // 
            this.customMessageLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.customMessageLabel.AutoSize = true;
            this.customMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customMessageLabel.Location = new System.Drawing.Point(337, 79);
            this.customMessageLabel.Margin = new System.Windows.Forms.Padding(4);
            this.customMessageLabel.Name = "customMessageLabel";
            this.customMessageLabel.Size = new System.Drawing.Size(101, 13);
            this.customMessageLabel.TabIndex = 44;
            this.customMessageLabel.Text = "Custom message";
            this.customMessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descriptionLabel.Location = new System.Drawing.Point(187, 79);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(4);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(71, 13);
            this.descriptionLabel.TabIndex = 43;
            this.descriptionLabel.Text = "Description";
            this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // emailAddressLabel
            // 
            this.emailAddressLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.emailAddressLabel.AutoSize = true;
            this.emailAddressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.emailAddressLabel.Location = new System.Drawing.Point(37, 79);
            this.emailAddressLabel.Margin = new System.Windows.Forms.Padding(4);
            this.emailAddressLabel.Name = "emailAddressLabel";
            this.emailAddressLabel.Size = new System.Drawing.Size(85, 13);
            this.emailAddressLabel.TabIndex = 42;
            this.emailAddressLabel.Text = "Email address";
            this.emailAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mappingsTableLayoutPanel
            // 
            this.mappingsTableLayoutPanel.AutoScroll = true;
            this.mappingsTableLayoutPanel.AutoSize = true;
            this.mappingsTableLayoutPanel.ColumnCount = 6;
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.mappingsTableLayoutPanel, 6);
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.mappingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.mappingsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mappingsTableLayoutPanel.Location = new System.Drawing.Point(0, 114);
            this.mappingsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mappingsTableLayoutPanel.Name = "mappingsTableLayoutPanel";
            this.mappingsTableLayoutPanel.RowCount = 1;
            this.mappingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mappingsTableLayoutPanel.Size = new System.Drawing.Size(667, 268);
            this.mappingsTableLayoutPanel.TabIndex = 37;
            // 
            // deleteSelectedButton
            // 
            this.deleteSelectedButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteSelectedButton.Enabled = false;
            this.deleteSelectedButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deleteSelectedButton.Location = new System.Drawing.Point(52, 13);
            this.deleteSelectedButton.Margin = new System.Windows.Forms.Padding(4);
            this.deleteSelectedButton.Name = "deleteSelectedButton";
            this.deleteSelectedButton.Size = new System.Drawing.Size(112, 31);
            this.deleteSelectedButton.TabIndex = 36;
            this.deleteSelectedButton.Text = "Delete Selected";
            this.deleteSelectedButton.UseVisualStyleBackColor = true;
            this.deleteSelectedButton.Click += new System.EventHandler(this.deleteSelectedButton_Click);
            // 
            // numberOfEmailMappingsNumericUpDown
            // 
            this.numberOfEmailMappingsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.noFlickerTableLayoutPanel.SetColumnSpan(this.numberOfEmailMappingsNumericUpDown, 3);
            this.numberOfEmailMappingsNumericUpDown.Location = new System.Drawing.Point(187, 17);
            this.numberOfEmailMappingsNumericUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.numberOfEmailMappingsNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfEmailMappingsNumericUpDown.Name = "numberOfEmailMappingsNumericUpDown";
            this.numberOfEmailMappingsNumericUpDown.Size = new System.Drawing.Size(442, 22);
            this.numberOfEmailMappingsNumericUpDown.TabIndex = 40;
            this.numberOfEmailMappingsNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberOfEmailMappingsNumericUpDown.ValueChanged += new System.EventHandler(this.numberOfEmailMappingsNumericUpDown_ValueChanged);
            this.numberOfEmailMappingsNumericUpDown.Enter += new System.EventHandler(this.numberOfEmailMappingsNumericUpDown_Enter);
            // 
            // eventCriteriaLabel
            // 
            this.eventCriteriaLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.eventCriteriaLabel.AutoSize = true;
            this.eventCriteriaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eventCriteriaLabel.Location = new System.Drawing.Point(487, 79);
            this.eventCriteriaLabel.Margin = new System.Windows.Forms.Padding(4);
            this.eventCriteriaLabel.Name = "eventCriteriaLabel";
            this.eventCriteriaLabel.Size = new System.Drawing.Size(83, 13);
            this.eventCriteriaLabel.TabIndex = 39;
            this.eventCriteriaLabel.Text = "Event criteria";
            this.eventCriteriaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddOrEditStreamMappingEmailsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noFlickerTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AddOrEditStreamMappingEmailsPage";
            this.Size = new System.Drawing.Size(667, 382);
            this.noFlickerTableLayoutPanel.ResumeLayout(false);
            this.noFlickerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberOfEmailMappingsNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
