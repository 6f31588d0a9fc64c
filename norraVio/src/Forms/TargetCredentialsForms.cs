using norraVio.Utility;
using Newtonsoft.Json;
using rIoTShared;
using System;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace norraVio.Forms
{
	/// <summary>
	/// Asks for a user name and password and sends them to a target's endpoint; OK closes the form
	/// only when the target accepts them.
	/// </summary>
	public class TargetCredentialsFormBase : Form
	{
		protected TextBox usernameTextBox = new TextBox { Location = new Point(100, 12), Width = 200 };
		protected TextBox passwordTextBox = new TextBox { Location = new Point(100, 40), Width = 200, UseSystemPasswordChar = true };
		protected Button okButton = new Button { Text = "OK", Location = new Point(225, 70) };

		private string ipAddress;
		private string endPoint;

		public TargetCredentialsFormBase(string _title, string _ipAddress, string _endPoint)
		{
			ipAddress = _ipAddress;
			endPoint = _endPoint;
			Text = _title;
			ClientSize = new Size(312, 105);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Controls.Add(new Label { Text = "User name:", Location = new Point(12, 15), AutoSize = true });
			Controls.Add(new Label { Text = "Password:", Location = new Point(12, 43), AutoSize = true });
			Controls.AddRange(new Control[] { usernameTextBox, passwordTextBox, okButton });
			okButton.Click += okButton_Click;
			AcceptButton = okButton;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(usernameTextBox.Text) || string.IsNullOrEmpty(passwordTextBox.Text))
			{
				MessageBox.Show(this, "You must enter a user name and a password!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { Username = usernameTextBox.Text, Password = passwordTextBox.Text }));
			using (HttpWebResponse response = SessionHandler.SendMessageToTarget(ipAddress, endPoint, "PUT", null, body, 15000))
			{
				// A refusal comes back as no response at all.
				if (response == null || response.StatusCode != HttpStatusCode.OK)
				{
					MessageBox.Show(this, "The target at " + ipAddress + " did not accept the credentials.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	public class LoginToTargetForm : TargetCredentialsFormBase
	{
		public LoginToTargetForm(string _targetName, string _ipAddress) : base("Log In To " + _targetName, _ipAddress, "/putlogin")
		{
		}
	}

	public class SetTargetCredentialsForm : TargetCredentialsFormBase
	{
		public SetTargetCredentialsForm(string _ipAddress) : base("Set Target Credentials", _ipAddress, "/putcredentials")
		{
		}
	}
}
