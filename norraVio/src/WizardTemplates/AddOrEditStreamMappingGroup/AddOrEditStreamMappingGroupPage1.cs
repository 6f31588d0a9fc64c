using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rIoTShared;
using rIoTShared.StreamMappingGroups;
using rIoTUi.Wizard;
using rIoTUi;

namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    public partial class AddOrEditStreamMappingGroupPage1 : WizardPage
    {
        private StreamMappingGroup streamMappingGroupToEdit;

        private string originalStreamMappingGroupName;

        private Device clientDeviceSelected;

        private DeviceStream clientStreamSelected;

        private TransmissionCriteria tcSelected;

        private const string c_streamMappingGroupNamePlaceholder = "e.g. room1-mapping-grp";

        private const string c_scaleMultiplierPlaceholder = "1.0";

        private const string c_scaleConstantPlaceholder = "0.0";

        /// <summary>
        /// Passing null puts the page in create mode. A group passed in is changed in place by
        /// Save, not copied.
        /// </summary>
        public AddOrEditStreamMappingGroupPage1(StreamMappingGroup _streamMappingGroupToEdit = null)
        {
            this.InitializeComponent();

            this.Dock = System.Windows.Forms.DockStyle.Fill;

            this.streamMappingGroupToEdit = _streamMappingGroupToEdit;

            this.originalStreamMappingGroupName = _streamMappingGroupToEdit?.Name;

            //  Sets the tooltip shown for this page.
            this.ToolTip =
                "Set the name of the stream mapping group to create, as well as the client device " +
                "\nand stream which will push to a mapping upon the respective mapping's set event criteria triggering.";
        }

        #region Overrides of WizardPage
        /// <summary>
        /// Runs each time the page is shown. The combo boxes are filled only while they are empty,
        /// so coming back to the page neither duplicates items nor resets the selections.
        /// </summary>
        public override void LoadPage()
        {
            // If we're editing, populate the name and scale boxes.
            if(this.streamMappingGroupToEdit != null)
            {
                this.streamMappingGroupNameTextBox.Text = this.streamMappingGroupToEdit.Name;

                this.scaleMultiplierTextBox.Text = this.streamMappingGroupToEdit.ScaleMultiplier.ToString();

                this.scaleConstantTextBox.Text = this.streamMappingGroupToEdit.ScaleConstant.ToString();
            }
            else
            {
                // The placeholders are real text shown in gray. The Enter and Leave handlers swap
                // them out and back in.
                if (string.IsNullOrEmpty(this.streamMappingGroupNameTextBox.Text))
                {
                    this.streamMappingGroupNameTextBox.Text = c_streamMappingGroupNamePlaceholder;
                    this.streamMappingGroupNameTextBox.ForeColor = System.Drawing.Color.Gray;
                }

                if (string.IsNullOrEmpty(this.scaleMultiplierTextBox.Text))
                {
                    this.scaleMultiplierTextBox.Text = c_scaleMultiplierPlaceholder;
                    this.scaleMultiplierTextBox.ForeColor = System.Drawing.Color.Gray;
                }

                if (string.IsNullOrEmpty(this.scaleConstantTextBox.Text))
                {
                    this.scaleConstantTextBox.Text = c_scaleConstantPlaceholder;
                    this.scaleConstantTextBox.ForeColor = System.Drawing.Color.Gray;
                }
            }

            //just want to grab all the client devices because we need to retrieve their streams too
            if (this.clientDeviceComboBox.Items.Count == 0)
            {
                this.LoadClientDevices();
            }

            if (this.transmissionCriteriaComboBox.Items.Count == 0)
            {
                this.LoadTransmissionCriterias();
            }
        }

        /// <summary>
        /// Only checks the entries. The parsed scale values are discarded, and Save parses the text
        /// again with double.Parse, which throws wherever TryParse fails, so Save depends on this
        /// method having returned true.
        /// </summary>
        public override bool ControlsCompleted()
        {
            this.ValidationMessage = string.Empty;

            // If the group name is blank or placeholder, set a validation message and stop.
            if (this.streamMappingGroupNameTextBox.Text == string.Empty || 
                this.streamMappingGroupNameTextBox.Text == c_streamMappingGroupNamePlaceholder)
            {
                //  Set the validation message that we want the user to see. This will be displayed if this function returns false.
                ValidationMessage = "Enter a name for the stream mapping group.";
                return false;
            }

            //  Returns false and sets a validation message to prompt the user to select a client device.
            if (this.clientDeviceSelected == null)
            {
                //  Set the validation message that we want the user to see. This will be displayed if this function returns false.
                ValidationMessage = "Select a client device.";
                return false;
            }

            // Returns false and sets a validation message to prompt the user to select a client device stream.
            if(this.clientStreamSelected == null)
            {
                //  Set the validation message that we want the user to see. This will be displayed if this function returns false.
                ValidationMessage = "Select a client stream.";
                return false;
            }

            //  Returns false and sets a validation message to prompt the user to select a transmission criteria.
            if (this.tcSelected == null)
            {
                //  Set the validation message that we want the user to see. This will be displayed if this function returns false.
                ValidationMessage = "Select a transmission criteria.";
                return false;
            }

            double scaleMultiplier = -1, scaleConstant = -1;

            var strScaleMultiplier = this.scaleMultiplierTextBox.Text;
                var strScaleConstant = this.scaleConstantTextBox.Text;

                // An empty box passes here and is saved as the default. The gray placeholders
                // "1.0" and "0.0" parse like any typed number, so leaving them gives the same
                // result as the defaults.
                if (!string.IsNullOrEmpty(strScaleMultiplier) && 
                    !double.TryParse(this.scaleMultiplierTextBox.Text, out scaleMultiplier))
                {
                    //  Set the validation message that we want the user to see. This will be displayed if this function returns false.
                    ValidationMessage = "Enter a valid number for scale multiplier.";
                    return false;
                }

                if (!string.IsNullOrEmpty(strScaleConstant) &&
                    !double.TryParse(this.scaleConstantTextBox.Text, out scaleConstant))
                {
                    //  Set the validation message that we want the user to see. This will be displayed if this function returns false.
                    ValidationMessage = "Enter a valid number for scale constant.";
                    return false;
                }
         

            return true;
        }

        public override bool Save()
        {
            // Get the values to save.
            var name = this.streamMappingGroupNameTextBox.Text;

            // An empty box means no scaling, so the multiplier is 1 and the constant is 0. The
            // page shows the formula as client value x multiplier + constant, e.g. 20 x 1.8 + 32 =
            // 68.
            var scaleMultiplier = string.IsNullOrEmpty(this.scaleMultiplierTextBox.Text) ? 1 : double.Parse(this.scaleMultiplierTextBox.Text);
            var scaleConstant = string.IsNullOrEmpty(this.scaleConstantTextBox.Text) ? 0 : double.Parse(this.scaleConstantTextBox.Text);

            // In edit mode the old name is stored before Name is overwritten. Storing it after the
            // assignment would record the new name instead.
            if (this.streamMappingGroupToEdit != null)
            {
                //  Set these properties so the stream mapping group instance can be referred back to the page if one needs to refer back.
                StreamMappingGroupProps.NameBeforeEdit = this.originalStreamMappingGroupName;

                // Update the name, input, criteria and scale.
                this.streamMappingGroupToEdit.Name = name;
                this.streamMappingGroupToEdit.InputClientDevice = clientDeviceSelected;
                this.streamMappingGroupToEdit.InputClientStream = clientStreamSelected;
                this.streamMappingGroupToEdit.TransmissionCriteria = tcSelected;
                this.streamMappingGroupToEdit.ScaleMultiplier = scaleMultiplier;
                this.streamMappingGroupToEdit.ScaleConstant = scaleConstant;

                // Both branches leave the group in StreamMappingGroupProps for the later step. A
                // new group starts with an empty mapping dictionary.
                StreamMappingGroupProps.StreamMappingGroup = this.streamMappingGroupToEdit;
            }
            else
            {
                //  Set the page's property here.
                StreamMappingGroupProps.StreamMappingGroup = new StreamMappingGroup(name, this.clientDeviceSelected, this.clientStreamSelected, this.tcSelected, 
                        new System.Collections.Concurrent.ConcurrentDictionary<string, StreamMappingBase>(), scaleMultiplier, scaleConstant);
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Fills the device combo and, in edit mode, preselects the group's device.
        /// </summary>
        private void LoadClientDevices()
        {
            Device streamMappingClientDevice = null;
            int clientDeviceToSelectCBIndex = -1;
            if(this.streamMappingGroupToEdit != null)
            {
                streamMappingClientDevice = this.streamMappingGroupToEdit.InputClientDevice;
            }

            // We want to sort list of client devices by its category
            List<Device> listClientDevices = rIoTConfig.GRef.ClientDeviceList;
            // Sorts the configuration's own list in place, not a copy. The combo has Sorted set
            // and orders items by this same label, so i matches each item's position in the combo.
            listClientDevices.Sort((x, y) => string.Compare(x.GetNameWithCategory(), y.GetNameWithCategory()));
            int i = 0;
            foreach (Device cd in listClientDevices)
            {
                ComboBoxItem<Device> item = new ComboBoxItem<Device>();
                item.Label = cd.GetNameWithCategory();
                item.Value = cd;
                this.clientDeviceComboBox.Items.Add(item);

                if(cd == streamMappingClientDevice)
                {
                    clientDeviceToSelectCBIndex = i;
                }

                i++;
            }

            if (clientDeviceToSelectCBIndex != -1)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which records the device and
                // fills the stream combo. With no match nothing is selected, and validation asks
                // for a device.
                this.clientDeviceComboBox.SelectedIndex = clientDeviceToSelectCBIndex;
            }

        }

        /// <summary>
        /// Fills the criterion combo and picks the edited group's criterion, or else the one named
        /// "default".
        /// </summary>
        private void LoadTransmissionCriterias()
        {
            TransmissionCriteria editedGroupCriteria = null;
            int editedCriteriaIndex = -1, defaultTCindex = -1;



            if (this.streamMappingGroupToEdit != null)
            {
                editedGroupCriteria = this.streamMappingGroupToEdit.TransmissionCriteria;
            }

            //  We want to sort list of transmission criterias by name.
            var transmissionCriterias = rIoTConfig.GRef.TransmissionCriterias.Values.ToList();
            transmissionCriterias.Sort((x, y)=> string.Compare(x.Name, y.Name));
            int i = 0;
            foreach (TransmissionCriteria tc in transmissionCriterias)
            {
                ComboBoxItem<TransmissionCriteria> item = new ComboBoxItem<TransmissionCriteria>();
                item.Label = tc.Name;
                item.Value = tc;
                this.transmissionCriteriaComboBox.Items.Add(item);

                if (tc == editedGroupCriteria)
                {
                    editedCriteriaIndex = i;
                }

                if (tc.Name == "default")// selected when no other criteria applies
                {
                    defaultTCindex = i;
                }

                i++;
            }

            // The edited group's criterion wins over "default". If neither is found, index -1
            // leaves nothing selected and validation asks for a criterion.
            if (editedCriteriaIndex != -1)
            {
                this.transmissionCriteriaComboBox.SelectedIndex = editedCriteriaIndex;
                return;
            }

            this.transmissionCriteriaComboBox.SelectedIndex = defaultTCindex;
        }

        private void clientDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.clientDeviceSelected = ((ComboBoxItem<Device>)this.clientDeviceComboBox.SelectedItem).Value;
            
            DeviceStream streamMappingClientDeviceStream = null;
            int clientStreamToSelectCBIndex = -1;
            if (this.streamMappingGroupToEdit != null)
            {
                streamMappingClientDeviceStream = this.streamMappingGroupToEdit.InputClientStream;
            }

            // Clean previous loaded info
            int i = 0;
            // Drops the previous device's streams and selection, so a stream from another device
            // cannot stay selected.
            this.clientStreamComboBox.Items.Clear();
            this.clientStreamSelected = null;

            //  Get client streams and sort them by name.
            var deviceStreams = this.clientDeviceSelected.Streams.Values.ToList();
            deviceStreams.Sort((x, y)=> string.Compare(x.Name, y.Name));
            foreach (DeviceStream ds in deviceStreams)
            {
                ComboBoxItem<DeviceStream> item = new ComboBoxItem<DeviceStream>();
                item.Label = ds.Name;
                item.Value = ds;
                this.clientStreamComboBox.Items.Add(item);

                // In edit mode the group's stream is preselected only when it is among this
                // device's streams.
                if(ds == streamMappingClientDeviceStream)
                {
                    clientStreamToSelectCBIndex = i;
                }

                i++;
            }

            if (clientStreamToSelectCBIndex != -1)
            {
                this.clientStreamComboBox.SelectedIndex = clientStreamToSelectCBIndex;
            }

            // The stream combo is disabled in the designer until a device has been picked.
            this.clientStreamComboBox.Enabled = true;
        }

        private void clientStreamComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The scale boxes are enabled only for numeric streams. Disabling them only blocks
            // editing, because Save still reads whatever text they hold.
            this.clientStreamSelected = ((ComboBoxItem<DeviceStream>)this.clientStreamComboBox.SelectedItem).Value;

            //if client stream is a number we want to allow scaling of client input
            if (this.clientStreamSelected.Type == StreamType.Numeric || this.clientStreamSelected.Type == StreamType.CriticalNumeric)
            {
                this.scaleTableLayoutPanel.Enabled = true;
            }
            else
            {
                this.scaleTableLayoutPanel.Enabled = false;
            }

            // The criterion combo is disabled in the designer until a stream is chosen. Its
            // default selection is already made while it is still disabled.
            this.transmissionCriteriaComboBox.Enabled = true;
        }

        private void transmissionCriteriaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.tcSelected = ((ComboBoxItem<TransmissionCriteria>)this.transmissionCriteriaComboBox.SelectedItem).Value;
        }


        private void streamMappingNameTextBox_Enter(object sender, EventArgs e)
        {
            // Only the exact placeholder text is cleared, so typed text is never wiped on focus.
            if (this.streamMappingGroupNameTextBox.Text == c_streamMappingGroupNamePlaceholder)
            {
                this.streamMappingGroupNameTextBox.Text = string.Empty;
                this.streamMappingGroupNameTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void streamMappingNameTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the box empty restores the gray placeholder, which ControlsCompleted treats
            // as a missing name.
            if (this.streamMappingGroupNameTextBox.Text == string.Empty)
            {
                this.streamMappingGroupNameTextBox.Text = c_streamMappingGroupNamePlaceholder;
                this.streamMappingGroupNameTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void scaleMultiplierTextBox_Enter(object sender, EventArgs e)
        {
            if (this.scaleMultiplierTextBox.Text == c_scaleMultiplierPlaceholder)
            {
                this.scaleMultiplierTextBox.Text = string.Empty;
                this.scaleMultiplierTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void scaleMultiplierTextBox_Leave(object sender, EventArgs e)
        {
            // Restores the placeholder, which parses to 1 and so acts the same as leaving the box
            // empty.
            if (this.scaleMultiplierTextBox.Text == string.Empty)
            {
                this.scaleMultiplierTextBox.Text = c_scaleMultiplierPlaceholder;
                this.scaleMultiplierTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void scaleConstantTextBox_Enter(object sender, EventArgs e)
        {
            if (this.scaleConstantTextBox.Text == c_scaleConstantPlaceholder)
            {
                this.scaleConstantTextBox.Text = string.Empty;
                this.scaleConstantTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void scaleConstantTextBox_Leave(object sender, EventArgs e)
        {
            // Restores the placeholder, which parses to 0 and so acts the same as leaving the box
            // empty.
            if (this.scaleConstantTextBox.Text == string.Empty)
            {
                this.scaleConstantTextBox.Text = c_scaleConstantPlaceholder;
                this.scaleConstantTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }
    }
}
