/*
 * Manages the explorer UI for generic device categories, which hang under two root tree nodes: one
 * for client categories and one for server categories. The constructor builds both nodes,
 * registers itself with TypeToDriverHelper for selection, tree and delete-all handling, and fills
 * the tree from the categories already in rIoTConfig. Selecting a node lists matching categories
 * and filters the menu. Adding runs a wizard whose completion handler copies libraries into
 * project folders, registers the category, adds its tree node and saves the project. Delete-all
 * runs on a background task. Shared state lives in rIoTConfig.GRef, GenericDeviceCategoryProps and
 * ExplorerForm.Wizard.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;

using rIoTShared;
using rIoTShared.Generic;
using rIoTShared.Config;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using norraVio.WizardTemplates.AddOrEditGenericDeviceCategory;
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;

namespace norraVio.UiDrivers
{
    /// <summary>
    /// One instance serves both client and server nodes; each call tells the two apart only by the
    /// wrapper's or category's IsClient flag.
    /// </summary>
    public class DeviceSubTypeUiDriver : UiDriver, ISelectionDriver<DeviceSubTypeWrapper, DeviceCategory>, ITreeViewDriver<DeviceCategory>, IAddAndDeleteAllDriver<DeviceSubTypeWrapper>
    {
        #region globals
        /// <summary>
        /// Node and list item name for individual categories, which sets them apart from the two
        /// parent nodes named DeviceSubTypeWrapper.UiNodeName.
        /// </summary>
        private const string deviceCategoryUiNodeName = "devicecategory";

        /// <summary>
        /// Assigned only at the end of the constructor, so it stays null until the tree has been
        /// filled.
        /// </summary>
        public static DeviceSubTypeUiDriver GRef { get; internal set; }
        #endregion

        #region constructor
        /// <summary>
        /// The two wrapper nodes must be added before the loop below, because AddToTreeView finds
        /// its parent by looking up a wrapper with the same IsClient flag.
        /// </summary>
        public DeviceSubTypeUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi, int _clientDevicesImageIndex, int _serverDevicesImageIndex)
            : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            DeviceSubTypeWrapper dstwClient = new DeviceSubTypeWrapper(true);
            treeViewHelper.AddTreeNode(RootUiDriver.RootNode, DeviceSubTypeWrapper.UiNodeName, dstwClient.UiNodeText, dstwClient, _clientDevicesImageIndex);
            DeviceSubTypeWrapper dstwServer = new DeviceSubTypeWrapper(false);
            treeViewHelper.AddTreeNode(RootUiDriver.RootNode, DeviceSubTypeWrapper.UiNodeName, dstwServer.UiNodeText, dstwServer, _serverDevicesImageIndex);

            // Registration happens before GRef is set, so the helper already holds this instance
            // while the tree is still being filled.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(DeviceSubTypeWrapper), this);
            TypeToDriverHelper.AddTreeViewDriver(typeof(DeviceCategory), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(DeviceSubTypeWrapper), this);

            // AddToTreeView catches its own exceptions and returns null, so a category whose node
            // cannot be added is skipped and the constructor still finishes.
            foreach (GenericBase gb in rIoTConfig.GRef.AllGenericDeviceCategories.Values)
            {
                AddToTreeView(gb.Category);
            }

            GRef = this;
        }
        #endregion

        #region DeviceSubTypeUiDriver
        /// <summary>
        /// All items are hidden first, so only Add and DeleteAll can show up, with the menu text
        /// naming a client or server category.
        /// </summary>
        public void FilterMenuItems(DeviceSubTypeWrapper _dstw, bool _isLeft)
        {
            menuItemHelper.DisableAndHideAllMenuItems();

            List<MenuOption> _enableMenuOptions = new List<MenuOption>()
            {
                MenuOption.Add,
                MenuOption.DeleteAll
            };

            List<MenuOption> _hideMenuOptions = new List<MenuOption>();

            // The count comes from the dictionary that matches the selected node. For example, a
            // server node with zero server categories hides DeleteAll but keeps Add.
            if (_dstw.IsClient ? rIoTConfig.GRef.GenericClientDeviceCategories.Count == 0 : rIoTConfig.GRef.GenericServerDeviceCategories.Count == 0)
            {
                _hideMenuOptions.Add(MenuOption.DeleteAll);
            }

            string deviceTypeDescMenuString = _dstw.IsClient ? "generic client category" : "generic server category";
            // The suffix is empty, so the menu text ends with the category wording itself.
            string deviceTypeDescMenuStringEnd = string.Empty;

            menuItemHelper.FilterMenuItems(deviceTypeDescMenuString, deviceTypeDescMenuStringEnd, _enableMenuOptions, _hideMenuOptions, _isLeft);
        }

        /// <summary>
        /// Headers are reset before the items are added, so the sub-item order from CreateLvi lines
        /// up with the columns.
        /// </summary>
        public void Selected(DeviceSubTypeWrapper _dstw)
        {
            listViewHelper.SetColumnHeaders(GetColumnHeaders());

            List<ListViewItem> items = new List<ListViewItem>();
            // Keys come from AllDeviceCategoryDictionaries filtered by IsClient, so a client node
            // lists only categories whose IsClient is true.
            foreach (DeviceCategory dc in rIoTConfig.GRef.AllDeviceCategoryDictionaries.Keys.Where(dc => dc.IsClient == _dstw.IsClient))
            {
                items.Add(CreateLvi(dc));
            }
            listViewHelper.SetItems(items.ToArray());
        }

        /// <summary>
        /// The wrapper argument is ignored; every node gets the same three headers, in the order
        /// CreateLvi writes its columns.
        /// </summary>
        public List<string> GetColumnHeaders(DeviceSubTypeWrapper _dstw = null)
        {
            return new List<string>()
            {
                "Display",
                "Is Client",
                "Numeric Only"
            };
        }
        #endregion

        #region ITreeViewDriver
        /// <summary>
        /// The text is the Display name, followed by IsClient and NumericOnly as bool strings
        /// ("True"/"False"). The Tag holds the category itself, so handlers can get it back from
        /// the selected item.
        /// </summary>
        public ListViewItem CreateLvi(DeviceCategory _deviceCategory)
        {
            ListViewItem lvi = new ListViewItem(_deviceCategory.Display)
            {
                SubItems =
                    {
                        _deviceCategory.IsClient.ToString(),
                        _deviceCategory.NumericOnly.ToString(),
                    },
                Name = deviceCategoryUiNodeName,
                Tag = _deviceCategory
            };

            return lvi;
        }

        /// <summary>
        /// The parent node is found from the category's IsClient flag, and the new child uses the
        /// parent's image index. If anything throws, including a missing parent node, the method
        /// returns null instead of a node.
        /// </summary>
        public TreeNode AddToTreeView(DeviceCategory _deviceCategory)
        {
            try
            {
                TreeNode parentTreeNode = treeViewHelper.GetTreeNodeByTag(new DeviceSubTypeWrapper(_deviceCategory.IsClient));
                TreeNode tn = treeViewHelper.AddTreeNode(
                    parentTreeNode,
                    deviceCategoryUiNodeName,
                    _deviceCategory.Display,
                    _deviceCategory,
                    parentTreeNode.ImageIndex);
                // The UI is refreshed around the new node only after it has been added.
                refreshUi(tn);
                return tn;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The old category is tried first; if no node carries it, the new one is tried in case the
        /// tag was already replaced. If neither is found, the method returns null and nothing
        /// changes.
        /// </summary>
        public TreeNode UpdateTreeView(DeviceCategory _deviceCategory, DeviceCategory _oldDeviceCategory, string _newText)
        {
            TreeNode tn = treeViewHelper.GetTreeNodeByTag(_oldDeviceCategory);
            if (tn == null)
            {
                tn = treeViewHelper.GetTreeNodeByTag(_deviceCategory);
            }
            if (tn == null)
            {
                return null;
            }

            // The tag is replaced before the text, so later tag lookups find the node under the
            // new category.
            treeViewHelper.SetTreeNodeTag(tn, _deviceCategory);
            treeViewHelper.SetTreeNodeText(tn, _newText);

            refreshUi(tn);

            return tn;
        }

        /// <summary>
        /// Any exception from the delete turns into a false return. On success, refreshUi gets null
        /// because the node no longer exists.
        /// </summary>
        public bool RemoveFromTreeView(DeviceCategory _deviceCategory)
        {
            try
            {
                treeViewHelper.DeleteTreeNodeByTag(_deviceCategory);
                refreshUi(null);

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ISelectionDriver
        /// <summary>
        /// Adding is refused while a session is in progress; the user gets both a warning event and
        /// a message box.
        /// </summary>
        public void AddToSelection(DeviceSubTypeWrapper _subTypeSelected)
        {
            try
            {
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to add generic device categories while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to add generic device categories while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A fresh wizard replaces ExplorerForm.Wizard on each call, so the completion
                // handler is subscribed only to this instance.
                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.WizardCompleted += new WizardForm.WizardCompletedEventHandler(addGenericDeviceCategoryWizard_WizardCompleted);
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                if (_subTypeSelected.IsClient)
                {
                    ExplorerForm.Wizard.Text = "Add Generic Client Device Category";
                }
                else
                {
                    ExplorerForm.Wizard.Text = "Add Generic Server Device Category";
                }
                // The single page is keyed 1 and receives the client flag and null, meaning no
                // existing category is being edited.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditGenericDeviceCategoryPage1(_subTypeSelected.IsClient, null));
                // The shared category is cleared before the wizard loads. The completion handler
                // returns early while it is still null, so a category left over from an earlier
                // run is not added again.
                GenericDeviceCategoryProps.GenericDeviceCategory = null;
                ExplorerForm.Wizard.LoadWizard();
                // ShowDialog blocks until the wizard closes. The handler itself does its work on a
                // background task.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);

            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with the adding generic device category: " + ex.ToString());
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// The session check and the Yes/No prompt run on the calling thread; any answer other than
        /// No goes on. The catch below covers only this synchronous part, because the work inside
        /// Task.Run finishes after the method has returned.
        /// </summary>
        public void DeleteAllFromSelection(DeviceSubTypeWrapper _subTypeSelected)
        {
            try
            {
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete generic device categories while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete generic device categories while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all generic device categories?", "Delete All Generic Device Categories", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                Task.Run(() =>
                {
                    // The matching dictionary's values are copied into a separate list.
                    // DeleteGenericDeviceCategories sorts that list in place.
                    List<GenericBase> genericDeviceCategoryList = _subTypeSelected.IsClient ?
                        rIoTConfig.GRef.GenericClientDeviceCategories.Values.ToList<GenericBase>() :
                        rIoTConfig.GRef.GenericServerDeviceCategories.Values.ToList<GenericBase>();
                    List<string> successMessages, errorMessages;
                    string errorMessage = null;

                    // A false result means an exception was thrown; failures of single categories
                    // come back in errorMessages instead.
                    if (!DeleteGenericDeviceCategories(genericDeviceCategoryList, out successMessages, out errorMessages, out errorMessage))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting the generic device categories: " + errorMessage);
                        eef.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    List<rIoTEvent> rIoTEvents = new List<rIoTEvent>();
                    // Success messages become Information events and are posted together in one
                    // batch.
                    foreach (string successMessage in successMessages)
                    {
                        rIoTEvents.Add(new rIoTEvent(EventType.Information, successMessage));
                    }
                    ExplorerForm.EventsHelper.NewEvents(rIoTEvents);
                    // Each failure is logged as its own Error event and also added to one dialog
                    // text. For example, two failures give the header line followed by two lines,
                    // each ending in CRLF.
                    if (errorMessages.Count > 0)
                    {
                        string multiErrorMessages = "There was an error with deleting these generic device categories: \r\n";
                        foreach (string errMessage in errorMessages)
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, errMessage));
                            multiErrorMessages = multiErrorMessages + errMessage + "\r\n";
                        }
                        ExtendedErrorForm eef = new ExtendedErrorForm(multiErrorMessages, false);
                        eef.ShowDialog(ExplorerForm.GRef);
                    }

                    // The project is saved even when some deletions failed, after any error dialog
                    // has been closed.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage);
                        eef.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                });
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting a generic device category: " + ex.ToString());
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }
        #endregion

        #region Generic Device Categories
        /// <summary>
        /// The work runs on a background task. It stops silently when no runtime library path or no
        /// category was set by the wizard.
        /// </summary>
        private void addGenericDeviceCategoryWizard_WizardCompleted()
        {
            Task.Run(() =>
            {
                try
                {
                    if (GenericDeviceCategoryProps.RuntimeLibPath == null)
                    {
                        return;
                    }

                    if (GenericDeviceCategoryProps.GenericDeviceCategory == null)
                    {
                        return;
                    }

                    // Only the file name is kept and joined to the project's runtime library
                    // folder. For example, a library picked from another folder is copied in with
                    // overwrite; one picked from that folder already gives an equal path and is
                    // not copied, so a file is never copied onto itself.
                    string runtimeLibRelToAbsPath = Path.Combine(ProjectConfig.GRef.RuntimeLibsDirectory, Path.GetFileName(GenericDeviceCategoryProps.RuntimeLibPath));
                    if (runtimeLibRelToAbsPath != GenericDeviceCategoryProps.RuntimeLibPath)
                    {
                        File.Copy(GenericDeviceCategoryProps.RuntimeLibPath, runtimeLibRelToAbsPath, true);
                    }

                    // The runtime config file is optional and is copied into its folder under the
                    // same equal-path rule.
                    if (!string.IsNullOrEmpty(GenericDeviceCategoryProps.RuntimeConfigFilePath))
                    {
                        string runtimeConfigRelToAbsPath = Path.Combine(ProjectConfig.GRef.GenericRuntimeConfigsDirectory, Path.GetFileName(GenericDeviceCategoryProps.RuntimeConfigFilePath));
                        if (runtimeConfigRelToAbsPath != GenericDeviceCategoryProps.RuntimeConfigFilePath)
                        {
                            File.Copy(GenericDeviceCategoryProps.RuntimeConfigFilePath, runtimeConfigRelToAbsPath, true);
                        }
                    }

                    // Auxiliary libraries are optional; each one is copied into AuxLibsDirectory
                    // unless its path already points there.
                    if (GenericDeviceCategoryProps.AuxLibPaths != null)
                    {
                        foreach (string auxLibPath in GenericDeviceCategoryProps.AuxLibPaths)
                        {
                            string auxLibRelToAbsPath = Path.Combine(ProjectConfig.GRef.AuxLibsDirectory, Path.GetFileName(auxLibPath));
                            if (auxLibRelToAbsPath != auxLibPath)
                            {
                                File.Copy(auxLibPath, auxLibRelToAbsPath, true);
                            }
                        }
                    }

                    string errorMessage;
                    // The files are copied before the category is registered. With the default
                    // overwrite flag, the user may be asked about a category with the same name.
                    if (!AddGenericDeviceCategory(GenericDeviceCategoryProps.GenericDeviceCategory, out errorMessage))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding the generic device category: " + errorMessage);
                        eef.ShowDialog();
                        return;
                    }

                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage);
                        eef.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // These are cleared only after a successful save; the early returns above
                    // leave the values in place.
                    GenericDeviceCategoryProps.RuntimeLibPath = null;
                    GenericDeviceCategoryProps.AuxLibPaths = null;
                    GenericDeviceCategoryProps.GenericDeviceCategory = null;
                }
                catch (Exception ex)
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding the generic device category: " + ex.ToString());
                    eef.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Returns true with a null message when no category has the same key. When one exists,
        /// adding is refused if something depends on it or if the user declines to overwrite.
        /// Otherwise the existing tree node is removed, so a true result obliges the caller to add
        /// the replacement.
        /// </summary>
        public bool CanOverwriteGenericDeviceCategory(GenericBase _genericDeviceCategory, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;

            if (rIoTConfig.GRef.AllGenericDeviceCategories.ContainsKey(_genericDeviceCategory.Category))
            {
                GenericBase existing = rIoTConfig.GRef.AllGenericDeviceCategories[_genericDeviceCategory.Category];

                if (DependencyChecker.DeviceCategoryDependencyExists(existing.Category, out _errorMessage))
                {
                    // The dependency checker's message is kept and wrapped with the name of the
                    // category being added.
                    _errorMessage = "Unable to add the generic device category named " + _genericDeviceCategory.Category.Display + " because the existing generic device category using the name used cannot be overwritten: " + _errorMessage;
                    return false;
                }

                if (_askOverwrite && !UtilityMethods.OverwriteExisting())
                {
                    _errorMessage = "Existing definition with the same name was not overwritten.";
                    return false;
                }

                RemoveFromTreeView(existing.Category);
            }

            return true;
        }

        /// <summary>
        /// Storing by key replaces any existing entry, so an overwritten category takes the place
        /// of the old one in the same dictionary slot.
        /// </summary>
        public bool AddGenericDeviceCategory(GenericBase _genericDeviceCategory, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;

            try
            {
                if (!CanOverwriteGenericDeviceCategory(_genericDeviceCategory, out _errorMessage, _askOverwrite))
                {
                    return false;
                }

                if (_genericDeviceCategory.Category.IsClient)
                {
                    rIoTConfig.GRef.GenericClientDeviceCategories[_genericDeviceCategory.Category] = _genericDeviceCategory as GenericClient;
                    // A client category gets a new empty device dictionary, so devices stored
                    // under an overwritten key are no longer held there.
                    rIoTConfig.GRef.ClientDeviceDictionaries[_genericDeviceCategory.Category] = new ConcurrentDictionary<string, Device>();
                }
                else
                {
                    rIoTConfig.GRef.GenericServerDeviceCategories[_genericDeviceCategory.Category] = _genericDeviceCategory as GenericServer;
                    // A server category gets fresh ServerProperties in the same way, replacing any
                    // earlier ones.
                    rIoTConfig.GRef.ServerDeviceProperties[_genericDeviceCategory.Category] = new ServerProperties();
                }

                AddToTreeView(_genericDeviceCategory.Category);

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// The user is asked once for all conflicts, and then each item is added without asking
        /// again. For example, three items with two existing names ask once with 2; declining adds
        /// none of them. A true result can still mean that some items failed.
        /// </summary>
        public bool AddGenericDeviceCategories(List<GenericBase> _genericDeviceCategoryList, out List<string> _successMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;

            try
            {
                int existingGenericDeviceCategories = _genericDeviceCategoryList.Where(gdc => rIoTConfig.GRef.AllGenericDeviceCategories.Values.Any(dc => dc.Category == gdc.Category)).Count();
                if (existingGenericDeviceCategories > 0 && !UtilityMethods.OverwriteAllExisting(existingGenericDeviceCategories))
                {
                    _errorMessage = "Existing definitions with the same names were not overwritten.";
                    return false;
                }

                foreach (GenericBase genericDeviceCategory in _genericDeviceCategoryList)
                {
                    // The shared out message is overwritten for each item, so after the loop it
                    // holds the last item's result, which is null if that item succeeded.
                    if (!AddGenericDeviceCategory(genericDeviceCategory, out _errorMessage, false))
                    {
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successMessages.Add("Succesfully added the generic device category named " + genericDeviceCategory.Category.Display + ".");
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// The caller's list is sorted in place by Display, so items are deleted and reported
        /// alphabetically. The actual removal is done by DeviceCategoryUiDriver.GRef. As in the add
        /// method, a true result can include per-item errors, and the out message holds the last
        /// item's result.
        /// </summary>
        public bool DeleteGenericDeviceCategories(List<GenericBase> _genericDeviceCategoryList, out List<string> _successfulDeleteMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successfulDeleteMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;

            try
            {
                // string.Compare without options uses the current culture's ordering.
                _genericDeviceCategoryList.Sort(delegate(GenericBase x, GenericBase y)
                {
                    return string.Compare(x.Category.Display, y.Category.Display);
                });

                foreach (GenericBase genericDeviceCategory in _genericDeviceCategoryList)
                {
                    if (!DeviceCategoryUiDriver.GRef.DeleteGenericDeviceCategory(genericDeviceCategory, out _errorMessage))
                    {
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successfulDeleteMessages.Add("Succesfully deleted the generic device category named " + genericDeviceCategory.Category.Display + ".");
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }
        #endregion
    }
}
