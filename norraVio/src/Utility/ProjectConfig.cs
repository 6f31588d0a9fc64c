using System;
using System.IO;
using System.Runtime.Serialization;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.DynamicGraphics;

namespace norraVio.Utility
{
    /// <summary>
    /// class used to hold project configuration values
    /// </summary>
    [Serializable()]
    public class ProjectConfig
    {
        /// <summary>
        /// gets/sets a global reference
        /// </summary>
        [IgnoreDataMember]
        public static ProjectConfig GRef { get; set; }

        /// <summary>
        /// returns the full file path of the project config directory
        /// </summary>
        public string ConfigDirectory
        {
            get
            {
                // All derived directory paths build on DirectoryPath. Path.Combine throws
                // ArgumentNullException while it is null, so these fail until the constructor or
                // Initialize sets it. Example: DirectoryPath C:\proj gives C:\proj\config.
                return Path.Combine(DirectoryPath, "config");
            }
        }

        /// <summary>
        /// returns the rIoTConfig file path (DO NOT CALL BEFORE INITIALIZE)
        /// </summary>
        public string rIoTConfigFilePath
        {
            get
            {
                return Path.Combine(ConfigDirectory, "config.rIoT");
            }
        }

        /// <summary>
        /// returns the full file path of the project config extensions directory
        /// </summary>
        public string ExtensionsDirectory
        {
            get
            {
                return Path.Combine(ConfigDirectory, "extensions");
            }
        }

        /// <summary>
        /// returns the full file path of the project config runtime libs directory
        /// </summary>
        public string RuntimeLibsDirectory
        {
            get
            {
                // Example: C:\proj gives C:\proj\config\extensions\runtime_libs. Every extensions
                // path lies under config, so emptying config removes them too.
                return Path.Combine(ExtensionsDirectory, "runtime_libs");
            }
        }

        /// <summary>
        /// returns the full file path of the project config auxillary libs directory
        /// </summary>
        public string AuxLibsDirectory
        {
            get
            {
                return Path.Combine(ExtensionsDirectory, "aux_libs");
            }
        }

        /// <summary>
        /// returns the full file path of the project config generic configs directory
        /// </summary>
        public string GenericConfigsDirectory
        {
            get
            {
                return Path.Combine(ExtensionsDirectory, "generic_configs");
            }
        }

        /// <summary>
        /// returns the full file path of the project config generic runtime configs directory
        /// </summary>
        public string GenericRuntimeConfigsDirectory
        {
            get
            {
                return Path.Combine(GenericConfigsDirectory, "runtime_configs");
            }
        }

        /// <summary>
        /// returns the full file path of the project config generic device configs directory
        /// </summary>
        public string GenericDeviceConfigsDirectory
        {
            get
            {
                return Path.Combine(GenericConfigsDirectory, "device_configs");
            }
        }

        /// <summary>
        /// returns the full file path of the project config graphics directory
        /// </summary>
        public string GraphicsDirectory
        {
            get
            {
                // graphics sits beside config, not inside it, so it is checked and cleared on its
                // own.
                return Path.Combine(DirectoryPath, "graphics");
            }
        }

        /// <summary>
        /// gets/sets the name of this project
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// gets the full path to this project directory
        /// returns a path like: C:/myProjectDirectory/...
        /// </summary>
        public string DirectoryPath { get; set; }

        /// <summary>
        /// gets the full path to this project
        /// returns a path like: C:/myProjectDirectory/rIoT.rproj
        /// </summary>
        public string FullFilePath
        {
            get
            {
                // If Name is a rooted path, Path.Combine returns Name and DirectoryPath is
                // ignored.
                return Path.Combine(DirectoryPath, Name);
            }
        }

        /// <summary>
        /// empty constructor - don't remove, required for serialization
        /// </summary>
        public ProjectConfig()
        {
        }

        /// <summary>
        /// constructor made for creating a new project
        /// </summary>
        /// <param name="_name"></param>
        /// <param name="_directory"></param>
        public ProjectConfig(string _name, string _directory)
        {
            // This only stores values and touches no directory. Initialize later overwrites
            // DirectoryPath with its own argument.
            Name = _name;
            DirectoryPath = _directory;
        }

