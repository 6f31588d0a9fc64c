/*
 * Collects the MODBUS TCP device ID, unit ID and the counts of coils, discrete inputs, holding
 * registers and input registers for a device in the wizard. LoadPage fills the boxes from an
 * existing device or shows gray placeholder text, and the Enter/Leave handlers swap that
 * placeholder in and out. ControlsCompleted parses and range-checks each box and stores the
 * results in the ushort fields. Save reads those fields, so it relies on ControlsCompleted having
 * returned true first. When editing, Save refuses to remove streams that still have dependencies,
 * then rewrites the attributes and rebuilds the whole stream set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norraVio.Utility;
using rIoTShared;
using rIoTUi;
using rIoTUi.Wizard;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
	public partial class AddOrEditModbusTcpDevicePage1 : WizardPage
	{
		/// <summary>
		/// Null when adding a device; when set, LoadPage shows its stored attributes and Save
		/// compares its old counts against the new ones.
		/// </summary>
		private Device deviceToEdit;

		/// <summary>
		/// Filled by ControlsCompleted through its out arguments and read by Save; they stay zero
		/// until ControlsCompleted has run.
		/// </summary>
		private ushort modbusDeviceId;
		private ushort unitId;
		private ushort numCoils;
		private ushort numDiscreteInputs;
		private ushort numHoldingRegisters;
		private ushort numInputRegisters;

		/// <summary>
		/// Shown in gray in empty boxes; the Enter handlers clear a box only when its text equals
		/// one of these exactly, and ControlsCompleted rejects them because they do not parse as
		/// numbers.
		/// </summary>
		private const string c_modbusTcpDeviceIdPlaceholder = "Enter a value for the device ID..";
		private const string c_unitIdPlaceholder = "Enter a value for the unit ID..";
		private const string c_positiveInteger = "Enter a value between 0 and 9999..";

		/// <summary>
		/// Calling with no device puts the page in add mode.
		/// </summary>
		public AddOrEditModbusTcpDevicePage1(Device _deviceToEdit = null)
		{
			InitializeComponent();
			Dock = DockStyle.Fill;

			deviceToEdit = _deviceToEdit;

			ToolTip = "Set the device and unit ID to match the local MODBUS TCP server's respective values. \nAfter selecting n number for each type of input, n streams of that type are created.";
		}

		public override void LoadPage()
		{
            // Edit mode shows each stored attribute through ToString, whatever numeric type it was
            // saved as.
            if (deviceToEdit != null)
            {
                modbusTcpDeviceIdTextBox.Text = deviceToEdit.DeviceAttributes["modbusTcpDeviceId"].ToString();
                unitIdTextBox.Text = deviceToEdit.DeviceAttributes["unitId"].ToString();
                numberOfCoilsTextBox.Text = deviceToEdit.DeviceAttributes["numCoils"].ToString();
                numberOfDiscreteInputsTextBox.Text = deviceToEdit.DeviceAttributes["numDiscreteInputs"].ToString();
                numberOfHoldingRegistersTextBox.Text = deviceToEdit.DeviceAttributes["numHoldingRegisters"].ToString();
                numberOfInputRegistersTextBox.Text = deviceToEdit.DeviceAttributes["numInputRegisters"].ToString();
            }
            else
            {
                // Placeholders only go into empty boxes, so values typed earlier are kept when the
                // page is loaded again.
                if (string.IsNullOrEmpty(modbusTcpDeviceIdTextBox.Text))
                {
                    modbusTcpDeviceIdTextBox.Text = c_modbusTcpDeviceIdPlaceholder;
                    modbusTcpDeviceIdTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(unitIdTextBox.Text))
                {
                    unitIdTextBox.Text = c_unitIdPlaceholder;
                    unitIdTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(numberOfCoilsTextBox.Text))
                {
                    numberOfCoilsTextBox.Text = c_positiveInteger;
                    numberOfCoilsTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(numberOfDiscreteInputsTextBox.Text))
                {
                    numberOfDiscreteInputsTextBox.Text = c_positiveInteger;
                    numberOfDiscreteInputsTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(numberOfHoldingRegistersTextBox.Text))
                {
                    numberOfHoldingRegistersTextBox.Text = c_positiveInteger;
                    numberOfHoldingRegistersTextBox.ForeColor = Color.Gray;
                }

                if (string.IsNullOrEmpty(numberOfInputRegistersTextBox.Text))
                {
                    numberOfInputRegistersTextBox.Text = c_positiveInteger;
                    numberOfInputRegistersTextBox.ForeColor = Color.Gray;
                }
            }
		}

		/// <summary>
		/// Checks the boxes in order and stops at the first failure, so only that message ends up
		/// in ValidationMessage. ushort.TryParse rejects negatives, fractions, values over 65535
		/// and placeholder text; for example "12000" parses but fails the 9999 bound, while "-1"
		/// fails parsing.
		/// </summary>
		public override bool ControlsCompleted()
		{
			ValidationMessage = string.Empty;

            if (!ushort.TryParse(modbusTcpDeviceIdTextBox.Text, out modbusDeviceId) || modbusDeviceId > 9999)
			{
				ValidationMessage = "Enter a valid positive integer, between 0 and 9999, for the device ID.";
				return false;
			}

			if (!ushort.TryParse(unitIdTextBox.Text, out unitId) || unitId > 9999)
			{
				ValidationMessage = "Enter a valid positive integer, between 0 and 9999, for the unit ID.";
				return false;
			}

			// Counts are capped at 1000; zero is accepted and creates no streams of that kind in
			// Save.
			if (!ushort.TryParse(numberOfCoilsTextBox.Text, out numCoils) || numCoils > 1000)
			{
				ValidationMessage = "Enter a valid positive integer no greater than 1000 for the number of coils.";
				return false;
			}

			if (!ushort.TryParse(numberOfDiscreteInputsTextBox.Text, out numDiscreteInputs) || numDiscreteInputs > 1000)
			{
				ValidationMessage = "Enter a valid positive integer no greater than 1000 for the number of discrete inputs.";
				return false;
			}

			if (!ushort.TryParse(numberOfHoldingRegistersTextBox.Text, out numHoldingRegisters) || numHoldingRegisters > 1000)
			{
				ValidationMessage = "Enter a valid positive integer no greater than 1000 for the number of holding registers.";
				return false;
			}

			if (!ushort.TryParse(numberOfInputRegistersTextBox.Text, out numInputRegisters) || numInputRegisters > 1000)
			{
				ValidationMessage = "Enter a valid positive integer no greater than 1000 for the number of input registers.";
				return false;
			}

			return true;
		}

		public override bool Save()
		{
			// Each loop walks only the indices that would disappear, from the new count up to the
			// old one. For example, old numCoils 10 and new 7 checks Coil00007 to Coil00009, while
			// an equal or larger count runs no iterations. The first dependent stream shows an
			// error, notifies the wizard that it has completed, and returns false before any
			// attribute or stream is changed.
			if (deviceToEdit != null)
            {
				// Convert.ToUInt16 accepts the boxed stored value whatever its numeric type.
				ushort oldNumCoils = Convert.ToUInt16(deviceToEdit.DeviceAttributes["numCoils"]);
				ushort oldNumDiscreteInputs = Convert.ToUInt16(deviceToEdit.DeviceAttributes["numDiscreteInputs"]);
				ushort oldNumHoldingRegisters = Convert.ToUInt16(deviceToEdit.DeviceAttributes["numHoldingRegisters"]);
				ushort oldNumInputRegisters = Convert.ToUInt16(deviceToEdit.DeviceAttributes["numInputRegisters"]);


				string newName;
				string strName = null;

				for (int i = numCoils; i < oldNumCoils; i++)
				{
					// The index is zero-padded to five digits, so 7 gives "Coil00007". These names
					// must match the ones the ClientDeviceAttributes helpers produce below;
					// otherwise ContainsKey finds nothing and the streams being removed go
					// unchecked.
					strName = "Coil" + i.ToString("00000");

					if (deviceToEdit.Streams.ContainsKey(strName))
					{
						if (DependencyChecker.StreamDependencyExists(deviceToEdit.Streams[strName], out newName))
						{
							ExtendedErrorForm eef = new ExtendedErrorForm(string.Concat("There was an error with editing the device: ", newName), true);
							eef.ShowDialog(this);

							ExplorerForm.Wizard.NotifyWizardCompleted();
							return false;
						}
					}
				}

				for (int i = numDiscreteInputs; i < oldNumDiscreteInputs; i++)
				{
					strName = "DiscreteInput" + i.ToString("00000");

					if (deviceToEdit.Streams.ContainsKey(strName))
					{
						if (DependencyChecker.StreamDependencyExists(deviceToEdit.Streams[strName], out newName))
						{
							ExtendedErrorForm eef = new ExtendedErrorForm(string.Concat("There was an error with editing the device: ", newName), true);
							eef.ShowDialog(this);

							ExplorerForm.Wizard.NotifyWizardCompleted();
							return false;
						}
					}
				}

				for (int i = numHoldingRegisters; i < oldNumHoldingRegisters; i++)
				{
					strName = "HoldingRegister" + i.ToString("00000");

					if (deviceToEdit.Streams.ContainsKey(strName))
					{
						if (DependencyChecker.StreamDependencyExists(deviceToEdit.Streams[strName], out newName))
						{
							ExtendedErrorForm eef = new ExtendedErrorForm(string.Concat("There was an error with editing the device: ", newName), true);
							eef.ShowDialog(this);

							ExplorerForm.Wizard.NotifyWizardCompleted();
							return false;
						}
					}
				}

				for (int i = numInputRegisters; i < oldNumInputRegisters; i++)
				{
					strName = "InputRegister" + i.ToString("00000");

					if (deviceToEdit.Streams.ContainsKey(strName))
					{
						if (DependencyChecker.StreamDependencyExists(deviceToEdit.Streams[strName], out newName))
						{
							ExtendedErrorForm eef = new ExtendedErrorForm(string.Concat("There was an error with editing the device: ", newName), true);
							eef.ShowDialog(this);

							ExplorerForm.Wizard.NotifyWizardCompleted();
							return false;
						}
					}
				}
			}

			// Writes go to DeviceProps.Device rather than deviceToEdit, and the values are stored
			// as ushort.
			DeviceProps.Device.DeviceAttributes["modbusTcpDeviceId"] = modbusDeviceId;
			DeviceProps.Device.DeviceAttributes["unitId"] = unitId;
			DeviceProps.Device.DeviceAttributes["numCoils"] = numCoils;
			DeviceProps.Device.DeviceAttributes["numDiscreteInputs"] = numDiscreteInputs;
			DeviceProps.Device.DeviceAttributes["numHoldingRegisters"] = numHoldingRegisters;
			DeviceProps.Device.DeviceAttributes["numInputRegisters"] = numInputRegisters;

			// The stream dictionary is replaced as a whole rather than trimmed, so every stream,
			// including one kept across an edit, becomes a new DeviceStream object. The
			// __commStatus system stream is added first.
			DeviceProps.Device.Streams = new System.Collections.Concurrent.ConcurrentDictionary<string, DeviceStream>();
			DeviceProps.Device.Streams["__commStatus"] = new DeviceStream("__commStatus", DeviceProps.Device, StreamType.System, string.Empty, null);

			string streamName;

			// Creates one numeric stream for each index from 0 to count-1 of each kind, so a count
			// of 3 gives indices 0, 1 and 2.
			for (int i = 0; i < numCoils; i++)
			{
				streamName = ClientDeviceAttributes.ModbusTcp.CreateCoilStreamName(i);
				DeviceProps.Device.Streams[streamName] = new DeviceStream(streamName, DeviceProps.Device, StreamType.Numeric, string.Empty, null);
			}

			for (int i = 0; i < numDiscreteInputs; i++)
			{
				streamName = ClientDeviceAttributes.ModbusTcp.CreateDiscreteInputStreamName(i);
				DeviceProps.Device.Streams[streamName] = new DeviceStream(streamName, DeviceProps.Device, StreamType.Numeric, string.Empty, null);
			}

			for (int i = 0; i < numHoldingRegisters; i++)
			{
				streamName = ClientDeviceAttributes.ModbusTcp.CreateHoldingRegisterStreamName(i);
				DeviceProps.Device.Streams[streamName] = new DeviceStream(streamName, DeviceProps.Device, StreamType.Numeric, string.Empty, null);
			}

			for (int i = 0; i < numInputRegisters; i++)
			{
				streamName = ClientDeviceAttributes.ModbusTcp.CreateInputRegisterStreamName(i);
				DeviceProps.Device.Streams[streamName] = new DeviceStream(streamName, DeviceProps.Device, StreamType.Numeric, string.Empty, null);
			}

			return true;
		}

        #region Private methods
        /// <summary>
        /// Entering clears the placeholder and switches to black text. Leaving an empty box
        /// restores the gray placeholder, which ControlsCompleted then rejects as non-numeric.
        /// </summary>
        private void modbusTcpDeviceIdTextBox_Enter(object sender, EventArgs e)
		{
			if (modbusTcpDeviceIdTextBox.Text == c_modbusTcpDeviceIdPlaceholder)
			{
				modbusTcpDeviceIdTextBox.Text = string.Empty;
				modbusTcpDeviceIdTextBox.ForeColor = Color.Black;
			}
		}

		private void modbusTcpDeviceIdTextBox_Leave(object sender, EventArgs e)
		{
			if (modbusTcpDeviceIdTextBox.Text == string.Empty)
			{
				modbusTcpDeviceIdTextBox.Text = c_modbusTcpDeviceIdPlaceholder;
				modbusTcpDeviceIdTextBox.ForeColor = Color.Gray;
			}
		}

		private void unitIdTextBox_Enter(object sender, EventArgs e)
		{
			if (unitIdTextBox.Text == c_unitIdPlaceholder)
			{
				unitIdTextBox.Text = string.Empty;
				unitIdTextBox.ForeColor = Color.Black;
			}
		}

		private void unitIdTextBox_Leave(object sender, EventArgs e)
		{
			if (unitIdTextBox.Text == string.Empty)
			{
				unitIdTextBox.Text = c_unitIdPlaceholder;
				unitIdTextBox.ForeColor = Color.Gray;
			}
		}

		/// <summary>
		/// Shared by the four count boxes; the sender cast selects the box to update.
		/// </summary>
		private void positiveInteger_Enter(object sender, EventArgs e)
		{
			TextBox numberTextBox = sender as TextBox;

			if (numberTextBox.Text == c_positiveInteger)
			{
				numberTextBox.Text = string.Empty;
				numberTextBox.ForeColor = Color.Black;
			}
		}

		private void positiveInteger_Leave(object sender, EventArgs e)
		{
			TextBox numberTextBox = sender as TextBox;

			if (numberTextBox.Text == string.Empty)
			{
				numberTextBox.Text = c_positiveInteger;
				numberTextBox.ForeColor = Color.Gray;
			}
		}
		#endregion
	}
}
