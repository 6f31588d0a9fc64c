/*
 * Each method checks whether one item in the shared rIoTConfig.GRef (a device category, device,
 * stream, event criteria, transmission criteria or REST endpoint) is still referenced elsewhere in
 * that config, so a caller can refuse to remove it. Matches are found with == against the item
 * passed in, and the names of the dependent groups or devices are collected into lists. Each
 * non-empty list is sorted and joined into a sentence in the out message. A method returns true
 * when any dependent exists, and false with a null message when none do. Any exception is caught
 * and counted as a dependency, so a failed check blocks removal instead of allowing it.
 */
namespace norraVio.Utility
{
	using System.Collections.Generic;
	using System.Linq;
	using rIoTShared;
	using rIoTShared.EventCriteria;
	using rIoTShared.RestApi;
	using rIoTShared.SnapshotGroups;
	using rIoTShared.StreamMappingGroups;

	public static class DependencyChecker
	{
		public static bool DeviceCategoryDependencyExists(DeviceCategory _deviceCategory, out string _errorMessage)
		{
			_errorMessage = null;
			try
			{
				// A category that has no dictionary in the config has nothing that can depend on
				// it, so the method returns false and leaves the message null.
				if (!rIoTConfig.GRef.AllDeviceCategoryDictionaries.ContainsKey(_deviceCategory))
					return false;

				// Check devices dependent on it
				var devicesList = new List<string>();
				foreach (var device in rIoTConfig.GRef.AllDeviceCategoryDictionaries[_deviceCategory].Values)
				{
					// Each device stored under the category is a dependent. Its name with its
					// category is what the message lists.
					devicesList.Add(device.GetNameWithCategory());
				}
				if (devicesList.Count > 0)
				{
					devicesList.Sort();
					_errorMessage = "The following devices are dependent on the device category: ";
					foreach (var dependency in devicesList)
					{
						_errorMessage += dependency + ", ";
					}
					// The loop leaves a trailing ", ", and this trims its two characters. For
					// example, "…category: A, B, " becomes "…category: A, B". This only runs when
					// the list has at least one entry, so the trim always has a trailing separator
					// to remove.
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				return devicesList.Count > 0;
			}
			catch (System.Exception ex)
			{
				_errorMessage = ex.ToString();
				// The exception text becomes the message, and the method returns true, so an
				// unexpected error is treated as a dependency.
				return true;
			}
		}

		public static bool DeviceDependencyExists(Device _device, out string _errorMessage)
		{
			_errorMessage = null;
			try
			{
				// Check stream mapping groups dependent on it
				var streamMappingGroupsList = new List<string>();
				foreach (var stmg in rIoTConfig.GRef.StreamMappingGroups.Values)
				{
					// A group whose input client device is this device depends on it. Only when
					// the device's category is not a client are the group's server stream mappings
					// checked for a matching server device.
					if (stmg.InputClientDevice == _device)
						streamMappingGroupsList.Add(stmg.Name);
					else if (!_device.Category.IsClient)
					{
						foreach (var mapping in stmg.Mappings.Values)
						{
							if (mapping.Type == MappingType.ServerStream)
							{
								// This cast relies on the Type check above, which limits it to
								// mappings whose type is ServerStream.
								if (((ServerStreamMapping)mapping).ServerDevice == _device)
									streamMappingGroupsList.Add(stmg.Name);
							}
						}
					}
				}

				// Check snapshot groups dependent on it
				var snapshotGroupsList = new List<string>();
				foreach (var sg in rIoTConfig.GRef.SnapshotGroups.Values)
				{
					// A group led by this device depends on it. Otherwise a client device is
					// matched against each mapping's input client device, and a server device is
					// matched against server stream mappings (see below).
					if (sg.LeadClientDevice == _device)
						snapshotGroupsList.Add(sg.Name);
					else if (_device.Category.IsClient)
					{
						if (sg.Snapshots.Values.Any(s => s.Mappings.Values.Any(m => m.InputClientDevice == _device)))
							snapshotGroupsList.Add(sg.Name);
					}
					else
					{
						// Only SnapshotServerStreamMapping entries are matched against the
						// device; other mapping kinds are skipped.
						if (sg.Snapshots.Values.Any(s => s.Mappings.Values.Any(m => m is SnapshotServerStreamMapping serverMapping && serverMapping.ServerDevice == _device)))
							snapshotGroupsList.Add(sg.Name);
					}
				}

				// Each block of messages uses the same sort, join and trim as in
				// DeviceCategoryDependencyExists.
				if (streamMappingGroupsList.Count > 0)
				{
					streamMappingGroupsList.Sort();
					_errorMessage = "The following stream mapping groups are dependent on the device: ";
					foreach (var dependency in streamMappingGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				if (snapshotGroupsList.Count > 0)
				{
					snapshotGroupsList.Sort();
					_errorMessage = "The following snapshot groups are dependent on the device: ";
					foreach (var dependency in snapshotGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				// Either kind of dependent group is enough to report the device as in use.
				if (streamMappingGroupsList.Count > 0 || snapshotGroupsList.Count > 0)
					return true;

				return false;
			}
			catch (System.Exception ex)
			{
				_errorMessage = ex.ToString();
				return true;
			}
		}

		public static bool StreamDependencyExists(DeviceStream _stream, out string _errorMessage)
		{
			_errorMessage = null;
			try
			{
				// Check stream mapping groups dependent on it
				var streamMappingGroupsList = new List<string>();
				foreach (var stmg in rIoTConfig.GRef.StreamMappingGroups.Values)
				{
					// Unlike the device check, both the input client stream and every server
					// stream mapping are examined here, whether the stream belongs to a client or
					// a server.
					if (stmg.InputClientStream == _stream)
						streamMappingGroupsList.Add(stmg.Name);
					else
					{
						foreach (var mapping in stmg.Mappings.Values)
						{
							if (mapping.Type == MappingType.ServerStream)
							{
								if (((ServerStreamMapping)mapping).ServerStream == _stream)
									streamMappingGroupsList.Add(stmg.Name);
							}
						}
					}
				}

				// Check snapshot groups dependent on it
				var snapshotGroupsList = new List<string>();
				foreach (var sg in rIoTConfig.GRef.SnapshotGroups.Values)
				{
					// The checks run in order and stop at the first hit per group. The last one
					// only looks at SnapshotServerStreamMapping entries and skips other mapping
					// types.
					if (sg.LeadClientStream == _stream)
						snapshotGroupsList.Add(sg.Name);
					else if (sg.Snapshots.Values.Any(s => s.Mappings.Values.Any(m => m.InputClientStream == _stream)))
					{
						snapshotGroupsList.Add(sg.Name);
					}
					else if (sg.Snapshots.Values.Any(s => s.Mappings.Values.Any(m => m is SnapshotServerStreamMapping serverMapping && serverMapping.ServerStream == _stream)))
					{
						snapshotGroupsList.Add(sg.Name);
					}
				}

				if (streamMappingGroupsList.Count > 0)
				{
					streamMappingGroupsList.Sort();
					_errorMessage = "The following stream mapping groups are dependent on the stream: ";
					foreach (var dependency in streamMappingGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				if (snapshotGroupsList.Count > 0)
				{
					snapshotGroupsList.Sort();
					_errorMessage = "The following snapshot groups are dependent on the stream: ";
					foreach (var dependency in snapshotGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				if (streamMappingGroupsList.Count > 0 || snapshotGroupsList.Count > 0)
					return true;

				return false;
			}
			catch (System.Exception ex)
			{
				_errorMessage = ex.ToString();
				return true;
			}
		}

		public static bool EventCriteriaDependencyExists(EventCriteriaBase _eventCriteria, out string _errorMessage)
		{
			_errorMessage = null;
			try
			{
				// Check stream mapping groups dependent on it
				var streamMappingGroupsList = new List<string>();
				foreach (var group in rIoTConfig.GRef.StreamMappingGroups.Values)
				{
					// Every mapping, whatever its type, carries EventCriteria, so all of them are
					// compared without filtering by type.
					foreach (StreamMappingBase mapping in group.Mappings.Values)
					{
						if (mapping.EventCriteria == _eventCriteria)
						{
							streamMappingGroupsList.Add(group.Name);
						}
					}
				}

				// Check snapshot groups dependent on it
				var snapshotGroupsList = new List<string>();
				foreach (var group in rIoTConfig.GRef.SnapshotGroups.Values)
				{
					// Snapshot groups hold event criteria at the group level, not per mapping, so
					// a single comparison per group is enough.
					if (group.EventCriteria == _eventCriteria)
					{
						snapshotGroupsList.Add(group.Name);
					}
				}

				if (streamMappingGroupsList.Count > 0)
				{
					streamMappingGroupsList.Sort();
					_errorMessage = "The following stream mapping groups are dependent on the event criteria: ";
					foreach (var dependency in streamMappingGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				if (snapshotGroupsList.Count > 0)
				{
					snapshotGroupsList.Sort();
					_errorMessage = "The following snapshot groups are dependent on the event criteria: ";
					foreach (var dependency in snapshotGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				if (streamMappingGroupsList.Count > 0 || snapshotGroupsList.Count > 0)
					return true;

				return false;
			}
			catch (System.Exception ex)
			{
				_errorMessage = ex.ToString();
				return true;
			}
		}

		public static bool TransmissionCriteriaDependencyExists(TransmissionCriteria _transmissionCriteria, out string _errorMessage)
		{
			_errorMessage = null;
			try
			{
				// Check stream mapping groups dependent on it
				var streamMappingGroupsList = new List<string>();
				foreach (var group in rIoTConfig.GRef.StreamMappingGroups.Values)
				{
					// Transmission criteria are compared at the stream mapping group level, one
					// comparison per group.
					if (group.TransmissionCriteria == _transmissionCriteria)
					{
						streamMappingGroupsList.Add(group.Name);
					}
				}

				var snapshotGroupsList = new List<string>();
				foreach (var group in rIoTConfig.GRef.SnapshotGroups.Values)
				{
				}

				if (streamMappingGroupsList.Count > 0)
				{
					streamMappingGroupsList.Sort();
					_errorMessage = "The following stream mapping groups are dependent on the transmission criteria: ";
					foreach (var dependency in streamMappingGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				if (snapshotGroupsList.Count > 0)
				{
					snapshotGroupsList.Sort();
					_errorMessage = "The following snapshot groups are dependent on the transmission criteria: ";
					foreach (var dependency in snapshotGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				if (streamMappingGroupsList.Count > 0 || snapshotGroupsList.Count > 0)
					return true;

				return false;
			}
			catch (System.Exception ex)
			{
				_errorMessage = ex.ToString();
				return true;
			}
		}

		public static bool RestEndpointDependencyExists(RestEndpoint _restEndpoint, out string _errorMessage)
		{
			_errorMessage = null;
			try
			{
				// Check stream mapping groups dependent on it
				var streamMappingGroupsList = new List<string>();
				foreach (var stmg in rIoTConfig.GRef.StreamMappingGroups.Values)
				{
					foreach (var mapping in stmg.Mappings.Values)
					{
						// Only mappings of type RestEndpoint can reference an endpoint. The cast
						// below depends on this check.
						if (mapping.Type == MappingType.RestEndpoint)
						{
							if (((RestEndpointMapping)mapping).RestEndpoint == _restEndpoint)
								streamMappingGroupsList.Add(stmg.Name);
						}
					}
				}

				// Check snapshot groups dependent on it
				var snapshotGroupsList = new List<string>();
				foreach (var sg in rIoTConfig.GRef.SnapshotGroups.Values)
				{
					foreach (var snapshot in sg.Snapshots.Values)
					{
						// The snapshot's MappingType gates the cast in the next line. The cast
						// assumes that every mapping in a RestEndpoint snapshot is a
						// SnapshotRestEndpointMapping. Any other kind would throw, and the catch
						// below would then report a dependency.
						if (snapshot.MappingType == MappingType.RestEndpoint)
						{
							if (snapshot.Mappings.Any(m => ((SnapshotRestEndpointMapping)m.Value).RestEndpoint == _restEndpoint))
								snapshotGroupsList.Add(sg.Name);
						}
					}
				}

				if (streamMappingGroupsList.Count > 0)
				{
					streamMappingGroupsList.Sort();
					_errorMessage = "The following stream mapping groups are dependent on the REST endpoint: ";
					foreach (var dependency in streamMappingGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					// A newline is added after the stream mapping list so that the snapshot list,
					// if there is one, starts on its own line in the same message.
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2) + "\n";
				}

				if (snapshotGroupsList.Count > 0)
				{
					snapshotGroupsList.Sort();
					// This line uses += so it extends any stream mapping text already present.
					// When that text is absent the message is still null, and C# string
					// concatenation treats the null as empty.
					_errorMessage += "The following snapshot groups are dependent on the REST endpoint: ";
					foreach (var dependency in snapshotGroupsList)
					{
						_errorMessage += dependency + ", ";
					}
					// This trims the trailing ", " from the snapshot names only. The newline added
					// earlier stays between the two sentences.
					_errorMessage = _errorMessage.Substring(0, _errorMessage.Length - 2);
				}

				if (streamMappingGroupsList.Count > 0 || snapshotGroupsList.Count > 0)
					return true;

				return false;
			}
			catch (System.Exception ex)
			{
				_errorMessage = ex.ToString();
				return true;
			}
		}
	}
}
