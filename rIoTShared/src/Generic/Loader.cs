/*
 * Runs inside the runtime-library AppDomain, where GenericBase creates it. It loads an assembly
 * from a file path, creates the named class with its parameterless constructor, casts it to the
 * client or server interface and calls Initialize with the environment, hardware type and config
 * path. Failures return false with a message.
 */
using rIoTCommon;
using System;
using System.Reflection;

namespace rIoTShared.Generic
{
    [Serializable]
    public class Loader : MarshalByRefObject
    {
        public bool InitializeGenericClient(EnvironmentType _environmentType,
            HardwareType _hardwareType,
            string _configFilePath,
            string _className,
            string _assemblyPath,
            out IGenericClient _genericClient, out string _errorMessage)
        {
            // The out value is set before Initialize runs. If Initialize fails, the caller still
            // gets the created instance.
            _genericClient = null;

            try
            {
                Assembly assembly = GetAssembly(_assemblyPath);
                // A null assembly throws NullReferenceException here. A class name that is not
                // found gives a null type, and CreateInstance then throws. Both cases end in the
                // catch.
                Type type = assembly.GetType(_className);
                // The cast throws InvalidCastException if the class does not implement
                // IGenericClient.
                _genericClient = (IGenericClient)Activator.CreateInstance(type);

                if (!_genericClient.Initialize(_environmentType, _hardwareType, _configFilePath, out _errorMessage))
                    return false;

                return true;
            }
            catch (Exception e)
            {
                _errorMessage = "Initialization of generic client failed with an exception: " + e.ToString();
                return false;
            }
        }

        public bool InitializeGenericServer(EnvironmentType _environmentType,
            HardwareType _hardwareType,
            string _configFilePath,
            string _className,
            string _assemblyPath,
            out IGenericServer _genericServer, out string _errorMessage)
        {
            _genericServer = null;

            try
            {
                Assembly assembly = GetAssembly(_assemblyPath);
                Type type = assembly.GetType(_className);
                _genericServer = (IGenericServer)Activator.CreateInstance(type);

                if (!_genericServer.Initialize(_environmentType, _hardwareType, _configFilePath, out _errorMessage))
                    return false;

                return true;
            }
            catch (Exception e)
            {
                _errorMessage = "Initialization of generic server failed with an exception: " + e.ToString();
                return false;
            }
        }

        private Assembly GetAssembly(string _assemblyPath)
        {
            try
            {
                // Any load failure is turned into null, so its cause shows only as the later
                // exception in the caller.
                return Assembly.LoadFile(_assemblyPath);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
