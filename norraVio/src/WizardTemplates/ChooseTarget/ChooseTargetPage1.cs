/*
 * Lists each target in ChooseTargetProps.FoundTargets, keyed by IP address, as a row with a radio
 * button, an editable name, a read-only address and a read-only environment type. Picking a radio
 * button stores that row's text boxes in fields. ControlsCompleted then requires a pick and
 * rejects the name "Unassigned". Save sends an edited name to the target through
 * SessionHandler.SendNameToTarget, fills the TargetInfo, and returns the result of
 * ConnectToTarget.Connect. All radio buttons share one panel, so Windows Forms lets only one be
 * checked at a time.
 */
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.ChooseTarget {
  public class ChooseTargetPage1 : WizardPage {
    System.ComponentModel.IContainer components;
    /// <summary>
    /// These are set by radioButton_CheckedChanged to the row's columns 1, 2 and 3, and stay null
    /// until a button changes.
    /// </summary>
    TextBox targetNameTextBoxChosen;
    TextBox targetIpAddressTextBoxChosen;
    TextBox configFileNameTextBoxChosen;
    bool targetChosen = false;

    public ChooseTargetPage1() {
      InitializeComponent();
      Dock = DockStyle.Fill;
      this.ToolTip = "Choose the discovered target on the local network that you wish to connect to.";
    }

    public override void LoadPage() {

      // Row 0 holds the header labels, so targets start at row 1. The radio button's Tag keeps the
      // row number for the handler.
      int rowIndex = 1;
      foreach (KeyValuePair<IPAddress, rIoTShared.JsonClassObjects.TargetInfo> foundTarget in ChooseTargetProps.FoundTargets) {
        RadioButton radioButton = new RadioButton();
        radioButton.Name = "target" + (rowIndex + 1) + "RadioButton";
        radioButton.Text = "";
        radioButton.CheckedChanged += radioButton_CheckedChanged;
        radioButton.Tag = rowIndex;

        // Left enabled so the user can rename the target before saving.
        TextBox targetNameTextBox = new TextBox();
        targetNameTextBox.Dock = DockStyle.Fill;
        targetNameTextBox.Name = "target" + (rowIndex + 1) + "NameTextBox";
        targetNameTextBox.Text = foundTarget.Value.Properties.Name;
        targetNameTextBox.Tag = foundTarget.Key;

        TextBox targetIpAddressTextBox = new TextBox();
        targetIpAddressTextBox.Dock = DockStyle.Fill;
        targetIpAddressTextBox.Name = "target" + (rowIndex + 1) + "IpAddressTextBox";
        targetIpAddressTextBox.Text = foundTarget.Key.ToString();
        targetIpAddressTextBox.Tag = foundTarget.Key;
        targetIpAddressTextBox.Enabled = false;

        TextBox targetEnvironmentTextBox = new TextBox();
        targetEnvironmentTextBox.Dock = DockStyle.Fill;
        targetEnvironmentTextBox.Name = "target" + (rowIndex + 1) + "TypeTextBox";
        // Shows the enum member name. A value with no defined member gives null, which shows as
        // empty text.
        targetEnvironmentTextBox.Text = Enum.GetName(typeof(rIoTCommon.EnvironmentType), foundTarget.Value.Properties.EnvironmentType);
        targetEnvironmentTextBox.Tag = foundTarget.Value.Properties.EnvironmentType;
        targetEnvironmentTextBox.Enabled = false;

        chooseDeviceTableLayoutPanel.Controls.Add(radioButton, 0, rowIndex);
        chooseDeviceTableLayoutPanel.Controls.Add(targetNameTextBox, 1, rowIndex);
        chooseDeviceTableLayoutPanel.Controls.Add(targetIpAddressTextBox, 2, rowIndex);
        chooseDeviceTableLayoutPanel.Controls.Add(targetEnvironmentTextBox, 3, rowIndex);

        rowIndex++;
      }

      chooseDeviceTableLayoutPanel.Controls.Add(new Label(), 0, rowIndex);
    }

    public override bool ControlsCompleted() {

      bool result = targetNameTextBoxChosen != null && configFileNameTextBoxChosen != null;

      // Completion rests on whether any button has been checked. The name test below can still
      // turn it false.
      result = targetChosen;

      if (targetNameTextBoxChosen != null) { 
        // A picked row whose name is still "Unassigned" sets ValidationMessage and returns false.
        if (targetNameTextBoxChosen.Text == "Unassigned") {
          this.ValidationMessage = "Cannot choose target with name \"Unassigned\", name the target, or choose another.";
          result = false;
        }
      }
      return result;
    }

    public override bool Save() {
      
      try {
        string targetIpAddress = targetIpAddressTextBoxChosen.Text.ToString();
        // The address text is the dictionary key. An address not in FoundTargets throws, and the
        // catch logs it and returns false. With no row picked, the null field throws the same way.
        rIoTShared.JsonClassObjects.TargetInfo targetInfo = ChooseTargetProps.FoundTargets[IPAddress.Parse(targetIpAddress)];
        // Only an edited name is sent. If sending fails, Save stops and the stored name is
        // unchanged; otherwise the TargetInfo takes the new name.
        if (targetInfo.Properties.Name != targetNameTextBoxChosen.Text) {
          if (!Utility.SessionHandler.SendNameToTarget(targetIpAddress, targetNameTextBoxChosen.Text)) {
            return false;
          } else {
            targetInfo.Properties.Name = targetNameTextBoxChosen.Text;
          }
        }
        targetInfo.IpAddress = targetIpAddress;
        return norraVio.Utility.ConnectToTarget.Connect(targetInfo, ExplorerForm.Wizard);
      } catch (Exception e) {
        ExplorerForm.EventsHelper.NewEvent(new rIoTShared.rIoTEvent(rIoTShared.EventType.Error, "Error choosing target: " + e.ToString()), false);
        return false;
      }
    }

    void radioButton_CheckedChanged(object sender, EventArgs e) {
      RadioButton radioButton = sender as RadioButton;
      // This runs both for the button being checked and for one being unchecked. Either way, the
      // fields take the sender's row, while targetChosen only ever becomes true.
      int rowIndex = int.Parse(radioButton.Tag.ToString());
      targetNameTextBoxChosen = chooseDeviceTableLayoutPanel.GetControlFromPosition(1, rowIndex) as TextBox;
      targetIpAddressTextBoxChosen = chooseDeviceTableLayoutPanel.GetControlFromPosition(2, rowIndex) as TextBox;
      configFileNameTextBoxChosen = chooseDeviceTableLayoutPanel.GetControlFromPosition(3, rowIndex) as TextBox;

      if (radioButton.Checked) {
        targetChosen = true;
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
            this.chooseDeviceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.targetNameLabel = new System.Windows.Forms.Label();
            this.targetTypeLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chooseDeviceTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chooseDeviceTableLayoutPanel
            // 
            this.chooseDeviceTableLayoutPanel.ColumnCount = 4;
            this.chooseDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.chooseDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.chooseDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.chooseDeviceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.chooseDeviceTableLayoutPanel.Controls.Add(this.targetNameLabel, 1, 0);
            this.chooseDeviceTableLayoutPanel.Controls.Add(this.targetTypeLabel, 3, 0);
            this.chooseDeviceTableLayoutPanel.Controls.Add(this.label1, 2, 0);
            this.chooseDeviceTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chooseDeviceTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.chooseDeviceTableLayoutPanel.Name = "chooseDeviceTableLayoutPanel";
            this.chooseDeviceTableLayoutPanel.RowCount = 6;
            this.chooseDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.chooseDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.chooseDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.chooseDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.chooseDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.chooseDeviceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.chooseDeviceTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.chooseDeviceTableLayoutPanel.TabIndex = 21;
            // 
            // targetNameLabel
            // 
            this.targetNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.targetNameLabel.AutoSize = true;
            this.targetNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.targetNameLabel.Location = new System.Drawing.Point(28, 19);
            this.targetNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.targetNameLabel.Name = "targetNameLabel";
            this.targetNameLabel.Size = new System.Drawing.Size(78, 13);
            this.targetNameLabel.TabIndex = 15;
            this.targetNameLabel.Text = "Target name";
            this.targetNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // targetTypeLabel
            // 
            this.targetTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.targetTypeLabel.AutoSize = true;
            this.targetTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.targetTypeLabel.Location = new System.Drawing.Point(328, 19);
            this.targetTypeLabel.Margin = new System.Windows.Forms.Padding(3);
            this.targetTypeLabel.Name = "targetTypeLabel";
            this.targetTypeLabel.Size = new System.Drawing.Size(72, 13);
            this.targetTypeLabel.TabIndex = 17;
            this.targetTypeLabel.Text = "Target type";
            this.targetTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(178, 19);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "IP address";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChooseTargetPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chooseDeviceTableLayoutPanel);
            this.Name = "ChooseTargetPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.chooseDeviceTableLayoutPanel.ResumeLayout(false);
            this.chooseDeviceTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel chooseDeviceTableLayoutPanel;
    private System.Windows.Forms.Label targetNameLabel;
    private System.Windows.Forms.Label targetTypeLabel;
    private System.Windows.Forms.Label label1;
  }
}
