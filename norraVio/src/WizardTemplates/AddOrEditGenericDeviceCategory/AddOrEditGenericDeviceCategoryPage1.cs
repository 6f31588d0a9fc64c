using norraVio.Properties;
using rIoTShared;
using rIoTShared.Generic;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Settings = norraVio.Properties.Settings;

namespace norraVio.WizardTemplates.AddOrEditGenericDeviceCategory
{
    /// <summary>
    /// This class is the first input page on the add or edit generic device category wizard
    /// </summary>
    public partial class AddOrEditGenericDeviceCategoryPage1 : WizardPage
    {
        /// <summary>
        /// Holds whether the generic device category is for a client or server
        /// </summary>
        private bool isClient;
        /// <summary>
        /// A generic device category if we are editing one or else null if adding a new generic
        /// </summary>
        private GenericBase genericDeviceCategoryToEdit;

        // Stores the names of the resource text
        private const string noRuntimeLibSelected = "No runtime library selected yet";
        /// <summary>
        /// The label text doubles as the "no file" marker. Save turns it into an empty config path.
        /// </summary>
        private const string noRuntimeConfigSelected = "No configuration file selected yet";
        /// <summary>
        /// This text is stored as an item in the aux lib list. Several methods compare items
        /// against it, so it must never equal a real file path.
        /// </summary>
        private const string noAuxLibsSelected = "No auxillary libraries selected yet";

        /// <summary>
        /// The display name of the generic device category entered by the user
        /// </summary>
        private string deviceCategoryDisplay;
        /// <summary>
        /// Holds whether any auxillary libraries were added
        /// </summary>
        private bool auxLibsSelected;

        // Placeholder text for the text boxes
        private const string c_genericDeviceCategoryNamePlaceholder = "Enter a name for the generic device category..";
        private const string c_runtimeLibNamespacePlaceholder = "Enter the namespace used in the selected runtime library..";

        /// <summary>
        /// Creates the first page of the add or edit generic device category wizard
        /// </summary>
        public AddOrEditGenericDeviceCategoryPage1(bool _isClient, GenericBase _genericDeviceCategoryToEdit = null) : base()
        {
            // This must run before the dependency check below, which disables the name text box
            // created here.
            this.InitializeComponent();//Required to display controls

            // Dock the wizard is set to top left so we put the UI to fill by default
            this.Dock = DockStyle.Fill;

            // Holds whether the category is for a client or server
            this.isClient = _isClient;
            // Check if we are trying to edit an existing generic server/client
            this.genericDeviceCategoryToEdit = _genericDeviceCategoryToEdit;

            // Disable editing the name of a generic device category if there are dependencies
            if (genericDeviceCategoryToEdit != null && Utility.DependencyChecker.DeviceCategoryDependencyExists(genericDeviceCategoryToEdit.Category, out string dependencies))
            {
                // Editing keeps the category's current name, which LoadPage still shows in the
                // disabled box.
                this.genericDeviceCategoryNameTextBox.Enabled = false;

                MessageBox.Show(
                                    this,
                                    $"Unable to edit the generic device category name while these dependent devices exist: {dependencies}",
                                    "Cannot Edit Generic Device Category Name",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning
                               );

            }

            // The tooltip that displays when the wizard page opens
            this.ToolTip = "Enter a name for your generic device category. \nSelect the runtime library to use, the runtime library's namespace, and select any auxillary libraries needed by the runtime library.";
        }



