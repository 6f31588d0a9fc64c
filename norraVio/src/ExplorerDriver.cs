/*
 * Creates, loads, saves and copies rIoT projects for the explorer UI, reporting failure as a false
 * return plus an out message. Project state is shared through static slots: ProjectConfig.GRef,
 * rIoTConfig.GRef, DynamicGraphicsConfig.GRef and the server interface GRefs. Each path that opens
 * or creates a project fills ProjectConfig.GRef first, then calls Initialize on it, then builds
 * the server interfaces from rIoTConfig.GRef. Successful loads and saves also remember the project
 * folder in user settings, so the next open dialog starts there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.DynamicGraphics;
using norraVio.Utility;
using norraVio.ServerInterfaces;

namespace norraVio
{
    public static class ExplorerDriver
    {
        public static bool CheckVersionCompatibility(string versionToCheck)
        {
            try
            {
                var thisProgramVersionArray = Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
                var versionToCheckArray = versionToCheck.Split('.');
                return thisProgramVersionArray[0] == versionToCheckArray[0] && thisProgramVersionArray[1] == versionToCheckArray[1];
            }
            catch
            {
                return false;
            }
        }
         
        /// <summary>
        /// Runs the whole new-project flow: folder dialog, name dialog, optional subfolder, an
        /// overwrite warning, writing the project file, then initialization. Cancelling any dialog
        /// returns false with a fixed message, and any exception returns its full ToString() text.
        /// </summary>
        public static bool CreateNewProject(Form _parentForm, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                // Ensure the default Project Folder Paths exist
                var projectFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\rIoT\projects";
                // The folder is created up front so the folder dialog below can start inside it.
                if (!Directory.Exists(projectFolderPath))
                {
                    Directory.CreateDirectory(projectFolderPath);
                }

                // Prompt user to select an existing folder for the new project
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.SelectedPath = projectFolderPath;
                fbd.ShowNewFolderButton = true;
                if(fbd.ShowDialog(_parentForm) != DialogResult.OK)
                {
                    _errorMessage = "Must select a folder to create new project in.";
                    return false;
                }
                var projectFolder = fbd.SelectedPath;

                // Prompt user for the new project name
                var setNewProjectNameForm = new Forms.SetNewProjectNameForm();
                setNewProjectNameForm.StartPosition = FormStartPosition.CenterParent;
                if(setNewProjectNameForm.ShowDialog(_parentForm) != DialogResult.OK)
                {
                    _errorMessage = "Must enter a name for the new project.";
                    return false;
                }
                var projectName = setNewProjectNameForm.NewProjectName;

                // Check if new folder for project needs to be created
                var newProjectDirectoryPath = setNewProjectNameForm.CreateDirectoryForNewProject ? Path.Combine(projectFolder, projectName) : projectFolder;
                // If the name form's option is set, the project gets a subfolder named after the
                // project, for example C:\Work\Plant. Otherwise it goes straight into the chosen
                // folder.
                if(!Directory.Exists(newProjectDirectoryPath))
                {
                    Directory.CreateDirectory(newProjectDirectoryPath);
                }
                
                // Every ".rproj" in the name is removed before one is appended, so "Plant" and
                // "Plant.rproj" both become "Plant.rproj".
                var newProjectConfig = new ProjectConfig(projectName.Replace(".rproj", string.Empty) + ".rproj", newProjectDirectoryPath);

                // Check if project directories already exist
                string projectFoldersAlreadyExistMessage = null;
                // Only an explicit Yes goes on and reuses the existing subfolders; No stops before
                // anything is written.
                if (newProjectConfig.ProjectDirectoriesAlreadyExist(out projectFoldersAlreadyExistMessage))
                {
                    DialogResult subFolderOverwriteResult = MessageBox.Show(_parentForm, projectFoldersAlreadyExistMessage, "Project Directories Exist", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (subFolderOverwriteResult != DialogResult.Yes)
                    {
                        _errorMessage = "Existing project directories were not overwritten.";
                        return false;
                    }
                }

                // The global is set before the file is written or initialized. If a later step
                // fails, GRef still holds this new, partly set up config.
                ProjectConfig.GRef = newProjectConfig;
                
                // Initialize the new project
                if (!Serializer.EncryptAndSerializeObject(ProjectConfig.GRef, ProjectConfig.GRef.FullFilePath, out _errorMessage))
                {
                    // The serializer's message is passed back unchanged as _errorMessage.
                    return false;
                }
                
                string initMessage = null;
                // The true flag marks this as a new project, unlike the false passed by the load
                // paths.
                if (!ProjectConfig.GRef.Initialize(true, newProjectDirectoryPath, out initMessage))
                {
                    _errorMessage = "Could not initialize the project: " + initMessage;
                    return false;
                }
                
                // The server interfaces run after Initialize because they read API keys from
                // rIoTConfig.GRef.
                InitializeServerInterfaces();

                return true;
            }
            catch(Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Interactive form of LoadProject. The file dialog starts in the last remembered project
        /// folder and is shown without an owner form.
        /// </summary>
        public static bool SelectProjectToLoad(out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                string error = null;
                string projectFilePath = string.Empty;

                // Prompt user to select the project file to open
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = Properties.Settings.Default.LastProjectFolderPath;
                ofd.Title = "Open rIoT Project";
                ofd.FileName = "";
                ofd.Filter = "rIoT Project|*.rproj";
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    _errorMessage = "Must select a project to load.";
                    return false;
                }
                projectFilePath = ofd.FileName;

                object projectConfigObject = null;
                if (!Serializer.DecryptAndDeserializeObject(projectFilePath, out projectConfigObject, out error))
                {
                    _errorMessage = "Could not load the selected project configuration: " + error;
                    return false;
                }

                // If the decrypted object is not a ProjectConfig, `as` gives null and the next
                // line throws NullReferenceException. The catch below turns that into the returned
                // message.
                ProjectConfig.GRef = projectConfigObject as ProjectConfig;
                // The folder that holds the chosen .rproj file is passed to Initialize as the
                // project directory.
                if (!ProjectConfig.GRef.Initialize(false, Path.GetDirectoryName(projectFilePath), out error))
                {
                    _errorMessage = "Could not initialize the selected project: " + error;
                    return false;
                }

                // Successfully loaded file, save last directory folder
                Properties.Settings.Default.LastProjectFolderPath = ProjectConfig.GRef.DirectoryPath;
                // Save() persists the setting so it survives a restart of the program.
                Properties.Settings.Default.Save();

                InitializeServerInterfaces();

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Same steps as SelectProjectToLoad for a known path, with no dialog. There is no
        /// try/catch here, so exceptions, such as a null cast result reaching Initialize, reach the
        /// caller.
        /// </summary>
        public static bool LoadProject(string _projectFilePath, out string _errorMessage)
        {
            _errorMessage = null;

            string error = null;
            object projectConfigObject = null;
            if (!Serializer.DecryptAndDeserializeObject(_projectFilePath, out projectConfigObject, out error))
            {
                _errorMessage = "Could not load the selected project configuration: " + error;
                return false;
            }

            ProjectConfig.GRef = projectConfigObject as ProjectConfig;
            string projectInitMessage = null;
            if (!ProjectConfig.GRef.Initialize(false, Path.GetDirectoryName(_projectFilePath), out projectInitMessage))
            {
                _errorMessage = "Could not initialize the project: " + projectInitMessage;
                return false;
            }

            // Successfully loaded file, save last directory folder
            Properties.Settings.Default.LastProjectFolderPath = ProjectConfig.GRef.DirectoryPath;
            Properties.Settings.Default.Save();

            InitializeServerInterfaces();

            return true;
        }

        /// <summary>
        /// Up to three files are written in order: the project file, the rIoT config, then the
        /// graphics config. The method stops at the first failure, so files already written stay on
        /// disk.
        /// </summary>
        public static bool SaveExistingProject(out string _errorMessage)
        {
            _errorMessage = null;
            string error;
            if (!Serializer.EncryptAndSerializeObject(ProjectConfig.GRef, ProjectConfig.GRef.FullFilePath, out error))
            {
                _errorMessage = "There was an error with encrypting and serializing the .rproj project file: " + error;
                return false;
            }

            // The rIoT config goes to the path held in the project config, not to a path worked
            // out here.
            if (!Serializer.EncryptAndSerializeObject(rIoTConfig.GRef, ProjectConfig.GRef.rIoTConfigFilePath, out error))
            {
                _errorMessage = "There was an error with encrypting and serializing the .rIoT rIoTConfig file: " + error;
                return false;
            }

            // If the graphics config ref is null, there is no need to save it
            if (DynamicGraphicsConfig.GRef != null &&
                !Serializer.EncryptAndSerializeObject(DynamicGraphicsConfig.GRef, Path.Combine(ProjectConfig.GRef.GraphicsDirectory, DynamicGraphicsConfig.GRef.ConfigFileName), out error))
            {
                _errorMessage = "There was an error with encrypting and serializing the .dgc graphics config file: " + error;
                return false;
            }
            
            // Successfully saved file, save last directory folder
            Properties.Settings.Default.LastProjectFolderPath = ProjectConfig.GRef.DirectoryPath;
            Properties.Settings.Default.Save();

            return true;
        }

        /// <summary>
        /// The current in-memory ProjectConfig.GRef is written to the new path. All other files and
        /// subfolders are then copied from the old project's folder into the new file's folder. The
        /// last-folder setting comes from GRef.DirectoryPath, which this method does not change.
        /// </summary>
        public static bool CreateNewCopyOfExisitingProject(string _newProjectFilePath, string _existingProjectFilePath, out string _errorMessage)
        {
            _errorMessage = null;

            // Save all files which will be saved as part of the new project so the SaveExistingProject() function can be used
            if (!Serializer.EncryptAndSerializeObject(ProjectConfig.GRef, _newProjectFilePath, out _errorMessage))
            {
                return false;
            }

            // Copy over GraphicsElements, Images, and Scripts directories from the existing to the new project
            ProjectFileCopier(Path.GetDirectoryName(_existingProjectFilePath), Path.GetDirectoryName(_newProjectFilePath), new List<string>() { ".rproj" });
            
            // Successfully saved file, save last directory folder
            Properties.Settings.Default.LastProjectFolderPath = ProjectConfig.GRef.DirectoryPath;
            Properties.Settings.Default.Save();

            InitializeServerInterfaces();

            return true;
        }

        /// <summary>
        /// Each call replaces both interface instances, each built with the ApiKey stored for its
        /// DeviceCategories entry.
        /// </summary>
        public static void InitializeServerInterfaces()
        {
            AttM2xInterface.GRef = new AttM2xInterface(rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].ApiKey);
            GePredixInterface.GRef = new GePredixInterface(rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.GePredix].ApiKey);
        }

        /// <summary>
        /// Copies a directory tree recursively, skipping files whose extension is in
        /// extensionsToIgnore. Each event is logged through ExplorerForm.EventsHelper.
        /// </summary>
        private static void ProjectFileCopier(string sourceDir, string targetDir, List<string> extensionsToIgnore)
        {
            // CreateDirectory does nothing if the folder already exists, so the copy can merge
            // into an existing tree.
            Directory.CreateDirectory(targetDir);
            var overWriteAllFiles = false;

            // Path.GetExtension includes the dot, and List.Contains is case-sensitive. So ".rproj"
            // is skipped, but "Plant.RPROJ" would still be copied.
            var filesToCopy = Directory.GetFiles(sourceDir).Where(f => !extensionsToIgnore.Contains(Path.GetExtension(f))).ToList();
            // Conflicts are counted only for files directly in this folder, so each subfolder with
            // clashes asks its own question.
            var numOverlappingFiles = filesToCopy.Where(f => File.Exists(Path.Combine(targetDir, Path.GetFileName(f)))).Count();
            if (numOverlappingFiles > 0)
            {
                // One answer applies to every conflict at this level. If the user answers No,
                // existing destination files are skipped.
                overWriteAllFiles = MessageBox.Show(
                    $@"Do you wish to overwrite the {numOverlappingFiles} conflicts found in the destination folder?",
                    $@"Overwrite {numOverlappingFiles} Conflicts? ",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes;
            }

            foreach (var file in filesToCopy)
            {
                string dest = Path.Combine(targetDir, Path.GetFileName(file));
                // This skip runs only when the user declined or no conflicts were counted. Either
                // way, File.Copy below never meets an existing file while the flag is false.
                if (!overWriteAllFiles && File.Exists(dest))
                {
                    continue;
                }
                File.Copy(file, dest, overWriteAllFiles);
                // One information event is raised per copied file; skipped files are not logged.
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, file + @" copied to " + dest), false); 
            }

            foreach (var directory in Directory.GetDirectories(sourceDir))
            {
                // Subfolders are copied whatever their names, and the same extension filter is
                // passed down to every depth.
                ProjectFileCopier(directory, Path.Combine(targetDir, Path.GetFileName(directory)), extensionsToIgnore);
            }
        }
    }
}
