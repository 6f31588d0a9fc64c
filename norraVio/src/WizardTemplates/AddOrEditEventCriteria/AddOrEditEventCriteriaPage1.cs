/*
 * Collects a name and a behavior for an event criteria, in add mode (no criteria passed in) or
 * edit mode (an existing criteria passed to the constructor). The page's Save copies those values
 * into the static EventCriteriaProps fields, which any wizard page can read. From them it builds a
 * ChangeInValueEventCriteria when the shared Type calls for one. The expected order is: the
 * constructor runs the dependency check, then LoadPage fills the controls, ControlsCompleted
 * validates the name, and Save writes the shared fields.
 */
using rIoTShared.EventCriteria;
using rIoTUi;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.AddOrEditEventCriteria
{
    #region Wizard Props

    /// <summary>
    /// Static fields are shared by every page and every instance, so values carry over between
    /// wizard runs until overwritten or cleared.
    /// </summary>
    public static class EventCriteriaProps
    {
        /// <summary>
        /// Holds the edited criteria's name as it stood when Save ran in edit mode.
        /// </summary>
        public static string NameBeforeEdit;

        /// <summary>
        /// Holds the name box text exactly as saved, which can be whitespace-only.
        /// </summary>
        public static string Name;

        /// <summary>
        /// Decides which criteria class Save builds.
        /// </summary>
        public static EventCriteriaType Type;

        public static EventCriteriaBehavior Behavior;

        /// <summary>
        /// ThresholdValue, DeadbandValue and PeriodicMs are neither read nor written by this page.
        /// </summary>
        public static double ThresholdValue;

        public static double DeadbandValue;

        public static int PeriodicMs;

        /// <summary>
        /// Holds the criteria built by Save, or whatever value it already had if Type matched no
        /// case.
        /// </summary>
        public static EventCriteriaBase EventCriteria;

        /// <summary>
        /// Only the name fields and the built criteria are reset. Type, Behavior, ThresholdValue,
        /// DeadbandValue and PeriodicMs keep whatever the previous wizard run left in them.
        /// </summary>
        public static void ClearAllProps()
        {
            NameBeforeEdit = null;
            Name = null;
            EventCriteria = null;
        }

    }

    #endregion Wizard Props

    /// <summary>
    /// First wizard page, for the criteria's name and behavior. Typed values stay in the controls
    /// until Save publishes them.
    /// </summary>
    public class AddOrEditEventCriteriaPage1 : WizardPage
    {
        #region Methods

        #region Constructors

        /// <summary>
        /// A null argument puts the page in add mode.
        /// </summary>
        public AddOrEditEventCriteriaPage1(EventCriteriaBase _eventCriteriaToEdit = null)
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // Kept for the page's lifetime and decides add versus edit in LoadPage, Save and
            // LoadBehaviors.
            this.eventCriteriaToEdit = _eventCriteriaToEdit;

            string dependencyMessage;
            // The name is locked only when editing an existing criteria that has dependencies. The
            // warning appears during construction, before the page is shown.
            if(this.eventCriteriaToEdit != null && Utility.DependencyChecker.EventCriteriaDependencyExists(this.eventCriteriaToEdit, out dependencyMessage))
            {
                this.eventCriteriaNameTextBox.Enabled = false;
                MessageBox.Show(this, $"Unable to edit the name attribute due to mapped dependencies existing: {dependencyMessage}", "Cannot Edit Name",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          
            // Help text for this step, held in the ToolTip property.
            this.ToolTip = "Set the name for the event criteria, and the type of event criteria to create.";
        }

        #endregion Constructors

        #region Public Methods

        public override void LoadPage()
        {
            // When editing, the stored name is filled in only if the box is empty. When adding, the
            // placeholder is filled in only if the box is empty, so typed text survives a return
            // to this page.
            if (eventCriteriaToEdit != null && String.IsNullOrEmpty(this.eventCriteriaNameTextBox.Text))
            {
                this.eventCriteriaNameTextBox.Text = eventCriteriaToEdit.Name;
            }
            else if (String.IsNullOrEmpty(this.eventCriteriaNameTextBox.Text))
            {
                this.eventCriteriaNameTextBox.Text = c_eventCriteriaNamePlaceholder;
                // Gray text marks the placeholder; the Enter handler turns it black again once
                // cleared.
                this.eventCriteriaNameTextBox.ForeColor = System.Drawing.Color.Gray;
            }

            // LoadPage can run again on revisiting the page, so this guard keeps items from being
            // added twice.
            if (behaviorComboBox.Items.Count == 0)
            {
                LoadBehaviors();
            }
        }

        /// <summary>
        /// Clearing the message first keeps an earlier failure's text from outliving a now-valid
        /// name.
        /// </summary>
        public override bool ControlsCompleted()
        {
            this.ValidationMessage = string.Empty;
            // A name typed to match the placeholder text is rejected as if empty. Whitespace-only
            // names pass, because only the exact empty string is checked.
            if(eventCriteriaNameTextBox.Text == string.Empty || eventCriteriaNameTextBox.Text == c_eventCriteriaNamePlaceholder)
            {
                this.ValidationMessage = "Please enter a name for the event criteria.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true in every case. Name validation happens only in ControlsCompleted.
        /// </summary>
        public override bool Save()
        {
            // NameBeforeEdit is written only when editing; when adding, it stays at its prior
            // value.
            if(eventCriteriaToEdit != null)
            {
                WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.NameBeforeEdit = eventCriteriaToEdit.Name;
            }

            WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.Name = this.eventCriteriaNameTextBox.Text;
            // This is the last combo selection, or the TriggerOnAny field default if nothing was
            // ever selected.
            WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.Behavior = this.selectedBehavior;

            // Type is read here but never set on this page, so it must be set before Save runs.
            // Only ChangeInValue builds a criteria; any other type leaves EventCriteria as it was,
            // which is null after ClearAllProps.
            switch (WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.Type)
            {
                case EventCriteriaType.ChangeInValue:
                    WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.EventCriteria = new ChangeInValueEventCriteria(
                        WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.Name,
                        WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.Behavior);
                    break;
            }

            return true;
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Fills the behavior box with every enum value and chooses the first selection. It runs
        /// once per page, guarded by LoadPage.
        /// </summary>
        private void LoadBehaviors()
        {
            EventCriteriaBehavior? currentBehavior = null;
            int currentBehaviorIndex = -1;
            if (this.eventCriteriaToEdit != null)
            {
                currentBehavior = this.eventCriteriaToEdit.Behavior;
            }
            // Enum.GetValues returns each defined value, so new enum members appear without
            // changes here.
            List < EventCriteriaBehavior> behaviorList = new List<EventCriteriaBehavior>((EventCriteriaBehavior[])Enum.GetValues(typeof(EventCriteriaBehavior)));
            // Indices below are counted in name order. They match the combo box positions only
            // while the box (Sorted = true) orders items the same way.
            behaviorList.Sort(new Comparison<EventCriteriaBehavior>((x, y) =>
            {
                // Values are compared by their names, not their numbers, to line up with the box's
                // alphabetical order.
                return string.Compare(Enum.GetName(typeof(EventCriteriaBehavior), x), Enum.GetName(typeof(EventCriteriaBehavior), y));
            }
            ));
            int index = 0;
            int defaultIndex = -1;
            foreach (EventCriteriaBehavior behavior in behaviorList)
            {
                if (behavior == EventCriteriaBehavior.TriggerOnAny)
                {
                    defaultIndex = index;
                }

                ComboBoxItem<EventCriteriaBehavior> newComboBoxItem = new ComboBoxItem<EventCriteriaBehavior>();
                // The enum name is both the shown label and the sort key that the sorted box uses.
                newComboBoxItem.Label = Enum.GetName(typeof(EventCriteriaBehavior), behavior);
                newComboBoxItem.Value = behavior;
                this.behaviorComboBox.Items.Add(newComboBoxItem);

                // In add mode currentBehavior is null and this comparison is false for every item,
                // so only defaultIndex can be set.
                if (behavior == currentBehavior)
                {
                    currentBehaviorIndex = index;
                }

                index++;
            }
            // The edited criteria's behavior is preferred, then TriggerOnAny. With neither,
            // nothing is selected and selectedBehavior keeps its field default.
            if (currentBehaviorIndex != -1)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which updates
                // selectedBehavior.
                this.behaviorComboBox.SelectedIndex = currentBehaviorIndex;
            }
            else if (defaultIndex != -1)
            {
                // For example, if TriggerOnAny is the third name alphabetically, defaultIndex is 2
                // and the third entry is selected.
                this.behaviorComboBox.SelectedIndex = defaultIndex;
            }
        }

        #endregion Private Methods

        #endregion Methods

        #region Private Fields

        /// <summary>
        /// Null in add mode.
        /// </summary>
        private EventCriteriaBase eventCriteriaToEdit;

        /// <summary>
        /// Shown in gray when the box is empty; ControlsCompleted treats this exact text as no
        /// name.
        /// </summary>
        private const string c_eventCriteriaNamePlaceholder = "e.g. room1-pressure-change";

        #endregion Private Fields

        #region Auto-Gen Methods

        /// <summary>
        /// Disposes designer components when disposing, then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column table (30%/70%) with six equal rows. Name is in row 0 and Behavior
        /// in row 1. Also wires the Enter, Leave and SelectedIndexChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.eventCriteriaNameLabel = new System.Windows.Forms.Label();
            this.eventCriteriaNameTextBox = new System.Windows.Forms.TextBox();
            this.addEventCriteriaTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.behaviorComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.addEventCriteriaTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // eventCriteriaNameLabel
            // 
            this.eventCriteriaNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.eventCriteriaNameLabel.AutoSize = true;
            this.eventCriteriaNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eventCriteriaNameLabel.Location = new System.Drawing.Point(3, 19);
            this.eventCriteriaNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.eventCriteriaNameLabel.Name = "eventCriteriaNameLabel";
            this.eventCriteriaNameLabel.Size = new System.Drawing.Size(39, 13);
            this.eventCriteriaNameLabel.TabIndex = 14;
            this.eventCriteriaNameLabel.Text = "Name";
            this.eventCriteriaNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // eventCriteriaNameTextBox
            // 
            this.eventCriteriaNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.eventCriteriaNameTextBox.Location = new System.Drawing.Point(153, 15);
            this.eventCriteriaNameTextBox.Name = "eventCriteriaNameTextBox";
            this.eventCriteriaNameTextBox.Size = new System.Drawing.Size(344, 20);
            this.eventCriteriaNameTextBox.TabIndex = 16;
            this.eventCriteriaNameTextBox.Enter += new System.EventHandler(this.eventCriteriaNameTextBox_Enter);
            this.eventCriteriaNameTextBox.Leave += new System.EventHandler(this.eventCriteriaNameTextBox_Leave);
            // 
            // addEventCriteriaTableLayoutPanel
            // 
            this.addEventCriteriaTableLayoutPanel.ColumnCount = 2;
            this.addEventCriteriaTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addEventCriteriaTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.addEventCriteriaTableLayoutPanel.Controls.Add(this.eventCriteriaNameLabel, 0, 0);
            this.addEventCriteriaTableLayoutPanel.Controls.Add(this.eventCriteriaNameTextBox, 1, 0);
            this.addEventCriteriaTableLayoutPanel.Controls.Add(this.behaviorComboBox, 1, 1);
            this.addEventCriteriaTableLayoutPanel.Controls.Add(this.label1, 0, 1);
            this.addEventCriteriaTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addEventCriteriaTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addEventCriteriaTableLayoutPanel.Name = "addEventCriteriaTableLayoutPanel";
            this.addEventCriteriaTableLayoutPanel.RowCount = 6;
            this.addEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEventCriteriaTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEventCriteriaTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addEventCriteriaTableLayoutPanel.TabIndex = 21;
            // 
            // behaviorComboBox
            // 
            this.behaviorComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.behaviorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.behaviorComboBox.FormattingEnabled = true;
            this.behaviorComboBox.Location = new System.Drawing.Point(153, 66);
            this.behaviorComboBox.Name = "behaviorComboBox";
            this.behaviorComboBox.Size = new System.Drawing.Size(344, 21);
            this.behaviorComboBox.Sorted = true;
            this.behaviorComboBox.TabIndex = 17;
            this.behaviorComboBox.SelectedIndexChanged += new System.EventHandler(this.behaviorComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 70);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Behavior";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddOrEditEventCriteriaPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addEventCriteriaTableLayoutPanel);
            this.Name = "AddOrEditEventCriteriaPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.addEventCriteriaTableLayoutPanel.ResumeLayout(false);
            this.addEventCriteriaTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label eventCriteriaNameLabel;
        private TextBox eventCriteriaNameTextBox;
        private TableLayoutPanel addEventCriteriaTableLayoutPanel;
        private ComboBox behaviorComboBox;
        private Label label1;
        private IContainer components;
        /// <summary>
        /// Used by Save if the box never raises a selection change.
        /// </summary>
        private EventCriteriaBehavior selectedBehavior = EventCriteriaBehavior.TriggerOnAny;

        #endregion Auto-Gen Methods

        #region Event Handling

        /// <summary>
        /// Also fires when LoadBehaviors sets SelectedIndex in code, so selectedBehavior matches
        /// the initial selection.
        /// </summary>
        private void behaviorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every item added by LoadBehaviors is a ComboBoxItem of this type, so the cast
            // matches for them.
            ComboBoxItem<EventCriteriaBehavior> thisItem = behaviorComboBox.SelectedItem as ComboBoxItem<EventCriteriaBehavior>;
            this.selectedBehavior = thisItem.Value;
        }

        /// <summary>
        /// Clears the gray placeholder so the user types into an empty box.
        /// </summary>
        private void eventCriteriaNameTextBox_Enter(object sender, EventArgs e)
        {
            // A real name equal to the placeholder is also cleared on entry.
            if (this.eventCriteriaNameTextBox.Text == c_eventCriteriaNamePlaceholder)
            {
                this.eventCriteriaNameTextBox.Text = string.Empty;
                this.eventCriteriaNameTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Restores the placeholder only for an exactly empty box; whitespace is left as typed.
        /// </summary>
        private void eventCriteriaNameTextBox_Leave(object sender, EventArgs e)
        {
            if (eventCriteriaNameTextBox.Text == string.Empty)
            {
                eventCriteriaNameTextBox.Text = c_eventCriteriaNamePlaceholder;
                eventCriteriaNameTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }
        #endregion Event Handling
    }
}
