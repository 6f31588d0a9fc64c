/*
 * Second page of a wizard that adds or edits a snapshot group: the user ticks server stream, REST
 * endpoint and email snapshot types and enters a count for each. LoadPage prefills the boxes from
 * an edited group or shows grey placeholders, then enables each type by what the global
 * configuration offers. On Next, ControlsCompleted parses the counts into fields, checks the
 * configuration again and replaces every wizard page from key 3 on with one follow-up page per
 * requested snapshot. Save then reads those same counts and, in edit mode, removes snapshots above
 * each new count from the group.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using rIoTUi.Wizard;
using rIoTShared;
using rIoTShared.SnapshotGroups;

namespace norraVio.WizardTemplates.AddOrEditSnapshotGroup
{
	/// <summary>
	/// Second wizard step: picks the snapshot types and counts, rebuilds the per-snapshot pages
	/// after it, and in edit mode trims surplus snapshots from the group.
	/// </summary>
	public class AddOrEditSnapshotGroupPage2 : WizardPage
	{
		/// <summary>
		/// Null in add mode. In edit mode it is the group passed to every follow-up page built by
		/// ControlsCompleted and trimmed in place by Save.
		/// </summary>
		private SnapshotGroup snapshotGroupToEdit;
		/// <summary>
		/// These counts are set by ControlsCompleted and then read when building pages and in Save.
		/// Each count is reset to zero on every call and only read from its text box when its checkbox is checked.
		/// </summary>
		private uint numberOfServerStreamMappings;
		private uint numberOfRestEndpointMappings;
		private uint numberOfEmailMappings;

		/// <summary>
		/// Passing null puts the page in add mode. A group passed in switches it to edit mode and
		/// is changed in place by Save.
		/// </summary>
		public AddOrEditSnapshotGroupPage2(SnapshotGroup _snapshotGroupToEdit = null)
		{
			// The controls must exist before anything below or LoadPage touches them.
			InitializeComponent();

			Dock = DockStyle.Fill;

            snapshotGroupToEdit = _snapshotGroupToEdit;

			// Hooked here rather than in InitializeComponent, so the handler is attached once per
			// page instance.
			Paint += AddOrEditSnapshotGroupPage2_Paint;

			ToolTip = "Select the type, and number, of snapshots you would like to add to the created snapshot group.";
		}

        /// <summary>
        /// The Enter and Leave handlers compare against these exact strings, so a box counts as
        /// showing the placeholder by its text, not by its grey colour.
        /// </summary>
        const string c_numberOfServerStreamSnapshotsPlaceholder = "Enter desired number..";
        const string c_numberOfRestSnapshotsPlaceholder = "Enter desired number..";
        const string c_numberOfEmailSnapshotsPlaceholder = "Enter desired number..";

		public override void LoadPage()
		{
			// The title is chosen once per load from the mode fixed at construction.
			ExplorerForm.Wizard.Text = snapshotGroupToEdit == null ? "Add Snapshot Group" : "Edit Snapshot Group";

            // In edit mode no placeholder is written, so a type with no existing snapshots keeps
            // an empty box until the user enters and leaves it.
            if (snapshotGroupToEdit != null)
            {
                // In edit mode each type's existing count prefills the page. Setting Checked first
                // fires the CheckedChanged handler, which enables the text box before its value is
                // written.
                int existingNumberOfServerStreamSnapshots = snapshotGroupToEdit.Snapshots.Values.Count(s => s.MappingType == MappingType.ServerStream);
                int existingNumberOfRestEndpointSnapshots = snapshotGroupToEdit.Snapshots.Values.Count(s => s.MappingType == MappingType.RestEndpoint);
                int existingNumberOfEmailSnapshots = snapshotGroupToEdit.Snapshots.Values.Count(s => s.MappingType == MappingType.Email);

                if (existingNumberOfServerStreamSnapshots > 0)
                {
                    addServerStreamSnapshotsCheckBox.Checked = true;
                    numberOfServerStreamSnapshotsTextBox.Text = existingNumberOfServerStreamSnapshots.ToString();
                }

                if (existingNumberOfRestEndpointSnapshots > 0)
                {
                    addRestEndpointSnapshotsCheckBox.Checked = true;
                    numberOfRestEndpointSnapshotsTextBox.Text = existingNumberOfRestEndpointSnapshots.ToString();
                }

                if (existingNumberOfEmailSnapshots > 0)
                {
                    addEmailSnapshotsCheckBox.Checked = true;
                    numberOfEmailSnapshotsTextBox.Text = existingNumberOfEmailSnapshots.ToString();
                }
            }
            else
            {
                // The placeholder is only written into an empty box, so values typed earlier
                // survive a return to this page.
                if (string.IsNullOrEmpty(numberOfServerStreamSnapshotsTextBox.Text))
                {
                    numberOfServerStreamSnapshotsTextBox.Text = c_numberOfServerStreamSnapshotsPlaceholder;
                    numberOfServerStreamSnapshotsTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(numberOfRestEndpointSnapshotsTextBox.Text))
                {
                    numberOfRestEndpointSnapshotsTextBox.Text = c_numberOfRestSnapshotsPlaceholder;
                    numberOfRestEndpointSnapshotsTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(numberOfEmailSnapshotsTextBox.Text))
                {
                    numberOfEmailSnapshotsTextBox.Text = c_numberOfEmailSnapshotsPlaceholder;
                    numberOfEmailSnapshotsTextBox.ForeColor = Color.Gray;
                }
            }

            // This runs after the prefill, so the availability of streams, endpoints and email
            // settings overrides the Enabled state set by the CheckedChanged handlers, but a box
            // ticked above stays enabled so it can be unticked.
            addServerStreamSnapshotsCheckBox.Enabled = addServerStreamSnapshotsCheckBox.Checked || rIoTConfig.GRef.ServerDeviceList.Any(sd => sd.Streams.Count > 0);
            // The text box follows availability alone, so it can be enabled while its checkbox is
            // unticked; ControlsCompleted ignores its text in that case.
            numberOfServerStreamSnapshotsTextBox.Enabled = rIoTConfig.GRef.ServerDeviceList.Any(sd => sd.Streams.Count > 0);

            addRestEndpointSnapshotsCheckBox.Enabled = addRestEndpointSnapshotsCheckBox.Checked || rIoTConfig.GRef.RestEndpointList.Count > 0;
            numberOfRestEndpointSnapshotsTextBox.Enabled = rIoTConfig.GRef.RestEndpointList.Count > 0;

            addEmailSnapshotsCheckBox.Enabled = addEmailSnapshotsCheckBox.Checked || rIoTConfig.GRef.WebProperties.AreOutboundEmailSettingsSet;
            numberOfEmailSnapshotsTextBox.Enabled = rIoTConfig.GRef.WebProperties.AreOutboundEmailSettingsSet;
        }

		/// <summary>
		/// Checks run in a fixed order: at least one type ticked, then each ticked count parsed,
		/// then each ticked type checked against the configuration. The first failure sets
		/// ValidationMessage and returns false before any page is touched. Counts parsed before a
		/// later failure stay in their fields until the next call.
		/// </summary>
		public override bool ControlsCompleted()
		{
            // Cleared first so a message from an earlier failed attempt does not outlive a
            // successful one.
            ValidationMessage = string.Empty;

            // Reset so that an unticked type counts as zero when pages are built and when Save
            // trims the group.
            numberOfServerStreamMappings = 0;
            numberOfRestEndpointMappings = 0;
            numberOfEmailMappings = 0;

            if (!addServerStreamSnapshotsCheckBox.Checked && !addRestEndpointSnapshotsCheckBox.Checked && !addEmailSnapshotsCheckBox.Checked)
            {
                ValidationMessage = "Choose at least one type of snapshot to add.";
                return false;
            }

            // A checked box whose text box still shows the placeholder, or a negative number,
            // fails to parse and is rejected here.
            if (addServerStreamSnapshotsCheckBox.Checked && !uint.TryParse(numberOfServerStreamSnapshotsTextBox.Text, out numberOfServerStreamMappings))
            {
                ValidationMessage = "Enter a valid positive integer for number of defined server stream snapshots.";
                return false;
            }

            if (addRestEndpointSnapshotsCheckBox.Checked && !uint.TryParse(numberOfRestEndpointSnapshotsTextBox.Text, out numberOfRestEndpointMappings))
            {
                ValidationMessage = "Enter a valid positive integer for number of defined REST endpoint snapshots.";
                return false;
            }

            if (addEmailSnapshotsCheckBox.Checked && !uint.TryParse(numberOfEmailSnapshotsTextBox.Text, out numberOfEmailMappings))
            {
                ValidationMessage = "Enter a valid positive integer for number of defined email snapshots.";
                return false;
            }

            // The configuration is checked again at Next time, not only when the page loads.
            if (addServerStreamSnapshotsCheckBox.Checked)
            {
                if (!rIoTConfig.GRef.ServerDeviceList.Any(sd => sd.Streams.Count > 0))
                {
                    ValidationMessage = "Cannot add server stream snapshots because no server streams are currently defined.";
                    return false;
                }
            }

            if (addRestEndpointSnapshotsCheckBox.Checked && rIoTConfig.GRef.RestMapTemplateDictionaries.Values.Count == 0)
            {
                ValidationMessage = "Cannot add REST endpoint snapshots because no server streams are currently defined.";
                return false;
            }

            if (addEmailSnapshotsCheckBox.Checked && !rIoTConfig.GRef.WebProperties.AreOutboundEmailSettingsSet)
            {
                ValidationMessage = "Cannot add email snapshots because outbound email settings are not configured.";
                return false;
            }

            // Read before the removal loop, so the loop bound is the page count as it stood on
            // entry.
            int existingNumberOfPages = ExplorerForm.Wizard.WizardPages.Count;

            // Every page from key 3 up to the current page count is dropped, so going back and
            // pressing Next again rebuilds the follow-up pages from the current counts instead of
            // piling new ones on top of stale ones.
            for (int i = 3; i <= existingNumberOfPages; i++)
                ExplorerForm.Wizard.WizardPages.Remove(i);

            // Follow-up pages are numbered from key 3 in a fixed order: server stream, then REST
            // endpoint, then email. For example, 2 server, 1 REST and 3 email give keys 3-4, 5 and
            // 6-8. Each page gets its 0-based index within its own type.
            int index = 3;

			for(int i = 0; i < numberOfServerStreamMappings; i++)
			{
				// The group reference is null in add mode, which the follow-up page receives as
				// is.
				ExplorerForm.Wizard.WizardPages[index] = new AddOrEditSnapshotServerStreamsPage(i, snapshotGroupToEdit);
				index++;
			}

            // REST pages continue from wherever the server stream loop left index.
            for (int i = 0; i < numberOfRestEndpointMappings; i++)
            {
                ExplorerForm.Wizard.WizardPages[index] = new AddOrEditSnapshotRestEndpointsPage(i, snapshotGroupToEdit);
                index++;
            }

            for (int i = 0; i < numberOfEmailMappings; i++)
            {
                ExplorerForm.Wizard.WizardPages[index] = new AddOrEditSnapshotEmailsPage(i, snapshotGroupToEdit);
                index++;
            }

            // Set on every successful pass, including when every count is zero and no follow-up
            // page was added.
            ExplorerForm.Wizard.WizardPages.PageLocation = WizardPageLocation.End;

			return true;
		}

		/// <summary>
		/// Relies on ControlsCompleted having set the three counts, since they are the targets it
		/// trims down to. In add mode it changes nothing and returns true.
		/// </summary>
		public override bool Save()
		{
            // This page only commits changes when editing.

            if (snapshotGroupToEdit != null)
            {
                // We may have reduced the number of mappings. If so, we have to remove the surplus snapshots.

                int existingNumberOfEmailSnapshots = snapshotGroupToEdit.Snapshots.Values.Where(s => s.MappingType == MappingType.Email).Count();

                // Removes from the highest index downward, building names from the 0-based index i
                // - 1. With 5 existing and a new count of 2, this removes indexes 4, 3 and 2. A
                // name that is not present is skipped, so gaps in the numbering are tolerated.
                for (int i = existingNumberOfEmailSnapshots; i > numberOfEmailMappings; i--)
                {
                    // The name is rebuilt from the 0-based index and the type, so it only matches
                    // snapshots whose names follow that same scheme.
                    string snapshotName = Snapshot.CreateSnapshotName(i - 1, MappingType.Email);
                    if (snapshotGroupToEdit.Snapshots.ContainsKey(snapshotName))
                    {
                        Snapshot removedSnapshot;
                        // The removal result is not checked; a name already gone between
                        // ContainsKey and TryRemove is simply passed over.
                        snapshotGroupToEdit.Snapshots.TryRemove(snapshotName, out removedSnapshot);
                    }
                }

                // Same trimming for REST endpoint snapshots. For example, 3 existing and a new
                // count of 0 check indexes 2, 1 and 0 in that order.
                int existingNumberOfRestEndpointSnapshots = snapshotGroupToEdit.Snapshots.Values.Where(s => s.MappingType == MappingType.RestEndpoint).Count();

                for (int i = existingNumberOfRestEndpointSnapshots; i > numberOfRestEndpointMappings; i--)
                {
                    string snapshotName = Snapshot.CreateSnapshotName(i - 1, MappingType.RestEndpoint);
                    if (snapshotGroupToEdit.Snapshots.ContainsKey(snapshotName))
                    {
                        Snapshot removedSnapshot;
                        snapshotGroupToEdit.Snapshots.TryRemove(snapshotName, out removedSnapshot);
                    }
                }

                // Server stream snapshots are trimmed last, after email and REST, using the same
                // downward loop.
                int existingNumberOfServerStreamSnapshots = snapshotGroupToEdit.Snapshots.Values.Where(s => s.MappingType == MappingType.ServerStream).Count();

                for (int i = existingNumberOfServerStreamSnapshots; i > numberOfServerStreamMappings; i--)
                {
                    string snapshotName = Snapshot.CreateSnapshotName(i - 1, MappingType.ServerStream);
                    if (snapshotGroupToEdit.Snapshots.ContainsKey(snapshotName))
                    {
                        Snapshot removedSnapshot;
                        snapshotGroupToEdit.Snapshots.TryRemove(snapshotName, out removedSnapshot);
                    }
                }
            }

            return true;
		}

		/// <summary>
		/// This runs on every repaint, so the Next button text is reapplied whenever the page is
		/// redrawn.
		/// </summary>
		private void AddOrEditSnapshotGroupPage2_Paint(object sender, PaintEventArgs e)
        {
            ExplorerForm.Wizard.ChangeNextButtonText(false);
        }

        private void addServerStreamSnapshotsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Each of these handlers is wired in InitializeComponent to one checkbox only, so
            // sender is always that checkbox.
            CheckBox cb = sender as CheckBox;

            // Ticking a box enables its count, and unticking disables it, which LoadPage overrides
            // afterwards when the page loads.
            numberOfServerStreamSnapshotsTextBox.Enabled = cb.Checked;

            // Unchecking leaves the box empty rather than showing the placeholder. The Leave
            // handler only restores the placeholder when focus leaves the box.
            if (!cb.Checked)
                numberOfServerStreamSnapshotsTextBox.Text = string.Empty;
        }

        private void addRestEndpointSnapshotsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            // Same as the server stream handler: the REST count box follows the checkbox and is
            // emptied when unticked.
            numberOfRestEndpointSnapshotsTextBox.Enabled = cb.Checked;

            if (!cb.Checked)
                numberOfRestEndpointSnapshotsTextBox.Text = string.Empty;
        }

        private void addEmailSnapshotsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            // Same pattern for the email count box.
            numberOfEmailSnapshotsTextBox.Enabled = cb.Checked;

            if (!cb.Checked)
                numberOfEmailSnapshotsTextBox.Text = string.Empty;
        }

        private void numberOfServerStreamSnapshotsTextBox_Enter(object sender, EventArgs e)
        {
            // Only the exact placeholder text is cleared on focus, so a real number the user typed
            // is kept.
            if (numberOfServerStreamSnapshotsTextBox.Text == c_numberOfServerStreamSnapshotsPlaceholder)
            {
                numberOfServerStreamSnapshotsTextBox.Text = string.Empty;
                // Typed text is shown in black to set it apart from the grey placeholder.
                numberOfServerStreamSnapshotsTextBox.ForeColor = Color.Black;
            }
        }

        private void numberOfServerStreamSnapshotsTextBox_Leave(object sender, EventArgs e)
        {
            // An empty box gets the grey placeholder back, which uint.TryParse then rejects if the
            // type is still checked.
            if (numberOfServerStreamSnapshotsTextBox.Text == string.Empty)
            {
                numberOfServerStreamSnapshotsTextBox.Text = c_numberOfServerStreamSnapshotsPlaceholder;
                numberOfServerStreamSnapshotsTextBox.ForeColor = Color.Gray;
            }
        }

        private void numberOfRestSnapshotsTextBox_Enter(object sender, EventArgs e)
        {
            // REST count box: clears the placeholder on focus, as for the server stream box.
            if (numberOfRestEndpointSnapshotsTextBox.Text == c_numberOfRestSnapshotsPlaceholder)
            {
                numberOfRestEndpointSnapshotsTextBox.Text = string.Empty;
                numberOfRestEndpointSnapshotsTextBox.ForeColor = Color.Black;
            }
        }

        private void numberOfRestSnapshotsTextBox_Leave(object sender, EventArgs e)
        {
            // Puts the REST placeholder back when the box is left empty.
            if (numberOfRestEndpointSnapshotsTextBox.Text == string.Empty)
            {
                numberOfRestEndpointSnapshotsTextBox.Text = c_numberOfRestSnapshotsPlaceholder;
                numberOfRestEndpointSnapshotsTextBox.ForeColor = Color.Gray;
            }
        }

        private void numberOfEmailSnapshotsTextBox_Enter(object sender, EventArgs e)
        {
            // Email count box: clears the placeholder on focus.
            if (numberOfEmailSnapshotsTextBox.Text == c_numberOfEmailSnapshotsPlaceholder)
            {
                numberOfEmailSnapshotsTextBox.Text = string.Empty;
                numberOfEmailSnapshotsTextBox.ForeColor = Color.Black;
            }
        }

        private void numberOfEmailSnapshotsTextBox_Leave(object sender, EventArgs e)
        {
            // Puts the email placeholder back when the box is left empty.
            if (numberOfEmailSnapshotsTextBox.Text == string.Empty)
            {
                numberOfEmailSnapshotsTextBox.Text = c_numberOfEmailSnapshotsPlaceholder;
                numberOfEmailSnapshotsTextBox.ForeColor = Color.Gray;
            }
        }

        private IContainer components = null;

        /// <summary>
        /// The components container is only disposed on an explicit Dispose, not when called from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 4-column grid sized 30/10/30/30 percent with six equal rows, of which only the
        /// first three are filled. Each filled row holds a type title, its checkbox, a count label
        /// and the count text box. The text boxes start disabled until a checkbox or LoadPage
        /// enables them, and their Enter, Leave and CheckedChanged handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.addServerStreamSnapshotsLabel = new Label();
            this.snapshotTableLayoutPanel = new TableLayoutPanel();
            this.numberOfServerStreamSnapshotsTextBox = new TextBox();
            this.numberOfRestEndpointSnapshotsTextBox = new TextBox();
            this.numberOfServerStreamSnapshotsLabel = new Label();
            this.numberOfRestEndpointSnapshotsLabel = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.numberOFEmailSnapshotsLabel = new Label();
            this.numberOfEmailSnapshotsTextBox = new TextBox();
            this.addServerStreamSnapshotsCheckBox = new CheckBox();
            this.addRestEndpointSnapshotsCheckBox = new CheckBox();
            this.addEmailSnapshotsCheckBox = new CheckBox();
            this.snapshotTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addServerStreamSnapshotsLabel
            // 
            this.addServerStreamSnapshotsLabel.Anchor = AnchorStyles.Left;
            this.addServerStreamSnapshotsLabel.AutoSize = true;
            this.addServerStreamSnapshotsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.addServerStreamSnapshotsLabel.Location = new Point(3, 12);
            this.addServerStreamSnapshotsLabel.Margin = new Padding(3);
            this.addServerStreamSnapshotsLabel.Name = "addServerStreamSnapshotsLabel";
            this.addServerStreamSnapshotsLabel.Size = new Size(113, 26);
            this.addServerStreamSnapshotsLabel.TabIndex = 14;
            this.addServerStreamSnapshotsLabel.Text = "Add server stream snapshots";
            this.addServerStreamSnapshotsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // snapshotTableLayoutPanel
            // 
            this.snapshotTableLayoutPanel.ColumnCount = 4;
            this.snapshotTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.snapshotTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.snapshotTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.snapshotTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.snapshotTableLayoutPanel.Controls.Add(this.addServerStreamSnapshotsLabel, 0, 0);
            this.snapshotTableLayoutPanel.Controls.Add(this.numberOfServerStreamSnapshotsTextBox, 3, 0);
            this.snapshotTableLayoutPanel.Controls.Add(this.numberOfRestEndpointSnapshotsTextBox, 3, 1);
            this.snapshotTableLayoutPanel.Controls.Add(this.numberOfServerStreamSnapshotsLabel, 2, 0);
            this.snapshotTableLayoutPanel.Controls.Add(this.numberOfRestEndpointSnapshotsLabel, 2, 1);
            this.snapshotTableLayoutPanel.Controls.Add(this.label3, 0, 1);
            this.snapshotTableLayoutPanel.Controls.Add(this.label4, 0, 2);
            this.snapshotTableLayoutPanel.Controls.Add(this.numberOFEmailSnapshotsLabel, 2, 2);
            this.snapshotTableLayoutPanel.Controls.Add(this.numberOfEmailSnapshotsTextBox, 3, 2);
            this.snapshotTableLayoutPanel.Controls.Add(this.addServerStreamSnapshotsCheckBox, 1, 0);
            this.snapshotTableLayoutPanel.Controls.Add(this.addRestEndpointSnapshotsCheckBox, 1, 1);
            this.snapshotTableLayoutPanel.Controls.Add(this.addEmailSnapshotsCheckBox, 1, 2);
            this.snapshotTableLayoutPanel.Dock = DockStyle.Fill;
            this.snapshotTableLayoutPanel.Location = new Point(0, 0);
            this.snapshotTableLayoutPanel.Name = "snapshotTableLayoutPanel";
            this.snapshotTableLayoutPanel.RowCount = 6;
            this.snapshotTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.snapshotTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.snapshotTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.snapshotTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.snapshotTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.snapshotTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
            this.snapshotTableLayoutPanel.Size = new Size(500, 310);
            this.snapshotTableLayoutPanel.TabIndex = 21;
            // 
            // numberOfServerStreamSnapshotsTextBox
            // 
            this.numberOfServerStreamSnapshotsTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numberOfServerStreamSnapshotsTextBox.Enabled = false;
            this.numberOfServerStreamSnapshotsTextBox.Location = new Point(353, 15);
            this.numberOfServerStreamSnapshotsTextBox.Name = "numberOfServerStreamSnapshotsTextBox";
            this.numberOfServerStreamSnapshotsTextBox.Size = new Size(144, 20);
            this.numberOfServerStreamSnapshotsTextBox.TabIndex = 19;
            this.numberOfServerStreamSnapshotsTextBox.Enter += new EventHandler(this.numberOfServerStreamSnapshotsTextBox_Enter);
            this.numberOfServerStreamSnapshotsTextBox.Leave += new EventHandler(this.numberOfServerStreamSnapshotsTextBox_Leave);
            // 
            // numberOfRestEndpointSnapshotsTextBox
            // 
            this.numberOfRestEndpointSnapshotsTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numberOfRestEndpointSnapshotsTextBox.Enabled = false;
            this.numberOfRestEndpointSnapshotsTextBox.Location = new Point(353, 66);
            this.numberOfRestEndpointSnapshotsTextBox.Name = "numberOfRestEndpointSnapshotsTextBox";
            this.numberOfRestEndpointSnapshotsTextBox.Size = new Size(144, 20);
            this.numberOfRestEndpointSnapshotsTextBox.TabIndex = 23;
            this.numberOfRestEndpointSnapshotsTextBox.Enter += new EventHandler(this.numberOfRestSnapshotsTextBox_Enter);
            this.numberOfRestEndpointSnapshotsTextBox.Leave += new EventHandler(this.numberOfRestSnapshotsTextBox_Leave);
            // 
            // numberOfServerStreamSnapshotsLabel
            // 
            this.numberOfServerStreamSnapshotsLabel.Anchor = AnchorStyles.Left;
            this.numberOfServerStreamSnapshotsLabel.AutoSize = true;
            this.numberOfServerStreamSnapshotsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numberOfServerStreamSnapshotsLabel.Location = new Point(203, 12);
            this.numberOfServerStreamSnapshotsLabel.Margin = new Padding(3);
            this.numberOfServerStreamSnapshotsLabel.Name = "numberOfServerStreamSnapshotsLabel";
            this.numberOfServerStreamSnapshotsLabel.Size = new Size(108, 26);
            this.numberOfServerStreamSnapshotsLabel.TabIndex = 21;
            this.numberOfServerStreamSnapshotsLabel.Text = "Number of server stream snapshots";
            this.numberOfServerStreamSnapshotsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numberOfRestEndpointSnapshotsLabel
            // 
            this.numberOfRestEndpointSnapshotsLabel.Anchor = AnchorStyles.Left;
            this.numberOfRestEndpointSnapshotsLabel.AutoSize = true;
            this.numberOfRestEndpointSnapshotsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numberOfRestEndpointSnapshotsLabel.Location = new Point(203, 63);
            this.numberOfRestEndpointSnapshotsLabel.Margin = new Padding(3);
            this.numberOfRestEndpointSnapshotsLabel.Name = "numberOfRestEndpointSnapshotsLabel";
            this.numberOfRestEndpointSnapshotsLabel.Size = new Size(106, 26);
            this.numberOfRestEndpointSnapshotsLabel.TabIndex = 22;
            this.numberOfRestEndpointSnapshotsLabel.Text = "Number of REST snapshots";
            this.numberOfRestEndpointSnapshotsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(3, 63);
            this.label3.Margin = new Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(123, 26);
            this.label3.TabIndex = 24;
            this.label3.Text = "Add REST endpoint snapshots";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(3, 114);
            this.label4.Margin = new Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new Size(101, 26);
            this.label4.TabIndex = 25;
            this.label4.Text = "Add email / text snapshots";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numberOFEmailSnapshotsLabel
            // 
            this.numberOFEmailSnapshotsLabel.Anchor = AnchorStyles.Left;
            this.numberOFEmailSnapshotsLabel.AutoSize = true;
            this.numberOFEmailSnapshotsLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.numberOFEmailSnapshotsLabel.Location = new Point(203, 114);
            this.numberOFEmailSnapshotsLabel.Margin = new Padding(3);
            this.numberOFEmailSnapshotsLabel.Name = "numberOFEmailSnapshotsLabel";
            this.numberOFEmailSnapshotsLabel.Size = new Size(137, 26);
            this.numberOFEmailSnapshotsLabel.TabIndex = 26;
            this.numberOFEmailSnapshotsLabel.Text = "Number of email / text snapshots";
            this.numberOFEmailSnapshotsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numberOfEmailSnapshotsTextBox
            // 
            this.numberOfEmailSnapshotsTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numberOfEmailSnapshotsTextBox.Enabled = false;
            this.numberOfEmailSnapshotsTextBox.Location = new Point(353, 117);
            this.numberOfEmailSnapshotsTextBox.Name = "numberOfEmailSnapshotsTextBox";
            this.numberOfEmailSnapshotsTextBox.Size = new Size(144, 20);
            this.numberOfEmailSnapshotsTextBox.TabIndex = 27;
            this.numberOfEmailSnapshotsTextBox.Enter += new EventHandler(this.numberOfEmailSnapshotsTextBox_Enter);
            this.numberOfEmailSnapshotsTextBox.Leave += new EventHandler(this.numberOfEmailSnapshotsTextBox_Leave);
            // 
            // addServerStreamSnapshotsCheckBox
            // 
            this.addServerStreamSnapshotsCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.addServerStreamSnapshotsCheckBox.AutoSize = true;
            this.addServerStreamSnapshotsCheckBox.Location = new Point(153, 18);
            this.addServerStreamSnapshotsCheckBox.Name = "addServerStreamSnapshotsCheckBox";
            this.addServerStreamSnapshotsCheckBox.Size = new Size(44, 14);
            this.addServerStreamSnapshotsCheckBox.TabIndex = 33;
            this.addServerStreamSnapshotsCheckBox.UseVisualStyleBackColor = true;
            this.addServerStreamSnapshotsCheckBox.CheckedChanged += new EventHandler(this.addServerStreamSnapshotsCheckBox_CheckedChanged);
            // 
            // addRestEndpointSnapshotsCheckBox
            // 
            this.addRestEndpointSnapshotsCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.addRestEndpointSnapshotsCheckBox.AutoSize = true;
            this.addRestEndpointSnapshotsCheckBox.Location = new Point(153, 69);
            this.addRestEndpointSnapshotsCheckBox.Name = "addRestEndpointSnapshotsCheckBox";
            this.addRestEndpointSnapshotsCheckBox.Size = new Size(44, 14);
            this.addRestEndpointSnapshotsCheckBox.TabIndex = 34;
            this.addRestEndpointSnapshotsCheckBox.UseVisualStyleBackColor = true;
            this.addRestEndpointSnapshotsCheckBox.CheckedChanged += new EventHandler(this.addRestEndpointSnapshotsCheckBox_CheckedChanged);
            // 
            // addEmailSnapshotsCheckBox
            // 
            this.addEmailSnapshotsCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.addEmailSnapshotsCheckBox.AutoSize = true;
            this.addEmailSnapshotsCheckBox.Location = new Point(153, 120);
            this.addEmailSnapshotsCheckBox.Name = "addEmailSnapshotsCheckBox";
            this.addEmailSnapshotsCheckBox.Size = new Size(44, 14);
            this.addEmailSnapshotsCheckBox.TabIndex = 35;
            this.addEmailSnapshotsCheckBox.UseVisualStyleBackColor = true;
            this.addEmailSnapshotsCheckBox.CheckedChanged += new EventHandler(this.addEmailSnapshotsCheckBox_CheckedChanged);
            // 
            // AddOrEditSnapshotGroupPage2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.snapshotTableLayoutPanel);
            this.Name = "AddOrEditSnapshotGroupPage2";
            this.Size = new Size(500, 310);
            this.snapshotTableLayoutPanel.ResumeLayout(false);
            this.snapshotTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label addServerStreamSnapshotsLabel;
        private TableLayoutPanel snapshotTableLayoutPanel;
        private TextBox numberOfServerStreamSnapshotsTextBox;
        private Label numberOfServerStreamSnapshotsLabel;
        private TextBox numberOfRestEndpointSnapshotsTextBox;
        private Label numberOfRestEndpointSnapshotsLabel;
        /// <summary>
        /// label3 and label4 are the title labels of the REST endpoint row and the email row.
        /// </summary>
        private Label label3;
        private Label label4;
        private Label numberOFEmailSnapshotsLabel;
        private TextBox numberOfEmailSnapshotsTextBox;
        private CheckBox addServerStreamSnapshotsCheckBox;
        private CheckBox addRestEndpointSnapshotsCheckBox;
        private CheckBox addEmailSnapshotsCheckBox;
    }
}
