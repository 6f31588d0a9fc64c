/*
 * Server side of the generic driver: it hands a single StreamDataWrapper to the runtime library's
 * Service. It refuses to do so until initialization has succeeded, and returns false with a
 * message on failure.
 */
using rIoTCommon;
using System;
using System.Collections.Generic;

namespace rIoTShared.Generic
{
    [Serializable]
    public class GenericServer : GenericBase
    {
        public GenericServer(DeviceCategory _category,
            string _runtimeLibName,
            string _runtimeLibNamespace,
            string _runtimeLibConfigFileName,
            List<string> _auxLibNames) : base(InterfaceType.ServerInterface, _category, _runtimeLibName,
                _runtimeLibNamespace, _runtimeLibConfigFileName, _auxLibNames)
        {

        }

        public string IdentifyingName()
        {
            if (!Initialized)
                return null;

            return genericServerInterface.IdentifyingName();
        }

        public bool Service(StreamDataWrapper _data, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                if (!Initialized)
                {
                    _errorMessage = "The generic server of type " + Category.Display + " is not yet initialized.";
                    return false;
                }

                // The library's message is kept and prefixed with the category name, so the caller
                // can see which driver failed.
                if (!genericServerInterface.Service(_data, out _errorMessage))
                {
                    _errorMessage = "Servicing the generic server of category type " + Category.Display + " failed: " + _errorMessage;
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // The message names the stream and device taken from the sample that failed.
                _errorMessage = "There was an error with updating generic server stream named " + _data.StreamName + " on the device named " + _data.DeviceName + ": " + e.ToString();
                return false;
            }
        }
    }
}
