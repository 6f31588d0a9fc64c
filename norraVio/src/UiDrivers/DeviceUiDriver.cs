/*
 * Fills the explorer's list and tree views with a device's streams and carries out device and
 * stream actions for the selected device. On selection the cached streams are listed at once;
 * during a live session a background loop then polls the target and updates changed rows until the
 * next selection cancels it. Edit, add, clone and delete open a wizard or confirm box, are refused
 * while a session runs, then change rIoTConfig.GRef or the device on a background task and save
 * the project. Wizard results come back through DeviceProps, StreamProps and CloneAssetProps. Copy
 * and paste move streams as tab-separated text with prefix::column headers.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.VisualBasic.FileIO;

using rIoTCommon;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.Generic;
using rIoTShared.Simulation;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using norraVio.ServerInterfaces;
using norraVio.WizardTemplates.AddOrEditDevice;
using norraVio.WizardTemplates.AddOrEditStream;
using norraVio.WizardTemplates.CloneAsset;

#endregion

namespace norraVio.UiDrivers
{
    public class DeviceUiDriver : UiDriver,
                                  ISelectionDriver<Device, DeviceStream>,
                                  ITreeViewDriver<DeviceStream>,
                                  IEditAndDeleteDriver<Device>,
                                  IAddAndDeleteAllDriver<Device>,
                                  ICopyPasteDriver<Device>,
                                  ICloneDriver<Device>
    {
        #region Constants

        /// <summary>
        /// Node-type name used for stream tree nodes and as the first part of each stream row's
        /// Name in CreateLvi, so both views mark stream entries the same way.
        /// </summary>
        private const String streamUiNodeName = "devicestream";

        #endregion

        #region Attributes

        /// <summary>
        /// Device whose streams the list view shows; set on each selection and cleared when its
        /// refresh loop ends.
        /// </summary>
        private Device lastDeviceSelected;

        /// <summary>
        /// Header texts shared by GetColumnHeaders and ParseDeviceStreams; the parser finds its
        /// columns by checking each prefixed header cell for these words, so renaming one changes
        /// which pasted column is read.
        /// </summary>
        private const String NameColumn = "Name";
        private const String TypeColumn = "Type";
        private const String UnitColumn = "Unit";

        /// <summary>
        /// Created anew by each Clone call and completed by cloneDeviceWizard_WizardCompleted,
        /// which is how the awaiting Clone call learns whether the cloned devices were added and
        /// saved.
        /// </summary>
        private TaskCompletionSource<Boolean> cloneWizardCompleted;

        #endregion
        
        #region Public Static Accessors

        /// <summary>
        /// Set as the last step of the constructor, after every registration and stream node is in
        /// place.
        /// </summary>
        public static DeviceUiDriver GRef { get; internal set; }

        #endregion
        
        #region Constructor

        /// <summary>
        /// Registers this instance with TypeToDriverHelper for each role it plays, then builds
        /// stream nodes for every existing device; device nodes must already be in the tree,
        /// because AddToTreeView hangs each stream under its device's node.
        /// </summary>
        public DeviceUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper, RefreshUi _refreshUi) :
            base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            // Register additional types that can be found within the tree view
            TypeToDriverHelper.AddSelectionUiDriver(typeof (Device), this);
            // DeviceStream is registered only as a tree-view type; every other role here is keyed
            // on Device.
            TypeToDriverHelper.AddTreeViewDriver(typeof (DeviceStream), this);
            TypeToDriverHelper.AddEditAndDeleteDriver(typeof (Device), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof (Device), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof (Device), this);
            TypeToDriverHelper.AddCloneUiDriver(typeof (Device), this);

            // Client and server devices are walked in two passes; a stream whose device node
            // cannot be found gets no node, since AddToTreeView returns null instead of throwing.
            foreach (Device clientDevice in rIoTConfig.GRef.ClientDeviceList)
            {
                foreach (DeviceStream stream in clientDevice.Streams.Values)
                {
                    this.AddToTreeView(stream);
                }
            }

            foreach (Device serverDevice in rIoTConfig.GRef.ServerDeviceList)
            {
                foreach (DeviceStream stream in serverDevice.Streams.Values)
                {
                    this.AddToTreeView(stream);
                }
            }

            GRef = this;
        }

        #endregion

        #region Public Method Implementations

        /// <summary>
        /// Builds the context menu for a device: Edit, Add, Delete and DeleteAll always, Clone only
        /// for categories that are not client-side, all handed to menuItemHelper with the "stream"
        /// and "device" names.
        /// </summary>
        public void FilterMenuItems(Device _device, Boolean _isLeft)
        {
            this.menuItemHelper.DisableAndHideAllMenuItems();

            List<MenuOption> menuOptions = new List<MenuOption> { MenuOption.Edit, MenuOption.Add, MenuOption.Delete, MenuOption.DeleteAll };
            if (!_device.Category.IsClient)
            {
                menuOptions.Add(MenuOption.Clone);
            }

            List<MenuOption> menuOptionsIfEmpty = new List<MenuOption>();
            // DeleteAll goes into the second list only when the device has no streams, e.g. a
            // freshly added device whose Streams.Count is 0; what that list does is left to the
            // helper.
            if (_device.Streams.Count == 0)
            {
                menuOptionsIfEmpty.Add(MenuOption.DeleteAll);
            }

            this.menuItemHelper.FilterMenuItems("stream", "device", menuOptions, menuOptionsIfEmpty, _isLeft);
        }

        /// <summary>
        /// Shows the device's cached streams at once, then, only while a session is in progress,
        /// starts a background loop that polls the target and refreshes the rows until a later
        /// selection cancels it.
        /// </summary>
        public void Selected(Device _device)
        {
            this.lastDeviceSelected = _device;

            // Rows are built from the device's own Streams first, so the list fills before any
            // fetch from the target.
            List<ListViewItem> streamListViewItems = new List<ListViewItem>();
            foreach (DeviceStream stream in _device.Streams.Values)
            {
                streamListViewItems.Add(this.CreateLvi(stream));
            }

            // Headers are set before items so each row's sub-items line up with the layout chosen
            // for this category.
            this.listViewHelper.SetColumnHeaders(GetColumnHeaders(_device));
            this.listViewHelper.SetItems(streamListViewItems);

            // Outside a session the cached rows are final and no loop starts; the method returns
            // before touching RefreshDeviceCancellationTokenSource, so an earlier loop is
            // cancelled only by a later selection made during a session.
            if (SessionHandler.State != SessionState.SessionInProgress)
            {
                return;
            }

            // The previous loop's source is cancelled before a new one replaces it in the shared
            // static field, so at most the newest loop keeps updating the list once the older one
            // sees its token.
            if (ExplorerForm.RefreshDeviceCancellationTokenSource != null)
            {
                ExplorerForm.RefreshDeviceCancellationTokenSource.Cancel();
            }

            // The token is copied into a local so the task watches its own source even after a
            // later selection swaps the static field.
            ExplorerForm.RefreshDeviceCancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancelToken = ExplorerForm.RefreshDeviceCancellationTokenSource.Token;

            // The lock is held only while the task is queued; the loop body runs on a pool thread
            // after the lock is released.
            lock (ExplorerForm.GRef.RefreshListViewLockObj)
            {
                // reference streams to compare values against
                ConcurrentDictionary<String, DeviceStream> referenceDeviceStreams = _device.Streams;

                // Passing cancelToken to Task.Run means a token cancelled before the task starts
                // keeps the delegate from running at all, so neither the flag nor the finally
                // block is reached in that case.
                Task.Run(() =>
                {
                    try
                    {
                        ExplorerForm.GRef.IsRefreshLoopInProgress = true;
                        // The first pass hands every row to SetItems; later passes hand
                        // UpdateItems only the rows whose value changed.
                        Boolean initialLoad = true;
                        // loop
                        DeviceStream[] streams = null;
                        while (!cancelToken.IsCancellationRequested)
                        {
                            // get selected item's attributes/properties
                            streamListViewItems = new List<ListViewItem>();

                            // Fetches the device's streams from the target on each pass; a null
                            // result ends the loop, and the finally block then clears the progress
                            // flag and the selection.
                            streams = GetAssetFromTarget.GetDeviceStreams(_device);

                            if (streams == null)
                            {
                                break;
                            }

                            // check for Cancel
                            if (cancelToken.IsCancellationRequested)
                            {
                                // A cancel that arrives during the fetch exits before that result
                                // reaches the list; the finally block still runs.
                                return;
                            }
                            
                            foreach (DeviceStream stream in streams)
                            {
                                // A row is rebuilt when its value differs from the reference copy;
                                // e.g. if the reference holds 10 and the target reports 12, the
                                // row is sent and the reference becomes 12, so a next pass still
                                // at 12 sends nothing. The lookup by name expects every fetched
                                // stream to exist in the device's own Streams.
                                if (initialLoad
                                    || stream.LastStreamData.Value !=
                                    referenceDeviceStreams[stream.Name].LastStreamData.Value)
                                {
                                    streamListViewItems.Add(this.CreateLvi(stream));
                                    // Writing the new data onto the device's own stream keeps the
                                    // next comparison against the newest value, and it is what the
                                    // cached rows show the next time this device is selected.
                                    referenceDeviceStreams[stream.Name].LastStreamData = stream.LastStreamData;
                                }
                            }

                            if (initialLoad)
                            {
                                this.listViewHelper.SetItems(streamListViewItems);
                                initialLoad = false;
                            }
                            else
                            {
                                this.listViewHelper.UpdateItems(streamListViewItems);
                            }

                            this.UpdateListViewItemColors(_device);

                            // Pacing comes from RefreshListViewRateMs; a cancelled loop notices
                            // only when the current sleep ends and the while condition is checked
                            // again.
                            Thread.Sleep(ExplorerForm.GRef.RefreshListViewRateMs);
                        }
                    }
                    finally
                    {
                        // Runs on every exit, including exceptions, a null fetch and cancellation,
                        // so the form's progress flag does not stay set.
                        ExplorerForm.GRef.IsRefreshLoopInProgress = false;
                        this.lastDeviceSelected = null;
                    }
                }, cancelToken);
            }
        }

        /// <summary>
        /// Picks one of three column layouts: Simulation devices get 8 columns with their
        /// simulation settings, client categories 6, and all others 7 with a separate Server Value
        /// column. The order must match the sub-items CreateLvi adds and, for simulation, the fixed
        /// field positions ParseSimulationDeviceStreams reads.
        /// </summary>
        public List<String> GetColumnHeaders(Device _device)
        {
            // Simulation is tested first, so its layout wins even if its category also reports
            // IsClient.
            if (_device.Category == DeviceCategories.Simulation)
            {
                return new List<String> { NameColumn, "Timestamp", "Local Value", TypeColumn, "Sim Type", "Min Value", "Max Value", "Interval (ms)" };
            }

            if (_device.Category.IsClient)
            {
                return new List<String> { NameColumn, "Timestamp", "Local Value", "Quality", TypeColumn, UnitColumn };
            }

            return new List<String>
            {
                NameColumn,
                "Timestamp",
                "Local Value",
                "Server Value",
                "Quality",
                TypeColumn,
                UnitColumn
            };
        }

        /// <summary>
        /// Builds one list row for a stream from LastStreamData and the stream's type and unit;
        /// outside a session every value cell reads "Not connected".
        /// </summary>
        public ListViewItem CreateLvi(DeviceStream _stream)
        {
            ListViewItem lvi = new ListViewItem(_stream.Name);

            // A stream with no data yet gets a placeholder stamped now with value 0 and Error
            // quality; this writes back to the stream, so later calls see that placeholder instead
            // of null.
            if (_stream.LastStreamData == null)
            {
                _stream.LastStreamData = new StreamData(DateTime.Now, 0, Quality.Error, false);
            }

            // Timestamps show month, day and year, then a 24-hour time down to milliseconds.
            lvi.SubItems.Add(_stream.LastStreamData.Timestamp.ToString("MM/dd/yyyy HH:mm:ss.fff"));
            // Non-client devices get an extra value cell ahead of the common one, filling both the
            // Local Value and Server Value columns; both cells come from the same LastStreamData.
            if (!_stream.ParentDevice.Category.IsClient)
            {
                if (SessionHandler.State != SessionState.SessionInProgress)
                {
                    lvi.SubItems.Add("Not connected");
                }
                else
                {
                    // A forced value gets an "F" suffix, e.g. a forced 42 shows as "42F" while an
                    // unforced 42 shows as "42".
                    lvi.SubItems.Add(_stream.LastStreamData.Forced ? _stream.LastStreamData.Value + "F" : _stream.LastStreamData.Value.ToString());
                }
            }
            if (SessionHandler.State != SessionState.SessionInProgress)
            {
                lvi.SubItems.Add("Not connected");
            }
            else
            {
                lvi.SubItems.Add(_stream.LastStreamData.Forced ? _stream.LastStreamData.Value + "F" : _stream.LastStreamData.Value.ToString());
            }

            if (_stream.ParentDevice.Category == DeviceCategories.Simulation)
            {
                lvi.SubItems.Add(_stream.TypeString);
                // SpecialAttributes must hold SimStreamAttributes for simulation streams; any
                // other object makes this cast throw.
                SimStreamAttributes simAttributes = (SimStreamAttributes)_stream.SpecialAttributes;
                lvi.SubItems.Add(simAttributes.SimTypeString);
                lvi.SubItems.Add(simAttributes.MinValue.ToString());
                lvi.SubItems.Add(simAttributes.MaxValue.ToString());
                lvi.SubItems.Add(simAttributes.IntervalMs.ToString());
            }
            else
            {
                // Quality is shown by its enum member name, and only during a session.
                lvi.SubItems.Add(SessionHandler.State != SessionState.SessionInProgress
                ? "Not connected"
                : Enum.GetName(typeof(Quality), _stream.LastStreamData.Quality));
                lvi.SubItems.Add(_stream.TypeString);
                // An empty or null unit is shown as "Not found"; ParseDeviceStreams turns that
                // text back into an empty unit when the row is pasted.
                lvi.SubItems.Add(String.IsNullOrEmpty(_stream.Unit) ? "Not found" : _stream.Unit);
            }
            
            // Item names join the node type and stream name with "*&%", e.g. stream "Pump1"
            // becomes "devicestream*&%Pump1"; the Tag keeps the stream object for later actions on
            // the row.
            String lviName = String.Format("{0}*&%{1}", streamUiNodeName, _stream.Name);
            lvi.Name = lviName;

            lvi.Tag = _stream;
            return lvi;
        }

        private void UpdateListViewItemColors(Device _device)
        {
            if (SessionHandler.State == SessionState.SessionInProgress)
            {
                _device.Streams.ContainsKey("__commStatus");
            }
        }

        /// <summary>
        /// Adds a child node for the stream under its device's node, reusing the device node's
        /// image index. Any exception in the lookup or the add, a missing device node included,
        /// makes it return null instead of throwing.
        /// </summary>
        public TreeNode AddToTreeView(DeviceStream _stream)
        {
            try
            {
                TreeNode parentNode = this.treeViewHelper.GetTreeNodeByTag(_stream.ParentDevice);

                TreeNode result = this.treeViewHelper.AddTreeNode(parentNode, streamUiNodeName,
                                                                  _stream.Name, _stream,
                                                                  parentNode.ImageIndex);

                // The refresh gets the new node, while removals in RemoveFromTreeView pass null.
                refreshUi(result);

                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Retags and renames a stream's node: it searches by the old stream object first and falls
        /// back to the new one, returning null when neither has a node.
        /// </summary>
        public TreeNode UpdateTreeView(DeviceStream _stream, DeviceStream _oldStream, String _newText)
        {
            TreeNode node = treeViewHelper.GetTreeNodeByTag(_oldStream);
            if (node == null)
            {
                node = treeViewHelper.GetTreeNodeByTag(_stream);
                if (node == null)
                {
                    return null;
                }
            }

            // The Tag is replaced before the text so later lookups by the new stream object find
            // this node.
            this.treeViewHelper.SetTreeNodeTag(node, _stream);
            this.treeViewHelper.SetTreeNodeText(node, _newText);
            refreshUi(node);
            return node;
        }

        /// <summary>
        /// Deletes the node tagged with the stream and refreshes the UI; any exception is reported
        /// as false.
        /// </summary>
        public Boolean RemoveFromTreeView(DeviceStream _stream)
        {
            try
            {
                treeViewHelper.DeleteTreeNodeByTag(_stream);
                refreshUi(null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the edit wizard for a device; the change itself is applied later by
        /// editDeviceWizard_WizardCompleted, which reads the edited device from DeviceProps.
        /// </summary>
        public void EditSelection(Device _device)
        {
            try
            {
                // Editing is refused during a session, with both a warning event and a message
                // box.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to edit device while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit device while session is in progress. Please disconnect from target, then try again.", "Session In Progress",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ExplorerForm.Wizard = new WizardForm();
                // The completion handler is attached before pages are added and the dialog opens,
                // so finishing the wizard runs it.
                ExplorerForm.Wizard.WizardCompleted += editDeviceWizard_WizardCompleted;
                // Page 1 is the common device page; the category branches below add category pages
                // from key 2 on, and a category with no branch gets only a title unless it is a
                // configured generic category.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditDeviceMainPage(_device.Category, _device));

                if (_device.Category == DeviceCategories.ModbusTcp)
                {
                    ExplorerForm.Wizard.Text = "Edit MODBUS TCP Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditModbusTcpDevicePage1(_device));
                    ExplorerForm.Wizard.WizardPages.Add(3, new AddOrEditModbusTcpDevicePage2(_device));
                }
                else if (_device.Category == DeviceCategories.Opc)
                {
                    ExplorerForm.Wizard.Text = "Edit OPC Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditOpcDevicePage1(_device));
                    ExplorerForm.Wizard.WizardPages.Add(3, new AddOrEditOpcDevicePage2(_device));
                }
                else if (_device.Category == DeviceCategories.AttM2x)
                {
                    // With no ATT M2X connection the user may still edit locally; answering No
                    // returns before the wizard is shown.
                    if (!AttM2xInterface.GRef.Connected)
                    {
                        DialogResult result = MessageBox.Show("No current connection to ATT M2X available. Would you like to edit the device locally with it being uploaded to ATT M2X upon connection?",
                            "No ATT M2X Connection", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }

                    ExplorerForm.Wizard.Text = "Edit ATT M2X Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditAttM2xDevicePage1(_device));
                }
                else if (_device.Category == DeviceCategories.GePredix)
                {
                    ExplorerForm.Wizard.Text = "Edit GE Predix Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditGePredixDevicePage1(_device));
                }
                else if (_device.Category == DeviceCategories.WonderwareInSights)
                {
                    ExplorerForm.Wizard.Text = "Edit Wonderware InSights Device";
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditWonderwareOnlineInSightDevicePage1(_device));
                }
                else
                {
                    ExplorerForm.Wizard.Text = "Edit " + _device.Category.Display + " Device";
                }

                // Generic categories found in the configuration but not in the internal list get
                // the generic page as page 2; internal generic categories do not.
                if (rIoTConfig.GRef.AllGenericDeviceCategories.ContainsKey(_device.Category)
                    && !InternalGenericDeviceCategories.InternalGenericDeviceCategoriesList.Any(gdc => gdc.Category == _device.Category))
                {
                    ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditGenericDevicePage1(_device));
                }

                // LoadWizard runs after all pages are registered; ShowDialog blocks until the
                // wizard closes.
                ExplorerForm.Wizard.LoadWizard();
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                // The error text carries the whole exception, stack trace included, since ex is
                // concatenated through its ToString.
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with editing the device: " + ex, true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Confirms and deletes a device along with its streams; the dependency check, removal and
        /// project save run on a background task after the dialog closes.
        /// </summary>
        public void DeleteSelection(Device _device)
        {
            try
            {
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(
                        EventType.Warning, "Unable to delete device while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete device while session is in progress. Please disconnect from target, then try again.", "Session In Progress",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete this device (you will lose all the streams belonging to this device as well)?", "Delete Device", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // The outer catch covers only the steps before the task starts; failures inside
                // the task are shown from within it, and each failing step stops the rest.
                Task.Run(() =>
                {
                    String errorMessage;
                    // Dependencies are checked here and again inside DeleteDevice; this first
                    // check gives the message its own wording.
                    if (DependencyChecker.DeviceDependencyExists(_device, out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with deleting device, dependencies exist: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    if (!DeleteDevice(_device, out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with deleting the device: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // The project is saved only after a successful delete, so a failed delete
                    // leaves the saved project unchanged.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                });
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting the device: " + ex, true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Opens the add-stream wizard for a device; the stream itself is added later by
        /// addStreamWizard_WizardCompleted from StreamProps.Stream.
        /// </summary>
        public void AddToSelection(Device _device)
        {
            try
            {
                // MODBUS TCP stream lists come from the device definition's input counts, so
                // single streams cannot be added here.
                if (_device.Category == DeviceCategories.ModbusTcp)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to add individual streams to MODBUS TCP devices. Please edit the device definition's defined number of each input type instead."), false);
                    
                    MessageBox.Show(ExplorerForm.GRef, "Unable to add individual streams to MODBUS TCP devices. Please edit the device definition's defined number of each input type instead.", "Unable To Add Stream",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to add stream while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to add stream while session is in progress. Please disconnect from target, then try again.", "Session In Progress",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                // The parent device goes into StreamProps before any page is created.
                StreamProps.ParentDevice = _device;
                // Simulation devices use the simulation stream page; every other category uses the
                // general page with the category passed in.
                if (_device.Category == DeviceCategories.Simulation)
                {
                    ExplorerForm.Wizard.WizardCompleted += addStreamWizard_WizardCompleted;
                    ExplorerForm.Wizard.Text = "Add Simulation Stream";
                    ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditSimulationStreamPage1(null));
                }
                else
                {
                    // Answering No returns before the wizard is shown; Yes continues, and
                    // AddStreamToDevice then skips the server call while disconnected.
                    if (_device.Category == DeviceCategories.AttM2x
                        && !AttM2xInterface.GRef.Connected)
                    {
                        DialogResult result = MessageBox.Show("No current connection to ATT M2X available. Would you like to add the stream locally with it being uploaded to ATT M2X upon connection?",
                            "No ATT M2X Connection", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }

                    ExplorerForm.Wizard.WizardCompleted += addStreamWizard_WizardCompleted;
                    ExplorerForm.Wizard.Text = "Add Stream";
                    ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditStreamPage1(_device.Category, null));
                }

                ExplorerForm.Wizard.LoadWizard();
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding the stream: " + ex, true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Deletes every ordinary stream of a device after confirmation, keeping System and Packet
        /// streams, then logs per-stream results and saves the project on a background task.
        /// </summary>
        public void DeleteAllFromSelection(Device _device)
        {
            try
            {
                if (_device.Category == DeviceCategories.ModbusTcp)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete all streams from MODBUS TCP devices. Please edit the device definition's defined number of each input type instead."), false);
                    
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete all streams from MODBUS TCP devices. Please edit the device definition's defined number of each input type instead.", "Unable To Delete All Streams",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete streams while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete streams while session is in progress. Please disconnect from target, then try again.", "Session In Progress",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all the streams for this device?", "Delete All Streams", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                Task.Run(() =>
                {
                    String errorMessage;

                    // System and Packet streams are left out, so a device holding only those ends
                    // up unchanged apart from the saved project.
                    List<DeviceStream> streamsToDelete = _device.Streams.Values.Where(stream => stream.Type != StreamType.System
                                                                                                && stream.Type != StreamType.Packet).ToList();
                    List<String> successMessages = new List<String>(), errorMessages = new List<String>();

                    // A false return means the batch itself failed; single stream failures come
                    // back in errorMessages instead and do not stop the others.
                    if (!DeleteStreamsFromDevice(streamsToDelete, out successMessages, out errorMessages, out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with deleting the streams: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    List<rIoTEvent> successEvents = new List<rIoTEvent>();
                    foreach (String message in successMessages)
                    {
                        successEvents.Add(new rIoTEvent(EventType.Information, message));
                    }
                    ExplorerForm.EventsHelper.NewEvents(successEvents, false);

                    // Each failure becomes an error event, and all of them are also shown together
                    // in one error form.
                    if (errorMessages.Count > 0)
                    {
                        String eventItems = "There was an error with deleting these streams: \r\n";
                        foreach (String message in errorMessages)
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, message), false);
                            eventItems += message + "\r\n";
                        }
                        
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm(eventItems, false);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                    }

                    // The project is saved even when some streams failed, keeping the deletions
                    // that did succeed.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                });
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting a stream: " + ex, true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Opens the clone wizard and, when it closes with OK, waits for the background completion
        /// handler; it yields true only when every cloned device was added and the project saved.
        /// </summary>
        public async Task<Boolean> Clone(Device _originalDevice)
        {
            try
            {
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to clone device while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to clone device while session is in progress. Please disconnect from target, then try again.", "Session In Progress",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // A new WizardForm replaces ExplorerForm.Wizard on each call, so handlers attached
                // to earlier wizards stay on their own forms.
                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                ExplorerForm.Wizard.WizardCompleted += cloneDeviceWizard_WizardCompleted;
                ExplorerForm.Wizard.Text = "Clone Device";
                ExplorerForm.Wizard.WizardPages.Add(1, new CloneDevicePage1(_originalDevice));

                ExplorerForm.Wizard.LoadWizard();
                // Created before the wizard shows, because its completion handler may set it before
                // ShowDialog returns. It completes with true when cloneDeviceWizard_WizardCompleted has
                // added every cloned device and saved the project, and with false when it stops before.
                this.cloneWizardCompleted = new TaskCompletionSource<Boolean>();
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
                // Closing the wizard without OK returns false at once, without waiting on the
                // completion source.
                if (ExplorerForm.Wizard.DialogResult == DialogResult.OK)
                {
                    return await this.cloneWizardCompleted.Task;
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with cloning the device: " + ex, true);
                eef.ShowDialog(ExplorerForm.GRef);
            }

            return false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the edited device held in DeviceProps on a background task and saves the
        /// project; a null device means nothing is applied.
        /// </summary>
        private void editDeviceWizard_WizardCompleted()
        {
            Task.Run(() =>
            {
                try
                {
                    if (DeviceProps.Device == null)
                    {
                        return;
                    }

                    String errorMessage;

                    // NameBeforeEdit lets UpdateExistingDevice move the entry when the name
                    // changed.
                    if (!this.UpdateExistingDevice(DeviceProps.Device, DeviceProps.NameBeforeEdit, out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with editing the device: " + errorMessage, true);
                        extendedErrorForm.ShowDialog();
                        return;
                    }

                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // DeviceProps is cleared only after a successful save; on any earlier failure
                    // it keeps the edited device.
                    DeviceProps.NameBeforeEdit = null;
                    DeviceProps.Device = null;
                }
                catch (Exception ex)
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with editing the device: " + ex, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Adds each device produced by the clone wizard and saves the project, then reports the
        /// outcome through cloneWizardCompleted.
        /// </summary>
        private void cloneDeviceWizard_WizardCompleted()
        {
            Task.Run(() =>
            {
                try
                {
                    // A null list means the wizard produced nothing to add; returning here also
                    // ends Clone's wait with false through the finally block.
                    if (CloneAssetProps.ClonedDevices == null)
                    {
                        return;
                    }

                    String errorMessage;
                    // Devices are added in list order; the first failure stops the loop, and
                    // devices added before it stay in the configuration without a save.
                    foreach (Device clonedDevice in CloneAssetProps.ClonedDevices)
                    {
                        if (!DeviceCategoryUiDriver.GRef.AddDevice(clonedDevice, out errorMessage, true, true, true))
                        {
                            ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("Error adding the cloned device: " + errorMessage, true);
                            extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                            return;
                        }
                    }

                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    CloneAssetProps.ClonedDevices = null;
                    // The true result is set before the finally block runs, and a
                    // TaskCompletionSource keeps only its first result, so the later
                    // TrySetResult(false) then has no effect.
                    this.cloneWizardCompleted.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with cloning the device: " + ex, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
                finally
                {
                    // Any way out before the save ends the wait in Clone with false.
                    this.cloneWizardCompleted.TrySetResult(false);
                }
            });
        }

        /// <summary>
        /// Adds the stream the wizard left in StreamProps.Stream and saves the project; the default
        /// overwrite prompt is on, so a name clash asks the user from this background task.
        /// </summary>
        private void addStreamWizard_WizardCompleted()
        {
            Task.Run(() =>
            {
                try
                {
                    String errorMessage = null;

                    if (!AddStreamToDevice(StreamProps.Stream, out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with adding the stream: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding the stream: " + ex, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Applies an edited device to the configuration: it checks a rename target, updates ATT
        /// M2X first, then moves the entry in the category dictionary and retags its tree node. Any
        /// exception becomes a false return carrying the exception text.
        /// </summary>
        public Boolean UpdateExistingDevice(Device _device, String _nameBeforeEdit, out String _errorMessage)
        {
            _errorMessage = null;

            try
            {
                // The overwrite check runs only on a rename; e.g. renaming "A" to "B" runs
                // CanOverwriteDevice for the device now named "B", while keeping "A" skips it.
                if (_nameBeforeEdit != _device.Name)
                {
                    if (!DeviceCategoryUiDriver.GRef.CanOverwriteDevice(_device, out _errorMessage, true, true, true))
                    {
                        return false;
                    }
                }

                // The server update comes before any local change, so a server failure returns
                // false with the configuration untouched.
                if (_device.Category == DeviceCategories.AttM2x)
                {
                    if (!AttM2xInterface.GRef.UpdateExistingDeviceOnServer(_device, out _errorMessage))
                    {
                        return false;
                    }
                }

                Device _oldDevice = null;
                // The old entry is removed under the name it had before the edit; with an
                // unchanged name the same key is removed and then written back.
                if (rIoTConfig.GRef.AllDeviceCategoryDictionaries[_device.Category].ContainsKey(_nameBeforeEdit))
                {
                    rIoTConfig.GRef.AllDeviceCategoryDictionaries[_device.Category].TryRemove(_nameBeforeEdit, out _oldDevice);
                }

                // The indexer adds or replaces, so the device ends up under its current name
                // either way.
                rIoTConfig.GRef.AllDeviceCategoryDictionaries[_device.Category][_device.Name] = _device;

                // The old device object, when found, lets the category driver find the node still
                // tagged with it.
                DeviceCategoryUiDriver.GRef.UpdateTreeView(_device, _oldDevice, _device.Name);

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Removes a device from its category dictionary and from the tree after confirming nothing
        /// depends on it and that it is present; ATT M2X devices are also deleted from the server
        /// first.
        /// </summary>
        public Boolean DeleteDevice(Device _device, out String _errorMessage)
        {
            _errorMessage = null;

            try
            {
                // The dependency message is prefixed with the device's name and category.
                if (DependencyChecker.DeviceDependencyExists(_device, out _errorMessage))
                {
                    _errorMessage = "Cannot delete the device named " + _device.GetNameWithCategory() + ": " +
                                    _errorMessage;
                    return false;
                }
                if (!rIoTConfig.GRef.AllDeviceCategoryDictionaries[_device.Category].ContainsKey(_device.Name))
                {
                    _errorMessage = "Could not find the device named " + _device.GetNameWithCategory() +
                                   " in its device category dictionary";
                    return false;
                }

                if (_device.Category == DeviceCategories.AttM2x)
                {
                    AttM2xInterface.GRef.DeleteDeviceFromServer(_device, out _errorMessage);
                }

                Device oldDevice;
                // Removing by the current name relies on the dictionary key matching Device.Name,
                // which the presence check above has just confirmed.
                rIoTConfig.GRef.AllDeviceCategoryDictionaries[_device.Category].TryRemove(_device.Name, out oldDevice);

                DeviceCategoryUiDriver.GRef.RemoveFromTreeView(_device);

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Decides whether a stream may be stored under its name in its parent device. With no
        /// stream of that name it returns true at once; otherwise it refuses System or Packet
        /// streams and ones something depends on, asks when _askOverwrite is set, and on success
        /// removes the old stream's tree node, leaving the dictionary entry for the caller to
        /// replace.
        /// </summary>
        public Boolean CanOverwriteDeviceStream(DeviceStream _stream, out String _errorMessage, Boolean _askOverwrite = true, Boolean _addToServer = true)
        {
            _errorMessage = null;

            // Clashes are looked up in the parent's Streams, so they are per device: the same
            // stream name under two devices never clashes.
            if (_stream.ParentDevice.Streams.ContainsKey(_stream.Name))
            {
                DeviceStream oldStream = _stream.ParentDevice.Streams[_stream.Name];
                // Example: an existing System stream with the new stream's name is refused
                // outright, even when _askOverwrite is false.
                if (oldStream.Type == StreamType.System || oldStream.Type == StreamType.Packet)
                {
                    _errorMessage = "Unable to add the stream named " + _stream.Name +
                        " to the device named " + _stream.ParentDevice.GetNameWithCategory() +
                        " because the existing stream with that name used cannot be overwritten because it is a critical system stream.";
                    return false;
                }

                if (DependencyChecker.StreamDependencyExists(oldStream, out _errorMessage))
                {
                    _errorMessage = "Unable to add the stream named " + _stream.Name +
                        " to the device named " + _stream.ParentDevice.GetNameWithCategory() +
                        " because the existing stream with that name used cannot be overwritten: " + _errorMessage;
                    return false;
                }

                if (_askOverwrite)
                {
                    // Declining returns false with a message, and the old stream's node and entry
                    // are left as they were.
                    if (!UtilityMethods.OverwriteExisting())
                    {
                        _errorMessage = "Existing definition with the same name was not overwritten.";
                        return false;
                    }
                }

                // Only the tree node is removed here; the old stream stays in Streams until
                // AddStreamToDevice overwrites it, so calling this without then adding leaves a
                // stream with no node.
                RemoveFromTreeView(oldStream);
            }

            return true;
        }

        /// <summary>
        /// Stores a stream in its parent device and adds its tree node once
        /// CanOverwriteDeviceStream allows it, pushing it to ATT M2X first when required.
        /// </summary>
        public Boolean AddStreamToDevice(DeviceStream _stream, out String _errorMessage, Boolean _askOverwrite = true, Boolean _addToServer = true)
        {
            _errorMessage = null;

            try
            {
                if (!CanOverwriteDeviceStream(_stream, out _errorMessage, _askOverwrite, _addToServer))
                {
                    return false;
                }

                if (_addToServer)
                {
                    // The server call is made only for connected ATT M2X devices; while
                    // disconnected the stream is stored locally only, and a failing server call
                    // returns before the local change.
                    if (_stream.ParentDevice.Category == DeviceCategories.AttM2x
                        && AttM2xInterface.GRef.Connected
                        && !AttM2xInterface.GRef.AddStreamToDevice(_stream.ParentDevice, _stream, out _errorMessage))
                    {
                        return false;
                    }
                }

                // Writing by name replaces any old stream with that name, matching the node
                // CanOverwriteDeviceStream removed.
                _stream.ParentDevice.Streams[_stream.Name] = _stream;
                AddToTreeView(_stream);

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }
        
        /// <summary>
        /// Adds a batch of streams with a single overwrite prompt, then adds each one without
        /// asking; per-stream results go to the two message lists, and true means the batch ran,
        /// not that each stream was added.
        /// </summary>
        public Boolean AddStreamsToDevice(List<DeviceStream> _streamList, out List<String> _successMessages, out List<String> _errorMessages, out String _errorMessage)
        {
            _successMessages = new List<String>();
            _errorMessages = new List<String>();
            _errorMessage = null;
            
            try
            {
                // Only clashes that could be overwritten are counted; e.g. three pasted streams
                // where two names exist as ordinary streams and one as a System stream give a
                // count of 2, and the System clash later fails in CanOverwriteDeviceStream and
                // lands in _errorMessages.
                Int32 countOfDeviceStreamsOverwritten = _streamList.Where(s => s.ParentDevice.Streams.ContainsKey(s.Name)
                                                                        && s.ParentDevice.Streams[s.Name].Type != StreamType.System
                                                                        && s.ParentDevice.Streams[s.Name].Type != StreamType.Packet).Count();

                // With no clashes the user is not asked at all.
                if (countOfDeviceStreamsOverwritten > 0)
                {
                    if (!UtilityMethods.OverwriteAllExisting(countOfDeviceStreamsOverwritten))
                    {
                        _errorMessage = "Existing definitions with the same names were not overwritten.";
                        return false;
                    }
                }
                
                foreach (DeviceStream stream in _streamList)
                {
                    // _askOverwrite is false because the single prompt above already covered every
                    // clash; _errorMessage after the loop holds whatever the last call left.
                    if (!AddStreamToDevice(stream, out _errorMessage, false))
                    {
                        _errorMessages.Add(_errorMessage);
                        continue;
                    }
                    
                    // A success message is recorded only for streams that were actually stored.
                    _successMessages.Add("Succesfully added the stream named " + stream.Name + " to the device named " + stream.ParentDevice.GetNameWithCategory() + ".");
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
        /// Deletes each stream through DeviceStreamUiDriver, collecting one message per stream; a
        /// failed stream is recorded and the loop moves on.
        /// </summary>
        public Boolean DeleteStreamsFromDevice(List<DeviceStream> _streamList, out List<String> _successMessages, out List<String> _errorMessages, out String _errorMessage)
        {
            _successMessages = new List<String>();
            _errorMessages = new List<String>();
            _errorMessage = null;

            try
            {
                // The caller's list is sorted in place by name, so results are reported
                // alphabetically, e.g. "Flow", "Level", "Temp".
                _streamList.Sort((DeviceStream x, DeviceStream y) => { return String.Compare(x.Name, y.Name); });

                foreach (DeviceStream stream in _streamList)
                {
                    if (!DeviceStreamUiDriver.GRef.DeleteStreamFromDevice(stream, out _errorMessage))
                    {
                        _errorMessages.Add(_errorMessage);
                        continue;
                    }

                    _successMessages.Add("Succesfully deleted the stream named " + stream.Name + " from the device named " + stream.ParentDevice.GetNameWithCategory() + ".");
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

        #region ICopyPasteDriver Interface

        /// <summary>
        /// Prefixes written before each copied header cell as prefix::column, one for ordinary
        /// devices and one for simulation devices; PasteAndCreate picks the parser from them.
        /// </summary>
        private const String c_dev_strms = "dev_strms";
        private const String c_sim_dev_strms = "sim_dev_strms";

        /// <summary>
        /// Copies the list view's rows to the clipboard using the prefix and headers the device
        /// category driver gives for this device's category.
        /// </summary>
        public Boolean CopyLviToClipboard(Device _parentDevice, out String _errorMessage)
        {
            // The category driver is looked up at call time; if none is registered or it has
            // another type, the as-cast yields null and copying is refused.
            ICopyPasteDriver<DeviceCategory> deviceCategoryUiDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(DeviceCategory)) as ICopyPasteDriver<DeviceCategory>;
            if (deviceCategoryUiDriver == null)
            {
                _errorMessage = "Could not copy the list view items because no copy could be found for the type selected.";
                return false;
            }

            // The copy takes its prefix and headers from the category driver, while pasting checks
            // against this driver's GetColumnPrefix and GetColumnHeaders, so both must produce the
            // same strings for a copy to paste back.
            return listViewHelper.CopyAllLviToClipboard(deviceCategoryUiDriver.GetColumnPrefix(_parentDevice.Category),
                                                        deviceCategoryUiDriver.GetColumnHeaders(_parentDevice.Category),
                                                        out _errorMessage);
        }
        
        /// <summary>
        /// Parses clipboard text into streams for the given device and adds them; the parser is
        /// chosen by the device's prefix, and the UI is refreshed whatever the result.
        /// </summary>
        public Boolean PasteAndCreate(Device _parentDevice, String _inputText, out String _errorMessage)
        {
            _errorMessage = null;

            try
            {
                String columnPrefix = this.GetColumnPrefix(_parentDevice);

                Boolean result = false;
                // GetColumnPrefix returns one of the two constants, so one branch runs and result
                // stays false only if that parser fails.
                switch (columnPrefix)
                {
                    case c_dev_strms:
                        result = this.ParseDeviceStreams(_parentDevice, columnPrefix, _inputText, true, out _errorMessage);
                        break;
                    case c_sim_dev_strms:
                        result = this.ParseSimulationDeviceStreams(_parentDevice, columnPrefix, _inputText, out _errorMessage);
                        break;
                }

                refreshUi(null);
                return result;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }
        
        /// <summary>
        /// Simulation devices get c_sim_dev_strms; every other category shares c_dev_strms.
        /// </summary>
        public String GetColumnPrefix(Device _parentDevice)
        {
            if (_parentDevice.Category != DeviceCategories.Simulation)
            {
                return c_dev_strms;
            }

            return c_sim_dev_strms;
        }

        /// <summary>
        /// Reads tab-separated text whose first line holds prefixed headers, locates Name, Type and
        /// Unit by header text, and builds one stream per later row; the first bad row ends the
        /// paste with an error and nothing added.
        /// </summary>
        public Boolean ParseDeviceStreams(Device _device, String _columnPrefix, String _clipboardData, Boolean _isClient, out String _errorMessage)
        {
            _errorMessage = null;

            try
            {
                // The prefix is the text before the first "::" in the whole clipboard, e.g.
                // "dev_strms::Name" followed by a tab and more headers gives "dev_strms", which
                // must equal the device's prefix.
                if (_clipboardData.IndexOf("::") == -1)
                {
                    _errorMessage = "Clipboard data is not in correct format to be pasted, expected column headers in the form \"" + "[prefix]::[col header]\".";
                    return false;
                }

                // Trim drops whitespace around the prefix, so a leading space or line break does
                // not fail the comparison.
                String prefix = _clipboardData.Substring(0, _clipboardData.IndexOf("::")).Trim();
                if (prefix != _columnPrefix)
                {
                    _errorMessage = "Clipboard data is not in correct format to be pasted. Expected column header prefix: " + _columnPrefix +
                        ", pasted column header prefix: " + prefix;
                    return false;
                }

                // Fields are split on tabs only; commas inside a cell stay part of that field.
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                String[] fields;
                Boolean isFirstLine = true;
                Int32 lineNumber = 0;
                List<DeviceStream> streamsList = new List<DeviceStream>();

                // The expected header cells are this device's headers with the prefix added, e.g.
                // "dev_strms::Name"; any cell outside that list, such as a Server Value column
                // when pasting into a client device, is ignored.
                List<String> columnHeaders = this.GetColumnHeaders(_device).Select(s => s = _columnPrefix + "::" + s).ToList();
                Int32 nameColumn = -1, sourceTypeColumn = -1, unitColumn = -1;
                
                while (!parser.EndOfData)
                {
                    lineNumber++;
                    try
                    {
                        fields = parser.ReadFields();

                        if (isFirstLine)
                        {
                            // Find column headers
                            for (Int32 i = 0; i < fields.Length; i++)
                            {
                                // Columns are found by position in the header line, so their order
                                // may differ from the copy; a matching cell is assigned to the
                                // first of Name, Type or Unit it contains.
                                if (columnHeaders.Contains(fields[i]))
                                {
                                    if (fields[i].Contains(NameColumn))
                                    {
                                        nameColumn = i;
                                    }
                                    else if (fields[i].Contains(TypeColumn))
                                    {
                                        sourceTypeColumn = i;
                                    }
                                    else if (fields[i].Contains(UnitColumn))
                                    {
                                        unitColumn = i;
                                    }
                                }
                            }
                            
                            // All three columns are required; any missing one stops the paste
                            // before any row is read.
                            if (nameColumn == -1)
                            {
                                _errorMessage = "Could not find the \"" + NameColumn + "\" column, check your pasted data's format.";
                                return false;
                            }

                            if (sourceTypeColumn == -1)
                            {
                                _errorMessage = "Could not find the \"" + TypeColumn + "\" column, check your pasted data's format.";
                                return false;
                            }

                            if (unitColumn == -1)
                            {
                                _errorMessage = "Could not find the \"" + UnitColumn + "\" column, check your pasted data's format.";
                                return false;
                            }

                            isFirstLine = false;
                            continue;
                        }

                        // Data rows read only these three columns; a row shorter than a found
                        // column index throws and ends the paste through the outer catch.
                        String name = fields[nameColumn];
                        if (String.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Stream name cannot be blank.";
                            return false;
                        }

                        StreamType type;
                        // Enum.TryParse matches StreamType member names case-sensitively and also
                        // accepts numeric text.
                        if (!Enum.TryParse(fields[sourceTypeColumn], out type))
                        {
                            _errorMessage = "Stream type was not able to be parsed.";
                            return false;
                        }

                        // Categories marked NumericOnly refuse String and System types, stopping
                        // the whole paste at the first such row.
                        if (_device.Category.NumericOnly)
                        {
                            if (type == StreamType.String || type == StreamType.System)
                            {
                                _errorMessage = "Cannot add alphanumeric streams to a device with category of " + _device.Category.Display + ".";
                                return false;
                            }
                        }

                        // "Not found" is the text CreateLvi writes for a missing unit, so copying
                        // and pasting back gives an empty unit again.
                        String unit = fields[unitColumn] == "Not found" ? String.Empty : fields[unitColumn];

                        DeviceStream deviceStream = new DeviceStream(name, _device, type, unit);
                        streamsList.Add(deviceStream);
                    }
                    catch (MalformedLineException malformedLine)
                    {
                        // A malformed line is skipped and reading goes on with the next one.
                        Console.WriteLine("Line {0} is not valid and will be skipped.", malformedLine);
                    }
                }

                // Streams are added only after every row has parsed, so a rejected row means none
                // of the pasted streams are added.
                if (!this.AddPastedStreamsList(streamsList, out _errorMessage))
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
        /// Parses clipboard text for a simulation device: every header is checked by position
        /// against the simulation layout, and each data row becomes a numeric stream with
        /// simulation settings.
        /// </summary>
        public Boolean ParseSimulationDeviceStreams(Device _device, String _columnPrefix, String _clipboardData, out String _errorMessage)
        {
            _errorMessage = null;

            try
            {
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                String[] fields;
                Boolean isFirstLine = true;
                Int32 lineNumber = 0;
                List<DeviceStream> streamsList = new List<DeviceStream>();

                List<String> columnHeaders = this.GetColumnHeaders(_device);

                while (!parser.EndOfData)
                {
                    lineNumber++;
                    try
                    {
                        fields = parser.ReadFields();
                        // Every line, the header included, needs at least as many fields as the
                        // simulation layout has columns, 8; extra fields are ignored.
                        if (fields.Length < GetColumnHeaders(_device).Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " +
                                lineNumber + " for simulation device streams. Expected: " + columnHeaders.Count + ", received: " + fields.Length;
                            return false;
                        }

                        if (isFirstLine)
                        {
                            // Header cells must match the prefixed layout exactly and in order,
                            // e.g. cell 4 must read "sim_dev_strms::Sim Type".
                            for (Int32 i = 0; i < fields.Length; i++)
                            {
                                if (i >= columnHeaders.Count)
                                {
                                    break;
                                }

                                String expectedColumnHeader = _columnPrefix + "::" + columnHeaders[i];
                                if (fields[i] != expectedColumnHeader)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header."
                                        + " Expected: " + expectedColumnHeader + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            
                            isFirstLine = false;
                            continue;
                        }

                        // Fixed positions follow the simulation layout of GetColumnHeaders: 0
                        // Name, 4 Sim Type, 5 Min Value, 6 Max Value, 7 Interval (ms); the
                        // Timestamp, Local Value and Type cells are skipped.
                        String name = fields[0];
                        if (String.IsNullOrEmpty(name))
                        {
                            _errorMessage = "Stream name cannot be blank.";
                            return false;
                        }

                        SimType simType;
                        if (!Enum.TryParse(fields[4], out simType))
                        {
                            _errorMessage = "Sim type was not able to be parsed.";
                            return false;
                        }

                        // min value
                        String minValueString = fields[5];
                        if (String.IsNullOrEmpty(minValueString))
                        {
                            _errorMessage = "Min value cannot be blank.";
                            return false;
                        }

                        // max value
                        String maxValueString = fields[6];
                        if (String.IsNullOrEmpty(maxValueString))
                        {
                            _errorMessage = "Max value cannot be blank.";
                            return false;
                        }

                        // interval ms
                        String intervalMsString = fields[7];
                        if (String.IsNullOrEmpty(intervalMsString))
                        {
                            _errorMessage = "Interval ms cannot be blank.";
                            return false;
                        }

                        Int32 minValue, maxValue;
                        UInt32 intervalMs;
                        // The interval parses as an unsigned integer, so text such as "-5" fails,
                        // as does any non-numeric text in the three fields.
                        if (!Int32.TryParse(minValueString, out minValue) || !Int32.TryParse(maxValueString, out maxValue) || !UInt32.TryParse(intervalMsString, out intervalMs))
                        {
                            _errorMessage = "Min value, max values, and interval ms must all be a positive integer.";
                            return false;
                        }

                        SimStreamAttributes simAttributes = new SimStreamAttributes(name, simType, minValue, maxValue, (Int32)intervalMs);

                        // Pasted simulation streams are always Numeric with an empty unit; the
                        // pasted Type column is not used.
                        DeviceStream deviceStream = new DeviceStream(name, _device, StreamType.Numeric, String.Empty, simAttributes);
                        streamsList.Add(deviceStream);
                    }
                    catch (MalformedLineException malformedLine)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", malformedLine);
                    }
                }

                // As with ordinary streams, every row must parse before any stream is added.
                if (!this.AddPastedStreamsList(streamsList, out _errorMessage))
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
        /// Adds the parsed streams as one batch, logs an information event per added stream, and
        /// shows all per-stream errors in one form; it returns false only when the batch itself
        /// failed.
        /// </summary>
        private Boolean AddPastedStreamsList(List<DeviceStream> _streamsList, out String _errorMessage)
        {
            _errorMessage = null;

            List<String> _successMessages = new List<String>(), _errorMessages = new List<String>();
            if (!this.AddStreamsToDevice(_streamsList, out _successMessages, out _errorMessages, out _errorMessage))
            {
                return false;
            }

            List<rIoTEvent> successEvents = new List<rIoTEvent>();
            foreach (String message in _successMessages)
            {
                successEvents.Add(new rIoTEvent(EventType.Information, message));
            }
            ExplorerForm.EventsHelper.NewEvents(successEvents, false);

            if (_errorMessages.Count > 0)
            {
                String eventItems = "There was an error with adding these streams: \r\n";
                foreach (String message in _errorMessages)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, message), false);
                    eventItems += message + "\r\n";
                }

                ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm(eventItems, false);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }

            return true;
        }

        #endregion
    }
}
