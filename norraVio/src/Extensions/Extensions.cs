/*
 * Builds the Extensions menu from extensions registered under a LocalMachine registry key. Each
 * child key names an extension and gives its boot directory. When the key name matches internal
 * device categories, those categories are registered in rIoTConfig, their libraries are copied
 * into the project and the project is saved. Each extension that has a name and an .exe in its
 * boot directory then gets a menu button that starts the program and adds the process to the
 * caller's list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using norraVio.Utility;
using Microsoft.Win32;
using rIoTShared.Generic;
using rIoTShared.Dnp3.Client;
using rIoTShared.Dnp3.Server;
using rIoTShared.ModbusRtu;
using rIoTShared;
using rIoTShared.Config;
using rIoTUi;
using System.Collections.Concurrent;

namespace norraVio.Extensions
{
    public static class Extensions
    {
        private static IGenericDeviceCategory dnp3Client = new Dnp3ClientCategory();
        private static IGenericDeviceCategory dnp3Server = new Dnp3ServerCategory();
        private static IGenericDeviceCategory modbusRtu = new ModbusRtuCategory();

        /// <summary>
        /// Path under HKLM, opened read-only; each child key describes one extension.
        /// </summary>
        private const string registryPath = @"Software\Brararen Realtime Systems\Extensions";
        private const string bootDirKey = "BootDir";
        private const string nameKey = "Name";

        public static void LoadExtensions(this Form form, List<Process> processesStarted, ToolStripMenuItem extensionsToolStripMenuItem)
        {
            // Clearing first means a repeated call rebuilds the menu rather than appending
            // duplicates.
            extensionsToolStripMenuItem.DropDown.Items.Clear();
            var extensionsKey = Registry.LocalMachine;
            extensionsKey = extensionsKey.OpenSubKey(registryPath, false);
            if (extensionsKey != null)
            {
                var rIoTConfigDir = ProjectConfig.GRef.ConfigDirectory;
                var runtimeConfigsDir = ProjectConfig.GRef.GenericRuntimeConfigsDirectory;
                var projectRuntimeLibDir = ProjectConfig.GRef.RuntimeLibsDirectory;
                var projectAuxLibDir = ProjectConfig.GRef.AuxLibsDirectory;
                var keyNames = extensionsKey.GetSubKeyNames();
                foreach (var keyName in keyNames)
                {
                    var extensionKey = extensionsKey.OpenSubKey(keyName);
                    // A missing BootDir value yields null through the null-conditional, so the
                    // extension is skipped like an empty or nonexistent directory.
                    var bootDir = extensionKey.GetValue(bootDirKey)?.ToString();
                    if (!string.IsNullOrEmpty(bootDir) && Directory.Exists(bootDir))
                    {
                        // The subkey name must equal a category's Display text, ignoring case as
                        // registry key names do (Mono's registry keeps them in lower case), or no
                        // categories are registered for that extension.
                        if (InternalGenericDeviceCategories.InternalGenericDeviceCategoriesList.Any(gdc => string.Equals(gdc.Category.Display, keyName, StringComparison.OrdinalIgnoreCase)))
                        {
                            //handle categories
                            foreach (var gdc in InternalGenericDeviceCategories.InternalGenericDeviceCategoriesList.Where(gdc => string.Equals(gdc.Category.Display, keyName, StringComparison.OrdinalIgnoreCase)))
                            {
                                // Each matching category supplies its own config file, runtime
                                // library and aux library names, which are resolved against the
                                // project directories read above.
                                var projectConfigFile = gdc.GetConfigFileName();
                                var projectRuntimeLib = gdc.GetRuntimeLibName();
                                var projectAuxLibs = gdc.GetAuxLibNames();
                                InitializeGenericDeviceCategory(gdc, bootDir, runtimeConfigsDir, projectRuntimeLibDir, projectAuxLibDir, projectConfigFile, projectRuntimeLib, projectAuxLibs);
                            }
                            // Called once per matched extension, after all of its categories are
                            // initialized. On failure the error is shown modally over the form and
                            // the method returns, so later subkeys are not processed and menu
                            // visibility is not updated.
                            if (!ExplorerDriver.SaveExistingProject(out var message))
                            {
                                var errorForm = new ExtendedErrorForm("There was an error with saving the project: " + message, true);
                                errorForm.ShowDialog(form);
                                return;
                            }
                        }
                        // This runs whether or not the key matched a category, so a menu entry
                        // needs only a Name value and an executable.
                        var name = extensionKey.GetValue(nameKey)?.ToString();
                        if (!string.IsNullOrEmpty(name))
                        {
                            // Takes whichever .exe GetFiles lists first, and GetFiles does not
                            // specify its order.
                            var executable = Directory.GetFiles(bootDir, "*.exe").FirstOrDefault();
                            if (!string.IsNullOrEmpty(executable))
                            {
                                // The executable path is passed as the button's Name, which the
                                // click handler reads back to find the program to start.
                                var ts = new ToolStripDropDownButton(name.Trim(), null, (sender, e) =>
                                {
                                    var fileName = (sender as ToolStripDropDownButton).Name;
                                    // Produces two quoted arguments, the runtime configs directory
                                    // then the rIoT config directory, both captured when the menu
                                    // was built.
                                    var arguments = string.Format(@"""{0}"" ""{1}""", runtimeConfigsDir, rIoTConfigDir);
                                    var startInfo = new ProcessStartInfo(fileName, arguments);
                                    processesStarted.Add(Process.Start(startInfo));
                                }, executable);
                                extensionsToolStripMenuItem.DropDownItems.Add(ts);
                            }
                        }
                    }
                }
            }
            // The menu is shown only when at least one extension button was added.
            extensionsToolStripMenuItem.Visible = extensionsToolStripMenuItem.DropDownItems.Count > 0;
        }

        /// <summary>
        /// Registers a category in rIoTConfig if it is not already there, then always refreshes its
        /// libraries from the extension's boot directory.
        /// </summary>
        private static void InitializeGenericDeviceCategory(this IGenericDeviceCategory _genericDeviceCategory, string _bootDir, string _projectConfigFileDir, string _projectRuntimeLibDir, string _projectAuxLibDir, string _configFileName, string _runtimeLibName, List<string> _auxLibNames)
        {
            // && binds tighter than ||, so a client category is checked only against the client
            // dictionary and a server category only against the server dictionary. An
            // already-registered category skips registration and config creation.
            if (_genericDeviceCategory.Category.IsClient && !rIoTConfig.GRef.GenericClientDeviceCategories.ContainsKey(_genericDeviceCategory.Category) 
                || !_genericDeviceCategory.Category.IsClient && !rIoTConfig.GRef.GenericServerDeviceCategories.ContainsKey(_genericDeviceCategory.Category))
            {
                //add to inner structure & config
                var initClass = Path.GetFileNameWithoutExtension(_runtimeLibName);
                if (_genericDeviceCategory.Category.IsClient)
                {
                    var genericClient = new GenericClient(_genericDeviceCategory.Category, _runtimeLibName, initClass, _configFileName, _auxLibNames);
                    rIoTConfig.GRef.GenericClientDeviceCategories[genericClient.Category] = genericClient;
                    // A new client category starts with an empty device dictionary.
                    rIoTConfig.GRef.ClientDeviceDictionaries[genericClient.Category] = new ConcurrentDictionary<string, Device>();
                }
                else
                {
                    var genericServer = new GenericServer(_genericDeviceCategory.Category, _runtimeLibName, initClass, _configFileName, _auxLibNames);
                    rIoTConfig.GRef.GenericServerDeviceCategories[genericServer.Category] = genericServer;
                    rIoTConfig.GRef.ServerDeviceProperties[genericServer.Category] = new ServerProperties();
                }

                // The default config is written into the directory passed as
                // _projectConfigFileDir, which LoadExtensions fills with the runtime configs
                // directory.
                var config = _genericDeviceCategory.InitializeDefaultConfig();
                var projectConfigFile = Path.Combine(_projectConfigFileDir, _configFileName);
                Serializer.EncryptAndSerializeObject(config, projectConfigFile, out var errorMessage);
            }

            // The copies run even for categories registered earlier and overwrite the project's
            // files; source files that don't exist are skipped without error.
            var runtimeLib = Path.Combine(_bootDir, _runtimeLibName);
            var projectRuntimeLib = Path.Combine(_projectRuntimeLibDir, _runtimeLibName);
            if (File.Exists(runtimeLib))
            {
                File.Copy(runtimeLib, projectRuntimeLib, true);
            }
            foreach (var auxLibName in _auxLibNames)
            {
                // Aux libraries come from the "libs" subfolder of the boot directory.
                var extensionAuxLib = Path.Combine(_bootDir, "libs", auxLibName);
                var projectAuxLib = Path.Combine(_projectAuxLibDir, auxLibName);
                if (File.Exists(extensionAuxLib))
                {
                    File.Copy(extensionAuxLib, projectAuxLib, true);
                }
            }
        }
    }
}