        /// <summary>
        /// Prepares the control for when the user is about to show it.  You should put things
        /// like updating a list box or refreshing information.
        /// </summary>
        public override void LoadPage()
        {
            // Check that the device library directory setting is valid
            if (string.IsNullOrEmpty(Settings.Default.LastRuntimeLibDirectory))
            {
                // This falls back to the shared application data folder so the file dialog always
                // has a starting directory. Each of the three settings is saved on its own.
                string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                Settings.Default.LastRuntimeLibDirectory = defaultPath;
                Settings.Default.Save();
            }
            // Check that the runtime config directory setting is valid
            if (string.IsNullOrEmpty(Settings.Default.LastRuntimeConfigDirectory))
            {
                string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                Settings.Default.LastRuntimeConfigDirectory = defaultPath;
                Settings.Default.Save();
            }
            // Check that the auxillary lib directory setting is valid
            if (string.IsNullOrEmpty(Settings.Default.LastAuxLibsDirectory))
            {
                string defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                Settings.Default.LastAuxLibsDirectory = defaultPath;
                Settings.Default.Save();
            }

            // Get the details for the generic device category that we are to edit
            if (genericDeviceCategoryToEdit != null)
            {
                // Set the name of the generic device category to edit
                genericDeviceCategoryNameTextBox.Text = genericDeviceCategoryToEdit.Category.Display;

                // Set the runtime lib for the genric category to edit
                runtimeLibSelectedLabel.Text = Path.Combine(Utility.ProjectConfig.GRef.RuntimeLibsDirectory, genericDeviceCategoryToEdit.RuntimeLibName);

                // Set the namespace used in the runtime lib
                runtimeLibNamespaceTextBox.Text = genericDeviceCategoryToEdit.RuntimeLibNamespace;

                // Set the runtime config file (if any was used)
                if (!string.IsNullOrEmpty(genericDeviceCategoryToEdit.RuntimeLibConfigFileName))
                {
                    // When editing, paths are rebuilt from the project directories plus the stored
                    // file names. ControlsCompleted then checks that these files exist there.
                    runtimeConfigFileSelectedLabel.Text = Path.Combine(Utility.ProjectConfig.GRef.GenericRuntimeConfigsDirectory, genericDeviceCategoryToEdit.RuntimeLibConfigFileName);
                }
                else
                {
                    runtimeConfigFileSelectedLabel.Text = noRuntimeConfigSelected;
                }


                // Set the list of aux libs used
                auxLibsAdded.Items.Clear();

                // For each used aux lib, add the full path to those that were used
                foreach (string auxLibName in genericDeviceCategoryToEdit.AuxLibNames)
                {
                    // The list was cleared first so repeated loads do not add entries twice. With
                    // no stored aux libs the list is left empty, without the placeholder.
                    auxLibsAdded.Items.Add(Path.Combine(Utility.ProjectConfig.GRef.AuxLibsDirectory, auxLibName));
                }

            }
            else
            {
                // Let the user know what to input if the name text box is empty
                if (string.IsNullOrEmpty(genericDeviceCategoryNameTextBox.Text))
                {
                    // The placeholder is set only when the box is empty, so a name already typed
                    // survives a reload of the page.
                    genericDeviceCategoryNameTextBox.Text = c_genericDeviceCategoryNamePlaceholder;
                    // Gray marks the placeholder. The Enter handler switches the box back to
                    // black.
                    genericDeviceCategoryNameTextBox.ForeColor = Color.Gray;
                }

                // Set the resource tesxt for the runtime lib label
                runtimeLibSelectedLabel.Text = noRuntimeLibSelected;

                // Let the user know what to input if the namespace in the selected runtime library text box is empty
                if (string.IsNullOrEmpty(runtimeLibNamespaceTextBox.Text))
                {
                    runtimeLibNamespaceTextBox.Text = c_runtimeLibNamespacePlaceholder;
                    runtimeLibNamespaceTextBox.ForeColor = Color.Gray;
                }

                // Set the resource text for the runtime config file label
                runtimeConfigFileSelectedLabel.Text = noRuntimeConfigSelected;

                // Clear the list of aux libs used
                auxLibsAdded.Items.Clear();

                // Set the resource text for the auxillary libs added list box
                auxLibsAdded.Items.Add(noAuxLibsSelected);
            }
        }

