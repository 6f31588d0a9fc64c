using System.Windows.Forms;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    partial class AddOrEditModbusTcpDevicePage2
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
            this.modbusTcpDeviceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pollingRateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.timeoutRateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxPacketRetriesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxPacketRetriesLabel = new System.Windows.Forms.Label();
            this.ipPortTextBox = new System.Windows.Forms.TextBox();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.pollingRateLabel = new System.Windows.Forms.Label();
            this.ipPortLabel = new System.Windows.Forms.Label();
            this.ipAddressTextBox = new System.Windows.Forms.TextBox();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.modbusTcpDeviceTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pollingRateNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutRateNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPacketRetriesNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // modbusTcpDeviceTableLayoutPanel
            // 
            this.modbusTcpDeviceTableLayoutPanel.ColumnCount = 2;
            this.modbusTcpDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.modbusTcpDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.pollingRateNumericUpDown, 1, 2);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.timeoutRateNumericUpDown, 1, 3);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.maxPacketRetriesNumericUpDown, 1, 4);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.maxPacketRetriesLabel, 0, 4);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.ipPortTextBox, 1, 1);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.timeoutLabel, 0, 3);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.pollingRateLabel, 0, 2);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.ipPortLabel, 0, 1);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.ipAddressTextBox, 1, 0);
            this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.ipAddressLabel, 0, 0);
            this.modbusTcpDeviceTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modbusTcpDeviceTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.modbusTcpDeviceTableLayoutPanel.Name = "modbusTcpDeviceTableLayoutPanel";
            this.modbusTcpDeviceTableLayoutPanel.RowCount = 6;
            this.modbusTcpDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.modbusTcpDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.modbusTcpDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.modbusTcpDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.modbusTcpDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.modbusTcpDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.modbusTcpDeviceTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.modbusTcpDeviceTableLayoutPanel.TabIndex = 14;
            // 
            // pollingRateNumericUpDown
            // 
            this.pollingRateNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pollingRateNumericUpDown.Location = new System.Drawing.Point(178, 117);
            this.pollingRateNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.pollingRateNumericUpDown.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.pollingRateNumericUpDown.Name = "pollingRateNumericUpDown";
            this.pollingRateNumericUpDown.Size = new System.Drawing.Size(319, 20);
            this.pollingRateNumericUpDown.TabIndex = 15;
            this.pollingRateNumericUpDown.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pollingRateNumericUpDown.Enter += new System.EventHandler(this.pollingRateNumericUpDown_Enter);
            // 
            // timeoutRateNumericUpDown
            // 
            this.timeoutRateNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.timeoutRateNumericUpDown.Location = new System.Drawing.Point(178, 168);
            this.timeoutRateNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.timeoutRateNumericUpDown.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.timeoutRateNumericUpDown.Name = "timeoutRateNumericUpDown";
            this.timeoutRateNumericUpDown.Size = new System.Drawing.Size(319, 20);
            this.timeoutRateNumericUpDown.TabIndex = 16;
            this.timeoutRateNumericUpDown.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.timeoutRateNumericUpDown.Enter += new System.EventHandler(this.timeoutNumericUpDown_Enter);
            // 
            // maxPacketRetriesNumericUpDown
            // 
            this.maxPacketRetriesNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.maxPacketRetriesNumericUpDown.Location = new System.Drawing.Point(178, 219);
            this.maxPacketRetriesNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxPacketRetriesNumericUpDown.Name = "maxPacketRetriesNumericUpDown";
            this.maxPacketRetriesNumericUpDown.Size = new System.Drawing.Size(319, 20);
            this.maxPacketRetriesNumericUpDown.TabIndex = 17;
            this.maxPacketRetriesNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.maxPacketRetriesNumericUpDown.Enter += new System.EventHandler(this.maxPacketRetriesNumericUpDown_Enter);
            // 
            // maxPacketRetriesLabel
            // 
            this.maxPacketRetriesLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.maxPacketRetriesLabel.AutoSize = true;
            this.maxPacketRetriesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxPacketRetriesLabel.Location = new System.Drawing.Point(3, 223);
            this.maxPacketRetriesLabel.Margin = new System.Windows.Forms.Padding(3);
            this.maxPacketRetriesLabel.Name = "maxPacketRetriesLabel";
            this.maxPacketRetriesLabel.Size = new System.Drawing.Size(112, 13);
            this.maxPacketRetriesLabel.TabIndex = 36;
            this.maxPacketRetriesLabel.Text = "Max packet retries";
            this.maxPacketRetriesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ipPortTextBox
            // 
            this.ipPortTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ipPortTextBox.Location = new System.Drawing.Point(178, 66);
            this.ipPortTextBox.Name = "ipPortTextBox";
            this.ipPortTextBox.Size = new System.Drawing.Size(319, 20);
            this.ipPortTextBox.TabIndex = 14;
            this.ipPortTextBox.Enter += new System.EventHandler(this.ipPortTextBox_Enter);
            this.ipPortTextBox.Leave += new System.EventHandler(this.ipPortTextBox_Leave);
            // 
            // timeoutLabel
            // 
            this.timeoutLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.timeoutLabel.AutoSize = true;
            this.timeoutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeoutLabel.Location = new System.Drawing.Point(3, 172);
            this.timeoutLabel.Margin = new System.Windows.Forms.Padding(3);
            this.timeoutLabel.Name = "timeoutLabel";
            this.timeoutLabel.Size = new System.Drawing.Size(79, 13);
            this.timeoutLabel.TabIndex = 35;
            this.timeoutLabel.Text = "Timeout (ms)";
            this.timeoutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pollingRateLabel
            // 
            this.pollingRateLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pollingRateLabel.AutoSize = true;
            this.pollingRateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pollingRateLabel.Location = new System.Drawing.Point(3, 121);
            this.pollingRateLabel.Margin = new System.Windows.Forms.Padding(3);
            this.pollingRateLabel.Name = "pollingRateLabel";
            this.pollingRateLabel.Size = new System.Drawing.Size(98, 13);
            this.pollingRateLabel.TabIndex = 35;
            this.pollingRateLabel.Text = "Polling rate (ms)";
            this.pollingRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ipPortLabel
            // 
            this.ipPortLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ipPortLabel.AutoSize = true;
            this.ipPortLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipPortLabel.Location = new System.Drawing.Point(3, 70);
            this.ipPortLabel.Margin = new System.Windows.Forms.Padding(3);
            this.ipPortLabel.Name = "ipPortLabel";
            this.ipPortLabel.Size = new System.Drawing.Size(45, 13);
            this.ipPortLabel.TabIndex = 35;
            this.ipPortLabel.Text = "IP port";
            this.ipPortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ipAddressTextBox
            // 
            this.ipAddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ipAddressTextBox.Location = new System.Drawing.Point(178, 15);
            this.ipAddressTextBox.Name = "ipAddressTextBox";
            this.ipAddressTextBox.Size = new System.Drawing.Size(319, 20);
            this.ipAddressTextBox.TabIndex = 13;
            this.ipAddressTextBox.Enter += new System.EventHandler(this.ipAddressTextBox_Enter);
            this.ipAddressTextBox.Leave += new System.EventHandler(this.ipAddressTextBox_Leave);
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipAddressLabel.Location = new System.Drawing.Point(3, 19);
            this.ipAddressLabel.Margin = new System.Windows.Forms.Padding(3);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Size = new System.Drawing.Size(67, 13);
            this.ipAddressLabel.TabIndex = 34;
            this.ipAddressLabel.Text = "Host name";
            this.ipAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddOrEditModbusTcpDevicePage2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.modbusTcpDeviceTableLayoutPanel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AddOrEditModbusTcpDevicePage2";
            this.Size = new System.Drawing.Size(500, 310);
            this.modbusTcpDeviceTableLayoutPanel.ResumeLayout(false);
            this.modbusTcpDeviceTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pollingRateNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutRateNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxPacketRetriesNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TableLayoutPanel modbusTcpDeviceTableLayoutPanel;
        private TextBox ipAddressTextBox;
        private Label ipAddressLabel;
        private TextBox ipPortTextBox;
        private Label timeoutLabel;
        private Label pollingRateLabel;
        private Label ipPortLabel;
        private Label maxPacketRetriesLabel;
        private NumericUpDown maxPacketRetriesNumericUpDown;
        private NumericUpDown pollingRateNumericUpDown;
        private NumericUpDown timeoutRateNumericUpDown;
    }
}
