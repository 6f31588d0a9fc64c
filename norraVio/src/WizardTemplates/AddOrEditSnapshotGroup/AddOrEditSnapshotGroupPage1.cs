/*
 * Collects a snapshot group's name and a cascading choice of lead client device, then one of that
 * device's streams, then an event criteria filtered by the stream's type. LoadPage sets the name
 * and builds the device list once. Each device choice rebuilds the stream list, and each stream
 * choice rebuilds the criteria list, clearing the selections further down. In edit mode every list
 * preselects the item held by the group being edited, and setting SelectedIndex runs the next
 * handler, so one device preselection flows through to stream and criteria. ControlsCompleted
 * checks the name and the three selections, and Save writes them to SnapshotGroupProps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rIoTShared;
using rIoTShared.EventCriteria;
using rIoTShared.SnapshotGroups;
using rIoTUi;
using rIoTUi.Wizard;

namespace norraVio.WizardTemplates.AddOrEditSnapshotGroup
{
    public partial class AddOrEditSnapshotGroupPage1 : WizardPage
    {
        /// <summary>
        /// Null when adding a new group; when set, Save updates this object and the lists preselect
        /// its device, stream and criteria.
        /// </summary>
        SnapshotGroup snapshotGroupToEdit;
        /// <summary>
        /// Kept apart from snapshotGroupToEdit.Name because Save overwrites that property with the
        /// typed name.
        /// </summary>
        string originalSnapshotGroupName;
        /// <summary>
        /// These three are set only by the SelectedIndexChanged handlers and are null until the
        /// user or a preselection picks an item, which is what ControlsCompleted checks.
        /// </summary>
        Device clientDeviceSelected;
        DeviceStream clientStreamSelected;
        EventCriteriaBase eventCriteriaSelected;

        /// <summary>
        /// Shown in gray while the box is empty; ControlsCompleted treats it as no name, and the
        /// Enter and Leave handlers swap it in and out.
        /// </summary>
        const string c_snapshotGroupNamePlaceholder = "e.g. Snapshot group 1";

        public AddOrEditSnapshotGroupPage1(SnapshotGroup _snapshotGroupToEdit = null)
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;

            snapshotGroupToEdit = _snapshotGroupToEdit;
            originalSnapshotGroupName = _snapshotGroupToEdit?.Name;

            ToolTip = "Set the name of the snapshot group, and select the client device, stream, \nand event criteria that you wish to use for the lead event which triggers the snapshots.";  
        }

        public override void LoadPage()
        {
            //1 Name
            if (snapshotGroupToEdit != null)
            {
                // In edit mode the box is reset to the group's name each time LoadPage runs.
                snapshotGroupNameTextBox.Text = snapshotGroupToEdit.Name;
            }
            else if (String.IsNullOrEmpty(snapshotGroupNameTextBox.Text))
            {
                // Only an empty box gets the placeholder, so a name typed in add mode survives a
                // return to this page.
                snapshotGroupNameTextBox.Text = c_snapshotGroupNamePlaceholder;
                snapshotGroupNameTextBox.ForeColor = Color.Gray;
            }

            // Building the list only once keeps repeated LoadPage calls from adding every device
            // again.
            if (clientDeviceComboBox.Items.Count == 0)
            {
                LoadClientDevices();
            }
        }

        public override bool ControlsCompleted()
        {
            ValidationMessage = String.Empty;

            // Whitespace-only names are not rejected here; only an empty box or the placeholder
            // text fails.
            if (snapshotGroupNameTextBox.Text == string.Empty || snapshotGroupNameTextBox.Text == c_snapshotGroupNamePlaceholder)
            {
                ValidationMessage = "Enter a name for the snapshot group.";
                return false;
            }

            if (clientDeviceSelected == null)
            {
                ValidationMessage = "Select a lead client device.";
                return false;
            }

            if (clientStreamSelected == null)
            {
                ValidationMessage = "Select a lead client stream.";
                return false;
            }

            if (eventCriteriaSelected == null)
            {
                ValidationMessage = "Select a lead event criteria.";
                return false;
            }

            return true;
        }

        public override bool Save()
        {
            string snapshotGroupName = snapshotGroupNameTextBox.Text;

            if (snapshotGroupToEdit != null)
            {
                // Store the old name to use it when searching for a snapshot group to replace in the next step.
                SnapshotGroupProps.NameBeforeEdit = originalSnapshotGroupName;
                snapshotGroupToEdit.Name = snapshotGroupName;
                snapshotGroupToEdit.LeadClientDevice = clientDeviceSelected;
                snapshotGroupToEdit.LeadClientStream = clientStreamSelected;
                snapshotGroupToEdit.EventCriteria = eventCriteriaSelected;
                SnapshotGroupProps.SnapshotGroup = snapshotGroupToEdit; 
            }
            else
            {
                // A new group starts with an empty snapshot dictionary.
                SnapshotGroupProps.SnapshotGroup = new SnapshotGroup(snapshotGroupName,
                    clientDeviceSelected, clientStreamSelected, eventCriteriaSelected, new ConcurrentDictionary<String, Snapshot>() );
            }

            return true;
        }

        private void LoadClientDevices()
        {
            Device defaultDevice = null;
            int defaultDeviceIndex = -1;

            // Then populate the new combobox with the clientDeviceList property from the rIoTConfig.GRef object.
            if (snapshotGroupToEdit != null)
            {
                defaultDevice = snapshotGroupToEdit.LeadClientDevice;
            }

            List<Device> clientDeviceList = rIoTConfig.GRef.ClientDeviceList;
            // Devices are sorted by name with category before they are added, so the counter i
            // matches each item's position as it is added.
            clientDeviceList.Sort(delegate (Device x, Device y)
            {
                return string.Compare(x.GetNameWithCategory(), y.GetNameWithCategory());
            });

            int i = 0;
            foreach (Device device in clientDeviceList)
            {
                var item = new ComboBoxItem<Device>();
                item.Label = device.GetNameWithCategory();
                item.Value = device;

                clientDeviceComboBox.Items.Add(item);

                if (defaultDevice != null && device == defaultDevice)
                {
                    defaultDeviceIndex = i;
                }

                i++;
            }

            // If the edited group's device is not in the list, the index stays -1 and nothing is
            // preselected. Setting SelectedIndex raises clientDeviceComboBox_SelectedIndexChanged,
            // which fills the stream list.
            if (defaultDeviceIndex != -1)
            {
                clientDeviceComboBox.SelectedIndex = defaultDeviceIndex;
            }
        }

        private void LoadEventCriterias(Boolean _numericStream)
        {
            // Clearing both the items and the stored selection stops a criteria chosen for an
            // earlier stream from staying selected after the stream changes.
            eventCriteriaComboBox.Items.Clear();
            eventCriteriaSelected = null;

            EventCriteriaBase defaultEventCriteria = null;
            int defaultEventCriteriaIndex = -1;

            if (snapshotGroupToEdit != null)
            {
                defaultEventCriteria = snapshotGroupToEdit.EventCriteria;
            }

            // ToList copies the criteria so that sorting does not reorder the shared configuration
            // collection.
            List<EventCriteriaBase> eventCriteriaList = rIoTConfig.GRef.EventCriteriaList.ToList();
            eventCriteriaList.Sort(delegate (EventCriteriaBase x, EventCriteriaBase y)
            {
                return string.Compare(x.GetNameWithType(), y.GetNameWithType());
            });

            int i = 0;
            foreach (EventCriteriaBase eventCriteria in eventCriteriaList)
            {
                // Numeric-only criteria are dropped for non-numeric streams, and i counts only the
                // items that are added. For example, with sorted criteria A (numeric-only) and B
                // on a text stream, only B is added, at index 0.
                if (!_numericStream && EventCriteriaBase.NumericOnlyEventCriteria.Contains(eventCriteria.Type))
                {
                    continue;
                }

                eventCriteriaComboBox.Items.Add(new ComboBoxItem<EventCriteriaBase>()
                {
                    Label = eventCriteria.GetNameWithType(),
                    Value = eventCriteria
                });

                if (defaultEventCriteria != null && eventCriteria == defaultEventCriteria)
                {
                    defaultEventCriteriaIndex = i;
                }

                i++;
            }

            // Preselecting raises eventCriteriaComboBox_SelectedIndexChanged, which stores
            // eventCriteriaSelected.
            if (defaultEventCriteriaIndex != -1)
            {
                eventCriteriaComboBox.SelectedIndex = defaultEventCriteriaIndex;
            }
        }

        private void clientDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a device always discards the earlier stream selection, so the criteria
            // chosen for the old stream stays until a new stream is picked.
            clientDeviceSelected = ((ComboBoxItem<Device>)clientDeviceComboBox.SelectedItem).Value;

            DeviceStream defaultStream = null;
            int defaultStreamIndex = -1;
            int i = 0;

            // If edit then show default item
            if (snapshotGroupToEdit != null)
            {
                defaultStream = snapshotGroupToEdit.LeadClientStream;
            }

            clientStreamComboBox.Items.Clear();
            clientStreamSelected = null;

            // Streams come from the chosen device's Streams dictionary values, sorted by stream
            // name.
            List<DeviceStream> deviceStreamList = clientDeviceSelected.Streams.Values.ToList();
            deviceStreamList.Sort(delegate (DeviceStream x, DeviceStream y)
            {
                return string.Compare(x.Name, y.Name);
            });

            foreach (DeviceStream deviceStream in deviceStreamList)
            {
                var item = new ComboBoxItem<DeviceStream>();
                item.Label = deviceStream.Name;
                item.Value = deviceStream;
                clientStreamComboBox.Items.Add(item);

                if (defaultStream != null && deviceStream == defaultStream)
                {
                    defaultStreamIndex = i;
                }

                i++;
            }

            // set the default stream
            if (defaultStreamIndex != -1)
            {
                // In edit mode, selecting the group's stream raises
                // clientStreamComboBox_SelectedIndexChanged, which loads and preselects the
                // criteria.
                clientStreamComboBox.SelectedIndex = defaultStreamIndex;
            }
            // The stream list becomes usable only after a device has been picked; it starts
            // disabled in the designer.
            clientStreamComboBox.Enabled = true;
        }

        private void clientStreamComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            clientStreamSelected = ((ComboBoxItem<DeviceStream>)clientStreamComboBox.SelectedItem).Value;

            // CriticalNumeric streams count as numeric here, so they are offered the numeric-only
            // criteria too.
            LoadEventCriterias(clientStreamSelected.Type == StreamType.CriticalNumeric || clientStreamSelected.Type == StreamType.Numeric);

            // The criteria list likewise stays disabled until a stream has been chosen.
            eventCriteriaComboBox.Enabled = true;
        }

        private void eventCriteriaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item is read by index from Items, and its Value becomes the criteria that Save
            // stores.
            var eventCriteriaComboBoxItem = ((ComboBoxItem<EventCriteriaBase>)eventCriteriaComboBox.Items[eventCriteriaComboBox.SelectedIndex]);
            eventCriteriaSelected = eventCriteriaComboBoxItem.Value;
        }

        private void snapshotGroupNameTextBox_Enter(object sender, EventArgs e)
        {
            // Clears the placeholder when the box gains focus so the user types into an empty,
            // black-text box.
            if (snapshotGroupNameTextBox.Text == c_snapshotGroupNamePlaceholder)
            {
                snapshotGroupNameTextBox.Text = String.Empty;
                snapshotGroupNameTextBox.ForeColor = Color.Black;
            }
        }

        private void snapshotGroupNameTextBox_Leave(object sender, EventArgs e)
        {
            // Puts the gray placeholder back if the box is left empty.
            if (snapshotGroupNameTextBox.Text == String.Empty)
            {
                snapshotGroupNameTextBox.Text = c_snapshotGroupNamePlaceholder;
                snapshotGroupNameTextBox.ForeColor = Color.Gray;
            }
        }
    }
}
