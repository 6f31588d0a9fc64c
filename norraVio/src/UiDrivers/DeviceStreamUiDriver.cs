/*
 * Drives the explorer UI for one device stream. It registers itself as the selection, edit/delete
 * and copy/paste handler for DeviceStream, fills the list view with the stream's latest data, and
 * routes the edit, delete, force and unforce commands. When a stream is selected during a session,
 * a background loop polls the target for that stream and adds a row each time the value text
 * changes; cancelling the token source shared on ExplorerForm stops the loop. Edits go through a
 * wizard whose completion handler reads the static StreamProps, rewrites the device's stream
 * dictionary and saves the project. Deletes run a dependency check first, then remove the stream
 * and save.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using rIoTCommon;

using rIoTShared;

using norraVio.Forms;
using norraVio.ServerInterfaces;
using norraVio.Utility;
using norraVio.WizardTemplates;
using norraVio.WizardTemplates.AddOrEditStream;

using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;

#endregion

namespace norraVio.UiDrivers
{
    /// <summary>
    /// Holds no per-stream state apart from the last selection, so a single instance serves every
    /// DeviceStream node. Each command takes the stream as an argument and reaches the device
    /// through its ParentDevice.
    /// </summary>
    public class DeviceStreamUiDriver : UiDriver, ISelectionDriver<DeviceStream, DeviceStream>, IEditAndDeleteDriver<DeviceStream>, ICopyPasteDriver<DeviceStream>
    {
        /// <summary>
        /// Set to the most recently constructed instance. Other code can reach this driver through
        /// it without holding a reference.
        /// </summary>
        public static DeviceStreamUiDriver GRef { get; internal set; }

        /// <summary>
        /// Assigned in Selected and cleared in the finally block of the refresh loop. A non-null
        /// value therefore means a selection was made and its polling loop, if one started, has not
        /// yet exited.
        /// </summary>
        private DeviceStream lastStreamSelected;

        public DeviceStreamUiDriver(MenuItemHelper _menuItemHelper,
                                    TreeViewHelper _treeViewHelper,
                                    ListViewHelper _listViewHelper,
                                    RefreshUi _refreshUi) : base(_menuItemHelper,
                                                                 _treeViewHelper,
                                                                 _listViewHelper,
                                                                 _refreshUi)
        {
            // Registers under typeof(DeviceStream) in all three registries, so lookups by the
            // selected node's type resolve to this instance. If a second instance is constructed,
            // it registers again and takes over GRef.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(DeviceStream), this);
            TypeToDriverHelper.AddEditAndDeleteDriver(typeof(DeviceStream), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(DeviceStream), this);
            GRef = this;
        }

        public void FilterMenuItems(DeviceStream _stream,
                                    Boolean _isLeft)
        {
            // Everything is hidden first, so only the options named below can show up, whatever
            // the previous selection left visible.
            menuItemHelper.DisableAndHideAllMenuItems();

            // These four are the only options this driver ever offers for a stream. The ignore
            // list that follows can only remove options from this set.
            List<MenuOption> menuOptionWhiteList = new List<MenuOption>
            {
                MenuOption.Edit,
                MenuOption.Delete,
                MenuOption.ForceStreamValue,
                MenuOption.UnforceStreamValue
            };

            List<MenuOption> menuOptionsToIgnore = new List<MenuOption>();
            // Forcing and unforcing need a live session, so they are disabled when not connected.
            if (SessionHandler.State != SessionState.SessionInProgress)
            {
                menuOptionsToIgnore.Add(MenuOption.ForceStreamValue);
                menuOptionsToIgnore.Add(MenuOption.UnforceStreamValue);
            }

            // Passed with an empty first argument to the shared helper. The helper uses them,
            // together with the two lists and the click side, to decide which items to show.
            const String TYPE = "stream";

            menuItemHelper.FilterMenuItems(string.Empty, TYPE, menuOptionWhiteList, menuOptionsToIgnore, _isLeft);
        }

        public void Selected(DeviceStream _stream)
        {
            // Recorded before any early return, so the field is set even when no polling loop
            // starts because no session is in progress.
            lastStreamSelected = _stream;

            //set the listview column headers
            listViewHelper.SetColumnHeaders(GetColumnHeaders(_stream));

            //set the listview items
            listViewHelper.SetItems(new[] { CreateLvi(_stream) });

            //update lviStream if we are connected to a target
            if (SessionHandler.State != SessionState.SessionInProgress)
            {
                // When not connected, the single row built above shows "Not connected" in its
                // value and quality cells, and no polling takes place.
                return;
            }

            //check and cancel any previous refresh task before launching a new one
            if (ExplorerForm.RefreshStreamCancellationTokenSource != null)
            {
                // Stops the loop started by an earlier selection. That loop checks its token at
                // the top of each iteration, so it can finish one more poll and sleep before it
                // exits.
                ExplorerForm.RefreshStreamCancellationTokenSource.Cancel();
            }
            // The new source replaces the static one, so the next selection cancels this loop in
            // the same way.
            ExplorerForm.RefreshStreamCancellationTokenSource = new CancellationTokenSource();

            // Captured as a local now, so this loop keeps watching its own token even after a
            // later selection replaces the static source.
            CancellationToken cancellationToken = ExplorerForm.RefreshStreamCancellationTokenSource.Token;

            lock (ExplorerForm.GRef.RefreshListViewLockObj)
            {
                // Holds the last value that produced a row. The loop compares each poll against it
                // to decide whether a new row is needed.
                DeviceStream referenceStream = _stream;

                Task.Run(() =>
                {
                    // Removes the row added just before in Selected. The loop then rebuilds the
                    // list from polled data, and the item count of zero forces a row on the first
                    // pass.
                    listViewHelper.ClearItems();
                    listViewHelper.SetSortOrder(SortOrder.None);

                    try
                    {
                        // Stays true for the lifetime of this loop. It is cleared in the finally
                        // block whether the loop ends by cancellation, by a null poll or by an
                        // exception.
                        ExplorerForm.GRef.IsRefreshLoopInProgress = true;

                        Boolean firstRun = true;
                        DeviceStream updatedStream = null;
                        while (!cancellationToken.IsCancellationRequested)
                        {
                            // Each poll passes the originally selected stream, not the latest
                            // result, so the target is always queried for the same stream.
                            updatedStream = GetAssetFromTarget.GetDeviceStream(_stream);

                            //if the node in the tree was unselected the get device will return null and you can just exit
                            if (updatedStream == null)
                            {
                                // Returning here still runs the finally block, which clears the
                                // in-progress flag and the selection field.
                                return;
                            }

                            //only refresh the listviewitem if the datas are different
                            if (updatedStream.LastStreamData.Value.ToString() != referenceStream.LastStreamData.Value.ToString() || listViewHelper.GetItemsCount() == 0)
                            {
                                // A row is added only when the value text changes or the list is
                                // empty. For example, polls returning 5, 5, 6 add rows for the
                                // first 5 and for 6; a change only in timestamp or quality with
                                // the same value adds nothing.
                                listViewHelper.BeginUpdate();

                                //add the listviewitem
                                listViewHelper.InsertItem(0, CreateLvi(updatedStream));

                                // Columns are auto-sized only after the first row exists, so the
                                // widths fit real data instead of empty headers.
                                if (firstRun)
                                {
                                    listViewHelper.AutoResizeColumnHeaders();
                                    firstRun = false;
                                }

                                //prune the list view items if greater than 100
                                if (listViewHelper.GetItemsCount() > 100)
                                {
                                    // Rows are inserted at index 0, so the last index holds the
                                    // oldest row. Dropping it when the count reaches 101 caps the
                                    // list at 100 rows, newest first.
                                    listViewHelper.RemoveAt((listViewHelper.GetItemsCount()) - 1);
                                }

                                //set the new reference stream
                                referenceStream = updatedStream;

                                // Pairs with BeginUpdate above. It sits inside the same branch, so
                                // a poll that adds no row never begins or ends an update.
                                listViewHelper.EndUpdate();
                            }

                            // The delay between polls comes from ExplorerForm. Cancellation takes
                            // effect only after this sleep returns and the loop condition is
                            // checked again.
                            Thread.Sleep(ExplorerForm.GRef.RefreshListViewRateMs);
                        }
                    }
                    finally
                    {
                        // Runs on every exit path of the polling loop, including an exception
                        // thrown from a poll or a list view call.
                        ExplorerForm.GRef.IsRefreshLoopInProgress = false;
                        lastStreamSelected = null;
                    }
                }, cancellationToken);
            }
        }

        /// <summary>
        /// The header count must match the number of cells CreateLvi builds for the same stream:
        /// three for client devices and four otherwise.
        /// </summary>
        public List<String> GetColumnHeaders(DeviceStream _stream)
        {
            // Client device categories have no Server Value column. CreateLvi likewise skips one
            // value cell for them.
            if (_stream.ParentDevice.Category.IsClient)
            {
                return new List<String>
                {
                    "Timestamp",
                    "Local Value",
                    "Quality"
                };
            }

            return new List<String>
            {
                "Timestamp",
                "Local Value",
                "Server Value",
                "Quality"
            };
        }

        /// <summary>
        /// Builds one row: a timestamp in month/day/year 24-hour time with milliseconds, then value
        /// cells, then quality. Cells show "Not connected" whenever no session is in progress.
        /// </summary>
        public ListViewItem CreateLvi(DeviceStream _stream)
        {
            if (_stream.LastStreamData == null)
            {
                // A stream with no data gets a placeholder: value 0, quality Unset,
                // not forced. This assigns into the stream itself, so it no longer has null data
                // afterwards.
                _stream.LastStreamData = new StreamData(DateTime.Now, 0, Quality.Unset, false);
            }
            
            //get the stream information part of the LVI
            //{ "Timestamp", "Local Value", "Server Value", "Quality" };
            ListViewItem lviStream = new ListViewItem(_stream.LastStreamData.Timestamp.ToString(@"MM/dd/yyyy HH:mm:ss.fff"));
            // Only non-client devices get this extra value cell. It sits under the Local Value
            // header, and both value cells show the same text taken from LastStreamData.
            if (!_stream.ParentDevice.Category.IsClient)
            {
                if (SessionHandler.State != SessionState.SessionInProgress)
                {
                    lviStream.SubItems.Add(@"Not connected");
                }
                else
                {
                    // A forced value gets an "F" suffix, so a forced value of 12 shows as "12F"
                    // and an unforced one as "12".
                    lviStream.SubItems.Add(_stream.LastStreamData.Forced ? _stream.LastStreamData.Value + "F" : _stream.LastStreamData.Value.ToString());
                }
            }

            // This cell is built for every device category. For clients it is the only value cell,
            // and for other categories it lands under the Server Value header.
            if (SessionHandler.State != SessionState.SessionInProgress)
            {
                lviStream.SubItems.Add(@"Not connected");
            }
            else
            {
                lviStream.SubItems.Add(_stream.LastStreamData.Forced ? _stream.LastStreamData.Value + "F" : _stream.LastStreamData.Value.ToString());
            }

            // The quality cell shows the Quality enum name, for example Ok or Unset. It falls back
            // to "Not connected" outside a session.
            lviStream.SubItems.Add(SessionHandler.State != SessionState.SessionInProgress ? @"Not connected" : Enum.GetName(typeof(Quality), _stream.LastStreamData.Quality));
            
            // Rows are highlighted only during a session and only when quality is anything other
            // than Ok. A placeholder row with quality Unset therefore turns yellow once connected.
            if (SessionHandler.State == SessionState.SessionInProgress && _stream.LastStreamData.Quality != Quality.Ok)
            {
                lviStream.BackColor = Color.Yellow;
            }

            return lviStream;
        }

        /// <summary>
        /// Runs its checks in order: live session, MODBUS TCP device, then system stream types. The
        /// first check that fails logs an event, shows a warning and stops before any wizard is
        /// built.
        /// </summary>
        public void EditSelection(DeviceStream _stream)
        {
            try
            {
                //check to make sure we are not in a current session, if so, return and deny the user the ability to edit the stream until they disconnect
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Unable to edit stream while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit stream while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //modbus tcp devices have a defined number of streams for data types, edits to the definition are the proper way to add more streams
                if (_stream.ParentDevice.Category == DeviceCategories.ModbusTcp)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, @"Unable to edit streams on MODBUS TCP devices. Please edit the device definition's defined number of each input type instead."), false);
                    MessageBox.Show(ExplorerForm.GRef, @"Unable to edit streams on streams on MODBUS TCP devices. Please edit the device definition's defined number of each input type instead.", @"Unable To Edit Stream", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //editing a critical system stream on device is not allowed
                if (_stream.Type == StreamType.System || _stream.Type == StreamType.SystemCalculated)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Unable to edit a critical system stream on a devices."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit a critical system streams on a device.", "Unable To Edit Critcal Stream", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // StreamProps is static and shared with the wizard completion handler. Only the
                // parent device is set here; the handler gives up unless StreamProps.Stream is
                // also set by the time the wizard completes.
                StreamProps.ParentDevice = _stream.ParentDevice;
                // A fresh wizard replaces any earlier one on ExplorerForm, so each edit subscribes
                // its completion handler to a new instance only.
                ExplorerForm.Wizard = new WizardForm { StartPosition = FormStartPosition.CenterParent };

                // Both branches subscribe the same completion handler. Simulation devices get
                // their own first page, and all other categories get a page built from the device
                // category and the stream.
                if (_stream.ParentDevice.Category == DeviceCategories.Simulation)
                {
                    ExplorerForm.Wizard.WizardCompleted += editStreamWizard_WizardCompleted;
                    ExplorerForm.Wizard.Text = "Edit Simulation Stream";
                    ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditSimulationStreamPage1(_stream));
                }
                else
                {
                    ExplorerForm.Wizard.WizardCompleted += editStreamWizard_WizardCompleted;
                    ExplorerForm.Wizard.Text = "Edit Stream";
                    ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditStreamPage1(_stream.ParentDevice.Category, _stream));
                }

                // The wizard is loaded before it is shown. ShowDialog blocks until the user closes
                // the wizard, and the completion handler runs through the WizardCompleted event.
                ExplorerForm.Wizard.LoadWizard();
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                ExtendedErrorForm err = new ExtendedErrorForm("There was an error with editing the stream: " + ex.ToString(), true);
                err.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Checks the MODBUS TCP category first, then the session, then the system stream types,
        /// and finally asks for confirmation. Only the confirmed path starts any work.
        /// </summary>
        public void DeleteSelection(DeviceStream _stream)
        {
            try
            {
                //modbus tcp devices have a defined number of streams for data types, edits to the definition are the proper way to add more streams
                if (_stream.ParentDevice.Category == DeviceCategories.ModbusTcp)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, @"Unable to delete streams from MODBUS TCP devices. Please edit the device definition's defined number of each input type instead."), false);
                    MessageBox.Show(ExplorerForm.GRef, @"Unable to delete streams from MODBUS TCP devices. Please edit the device definition's defined number of each input type instead.", @"Unable To Delete Stream", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Unlike EditSelection, this method checks the device category before the session,
                // so a MODBUS TCP stream gets the category message even when connected.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Unable to delete stream while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete stream while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //deleting a critical system stream on device is not allowed
                if (_stream.Type == StreamType.System || _stream.Type == StreamType.SystemCalculated)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Unable to delete a critical system stream from a device."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete a critical system stream from a device.", "Unable To Delete Stream", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //confirm the user wants to delete the stream
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete the stream?", "Delete Stream", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Any answer other than No continues with the deletion.
                    return;
                }

                // Removal and project save run off the UI thread, and the save is attempted only
                // after the removal succeeds. The outer catch covers only the synchronous checks
                // above, so any failure in this task is reported through the out messages.
                Task.Run(() =>
                {
                    String errorMessage;
                    // DeleteStreamFromDevice turns its own exceptions into a false result with the
                    // exception text, so a failure reaches this error form instead of escaping the
                    // task.
                    if (!DeleteStreamFromDevice(_stream, out errorMessage))
                    {
                        var err = new ExtendedErrorForm("There was an error with deleting the stream: " + errorMessage, true);
                        err.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        var err = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        err.ShowDialog(ExplorerForm.GRef);
                    }
                });
            }
            catch (Exception ex)
            {
                ExtendedErrorForm err = new ExtendedErrorForm("There was an error with deleting the stream: " + ex.ToString(), true);
                err.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Unlike DeleteSelection, this method does not check the session itself. It relies on the
        /// menu filtering, which hides force options when not connected.
        /// </summary>
        public void ForceStreamValue(DeviceStream _stream)
        {
            try
            {
                // Streams with this exact name are rejected with only a logged event; no dialog is
                // shown.
                if (_stream.Name == "__commStatus")
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Cannot force value on a \"__commStatus\" stream."), false);
                    return;
                }

                // The actual force request is built and sent by the modal form, which receives the
                // stream.
                StreamForceSendForm form = new StreamForceSendForm(_stream) { StartPosition = FormStartPosition.CenterParent };

                form.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                ExtendedErrorForm err = new ExtendedErrorForm("There was an error with force sending stream value to target: " + ex.ToString(), true);
                err.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Identifies the stream to the target by device category display text, client flag, device
        /// name and stream name, all sent as parameters of one PUT request.
        /// </summary>
        public void UnforceStreamValue(DeviceStream _stream)
        {
            try
            {
                Dictionary<String, String> httpParameterDictionary = new Dictionary<string, string>();
                httpParameterDictionary.Add("deviceCategory", _stream.ParentDevice.Category.Display);
                // The boolean is sent as its .NET string form, "True" or "False".
                httpParameterDictionary.Add("isClient", _stream.ParentDevice.Category.IsClient.ToString());
                httpParameterDictionary.Add("deviceName", _stream.ParentDevice.Name);
                httpParameterDictionary.Add("streamName", _stream.Name);

                //send the stream to be unforcing to the target
                using (HttpWebResponse httpWebResponse = SessionHandler.SendMessageToConnectedTarget("/putunforcestream", "PUT", httpParameterDictionary, null, 15000))
                {
                    // A null response means the target did not answer. Only an error event is
                    // logged, and nothing is shown in a dialog.
                    if (httpWebResponse == null)
                    {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target did not respond to unforce stream value request for the stream named " + _stream.Name + "."), false);
                        return;
                    }

                    using (StreamReader httpResponseStreamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                    {
                        if (httpResponseStreamReader == null)
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, @"No response stream was returned from the connected target."), false);
                            return;
                        }

                        // The body is read to the end and discarded. Only the status code decides
                        // the outcome.
                        httpResponseStreamReader.ReadToEnd();

                        // Only HTTP 200 counts as success. Any other status the call returns is
                        // logged as a warning, not as an error.
                        if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Value unforced for the stream nameed " + _stream.Name + "."), false);
                        }
                        else
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Error unforcing value for the stream named " + _stream.Name + "."), false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm err = new ExtendedErrorForm("There was an error with unforcing stream: " + ex.ToString(), true);
                err.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Runs the update and the save on a background task, so the wizard's completion does not
        /// wait on them. It reads its inputs from the static StreamProps that EditSelection and the
        /// wizard pages fill in.
        /// </summary>
        private void editStreamWizard_WizardCompleted()
        {
            Task.Run(() =>
            {
                try
                {
                    // Without both a device and a stream, the handler returns before touching the
                    // device's stream dictionary or the project.
                    if (StreamProps.ParentDevice == null || StreamProps.Stream == null)
                    {
                        return;
                    }

                    String errorMessage = null;

                    // NameBeforeEdit is the key the stream had before the wizard ran.
                    // UpdateExistingStreamOnDevice uses it to find and remove the old dictionary
                    // entry.
                    if (!UpdateExistingStreamOnDevice(StreamProps.Stream, StreamProps.NameBeforeEdit, out errorMessage))
                    {
                        var err = new ExtendedErrorForm("There was an error with editing the stream: " + errorMessage, true);
                        err.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // The project is saved only after the in-memory update succeeds. If the save
                    // fails, the stream dictionary has already changed.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        var err = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        err.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    //null out the stream properties so they can't be edited inadvertently later
                    StreamProps.NameBeforeEdit = null;
                    // StreamProps is cleared only after both the update and the save succeed. On
                    // any failure it keeps its values until the next EditSelection overwrites the
                    // parent device.
                    StreamProps.ParentDevice = null;
                    StreamProps.Stream = null;
                }
                catch (Exception ex)
                {
                    ExtendedErrorForm err = new ExtendedErrorForm("There was an error with editing the stream: " + ex.ToString(), true);
                    err.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Checks for a name collision only on rename, then pushes the change to the remote service
        /// for AttM2x devices, and only then rewrites the local dictionary. A failed check or
        /// remote update returns false with the local streams unchanged.
        /// </summary>
        public bool UpdateExistingStreamOnDevice(DeviceStream _stream, String _nameBeforeEdit, out String _errorMessage)
        {
            _errorMessage = null;

            try
            {
                //you need to check if the new stream name already exists on the device
                if (_nameBeforeEdit != _stream.Name)
                {
                    // Runs only when the name changed, because an unchanged name always matches
                    // its own existing entry.
                    if (!DeviceUiDriver.GRef.CanOverwriteDeviceStream(_stream, out _errorMessage, true, true))
                    {
                        return false;
                    }
                }

                //if this stream's device is an ATT M2X device, connect to the m2x service and update the device stream object
                if (_stream.ParentDevice.Category == DeviceCategories.AttM2x)
                {
                    // The remote service is updated with the old name as well as the new stream,
                    // so it can locate the stream before the rename.
                    if (!AttM2xInterface.GRef.UpdateExistingStreamOnDevice(_nameBeforeEdit, _stream.ParentDevice, _stream, out _errorMessage))
                    {
                        return false;
                    }
                }

                //need to delete the old stream
                DeviceStream removedDeviceStream = null;
                // For a rename from "temp" to "temp2", this removes the "temp" entry. If the name
                // is unchanged, the same key is removed here and added back below.
                if (_stream.ParentDevice.Streams.ContainsKey(_nameBeforeEdit))
                    _stream.ParentDevice.Streams.TryRemove(_nameBeforeEdit, out removedDeviceStream);

                //add the new stream and refresh
                _stream.ParentDevice.Streams[_stream.Name] = _stream;
                // Receives the edited stream and the removed old entry, which is null when the old
                // key was missing. This lets the tree swap the old node for the new one.
                DeviceUiDriver.GRef.UpdateTreeView(_stream, removedDeviceStream, _stream.Name);

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Refuses deletion while any other stream depends on this one. Otherwise, for AttM2x
        /// devices, it deletes remotely, then removes the stream locally and from the tree.
        /// </summary>
        public bool DeleteStreamFromDevice(DeviceStream _stream, out String _errorMessage)
        {
            _errorMessage = null;
            try
            {
                //if any the stream is referenced in any component stream, calc stream, alarm stream, etc
                //then don't allow the stream to be deleted and return the first exception
                if (DependencyChecker.StreamDependencyExists(_stream, out _errorMessage))
                {
                    // Prefixes the checker's message with the stream and device names. The
                    // checker's text becomes the part after the colon.
                    _errorMessage = "Cannot delete the stream named " + _stream.Name + " on the device named " + _stream.ParentDevice.GetNameWithCategory() + ": " + _errorMessage;
                    return false;
                }

                if (_stream.ParentDevice.Category == DeviceCategories.AttM2x)
                {
                    // For AttM2x devices the remote delete comes before the local removal. The
                    // next lines remove the local entry and tree node after this call.
                    AttM2xInterface.GRef.DeleteStreamFromDevice(_stream.ParentDevice, _stream, out _errorMessage);
                }

                //delete the stream from the device
                DeviceStream removedDeviceStream;
                // Removes by the stream's current name. If no entry has that name, TryRemove
                // simply returns false, and the tree is still refreshed.
                _stream.ParentDevice.Streams.TryRemove(_stream.Name, out removedDeviceStream);

                //refresh the treeview
                DeviceUiDriver.GRef.RemoveFromTreeView(_stream);

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Copies every list view row using the column prefix and headers that the Device
        /// copy/paste driver provides for the stream's parent device, not this driver's own
        /// headers.
        /// </summary>
        public bool CopyLviToClipboard(DeviceStream _stream, out String _errorMessage)
        {
            // The cast yields null if no driver is registered for Device, or if the registered one
            // does not implement ICopyPasteDriver<Device>. Both cases end in the error below.
            ICopyPasteDriver<Device> copyPasteDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(Device)) as ICopyPasteDriver<Device>;
            if (copyPasteDriver == null)
            {
                _errorMessage = "Could not copy the list view items because no copy and paste driver could be found for the type selected.";
                return false;
            }

            return listViewHelper.CopyAllLviToClipboard(copyPasteDriver.GetColumnPrefix(_stream.ParentDevice), copyPasteDriver.GetColumnHeaders(_stream.ParentDevice), out _errorMessage);
        }

        /// <summary>
        /// Paste is handed to the Device copy/paste driver with the stream's parent device, so
        /// pasted rows are created at the device level rather than on the stream.
        /// </summary>
        public bool PasteAndCreate(DeviceStream _stream, String _inputText, out String _errorMessage)
        {
            ICopyPasteDriver<Device> copyPasteDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(Device)) as ICopyPasteDriver<Device>;
            if (copyPasteDriver == null)
            {
                _errorMessage = "Could not paste the list view items because no copy and paste driver could be found for the type selected.";
                return false;
            }

            return copyPasteDriver.PasteAndCreate(_stream.ParentDevice, _inputText, out _errorMessage);
        }

        /// <summary>
        /// Always returns null for streams. The copy path in this driver uses the Device driver's
        /// prefix instead.
        /// </summary>
        public string GetColumnPrefix(DeviceStream _stream)
        {
            return null;
        }
    }
}
