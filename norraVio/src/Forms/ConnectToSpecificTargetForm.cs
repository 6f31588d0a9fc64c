using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using norraVio.Properties;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.JsonClassObjects;
using rIoTUi;

namespace norraVio.Forms
{
	public partial class ConnectToSpecificTargetForm : Form
	{
		private bool connectLocal;
		/// <summary>
		/// Static, so all instances share one source; each connect attempt replaces it, and closing
		/// any of these forms cancels the most recent attempt.
		/// </summary>
		private static CancellationTokenSource connectCts;

		/// <summary>
		/// Form to allow the user to connect to a target specific by IP address.
		/// </summary>
		public ConnectToSpecificTargetForm(bool _connectLocal)
		{
			InitializeComponent();

			if (!string.IsNullOrEmpty(Settings.Default.PreviousTargetIPAddress))
			{
				previousIpAddressTextBox.Text = Settings.Default.PreviousTargetIPAddress;
				targetIpAddressTextBox.Text = Settings.Default.PreviousTargetIPAddress;
				targetIpAddressTextBox.SelectAll();
			}
			AcceptButton = connectButton;

			connectLocal = _connectLocal;
		}

		private void ConnectToSpecificTargetForm_Load(object sender, EventArgs e)
		{
			if (connectLocal)
			{
				targetIpAddressTextBox.Text = "127.0.0.1";

				connectButton_Click(null, null);
			}
		}

		private void connectLocalButton_Click(object sender, EventArgs e)
		{
			targetIpAddressTextBox.Text = "127.0.0.1";
			connectButton_Click(null, null);
		}

		/// <summary>
		/// The form closes with OK only when ConnectToTarget.Connect succeeds; any other outcome
		/// leaves it open and finally re-enables Connect.
		/// </summary>
		private async void connectButton_Click(object sender, EventArgs e)
		{
			try
			{
				connectCts = new CancellationTokenSource();
				connectButton.Enabled = false;

				// The token only stops the task if cancelled before it starts; once running,
				// cancellation is seen only at the two IsCancellationRequested checks.
				await Task.Run(() =>
				{
					// Check to see if it is a valid IP Address.
					IPAddress targetIpAddress = null;
					if (!IPAddress.TryParse(targetIpAddressTextBox.Text, out targetIpAddress))
					{
						UtilityMethods.InvokeIfRequired(this, () =>
						{
							MessageBox.Show(this, "Please enter a valid IP address and try again.", "Invalid IP Address", MessageBoxButtons.OK, MessageBoxIcon.Error);
						});
						return;
					}
					string targetIpAddressString = targetIpAddress.ToString();

					// Send HTTP GET request for /getinfo API action.
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Trying to connect to target with IP address " + targetIpAddress.ToString() + "."), false);
					using (HttpWebResponse targetInfoResponse = SessionHandler.SendMessageToTarget(targetIpAddress.ToString(), "/getinfo", "GET", null, null, 15000))
					{
						// The request is not given the token, so a close during it is noticed only
						// here, after the response returns.
						if (connectCts.Token.IsCancellationRequested) { return; }

						if (targetInfoResponse == null)
						{
							ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Target not found, connection was unable to be made."), false);
							return;
						}

						// Parse response and see what information is given from the target.
						using (StreamReader responseStreamReader = new StreamReader(targetInfoResponse.GetResponseStream()))
						{
							if (responseStreamReader == null)
							{
								ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "No response stream was returned from target, connection was unable to be made."), false);
								return;
							}
							string responseData = responseStreamReader.ReadToEnd();
							TargetInfo targetInfo = JsonConvert.DeserializeObject<TargetInfo>(responseData);
							if (targetInfo == null)
							{
								ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Target info JSON was malformed, target info object corrupted, try connecting again."), false);
								return;
							}
							if (targetInfo.Properties == null)
							{
								ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with communicating with the target with IP address " + targetIpAddressString.ToString() + ", could not parse initialization message, ensure that the target is running the latest version."), false);
								return;
							}
							// A missing hash or version only warns; because of the else, a missing
							// version is not reported when the hash is also missing.
							if (String.IsNullOrEmpty(targetInfo.ConfigSha256Hash))
							{
								ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "The target did not respond with its SHA-256 equality check hash, this could be an indication that the configuration is corrupt and must be overwritten."), false);
							}
							else if (String.IsNullOrEmpty(targetInfo.Version))
							{
								ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "The target did not communicate its version, this could be an indication that the configuration is corrupt and must be overwritten."), false);
							}
							// A version mismatch is logged but does not stop the connection.
							if (!ExplorerDriver.CheckVersionCompatibility(targetInfo.Version))
							{
								ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, $"Target is running a different version ({targetInfo.Version}) than the local version. This may cause some incompatibility."), false);
							}
							targetInfo.IpAddress = targetIpAddressString;

							// The user may cancel during the /getinfo request.
							if (connectCts.Token.IsCancellationRequested) { return; }

							// Actually connect to target.
							if (ConnectToTarget.Connect(targetInfo, this))
							{
								if (this == null) { return; }
								// Closing must happen on the UI thread, since this code runs on
								// the worker.
								UtilityMethods.InvokeIfRequired(this, () =>
								{
									DialogResult = DialogResult.OK;
									Close();
								});
							}
						}
					}
				},
				connectCts.Token);
			}
			catch (Exception exc)
			{
				ExtendedErrorForm connectErrorForm = new ExtendedErrorForm($"There was an error with connecting to target: {exc.ToString()}", true);
				connectErrorForm.ShowDialog(this);
			}
			finally
			{
				try
				{
					if (DialogResult != DialogResult.OK && this != null)
					{
						UtilityMethods.InvokeIfRequired(this, () =>
						{
							connectButton.Enabled = true;
						});
					}
				}
				catch { }
			}
		}

		private void ConnectToSpecificTargetForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (connectCts != null)
			{
				connectCts.Cancel();
			}
		}
	}
}
