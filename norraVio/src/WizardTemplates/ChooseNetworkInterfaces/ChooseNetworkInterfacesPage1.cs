/*
 * Shows one row per supplied IP address, each with a check box and a read-only text box holding
 * the address, under a header row with a check-all box. Checking or unchecking a row adds or
 * removes its address in ChooseNetworkInterfacesProps.ChosenNetworkInterfaces straight away. That
 * list is therefore the page's result, and Save does no further work. The check-all box sets the
 * row boxes, which in turn raise the per-row handler.
 */
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using norraVio.Utility;
using System.Drawing;

namespace norraVio.WizardTemplates.ChooseNetworkInterfaces {
  public class ChooseNetworkInterfacesPage1 : WizardPage {
    System.ComponentModel.IContainer components;
    /// <summary>
    /// Addresses from the constructor. LoadPage makes one row per entry, in list order.
    /// </summary>
    List<IPAddress> networkInterfaceIpAddressList;


    public ChooseNetworkInterfacesPage1(List<IPAddress> _networkInterfaceIpAddressList) {
      InitializeComponent();
      Dock = DockStyle.Fill;
      networkInterfaceIpAddressList = _networkInterfaceIpAddressList;
      this.ToolTip = "Select only the network interfaces on which you wish to broadcast to discover targets.";
    }

    public override void LoadPage() {
      // Row 0 holds the check-all box and the header label from InitializeComponent, so address
      // rows start at 1.
      int rowIndex = 1;
      foreach (IPAddress ipAddress in networkInterfaceIpAddressList) {


        CheckBox checkBox = new CheckBox();
        checkBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        checkBox.CheckAlign = ContentAlignment.MiddleCenter;
        checkBox.Name = "ipAddress" + (rowIndex + 1) + "CheckBox";
        checkBox.Text = "";
        checkBox.CheckedChanged += checkBox_CheckedChanged;
        // The row number lets checkBox_CheckedChanged find this row's address box in column 1.
        checkBox.Tag = rowIndex;

        TextBox targetIpAddressTextBox = new TextBox();
        targetIpAddressTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        targetIpAddressTextBox.Name = "ipAddress" + (rowIndex + 1) + "TextBox";
        targetIpAddressTextBox.Text = ipAddress.ToString();
        // Disabled so the text stays the address that the handler parses back with
        // IPAddress.Parse.
        targetIpAddressTextBox.Enabled = false;

        // The designer makes six 25-pixel rows (0 to 5). From row 5 on, each address adds one more
        // row, so six addresses end with RowCount 8.
        if (rowIndex >= 5) {
          chooseNetworkInterfacesTableLayoutPanel.RowCount++;
          chooseNetworkInterfacesTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
        }

        chooseNetworkInterfacesTableLayoutPanel.Controls.Add(checkBox, 0, rowIndex);
        chooseNetworkInterfacesTableLayoutPanel.Controls.Add(targetIpAddressTextBox, 1, rowIndex);

        rowIndex++;
      }

      chooseNetworkInterfacesTableLayoutPanel.Controls.Add(new Label(), 0, rowIndex);
    }

    public override bool ControlsCompleted() {
      return true;
    }

    public override bool Save() {
      try {        
        return true;
      } catch (Exception e) {
        ExplorerForm.EventsHelper.NewEvent(new rIoTShared.rIoTEvent(rIoTShared.EventType.Error, "Error choosing network interfaces: " + e.ToString()), false);
        return false;
      }
    }

    void checkBox_CheckedChanged(object sender, EventArgs e) {
      CheckBox checkBox = sender as CheckBox;
      int rowIndex = int.Parse(checkBox.Tag.ToString());
      IPAddress ipAddress = IPAddress.Parse((chooseNetworkInterfacesTableLayoutPanel.GetControlFromPosition(1, rowIndex) as TextBox).Text);
      if (checkBox.Checked) {
        // The Contains checks keep the shared list free of duplicates and skip removing an address
        // that is not in it.
        if (!ChooseNetworkInterfacesProps.ChosenNetworkInterfaces.Contains(ipAddress)) {
          ChooseNetworkInterfacesProps.ChosenNetworkInterfaces.Add(ipAddress);
        }
      } else {
        if (ChooseNetworkInterfacesProps.ChosenNetworkInterfaces.Contains(ipAddress)) {
          ChooseNetworkInterfacesProps.ChosenNetworkInterfaces.Remove(ipAddress);
        }
      }
    }

