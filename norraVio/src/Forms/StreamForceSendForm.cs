using norraVio.Utility;
using rIoTShared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace norraVio.Forms
{
	/// <summary>
	/// Asks for a value and forces the stream to it on the connected target.
	/// </summary>
	public class StreamForceSendForm : Form
	{
		private DeviceStream stream;
		private TextBox valueTextBox = new TextBox { Location = new Point(12, 32), Width = 260 };
		private Button sendButton = new Button { Text = "Force", Location = new Point(197, 62) };

		public StreamForceSendForm(DeviceStream _stream)
		{
			stream = _stream;
			Text = "Force Value of " + _stream.Name;
			ClientSize = new Size(284, 97);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Controls.Add(new Label { Text = "Value to force:", Location = new Point(12, 12), AutoSize = true });
			Controls.Add(valueTextBox);
			Controls.Add(sendButton);
			sendButton.Click += sendButton_Click;
			AcceptButton = sendButton;
		}

		private void sendButton_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(valueTextBox.Text))
			{
				MessageBox.Show(this, "You must enter a value to force!", "Enter Value", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			Dictionary<string, string> parameters = new Dictionary<string, string>
			{
				{ "deviceCategory", stream.ParentDevice.Category.Display },
				{ "isClient", stream.ParentDevice.Category.IsClient.ToString() },
				{ "deviceName", stream.ParentDevice.Name },
				{ "streamName", stream.Name }
			};
			using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putforcedstreamvalue", "PUT", parameters, Encoding.UTF8.GetBytes(valueTextBox.Text), 15000))
			{
				if (response == null || response.StatusCode != HttpStatusCode.OK)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Error forcing the value of the stream named " + stream.Name + "."), false);
					return;
				}
			}
			ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Value forced for the stream named " + stream.Name + "."), false);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
