/*
 * Contracts for pluggable category modules. Each reports a name and version, starts with an
 * environment, hardware type and config path, then sets up devices and shuts down. Failure is
 * signalled by a false return with the reason in the out message.
 */
using System.Collections.Generic;

namespace rIoTCommon {

    public interface IGenericCategory {
        string IdentifyingName();

        System.Version AssemblyVersion();

        bool Initialize( EnvironmentType _environmentType, HardwareType _hardwareType, string _configFilePath, out string _errorMessage );

        bool Shutdown( out string _errorMessage );

        bool InitializeDevice( string _deviceName, string _configFilePath, out string _errorMessage );
    }

    public interface IGenericClient : IGenericCategory {
        /// <summary>
        /// A client produces a queue of wrapped samples for one named device, while a server
        /// consumes them one at a time.
        /// </summary>
        bool Service( string _deviceName, out Queue<StreamDataWrapper> _dataQueue, out string _errorMessage );
    }

    public interface IGenericServer : IGenericCategory {
        bool Service( StreamDataWrapper _data, out string _errorMessage );
    }

}
