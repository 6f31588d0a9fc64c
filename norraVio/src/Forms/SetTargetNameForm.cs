using System;
using System.Windows.Forms;

namespace norraVio.Forms
{
	public partial class SetTargetNameForm : Form
	{
        public string TargetName;

		public SetTargetNameForm()
		{
			InitializeComponent();

			AcceptButton = setButton;
		}

		private void setButton_Click(object sender, EventArgs e)
		{
			TargetName = nameToGiveTargetTextBox.Text;
			// Only null or empty text is rejected, so a name made only of spaces is accepted.
			if (String.IsNullOrEmpty(TargetName))
			{
				MessageBox.Show(this, "You must enter a non-empty name to give the target!", "Enter Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
