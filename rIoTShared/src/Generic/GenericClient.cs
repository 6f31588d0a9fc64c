/*
 * Client side of the generic driver. Service polls the runtime library for one device and turns
 * each returned StreamDataWrapper into a StreamData. Each one is enqueued on the named stream of
 * the device found under this Category in rIoTConfig.GRef.AllDeviceCategoryDictionaries. The first
 * sample whose category, device or stream lookup fails stops the loop with an error. Samples
 * enqueued before that point stay queued.
 */
using rIoTCommon;
using rIoTShared.Dnp3.Client;
using System;
using System.Collections.Generic;

namespace rIoTShared.Generic
{
    [Serializable]
    public class GenericClient : GenericBase
    {
        public GenericClient(DeviceCategory _category,
            string _runtimeLibName,
            string _runtimeLibNamespace,
            string _runtimeLibConfigFileName,
            List<string> _auxLibNames) : base(InterfaceType.ClientInterface, _category, _runtimeLibName,
                _runtimeLibNamespace, _runtimeLibConfigFileName, _auxLibNames)
        {

        }

        /// <summary>
        /// Returns null until InitializeRuntimeLib has succeeded.
        /// </summary>
        public string IdentifyingName()
        {
            if (!Initialized)
                return null;

            return genericClientInterface.IdentifyingName();
        }

        public bool Service(string _deviceName, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                if (!Initialized)
                {
                    _errorMessage = "The generic client of type " + Category.Display + " is not yet initialized.";
                    return false;
                }

                Queue<StreamDataWrapper> streamDataQueue;
                // A false result from the library does not stop queuing of the samples it
                // returned. If the queue comes back null, the foreach throws and the catch returns
                // false.
                bool serviceSuccessful = genericClientInterface.Service(_deviceName, out streamDataQueue, out _errorMessage);

                foreach (StreamDataWrapper s in streamDataQueue)
                {
                    // The lookups run once per sample. With an empty queue they never run, so an
                    // unknown device or category is not reported.
                    if (!rIoTConfig.GRef.AllDeviceCategoryDictionaries.ContainsKey(Category))
                    {
                        _errorMessage = "The device dictionary for generic client of category type " + Category.Display + " does not exist in current rIoTConfig.";
                        return false;
                    }

                    if (!rIoTConfig.GRef.AllDeviceCategoryDictionaries[Category].ContainsKey(_deviceName))
                    {
                        _errorMessage = "The device named " + _deviceName + " does not exist in the device dictionary for generic client of type " + Category.Display + ".";
                        return false;
                    }

                    Device device = rIoTConfig.GRef.AllDeviceCategoryDictionaries[Category][_deviceName];

                    // Timestamp, value, quality and forced flag are copied unchanged from the
                    // wrapper.
                    StreamData data = new StreamData(s.Timestamp, s.Value, s.Quality, s.Forced);

                    // A false from EnqueueStreamData is reported as a missing stream on this
                    // device.
                    if (!device.EnqueueStreamData(s.StreamName, data))
                    {
                        _errorMessage = "The stream named " + s.StreamName + " does not exist in the device named " + _deviceName + " of generic client type " + Category.Display + ".";
                        return false;
                    }
                }

                // For example, if the library returns false with three samples that all resolve,
                // all three are queued and false is returned with the library's message.
                return serviceSuccessful;
            }
            catch (Exception e)
            {
                _errorMessage = "There was an error with the generic client service: " + e.ToString();
                return false;
            }
        }
    }
}
