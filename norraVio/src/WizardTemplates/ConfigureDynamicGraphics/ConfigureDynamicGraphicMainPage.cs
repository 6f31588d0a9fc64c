using System;
using System.Collections.Generic;
using System.Linq;
using rIoTCommon;
using rIoTUi;
using rIoTUi.Wizard;
using rIoTShared;
using System.Windows.Forms;
using rIoTShared.DynamicGraphics;
using System.Drawing;

namespace norraVio.WizardTemplates.ConfigureDynamicGraphics
{
    public partial class ConfigureDynamicGraphicMainPage : WizardPage
    {
        /// <summary>
        /// The type of dynamic graphic to create.
        /// </summary>
        private GraphicType graphicType;

        /// <summary>
        /// The dynamic graphic to edit. Null if we are creating a new dynamic graphic.
        /// </summary>
        private DynamicGraphicBase dynamicGraphicToEdit;

        /// <summary>
        /// The device from the server selected by the user.
        /// </summary>
        private Device serverDeviceSelected = null;

        /// <summary>
        /// The stream from the server selected by the user.
        /// </summary>
        private DeviceStream serverStreamSelected;

        /// <summary>
        /// The collection of graphic types that are numeric only, which means they can only be mapped to numeric streams.
        /// </summary>
        private static List<GraphicType> numericOnlyGraphicTypes = new List<GraphicType>() { GraphicType.Gauge, GraphicType.Thermometer };

        /// <summary>
        /// True if this is the first load of the page.
        /// </summary>
        private bool firstLoad = true;

        /// <summary>
        /// The dynamic graphic name for user instruction.
        /// </summary>
        private const string c_dynamicGraphicNamePlaceholder = "e.g. color graphic 1";

        /// <summary>
        /// Pass null for _dynamicGraphicToEdit to create a new graphic; otherwise its name, device
        /// and stream are preselected.
        /// </summary>
        public ConfigureDynamicGraphicMainPage(GraphicType _graphicType, DynamicGraphicBase _dynamicGraphicToEdit = null)
        {
            this.InitializeComponent();

            this.Dock = DockStyle.Fill;
            this.graphicType = _graphicType;
            this.dynamicGraphicToEdit = _dynamicGraphicToEdit;

            this.ToolTip = "Set the name and the server device and stream for the dynamic graphic that you wish to create.";
        }

        /// <summary>
        /// Load the page.
        /// </summary>
        public override void LoadPage()
        {
            if (this.firstLoad)
            {
                // if we are editing an existing dynamic graphic, load it
                if (this.dynamicGraphicToEdit != null)
                {
                    this.dynamicGraphicNameTextBox.Text = this.dynamicGraphicToEdit.Name;

                    //Get the server device selected to edit
                    Device serverDeviceSelected = null;
                    // The page still goes on to fill the device combo, so another device can be
                    // chosen, and the error is not shown again on a later load.
                    if (!rIoTConfig.GRef.GetDevice(this.dynamicGraphicToEdit.ServerDeviceCategory, this.dynamicGraphicToEdit.ServerDeviceName, out serverDeviceSelected))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("The dynamic graphic to edit's server device was not found.", true);
                        eef.ShowDialog(this);
                    }
                }

                // if the dynamic graphic name text box is null, fill it with the placeholder text and set the grayed out color
                if (string.IsNullOrEmpty(this.dynamicGraphicNameTextBox.Text))
                {
                    // Gray text marks the placeholder. The Enter and Leave handlers swap it with
                    // an empty box by comparing against the same constant.
                    this.dynamicGraphicNameTextBox.Text = ConfigureDynamicGraphicMainPage.c_dynamicGraphicNamePlaceholder;
                    this.dynamicGraphicNameTextBox.ForeColor = Color.Gray;
                }

                // load the device from the server combo
                this.LoadServerDevices();

                // Later visits to the page keep the user's edits and do not add the devices to the
                // combo a second time.
                this.firstLoad = false;
            }
        }

        public override bool ControlsCompleted()
        {
            // validate the data in the front end
            this.ValidationMessage = string.Empty;

            // The placeholder counts as no name, so a name typed exactly as the placeholder is
            // rejected. A name of only spaces passes.
            if ((this.dynamicGraphicNameTextBox.Text == ConfigureDynamicGraphicMainPage.c_dynamicGraphicNamePlaceholder) || (this.dynamicGraphicNameTextBox.Text == string.Empty))
            {
                this.ValidationMessage = "Must enter a name for the dynamic graphic.";
                return false;
            }

            if (this.serverDeviceSelected == null)
            {
                this.ValidationMessage = "Must select a mapped device.";
                return false;
            }

            if (this.serverStreamSelected == null)
            {
                this.ValidationMessage = "Must select a mapped stream.";
                return false;
            }

            return true;
        }

        /// <returns>True if the page saved succesfully; false, otherwise.</returns>
        public override bool Save()
        {
            // set the name
            ConfigureDynamicGraphicProps.Name = this.dynamicGraphicNameTextBox.Text;

            //Set the server device and stream
            ConfigureDynamicGraphicProps.ServerDeviceCategory = this.serverDeviceSelected.Category;
            // Like the line above, these dereference the selections, so Save relies on
            // ControlsCompleted having returned true first.
            ConfigureDynamicGraphicProps.ServerDeviceName = this.serverDeviceSelected.Name;
            ConfigureDynamicGraphicProps.ServerStreamName = this.serverStreamSelected.Name;

            return true;
        }

