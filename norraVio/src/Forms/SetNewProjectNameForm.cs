/*
 * Dialog that asks for a project name and whether to create a directory for it, handing both back
 * through public fields once OK is pressed with a non-empty name.
 */
using System;
using System.Windows.Forms;

namespace norraVio.Forms
{
    public partial class SetNewProjectNameForm : Form
    {
        #region ...variables

        public string NewProjectName;
        public bool CreateDirectoryForNewProject;

        #endregion

        public SetNewProjectNameForm()
        {
            InitializeComponent();

            // Pressing Enter triggers okButton, so keyboard entry still goes through the same
            // empty-name check.
            this.AcceptButton = this.okButton;
        }

        /// <summary>
        /// Validates that a value was entered for the call to be entered
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.newProjectNameTextBox.Text))
            {
                MessageBox.Show(this, "You must enter a name for the new project.", "Must Enter Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // These fields are only filled on a valid confirm, so callers should read them only
            // when the dialog result is OK.
            this.NewProjectName = this.newProjectNameTextBox.Text;
            this.CreateDirectoryForNewProject = this.createDirectoryForProjectCheckBox.Checked;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
