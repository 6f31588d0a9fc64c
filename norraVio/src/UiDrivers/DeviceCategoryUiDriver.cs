using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using norraVio.ServerInterfaces;
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditDevice;
using norraVio.WizardTemplates.AddOrEditGenericDeviceCategory;
using norraVio.WizardTemplates.ChooseServerDevices;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.Generic;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;

namespace norraVio.UiDrivers
{
    /// <summary>
    /// Implements five driver interfaces. The constructor registers this one instance for each, so
    /// TypeToDriverHelper sends selection, edit/delete, add/delete-all and copy/paste for a
    /// DeviceCategory here, and tree work for a Device.
    /// </summary>
    public class DeviceCategoryUiDriver : UiDriver, ISelectionDriver<DeviceCategory, Device>, ITreeViewDriver<Device>, IEditAndDeleteDriver<DeviceCategory>,
        IAddAndDeleteAllDriver<DeviceCategory>, ICopyPasteDriver<DeviceCategory>
    {
        /// <summary>
        /// Node name given to every category node the constructor adds. Device nodes and list items
        /// use the client or server name below instead.
        /// </summary>
        private const string deviceCategoryUiNodeName = "devicecategory";
        /// <summary>
        /// Node name for devices whose category IsClient, and the list item Name for those devices.
        /// FilterMenuItems also splices it into the context label, giving "generic client
        /// category".
        /// </summary>
        private const string clientDeviceUiNodeName = "client";
        /// <summary>
        /// Node name for devices whose category is not a client category, and the word used in the
        /// "generic server category" context label.
        /// </summary>
        private const string serverDeviceUiNodeName = "server";

        /// <summary>
        /// Set to a new source each time GetAttM2xDevicesAsync opens the choose-server-devices
        /// wizard. chooseServerDevicesWizard_WizardCompleted completes it in its finally block, so
        /// the reload waiting on it resumes only after the chosen devices are stored and the
        /// project save has been tried. It stays null until the first such reload, which is why the
        /// finally block checks for null.
        /// </summary>
        private TaskCompletionSource<bool> serverDevicesLoaded;

        /// <summary>
        /// Used for convenient global reference for adding code outside this UI driver.
        /// </summary>
        public static DeviceCategoryUiDriver GRef { get; internal set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_menuItemHelper"></param>
        /// <param name="_treeViewHelper"></param>
        /// <param name="_refreshUi"></param>
        public DeviceCategoryUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi) : 
            base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            // Build the tree.
            var clientNode = treeViewHelper.GetTreeNodeByTag(new DeviceSubTypeWrapper(true));
            // Each category node is tagged with the DeviceCategory object itself; AddToTreeView,
            // attM2xInterface_OnConnectionChanged and the list logic later find the node by that
            // tag. clientNode is read without a null check, so the subtype node tagged
            // DeviceSubTypeWrapper(true) must already be in the tree before this constructor runs.
            treeViewHelper.AddTreeNode(clientNode, deviceCategoryUiNodeName, DeviceCategories.ModbusTcp.Display, DeviceCategories.ModbusTcp, clientNode.ImageIndex);
            treeViewHelper.AddTreeNode(clientNode, deviceCategoryUiNodeName, DeviceCategories.Opc.Display, DeviceCategories.Opc, clientNode.ImageIndex);
            treeViewHelper.AddTreeNode(clientNode, deviceCategoryUiNodeName, DeviceCategories.Scripting.Display, DeviceCategories.Scripting, clientNode.ImageIndex);
            treeViewHelper.AddTreeNode(clientNode, deviceCategoryUiNodeName, DeviceCategories.Simulation.Display, DeviceCategories.Simulation, clientNode.ImageIndex);

            // Same lookup for the server subtype node, found by DeviceSubTypeWrapper(false). The
            // three server categories below copy that node's image index just as the client ones
            // copied the client node's.
            var serverNode = treeViewHelper.GetTreeNodeByTag(new DeviceSubTypeWrapper(false));
            treeViewHelper.AddTreeNode(serverNode, deviceCategoryUiNodeName, DeviceCategories.AttM2x.Display, DeviceCategories.AttM2x, serverNode.ImageIndex);
            treeViewHelper.AddTreeNode(serverNode, deviceCategoryUiNodeName, DeviceCategories.GePredix.Display, DeviceCategories.GePredix, serverNode.ImageIndex);
            treeViewHelper.AddTreeNode(serverNode, deviceCategoryUiNodeName, DeviceCategories.WonderwareInSights.Display, DeviceCategories.WonderwareInSights, serverNode.ImageIndex);
            
            // Add each driver for every device category.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(DeviceCategory), this);
            // Only this registration is keyed by Device; the other four are keyed by
            // DeviceCategory. Tree-view add, update and remove of single device nodes therefore
            // route here.
            TypeToDriverHelper.AddTreeViewDriver(typeof(Device), this);
            TypeToDriverHelper.AddEditAndDeleteDriver(typeof(DeviceCategory), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(DeviceCategory), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(DeviceCategory), this);
            
            // Add all devices that are loaded to UI.
            foreach (Device device in rIoTConfig.GRef.ClientDeviceList)
            {
                // Adds a node for each already-loaded client device. A device whose category has
                // no node in the tree is skipped, because AddToTreeView returns null without
                // throwing.
                AddToTreeView(device);
            }

            // Server devices are added the same way. They land under the AttM2x, GePredix or
            // WonderwareInSights nodes created above, or are skipped when their category has no
            // node.
            foreach (Device device in rIoTConfig.GRef.ServerDeviceList)
            {
                AddToTreeView(device);
            }

            // Hooks the AttM2x connection event so the category node's text and colour follow the
            // connection state from now on.
            ServerCategoriesInitialize();

            // GRef is published last. Code that reaches this driver through the static reference
            // (DeviceUiDriver and others) sees only a fully built instance, while the
            // AddToTreeView calls above used this directly.
            GRef = this;
        }
        
        /// <summary>
        /// Sets the enabled and visibility for each menu item based on what may be done with this device category.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        /// <param name="_isLeft"></param>
        public void FilterMenuItems(DeviceCategory _deviceCategory, bool _isLeft)
        {
            // Disable all menu items.
            menuItemHelper.DisableAndHideAllMenuItems();

            // Exceptions are the add menu item.
            List<MenuOption> enableExceptions = new List<MenuOption>()
            {
                MenuOption.DeleteAll,
                MenuOption.Add,
            };

            // Collects options passed to menuItemHelper.FilterMenuItems alongside the enable list.
            // An entry is added when an action has nothing to act on: no AttM2x connection, no
            // GePredix devices, or no devices in the category for DeleteAll.
            List<MenuOption> hideExceptions = new List<MenuOption>();

            // Categories are compared by reference against the static DeviceCategories members, so
            // only the built-in AttM2x instance takes this branch.
            if (_deviceCategory == DeviceCategories.AttM2x)
            {
                // Cannot cut, copy, or paste ATT M2X
                enableExceptions.Add(MenuOption.ConfigureServer);
                // ReloadDevices is enabled for AttM2x, but the next check also puts it in the hide
                // list when AttM2xInterface.GRef reports no connection. Example: disconnected
                // gives enable {DeleteAll, Add, ConfigureServer, ReloadDevices} and hide
                // {ReloadDevices}.
                enableExceptions.Add(MenuOption.ReloadDevices);
                
                // Connection state is read when the menu is filtered, so the menu reflects the
                // state at the moment the category is clicked.
                if (!AttM2xInterface.GRef.Connected)
                {
                    hideExceptions.Add(MenuOption.ReloadDevices);
                }
            }
            else if (_deviceCategory == DeviceCategories.GePredix)
            {
                // GePredix gets ReloadDevices but not ConfigureServer, since ConfigureServer only
                // handles AttM2x.
                enableExceptions.Add(MenuOption.ReloadDevices);
                // With zero configured GePredix devices, ReloadDevices is hidden, because
                // GetGePredixDevicesAsync only iterates over the configured devices and would have
                // nothing to fetch.
                if (rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.GePredix].Devices.Count == 0)
                {
                    hideExceptions.Add(MenuOption.ReloadDevices);
                }
            }
            
            // The client or server device list is chosen by IsClient. DeleteAll is hidden when no
            // device in that list has this exact category.
            if (_deviceCategory.IsClient)
            {
                if (!rIoTConfig.GRef.ClientDeviceList.Any(cd => cd.Category == _deviceCategory))
                {
                    // Example: an empty Opc category gives DeleteAll in both the enable and hide
                    // lists, which leaves it for menuItemHelper to keep out of view.
                    hideExceptions.Add(MenuOption.DeleteAll);
                }
            }
            else
            {
                // Same rule for server categories, checked against ServerDeviceList instead.
                if (!rIoTConfig.GRef.ServerDeviceList.Any(cd => cd.Category == _deviceCategory))
                {
                    hideExceptions.Add(MenuOption.DeleteAll);
                }
            }

            // The main menu label is the category's Display text followed by " device". The
            // context label stays empty unless the generic branch below fills it.
            string mainMenuDisplayName = _deviceCategory.Display + " device";
            // An empty context label marks a category that offers no Edit or Delete of its own.
            string contextMenuDisplayName = String.Empty;

            // If this is a generic client device category, filter accordingly. 
            if (rIoTConfig.GRef.AllGenericDeviceCategories.ContainsKey(_deviceCategory) &&
                !InternalGenericDeviceCategories.InternalGenericDeviceCategoriesList.Any(gdc => gdc.Category == _deviceCategory))
            {
                // Edit and Delete of the category itself are offered only for user-defined generic
                // categories. These are present in AllGenericDeviceCategories but absent from
                // InternalGenericDeviceCategoriesList, so internal generic categories and built-in
                // ones get neither.
                enableExceptions.Add(MenuOption.Edit);
                enableExceptions.Add(MenuOption.Delete);
                // Example: a user-defined client category gives "generic client category"; a
                // server one gives "generic server category".
                contextMenuDisplayName = "generic " + (_deviceCategory.IsClient ? clientDeviceUiNodeName : serverDeviceUiNodeName) + " category";
            }