        /// <summary>
        /// Load the device combos with the server devices.
        /// </summary>
        private void LoadServerDevices()
        {
            string serverDeviceSelectedName = string.Empty;
            int selectedIndex = -1;

            // if we are editing a server device, select the server device that is being edited
            if (this.dynamicGraphicToEdit != null)
            {
                serverDeviceSelectedName = this.dynamicGraphicToEdit.ServerDeviceName;
            }

            // sort the list of server devices by their text value
            List<Device> serverDeviceList = rIoTConfig.GRef.ServerDeviceList;
            // This sorts by the same label the combo shows. The combo has Sorted set, so the
            // counter below only matches the combo's position because the items already arrive in
            // that order.
            serverDeviceList.Sort(delegate (Device x, Device y)
            {
                return string.Compare(x.GetNameWithCategory(), y.GetNameWithCategory());
            });

            //Check for the device to edit's selected index and load combobox
            int counter = 0;
            foreach (var serverDevice in serverDeviceList)
            {
                ComboBoxItem<Device> item = new ComboBoxItem<Device>();
                item.Label = serverDevice.GetNameWithCategory();
                item.Value = serverDevice;
                this.serverDeviceComboBox.Items.Add(item);

                //Check for the index of the server device that is being edited
                if (serverDevice.Name == serverDeviceSelectedName)
                {
                    selectedIndex = counter;
                }
                counter++;
            }

            //If there was a device with the current device name, select it when the combobox is loaded
            if (selectedIndex != -1)
            {
                // Setting SelectedIndex raises serverDeviceComboBox_SelectedIndexChanged, which
                // fills the stream combo and preselects the edited stream.
                this.serverDeviceComboBox.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// The user has selected a new server device in the combo.
        /// </summary>
        private void serverDeviceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // set the device selected to the combo box selected
            this.serverDeviceSelected = ((ComboBoxItem<Device>)this.serverDeviceComboBox.SelectedItem).Value;

            // When nothing valid is selected, the stream list is left as it was, but the stream
            // combo is still enabled below.
            if (this.serverDeviceSelected != null)
            {
                // the default stream name that should be selected, if we are editing a server stream
                string serverStreamSelectedName = string.Empty;
                int selectedIndex = -1;

                // if we are editing a dynamic graphic, select the stream that is mapped
                if (this.dynamicGraphicToEdit != null)
                {
                    serverStreamSelectedName = this.dynamicGraphicToEdit.ServerStreamName;
                }

                #region add the streams to the combobox and select the proper one

                int counter = 0;
                // The old device's streams and selection are dropped first. If the new device has
                // no eligible stream, serverStreamSelected stays null and ControlsCompleted fails.
                this.serverStreamComboBox.Items.Clear();
                this.serverStreamSelected = null;

                // sort a list of the streams based on the name 
                List<DeviceStream> serverDeviceStreams = this.serverDeviceSelected.Streams.Values.ToList<DeviceStream>();
                serverDeviceStreams.Sort(delegate (DeviceStream x, DeviceStream y)
                {
                    return string.Compare(x.Name, y.Name);
                });

                //Add the streams of the selected server device to the stream combo box
                foreach (var stream in serverDeviceStreams)
                {
                    //If the stream is blob, do not allow it to be edited
                    if (stream.Type == StreamType.Packet) {
                        continue;
                    }

                    //Only add numeric streams if numeric only
                    if (stream.Type == StreamType.String && numericOnlyGraphicTypes.Contains(this.graphicType))
                    {
                        // Gauge and Thermometer accept only numeric streams, so non-numeric
                        // streams are hidden for them. Blob streams are hidden for every graphic
                        // type.
                        continue;
                    }

                    ComboBoxItem<DeviceStream> item = new ComboBoxItem<DeviceStream>();
                    item.Label = stream.Name;
                    item.Value = stream;
                    this.serverStreamComboBox.Items.Add(item);

                    // check for the index of the server stream that is being edited
                    if (stream.Name == serverStreamSelectedName)
                    {
                        // The counter only advances for streams actually added, so skipped blob or
                        // non-numeric streams do not shift the index.
                        selectedIndex = counter;
                    }

                    counter++;
                }

                // if there was a stream with the current stream name, select it when the combobox is loaded
                if (selectedIndex != -1)
                {
                    // This raises serverStreamComboBox_SelectedIndexChanged, which sets
                    // serverStreamSelected.
                    this.serverStreamComboBox.SelectedIndex = selectedIndex;
                }

                #endregion
            }

            //Enable the stream combo box
            this.serverStreamComboBox.Enabled = true;
        }

        /// <summary>
        /// The user has selected a new stream in the combo.
        /// </summary>
        private void serverStreamComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // set the stream selected to the combo box selected
            this.serverStreamSelected = ((ComboBoxItem<DeviceStream>)this.serverStreamComboBox.SelectedItem).Value;
        }

        #region Dynamic Graphic text box

        /// <summary>
        /// The dynamic graphic name text box has been entered.
        /// </summary>
        private void dynamicGraphicNameTextBox_Enter(object sender, EventArgs e)
        {
            // Any text equal to the placeholder is cleared on entry, including a name the user
            // typed that way.
            if (this.dynamicGraphicNameTextBox.Text == ConfigureDynamicGraphicMainPage.c_dynamicGraphicNamePlaceholder)
            {
                this.dynamicGraphicNameTextBox.Text = string.Empty;
                this.dynamicGraphicNameTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// The dynamic graphic name text box has been left.
        /// </summary>
        private void dynamicGraphicTextBox_Leave(object sender, EventArgs e)
        {
            // Only an exactly empty box gets the placeholder back. Whitespace is left as typed.
            if (this.dynamicGraphicNameTextBox.Text == string.Empty)
            {
                this.dynamicGraphicNameTextBox.Text = ConfigureDynamicGraphicMainPage.c_dynamicGraphicNamePlaceholder;
                this.dynamicGraphicNameTextBox.ForeColor = Color.Gray;
            }
        }
        #endregion
    }
}