        /// <summary>
        /// returns true if the expected directories already exist
        /// </summary>
        /// <param name="_overwriteDirectoriesDescription"></param>
        /// <returns></returns>
        public bool ProjectDirectoriesAlreadyExist(out string _overwriteDirectoriesDescription)
        {
            //default warning
            _overwriteDirectoriesDescription = "The directory chosen for the new project already contains the following expected directories:";
            // The text always ends with the continue prompt, even when nothing was found, so it
            // only carries meaning when the method returns true.
            try
            {
                bool response = false;
                //config
                if (Directory.Exists(ConfigDirectory))
                {
                    // Each check is independent. The nested paths can only exist when config
                    // exists, so with config missing only graphics can be listed. Example: with
                    // config and graphics present the text lists "\nconfig" and "\ngraphics"
                    // before the prompt.
                    _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + "\nconfig";
                    response = true;
                }
                //extensions
                if (Directory.Exists(ExtensionsDirectory))
                {
                    // Path.Combine uses the platform separator, so on Windows this lists
                    // config\extensions.
                    _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + string.Format("\n{0}", Path.Combine("config", "extensions"));
                    response = true;
                }
                //runtime
                if (Directory.Exists(RuntimeLibsDirectory))
                {
                    _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + string.Format("\n{0}", Path.Combine("config", "extensions", "runtime_libs"));
                    response = true;
                }
                //aux
                if (Directory.Exists(AuxLibsDirectory))
                {
                    _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + string.Format("\n{0}", Path.Combine("config", "extensions", "aux_libs"));
                    response = true;
                }
                //generic configs
                if (Directory.Exists(GenericConfigsDirectory))
                {
                    _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + string.Format("\n{0}", Path.Combine("config", "extensions", "generic_configs"));
                    response = true;
                }
                //generic runtime configs
                if (Directory.Exists(GenericRuntimeConfigsDirectory))
                {
                    _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + string.Format("\n{0}", Path.Combine("config", "extensions", "generic_configs", "runtime_configs"));
                    response = true;
                }
                //generic device configs
                if (Directory.Exists(GenericDeviceConfigsDirectory))
                {
                    _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + string.Format("\n{0}", Path.Combine("config", "extensions", "generic_configs", "device_configs"));
                    response = true;
                }
                //graphics
                if (Directory.Exists(GraphicsDirectory))
                {
                    _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + string.Format("\n{0}", "graphics");
                    response = true;
                }
                _overwriteDirectoriesDescription = _overwriteDirectoriesDescription + "\nThese directories will be emptied of all contents if you create the new project here.\nDo you wish to continue?";
                return response;
            }
            catch (Exception e)
            {
                // On an exception the whole text is replaced by the error and false is returned,
                // so false alone does not mean the directories are absent.
                _overwriteDirectoriesDescription = "There was an error with checking for project directories existence: " + e.ToString();
                return false;
            }
        }