            // Enable and show the specified menu items.
            menuItemHelper.FilterMenuItems(mainMenuDisplayName, contextMenuDisplayName, enableExceptions, hideExceptions, _isLeft);
        }

        /// <summary>
        /// Loads the list view with all the device category's configuration.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        public void Selected(DeviceCategory _deviceCategory)
        {
            // Headers are set before the items so the subitems built by CreateLvi line up with the
            // columns returned for the same category.
            listViewHelper.SetColumnHeaders(GetColumnHeaders(_deviceCategory));

            // Load the list view with devices.
            List<System.Windows.Forms.ListViewItem> lvis = new List<System.Windows.Forms.ListViewItem>();
            // Lists every device stored under this category in the combined per-category
            // dictionary, in that dictionary's enumeration order. Each device becomes one row
            // through CreateLvi.
            foreach (Device device in rIoTConfig.GRef.AllDeviceCategoryDictionaries[_deviceCategory].Values)
            {
                // Each row's Tag is the Device itself (set in CreateLvi), which later selection
                // and edit handlers rely on.
                lvis.Add(CreateLvi(device));
            }

            // All rows are handed over in one call instead of one at a time.
            listViewHelper.SetItems(lvis.ToArray());
        }

        /// <summary>
        /// Given a device category, returns the list view column headers for devices that belong to it.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        /// <returns></returns>
        public List<string> GetColumnHeaders(DeviceCategory _deviceCategory)
        {
            // Add the UI column headers for the specific device. Categories without their own
            // (Scripting, Simulation, generic) show the name and description CreateLvi gives all.
            return _deviceCategory.UiColumnHeaders ?? new List<string> { "Name", "Description" };
        }

        /// <summary>
        /// Converts a device into a list view item.
        /// </summary>
        /// <param name="_device"></param>
        /// <returns></returns>
        public ListViewItem CreateLvi(Device _device)
        {
            // Column 0 is the device name and column 1 its description for every category.
            // Category-specific subitems follow in the same order as that category's
            // UiColumnHeaders and the paste parsers' field indexes.
            ListViewItem lvi = new ListViewItem(_device.Name);
            // A Scripting, Simulation or generic device stops after this subitem, matching the
            // Name and Description headers that GetColumnHeaders supplies when UiColumnHeaders is
            // null.
            lvi.SubItems.Add(_device.Description);

            // Handle MODBUS TCP.
            if (_device.Category == DeviceCategories.ModbusTcp)
            {
                // Eleven ModbusTcp attributes follow. With name and description that makes columns
                // 0 to 12, the same positions ParseModbusTcpDevices reads as fields[0] to
                // fields[12].
                lvi.SubItems.Add(_device.GetDeviceAttribute("modbusTcpDeviceId"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("unitId"));
                
                // The four counts here are the numbers of Coil, DiscreteInput, HoldingRegister and
                // InputRegister streams created for the device on paste.
                lvi.SubItems.Add(_device.GetDeviceAttribute("numCoils"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("numDiscreteInputs"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("numHoldingRegisters"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("numInputRegisters"));

                // The address is shown as stored; the paste parser stores it as
                // IPAddress.ToString() text.
                lvi.SubItems.Add(_device.GetDeviceAttribute("ipAddress"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("ipPort"));

                // Polling and timeout rates are in milliseconds, as the paste parser's range
                // messages (100 to 50000 ms) show.
                lvi.SubItems.Add(_device.GetDeviceAttribute("pollingRate"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("timeoutRate"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("maxPacketRetries"));
            }

            // Handle OPC.
            else if (_device.Category == DeviceCategories.Opc)
            {
                // Opc adds only the server name, at column 2, which is also fields[2] in
                // ParseOpcDevices.
                lvi.SubItems.Add(_device.GetDeviceAttribute("opcServerName"));
            }

            // Handle ATT M2X.
            else if (_device.Category == DeviceCategories.AttM2x)
            {
                // The protocol flag is read through the AttM2x attribute helper instead of
                // GetDeviceAttribute, because it is stored as a bool under "usehttp".
                bool useHttp;
                ServerDeviceAttributes.AttM2x.GetUseHttp(_device, out useHttp);
                // Shows "HTTP" or "MQTT", the two exact strings ParseAttM2xDevices accepts back,
                // so a copied row can be pasted unchanged.
                lvi.SubItems.Add(useHttp ? "HTTP" : "MQTT");
            }

            // Handle GE Predix.
            else if (_device.Category == DeviceCategories.GePredix)
            {
                // Five GePredix connection attributes at columns 2 to 6, the same positions
                // ParseGePredixDevices reads.
                lvi.SubItems.Add(_device.GetDeviceAttribute("uaaUri"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("clientId"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("clientSecret"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("timeSeriesIngestUri"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("timeSeriesIngestZoneId"));
            }

            // Handle Wonderware InSights
            else if (_device.Category == DeviceCategories.WonderwareInSights)
            {
                // WonderwareInSights adds endpoint and apiKey at columns 2 and 3, matching its
                // paste parser.
                lvi.SubItems.Add(_device.GetDeviceAttribute("endpoint"));
                lvi.SubItems.Add(_device.GetDeviceAttribute("apiKey"));
            }

            // Uses the same client/server name as the device's tree node, so list and tree items
            // for a device carry matching names.
            lvi.Name = _device.Category.IsClient ? clientDeviceUiNodeName : serverDeviceUiNodeName;
            // Tag keeps the Device so code handling a list selection gets the Device back without
            // a lookup.
            lvi.Tag = _device;

            // The item is not added to any list here; Selected collects the items and passes them
            // to listViewHelper.
            return lvi;
        }

        /// <summary>
        /// Given a config device, adds corresponding node to tree view.
        /// </summary>
        /// <param name="_device"></param>
        /// <returns></returns>
        public TreeNode AddToTreeView(Device _device)
        {
            // Any exception while adding the node is swallowed and turned into a null return, so
            // callers such as the constructor and AddDevice carry on.
            try
            {
                // Finds the category node by the DeviceCategory tag the constructor or a subtype
                // driver assigned. For a category not yet in the tree, the lookup gives null.
                var categoryNode = treeViewHelper.GetTreeNodeByTag(_device.Category);
                if (categoryNode == null)
                {
                    // With no category node there is nowhere to attach the device, so nothing is
                    // added and null is returned.
                    return null;
                }

                string text = _device.Name;
                // The node name records client or server by the category's IsClient, the text is
                // the device name, and the tag is the Device itself. UpdateTreeView and
                // RemoveFromTreeView later look the node up by that tag.
                string name = _device.Category.IsClient ? clientDeviceUiNodeName : serverDeviceUiNodeName;
                int imageIndex = categoryNode.ImageIndex;
                // The device node reuses its category node's image index, so devices show the same
                // icon as their category.
                var deviceNode = treeViewHelper.AddTreeNode(categoryNode, name, text, _device, imageIndex);

                // Refresh the UI
                refreshUi(deviceNode);
                // Returns the new node so callers can hang stream nodes beneath it.
                return deviceNode;
            }
            catch 
            {
                // A null return is used both for a missing category node and for an exception.
                return null;
            }
        }

        /// <summary>
        /// Given a device, looks up its corresponding node in the treeview and updates the node with the latest config device.
        /// </summary>
        /// <param name="_device"></param>
        /// <param name="_oldDevice">Since looking up by the tag most likely won't be finding the node by the new device, then we need to look up by the old tag.</param>
        /// <param name="_newText"></param>
        /// <returns></returns>
        public TreeNode UpdateTreeView(Device _device, Device _oldDevice, string _newText)
        {
            // Try lookup by old device first.
            var deviceNode = treeViewHelper.GetTreeNodeByTag(_oldDevice);

            // No device node found with the old device as the tag, then try finding by the new device as the tag.
            if (deviceNode == null)
            {
                // The node is searched by the old device first because its tag still points to the
                // old object. The new device is tried only when that fails, such as when the tag
                // was already swapped.
                deviceNode = treeViewHelper.GetTreeNodeByTag(_device);
            }

            // Still nothing found, then we cannot update the corresponding node.
            if (deviceNode == null)
            {
                // Neither device tags any node, so there is nothing to update.
                return null;
            }

            // Update the node.
            treeViewHelper.SetTreeNodeTag(deviceNode, _device);
            // The tag was replaced first, so lookups by the new device find this node from now on.
            // The text is set separately because it can differ from the device name.
            treeViewHelper.SetTreeNodeText(deviceNode, _newText);

            // Reused by both loops below to hold the child node being checked.
            TreeNode node = null;
            // First search for streams currently in config to find missing nodes.
            foreach (DeviceStream stream in _device.Streams.Values)
            {
                // Stream could not be found, so add it.
                if ((node = treeViewHelper.GetTreeNodeByTag(stream, deviceNode.Nodes)) == null)
                {
                    // A configured stream with no child node under this device is added through
                    // DeviceUiDriver. Example: config streams {A, B} and child nodes {A, C} give a
                    // new node for B here, and the loop below deletes C.
                    DeviceUiDriver.GRef.AddToTreeView(stream);
                }
            }

            // Then search for streams currently mapped to nodes to find nodes that are not in the config.
            for (int i = deviceNode.Nodes.Count - 1; i >= 0; i--)
            {
                // Walks the children backwards because DeleteTreeNode removes from
                // deviceNode.Nodes. A forward loop would skip the node after each one deleted.
                node = deviceNode.Nodes[i];
                // A child whose tag is not a DeviceStream gives null here, which is not among the
                // configured streams, so such children are deleted as well.
                if (!_device.Streams.Values.Contains(node.Tag as DeviceStream))
                {
                    // Deletes child nodes for streams no longer in the device's configuration.
                    treeViewHelper.DeleteTreeNode(node);
                }
            }

            // Refreshes once, after both the tag/text update and the stream reconciliation.
            refreshUi(deviceNode);
            return deviceNode;
        }

        /// <summary>
        /// Removes corresponding device from tree view.
        /// </summary>
        /// <param name="_device"></param>
        /// <returns></returns>
        public bool RemoveFromTreeView(Device _device)
        {
            // Try to delete the device and its children (signal streams).
            try
            {
                // Deletes the device's node together with its child stream nodes, found by the
                // Device tag.
                treeViewHelper.DeleteTreeNodeByTag(_device);

                // Refresh the UI
                refreshUi(null);
                // True only means no exception was thrown; it does not show whether a node with
                // that tag existed.
                return true;
            }
            catch
            {
                // Failures are reported only through the return value; no message is shown here.
                return false;
            }
        }

        /// <summary>
        /// Open edit generic device category wizard
        /// </summary>
        /// <param name="_genericDeviceCategory"></param>
        public void EditSelection(DeviceCategory _genericDeviceCategory)
        {
            try
            {
                // The same session guard opens every add, edit, delete and reload action here. It
                // writes a warning event and shows a modal box, then returns without changing
                // anything.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    // The event goes to the explorer's event log; the MessageBox below shows the
                    // same text to the user.
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to edit generic device categories while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit generic device categories while session is in progress. " +
                        "Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                // If the generic version of this device category cannot be found, show error.
                if (!rIoTConfig.GRef.AllGenericDeviceCategories.ContainsKey(_genericDeviceCategory))
                {
                    // The category is not registered as generic, so there is no definition to load
                    // into the wizard.
                    ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with editing the generic device category: could not find the generic definition in the config.", true);
                    ee.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                
                // Get generic base.
                var genericDeviceCategory = rIoTConfig.GRef.AllGenericDeviceCategories[_genericDeviceCategory];
                
                // Set the device category before the edit
                GenericDeviceCategoryProps.CategoryBeforeEdit = genericDeviceCategory.Category;

                // Start wizard.
                ExplorerForm.Wizard = new WizardForm();
                // The handler runs when the wizard completes. It reads the edited definition from
                // GenericDeviceCategoryProps and uses CategoryBeforeEdit, set just above, as the
                // old key.
                ExplorerForm.Wizard.WizardCompleted += new WizardForm.WizardCompletedEventHandler(editGenericDeviceCategoryWizard_WizardCompleted);

                // First page.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditGenericDeviceCategoryPage1(genericDeviceCategory.Category.IsClient, genericDeviceCategory));

                // The title follows the edited category's IsClient, as does the first page's
                // constructor argument.
                if (genericDeviceCategory.Category.IsClient)
                {
                    ExplorerForm.Wizard.Text = "Edit Generic Client Device Category";
                }
                else
                {
                    ExplorerForm.Wizard.Text = "Edit Generic Server Device Category";
                }

                // Pages must be added before LoadWizard. ShowDialog then blocks this call until
                // the wizard closes.
                ExplorerForm.Wizard.LoadWizard();
                // The modal call returns after the user finishes or closes the wizard; the edit
                // itself runs later on a background task.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                // Only exceptions raised while preparing or showing the wizard reach here.
                // Failures during the edit are reported by the completion handler.
                ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with editing the generic device category: " + ex.ToString(), true);
                ee.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Deletes generic device category from selection.
        /// </summary>
        /// <param name="_genericDeviceCategory"></param>
        public void DeleteSelection(DeviceCategory _genericDeviceCategory)
        {
            try
            {
                // Deletion is refused while a session is in progress, before the category is even
                // looked up.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete generic device categories while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete generic device categories while session is in progress. " +
                        "Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                // If the generic version of this device category cannot be found, show error.
                if (!rIoTConfig.GRef.AllGenericDeviceCategories.ContainsKey(_genericDeviceCategory))
                {
                    // The category is not a registered generic category, so there is nothing to
                    // delete.
                    ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with deleting the generic device category: could not find the generic definition in the config.", true);
                    ee.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                // The definition is fetched before confirmation so the background task works on
                // this object, not on a fresh lookup.
                var genericDeviceCategory = rIoTConfig.GRef.AllGenericDeviceCategories[_genericDeviceCategory];

                // Ask first.
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete this generic device category?", "Delete Generic Device Category", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Answering No leaves config and tree unchanged.
                    return;
                }

                // The deletion runs on a pool thread and this method returns right away. The
                // surrounding catch covers only the synchronous steps above.
                Task.Run(() =>
                {
                    string errorMessage = null;
                    // Deletion stops if any dependency on the category is found, and the checker's
                    // message is shown with the error.
                    if (DependencyChecker.DeviceCategoryDependencyExists(genericDeviceCategory.Category, out errorMessage))
                    {
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with deleting the generic device category, dependencies exist: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Removes the category, its device dictionary or server properties, and its
                    // tree node; the project is saved only after that succeeds.
                    if (!DeleteGenericDeviceCategory(genericDeviceCategory, out errorMessage))
                    {
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with deleting the generic device category: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Save project.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        // The in-memory deletion has already happened when a save fails; only the
                        // saved project lags behind.
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                    return;
                });
            }
            catch (Exception ex)
            {
                // Reports exceptions from the session check, lookup or prompt, not from the
                // background task.
                ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with deleting the generic device category: " + ex.ToString(), true);
                ee.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Adds device to selection.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        public void AddToSelection(DeviceCategory _deviceCategory)
        {
            try
            {
                // Adding a device is refused while a session is in progress.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to add device while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to add device while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Start wizard.
                ExplorerForm.Wizard = new WizardForm();
                // The completion handler reads DeviceProps.Device, which the wizard pages are
                // expected to fill.
                ExplorerForm.Wizard.WizardCompleted += new WizardForm.WizardCompletedEventHandler(addDeviceWizard_WizardCompleted);
                // Centres the wizard over the explorer form.
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;

                // First page.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditDeviceMainPage(_deviceCategory));


                // Type specific pages.
                if (_deviceCategory == DeviceCategories.ModbusTcp)
                {
                    // ModbusTcp and Opc each add two type pages as pages 2 and 3 after the common
                    // main page.
                    ExplorerForm.Wizard.Text = "Add Modbus TCP Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditModbusTcpDevicePage1());
                    ExplorerForm.Wizard.WizardPages.Add(3, new AddOrEditModbusTcpDevicePage2());
                }
                else if (_deviceCategory == DeviceCategories.Opc)
                {
                    ExplorerForm.Wizard.Text = "Add OPC Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditOpcDevicePage1());
                    ExplorerForm.Wizard.WizardPages.Add(3, new AddOrEditOpcDevicePage2());
                }
                else if (_deviceCategory == DeviceCategories.AttM2x)
                {
                    // When AttM2x is disconnected the user chooses whether to add the device
                    // locally; No returns before the wizard is shown. On Yes, AddDevice later
                    // skips the server upload because it requires a connection.
                    if (!AttM2xInterface.GRef.Connected && MessageBox.Show("No current connection to ATT M2X available. Would you like to add the device locally with it being uploaded to ATT M2X upon connection?", "No ATT M2X Connection", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }

                    // AttM2x needs one type page. The protocol choice it collects ends up in the
                    // "usehttp" attribute shown by CreateLvi.
                    ExplorerForm.Wizard.Text = "Add ATT M2X Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditAttM2xDevicePage1());
                }
                else if (_deviceCategory == DeviceCategories.GePredix)
                {
                    ExplorerForm.Wizard.Text = "Add GE Predix Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditGePredixDevicePage1());
                }
                else if (_deviceCategory == DeviceCategories.WonderwareInSights)
                {
                    ExplorerForm.Wizard.Text = "Add Wonderware InSights Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditWonderwareOnlineInSightDevicePage1());
                }
                else
                {
                    // Categories without their own branch get only the main page and a title built
                    // from Display.
                    ExplorerForm.Wizard.Text = "Add " + _deviceCategory.Display + " Device";
                }
                
                // If this is a generic client device category, use their properties.
                if (rIoTConfig.GRef.AllGenericDeviceCategories.ContainsKey(_deviceCategory) &&
                    !InternalGenericDeviceCategories.InternalGenericDeviceCategoriesList.Any(gdc => gdc.Category == _deviceCategory))
                {
                    // User-defined generic categories get the generic properties page as page 2,
                    // using the same membership test as FilterMenuItems.
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditGenericDevicePage1());
                }
                
                // Clear current prop device.
                DeviceProps.Device = null;

                // DeviceProps.Device was cleared just above. If the wizard closes without storing
                // a device, the completion handler's null check stops it.
                ExplorerForm.Wizard.LoadWizard();
                // Blocks until the wizard closes. The add runs afterwards in
                // addDeviceWizard_WizardCompleted on a background task.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                // Reports exceptions raised while building or showing the wizard.
                ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with adding device: " + ex.ToString(), true);
                ee.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Deletes all device to selection.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        public void DeleteAllFromSelection(DeviceCategory _deviceCategory)
        {
            try
            {
                // Bulk deletion is refused while a session is in progress.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete devices while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete devices while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Ask first.
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all devices?", "Delete All Devices", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // The deletions, the event logging and the save run on a pool thread after the
                // user confirms.
                Task.Run(() =>
                {
                    // Delete all devices.
                    List<String> successMessages;
                    List<String> errorMessages;
                    string errorMessage;
                    // ToList takes a snapshot, so deleting devices does not change the collection
                    // being iterated. DeleteDevices also sorts the list it gets, which needs a
                    // separate copy.
                    if (!DeleteDevices(rIoTConfig.GRef.AllDeviceCategoryDictionaries[_deviceCategory].Values.ToList(), out successMessages, out errorMessages, out errorMessage))
                    {
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with deleting the devices: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Successes are gathered into one batch of information events, so the log gets
                    // a single NewEvents call.
                    List<rIoTEvent> evts = new List<rIoTEvent>();
                    foreach (string successMessage in successMessages)
                    {
                        evts.Add(new rIoTEvent(EventType.Information, successMessage));
                    }

                    // Logged before any error popup, so successes are recorded even when some
                    // deletions fail.
                    ExplorerForm.EventsHelper.NewEvents(evts);

                    // Deleting failed for some devices.
                    if (errorMessages.Count > 0)
                    {
                        // Every failure is logged as its own error event and also joined into one
                        // popup text, one message per line.
                        string eeText = "There was an error with deleting these devices: \r\n";
                        foreach (string eMessage in errorMessages)
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, eMessage));
                            eeText += eMessage + "\r\n";
                        }

                        // One popup lists all per-device failures, instead of one dialog per
                        // device.
                        ExtendedErrorForm ee = new ExtendedErrorForm(eeText, false);
                        ee.ShowDialog(ExplorerForm.GRef);
                    }

                    // Save project.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        // The save is still tried when some devices failed, so the deletions that
                        // did succeed are persisted.
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                    return;
                });
            }
            catch (Exception ex)
            {
                // Reports exceptions from the session check or the prompt, before the task starts.
                ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with deleting a device: " + ex.ToString(), true);
                ee.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Reloads all server configuration for this device category.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        public async Task ConfigureServer(DeviceCategory _deviceCategory)
        {
            // ConfigureServer has no try/catch, so only the guard and the AttM2x call below run
            // here.
            if (SessionHandler.State == SessionState.SessionInProgress)
            {
                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to configure server while session is in progress. Please disconnect from target, then try again."));
                MessageBox.Show(ExplorerForm.GRef, "Unable to configure server while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only AttM2x has a configure step; other categories pass the guard and return without
            // doing anything.
            if (_deviceCategory == DeviceCategories.AttM2x)
            {
                // Awaited so the caller's task finishes only after the configure dialog and any
                // device reload are done.
                await ConfigureAttM2x();
            }
        }

        /// <summary>
        /// Reloads all devices from the server.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        public async Task ReloadServerDevices(DeviceCategory _deviceCategory)
        {
            try
            {
                // Reload is refused while a session is in progress.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to reload server devices while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to reload server devices while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // AttM2x fetches the device list from its server and lets the user choose devices
                // through a wizard.
                if (_deviceCategory == DeviceCategories.AttM2x)
                {
                    await GetAttM2xDevicesAsync();
                }
                else if (_deviceCategory == DeviceCategories.GePredix)
                {
                    // GePredix asks for tags for each configured GePredix device.
                    await GetGePredixDevicesAsync();
                }

                // Save project.
                string errorMessage;
                // The project is saved after either reload, and also for a category that matched
                // neither branch.
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    ee.ShowDialog(ExplorerForm.GRef);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm ee = new ExtendedErrorForm("Error reloading devices: " + ex.ToString(), true);
                ee.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Process generic device category edits here.
        /// </summary>
        private void editGenericDeviceCategoryWizard_WizardCompleted()
        {
            // The edit is applied on a pool thread after the wizard has closed.
            Task.Run(() =>
            {
                try
                {
                    // Without a runtime library path or a generic definition from the wizard there
                    // is nothing to apply. The method returns without clearing the props.
                    if (GenericDeviceCategoryProps.RuntimeLibPath == null)
                    {
                        return;
                    }

                    // Second required prop: the edited generic definition that replaces the old
                    // entry.
                    if (GenericDeviceCategoryProps.GenericDeviceCategory == null)
                    {
                        return;
                    }

                    // Get destination runtime lib paths.
                    string runtimeLibPath = Path.Combine(ProjectConfig.GRef.RuntimeLibsDirectory,
                        Path.GetFileName(GenericDeviceCategoryProps.RuntimeLibPath));

                    // Example: a library chosen from another folder is copied into
                    // RuntimeLibsDirectory under its file name, overwriting any file of that name.
                    // When the chosen path already is that destination the copy is skipped, since
                    // File.Copy onto the same file throws.
                    if (runtimeLibPath != GenericDeviceCategoryProps.RuntimeLibPath)
                    {
                        // Copy library to correct folders.
                        File.Copy(GenericDeviceCategoryProps.RuntimeLibPath, runtimeLibPath, true);
                    }

                    string errorMessage;
                    // A runtime config file is optional; it is copied into
                    // GenericRuntimeConfigsDirectory only when a path was given.
                    if (!string.IsNullOrEmpty(GenericDeviceCategoryProps.RuntimeConfigFilePath))
                    {
                        // The destination keeps only the file name, so config files of the same
                        // name from different folders overwrite each other there.
                        string runtimeConfigPath = Path.Combine(ProjectConfig.GRef.GenericRuntimeConfigsDirectory,
                            Path.GetFileName(GenericDeviceCategoryProps.RuntimeConfigFilePath));

                        // Same skip as for the library: a file already in place is not copied onto
                        // itself.
                        if (GenericDeviceCategoryProps.RuntimeConfigFilePath != runtimeConfigPath)
                        {
                            File.Copy(GenericDeviceCategoryProps.RuntimeConfigFilePath, runtimeConfigPath, true);
                        }
                    }

                    // Copy over aux libs to existing directory
                    if (GenericDeviceCategoryProps.AuxLibPaths != null)
                    {
                        // Each auxiliary library goes through the same copy-unless-already-there
                        // rule into AuxLibsDirectory. A null list copies nothing.
                        foreach (string auxLibPath in GenericDeviceCategoryProps.AuxLibPaths)
                        {
                            // Get destination runtime lib paths.
                            string newAuxLibPath = Path.Combine(ProjectConfig.GRef.AuxLibsDirectory,
                                Path.GetFileName(auxLibPath));

                            // The paths are compared as strings, so only the exact same path text
                            // counts as already in place.
                            if (newAuxLibPath != auxLibPath)
                            {
                                // Copy library to correct folders.
                                File.Copy(auxLibPath, newAuxLibPath, true);
                            }
                        }
                    }

                    // Files are copied before the config is updated, so a failing update leaves
                    // the copied files in the project folders.
                    if (!UpdateExistingGenericDeviceCategory(GenericDeviceCategoryProps.GenericDeviceCategory,
                        GenericDeviceCategoryProps.CategoryBeforeEdit, out errorMessage))
                    {
                        ExtendedErrorForm ge = new ExtendedErrorForm("There was an error with editing the generic device category: " +
                            errorMessage, true);
                        // This dialog is shown without an owner, unlike the save error below.
                        ge.ShowDialog();
                        return;
                    }

                    // Save project.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        // The category edit is already in memory when a save fails.
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with saving the project: "
                            + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Clear all props.
                    GenericDeviceCategoryProps.ClearAllProps();
                    // Props were cleared just above, only on this fully successful path; every
                    // early return and the catch leave them as the wizard set them.
                    return;
                }
                catch (Exception ex)
                {
                    // Exceptions from the copies, the update or the save end here, and the props
                    // stay set.
                    ExtendedErrorForm ge = new ExtendedErrorForm("There was an error with editing the generic device category: " + ex.ToString(), true);
                    ge.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Process device category add here.
        /// </summary>
        private void addDeviceWizard_WizardCompleted()
        {
            // The add runs on a pool thread once the wizard has closed.
            Task.Run(() =>
            {
                try
                {
                    // Exit early.
                    if (DeviceProps.Device == null)
                    {
                        // No device was stored by the wizard, so nothing is added and nothing is
                        // saved.
                        return;
                    }

                    string errorMessage;
                    // Uses AddDevice's defaults: it asks before overwriting a same-named device,
                    // and uploads an AttM2x device when connected.
                    if (!AddDevice(DeviceProps.Device, out errorMessage))
                    {
                        ExtendedErrorForm ae = new ExtendedErrorForm("There was an error with adding the device: " +
                            errorMessage, true);
                        // This dialog has no owner, unlike the other error dialogs in this
                        // handler.
                        ae.ShowDialog();
                        return;
                    }

                    // Save project.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        // The device is already in config and tree when a save fails, and
                        // DeviceProps.Device is left set.
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Clear prop.
                    DeviceProps.Device = null;
                }
                catch (Exception ex)
                {
                    ExtendedErrorForm ee = new ExtendedErrorForm("Error adding the device: " + ex.ToString(), true);
                    ee.ShowDialog(ExplorerForm.GRef);
                }
            });
        }


        /// <summary>
        /// Process choosing server devices here.
        /// </summary>
        private void chooseServerDevicesWizard_WizardCompleted()
        {
            // Applies the devices chosen in the choose-server-devices wizard on a pool thread.
            Task.Run(() =>
            {
                try
                {
                    // Upload all chosen server asset's to the server.
                    string errorMessage;
                    // The chosen devices are stored through the AttM2x interface one by one.
                    foreach (Device serverDevice in ChooseServerDevicesProps.ChosenServerDevices)
                    {
                        // The first failure shows an error and stops the loop. Devices stored
                        // before it stay, and the project is not saved.
                        if (!AttM2xInterface.GRef.AddOrUpdateLocalDevice(serverDevice, out errorMessage))
                        {
                            ExtendedErrorForm ge = new ExtendedErrorForm("There was an error with loading the chosen server devices: " + errorMessage, true);
                            ge.ShowDialog(ExplorerForm.GRef);
                            return;
                        }
                    }

                    // Save project.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                    }
                    // A save failure only shows an error; the finally block still signals the
                    // waiting reload.
                    return;
                }
                catch (Exception ex)
                {
                    // Exceptions end the processing, and the finally block below still runs.
                    ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with loading the chosen server devices: " + ex.ToString(), true);
                    ee.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                finally
                {
                    // Alert awaiting callers that the proccessing of this wizard has completed.
                    if (serverDevicesLoaded != null)
                    {
                        // Runs on every path, including early returns and exceptions, so the await
                        // in GetAttM2xDevicesAsync is released once this handler runs.
                        // TrySetResult does not throw if the source was already completed.
                        serverDevicesLoaded.TrySetResult(true);
                    }
                }
            });
        }

        /// <summary>
        /// Updates the generic device category.
        /// </summary>
        /// <param name="_genericDeviceCategory"></param>
        /// <param name="_categoryBeforeEdit"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool UpdateExistingGenericDeviceCategory(GenericBase _genericDeviceCategory,
            DeviceCategory _categoryBeforeEdit, out string _errorMessage)
        {
            // Cleared first so a successful return hands back null unless the overwrite check
            // filled in a message.
            _errorMessage = null;
            try
            {
                // Check to see if this generic device category can even be overwritten due to dependencies.
                if (_genericDeviceCategory.Category != _categoryBeforeEdit &&
                    !DeviceSubTypeUiDriver.GRef.CanOverwriteGenericDeviceCategory(_genericDeviceCategory, out _errorMessage, true))
                {
                    // The overwrite check runs only when the category identity changed, through
                    // DeviceSubTypeUiDriver with its ask flag set. An unchanged category skips it.
                    return false;
                }

                // Client and server categories live in separate dictionaries, so the update takes
                // one of two parallel branches.
                if (_genericDeviceCategory.Category.IsClient)
                {
                    // Update the dictionary in the config.
                    GenericClient genericClientDeviceCategory = null;
                    // The old key is removed before the new one is written, so a renamed category
                    // does not leave its old entry behind. An unchanged key is removed and written
                    // back.
                    if (rIoTConfig.GRef.GenericClientDeviceCategories.ContainsKey(_categoryBeforeEdit))
                    {
                        // The removed definition is not used further; only the removal matters.
                        rIoTConfig.GRef.GenericClientDeviceCategories.TryRemove(_categoryBeforeEdit, out genericClientDeviceCategory);
                    }

                    // The new definition is stored under its possibly new category key.
                    rIoTConfig.GRef.GenericClientDeviceCategories[_genericDeviceCategory.Category] = (_genericDeviceCategory as GenericClient);
                    // The old category's device dictionary moves to the new key so existing
                    // devices stay listed under the renamed category. With no old dictionary, none
                    // is created.
                    if (rIoTConfig.GRef.ClientDeviceDictionaries.TryRemove(_categoryBeforeEdit, out ConcurrentDictionary<string, Device> clientDevices))
                    {
                        rIoTConfig.GRef.ClientDeviceDictionaries[_genericDeviceCategory.Category] = clientDevices;
                    }
                }
                else
                {
                    // Update the dictionary in the config.
                    GenericServer genericServerDeviceCategory = null;
                    // Server branch: same remove-then-write order as the client branch.
                    if (rIoTConfig.GRef.GenericServerDeviceCategories.ContainsKey(_categoryBeforeEdit))
                    {
                        rIoTConfig.GRef.GenericServerDeviceCategories.TryRemove(_categoryBeforeEdit, out genericServerDeviceCategory);
                    }

                    // Stores the server definition under its new key, mirroring the client branch.
                    rIoTConfig.GRef.GenericServerDeviceCategories[_genericDeviceCategory.Category] = (_genericDeviceCategory as GenericServer);
                    // Server categories keep their devices inside ServerProperties, so that object
                    // moves to the new key in the same way.
                    if (rIoTConfig.GRef.ServerDeviceProperties.TryRemove(_categoryBeforeEdit, out ServerProperties serverProperties))
                    {
                        rIoTConfig.GRef.ServerDeviceProperties[_genericDeviceCategory.Category] = serverProperties;
                    }
                }

                // Update the tree node.
                DeviceSubTypeUiDriver.GRef.UpdateTreeView(_genericDeviceCategory.Category, _categoryBeforeEdit, _genericDeviceCategory.Category.Display);
                // The tree node is updated through DeviceSubTypeUiDriver before returning success.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception becomes the error text with a false return; steps already applied
                // stay applied.
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletes the generic device category.
        /// </summary>
        /// <param name="_genericDeviceCategory"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool DeleteGenericDeviceCategory(GenericBase _genericDeviceCategory, out string _errorMessage)
        {
            // Null on success; every failure path sets a message.
            _errorMessage = null;
            try
            {
                // Check to see if the device category has dependents.
                if (DependencyChecker.DeviceCategoryDependencyExists(_genericDeviceCategory.Category, out _errorMessage))
                {
                    // The checker's message is kept and prefixed with the category's display name.
                    _errorMessage = "Cannot delete the generic device category named " + _genericDeviceCategory.Category.Display + ": " + _errorMessage;
                    return false;
                }

                // Remove the device category from the config.
                if (_genericDeviceCategory.Category.IsClient)
                {
                    // Remove the all generic device category entry.
                    if (!rIoTConfig.GRef.GenericClientDeviceCategories.ContainsKey(_genericDeviceCategory.Category))
                    {
                        // The category must still be registered as a generic client category;
                        // otherwise nothing is removed.
                        _errorMessage = "Could not find the generic device category named " + _genericDeviceCategory.Category.Display;
                        return false;
                    }

                    GenericClient genericClientDeviceCategory;
                    // The definition entry is removed first, then the client device dictionary
                    // below.
                    rIoTConfig.GRef.GenericClientDeviceCategories.TryRemove(_genericDeviceCategory.Category, out genericClientDeviceCategory);
                    
                    // Remove the client device category entry.
                    ConcurrentDictionary<string, Device> clientDevices;
                    // Devices of the category are dropped with it. This is reached only after the
                    // dependency check above found nothing depending on the category.
                    rIoTConfig.GRef.ClientDeviceDictionaries.TryRemove(_genericDeviceCategory.Category, out clientDevices);
                }
                else
                {
                    // Remove the all generic device category entry.
                    if (!rIoTConfig.GRef.GenericServerDeviceCategories.ContainsKey(_genericDeviceCategory.Category))
                    {
                        // Server branch: the category must still be registered as a generic server
                        // category.
                        _errorMessage = "Could not find the generic device category named " + _genericDeviceCategory.Category.Display;
                        return false;
                    }

                    GenericServer genericServerDeviceCategory;
                    // Removes the generic server definition.
                    rIoTConfig.GRef.GenericServerDeviceCategories.TryRemove(_genericDeviceCategory.Category, out genericServerDeviceCategory);

                    // Remove the server device category entry.
                    ServerProperties serverDevice;
                    // Removing the ServerProperties entry drops the category's server devices with
                    // it.
                    rIoTConfig.GRef.ServerDeviceProperties.TryRemove(_genericDeviceCategory.Category, out serverDevice);
                }

                // The tree node is removed last, after both config entries are gone.
                DeviceSubTypeUiDriver.GRef.RemoveFromTreeView(_genericDeviceCategory.Category);
                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Determines if a device can be overwritten.
        /// </summary>
        /// <param name="_errorMessage"></param>
        /// <param name="_askOverwrite"></param>
        /// <param name="_addToServer"></param>
        /// <param name="_deleteOnServerIfExists"></param>
        /// <returns></returns>
        public bool CanOverwriteDevice(Device _device, out string _errorMessage,
            bool _askOverwrite = true, bool _addToServer = true, bool _deleteOnServerIfExists = true)
        {
            // Null when there is no conflict or the overwrite may go ahead.
            _errorMessage = null;

            // If a device definition exists already with the same name,
            // then ask to overwrite, unless add all is being executed.
            if (rIoTConfig.GRef.AllDeviceCategoryDictionaries[_device.Category].ContainsKey(_device.Name))
            {
                // Conflicts are checked by name within the same category only. Two devices of
                // different categories may share a name.
                var oldDevice = rIoTConfig.GRef.AllDeviceCategoryDictionaries[_device.Category][_device.Name];

                // Cannot delete or overwrite, dependenies exist.
                if (DependencyChecker.DeviceDependencyExists(oldDevice, out _errorMessage))
                {
                    // A same-named device with dependencies cannot be overwritten, whatever the
                    // ask flag says.
                    _errorMessage = "Unable to add the device named " + _device.GetNameWithCategory()
                        + " because the existing device using the name used cannot be overwritten: " + _errorMessage;
                    return false;
                }

                // If AddAll was not executed, then ask.
                else if (_askOverwrite && !rIoTUi.UtilityMethods.OverwriteExisting())
                {
                    // With _askOverwrite false the prompt is skipped. AddDevices relies on this
                    // after asking once for the whole batch.
                    _errorMessage = "Existing definition with the same name was not overwritten.";
                    return false;
                }

                // Delete device from server first.
                if (_addToServer && _deleteOnServerIfExists && (oldDevice.Category == DeviceCategories.AttM2x && AttM2xInterface.GRef.Connected
                     && !AttM2xInterface.GRef.DeleteDeviceFromServer(oldDevice, out _errorMessage)))
                {
                    // The old device is deleted from the server only when adding to the server,
                    // deleting on the server is enabled, the old device is AttM2x and there is a
                    // connection. A failed delete aborts with the old device still in config and
                    // tree.
                    return false;
                }


                // Remove the old version from the tree view.
                RemoveFromTreeView(oldDevice);
            }

            // When a same-named device existed, its tree node has been removed here but its config
            // entry stays until AddDevice overwrites it by key. With no conflict this returns true
            // without changing anything.
            return true;
        }

        /// <summary>
        /// Given a device, adds it to the config and the tree view.
        /// </summary>
        /// <param name="_device"></param>
        /// <param name="_errorMessage"></param>
        /// <param name="_askOverwrite"></param>
        /// <param name="_addToServer"></param>
        /// <param name="_deleteOnServerIfExists"></param>
        /// <returns></returns>
        public bool AddDevice(Device _device, out string _errorMessage,
            bool _askOverwrite = true, bool _addToServer = true, bool _deleteOnServerIfExists = true)
        {
            // Null on success, or the message from the overwrite check, server upload or
            // exception.
            _errorMessage = null;
            try
            {
                // If an asset definition exists already with the same name,
                // then ask to overwrite, unless add all is being executed.
                if (!CanOverwriteDevice(_device, out _errorMessage, _askOverwrite, _addToServer, _deleteOnServerIfExists))
                {
                    // Declined overwrite, dependencies or a failed server delete stop the add
                    // before anything is stored.
                    return false;
                }

                // Add to the server second.
                if (_addToServer && (_device.Category == DeviceCategories.AttM2x && AttM2xInterface.GRef.Connected))
                {
                    // Upload happens only for AttM2x with a connection. A disconnected AttM2x
                    // device is stored locally only.
                    Device serverDevice = null;
                    // The server hands back its own Device object; a failed upload returns false
                    // with nothing stored.
                    if (!AttM2xInterface.GRef.AddDeviceToServer(_device, out serverDevice, out _errorMessage))
                    {
                        return false;
                    }

                    // Add the new server device to config.
                    _device = serverDevice;
                }

                // Add the new version in.
                rIoTConfig.GRef.AllDeviceCategoryDictionaries[_device.Category][_device.Name] = _device;
                // The config entry is written before the tree node, replacing any same-named
                // device of this category.
                AddToTreeView(_device);

                // Add all the streams for this device.
                foreach (DeviceStream stream in _device.Streams.Values)
                {
                    // Stream nodes are added after the device node exists, one per configured
                    // stream.
                    DeviceUiDriver.GRef.AddToTreeView(stream);
                }
                // True means config and tree were updated; AddToTreeView's own null return is not
                // checked.
                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Adds all devices to the config and UI.
        /// </summary>
        /// <param name="_deviceList"></param>
        /// <param name="_successMessages"></param>
        /// <param name="_errorMessages"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool AddDevices(List<Device> _deviceList, out List<string> _successMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            // The three outputs are set before the try so callers get non-null lists even when an
            // exception occurs.
            _successMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;
            try
            {
                // Get the number of existing definitions that would be overwritten.
                int existingDefinitions = _deviceList.Where(d => rIoTConfig.GRef.AllDeviceCategoryDictionaries[d.Category].ContainsKey(d.Name)).Count();
                // Declining aborts the whole batch before any device is added.
                if (existingDefinitions > 0 && !rIoTUi.UtilityMethods.OverwriteAllExisting(existingDefinitions))
                {
                    _errorMessage = "Existing definitions with the same names were not overwritten.";
                    return false;
                }

                // Add each device.
                foreach (Device device in _deviceList)
                {
                    // Each device is added without its own prompt, since the batch question was
                    // already answered. A device that fails is recorded, and the loop continues.
                    if (!AddDevice(device, out _errorMessage, false)) // Don't ask.
                    {
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successMessages.Add("Succesfully added the device named " + device.GetNameWithCategory() + ".");
                    }
                }
                // True means the batch ran through; individual failures are in _errorMessages.
                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletes all devices from the config and UI.
        /// </summary>
        /// <param name="_deviceList"></param>
        /// <param name="_successfulDeleteMessages"></param>
        /// <param name="_errorMessages"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool DeleteDevices(List<Device> _deviceList, out List<string> _successfulDeleteMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            // The outputs are set before the try so callers always get lists to read.
            _successfulDeleteMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;
            try
            {
                // Sorts the caller's list in place by the name-with-category text, so success and
                // error messages come out in that order.
                _deviceList.Sort((x, y) => string.Compare(x.GetNameWithCategory(), y.GetNameWithCategory()));
                foreach (Device device in _deviceList)
                {
                    // Each deletion goes through DeviceUiDriver. A failure is recorded, and the
                    // loop moves on to the next device.
                    if (!DeviceUiDriver.GRef.DeleteDevice(device, out _errorMessage))
                    {
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successfulDeleteMessages.Add("Succesfully deleted the device named " + device.GetNameWithCategory() + ".");
                    }
                }
                // True means every device was tried; failures are in _errorMessages.
                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        #region Server Specific Methods

        /// <summary>
        /// Initializes server device categories to show levels of connection.
        /// </summary>
        private void ServerCategoriesInitialize()
        {
            // Removing before adding leaves one subscription even if this runs more than once.
            // Removing a handler that was never attached does nothing.
            AttM2xInterface.GRef.OnConnectionChanged -= attM2xInterface_OnConnectionChanged;
            AttM2xInterface.GRef.OnConnectionChanged += attM2xInterface_OnConnectionChanged;
        }

        /// <summary>
        /// Handles the on connection changed event on the AT&T M2X interface, then updates the tree view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="connected"></param>
        private void attM2xInterface_OnConnectionChanged(object sender, bool connected)
        {
            // The node is found by the AttM2x category tag; without that node the event is
            // ignored.
            var categoryNode = treeViewHelper.GetTreeNodeByTag(DeviceCategories.AttM2x);
            if (categoryNode == null)
            {
                return;
            }

            // The label text is chosen by the connected flag, replacing the Display text the
            // constructor gave the node.
            categoryNode.Text = (categoryNode.Text = connected ? "ATT M2X: API key set" : "ATT M2X: No API key set");
            // Green when connected, red when not, matching the two label texts.
            categoryNode.ForeColor = connected ? System.Drawing.Color.Green : System.Drawing.Color.Red;
        }

        /// <summary>
        /// Called when Configure is pressed on the top menu, and a server is selected.
        /// </summary>
        private async Task ConfigureAttM2x()
        {
            // Only reload server devices if the configure was clicked.
            var successForm = new Forms.ConfigureAttM2xServerForm() { StartPosition = FormStartPosition.CenterParent };
            // The device reload runs only when the configure dialog closes with OK; Cancel leaves
            // the device list as it is.
            if (successForm.ShowDialog(ExplorerForm.GRef) == DialogResult.OK)
            {
                await GetAttM2xDevicesAsync();
            }
        }

        /// <summary>
        /// Gets all devices from AT&T M2X.
        /// </summary>
        private async Task GetAttM2xDevicesAsync()
        {
            // Get all devices from M2X server.
            string errorMessage = null;

            // The lambda is async, so Task.Run's returned task finishes only when the lambda
            // finishes, including the wait on serverDevicesLoaded below.
            await Task.Run(async () => 
            {
                try
                {
                    // Logged before the call to the server, so the log shows the attempt even if
                    // it fails.
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Attempting to read the defined devices off of the ATT M2X server."));

                    // Call on API to get all devices.
                    object[] devices;
                    // On failure the error is shown and nothing in config changes.
                    if (!AttM2xInterface.GRef.GetDevices(out devices, out errorMessage))
                    {
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with getting the ATT M2X server devices: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Parse all devices, get details, and add them to a list.
                    ATTM2X.Classes.DeviceDetails[] deviceDetails = devices as ATTM2X.Classes.DeviceDetails[];
                    // Keyed by device name. Add throws on a duplicate name, and the catch below
                    // reports it as an error.
                    Dictionary<string, Device> allServerDevices = new Dictionary<string, Device>();

                    // Upload any local M2x devices.
                    var localM2xDevices = rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].Devices.Values.
                        Where(sd => !deviceDetails.Any(dd => sd.Name == dd.name)).ToList();
                    // Local devices are configured AttM2x devices with no server entry of the same
                    // name. Example: local {A, B} and server {B, C} gives [A].
                    if (localM2xDevices.Count > 0)
                    {
                        // Ask.
                        DialogResult answer = DialogResult.No;
                        // This code runs on a pool thread, so the question box is marshalled to
                        // the explorer form's thread and its answer is captured in the local
                        // variable.
                        rIoTUi.UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, delegate ()
                        {
                            answer = MessageBox.Show("Locally defined ATT M2X devices detected which are not defined on the connected ATT M2X server, would you like to upload these devices?", "Upload Local ATT M2X Devices?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        });

                        // Yes.
                        if (answer == DialogResult.Yes)
                        {
                            // Uploads the local devices and returns the server versions of those
                            // that succeeded; they are offered in the wizard with the server's own
                            // devices.
                            List<Device> localDevices = AddLocalM2xDevicesToServer(localM2xDevices);
                            foreach (Device device in localDevices)
                            {
                                allServerDevices.Add(device.Name, device);
                            }
                        }
                    }

                    // Add each chosen device.
                    foreach (ATTM2X.Classes.DeviceDetails device in deviceDetails)
                    {
                        // Create the config version of device.
                        ConcurrentDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
                        // Each server device is built with the category's API key, its server id,
                        // and HTTP selected by default.
                        attributes.TryAdd("apikey", rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].ApiKey);
                        attributes.TryAdd("deviceid", device.id);
                        attributes.TryAdd("usehttp", true);

                        // Uses the server's name and description, and the AttM2x category, for the
                        // offered device.
                        allServerDevices.Add(device.name, new Device(device.name, device.description, attributes, DeviceCategories.AttM2x));
                    }

                    // Open dialog to choose modules.
                    if (allServerDevices.Count > 0)
                    {
                        // A fresh completion source is created just before the wizard so its
                        // handler completes this reload's instance.
                        serverDevicesLoaded = new TaskCompletionSource<bool>();

                        // The dialog result is captured inside the UI-thread delegate and read
                        // back here.
                        DialogResult wizardDialogResult = DialogResult.None;
                        rIoTUi.UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, delegate ()
                        {
                            ExplorerForm.Wizard = new WizardForm();
                            ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                            // The handler stores the chosen devices, saves, and then completes
                            // serverDevicesLoaded.
                            ExplorerForm.Wizard.WizardCompleted += new WizardForm.WizardCompletedEventHandler(chooseServerDevicesWizard_WizardCompleted);
                            ExplorerForm.Wizard.Text = "Choose Server Devices";

                            // First page.
                            ExplorerForm.Wizard.WizardPages.Add(1, new ChooseServerDevicesPage1(allServerDevices));
                            ExplorerForm.Wizard.LoadWizard();
                            // Shown on the explorer form's thread through InvokeIfRequired; the
                            // call returns when the wizard closes.
                            wizardDialogResult = ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
                        });

                        // Now wait.
                        if (wizardDialogResult == DialogResult.OK)
                        {
                            // Waits only when the wizard returned OK; for any other result the
                            // method returns without waiting.
                            await serverDevicesLoaded.Task;
                        }
                    }
                    else
                    {
                        // With no local uploads and no server devices, the user only gets an
                        // information event.
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "No defined devices found on the ATT M2X server."));
                    }
                }
                catch (Exception ex)
                {
                    // Failures from the server call, the uploads or the wizard are shown here
                    // instead of being passed to the caller.
                    ExtendedErrorForm ee = new ExtendedErrorForm("Error getting the ATT M2X server devices: " + ex.ToString(), true);
                    ee.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Uploads any locally defined M2X devices and streams and returns back the new server version.
        /// </summary>
        /// <param name="_localM2xDevices"></param>
        private List<Device> AddLocalM2xDevicesToServer(List<Device> _localM2xDevices)
        {
            // Collects the server versions of the devices that were added without error.
            List<Device> localDevices = new List<Device>();

            string addDeviceError;
            // Each device is added without a prompt, with upload on and deleting on the server
            // off. The same-named local entry is replaced by the server version.
            foreach (Device localDevice in _localM2xDevices)
            {
                // Add device to server.
                if (!AddDevice(localDevice, out addDeviceError, false, true, false))
                {
                    ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with adding local ATT M2X device named " + localDevice.Name + " to the server: " + addDeviceError, true);
                    ee.ShowDialog(ExplorerForm.GRef);
                }
                else
                {
                    Device serverDevice = null;
                    // The device is read back from config, because AddDevice stores the server's
                    // object and not localDevice.
                    if (!rIoTConfig.GRef.GetDevice(localDevice.Category, localDevice.Name, out serverDevice))
                    {
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with retrieving the newly added ATT M2X server device named " + localDevice.Name + ": device was not found locally", true);
                        ee.ShowDialog(ExplorerForm.GRef);
                    }
                    else
                    {
                        // Add all the streams for this device.
                        foreach (DeviceStream stream in localDevice.Streams.Values)
                        {
                            // Streams come from the local device but are added to the server copy
                            // now in the config, so they take it as their parent. Each stream
                            // failure is reported on its own, and the device is still returned.
                            stream.ParentDevice = serverDevice;
                            // The stream's parent is set to the server copy before it is added; a
                            // failed stream is reported, and the loop goes on to the next one.
                            if (!DeviceUiDriver.GRef.AddStreamToDevice(stream, out addDeviceError, false, true))
                            {
                                ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with adding local stream named " + stream.Name + " to the new ATT M2X server device named " + serverDevice.Name + ": " + addDeviceError, true);
                                ee.ShowDialog(ExplorerForm.GRef);
                            }
                        }

                        // The device is returned even when some of its streams failed.
                        localDevices.Add(serverDevice);
                    }
                }
            }

            // Devices that failed to upload or could not be read back are left out, so this list
            // can be shorter than the input.
            return localDevices;
        }

        /// <summary>
        /// Gets all devices from GE Predix.
        /// </summary>
        private Task GetGePredixDevicesAsync()
        {
            // Runs the per-device tag requests on a pool thread.
            return Task.Run(() => 
            {
                // Only devices whose category is exactly GePredix are taken from the GePredix
                // server properties.
                List<Device> serverDevices = rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.GePredix].Devices.Values.
                    Where(sd => sd.Category == DeviceCategories.GePredix).ToList();
                foreach (Device serverDevice in serverDevices)
                {
                    // Get streams from GE Predix server.
                    object[] streams;
                    string errorMessage;
                    // A failure shows an error for that device, and the loop continues with the
                    // next one.
                    if (!GePredixInterface.GRef.GetTags(serverDevice, out streams, out errorMessage))
                    {
                        ExtendedErrorForm ee = new ExtendedErrorForm("There was an error with getting GE Predix device streams: " + errorMessage, true);
                        ee.ShowDialog(ExplorerForm.GRef);
                    }
                }
            });
        }

        #endregion

        #region Copy Paste Methods

        /// <summary>
        /// Gets a copy of the selected list view items and places on the clipboard.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool CopyLviToClipboard(DeviceCategory _deviceCategory, out string _errorMessage)
        {
            _errorMessage = "Could not copy the list view items because no copying of device categories is not supported currently.";
            return false;
        }

        /// <summary>
        /// Parses the text copied to the clipboard for new asset definitions, and adds them if successful.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool PasteAndCreate(DeviceCategory _deviceCategory, string _inputText, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // The prefix is the category's Display text; dispatch compares it with each
                // built-in category's Display.
                string columnPrefix = GetColumnPrefix(_deviceCategory);
                bool result = false;

                // Modbus TCP
                if (columnPrefix == DeviceCategories.ModbusTcp.Display)
                {
                    // Each parser validates the header row, builds devices and adds them,
                    // returning false with a message on the first bad row.
                    result = ParseModbusTcpDevices(columnPrefix, _inputText, out _errorMessage);
                }

                // OPC
                else if (columnPrefix == DeviceCategories.Opc.Display)
                {
                    result = ParseOpcDevices(columnPrefix, _inputText, out _errorMessage);
                }

                // Scripting
                else if (columnPrefix == DeviceCategories.Scripting.Display)
                {
                    result = ParseScriptingDevices(columnPrefix, _inputText, out _errorMessage);
                }

                // Simulation
                else if (columnPrefix == DeviceCategories.Simulation.Display)
                {
                    result = ParseSimulationDevices(columnPrefix, _inputText, out _errorMessage);
                }
                
                // ATT M2X
                else if (columnPrefix == DeviceCategories.AttM2x.Display)
                {
                    result = ParseAttM2xDevices(columnPrefix, _inputText, out _errorMessage);
                }

                // GE Predix
                else if (columnPrefix == DeviceCategories.GePredix.Display)
                {
                    result = ParseGePredixDevices(columnPrefix, _inputText, out _errorMessage);
                }

                // Wonderare InSights
                else if (columnPrefix == DeviceCategories.WonderwareInSights.Display)
                {
                    result = ParseWonderwareInSightsDevices(columnPrefix, _inputText, out _errorMessage);
                }

                // Everything else is not supported.
                else
                {
                    // Categories with no parser, such as generic ones, return here without
                    // refreshing the UI.
                    _errorMessage = "Pasting to this type of asset is not supported.";
                    return false;
                }

                // Complete.
                refreshUi(null);
                // The UI is refreshed for every handled category, even when the parser returned
                // false.
                return result;

            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Given a device category, returns the string to prefix each column title with.
        /// </summary>
        /// <param name="_deviceCategory"></param>
        /// <returns></returns>
        public string GetColumnPrefix(DeviceCategory _deviceCategory)
        {
            // Header cells are expected as prefix, "::", then the column title. Example: "Name"
            // under a category whose Display is X must read "X::Name".
            return _deviceCategory.Display;
        }

        /// <summary>
        /// Parses Modbus TCP devices from the clipboard and adds the device to the config and UI if able.
        /// </summary>
        /// <param name="_columnPrefix"></param>
        /// <param name="_clipboardData"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool ParseModbusTcpDevices(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // Reads the pasted text as tab-separated fields, one clipboard line per row.
                Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(new string[] { "\t" });

                string[] fields;
                // The first successfully read row is treated as the header.
                bool readHeader = true;
                int rowsRead = 0;

                List<Device> deviceList = new List<Device>();
                // Both the header check and the minimum field count come from GetColumnHeaders, so
                // changing a category's UiColumnHeaders changes the paste format it accepts.
                List<String> columnTitles = GetColumnHeaders(DeviceCategories.ModbusTcp);
                while (!parser.EndOfData)
                {
                    // Counts the header row too, so the first data row is reported as row 2 in
                    // error messages.
                    rowsRead++;
                    try
                    {
                        fields = parser.ReadFields();
                        // A row with fewer fields than there are column titles rejects the whole
                        // paste, and no device from earlier rows is added. Extra trailing fields
                        // are allowed and ignored.
                        if (fields.Length < columnTitles.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowsRead + " for the device category. Expected: " + columnTitles.Count + ", received: " + fields.Length;
                            return false;
                        }

                        // Ignore the first row.
                        if (readHeader)
                        {
                            // Check column headers to verify that the user is pasting the correct information.
                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Stop checking at the point where the two sets of fields are not equal.
                                if (i >= columnTitles.Count)
                                {
                                    // Header fields beyond the known titles are not checked.
                                    break;
                                }

                                // Each header cell must match exactly, with the same case and no
                                // extra spaces.
                                string expectedColumnTitle = _columnPrefix + "::" + columnTitles[i];
                                if (fields[i] != expectedColumnTitle)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedColumnTitle + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            // Once the header passes, every later row is parsed as a device.
                            readHeader = false;
                            continue;
                        }

                        // Columns must appear in the expected order.
                        string name = fields[0];
                        // Any invalid data row returns false at once; devices from earlier valid
                        // rows are dropped too.
                        if (string.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Device name cannot be blank.";
                            return false;
                        }

                        string description = fields[1];
                        ushort modbusTcpDeviceId;
                        // ushort.TryParse rejects negative values and values above 65535, and the
                        // extra test caps the id at 9999. Example: "12000" parses but is rejected.
                        if (!ushort.TryParse(fields[2], out modbusTcpDeviceId) || modbusTcpDeviceId > 9999)
                        {
                            _errorMessage = "MODBUS TCP device's device ID must be a positive integer between 0 and 9999.";
                            return false;
                        }

                        ushort unitId;
                        if (!ushort.TryParse(fields[3], out unitId) || unitId > 9999)
                        {
                            _errorMessage = "MODBUS TCP device's unit ID must be a positive integer between 0 and 9999.";
                            return false;
                        }

                        ushort numCoils;
                        // Each count must be 0 to 1000, and that number of streams is created for
                        // it below.
                        if (!ushort.TryParse(fields[4], out numCoils) || numCoils > 1000)
                        {
                            _errorMessage = "Number of coils must be between 0 and 1000.";
                            return false;
                        }

                        ushort numDiscreteInputs;
                        if (!ushort.TryParse(fields[5], out numDiscreteInputs) || numDiscreteInputs > 1000)
                        {
                            _errorMessage = "Number of discrete inputs must be between 0 and 1000.";
                            return false;
                        }

                        ushort numHoldingRegisters;
                        if (!ushort.TryParse(fields[6], out numHoldingRegisters) || numHoldingRegisters > 1000)
                        {
                            _errorMessage = "Number of holding registers must be between 0 and 1000.";
                            return false;
                        }

                        ushort numInputRegisters;
                        if (!ushort.TryParse(fields[7], out numInputRegisters) || numInputRegisters > 1000)
                        {
                            _errorMessage = "Number of input registers must be between 0 and 1000.";
                            return false;
                        }

                        IPAddress ipAddress;
                        // Any text IPAddress.TryParse accepts, IPv4 or IPv6, is allowed.
                        if (!(IPAddress.TryParse(fields[8], out ipAddress)))
                        {
                            _errorMessage = "IP address must be valid.";
                            return false;
                        }

                        ushort ipPort;
                        // Any ushort is accepted as the port, 0 included.
                        if (!ushort.TryParse(fields[9], out ipPort))
                        {
                            _errorMessage = "IP port must be a valid port number.";
                            return false;
                        }

                        ushort pollingRate;
                        // Must be 100 to 50000. Example: "99" and "50001" fail the range, and
                        // "70000" already fails ushort.TryParse.
                        if (!ushort.TryParse(fields[10], out pollingRate) || pollingRate < 100 || pollingRate > 50000)
                        {
                            _errorMessage = "Polling rate must be between 100 and 50000 (ms).";
                            return false;
                        }

                        ushort timeoutRate;
                        if (!ushort.TryParse(fields[11], out timeoutRate) || timeoutRate < 100 || timeoutRate > 50000)
                        {
                            _errorMessage = "Timeout rate must be between 100 and 50000 (ms).";
                            return false;
                        }

                        ushort maxPacketRetries;
                        // Packet retries must be 1 to 10.
                        if (!ushort.TryParse(fields[12], out maxPacketRetries) || maxPacketRetries < 1 || maxPacketRetries > 10)
                        {
                            _errorMessage = "Timeout rate must be between 1 and 10.";
                            return false;
                        }

                        // Create defaults.
                        ConcurrentDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
                        // Numeric attributes are stored as ushort values under the same keys
                        // CreateLvi reads back.
                        attributes["modbusTcpDeviceId"] = modbusTcpDeviceId;
                        attributes["unitId"] = unitId;
                        attributes["numCoils"] = numCoils;
                        attributes["numDiscreteInputs"] = numDiscreteInputs;
                        attributes["numHoldingRegisters"] = numHoldingRegisters;
                        attributes["numInputRegisters"] = numInputRegisters;
                        // The address is stored in IPAddress's own text form, not the pasted text.
                        attributes["ipAddress"] = ipAddress.ToString();
                        attributes["ipPort"] = ipPort;
                        attributes["pollingRate"] = pollingRate;
                        attributes["timeoutRate"] = timeoutRate;
                        attributes["maxPacketRetries"] = maxPacketRetries;

                        // Create device.
                        Device newDevice = new Device(name, description, attributes, DeviceCategories.ModbusTcp);
                        // A system "__commStatus" stream is added before the numbered data
                        // streams.
                        newDevice.Streams["__commStatus"] = new DeviceStream("__commStatus", newDevice, StreamType.System);

                        // Add coils.
                        for (int i = 0; i < numCoils; i++)
                        {
                            // Stream names are zero-padded to five digits. Example: i = 7 gives
                            // "Coil00007", and 1000 coils run from Coil00000 to Coil00999.
                            string innerName = "Coil" + i.ToString("00000");
                            newDevice.Streams[innerName] = new DeviceStream(innerName, newDevice, StreamType.Numeric, string.Empty, null);
                        }

                        // Add discrete inputs.
                        for (int i = 0; i < numDiscreteInputs; i++)
                        {
                            string innerName = "DiscreteInput" + i.ToString("00000");
                            // Discrete input streams use the same zero-padded naming.
                            newDevice.Streams[innerName] = new DeviceStream(innerName, newDevice, StreamType.Numeric, string.Empty, null);
                        }

                        // Add holding registers.
                        for (int i = 0; i < numHoldingRegisters; i++)
                        {
                            string innerName = "HoldingRegister" + i.ToString("00000");
                            // Holding register streams follow the same pattern.
                            newDevice.Streams[innerName] = new DeviceStream(innerName, newDevice, StreamType.Numeric, string.Empty, null);
                        }

                        // Add input registers.
                        for (int i = 0; i < numInputRegisters; i++)
                        {
                            string innerName = "InputRegister" + i.ToString("00000");
                            // Input register streams are the last group; all four groups are
                            // numeric streams with empty units.
                            newDevice.Streams[innerName] = new DeviceStream(innerName, newDevice, StreamType.Numeric, string.Empty, null);
                        }

                        deviceList.Add(newDevice);
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException ex)
                    {
                        // A malformed line is skipped and parsing goes on. If it was the header
                        // line, readHeader is still true and the next line is checked as the
                        // header.
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // Add all devices.
                if (!AddPastedDeviceList(deviceList, out _errorMessage))
                {
                    // False here means the user declined to overwrite existing devices or
                    // AddDevices threw; per-device failures were already shown.
                    return false;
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
        /// Parses OPC devices from the clipboard and adds the device to the config and UI if able.
        /// </summary>
        /// <param name="_columnPrefix"></param>
        /// <param name="_clipboardData"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool ParseOpcDevices(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // Same tab-separated reading as the ModbusTcp parser; only the row content
                // differs.
                Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(new string[] { "\t" });

                string[] fields;
                bool readHeader = true;
                int rowsRead = 0;

                List<Device> deviceList = new List<Device>();
                // Opc columns come from its UiColumnHeaders, with the server name as the third
                // field.
                List<String> columnTitles = GetColumnHeaders(DeviceCategories.Opc);
                while (!parser.EndOfData)
                {
                    rowsRead++;
                    try
                    {
                        fields = parser.ReadFields();
                        if (fields.Length < columnTitles.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowsRead + " for the device category. Expected: " + columnTitles.Count + ", received: " + fields.Length;
                            return false;
                        }

                        // Ignore the first row.
                        if (readHeader)
                        {
                            // Check column headers to verify that the user is pasting the correct information.
                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Stop checking at the point where the two sets of fields are not equal.
                                if (i >= columnTitles.Count)
                                {
                                    break;
                                }

                                string expectedColumnTitle = _columnPrefix + "::" + columnTitles[i];
                                if (fields[i] != expectedColumnTitle)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedColumnTitle + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            readHeader = false;
                            continue;
                        }

                        // Columns must appear in the expected order.
                        string name = fields[0];
                        if (string.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Device name cannot be blank.";
                            return false;
                        }

                        string description = fields[1];

                        // The Opc server name must not be empty; it is stored as-is under
                        // "opcServerName".
                        string opcServerName = fields[2];
                        if (string.IsNullOrEmpty(opcServerName))
                        {
                            _errorMessage = "OPC server name cannot be blank.";
                            return false;
                        }

                        // Create defaults.
                        ConcurrentDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
                        attributes["opcServerName"] = opcServerName;

                        // Create device.
                        Device newDevice = new Device(name, description, attributes, DeviceCategories.Opc);
                        // Opc devices get the "__commStatus" system stream, as ModbusTcp devices
                        // do.
                        newDevice.Streams["__commStatus"] = new DeviceStream("__commStatus", newDevice, StreamType.System);

                        deviceList.Add(newDevice);
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException ex)
                    {
                        // Malformed rows are skipped, as in the other parsers.
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // Add all devices.
                if (!AddPastedDeviceList(deviceList, out _errorMessage))
                {
                    return false;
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
        /// Parses scripting devices from the clipboard and adds the device to the config and UI if able.
        /// </summary>
        /// <param name="_columnPrefix"></param>
        /// <param name="_clipboardData"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool ParseScriptingDevices(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(new string[] { "\t" });

                string[] fields;
                bool readHeader = true;
                int rowsRead = 0;

                List<Device> deviceList = new List<Device>();
                // Scripting uses the fallback Name/Description headers when its UiColumnHeaders is
                // null.
                List<String> columnTitles = GetColumnHeaders(DeviceCategories.Scripting);
                while (!parser.EndOfData)
                {
                    rowsRead++;
                    try
                    {
                        fields = parser.ReadFields();
                        if (fields.Length < columnTitles.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowsRead + " for the device category. Expected: " + columnTitles.Count + ", received: " + fields.Length;
                            return false;
                        }

                        // Ignore the first row.
                        if (readHeader)
                        {
                            // Check column headers to verify that the user is pasting the correct information.
                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Stop checking at the point where the two sets of fields are not equal.
                                if (i >= columnTitles.Count)
                                {
                                    break;
                                }

                                string expectedColumnTitle = _columnPrefix + "::" + columnTitles[i];
                                if (fields[i] != expectedColumnTitle)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedColumnTitle + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            readHeader = false;
                            continue;
                        }

                        // Columns must appear in the expected order.
                        string name = fields[0];
                        if (string.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Device name cannot be blank.";
                            return false;
                        }

                        // Only name and description are read; any further fields are ignored.
                        string description = fields[1];

                        // Scripting has no attributes.
                        ConcurrentDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();

                        // Create device.
                        Device newDevice = new Device(name, description, attributes, DeviceCategories.Scripting);
                        // Scripting devices get no attributes and no streams here.
                        deviceList.Add(newDevice);
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // Add all devices.
                if (!AddPastedDeviceList(deviceList, out _errorMessage))
                {
                    return false;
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
        /// Parses simulation devices from the clipboard and adds the device to the config and UI if able.
        /// </summary>
        /// <param name="_columnPrefix"></param>
        /// <param name="_clipboardData"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool ParseSimulationDevices(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(new string[] { "\t" });

                string[] fields;
                bool readHeader = true;
                int rowsRead = 0;

                List<Device> deviceList = new List<Device>();
                // Simulation uses the same fallback headers as Scripting when it has none of its
                // own.
                List<String> columnTitles = GetColumnHeaders(DeviceCategories.Simulation);
                while (!parser.EndOfData)
                {
                    rowsRead++;
                    try
                    {
                        fields = parser.ReadFields();
                        if (fields.Length < columnTitles.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowsRead + " for the device category. Expected: " + columnTitles.Count + ", received: " + fields.Length;
                            return false;
                        }

                        // Ignore the first row.
                        if (readHeader)
                        {
                            // Check column headers to verify that the user is pasting the correct information.
                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Stop checking at the point where the two sets of fields are not equal.
                                if (i >= columnTitles.Count)
                                {
                                    break;
                                }

                                string expectedColumnTitle = _columnPrefix + "::" + columnTitles[i];
                                if (fields[i] != expectedColumnTitle)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedColumnTitle + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            readHeader = false;
                            continue;
                        }

                        // Columns must appear in the expected order.
                        string name = fields[0];
                        if (string.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Device name cannot be blank.";
                            return false;
                        }

                        string description = fields[1];

                        // Simulation has no attributes.
                        ConcurrentDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();

                        // Create device.
                        Device newDevice = new Device(name, description, attributes, DeviceCategories.Simulation);
                        // Simulation devices get no attributes and no streams here.
                        deviceList.Add(newDevice);
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // Add all devices.
                if (!AddPastedDeviceList(deviceList, out _errorMessage))
                {
                    return false;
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
        /// Parses AT&T M2X devices from the clipboard and adds the device to the config and UI if able.
        /// </summary>
        /// <param name="_columnPrefix"></param>
        /// <param name="_clipboardData"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool ParseAttM2xDevices(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(new string[] { "\t" });

                string[] fields;
                bool readHeader = true;
                int rowsRead = 0;

                List<Device> deviceList = new List<Device>();
                // AttM2x headers expect the protocol column third, matching CreateLvi's output.
                List<String> columnTitles = GetColumnHeaders(DeviceCategories.AttM2x);
                while (!parser.EndOfData)
                {
                    rowsRead++;
                    try
                    {
                        fields = parser.ReadFields();
                        if (fields.Length < columnTitles.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowsRead + " for the device category. Expected: " + columnTitles.Count + ", received: " + fields.Length;
                            return false;
                        }

                        // Ignore the first row.
                        if (readHeader)
                        {
                            // Check column headers to verify that the user is pasting the correct information.
                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Stop checking at the point where the two sets of fields are not equal.
                                if (i >= columnTitles.Count)
                                {
                                    break;
                                }

                                string expectedColumnTitle = _columnPrefix + "::" + columnTitles[i];
                                if (fields[i] != expectedColumnTitle)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedColumnTitle + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            readHeader = false;
                            continue;
                        }

                        // Columns must appear in the expected order.
                        string name = fields[0];
                        if (string.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Device name cannot be blank.";
                            return false;
                        }

                        string description = fields[1];

                        // Parse http value.
                        string attM2xUseHttp = fields[2];
                        // The default is replaced by one of the two exact matches below.
                        bool useHttp = true;
                        // The match is case-sensitive: "http" or "Mqtt" is rejected.
                        if (attM2xUseHttp == "HTTP")
                        {
                            useHttp = true;
                        }
                        else if (attM2xUseHttp == "MQTT")
                        {
                            useHttp = false;
                        }
                        else
                        {
                            // Any other protocol text rejects the whole paste.
                            _errorMessage = "Please enter either HTTP or MQTT for the protocol.";
                            return false;
                        }

                        // Create defaults.
                        ConcurrentDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
                        // Only the protocol flag is set. AddDevice uploads the device when AttM2x
                        // is connected.
                        attributes["usehttp"] = useHttp;

                        // Create device.
                        Device newDevice = new Device(name, description, attributes, DeviceCategories.AttM2x);
                        // Pasted AttM2x devices get no streams here.
                        deviceList.Add(newDevice);
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // Add all devices.
                if (!AddPastedDeviceList(deviceList, out _errorMessage))
                {
                    return false;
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
        /// Parses GE Predix devices from the clipboard and adds the device to the config and UI if able.
        /// </summary>
        /// <param name="_columnPrefix"></param>
        /// <param name="_clipboardData"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool ParseGePredixDevices(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(new string[] { "\t" });

                string[] fields;
                bool readHeader = true;
                int rowsRead = 0;

                List<Device> deviceList = new List<Device>();
                // GePredix rows need the five connection fields after name and description.
                List<String> columnTitles = GetColumnHeaders(DeviceCategories.GePredix);
                while (!parser.EndOfData)
                {
                    rowsRead++;
                    try
                    {
                        fields = parser.ReadFields();
                        if (fields.Length < columnTitles.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowsRead + " for the device category. Expected: " + columnTitles.Count + ", received: " + fields.Length;
                            return false;
                        }

                        // Ignore the first row.
                        if (readHeader)
                        {
                            // Check column headers to verify that the user is pasting the correct information.
                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Stop checking at the point where the two sets of fields are not equal.
                                if (i >= columnTitles.Count)
                                {
                                    break;
                                }

                                string expectedColumnTitle = _columnPrefix + "::" + columnTitles[i];
                                if (fields[i] != expectedColumnTitle)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedColumnTitle + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            readHeader = false;
                            continue;
                        }

                        // Columns must appear in the expected order.
                        string name = fields[0];
                        if (string.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Device name cannot be blank.";
                            return false;
                        }

                        string description = fields[1];
                        string uaaUri = fields[2];
                        if (string.IsNullOrEmpty(uaaUri))
                        {
                            _errorMessage = "UAA URI cannot be blank.";
                            return false;
                        }
                        if (!Uri.IsWellFormedUriString(uaaUri, UriKind.Absolute))
                        {
                            _errorMessage = "UAA URI must be a well formed URI.";
                            return false;
                        }

                        // Client id and client secret must be non-empty, and are stored as plain
                        // strings.
                        string clientId = fields[3];
                        if (string.IsNullOrEmpty(clientId))
                        {
                            _errorMessage = "Client ID cannot be blank.";
                            return false;
                        }

                        string clientSecret = fields[4];
                        if (string.IsNullOrEmpty(clientSecret))
                        {
                            _errorMessage = "Client secret cannot be blank.";
                            return false;
                        }

                        string timeSeriesIngestUri = fields[5];
                        if (string.IsNullOrEmpty(timeSeriesIngestUri))
                        {
                            _errorMessage = "Time series ingest URI cannot be blank.";
                            return false;
                        }

                        // The zone id only has to be non-empty.
                        string timeSeriesIngestZoneId = fields[6];
                        if (string.IsNullOrEmpty(timeSeriesIngestZoneId))
                        {
                            _errorMessage = "Time series ingest zone ID cannot be blank.";
                            return false;
                        }

                        // Create defaults.
                        ConcurrentDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
                        // Stored under the keys CreateLvi reads for the GePredix columns.
                        attributes["uaaUri"] = uaaUri;
                        attributes["clientId"] = clientId;
                        attributes["clientSecret"] = clientSecret;
                        attributes["timeSeriesIngestUri"] = timeSeriesIngestUri;
                        attributes["timeSeriesIngestZoneId"] = timeSeriesIngestZoneId;

                        // Create device.
                        Device newDevice = new Device(name, description, attributes, DeviceCategories.GePredix);
                        deviceList.Add(newDevice);
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // Add all devices.
                if (!AddPastedDeviceList(deviceList, out _errorMessage))
                {
                    return false;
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
        /// Parses Wonderware InSights devices from the clipboard and adds the device to the config and UI if able.
        /// </summary>
        /// <param name="_columnPrefix"></param>
        /// <param name="_clipboardData"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        public bool ParseWonderwareInSightsDevices(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                parser.SetDelimiters(new string[] { "\t" });

                string[] fields;
                bool readHeader = true;
                int rowsRead = 0;

                List<Device> deviceList = new List<Device>();
                // WonderwareInSights rows carry endpoint and apiKey after name and description.
                List<String> columnTitles = GetColumnHeaders(DeviceCategories.WonderwareInSights);
                while (!parser.EndOfData)
                {
                    rowsRead++;
                    try
                    {
                        fields = parser.ReadFields();
                        if (fields.Length < columnTitles.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowsRead + " for the device category. Expected: " + columnTitles.Count + ", received: " + fields.Length;
                            return false;
                        }

                        // Ignore the first row.
                        if (readHeader)
                        {
                            // Check column headers to verify that the user is pasting the correct information.
                            for (int i = 0; i < fields.Length; i++)
                            {
                                // Stop checking at the point where the two sets of fields are not equal.
                                if (i >= columnTitles.Count)
                                {
                                    break;
                                }

                                string expectedColumnTitle = _columnPrefix + "::" + columnTitles[i];
                                if (fields[i] != expectedColumnTitle)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedColumnTitle + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            readHeader = false;
                            continue;
                        }

                        // Columns must appear in the expected order.
                        string name = fields[0];
                        if (string.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Device name cannot be blank.";
                            return false;
                        }

                        string description = fields[1];
                        string endpoint = fields[2];
                        if (string.IsNullOrEmpty(endpoint))
                        {
                            _errorMessage = "Endpoint cannot be blank.";
                            return false;
                        }
                        // The endpoint must be an absolute, well-formed URI.
                        if (!Uri.IsWellFormedUriString(endpoint, UriKind.Absolute))
                        {
                            _errorMessage = "Endpoint must be a well formed URI.";
                            return false;
                        }

                        // The API key only has to be non-empty.
                        string apiKey = fields[3];
                        if (string.IsNullOrEmpty(apiKey))
                        {
                            _errorMessage = "API key cannot be blank.";
                            return false;
                        }

                        // Create defaults.
                        ConcurrentDictionary<string, object> attributes = new ConcurrentDictionary<string, object>();
                        // Stored under the keys CreateLvi reads for the WonderwareInSights
                        // columns.
                        attributes["endpoint"] = endpoint;
                        attributes["apiKey"] = apiKey;
                        
                        // Create device.
                        Device newDevice = new Device(name, description, attributes, DeviceCategories.WonderwareInSights);
                        deviceList.Add(newDevice);
                    }
                    catch (Microsoft.VisualBasic.FileIO.MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // Add all devices.
                if (!AddPastedDeviceList(deviceList, out _errorMessage))
                {
                    return false;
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
        /// Adds the devices in the list to the config and UI if able, then creates an event for display.
        /// </summary>
        /// <param name="_deviceList"></param>
        /// <param name="_errorMessage"></param>
        /// <returns></returns>
        private bool AddPastedDeviceList(List<Device> _deviceList, out string _errorMessage)
        {
            // Null unless AddDevices aborts.
            _errorMessage = null;

            // Add all devices.
            List<string> successMessages = new List<string>();
            List<string> errorMessages = new List<string>();
            // Returns false only when AddDevices aborted: the overwrite was declined or an
            // exception was thrown.
            if (!AddDevices(_deviceList, out successMessages, out errorMessages, out _errorMessage))
            {
                return false;
            }

            // Report any success into the log.
            List<rIoTEvent> evts = new List<rIoTEvent>();
            foreach (string successMessage in successMessages)
            {
                evts.Add(new rIoTEvent(EventType.Information, successMessage));
            }

            // Successes are logged as one batch of information events.
            ExplorerForm.EventsHelper.NewEvents(evts);

            // Report any errors as a popup.
            if (errorMessages.Count > 0)
            {
                // Each failure is logged as an error event and also listed, one per line, in a
                // single popup.
                string eeText = "There was an error with adding these devices: \r\n";
                foreach (string eMessage in errorMessages)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, eMessage));
                    eeText += eMessage + "\r\n";
                }

                // One popup covers every device that failed.
                ExtendedErrorForm ee = new ExtendedErrorForm(eeText, false);
                ee.ShowDialog(ExplorerForm.GRef);
            }

            // True even when some devices failed, since those failures have already been logged
            // and shown.
            return true;
        }

        #endregion
    }
}
