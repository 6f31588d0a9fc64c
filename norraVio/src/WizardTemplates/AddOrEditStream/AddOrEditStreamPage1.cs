/*
 * Runs the first wizard page for adding or editing a device stream. It collects a name, a type and
 * an optional unit, and writes them to StreamProps. The constructor takes the category and, in
 * edit mode, the stream being edited. LoadPage then fills the type list and the text boxes,
 * ControlsCompleted checks the input, and Save copies it out. Both text boxes show gray
 * placeholder text when they are empty; validation and Save treat that text as no input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using rIoTShared;

using rIoTUi;
using rIoTUi.Wizard;

namespace norraVio.WizardTemplates.AddOrEditStream
{
    #region classes
    public partial class AddOrEditStreamPage1 : WizardPage
    {
        #region fields

        private DeviceCategory deviceCategory;
        /// <summary>
        /// A null value means the page adds a new stream; a non-null value means it edits this
        /// object in place.
        /// </summary>
        DeviceStream streamToEdit;

        /// <summary>
        /// Stays null until the combo box raises SelectedIndexChanged, which is the only place this
        /// field is assigned.
        /// </summary>
        private StreamType? streamTypeSelected = null;

        private const string c_streamNamePlaceholder = "e.g. room1 humidity";
        private const string c_unitPlaceholder = "e.g. Ohm, Watt";

        #endregion

        #region init

        public AddOrEditStreamPage1(DeviceCategory _deviceCategory, DeviceStream _streamToEdit = null)
            : base()
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;

            this.deviceCategory = _deviceCategory;
            this.streamToEdit = _streamToEdit;

            string dependencyTypeMessage;
            // If the stream is being edited and something depends on it, the name box is locked
            // and the message lists those dependencies. The type and unit stay editable.
            if (this.streamToEdit != null && norraVio.Utility.DependencyChecker.StreamDependencyExists(this.streamToEdit, out dependencyTypeMessage))
            {
                this.streamNameTextBox.Enabled = false;
                MessageBox.Show(this,
                    "Unable to edit the name attribute due to mapped dependencies existing: " + dependencyTypeMessage,
                    "Cannot Edit Name",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            base.ToolTip = "Set the name of the stream, its type, and optionally, the unit.";
        }

        #endregion

        #region LoadPage

        public override void LoadPage()
        {
            if (this.streamToEdit != null && this.deviceCategory == DeviceCategories.AttM2x)
            { 
                // ATT M2X streams cannot have their name updated
                this.streamNameTextBox.Enabled = false;
                // The note is appended to the tooltip text already present, so each call adds it
                // once more.
                base.ToolTip = base.ToolTip + " ATT M2X streams cannot have their names edited after creation. You must delete the stream and add it again with a new name if you wish to do so.";
            }

            int numericSelectionIndex = 0;
            int stringSelectionIndex = 0;

            // The type list is filled only on the first load. Later loads keep the existing items
            // and the current selection.
            if (this.streamTypeComboBox.Items.Count == 0)
            {
                if (!this.deviceCategory.NumericOnly)
                {
                    // add string type
                    ComboBoxItem<StreamType> stringStreamType = new ComboBoxItem<StreamType>();
                    stringStreamType.Label = Enum.GetName(typeof(StreamType), StreamType.String);
                    stringStreamType.Value = StreamType.String;

                    this.streamTypeComboBox.Items.Add(stringStreamType);
                    // Counting the string item moves its index to 1 and leaves numeric at 0. This
                    // assumes the sorted combo box places Numeric before String. For a
                    // numeric-only category, only one item is added and index 0 is selected.
                    stringSelectionIndex++;
                }

                // add numeric type
                ComboBoxItem<StreamType> numericStreamType = new ComboBoxItem<StreamType>();
                numericStreamType.Label = Enum.GetName(typeof(StreamType), StreamType.Numeric);
                numericStreamType.Value = StreamType.Numeric;

                this.streamTypeComboBox.Items.Add(numericStreamType);

                // Setting SelectedIndex raises SelectedIndexChanged, which is how
                // streamTypeSelected gets its first value.
                this.streamTypeComboBox.SelectedIndex = stringSelectionIndex;
            }

            if (this.streamToEdit != null)
            {
                this.streamNameTextBox.Text = this.streamToEdit.Name;
                this.streamTypeComboBox.SelectedIndex = (this.streamToEdit.Type == StreamType.String) ? stringSelectionIndex : numericSelectionIndex;
                // A null unit shows the placeholder. A stored unit is shown with the default text
                // color.
                if (this.streamToEdit.Unit == null)
                {
                    this.unitTextBox.Text = c_unitPlaceholder;
                    this.unitTextBox.ForeColor = Color.Gray;
                }
                else
                {
                    this.unitTextBox.Text = this.streamToEdit.Unit.ToString();
                }
            }
            else
            {
                this.streamNameTextBox.Text = c_streamNamePlaceholder;
                this.streamNameTextBox.ForeColor = Color.Gray;
                this.unitTextBox.Text = c_unitPlaceholder;
                this.unitTextBox.ForeColor = Color.Gray;
            }
            
        }

        #endregion

        #region custom functions

        public override bool ControlsCompleted()
        {
            bool validated = true;
            base.ValidationMessage = string.Empty;

            // Only an empty box or the exact placeholder text counts as missing. A name made only
            // of spaces passes.
            if (this.streamNameTextBox.Text == string.Empty || this.streamNameTextBox.Text == c_streamNamePlaceholder)
            {
                base.ValidationMessage = "Enter a name for the stream.";
                validated = false;
            }

            if (this.streamTypeSelected == null)
            {
                // This runs after the name check, so when both checks fail, the type message
                // overwrites the name message.
                base.ValidationMessage = "Select the type for the stream.";
                validated = false;
            }

            return validated;
        }

        public override bool Save()
        {
            // Placeholder text is turned back into an empty string. A blank unit is therefore
            // saved as "" rather than null.
            string streamName = (this.streamNameTextBox.Text == c_streamNamePlaceholder) ? string.Empty : this.streamNameTextBox.Text;
            string unit = (this.unitTextBox.Text == c_unitPlaceholder) ? string.Empty : this.unitTextBox.Text;

            if (this.streamToEdit != null)
            {
                // existing stream
                StreamProps.NameBeforeEdit = this.streamToEdit.Name;
                this.streamToEdit.Name = streamName;
                this.streamToEdit.Unit = unit;
                // .Value throws if no type has been selected, so Save depends on ControlsCompleted
                // having passed first.
                this.streamToEdit.Type = this.streamTypeSelected.Value;
                // The existing object is changed in place. The name, unit and type change here.
                StreamProps.Stream = this.streamToEdit;
            }
            else
            {
                // new stream
                StreamProps.Stream = new DeviceStream(streamName, 
                    StreamProps.ParentDevice, this.streamTypeSelected.Value, unit, null);
            }
            
            // Both the edit and the add paths report success. There is no failing branch.
            return true;
        }

        #endregion

        private void streamTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is cast back to the ComboBoxItem that LoadPage added, so only
            // StreamType values reach the field.
            var item = ((ComboBoxItem<StreamType>)this.streamTypeComboBox.SelectedItem);
            this.streamTypeSelected = item.Value;
        }

        private void streamDisplayNameTextbox_Enter(object sender, EventArgs e)
        {
            // Placeholder text is removed only when it is still there. Text the user typed is kept
            // on focus.
            if (this.streamNameTextBox.Text == c_streamNamePlaceholder)
            {
                this.streamNameTextBox.Text = string.Empty;
                this.streamNameTextBox.ForeColor = Color.Black;
            }
        }

        private void streamDisplayNameTextbox_Leave(object sender, EventArgs e)
        {
            // An emptied box gets the gray placeholder back. Until the user types again,
            // validation treats the box as empty.
            if (this.streamNameTextBox.Text == string.Empty)
            {
                this.streamNameTextBox.Text = c_streamNamePlaceholder;
                this.streamNameTextBox.ForeColor = Color.Gray;
            }
        }

        private void unitTextbox_Enter(object sender, EventArgs e)
        {
            // Works like the name box: the placeholder is cleared on focus and the text color
            // changes to black.
            if (this.unitTextBox.Text == c_unitPlaceholder)
            {
                this.unitTextBox.Text = string.Empty;
                this.unitTextBox.ForeColor = Color.Black;
            }
        }

        private void unitTextbox_Leave(object sender, EventArgs e)
        {
            // An empty unit shows the placeholder again. Save turns it back into an empty string.
            if (this.unitTextBox.Text == string.Empty)
            {
                this.unitTextBox.Text = c_unitPlaceholder;
                this.unitTextBox.ForeColor = Color.Gray;
            }
        }
    }
    #endregion
}