        /// <summary>
        /// initializes all directories for this project
        /// </summary>
        /// <param name="_isNewProject">if true, this project is new</param>
        /// <param name="_rootDirectoryPath">the root directory to initialize from</param>
        /// <param name="_errorMessage"></param> 
        /// <returns></returns>
        public bool Initialize(bool _isNewProject, string _rootDirectoryPath, out string _errorMessage)
        {
            // DirectoryPath is set first because every path below derives from it. On a failure
            // partway, directories already created or emptied stay that way, and DirectoryPath
            // keeps the new value.
            try
            {
                //set vars
                DirectoryPath = _rootDirectoryPath;

                //config dir
                if (!Directory.Exists(ConfigDirectory))
                {
                    Directory.CreateDirectory(ConfigDirectory);
                }
                //else, clear the config directory
                else if (_isNewProject)
                {
                    // For a new project an existing config directory is emptied, including all
                    // subdirectories. The extensions branches below then find those missing and
                    // recreate them empty. For an existing project nothing is deleted.
                    DirectoryInfo di = new DirectoryInfo(ConfigDirectory);
                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                    foreach (DirectoryInfo dir in di.GetDirectories())
                    {
                        dir.Delete(true);
                    }
                }
                //initialize and create rIoTConfig file if it doesn't exist
                if (!File.Exists(rIoTConfigFilePath))
                {
                    // This must run after config is emptied, which would otherwise delete the new
                    // file. On a new project the old config.rIoT is therefore always replaced by a
                    // default. For an existing project a present file is kept as is.
                    if (!Serializer.EncryptAndSerializeObject(new rIoTConfig(), rIoTConfigFilePath, out _errorMessage))
                    {
                        _errorMessage = "There was an error on project initialize when trying to create the default rIoTConfig: " + _errorMessage;
                        return false;
                    }
                }

                //config/extensions dir
                if (!Directory.Exists(ExtensionsDirectory))
                {
                    Directory.CreateDirectory(ExtensionsDirectory);
                }
                //else, clear the extensions directory
                else if (_isNewProject)
                {
                    DirectoryInfo di = new DirectoryInfo(ExtensionsDirectory);
                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                    foreach (DirectoryInfo dir in di.GetDirectories())
                    {
                        dir.Delete(true);
                    }
                }

                //config/extensions/runtime_libs dir
                if (!Directory.Exists(RuntimeLibsDirectory))
                {
                    Directory.CreateDirectory(RuntimeLibsDirectory);
                }

                //config/extensions/auxillary_libs dir
                if (!Directory.Exists(AuxLibsDirectory))
                {
                    Directory.CreateDirectory(AuxLibsDirectory);
                }
                //else, clear the runtime libs
                else if (_isNewProject)
                {
                    DirectoryInfo di = new DirectoryInfo(RuntimeLibsDirectory);
                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                    foreach (DirectoryInfo dir in di.GetDirectories())
                    {
                        dir.Delete(true);
                    }
                }

                //config/extensions/generic_configs dir
                if (!Directory.Exists(GenericConfigsDirectory))
                {
                    Directory.CreateDirectory(GenericConfigsDirectory);
                }
                //else, clear the generic config directory
                else if (_isNewProject)
                {
                    DirectoryInfo di = new DirectoryInfo(GenericConfigsDirectory);
                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                    foreach (DirectoryInfo dir in di.GetDirectories())
                    {
                        dir.Delete(true);
                    }
                }

                //config/extensions/generic_configs/runtime_configs dir
                if (!Directory.Exists(GenericRuntimeConfigsDirectory))
                {
                    Directory.CreateDirectory(GenericRuntimeConfigsDirectory);
                }
                //else, clear the generic runtime config directory
                else if (_isNewProject)
                {
                    DirectoryInfo di = new DirectoryInfo(GenericRuntimeConfigsDirectory);
                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                    foreach (DirectoryInfo dir in di.GetDirectories())
                    {
                        dir.Delete(true);
                    }
                }

                //config/extensions/generic_configs/device_configs dir
                if (!Directory.Exists(GenericDeviceConfigsDirectory))
                {
                    Directory.CreateDirectory(GenericDeviceConfigsDirectory);
                }
                //else, clear the generic device config directory
                else if (_isNewProject)
                {
                    DirectoryInfo di = new DirectoryInfo(GenericDeviceConfigsDirectory);
                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                    foreach (DirectoryInfo dir in di.GetDirectories())
                    {
                        dir.Delete(true);
                    }
                }

                //graphics dir
                if (!Directory.Exists(GraphicsDirectory))
                {
                    Directory.CreateDirectory(GraphicsDirectory);
                }
                //else, clear the graphics directory
                else if (_isNewProject)
                {
                    DirectoryInfo di = new DirectoryInfo(GraphicsDirectory);
                    foreach (FileInfo file in di.GetFiles())
                    {
                        file.Delete();
                    }
                    foreach (DirectoryInfo dir in di.GetDirectories())
                    {
                        dir.Delete(true);
                    }
                }

                //init/read rIoTConfig
                object loadedConfig = null;
                // The file is read back even when it was just written, so on success GRef always
                // comes from what is on disk.
                if (!Serializer.DecryptAndDeserializeObject(rIoTConfigFilePath, out loadedConfig, out _errorMessage))
                {
                    _errorMessage = "There was an error on project initialize when trying to load the saved rIoTConfig: " + _errorMessage;
                    return false;
                }
                // as yields null if the deserialized object is not an rIoTConfig. GRef is then
                // null while the method still returns true.
                rIoTConfig.GRef = loadedConfig as rIoTConfig;

                LoadDynamicGraphicsConfig();

                return true;
            }
            catch (Exception e)
            {
                // e.ToString() puts the exception type, message and stack trace into the returned
                // text.
                _errorMessage = "There was an error on project initialize: " + e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Loads the project's dynamic graphics config from its graphics folder, null when it has
        /// none saved yet.
        /// </summary>
        public void LoadDynamicGraphicsConfig()
        {
            object loadedGraphicsConfig = null;
            Serializer.DecryptAndDeserializeObject(Path.Combine(GraphicsDirectory, new DynamicGraphicsConfig().ConfigFileName), out loadedGraphicsConfig, out string graphicsError);
            DynamicGraphicsConfig.GRef = loadedGraphicsConfig as DynamicGraphicsConfig;
        }

        /// <summary>
        /// saves the project's dynamic graphics config
        /// </summary>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool SaveDynamicGraphicsConfig(out string _errorMessage)
        {
            // There is no try/catch here, so a null DynamicGraphicsConfig.GRef or
            // ProjectConfig.GRef throws out of this method instead of returning false.
            _errorMessage = null;
            //try saving it
            string error = null;
            // The folder comes from the static GRef, not from this instance, so the file is saved
            // in the global project's graphics directory under the name the graphics config
            // supplies.
            if (!Serializer.EncryptAndSerializeObject(DynamicGraphicsConfig.GRef, Path.Combine(GRef.GraphicsDirectory, DynamicGraphicsConfig.GRef.ConfigFileName), out error))
            {
                _errorMessage = "There was an error with saving the dynamic graphics config: " + error;
                return false;
            }
            return true;
        }

        /// <summary>
        /// gets the dynamic graphic configs from the project directory
        /// </summary>
        /// <returns></returns>
        public string[] GetDynamicGraphicConfigFileNames()
        {
            // Returns the full path of every file in graphics, with no filter on extension. Throws
            // DirectoryNotFoundException when the directory is missing.
            return Directory.GetFiles(GraphicsDirectory);
        }
    }
}
