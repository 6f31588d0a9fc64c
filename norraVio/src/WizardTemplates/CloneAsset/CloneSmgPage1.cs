/*
 * Lets the user choose one mapping type for cloning a stream mapping group, then puts the matching
 * clone page into the wizard's third slot. LoadPage fills the combo box with the MappingType
 * values, the combo's selection handler stores the choice, and ControlsCompleted reads that choice
 * to build the next page from originalSmg. Save has nothing to store and returns true.
 */
using rIoTShared;
using rIoTShared.StreamMappingGroups;
using rIoTUi;
using rIoTUi.Wizard;
using System;
using System.Windows.Forms;
using rIoTCommon;

namespace norraVio.WizardTemplates.CloneAsset
{
    /// <summary>
    /// Wizard page to choose the mapping type of a stream mapping group clone
    /// </summary>
    public partial class CloneSmgPage1 : WizardPage
    {
        StreamMappingGroup originalSmg;
        /// <summary>
        /// Nullable so that "nothing picked yet" is kept apart from any real enum value; it stays
        /// null until the combo box's selection first changes.
        /// </summary>
        MappingType? cloneMappingTypeSelected;

        public CloneSmgPage1(StreamMappingGroup _originalSmg)
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            originalSmg = _originalSmg;
            ToolTip = "Select the type of stream mapping group clone you would like to clone. Currently you can only create clones with destination mappings of all the same type, ie. all server stream mappings, all email mappings, or all REST endpoint mappings.";
        }

        public override void LoadPage()
        {
            // Fill the list only on the first load, so returning to this page does not add every
            // type a second time.
            if (smgCloneTypeComboBox.Items.Count == 0)
            {
                // Populate the Mapping Type combo box
                foreach (var value in Enum.GetValues(typeof(MappingType)))
                {
                    ComboBoxItem<MappingType> cb = new ComboBoxItem<MappingType>();
                    cb.Label = Enum.GetName(typeof(MappingType), value);
                    cb.Value = (MappingType)value;
                    smgCloneTypeComboBox.Items.Add(cb);
                }
            }
        }

        public override bool ControlsCompleted()
        {
            bool isComplete = true;
            ValidationMessage = string.Empty;

            if (cloneMappingTypeSelected == null)
            {
                ValidationMessage = "Select the mapping type to be used for the created clone.";
                isComplete = false;
            }

            // A null choice falls to default and leaves the earlier validation failure in place.
            // The ServerStream and Email pages are rebuilt on every call, so picking another type
            // replaces the page stored at index 2.
            switch (cloneMappingTypeSelected)
            {
                case MappingType.ServerStream:
                    ExplorerForm.Wizard.WizardPages[2] = new CloneServerStreamSmgPage1(originalSmg);
                    break;
                case MappingType.Email:
                    ExplorerForm.Wizard.WizardPages[2] = new CloneEmailSmgPage1(originalSmg);
                    break;
                case MappingType.RestEndpoint:
                    ValidationMessage = "REST endpoint mappings does not have cloning supported yet.";
                    isComplete = false;
                    break;
                default:
                    break;
            }

            return isComplete;
        }

        public override bool Save()
        {
            return true;
        }

        private void smgTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With the DropDownList style the user can only pick items added in LoadPage.
            cloneMappingTypeSelected = (smgCloneTypeComboBox.SelectedItem as ComboBoxItem<MappingType>).Value;
        }
    }
}
