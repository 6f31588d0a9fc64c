using rIoTCommon;
using norraVio.Forms;
using rIoTUi;
using System;
using System.Windows.Forms;

namespace norraVio.Forms
{
    public partial class SetTargetHardwareTypeForm : Form
    {
        #region ...variables

        public HardwareType TargetHardwareType;

        #endregion

        public SetTargetHardwareTypeForm(EnvironmentType _environmentType)
        {
            InitializeComponent();

            // Pressing Enter triggers setButton, so it goes through the same selection check as a
            // click.
            this.AcceptButton = this.setButton;

            LoadHardwareTypes(_environmentType);
        }

        /// <summary>
        /// Loads the list of supported hardware types for this type of environment
        /// </summary>
        private void LoadHardwareTypes(EnvironmentType _environmentType)
        {
            foreach (var h in EnvironmentTypeHelper.GetEnvironmentSupportedHardwareTypes(_environmentType))
            {
                // Unassigned is filtered out so it can never be offered, even if the helper
                // returns it.
                if (h == HardwareType.Unassigned)
                    continue;

                ComboBoxItem<HardwareType> item = new ComboBoxItem<HardwareType>();
                // The shown label is the enum member name.
                item.Label = Enum.GetName(typeof(HardwareType), h);
                item.Value = h;
                this.hardwareTypeComboBox.Items.Add(item);
            }
        }

        #region ...event handlers

        /// <summary>
        /// Validates that all the required valid are present and if they are, returns a dialogresult OK to the parent form that spawned this form
        /// </summary>
        private void setButton_Click(object sender, EventArgs e)
        {
            // The combo box is a DropDownList, so null only means nothing was picked. This
            // includes the case where the environment lists no usable types.
            if (this.hardwareTypeComboBox.SelectedItem == null)
            {
                MessageBox.Show(this, "You must select a hardware type to assign to the target!", "Select Hardware Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //set the target's new hardware type
            this.TargetHardwareType = ((ComboBoxItem<HardwareType>)this.hardwareTypeComboBox.SelectedItem).Value;

            // Callers should read TargetHardwareType only after an OK result; otherwise it keeps
            // its default value.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        #endregion
    }
}
