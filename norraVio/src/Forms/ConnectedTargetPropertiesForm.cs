using norraVio.Utility;
using rIoTShared;
using rIoTShared.JsonClassObjects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace norraVio.Forms
{
	/// <summary>
	/// Shows what the connected target says of itself and sets its name, hardware type and logging
	/// mode; a value the target took is kept in SessionHandler.ConnectedTargetInfo.
	/// </summary>
	public class ConnectedTargetPropertiesForm : Form
	{
		private Label propertiesLabel = new Label { Location = new Point(12, 12), Size = new Size(360, 120) };
		private Button loggingModeButton = new Button { Location = new Point(252, 140), Width = 120 };

		/// <summary>
		/// Opens the form over _owner while a session is in progress; otherwise says why not.
		/// </summary>
		public static void Open(Form _owner)
		{
			if (SessionHandler.State != SessionState.SessionInProgress)
			{
				ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Cannot show the connected target's properties because no session in progress."));
				return;
			}
			new ConnectedTargetPropertiesForm { StartPosition = FormStartPosition.CenterParent }.ShowDialog(_owner);
		}

		public ConnectedTargetPropertiesForm()
		{
			Name = "ConnectedTargetPropertiesForm";
			Text = "Connected Target Properties";
			ClientSize = new Size(384, 175);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Button nameButton = new Button { Text = "Set name", Location = new Point(12, 140), Width = 110 };
			Button hardwareTypeButton = new Button { Text = "Set hardware type", Location = new Point(128, 140), Width = 118 };
			nameButton.Click += nameButton_Click;
			hardwareTypeButton.Click += hardwareTypeButton_Click;
			loggingModeButton.Click += loggingModeButton_Click;
			Controls.AddRange(new Control[] { propertiesLabel, nameButton, hardwareTypeButton, loggingModeButton });
			ShowProperties();
		}

		private void ShowProperties()
		{
			TargetInfo info = SessionHandler.ConnectedTargetInfo;
			propertiesLabel.Text = "Name: " + info.Properties.Name
				+ "\nIP address: " + info.IpAddress
				+ "\nVersion: " + info.Version
				+ "\nEnvironment: " + info.Properties.EnvironmentType
				+ "\nHardware type: " + info.Properties.HardwareType
				+ "\nLogging mode: " + (info.Properties.LoggingMode ? "On" : "Off")
				+ "\nLicence: " + info.LicenseStatus + ", " + info.LicenseTimeLeft + " left";
			loggingModeButton.Text = info.Properties.LoggingMode ? "Turn logging off" : "Turn logging on";
		}

		private void nameButton_Click(object sender, EventArgs e)
		{
			var setTargetNameForm = new SetTargetNameForm { StartPosition = FormStartPosition.CenterParent };
			TargetInfo info = SessionHandler.ConnectedTargetInfo;
			if (setTargetNameForm.ShowDialog(this) == DialogResult.OK && SessionHandler.SendNameToTarget(info.IpAddress, setTargetNameForm.TargetName))
			{
				info.Properties.Name = setTargetNameForm.TargetName;
				ShowProperties();
			}
		}

		private void hardwareTypeButton_Click(object sender, EventArgs e)
		{
			TargetInfo info = SessionHandler.ConnectedTargetInfo;
			var setTargetHardwareTypeForm = new SetTargetHardwareTypeForm(info.Properties.EnvironmentType) { StartPosition = FormStartPosition.CenterParent };
			if (setTargetHardwareTypeForm.ShowDialog(this) == DialogResult.OK && SessionHandler.SendHardwareTypeToTarget(info.IpAddress, setTargetHardwareTypeForm.TargetHardwareType))
			{
				info.Properties.HardwareType = setTargetHardwareTypeForm.TargetHardwareType;
				ShowProperties();
			}
		}

		private void loggingModeButton_Click(object sender, EventArgs e)
		{
			TargetInfo info = SessionHandler.ConnectedTargetInfo;
			if (SessionHandler.SendLoggingModeToTarget(info.IpAddress, !info.Properties.LoggingMode))
			{
				info.Properties.LoggingMode = !info.Properties.LoggingMode;
				ShowProperties();
			}
		}
	}
}