        /// <summary>
        /// Verifies if all the controls have data that is complete and usable
        /// </summary>
        /// <returns>Returns true if no more info need be provided; false otherwise</returns>
        public override bool ControlsCompleted()
        {
            // Reinitilize validation message
            ValidationMessage = string.Empty;

            // The placeholder text counts as empty, so a name typed exactly as the placeholder is
            // rejected.
            if (   string.IsNullOrEmpty(genericDeviceCategoryNameTextBox.Text) 
                || genericDeviceCategoryNameTextBox.Text == c_genericDeviceCategoryNamePlaceholder
               )
            {
                ValidationMessage = "Enter a name for the generic device category.";
                return false;
            }

            // The "no runtime library" label text is not a file path, so this check also rejects a
            // page where nothing was chosen. File.Exists returns false rather than throwing for an
            // empty or invalid path.
            if (!File.Exists(runtimeLibSelectedLabel.Text))
            {
                ValidationMessage = "Please select a runtime library for the generic device category to use.";
                return false;
            }

            if (    string.IsNullOrEmpty(runtimeLibNamespaceTextBox.Text) 
                 || runtimeLibNamespaceTextBox.Text == c_runtimeLibNamespacePlaceholder
               )
            {
                ValidationMessage = "Enter the name of the namespace used in the selected DLL.";
                return false;
            }

            // Verify that each added aux lib exists
            foreach (string auxLib in auxLibsAdded.Items)
            {
                // The placeholder is only ever the sole item, because it is added to an empty list
                // and cleared before real files are added. Meeting it therefore means no aux libs
                // were chosen, and the rest of the list need not be checked.
                if (auxLib == noAuxLibsSelected)
                {
                    auxLibsSelected = false;
                    break;
                }

                // This re-checks at validation time because a file may have been moved or deleted
                // since it was picked.
                if (!File.Exists(auxLib))
                {
                    ValidationMessage = "The auxillary library at " + auxLib + " does not exist.";
                    return false;
                }

                // Save reads this flag to decide whether to store any aux libs, so
                // ControlsCompleted must run before Save. An empty list skips the loop and leaves
                // the flag at its earlier value.
                auxLibsSelected = true;
            }

            // Verify that the generic device category name doesn't already exist
            deviceCategoryDisplay = genericDeviceCategoryNameTextBox.Text;
            // When editing, the check runs only for a new name, as the category's own name would
            // otherwise match itself.
            if (   (genericDeviceCategoryToEdit == null || deviceCategoryDisplay != genericDeviceCategoryToEdit.Category.Display)
                && rIoTConfig.GRef.GetDeviceCategory(deviceCategoryDisplay, isClient, out DeviceCategory _))
            {
                ValidationMessage = $"A device category already exists which has this name \"{deviceCategoryDisplay}\" please use a different name.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Be sure to save the user selections for use or initilization later in the wizard
        /// </summary>
        /// <returns>True if saved properly; false if not; if false the message is displayed to the user</returns>
        public override bool Save()
        {
            // If we are editing a generic then set it to the device category we were given
            DeviceCategory deviceCategory = null;
            if (genericDeviceCategoryToEdit != null)
            {
                // A new category object, since the old one is a key in the config's dictionaries
                // until the edit re-keys them. Its numeric-only setting is kept because the radio
                // buttons are not read when editing.
                deviceCategory = new DeviceCategory(deviceCategoryDisplay, genericDeviceCategoryToEdit.Category.IsClient, genericDeviceCategoryToEdit.Category.NumericOnly, genericDeviceCategoryToEdit.Category.UiColumnHeaders);
            }
            else // Otherwise we are creating a new generic device category
            {
                // deviceCategoryDisplay is only filled in by ControlsCompleted, so that method
                // must have passed before Save runs. The numeric-only choice is read only here,
                // when a new category is created.
                deviceCategory = new DeviceCategory(deviceCategoryDisplay, isClient, yesNumericOnlyRadioButton.Checked);
            }

            // Set the runtime lib in the side panel
            GenericDeviceCategoryProps.RuntimeLibPath = runtimeLibSelectedLabel.Text;

            // Set the runtime config in the side panel
            GenericDeviceCategoryProps.RuntimeConfigFilePath = (runtimeConfigFileSelectedLabel.Text == noRuntimeConfigSelected) ? string.Empty : runtimeConfigFileSelectedLabel.Text;

            // Set the aux libs in the side panel
            List<string> auxLibs = new List<string>();
            if (auxLibsSelected)
            {
                // Only the file names are kept and duplicates are dropped, so C:\a\x.dll and
                // D:\b\x.dll both become a single "x.dll". The default string comparer is
                // case-sensitive, so "X.dll" and "x.dll" stay as two entries.
                GenericDeviceCategoryProps.AuxLibPaths = auxLibsAdded.Items.Cast<string>().ToList();
                // Extract the file names from the full paths
                auxLibs = GenericDeviceCategoryProps.AuxLibPaths.Select(s => System.IO.Path.GetFileName(s)).Distinct().ToList();
            }

            // Create the generic device category to save
            string runtimeLibName = Path.GetFileName(runtimeLibSelectedLabel.Text);
            string runtimeNameSpace = runtimeLibNamespaceTextBox.Text;
            // With no config file the path is empty, and GetFileName then gives an empty file
            // name.
            string runtimeConfigFileName = Path.GetFileName(GenericDeviceCategoryProps.RuntimeConfigFilePath);
            GenericBase genericDeviceCategory;
            // A category that is not for a client is built as a server.
            if (!isClient)
                genericDeviceCategory = new GenericServer(deviceCategory, runtimeLibName, runtimeNameSpace, runtimeConfigFileName, auxLibs);
            else
                genericDeviceCategory = new GenericClient(deviceCategory, runtimeLibName, runtimeNameSpace, runtimeConfigFileName, auxLibs);


            // Set the generic device category being added/edited to the side panel
            GenericDeviceCategoryProps.GenericDeviceCategory = genericDeviceCategory;

            return true;
        }

        /// <summary>
        /// Removes the placeholder text from the text box since the user is now entering text
        /// </summary>
        private void genericDeviceCategoryNameTextBox_Enter(object sender, EventArgs e)
        {
            if (genericDeviceCategoryNameTextBox.Text == c_genericDeviceCategoryNamePlaceholder)
            {
                genericDeviceCategoryNameTextBox.Text = string.Empty;
                genericDeviceCategoryNameTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Adds the placeholder text if the user has left the text box empty
        /// </summary>
        private void genericDeviceCategoryNameTextBox_Leave(object sender, EventArgs e)
        {
            // Only an exactly empty box gets the placeholder back. A name made only of spaces
            // stays and passes the emptiness check in ControlsCompleted.
            if (genericDeviceCategoryNameTextBox.Text == string.Empty)
            {
                genericDeviceCategoryNameTextBox.Text = c_genericDeviceCategoryNamePlaceholder;
                genericDeviceCategoryNameTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Removes the placeholder text from the text box since the user is now entering text
        /// </summary>
        private void runtimeLibNamespaceTextBox_Enter(object sender, EventArgs e)
        {
            if (runtimeLibNamespaceTextBox.Text == c_runtimeLibNamespacePlaceholder)
            {
                runtimeLibNamespaceTextBox.Text = string.Empty;
                runtimeLibNamespaceTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Adds the placeholder text if the user has left the text box empty
        /// </summary>
        private void runtimeLibNamespaceTextBox_Leave(object sender, EventArgs e)
        {
            if (runtimeLibNamespaceTextBox.Text == string.Empty)
            {
                runtimeLibNamespaceTextBox.Text = c_runtimeLibNamespacePlaceholder;
                runtimeLibNamespaceTextBox.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Allows the use to select the FME (runtime library) associated with the generic device category we're creating/editing
        /// </summary>
        private void selectRuntimeLibButton_Click(object sender, EventArgs e)
        {
            // Setup what the user will see
            openFileDialog.InitialDirectory = Settings.Default.LastRuntimeLibDirectory;
            openFileDialog.Title = "Select Runtime Library";
            // One dialog is shared by three buttons, so every property is set again each time.
            // Clearing FileName stops an earlier pick from showing.
            openFileDialog.FileName = "";
            openFileDialog.Filter = "Dynamic Libraries|*.dll;*.so";
            openFileDialog.Multiselect = false;

            // Display what the user will see
            if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                runtimeLibSelectedLabel.Text = openFileDialog.FileName;
                Settings.Default.LastRuntimeLibDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                Settings.Default.Save();

                // Set the namespace to the name of the dll/so
                runtimeLibNamespaceTextBox.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                // Choosing a library overwrites any namespace typed earlier with the file name
                // minus its extension, e.g. "Foo.dll" gives "Foo".
                runtimeLibNamespaceTextBox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Allows the use to select the config file associated with the generic device category we're creating/editing
        /// </summary>
        private void selectConfigurationFileButton_Click(object sender, EventArgs e)
        {
            // Setup what the user will see
            openFileDialog.InitialDirectory = Settings.Default.LastRuntimeConfigDirectory;
            openFileDialog.Title = "Select Configuration File";
            openFileDialog.FileName = "";
            // The configuration file may be of any type.
            openFileDialog.Filter = "All files (*.*)|*.*";
            openFileDialog.Multiselect = false;

            // Display what the user will see
            if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                runtimeConfigFileSelectedLabel.Text = openFileDialog.FileName;
                Settings.Default.LastRuntimeConfigDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Allows the use to select the aux libs associated with the generic device category we're creating/editing
        /// </summary>
        private void addAuxLibsButton_Click(object sender, EventArgs e)
        {
            // Setup what the user will see
            openFileDialog.InitialDirectory = Settings.Default.LastAuxLibsDirectory;
            openFileDialog.Title = "Add Auxillary Libraries";
            openFileDialog.FileName = "";
            openFileDialog.Filter = "Dynamic Libraries|*.dll;*.so";
            // Only this dialog allows several files. The other buttons reset Multiselect to false.
            openFileDialog.Multiselect = true;

            // Display what the user will see
            if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Remove the placeholder text
                if (auxLibsAdded.Items.Count > 0 && auxLibsAdded.Items[0].ToString() == noAuxLibsSelected)
                {
                    // The placeholder is cleared only when it is the first item, which is the only
                    // place it can be.
                    auxLibsAdded.Items.Clear();
                }

                foreach (string filename in openFileDialog.FileNames)
                {
                    // Contains compares exact strings, so re-picking the same path is skipped. The
                    // same path in different letter case is added again.
                    if(!auxLibsAdded.Items.Contains(filename))
                    {
                        // All files from one pick share a folder, so remembering the last one is
                        // enough. If every pick was a duplicate, the folder is not remembered.
                        auxLibsAdded.Items.Add(filename);

                        // Remember the directory the user just browsed from
                        Settings.Default.LastAuxLibsDirectory = Path.GetDirectoryName(filename);
                    }
                }
                // The setting is saved once after the loop rather than once per file.
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Removes the selected aux libs from the list box
        /// </summary>
        private void removeAuxLibsButton_Click(object sender, EventArgs e)
        {
            // The list box uses MultiSimple selection. SelectedItem and SelectedIndex return only
            // the first selected item, so each click removes one entry.
            if (auxLibsAdded.SelectedItem == null)
                return;

            // Remove the selected the aux lib
            string selectedItem = auxLibsAdded.SelectedItem.ToString();
            if (!string.IsNullOrEmpty(selectedItem) && selectedItem != noAuxLibsSelected)
            {
                auxLibsAdded.Items.RemoveAt(auxLibsAdded.SelectedIndex);
                // Display placeholder text if all aux libs are removed
                if(auxLibsAdded.Items.Count == 0)
                {
                    // This restores the placeholder so ControlsCompleted and the remove button
                    // recognise an empty list.
                    auxLibsAdded.Items.Add(noAuxLibsSelected);
                }
            }
        }

        /// <summary>
        /// Enables the remove aux lib button
        /// </summary>
        private void auxLibsAdded_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index becomes -1 when the selection is cleared.
            if (auxLibsAdded.SelectedIndex == -1)
                return; // Bail if no item in the list box is selected

            string selectedItem = auxLibsAdded.SelectedItem.ToString();
            // The placeholder can be selected but never removed.
            if (string.IsNullOrEmpty(selectedItem) || selectedItem == noAuxLibsSelected)
            {
                removeAuxLibsButton.Enabled = false;
                return;
            }

            removeAuxLibsButton.Enabled = true;
        }
    }
}