    private void checkAllCheckBox_CheckedChanged(object sender, EventArgs e) {
      // Setting a row box's Checked raises checkBox_CheckedChanged, so this updates the shared
      // list as well. The check-all box is itself in the panel and is set to its own value. Hidden
      // boxes are cleared instead of following it.
      foreach (Control control in chooseNetworkInterfacesTableLayoutPanel.Controls) {
        if (control.GetType() == typeof(CheckBox)) {
          CheckBox cb = control as CheckBox;
          if (cb.Visible) {
            cb.Checked = (sender as CheckBox).Checked;
          } else {
            cb.Checked = false;
          }
        }
      }
    }
    #region Component Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
            this.chooseNetworkInterfacesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.checkAllCheckBox = new System.Windows.Forms.CheckBox();
            this.chooseNetworkInterfacesTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chooseNetworkInterfacesTableLayoutPanel
            // 
            this.chooseNetworkInterfacesTableLayoutPanel.AutoScroll = true;
            this.chooseNetworkInterfacesTableLayoutPanel.ColumnCount = 3;
            this.chooseNetworkInterfacesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.chooseNetworkInterfacesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.chooseNetworkInterfacesTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.chooseNetworkInterfacesTableLayoutPanel.Controls.Add(this.ipAddressLabel, 1, 0);
            this.chooseNetworkInterfacesTableLayoutPanel.Controls.Add(this.checkAllCheckBox, 0, 0);
            this.chooseNetworkInterfacesTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chooseNetworkInterfacesTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.chooseNetworkInterfacesTableLayoutPanel.Name = "chooseNetworkInterfacesTableLayoutPanel";
            this.chooseNetworkInterfacesTableLayoutPanel.RowCount = 6;
            this.chooseNetworkInterfacesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseNetworkInterfacesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseNetworkInterfacesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseNetworkInterfacesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseNetworkInterfacesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseNetworkInterfacesTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.chooseNetworkInterfacesTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.chooseNetworkInterfacesTableLayoutPanel.TabIndex = 21;
            // 
            // ipAddressLabel
            // 
            this.ipAddressLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ipAddressLabel.AutoSize = true;
            this.ipAddressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ipAddressLabel.Location = new System.Drawing.Point(28, 6);
            this.ipAddressLabel.Margin = new System.Windows.Forms.Padding(3);
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Size = new System.Drawing.Size(128, 13);
            this.ipAddressLabel.TabIndex = 15;
            this.ipAddressLabel.Text = "Broadcast IP address";
            this.ipAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkAllCheckBox
            // 
            this.checkAllCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.checkAllCheckBox.AutoSize = true;
            this.checkAllCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkAllCheckBox.Location = new System.Drawing.Point(3, 5);
            this.checkAllCheckBox.Name = "checkAllCheckBox";
            this.checkAllCheckBox.Size = new System.Drawing.Size(19, 14);
            this.checkAllCheckBox.TabIndex = 19;
            this.checkAllCheckBox.UseVisualStyleBackColor = true;
            this.checkAllCheckBox.CheckedChanged += new System.EventHandler(this.checkAllCheckBox_CheckedChanged);
            // 
            // ChooseNetworkInterfacesPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chooseNetworkInterfacesTableLayoutPanel);
            this.Name = "ChooseNetworkInterfacesPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.chooseNetworkInterfacesTableLayoutPanel.ResumeLayout(false);
            this.chooseNetworkInterfacesTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel chooseNetworkInterfacesTableLayoutPanel;
    private System.Windows.Forms.Label ipAddressLabel;
    private System.Windows.Forms.CheckBox checkAllCheckBox;
  }
}
