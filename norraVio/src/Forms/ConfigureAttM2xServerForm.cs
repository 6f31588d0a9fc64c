using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using norraVio.ServerInterfaces;
using rIoTShared;
using rIoTUi;

namespace norraVio.Forms
{
	public partial class ConfigureAttM2xServerForm : Form
	{
		private bool clientRunStatus;
		/// <summary>
		/// The setter updates the status label, so set it only on the UI thread.
		/// </summary>
		public bool ClientRunStatus
		{
			get { return clientRunStatus; }
			set
			{
				clientRunStatus = value;

				clientInitStatusLabel.ForeColor = clientRunStatus ? Color.Green : Color.Red;
				clientInitStatusLabel.Text = clientRunStatus ? "Server connected" : "Server not connected";
			}
		}

		public ConfigureAttM2xServerForm()
		{
			InitializeComponent();

			AcceptButton = applyApiKeyButton;
			ActiveControl = apiKeyTextBox;
		}

		private void ConfigureAttM2xServerForm_Load(object sender, EventArgs e)
		{
			// The text box is prefilled only when a key is already stored for AttM2x.
			if (!String.IsNullOrEmpty(rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].ApiKey))
			{
				apiKeyTextBox.Text = rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].ApiKey;
			}

			ClientRunStatus = AttM2xInterface.GRef.Connected;
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void applyApiKeyButton_Click(object sender, EventArgs e)
		{
			// The work runs on a pool thread and is not awaited, so the handler returns at once.
			Task.Run(() =>
			{
				// If already have existing account information, ask user if they want to overwrite existing.
				if (!String.IsNullOrEmpty(rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].ApiKey))
				{
					// Defaults to No, so the existing key is kept unless the prompt returns Yes.
					DialogResult overwriteAnswer = DialogResult.No;
					UtilityMethods.InvokeIfRequired(this, () =>
					{
						overwriteAnswer = MessageBox.Show(this, "Are you sure you want to apply a new ATT M2X API key?", "New ATT M2X API Key", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					});
					if (overwriteAnswer == DialogResult.No) { return; }
				}

				if (String.IsNullOrEmpty(apiKeyTextBox.Text))
				{
					UtilityMethods.InvokeIfRequired(this, () =>
					{
						MessageBox.Show(this, "Please enter the API Key.", "ATT M2X API Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
					});
					return;
				}

				// Result blocks this worker thread, not the UI, until the client start finishes.
				if (!AttM2xInterface.GRef.StartClient(apiKeyTextBox.Text).Result)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, $"Error connecting to the ATT M2X server, recheck the API key used."), false);
					return;
				}

				// Now make sure that the data is saved to the existing project file.
				string errorSavingExisting;
				// A failed start returns before this, so the project is saved only after
				// StartClient reports success.
				if (!ExplorerDriver.SaveExistingProject(out errorSavingExisting))
				{
					UtilityMethods.InvokeIfRequired(this, () =>
					{
						ExtendedErrorForm errorSavingExistingForm = new ExtendedErrorForm($"There was an error with saving the project: {errorSavingExisting}", true);
						errorSavingExistingForm.ShowDialog(this);
					});
					return;
				}

				ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Successfully connected to the ATT M2X server."), false);

				UtilityMethods.InvokeIfRequired(this, () =>
				{
					ClientRunStatus = AttM2xInterface.GRef.Connected;

					// Show to the user that everything was fine.
					DialogResult = DialogResult.OK;
					Close();
				});
			}).ContinueWith(t =>
			{
				UtilityMethods.InvokeIfRequired(this, () =>
				{
					MessageBox.Show(this, $"Error connecting to the ATT M2X server: {t.Exception?.GetBaseException().Message}", "ATT M2X API Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
				});
			}, TaskContinuationOptions.OnlyOnFaulted);
		}
	}
}
