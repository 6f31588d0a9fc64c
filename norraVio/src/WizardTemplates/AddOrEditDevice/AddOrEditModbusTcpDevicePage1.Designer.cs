using System.ComponentModel;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
	partial class AddOrEditModbusTcpDevicePage1
	{
		private Label unitIdLabel;
		private Label holdingRegistersLabel;
		private Label inputRegistersLabel;
		private Label discreteInputsLabel;
		private Label coilsLabel;
		private Label deviceIdLabel;
		private TextBox modbusTcpDeviceIdTextBox;
		private TextBox unitIdTextBox;
		private TableLayoutPanel modbusTcpDeviceTableLayoutPanel;
		private TextBox numberOfCoilsTextBox;
		private TextBox numberOfHoldingRegistersTextBox;
		private TextBox numberOfDiscreteInputsTextBox;
		private TextBox numberOfInputRegistersTextBox;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
			this.unitIdLabel = new System.Windows.Forms.Label();
			this.holdingRegistersLabel = new System.Windows.Forms.Label();
			this.inputRegistersLabel = new System.Windows.Forms.Label();
			this.discreteInputsLabel = new System.Windows.Forms.Label();
			this.coilsLabel = new System.Windows.Forms.Label();
			this.deviceIdLabel = new System.Windows.Forms.Label();
			this.modbusTcpDeviceIdTextBox = new System.Windows.Forms.TextBox();
			this.unitIdTextBox = new System.Windows.Forms.TextBox();
			this.modbusTcpDeviceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.numberOfCoilsTextBox = new System.Windows.Forms.TextBox();
			this.numberOfHoldingRegistersTextBox = new System.Windows.Forms.TextBox();
			this.numberOfDiscreteInputsTextBox = new System.Windows.Forms.TextBox();
			this.numberOfInputRegistersTextBox = new System.Windows.Forms.TextBox();
			this.modbusTcpDeviceTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// unitIdLabel
			// 
			this.unitIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.unitIdLabel.AutoSize = true;
			this.unitIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.unitIdLabel.Location = new System.Drawing.Point(3, 70);
			this.unitIdLabel.Margin = new System.Windows.Forms.Padding(3);
			this.unitIdLabel.Name = "unitIdLabel";
			this.unitIdLabel.Size = new System.Drawing.Size(47, 13);
			this.unitIdLabel.TabIndex = 41;
			this.unitIdLabel.Text = "Unit ID";
			this.unitIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// holdingRegistersLabel
			// 
			this.holdingRegistersLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.holdingRegistersLabel.AutoSize = true;
			this.holdingRegistersLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.holdingRegistersLabel.Location = new System.Drawing.Point(3, 223);
			this.holdingRegistersLabel.Margin = new System.Windows.Forms.Padding(3);
			this.holdingRegistersLabel.Name = "holdingRegistersLabel";
			this.holdingRegistersLabel.Size = new System.Drawing.Size(162, 13);
			this.holdingRegistersLabel.TabIndex = 37;
			this.holdingRegistersLabel.Text = "Number of holding registers";
			this.holdingRegistersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// inputRegistersLabel
			// 
			this.inputRegistersLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.inputRegistersLabel.AutoSize = true;
			this.inputRegistersLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.inputRegistersLabel.Location = new System.Drawing.Point(3, 276);
			this.inputRegistersLabel.Margin = new System.Windows.Forms.Padding(3);
			this.inputRegistersLabel.Name = "inputRegistersLabel";
			this.inputRegistersLabel.Size = new System.Drawing.Size(149, 13);
			this.inputRegistersLabel.TabIndex = 36;
			this.inputRegistersLabel.Text = "Number of input registers";
			this.inputRegistersLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// discreteInputsLabel
			// 
			this.discreteInputsLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.discreteInputsLabel.AutoSize = true;
			this.discreteInputsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.discreteInputsLabel.Location = new System.Drawing.Point(3, 172);
			this.discreteInputsLabel.Margin = new System.Windows.Forms.Padding(3);
			this.discreteInputsLabel.Name = "discreteInputsLabel";
			this.discreteInputsLabel.Size = new System.Drawing.Size(152, 13);
			this.discreteInputsLabel.TabIndex = 38;
			this.discreteInputsLabel.Text = "Number of discrete inputs";
			this.discreteInputsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// coilsLabel
			// 
			this.coilsLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.coilsLabel.AutoSize = true;
			this.coilsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.coilsLabel.Location = new System.Drawing.Point(3, 121);
			this.coilsLabel.Margin = new System.Windows.Forms.Padding(3);
			this.coilsLabel.Name = "coilsLabel";
			this.coilsLabel.Size = new System.Drawing.Size(95, 13);
			this.coilsLabel.TabIndex = 39;
			this.coilsLabel.Text = "Number of coils";
			this.coilsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// deviceIdLabel
			// 
			this.deviceIdLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.deviceIdLabel.AutoSize = true;
			this.deviceIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.deviceIdLabel.Location = new System.Drawing.Point(3, 19);
			this.deviceIdLabel.Margin = new System.Windows.Forms.Padding(3);
			this.deviceIdLabel.Name = "deviceIdLabel";
			this.deviceIdLabel.Size = new System.Drawing.Size(64, 13);
			this.deviceIdLabel.TabIndex = 39;
			this.deviceIdLabel.Text = "Device ID";
			this.deviceIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// modbusTcpDeviceIdTextBox
			// 
			this.modbusTcpDeviceIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.modbusTcpDeviceIdTextBox.Location = new System.Drawing.Point(178, 15);
			this.modbusTcpDeviceIdTextBox.Name = "modbusTcpDeviceIdTextBox";
			this.modbusTcpDeviceIdTextBox.Size = new System.Drawing.Size(319, 20);
			this.modbusTcpDeviceIdTextBox.TabIndex = 13;
			this.modbusTcpDeviceIdTextBox.Enter += new System.EventHandler(this.modbusTcpDeviceIdTextBox_Enter);
			this.modbusTcpDeviceIdTextBox.Leave += new System.EventHandler(this.modbusTcpDeviceIdTextBox_Leave);
			// 
			// unitIdTextBox
			// 
			this.unitIdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.unitIdTextBox.Location = new System.Drawing.Point(178, 66);
			this.unitIdTextBox.Name = "unitIdTextBox";
			this.unitIdTextBox.Size = new System.Drawing.Size(319, 20);
			this.unitIdTextBox.TabIndex = 14;
			this.unitIdTextBox.Enter += new System.EventHandler(this.unitIdTextBox_Enter);
			this.unitIdTextBox.Leave += new System.EventHandler(this.unitIdTextBox_Leave);
			// 
			// modbusTcpDeviceTableLayoutPanel
			// 
			this.modbusTcpDeviceTableLayoutPanel.ColumnCount = 2;
			this.modbusTcpDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
			this.modbusTcpDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.unitIdTextBox, 1, 1);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.modbusTcpDeviceIdTextBox, 1, 0);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.deviceIdLabel, 0, 0);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.coilsLabel, 0, 2);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.discreteInputsLabel, 0, 3);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.inputRegistersLabel, 0, 5);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.holdingRegistersLabel, 0, 4);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.unitIdLabel, 0, 1);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.numberOfCoilsTextBox, 1, 2);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.numberOfHoldingRegistersTextBox, 1, 4);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.numberOfDiscreteInputsTextBox, 1, 3);
			this.modbusTcpDeviceTableLayoutPanel.Controls.Add(this.numberOfInputRegistersTextBox, 1, 5);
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
			this.modbusTcpDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.modbusTcpDeviceTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
			this.modbusTcpDeviceTableLayoutPanel.TabIndex = 12;
			// 
			// numberOfCoilsTextBox
			// 
			this.numberOfCoilsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.numberOfCoilsTextBox.Location = new System.Drawing.Point(178, 117);
			this.numberOfCoilsTextBox.Name = "numberOfCoilsTextBox";
			this.numberOfCoilsTextBox.Size = new System.Drawing.Size(319, 20);
			this.numberOfCoilsTextBox.TabIndex = 15;
			this.numberOfCoilsTextBox.Enter += new System.EventHandler(this.positiveInteger_Enter);
			this.numberOfCoilsTextBox.Leave += new System.EventHandler(this.positiveInteger_Leave);
			// 
			// numberOfHoldingRegistersTextBox
			// 
			this.numberOfHoldingRegistersTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.numberOfHoldingRegistersTextBox.Location = new System.Drawing.Point(178, 219);
			this.numberOfHoldingRegistersTextBox.Name = "numberOfHoldingRegistersTextBox";
			this.numberOfHoldingRegistersTextBox.Size = new System.Drawing.Size(319, 20);
			this.numberOfHoldingRegistersTextBox.TabIndex = 17;
			this.numberOfHoldingRegistersTextBox.Enter += new System.EventHandler(this.positiveInteger_Enter);
			this.numberOfHoldingRegistersTextBox.Leave += new System.EventHandler(this.positiveInteger_Leave);
			// 
			// numberOfDiscreteInputsTextBox
			// 
			this.numberOfDiscreteInputsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.numberOfDiscreteInputsTextBox.Location = new System.Drawing.Point(178, 168);
			this.numberOfDiscreteInputsTextBox.Name = "numberOfDiscreteInputsTextBox";
			this.numberOfDiscreteInputsTextBox.Size = new System.Drawing.Size(319, 20);
			this.numberOfDiscreteInputsTextBox.TabIndex = 16;
			this.numberOfDiscreteInputsTextBox.Enter += new System.EventHandler(this.positiveInteger_Enter);
			this.numberOfDiscreteInputsTextBox.Leave += new System.EventHandler(this.positiveInteger_Leave);
			// 
			// numberOfInputRegistersTextBox
			// 
			this.numberOfInputRegistersTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.numberOfInputRegistersTextBox.Location = new System.Drawing.Point(178, 272);
			this.numberOfInputRegistersTextBox.Name = "numberOfInputRegistersTextBox";
			this.numberOfInputRegistersTextBox.Size = new System.Drawing.Size(319, 20);
			this.numberOfInputRegistersTextBox.TabIndex = 18;
			this.numberOfInputRegistersTextBox.Enter += new System.EventHandler(this.positiveInteger_Enter);
			this.numberOfInputRegistersTextBox.Leave += new System.EventHandler(this.positiveInteger_Leave);
			// 
			// AddOrEditModbusTcpDevicePage1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.modbusTcpDeviceTableLayoutPanel);
			this.Name = "AddOrEditModbusTcpDevicePage1";
			this.Size = new System.Drawing.Size(500, 310);
			this.modbusTcpDeviceTableLayoutPanel.ResumeLayout(false);
			this.modbusTcpDeviceTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
