namespace norraVio.Utility
{
	using System;
	using System.Linq;
	using System.Net;
	using System.Threading;
	using System.Threading.Tasks;
	using System.DirectoryServices.AccountManagement;
	using System.Text;
	using System.Windows.Forms;
	using rIoTCommon;
	using norraVio.Forms;
	using rIoTShared;
	using rIoTShared.JsonClassObjects;
	using rIoTUi;

	/// <summary>
	/// Static connection flow: credentials or login, an optional config pull, name and hardware
	/// type prompts, then session start. Initialize must run before any login attempt, because
	/// ShowLoginWindow reads initializationTask.
	/// </summary>
	public static class ConnectToTarget
	{
		private static Task initializationTask = null;
		private static IPAddress[] localIpAddresses = null;
		private static PrincipalSearchResult<Principal> localGroups = null;

		public static void Initialize()
		{
			// Runs off the calling thread. ShowLoginWindow reads the local address and group
			// results later and waits up to about 5 s for them.
			initializationTask = Task.Run(() =>
			{
				localIpAddresses = UtilityMethods.GetAllLocalIPv4();
				localGroups = UserPrincipal.Current.GetGroups();
			});
		}

		// Try to connect to the specified target
		public static bool Connect(TargetInfo _targetInfo, Form _parentForm)
		{
			// Show set target credentials form only if this target doesn't already have set credentials
			if (!_targetInfo.HasCredentials)
			{
				// Invoke runs the dialog on the form's thread and blocks here until it returns its
				// result; on that thread itself it runs the dialog directly.
				if (!(bool)_parentForm.Invoke(new Func<bool>(() => ShowSetCredentialsWindow(_targetInfo.IpAddress, _parentForm))))
					return false;
			}
			else if (!(bool)_parentForm.Invoke(new Func<bool>(() => ShowLoginWindow(_targetInfo.IpAddress, _targetInfo.Properties.Name, _targetInfo.Properties.EnvironmentType, _parentForm)))) // If the login was unsuccessfull
			{
				// A failed login ends the connection, except on Linux, where resetting the device
				// config and then setting new credentials can still let it succeed.
				if (_targetInfo.Properties.EnvironmentType == EnvironmentType.Linux) // and this is linux, ask to reset device config
				{
					if (!ResetLinuxTargetConfig(_targetInfo.IpAddress, _targetInfo.Properties.Name, _parentForm))
						return false;
				}
				else
					return false; // Break since the linux device is the only one we would wanna reset
			}

			// A hash mismatch means the local config differs from the target's. Declining or
			// failing the pull continues with the local config and the old hash.
			if (!rIoTConfig.GRef.VerifySha256Hash(_targetInfo.ConfigSha256Hash))
			{
				// Assigned up front because the compiler cannot see the lambda run before the
				// value is read below.
				string newConfigSha256Hash = string.Empty;
				if ((bool)_parentForm.Invoke(new Func<bool>(() => AskGetTargetConfig(_targetInfo.IpAddress, _targetInfo.Properties.Name, _parentForm, out newConfigSha256Hash))))
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Loaded the config file from target named \"" + _targetInfo.Properties.Name + "\" with IP address " + _targetInfo.IpAddress + "."));
					ExplorerForm.GRef.LoadUi();
					// Keeps the previous hash when no new hash was produced.
					_targetInfo.ConfigSha256Hash = newConfigSha256Hash ?? _targetInfo.ConfigSha256Hash;
				}
			}

			// If this target has never been connected to before, it doesn't yet have a name
			while (_targetInfo.Properties.Name == "Unassigned")
			{
				// Show set target name form
				var setTargetNameForm = new SetTargetNameForm();
				setTargetNameForm.StartPosition = FormStartPosition.CenterParent;

				// If for some reason the user closes the set target name window, return false to end connection
				if ((DialogResult)_parentForm.Invoke(new Func<DialogResult>(() => setTargetNameForm.ShowDialog(_parentForm))) != DialogResult.OK)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "You must set the target's name to a value other than \"Unassigned\" in order to complete connection. Please reconnect and do this to continue."));
					return false;
				}
				else
				{
					// The name is changed locally before it is sent, so a failed send ends the
					// connection with the name already changed. Entering "Unassigned" again
					// repeats the loop.
					_targetInfo.Properties.Name = setTargetNameForm.TargetName;

					if (!SessionHandler.SendNameToTarget(_targetInfo.IpAddress, _targetInfo.Properties.Name))
						return false;
				}
			}

			// While this target has a hardware type of unassigned
			while (_targetInfo.Properties.HardwareType == HardwareType.Unassigned)
			{
				// Show set target hardware type form
				var setTargetHardwareTypeForm = new SetTargetHardwareTypeForm(_targetInfo.Properties.EnvironmentType);
				setTargetHardwareTypeForm.StartPosition = FormStartPosition.CenterParent;

				// If for some reason the user closes the set target hardware type form without setting a valid hardware type, return false to end connection
				if ((DialogResult)_parentForm.Invoke(new Func<DialogResult>(() => setTargetHardwareTypeForm.ShowDialog(_parentForm))) != DialogResult.OK)
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "You must set the target's hardware type to a value other than \"Unassigned\" in order to complete connection. Please reconnect and do this to continue."));
					return false;
				}
				else
				{
					// Same pattern as the name: set locally, then sent. Choosing Unassigned again
					// repeats the prompt.
					_targetInfo.Properties.HardwareType = setTargetHardwareTypeForm.TargetHardwareType;

					if (!SessionHandler.SendHardwareTypeToTarget(_targetInfo.IpAddress, _targetInfo.Properties.HardwareType))
						return false;
				}
			}

			// Only reached once credentials, name and hardware type are all settled.
			return StartSessionWithTarget(_targetInfo); // Start the session now that all the target info has been confirmed
		}

		/// <summary>
		/// Returns true without showing a form for a local target. Returns false for an unparsable
		/// address or any exception.
		/// </summary>
		private static bool ShowLoginWindow(string _ipAddress, string _targetName, EnvironmentType _targetType, Form _parentForm)
		{
			try
			{
				IPAddress ipAddress = null;
				if (!IPAddress.TryParse(_ipAddress, out ipAddress))
					return false;

				// Wait for initialization to complete, max 5 sec
				for (int i = 0; !initializationTask.IsCompleted && i < 5; i++)
				{
					// This runs on the form's thread (see Connect), so the UI stays blocked for up
					// to 5 s. After that it carries on. If the lookups are still unfinished, the
					// fields below can be null and the exception lands in the catch.
					Thread.Sleep(1000);
				}

				// If the target to connect to was the one running locally just return true for success
				if (ipAddress.ToString() == "127.0.0.1")
				{
					ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Automatically connecting to target engine because it is running locally."), true);
					return true;
				}
				// Else, if this user is logged onto the machine that the explorer running that the target is attempting to connect to
				else if (localIpAddresses.Any((ip) => ip.ToString() == ipAddress.ToString()))
				{
					// If the local group they are in is rIoTEngineUser
					if (localGroups.Select(x => x.SamAccountName).ToList().Any((g) => g == "rIoTEngineUser"))
					{
						// Exact, case-sensitive match on the group's SamAccountName.
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Automatically connecting to target engine because it is running locally on a user that is a member of \"rIoTEngineUser\" group."), true);
						return true;
					}
				}

				var loginToTargetForm = new LoginToTargetForm(_targetName, _ipAddress);
				loginToTargetForm.StartPosition = FormStartPosition.CenterParent;
				return loginToTargetForm.ShowDialog(_parentForm) == DialogResult.OK;
			}
			catch
			{
				// Any failure, including unfinished initialization, is reported as a hint to
				// retry.
				ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Try to connect to the target again momentarily."), true);
				return false;
			}
		}


		private static bool ShowSetCredentialsWindow(string _ipAddress, Form _parentForm)
		{
			// If for some reason the user closes the set target credentials form without selecting ok, return false
			var setTargetCredentialsForm = new SetTargetCredentialsForm(_ipAddress);
			setTargetCredentialsForm.StartPosition = FormStartPosition.CenterParent;
			if (setTargetCredentialsForm.ShowDialog(_parentForm) != DialogResult.OK)
				return false;

			return true;
		}

		/// <summary>
		/// Order matters: the engine is stopped before the default config is written, then
		/// restarted. Stop, config and restart all go to _ipAddress. A restart failure is only
		/// logged, and the result then depends on setting new credentials.
		/// </summary>
		private static bool ResetLinuxTargetConfig(string _ipAddress, string _targetName, Form _parentForm)
		{
			// Stays No if the box never shows, so that case counts as declining.
			DialogResult askReset = DialogResult.No;
			_parentForm.InvokeIfRequired(() =>
			{
				askReset = MessageBox.Show(_parentForm,
					"Login credentials provided were not correct. Would you like to reset the configuration on the device to default?", "Reset Device Configuration",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			});
			if (askReset == DialogResult.Yes)
			{
				// Stop the engine on the target
				using (var response = SessionHandler.SendMessageToTarget(_ipAddress, "/putstopengine", "PUT", null, null, 15000))
				{
					if (response == null || response.StatusCode != HttpStatusCode.OK)
					{
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with stopping the connected target's engine, cannot continue to download assets."));
						return false;
					}
					else
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Stopped the connected target's engine."));
				}

				// Send default configuration assets
				string assetJson = Newtonsoft.Json.JsonConvert.SerializeObject(new rIoTConfig());
				using (var response = SessionHandler.SendMessageToTarget(_ipAddress, "/putconfig", "PUT", null, Encoding.UTF8.GetBytes(assetJson), 15000))
				{
					if (response == null || response.StatusCode != HttpStatusCode.OK)
					{
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error downloading default configuration to connected target."));
						return false;
					}
					else
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Downloaded default configuration to connected target named " + _targetName + " with IP address " + _ipAddress + "."));
				}

				// Restart the engine on the target
				using (var response = SessionHandler.SendMessageToTarget(_ipAddress, "/putrestartengine", "PUT", null, null, 15000))
				{
					if (response == null || response.StatusCode != HttpStatusCode.OK)
					{
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with restarting connected target's engine."));
					}
					else
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Restarting the connected target's engine."));
				}

				return (bool)_parentForm.Invoke(new Func<bool>(() => ShowSetCredentialsWindow(_ipAddress, _parentForm)));
			}

			return false;
		}

		/// <summary>
		/// Replaces the global config with the target's copy when the user agrees. Returns true
		/// even if the hash check fails: the error form is shown and _newConfigSha256Hash holds
		/// whatever GetSha256Hash produced.
		/// </summary>
		private static bool AskGetTargetConfig(string _ipAddress, string _targetName, Form _parentForm, out string _newConfigSha256Hash)
		{
			_newConfigSha256Hash = null;

			var getConfigMessageBox = new MessageBoxCheck();
			if (getConfigMessageBox.Show(_parentForm, "Software\\Brararen\\GetConfigMessageCheck", "DontShowAgain", DialogResult.No, "Don't ask me this again", "Upload the current rIoTConfig from the connected target named \"" + _targetName + "\"? This will overwrite current rIoTConfig in rIoT Explorer.",
				"Upload rIoTConfig From Target?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				using (var response = SessionHandler.SendMessageToTarget(_ipAddress, "/getconfig", "GET", null, null, 15000))
				{
					if (response == null)
					{
						ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "The target named \"" + _targetName + "\" did not respond to the get rIoTConfig request."));
						return false;
					}

					using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
					{
						if (reader == null)
						{
							ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "No response stream was returned from target."));
							return false;
						}

						var config = Newtonsoft.Json.JsonConvert.DeserializeObject<rIoTConfig>(reader.ReadToEnd());
						if (config == null)
						{
							ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "rIoTConfig JSON was malformed, rIoTConfig object corrupted. Try loading rIoTConfig again."));
							return false;
						}

						// The previous global config is discarded here, and nothing below restores
						// it if a later step fails.
						rIoTConfig.GRef = config;
						ExplorerDriver.InitializeServerInterfaces();

						string sha256hash;
						if (!rIoTConfig.GRef.GetSha256Hash(out _newConfigSha256Hash, out sha256hash))
						{
							ExtendedErrorForm errorForm = new ExtendedErrorForm("There is a problem with the rIoTConfig sent from the connected target. " + sha256hash, true);
							errorForm.ShowDialog(ExplorerForm.GRef);
						}

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// The IP is saved as the previous target before the session starts.
		/// </summary>
		private static bool StartSessionWithTarget(TargetInfo _targetInfo)
		{
			// Save the target's IP address to the Explorer's settings
			Properties.Settings.Default.PreviousTargetIPAddress = _targetInfo.IpAddress;
			Properties.Settings.Default.Save();

			ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Successfully connected to the target named \"" + _targetInfo.Properties.Name + "\" with IP address " + _targetInfo.IpAddress + "."));
			SessionHandler.StartSession(_targetInfo);
			return true;
		}
	}
}
