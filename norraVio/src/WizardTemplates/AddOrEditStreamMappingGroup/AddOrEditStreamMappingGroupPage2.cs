/*
 * Lets the user choose which of three mapping kinds (server stream, REST endpoint, email) a stream
 * mapping group holds, then builds the wizard pages that follow to match. LoadPage presets the
 * check boxes from the group being edited and enables each one from the global configuration.
 * ControlsCompleted runs the checks in a fixed order: at least one box ticked, then (in edit mode)
 * a confirmation that removes unticked kinds from the group, then each ticked kind's configuration
 * prerequisite. Only after all of these pass does it rebuild the wizard pages from slot 3 onward.
 * The group object and ExplorerForm.Wizard are shared state: every follow-up page receives the
 * same group reference, so removals made here are already applied when those pages run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rIoTShared;
using rIoTShared.StreamMappingGroups;
using rIoTUi;
using rIoTUi.Wizard;

namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    #region AddOrEditStreamMappingGroupPage2
    /// <summary>
    /// Wizard step that picks which mapping kinds a group holds, and in edit mode deletes the kinds
    /// the user unticks.
    /// </summary>
    public class AddOrEditStreamMappingGroupPage2 : WizardPage
    {
        /// <summary>
        /// Read by LoadPage and ControlsCompleted and passed unchanged to every follow-up page, so
        /// all pages work on one group instance.
        /// </summary>
        private readonly StreamMappingGroup streamMappingGroupToEdit;

        #region Ctor
        /// <summary>
        /// A null group means add mode; otherwise that group is edited in place and handed on to
        /// the follow-up pages.
        /// </summary>
        public AddOrEditStreamMappingGroupPage2(StreamMappingGroup _streamMappingGroupToEdit = null)
        {
            // Must run before LoadPage, which reads and sets the check boxes created here.
            InitializeComponent();
            Dock = DockStyle.Fill;
            streamMappingGroupToEdit = _streamMappingGroupToEdit;
            Paint += AddOrEditStreamMappingGroupPage2_Paint;
            ToolTip = "Select which type of mappings you would like to add to the created stream mapping group.";
        }
        #endregion

        #region WizardPage Methods
        public override void LoadPage()
        {
            // Only the window title differs between the add and edit cases here; the edit-only
            // presets follow.
            ExplorerForm.Wizard.Text = streamMappingGroupToEdit == null ? "Add Stream Mapping Group" : "Edit Stream Mapping Group";
            //Add any checkbox touch ups upon page load here
            if (streamMappingGroupToEdit != null)
            {
                // In edit mode each box starts ticked when the group already holds at least one
                // mapping of that kind.
                addServerStreamMappingsCheckBox.Checked = streamMappingGroupToEdit.GetMappings(MappingType.ServerStream).Count > 0;
                addRestEndpointMappingsCheckBox.Checked = streamMappingGroupToEdit.GetMappings(MappingType.RestEndpoint).Count > 0;
                addEmailMappingsCheckBox.Checked = streamMappingGroupToEdit.GetMappings(MappingType.Email).Count > 0;
            }

            // Enabled follows the prerequisites, but a box ticked above stays enabled so it can be
            // unticked, which is why ControlsCompleted checks the same prerequisites again.
            addServerStreamMappingsCheckBox.Enabled = addServerStreamMappingsCheckBox.Checked || rIoTConfig.GRef.ServerDeviceList.Any(sd => sd.Streams.Count > 0);
            addRestEndpointMappingsCheckBox.Enabled = addRestEndpointMappingsCheckBox.Checked || rIoTConfig.GRef.RestEndpointList.Count > 0;
            // The email box is usable only once outbound email settings exist, the same flag
            // ControlsCompleted tests again before adding the email page.
            addEmailMappingsCheckBox.Enabled = addEmailMappingsCheckBox.Checked || rIoTConfig.GRef.WebProperties.AreOutboundEmailSettingsSet;
        }

        public override bool ControlsCompleted()
        {
            // Cleared first so an earlier failure's message does not stay shown after a later
            // pass.
            ValidationMessage = string.Empty;

            // This check comes before the deletion block, so unticking every box fails here
            // without touching the group's mappings.
            if (!(addServerStreamMappingsCheckBox.Checked || addRestEndpointMappingsCheckBox.Checked || addEmailMappingsCheckBox.Checked))
            {
                ValidationMessage = "Please select at least one type of mapping to add to continue.";
                return false;
            }

            //This triggers if any previously defined mappings cannot be added, offers to delete it
            #region CheckForDeletion
            if (streamMappingGroupToEdit != null)
            {
                // A kind is deleted only if it is unticked and the group already holds mappings of
                // it.
                bool deleteServerStreamMapping = addServerStreamMappingsCheckBox.Checked == false && streamMappingGroupToEdit.GetMappings(MappingType.ServerStream).Count > 0;
                bool deleteRestEndpointMapping = addRestEndpointMappingsCheckBox.Checked == false && streamMappingGroupToEdit.GetMappings(MappingType.RestEndpoint).Count > 0;
                bool deleteEmailMapping = addEmailMappingsCheckBox.Checked == false && streamMappingGroupToEdit.GetMappings(MappingType.Email).Count > 0;
                // The dialog appears only when at least one kind would lose mappings. For example,
                // a group holding two email mappings with the email box unticked lists only "Email
                // Mappings".
                if (deleteServerStreamMapping || deleteRestEndpointMapping || deleteEmailMapping)
                {

                    // The default button is No, so pressing Enter keeps the mappings; declining
                    // returns false before anything is removed.
                    if (MessageBox.Show("The client stream mapping being edited has mappings defined for one or more types that were not selected: " +
                        (deleteServerStreamMapping ? "\nServer Stream Mappings" : string.Empty) +
                        (deleteRestEndpointMapping ? "\nRest Endpoint Mappings" : string.Empty) +
                        (deleteEmailMapping ? "\nEmail Mappings" : string.Empty) +
                        "\nThese mappings will be deleted if you continue, would you like to?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        ValidationMessage = "Please choose which types of mappings you would like to have before continuing.";
                        return false;
                    }

                    // Mappings are removed by name; the local variable only receives the removed
                    // value.
                    foreach (StreamMappingBase mb in streamMappingGroupToEdit.Mappings.Values)
                    {
                        // Mappings whose Type matches none of these three cases fall through the
                        // switch and are kept.
                        switch (mb.Type)
                        {
                            case MappingType.Email:
                                if (deleteEmailMapping)
                                {
                                    streamMappingGroupToEdit.Mappings.TryRemove(mb.Name, out StreamMappingBase dummyVar);
                                }
                                break;
                            case MappingType.RestEndpoint:
                                if (deleteRestEndpointMapping)
                                {
                                    streamMappingGroupToEdit.Mappings.TryRemove(mb.Name, out StreamMappingBase dummyVar);
                                }
                                break;
                            case MappingType.ServerStream:
                                if (deleteServerStreamMapping)
                                {
                                    streamMappingGroupToEdit.Mappings.TryRemove(mb.Name, out StreamMappingBase dummyVar);
                                }
                                break;
                        }
                    }
                }
            }
            #endregion

            //Check if zero server streams to check, dont add pages
            if (addServerStreamMappingsCheckBox.Checked)
            {
                // Any server device with at least one stream is enough.
                if (!rIoTConfig.GRef.ServerDeviceList.Any(sd => sd.Streams.Count > 0))
                {
                    // Deletions made above are not undone when this or a later check returns
                    // false, so the group stays without those mappings even though the page does
                    // not advance.
                    ValidationMessage = "Cannot add server stream mappings because no server streams are currently defined.";
                    return false;
                }
            }

            //Check if zero rest endpoint streams to check, dont add pages
            if (addRestEndpointMappingsCheckBox.Checked && rIoTConfig.GRef.RestMapTemplateDictionaries.Values.Count == 0)
            {
                // Whether REST mappings can be added is judged by RestMapTemplateDictionaries
                // holding any value.
                ValidationMessage = "Cannot add REST endpoint mappings because no server streams are currently defined.";
                return false;
            }

            //Check if zero email settings set
            if (addEmailMappingsCheckBox.Checked && !rIoTConfig.GRef.WebProperties.AreOutboundEmailSettingsSet)
            {
                // A ticked email box with no outbound settings fails here even in edit mode, where
                // LoadPage left the box enabled because it started ticked.
                ValidationMessage = "Cannot add email mappings because outbound email settings are not configured.";
                return false;
            }

            #region AddWizardPagesDynamic
            //Remove all wizard pages after this one, then add back in the types needed
            int pageCount = ExplorerForm.Wizard.WizardPages.Count;
            // Clears the follow-up pages so going back and changing the ticks does not leave pages
            // for dropped kinds.
            for (int i = 3; i <= pageCount; i++)
            {
                // pageCount is read once before the loop, so removals cannot shorten it; a count
                // of 5 passes 3, 4 and 5 to Remove.
                ExplorerForm.Wizard.WizardPages.Remove(i);
            }

            //Start is the index AFTER this page. so 3
            int pageIndex = 3;
            // Follow-up pages take consecutive slots from 3 in a fixed order: server streams,
            // REST, email. With only REST and email ticked, REST goes to 3 and email to 4.
            if (addServerStreamMappingsCheckBox.Checked)
            {
                // In add mode streamMappingGroupToEdit is null, so each follow-up page receives
                // null.
                ExplorerForm.Wizard.WizardPages[pageIndex] = new AddOrEditStreamMappingServerStreamsPage(streamMappingGroupToEdit);
                pageIndex++;
            }

            if (addRestEndpointMappingsCheckBox.Checked)
            {
                ExplorerForm.Wizard.WizardPages[pageIndex] = new AddOrEditStreamMappingRestEndpointsPage(streamMappingGroupToEdit);
                pageIndex++;
            }

            if (addEmailMappingsCheckBox.Checked)
            {
                ExplorerForm.Wizard.WizardPages[pageIndex] = new AddOrEditStreamMappingEmailsPage(streamMappingGroupToEdit);
                pageIndex++;
            }

            // Set after all follow-up pages have been added, whichever kinds were ticked.
            ExplorerForm.Wizard.WizardPages.PageLocation = WizardPageLocation.End;

            #endregion

            return true;
        }

        /// <summary>
        /// Nothing to store here; deletions and page changes are applied in ControlsCompleted.
        /// </summary>
        public override bool Save()
        {
            return true;
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs on every repaint, so the button text is set again each time this page is drawn.
        /// </summary>
        private void AddOrEditStreamMappingGroupPage2_Paint(object sender, PaintEventArgs e)
        {
            ExplorerForm.Wizard.ChangeNextButtonText(false);
        }
        #endregion

        #region Dispose / InitializeComponent
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, and only if it was ever
            // created; the base class then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private TableLayoutPanel addStreamMappingLayoutPanel;
        private Label addServerStreamMappingsLabel;
        private Label addRestEndpointMappingsLabel;
        private Label AddEmailAlertMappingsLabel;
        private CheckBox addEmailMappingsCheckBox;
        private CheckBox addRestEndpointMappingsCheckBox;
        private CheckBox addServerStreamMappingsCheckBox;

        /// <summary>
        /// Builds a two-column table, 70% and 30% wide, with six rows of one sixth each. Labels sit
        /// in column 0 and check boxes in column 1 of rows 0 to 2, in the order server stream,
        /// REST, email; rows 3 to 5 stay empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.addStreamMappingLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.addEmailMappingsCheckBox = new System.Windows.Forms.CheckBox();
            this.addRestEndpointMappingsCheckBox = new System.Windows.Forms.CheckBox();
            this.addServerStreamMappingsLabel = new System.Windows.Forms.Label();
            this.addRestEndpointMappingsLabel = new System.Windows.Forms.Label();
            this.AddEmailAlertMappingsLabel = new System.Windows.Forms.Label();
            this.addServerStreamMappingsCheckBox = new System.Windows.Forms.CheckBox();
            this.addStreamMappingLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // addStreamMappingLayoutPanel
            //
            this.addStreamMappingLayoutPanel.ColumnCount = 2;
            this.addStreamMappingLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.addStreamMappingLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addStreamMappingLayoutPanel.Controls.Add(this.addEmailMappingsCheckBox, 1, 2);
            this.addStreamMappingLayoutPanel.Controls.Add(this.addRestEndpointMappingsCheckBox, 1, 1);
            this.addStreamMappingLayoutPanel.Controls.Add(this.addServerStreamMappingsLabel, 0, 0);
            this.addStreamMappingLayoutPanel.Controls.Add(this.addRestEndpointMappingsLabel, 0, 1);
            this.addStreamMappingLayoutPanel.Controls.Add(this.AddEmailAlertMappingsLabel, 0, 2);
            this.addStreamMappingLayoutPanel.Controls.Add(this.addServerStreamMappingsCheckBox, 1, 0);
            this.addStreamMappingLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addStreamMappingLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addStreamMappingLayoutPanel.Name = "addStreamMappingLayoutPanel";
            this.addStreamMappingLayoutPanel.RowCount = 6;
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addStreamMappingLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addStreamMappingLayoutPanel.TabIndex = 21;
            //
            // addEmailMappingsCheckBox
            //
            this.addEmailMappingsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addEmailMappingsCheckBox.AutoSize = true;
            this.addEmailMappingsCheckBox.Location = new System.Drawing.Point(353, 120);
            this.addEmailMappingsCheckBox.Name = "addEmailMappingsCheckBox";
            this.addEmailMappingsCheckBox.Size = new System.Drawing.Size(144, 14);
            this.addEmailMappingsCheckBox.TabIndex = 34;
            this.addEmailMappingsCheckBox.UseVisualStyleBackColor = true;
            //
            // addRestEndpointMappingsCheckBox
            //
            this.addRestEndpointMappingsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addRestEndpointMappingsCheckBox.AutoSize = true;
            this.addRestEndpointMappingsCheckBox.Location = new System.Drawing.Point(353, 69);
            this.addRestEndpointMappingsCheckBox.Name = "addRestEndpointMappingsCheckBox";
            this.addRestEndpointMappingsCheckBox.Size = new System.Drawing.Size(144, 14);
            this.addRestEndpointMappingsCheckBox.TabIndex = 33;
            this.addRestEndpointMappingsCheckBox.UseVisualStyleBackColor = true;
            //
            // addServerStreamMappingsLabel
            //
            this.addServerStreamMappingsLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.addServerStreamMappingsLabel.AutoSize = true;
            this.addServerStreamMappingsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addServerStreamMappingsLabel.Location = new System.Drawing.Point(3, 19);
            this.addServerStreamMappingsLabel.Margin = new System.Windows.Forms.Padding(3);
            this.addServerStreamMappingsLabel.Name = "addServerStreamMappingsLabel";
            this.addServerStreamMappingsLabel.Size = new System.Drawing.Size(166, 13);
            this.addServerStreamMappingsLabel.TabIndex = 28;
            this.addServerStreamMappingsLabel.Text = "Add server stream mappings";
            this.addServerStreamMappingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // addRestEndpointMappingsLabel
            //
            this.addRestEndpointMappingsLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.addRestEndpointMappingsLabel.AutoSize = true;
            this.addRestEndpointMappingsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.addRestEndpointMappingsLabel.Location = new System.Drawing.Point(3, 70);
            this.addRestEndpointMappingsLabel.Margin = new System.Windows.Forms.Padding(3);
            this.addRestEndpointMappingsLabel.Name = "addRestEndpointMappingsLabel";
            this.addRestEndpointMappingsLabel.Size = new System.Drawing.Size(176, 13);
            this.addRestEndpointMappingsLabel.TabIndex = 30;
            this.addRestEndpointMappingsLabel.Text = "Add REST endpoint mappings";
            this.addRestEndpointMappingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // AddEmailAlertMappingsLabel
            //
            this.AddEmailAlertMappingsLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.AddEmailAlertMappingsLabel.AutoSize = true;
            this.AddEmailAlertMappingsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AddEmailAlertMappingsLabel.Location = new System.Drawing.Point(3, 121);
            this.AddEmailAlertMappingsLabel.Margin = new System.Windows.Forms.Padding(3);
            this.AddEmailAlertMappingsLabel.Name = "AddEmailAlertMappingsLabel";
            this.AddEmailAlertMappingsLabel.Size = new System.Drawing.Size(154, 13);
            this.AddEmailAlertMappingsLabel.TabIndex = 31;
            this.AddEmailAlertMappingsLabel.Text = "Add email / text mappings";
            this.AddEmailAlertMappingsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // addServerStreamMappingsCheckBox
            //
            this.addServerStreamMappingsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.addServerStreamMappingsCheckBox.AutoSize = true;
            this.addServerStreamMappingsCheckBox.Location = new System.Drawing.Point(353, 18);
            this.addServerStreamMappingsCheckBox.Name = "addServerStreamMappingsCheckBox";
            this.addServerStreamMappingsCheckBox.Size = new System.Drawing.Size(144, 14);
            this.addServerStreamMappingsCheckBox.TabIndex = 32;
            this.addServerStreamMappingsCheckBox.UseVisualStyleBackColor = true;
            //
            // AddOrEditStreamMappingPage2
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addStreamMappingLayoutPanel);
            this.Name = "AddOrEditStreamMappingPage2";
            this.Size = new System.Drawing.Size(500, 310);
            this.addStreamMappingLayoutPanel.ResumeLayout(false);
            this.addStreamMappingLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
    #endregion
}
