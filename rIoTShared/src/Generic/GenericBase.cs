/*
 * Drives an external runtime library through an IGenericClient or IGenericServer interface that is
 * created inside a given AppDomain. The constructor fixes Type to client or server and builds the
 * class name to instantiate. InitializeRuntimeLib must succeed first: it copies the main and
 * auxiliary DLLs into the working directory, creates a Loader in the AppDomain and has it create
 * and initialize that class. InitializeDevice and ShutdownRuntimeLib then forward to the
 * interface. These three methods report failure as false plus a message instead of throwing.
 */
using Newtonsoft.Json;
using rIoTCommon;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace rIoTShared.Generic
{
    [Serializable]
    public class GenericBase : MarshalByRefObject
    {
        /// <summary>
        /// JsonIgnore keeps this runtime handle out of the serialized config, so an instance read
        /// back from JSON must run InitializeRuntimeLib again.
        /// </summary>
        [JsonIgnore]
        Loader loader;

        [JsonIgnore]
        protected Assembly assembly;

        [JsonIgnore]
        protected IGenericClient genericClientInterface;

        [JsonIgnore]
        protected IGenericServer genericServerInterface;

        public InterfaceType Type { get; set; }
        public DeviceCategory Category { get; set; }
        public string RuntimeLibName { get; set; }
        public string RuntimeLibNamespace { get; set; }
        public string RuntimeLibConfigFileName { get; set; }
        public List<string> AuxLibNames { get; set; }
        public string GenericClassName { get; set; }

        /// <summary>
        /// Set only by a successful InitializeRuntimeLib. It is not serialized, so it reads false
        /// after loading from JSON.
        /// </summary>
        [JsonIgnore]
        public bool Initialized { get; set; }

        private const string GenericClientClassName = "GenericClient";
        private const string GenericServerClassName = "GenericServer";

        public GenericBase(InterfaceType _type,
            DeviceCategory _category,
            string _runtimeLibName,
            string _runtimeLibNamespace,
            string _runtimeLibConfigFileName,
            List<string> _auxLibNames)
        {
            // Any other InterfaceType is rejected here, which is why the switches below handle
            // only these two cases.
            if (_type != InterfaceType.ClientInterface && _type != InterfaceType.ServerInterface)
                throw new Exception("Invalid generic interface type!");

            Type = _type;
            Category = _category;
            RuntimeLibName = _runtimeLibName;
            RuntimeLibNamespace = _runtimeLibNamespace;
            RuntimeLibConfigFileName = _runtimeLibConfigFileName;
            AuxLibNames = _auxLibNames;

            switch (Type)
            {
                case InterfaceType.ClientInterface:
                    // For example, namespace "X.Y" gives "X.Y.GenericClient", the type the loader
                    // looks up inside the DLL.
                    GenericClassName = string.Format("{0}.{1}", RuntimeLibNamespace, GenericClientClassName);
                    break;

                case InterfaceType.ServerInterface:
                    GenericClassName = string.Format("{0}.{1}", RuntimeLibNamespace, GenericServerClassName);
                    break;
            }
        }

        public bool InitializeRuntimeLib(EnvironmentType _environmentType, HardwareType _hardwareType, AppDomain _runtimeLibsAppDomain, string _configFileDirectory, string _runtimeLibDirectory, string _auxLibDirectory, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                string sourceInstanceDllLocation = Path.Combine(_runtimeLibDirectory, RuntimeLibName);

                if (!File.Exists(sourceInstanceDllLocation))
                {
                    _errorMessage = "The runtime library was not found in expected location \"" + sourceInstanceDllLocation + "\", ensure extensions have been downloaded to this target.";
                    return false;
                }

                // The loader uses this copy in the current directory, not the source file. Any
                // earlier copy is overwritten.
                string tempDllLocation = Path.Combine(Directory.GetCurrentDirectory(), RuntimeLibName);
                File.Copy(sourceInstanceDllLocation, tempDllLocation, true);

                // AuxLibNames must not be null. If it is, the NullReferenceException is caught and
                // the method returns false.
                foreach (string auxLibName in AuxLibNames)
                {
                    string sourceInstanceAuxDllLocation = Path.Combine(_auxLibDirectory, auxLibName);

                    if (!File.Exists(sourceInstanceAuxDllLocation))
                    {
                        _errorMessage = "An auxillary library was not found in expected location \"" + sourceInstanceAuxDllLocation + "\", ensure extensions have been downloaded to this target.";
                        // A missing auxiliary library is not fatal. The message is set and the
                        // remaining libraries are still copied.
                        continue;
                    }

                    string tempAuxDllLocation = Path.Combine(Directory.GetCurrentDirectory(), auxLibName);
                    File.Copy(sourceInstanceAuxDllLocation, tempAuxDllLocation, true);
                }

                // Loader derives from MarshalByRefObject, so this returns a proxy. Loading and
                // instantiating the library then happen inside the given AppDomain.
                loader = (Loader)_runtimeLibsAppDomain.CreateInstanceAndUnwrap(typeof(Loader).Assembly.FullName, typeof(Loader).FullName);

                // This file's existence is not checked here; the library's Initialize receives the
                // path as built.
                string configFilePath = Path.Combine(_configFileDirectory, RuntimeLibConfigFileName);

                switch (Type)
                {
                    case InterfaceType.ClientInterface:
                        // On failure, _errorMessage holds the loader's text and Initialized stays
                        // false.
                        if (!loader.InitializeGenericClient(_environmentType,
                            _hardwareType,
                            configFilePath,
                            GenericClassName, tempDllLocation, out genericClientInterface, out _errorMessage))
                        {
                            return false;
                        }

                        break;

                    case InterfaceType.ServerInterface:
                        if (!loader.InitializeGenericServer(_environmentType,
                            _hardwareType,
                            configFilePath,
                            GenericClassName, tempDllLocation, out genericServerInterface, out _errorMessage))
                        {
                            return false;
                        }

                        break;
                }

                // Reached only after the loader reported success for the chosen interface.
                Initialized = true;
                return true;
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }

        public bool ShutdownRuntimeLib(out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                switch (Type)
                {
                    case InterfaceType.ClientInterface:
                        // The interface stays null until an initialize succeeds. That case is
                        // reported here rather than left to throw.
                        if (genericClientInterface == null)
                        {
                            _errorMessage = "Generic client interface is null, cannot shutdown runtime library.";
                            return false;
                        }

                        // The library's own message is passed through. This method does not change
                        // Initialized.
                        if (!genericClientInterface.Shutdown(out _errorMessage))
                            return false;

                        break;

                    case InterfaceType.ServerInterface:
                        if (genericServerInterface == null)
                        {
                            _errorMessage = "Generic server interface is null, cannot shutdown runtime library.";
                            return false;
                        }

                        if (!genericServerInterface.Shutdown(out _errorMessage))
                            return false;

                        break;
                }

                return true;
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }

        public bool InitializeDevice(string _deviceName, string _genericConfigFilePath, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                // The device config must be on disk before the library is asked to read it.
                if (!File.Exists(_genericConfigFilePath))
                {
                    _errorMessage = "The generic config file specified was not found in expected location \"" + _genericConfigFilePath + "\", ensure extensions have been downloaded to this target.";
                    return false;
                }

                switch (Type)
                {
                    case InterfaceType.ClientInterface:
                        // There is no null check here. Before initialization this throws
                        // NullReferenceException, which the catch turns into false with the
                        // exception text.
                        if (!genericClientInterface.InitializeDevice(_deviceName, _genericConfigFilePath, out _errorMessage))
                        {
                            return false;
                        }

                        break;

                    case InterfaceType.ServerInterface:
                        if (!genericServerInterface.InitializeDevice(_deviceName, _genericConfigFilePath, out _errorMessage))
                        {
                            return false;
                        }

                        break;
                }

                return true;
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }
    }
}
