namespace norraVio.WizardTemplates.AddOrEditEventCriteria
{
    partial class AddOrEditEventCriteriaPage2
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

        private void InitializeComponent()
        {
            this.deadbandEventCriteriaTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.deadbandValueLabel = new System.Windows.Forms.Label();
            this.deadbandValueTextBox = new System.Windows.Forms.TextBox();
            this.periodicTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.periodicMsValueTextBox = new System.Windows.Forms.TextBox();
            this.lessThanTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lessThanThresholdValueLabel = new System.Windows.Forms.Label();
            this.lessThanThresholdValueTextBox = new System.Windows.Forms.TextBox();
            this.lessThanDeadbandValueLabel = new System.Windows.Forms.Label();
            this.lessThanDeadbandValueTextBox = new System.Windows.Forms.TextBox();
            this.greaterThanTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.greaterThanThresholdValueLabel = new System.Windows.Forms.Label();
            this.greaterThanThresholdValueTextBox = new System.Windows.Forms.TextBox();
            this.greaterThanDeadbandValueLabel = new System.Windows.Forms.Label();
            this.greaterThanDeadbandValueTextBox = new System.Windows.Forms.TextBox();
            this.equalToValueTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.equalToTriggerValueTextBox = new System.Windows.Forms.TextBox();
            this.deadbandEventCriteriaTableLayoutPanel.SuspendLayout();
            this.periodicTableLayoutPanel.SuspendLayout();
            this.lessThanTableLayoutPanel.SuspendLayout();
            this.greaterThanTableLayoutPanel.SuspendLayout();
            this.equalToValueTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // deadbandEventCriteriaTableLayoutPanel
            // 
            this.deadbandEventCriteriaTableLayoutPanel.ColumnCount = 2;
            this.deadbandEventCriteriaTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.deadbandEventCriteriaTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.deadbandEventCriteriaTableLayoutPanel.Controls.Add(this.deadbandValueLabel, 0, 0);
            this.deadbandEventCriteriaTableLayoutPanel.Controls.Add(this.deadbandValueTextBox, 1, 0);
            this.deadbandEventCriteriaTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deadbandEventCriteriaTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.deadbandEventCriteriaTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deadbandEventCriteriaTableLayoutPanel.Name = "deadbandEventCriteriaTableLayoutPanel";
            this.deadbandEventCriteriaTableLayoutPanel.RowCount = 6;
            this.deadbandEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.deadbandEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.deadbandEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.deadbandEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.deadbandEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.deadbandEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.deadbandEventCriteriaTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.deadbandEventCriteriaTableLayoutPanel.TabIndex = 21;
            this.deadbandEventCriteriaTableLayoutPanel.Visible = false;
            // 
            // deadbandValueLabel
            // 
            this.deadbandValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.deadbandValueLabel.AutoSize = true;
            this.deadbandValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deadbandValueLabel.Location = new System.Drawing.Point(4, 25);
            this.deadbandValueLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deadbandValueLabel.Name = "deadbandValueLabel";
            this.deadbandValueLabel.Size = new System.Drawing.Size(100, 13);
            this.deadbandValueLabel.TabIndex = 16;
            this.deadbandValueLabel.Text = "Deadband value";
            this.deadbandValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deadbandValueTextBox
            // 
            this.deadbandValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.deadbandValueTextBox.Location = new System.Drawing.Point(204, 20);
            this.deadbandValueTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.deadbandValueTextBox.Name = "deadbandValueTextBox";
            this.deadbandValueTextBox.Size = new System.Drawing.Size(459, 22);
            this.deadbandValueTextBox.TabIndex = 17;
            this.deadbandValueTextBox.Enter += new System.EventHandler(this.deadbandValueTextBox_Enter);
            this.deadbandValueTextBox.Leave += new System.EventHandler(this.deadbandValueTextBox_Leave);
            // 
            // periodicTableLayoutPanel
            // 
            this.periodicTableLayoutPanel.ColumnCount = 2;
            this.periodicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.periodicTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.periodicTableLayoutPanel.Controls.Add(this.label1, 0, 0);
            this.periodicTableLayoutPanel.Controls.Add(this.periodicMsValueTextBox, 1, 0);
            this.periodicTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.periodicTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.periodicTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.periodicTableLayoutPanel.Name = "periodicTableLayoutPanel";
            this.periodicTableLayoutPanel.RowCount = 6;
            this.periodicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.periodicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.periodicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.periodicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.periodicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.periodicTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.periodicTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.periodicTableLayoutPanel.TabIndex = 23;
            this.periodicTableLayoutPanel.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 25);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Periodic (ms) value";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // periodicMsValueTextBox
            // 
            this.periodicMsValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.periodicMsValueTextBox.Location = new System.Drawing.Point(204, 20);
            this.periodicMsValueTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.periodicMsValueTextBox.Name = "periodicMsValueTextBox";
            this.periodicMsValueTextBox.Size = new System.Drawing.Size(459, 22);
            this.periodicMsValueTextBox.TabIndex = 17;
            this.periodicMsValueTextBox.Enter += new System.EventHandler(this.periodicMsValueTextBox_Enter);
            this.periodicMsValueTextBox.Leave += new System.EventHandler(this.periodicMsValueTextBox_Leave);
            // 
            // lessThanTableLayoutPanel
            // 
            this.lessThanTableLayoutPanel.ColumnCount = 2;
            this.lessThanTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.lessThanTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.lessThanTableLayoutPanel.Controls.Add(this.lessThanThresholdValueLabel, 0, 0);
            this.lessThanTableLayoutPanel.Controls.Add(this.lessThanThresholdValueTextBox, 1, 0);
            this.lessThanTableLayoutPanel.Controls.Add(this.lessThanDeadbandValueLabel, 0, 1);
            this.lessThanTableLayoutPanel.Controls.Add(this.lessThanDeadbandValueTextBox, 1, 1);
            this.lessThanTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lessThanTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.lessThanTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lessThanTableLayoutPanel.Name = "lessThanTableLayoutPanel";
            this.lessThanTableLayoutPanel.RowCount = 6;
            this.lessThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.lessThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.lessThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.lessThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.lessThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.lessThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.lessThanTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.lessThanTableLayoutPanel.TabIndex = 24;
            this.lessThanTableLayoutPanel.Visible = false;
            // 
            // lessThanThresholdValueLabel
            // 
            this.lessThanThresholdValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lessThanThresholdValueLabel.AutoSize = true;
            this.lessThanThresholdValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lessThanThresholdValueLabel.Location = new System.Drawing.Point(4, 25);
            this.lessThanThresholdValueLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lessThanThresholdValueLabel.Name = "lessThanThresholdValueLabel";
            this.lessThanThresholdValueLabel.Size = new System.Drawing.Size(153, 13);
            this.lessThanThresholdValueLabel.TabIndex = 16;
            this.lessThanThresholdValueLabel.Text = "Less than threshold value";
            this.lessThanThresholdValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lessThanThresholdValueTextBox
            // 
            this.lessThanThresholdValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lessThanThresholdValueTextBox.Location = new System.Drawing.Point(204, 20);
            this.lessThanThresholdValueTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lessThanThresholdValueTextBox.Name = "lessThanThresholdValueTextBox";
            this.lessThanThresholdValueTextBox.Size = new System.Drawing.Size(459, 22);
            this.lessThanThresholdValueTextBox.TabIndex = 17;
            this.lessThanThresholdValueTextBox.Enter += new System.EventHandler(this.lessThanThresholdValueTextBox_Enter);
            this.lessThanThresholdValueTextBox.Leave += new System.EventHandler(this.lessThanThresholdValueTextBox_Leave);
            // 
            // lessThanDeadbandValueLabel
            // 
            this.lessThanDeadbandValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lessThanDeadbandValueLabel.AutoSize = true;
            this.lessThanDeadbandValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lessThanDeadbandValueLabel.Location = new System.Drawing.Point(4, 88);
            this.lessThanDeadbandValueLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lessThanDeadbandValueLabel.Name = "lessThanDeadbandValueLabel";
            this.lessThanDeadbandValueLabel.Size = new System.Drawing.Size(100, 13);
            this.lessThanDeadbandValueLabel.TabIndex = 18;
            this.lessThanDeadbandValueLabel.Text = "Deadband value";
            this.lessThanDeadbandValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lessThanDeadbandValueTextBox
            // 
            this.lessThanDeadbandValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lessThanDeadbandValueTextBox.Location = new System.Drawing.Point(204, 83);
            this.lessThanDeadbandValueTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lessThanDeadbandValueTextBox.Name = "lessThanDeadbandValueTextBox";
            this.lessThanDeadbandValueTextBox.Size = new System.Drawing.Size(459, 22);
            this.lessThanDeadbandValueTextBox.TabIndex = 19;
            this.lessThanDeadbandValueTextBox.Enter += new System.EventHandler(this.lessThanDeadbandValueTextBox_Enter);
            this.lessThanDeadbandValueTextBox.Leave += new System.EventHandler(this.lessThanDeadbandValueTextBox_Leave);
            // 
            // greaterThanTableLayoutPanel
            // 
            this.greaterThanTableLayoutPanel.ColumnCount = 2;
            this.greaterThanTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.greaterThanTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.greaterThanTableLayoutPanel.Controls.Add(this.greaterThanThresholdValueLabel, 0, 0);
            this.greaterThanTableLayoutPanel.Controls.Add(this.greaterThanThresholdValueTextBox, 1, 0);
            this.greaterThanTableLayoutPanel.Controls.Add(this.greaterThanDeadbandValueLabel, 0, 1);
            this.greaterThanTableLayoutPanel.Controls.Add(this.greaterThanDeadbandValueTextBox, 1, 1);
            this.greaterThanTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.greaterThanTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.greaterThanTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.greaterThanTableLayoutPanel.Name = "greaterThanTableLayoutPanel";
            this.greaterThanTableLayoutPanel.RowCount = 6;
            this.greaterThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.greaterThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.greaterThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.greaterThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.greaterThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.greaterThanTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.greaterThanTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.greaterThanTableLayoutPanel.TabIndex = 25;
            this.greaterThanTableLayoutPanel.Visible = false;
            // 
            // greaterThanThresholdValueLabel
            // 
            this.greaterThanThresholdValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.greaterThanThresholdValueLabel.AutoSize = true;
            this.greaterThanThresholdValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.greaterThanThresholdValueLabel.Location = new System.Drawing.Point(4, 25);
            this.greaterThanThresholdValueLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.greaterThanThresholdValueLabel.Name = "greaterThanThresholdValueLabel";
            this.greaterThanThresholdValueLabel.Size = new System.Drawing.Size(169, 13);
            this.greaterThanThresholdValueLabel.TabIndex = 16;
            this.greaterThanThresholdValueLabel.Text = "Greater than threshold value";
            this.greaterThanThresholdValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // greaterThanThresholdValueTextBox
            // 
            this.greaterThanThresholdValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.greaterThanThresholdValueTextBox.Location = new System.Drawing.Point(204, 20);
            this.greaterThanThresholdValueTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.greaterThanThresholdValueTextBox.Name = "greaterThanThresholdValueTextBox";
            this.greaterThanThresholdValueTextBox.Size = new System.Drawing.Size(459, 22);
            this.greaterThanThresholdValueTextBox.TabIndex = 17;
            this.greaterThanThresholdValueTextBox.Enter += new System.EventHandler(this.greaterThanThresholdValueTextBox_Enter);
            this.greaterThanThresholdValueTextBox.Leave += new System.EventHandler(this.greaterThanThresholdValueTextBox_Leave);
            // 
            // greaterThanDeadbandValueLabel
            // 
            this.greaterThanDeadbandValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.greaterThanDeadbandValueLabel.AutoSize = true;
            this.greaterThanDeadbandValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.greaterThanDeadbandValueLabel.Location = new System.Drawing.Point(4, 88);
            this.greaterThanDeadbandValueLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.greaterThanDeadbandValueLabel.Name = "greaterThanDeadbandValueLabel";
            this.greaterThanDeadbandValueLabel.Size = new System.Drawing.Size(100, 13);
            this.greaterThanDeadbandValueLabel.TabIndex = 18;
            this.greaterThanDeadbandValueLabel.Text = "Deadband value";
            this.greaterThanDeadbandValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // greaterThanDeadbandValueTextBox
            // 
            this.greaterThanDeadbandValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.greaterThanDeadbandValueTextBox.Location = new System.Drawing.Point(204, 83);
            this.greaterThanDeadbandValueTextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.greaterThanDeadbandValueTextBox.Name = "greaterThanDeadbandValueTextBox";
            this.greaterThanDeadbandValueTextBox.Size = new System.Drawing.Size(459, 22);
            this.greaterThanDeadbandValueTextBox.TabIndex = 19;
            this.greaterThanDeadbandValueTextBox.Enter += new System.EventHandler(this.greaterThanDeadbandValueTextBox_Enter);
            this.greaterThanDeadbandValueTextBox.Leave += new System.EventHandler(this.greaterThanDeadbandValueTextBox_Leave);
            // 
            // equalToValueTableLayoutPanel
            // 
            this.equalToValueTableLayoutPanel.ColumnCount = 2;
            this.equalToValueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.equalToValueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.equalToValueTableLayoutPanel.Controls.Add(this.label2, 0, 0);
            this.equalToValueTableLayoutPanel.Controls.Add(this.equalToTriggerValueTextBox, 1, 0);
            this.equalToValueTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.equalToValueTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.equalToValueTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.equalToValueTableLayoutPanel.Name = "equalToValueTableLayoutPanel";
            this.equalToValueTableLayoutPanel.RowCount = 6;
            this.equalToValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.equalToValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.equalToValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.equalToValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.equalToValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.equalToValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.equalToValueTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.equalToValueTableLayoutPanel.TabIndex = 26;
            this.equalToValueTableLayoutPanel.Visible = false;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 25);
            this.label2.Margin = new System.Windows.Forms.Padding(4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Equal to trigger value";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // equalToTriggerValueTextBox
            // 
            this.equalToTriggerValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.equalToTriggerValueTextBox.Location = new System.Drawing.Point(204, 20);
            this.equalToTriggerValueTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.equalToTriggerValueTextBox.Name = "equalToTriggerValueTextBox";
            this.equalToTriggerValueTextBox.Size = new System.Drawing.Size(459, 22);
            this.equalToTriggerValueTextBox.TabIndex = 17;
            this.equalToTriggerValueTextBox.Enter += new System.EventHandler(this.eqaulToTriggerValueTextBox_Enter);
            this.equalToTriggerValueTextBox.Leave += new System.EventHandler(this.equalToTriggerValueTextBox_Leave);
            // 
            // AddOrEditEventCriteriaPage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.equalToValueTableLayoutPanel);
            this.Controls.Add(this.lessThanTableLayoutPanel);
            this.Controls.Add(this.periodicTableLayoutPanel);
            this.Controls.Add(this.deadbandEventCriteriaTableLayoutPanel);
            this.Controls.Add(this.greaterThanTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AddOrEditEventCriteriaPage2";
            this.Size = new System.Drawing.Size(667, 382);
            this.deadbandEventCriteriaTableLayoutPanel.ResumeLayout(false);
            this.deadbandEventCriteriaTableLayoutPanel.PerformLayout();
            this.periodicTableLayoutPanel.ResumeLayout(false);
            this.periodicTableLayoutPanel.PerformLayout();
            this.lessThanTableLayoutPanel.ResumeLayout(false);
            this.lessThanTableLayoutPanel.PerformLayout();
            this.greaterThanTableLayoutPanel.ResumeLayout(false);
            this.greaterThanTableLayoutPanel.PerformLayout();
            this.equalToValueTableLayoutPanel.ResumeLayout(false);
            this.equalToValueTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel deadbandEventCriteriaTableLayoutPanel;
        private System.Windows.Forms.Label deadbandValueLabel;
        private System.Windows.Forms.TextBox deadbandValueTextBox;
        private System.Windows.Forms.TableLayoutPanel periodicTableLayoutPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox periodicMsValueTextBox;
        private System.Windows.Forms.TableLayoutPanel lessThanTableLayoutPanel;
        private System.Windows.Forms.Label lessThanThresholdValueLabel;
        private System.Windows.Forms.TextBox lessThanThresholdValueTextBox;
        private System.Windows.Forms.Label lessThanDeadbandValueLabel;
        private System.Windows.Forms.TextBox lessThanDeadbandValueTextBox;
        private System.Windows.Forms.TableLayoutPanel greaterThanTableLayoutPanel;
        private System.Windows.Forms.Label greaterThanThresholdValueLabel;
        private System.Windows.Forms.TextBox greaterThanThresholdValueTextBox;
        private System.Windows.Forms.Label greaterThanDeadbandValueLabel;
        private System.Windows.Forms.TextBox greaterThanDeadbandValueTextBox;
        private System.Windows.Forms.TableLayoutPanel equalToValueTableLayoutPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox equalToTriggerValueTextBox;
    }
}
