/*
 * Drives the UI actions for a selected or right-clicked stream mapping group: menu filtering, list
 * view display, edit, delete and clone. The constructor registers the instance with
 * TypeToDriverHelper under StreamMappingGroup, and headers and list items come from whichever
 * selection driver is registered for StreamMappingGroupHeaderWrapper. Edit and clone both open a
 * modal WizardForm stored in ExplorerForm.Wizard; their completion handlers read the results from
 * StreamMappingGroupProps or CloneAssetProps, change rIoTConfig.GRef.StreamMappingGroups through
 * the Public Methods and then save the project. Edit, delete and clone all refuse to start while a
 * session is in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditStreamMappingGroup;
using norraVio.WizardTemplates.CloneAsset;
using rIoTShared;
using rIoTShared.StreamMappingGroups;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using norraVio.UiDrivers.Wrappers;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace norraVio.UiDrivers
{
    /// <summary>
    /// Collection of methods that apply to a particular Stream Mapping Group on the UI that has been selected or right-clicked
    /// </summary>
    public class StreamMappingGroupUiDriver : UiDriver, ISelectionDriver<StreamMappingGroup, StreamMappingGroup>, IEditAndDeleteDriver<StreamMappingGroup>, ICloneDriver<StreamMappingGroup>
    {
        /// <summary>
        /// Created in Clone before the wizard shows, and completed by the clone wizard's
        /// completion handler after the clones are added and saved. Clone awaits its task.
        /// </summary>
        private TaskCompletionSource<bool> cloneWizardCompleted;

        /// <summary>
        /// Set to the most recently constructed instance, so other drivers can reach this one
        /// without a reference.
        /// </summary>
        public static StreamMappingGroupUiDriver GRef { get; internal set; }

        public StreamMappingGroupUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            // These registrations let other code look this driver up by the StreamMappingGroup
            // type, for selection, edit/delete and clone.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(StreamMappingGroup), this);
            TypeToDriverHelper.AddEditAndDeleteDriver(typeof(StreamMappingGroup), this);
            TypeToDriverHelper.AddCloneUiDriver(typeof(StreamMappingGroup), this);
            GRef = this;
        }

        #region ISelectionDriver<StreamMappingGroup, StreamMappingGroup> Implementation

        /// <summary>
        /// Filters the MenuItemHelper menu items for the given Stream Mapping Group
        /// </summary>
        /// <param name="_streamMappingGroup"></param>
        /// <param name="_isLeft"></param>
        public void FilterMenuItems(StreamMappingGroup _streamMappingGroup, bool _isLeft)
        {
            // Everything is cleared first, so only the options listed below end up shown for a
            // group.
            menuItemHelper.DisableAndHideAllMenuItems();

            // Unlike a single stream mapping, a group offers Delete and Clone as well as Edit.
            var shownMenuOptions = new List<MenuOption> { MenuOption.Edit, MenuOption.Delete, MenuOption.Clone };
            var enabledMenuOptions = new List<MenuOption>{};
            
            const string menuItemFinalName = "stream mapping group";
            menuItemHelper.FilterMenuItems(string.Empty, menuItemFinalName, shownMenuOptions, enabledMenuOptions, _isLeft);
        }

        /// <summary>
        /// List view shows headers and items from the given Stream Mapping Group
        /// </summary>
        /// <param name="_streamMappingGroup"></param>
        public void Selected(StreamMappingGroup _streamMappingGroup)
        {
            // The group itself gives one row under the shared header columns.
            listViewHelper.SetColumnHeaders(GetColumnHeaders());
            listViewHelper.SetItems(new[] { CreateLvi(_streamMappingGroup) });
        }

        /// <summary>
        /// Gets the column headers for the Stream Mapping Group's type 
        /// </summary>
        public List<string> GetColumnHeaders(StreamMappingGroup _streamMappingGroup = null)
        {
            // The parameter is ignored; the headers depend only on the driver registered for
            // StreamMappingGroupHeaderWrapper. If no driver is registered, or it does not
            // implement this interface, the as-cast yields null and the method returns null.
            var streamMappingGroupUiDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(StreamMappingGroupHeaderWrapper)) as ISelectionDriver<StreamMappingGroupHeaderWrapper, StreamMappingGroup>;
            return streamMappingGroupUiDriver?.GetColumnHeaders(new StreamMappingGroupHeaderWrapper());
        }

        /// <summary>
        /// Creates a Stream mapping group ListViewItem for the given Stream Mapping Group
        /// </summary>
        public ListViewItem CreateLvi(StreamMappingGroup _streamMappingGroup)
        {
            // Row creation is handed to the same header wrapper driver, so the row matches the
            // columns it returns; null if that driver is absent.
            var streamMappingGroupUiDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(StreamMappingGroupHeaderWrapper)) as ISelectionDriver<StreamMappingGroupHeaderWrapper, StreamMappingGroup>;
            return streamMappingGroupUiDriver?.CreateLvi(_streamMappingGroup);
        }

        #endregion

        #region IEditAndDeleteDriver<StreamMappingGroup> Implementation

        /// <summary>
        /// Begins the process of editing the given Stream Mapping Group, including updating the appropriate UI elements
        /// </summary>
        /// <param name="_streamMappingGroup"></param>
        public void EditSelection(StreamMappingGroup _streamMappingGroup)
        {
            try
            {
                // Editing is blocked during a session; the warning goes both to the event log and
                // to a message box.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to edit stream mapping group while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit stream mapping group while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The wizard is kept in ExplorerForm.Wizard; its completion handler does the
                // update and save, so nothing changes here after ShowDialog returns.
                ExplorerForm.Wizard = new WizardForm { StartPosition = FormStartPosition.CenterParent };
                ExplorerForm.Wizard.WizardCompleted += editStreamMappingGroupWizard_WizardCompleted;
                ExplorerForm.Wizard.Text = "Edit Stream Mapping Group";
                // Both pages get the group being edited;
                // editStreamMappingGroupWizard_WizardCompleted later reads the result from
                // StreamMappingGroupProps.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditStreamMappingGroupPage1(_streamMappingGroup));
                ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditStreamMappingGroupPage2(_streamMappingGroup));
                ExplorerForm.Wizard.LoadWizard();
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm("There was an error with editing the stream mapping group: " + e, true);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Deletes the given Stream Mapping Group from config reflecting it in the appropriate UI elements
        /// </summary>
        /// <param name="_streamMappingGroup"></param>
        public void DeleteSelection(StreamMappingGroup _streamMappingGroup)
        {
            try
            {
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete stream mapping group while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete stream mapping group while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only an explicit No cancels; any other result carries on to delete.
                var dialogResult = MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete the stream mapping group?", "Delete Stream Mapping Group", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.No) return;

                if (!DeleteStreamMappingGroup(_streamMappingGroup, out var errorMessage))
                {
                    var extendedErrorForm = new ExtendedErrorForm("There was an error with deleting the stream mapping group: " + errorMessage, true);
                    extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                    // Returning here skips the save, so a failed delete never writes the project.
                    return;
                }
                // The change to rIoTConfig is only in memory until this save succeeds; a save
                // failure is reported but the group stays removed from config and tree.
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    var extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm("There was an error with deleting the stream mapping group: " + e, true);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        #endregion

        #region ICloneDriver<StreamMappingGroup> Implementation

        /// <summary>
        /// Clones a given stream mapping group
        /// </summary>
        public async Task<bool> Clone(StreamMappingGroup _originalSmg)
        {
            // The body runs on a thread-pool thread, and the result comes from the inner
            // Task<bool>, so callers await one task covering the whole wizard and the handler's
            // add and save.
            return await Task.Run(new Func<Task<bool>>(async () =>
            {
                try
                {
                    if (SessionHandler.State == SessionState.SessionInProgress)
                    {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to clone stream mapping group while session is in progress. Please disconnect from target, then try again."), false);
                        MessageBox.Show(ExplorerForm.GRef, "Unable to clone stream mapping group while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    var cloneDialogResult = DialogResult.None;
                    // Created before the wizard is built, so the field holds this call's source by
                    // the time the completion handler can run and settle it.
                    cloneWizardCompleted = new TaskCompletionSource<bool>();
                    // The wizard is built and shown through InvokeIfRequired against
                    // ExplorerForm.GRef; the dialog result is passed out through the captured
                    // local.
                    UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, () =>
                    {
                        ExplorerForm.Wizard = new WizardForm { StartPosition = FormStartPosition.CenterParent };
                        ExplorerForm.Wizard.WizardCompleted += cloneStreamMappingGroupWizard_WizardCompleted;
                        ExplorerForm.Wizard.Text = "Clone Stream Mapping Group";
                        ExplorerForm.Wizard.WizardPages.Add(1, new CloneSmgPage1(_originalSmg));
                        ExplorerForm.Wizard.WizardPages.Add(2, new CloneSmgPage1(_originalSmg));
                        ExplorerForm.Wizard.LoadWizard();
                        
                        // cloneDialogResult stays None unless this assignment runs, in which case
                        // the check below fails and Clone returns false.
                        cloneDialogResult = ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
                    });

                    // Any result other than OK falls through and returns false. On OK, it waits
                    // for the completion handler: true once the cloned groups were added and saved,
                    // false if it stopped before.
                    if (cloneDialogResult == DialogResult.OK)
                    {
                        return await cloneWizardCompleted.Task;
                    }
                }
                catch (Exception e)
                {
                    var extendedErrorForm = new ExtendedErrorForm("There was an error with cloning the stream mapping group: " + e, true);
                    extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                }
                
                // Reached on a non-OK dialog result or after an exception has been reported.
                return false;
            }));
        }

        #endregion
        #region Event Methods

        /// <summary>
        /// Runs when the edit wizard completes; a null StreamMappingGroupProps.StreamMappingGroup
        /// means there is nothing to apply.
        /// </summary>
        private void editStreamMappingGroupWizard_WizardCompleted()
        {
            try
            {
                if (StreamMappingGroupProps.StreamMappingGroup == null) return;

                // Update first, then save; either failure returns early and leaves
                // StreamMappingGroupProps set.
                if (!UpdateExistingStreamMappingGroup(StreamMappingGroupProps.StreamMappingGroup, StreamMappingGroupProps.NameBeforeEdit, out var errorMessage))
                {
                    var extendedErrorForm = new ExtendedErrorForm("There was an error with editing the stream mapping group: " + errorMessage, true);
                    extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                    return;
                }

                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    var extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                    return;
                }

                // Cleared only after a successful update and save, so the next wizard starts from
                // empty props.
                StreamMappingGroupProps.NameBeforeEdit = null;
                StreamMappingGroupProps.StreamMappingGroup = null;
            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm("There was an error with editing the stream mapping group: " + e, true);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// The work runs in Task.Run, so the handler returns to the wizard at once; Clone learns
        /// the outcome only through cloneWizardCompleted.
        /// </summary>
        private void cloneStreamMappingGroupWizard_WizardCompleted()
        {
            Task.Run(() =>
            {
                try
                {
                    // A null list returns here and the finally block settles the task with false.
                    if (CloneAssetProps.ClonedStreamMappingGroups == null) return;
                    foreach (var streamMappingGroup in CloneAssetProps.ClonedStreamMappingGroups)
                    {
                        // Groups are added one by one, and the loop stops at the first failure;
                        // groups added before it stay in config and the tree, but the save below
                        // is skipped.
                        if (!StreamMappingGroupHeaderUiDriver.GRef.AddStreamMappingGroup(streamMappingGroup, out var errorMessage))
                        {
                            var extendedErrorForm = new ExtendedErrorForm("Error adding the cloned stream mapping group: " + errorMessage, true);
                            extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                            return;
                        }
                    }
                    // Saving happens once, after all clones are added, not after each one.
                    if (!ExplorerDriver.SaveExistingProject(out string errorMessage2))
                    {
                        var extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage2, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Cleared only on success, just before the task is marked true.
                    CloneAssetProps.ClonedStreamMappingGroups = null;

                    // After this, the TrySetResult(false) in finally has no effect, because
                    // TrySetResult does not change a task that is already complete.
                    cloneWizardCompleted.TrySetResult(true);
                }
                catch (Exception e)
                {
                    var extendedErrorForm = new ExtendedErrorForm("There was an error with cloning the stream mapping group: " + e, true);
                    extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                }
                finally
                {
                    // Any way out before the save releases the await in Clone with false.
                    cloneWizardCompleted.TrySetResult(false);
                }
            });
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Updates an existing Stream Mapping group in config, and reflects it on the UI
        /// </summary>
        public bool UpdateExistingStreamMappingGroup(StreamMappingGroup _streamMappingGroup, string _nameBeforeEdit, out string _errorMessage)
        {
            // Set to null up front so success returns with no message; on failure it holds either
            // the overwrite check's message or the exception text.
            _errorMessage = null;
            try
            {
                // The overwrite check runs only on a rename. For example, renaming "A" to "B"
                // checks whether "B" can be taken; keeping "A" skips the check, so a group may
                // always be saved under its own name.
                if (_nameBeforeEdit != _streamMappingGroup.Name && !StreamMappingGroupHeaderUiDriver.GRef.CanOverwriteStreamMappingGroup(_streamMappingGroup, out _errorMessage, true)) return false;

                //Remove the old stream mapping group
                StreamMappingGroup oldSmg = null;
                // The old entry is removed by its former name before the new one is stored. On a
                // rename from "A" to "B", "A" is removed and the group is stored under "B"; with
                // no rename, the same key is removed and written back. oldSmg stays null if the
                // former name was not present.
                if (rIoTConfig.GRef.StreamMappingGroups.ContainsKey(_nameBeforeEdit))
                    rIoTConfig.GRef.StreamMappingGroups.TryRemove(_nameBeforeEdit, out oldSmg);

                //Update the list with the new stream mapping group
                rIoTConfig.GRef.StreamMappingGroups[_streamMappingGroup.Name] = _streamMappingGroup;
                
                //update the ui asset
                StreamMappingGroupHeaderUiDriver.GRef.UpdateTreeView(_streamMappingGroup, oldSmg, _streamMappingGroup.Name);

                // The tree update receives both the new and the old object, and oldSmg may be
                // null.
                return true;
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletes an existing Stream Mapping group from config, and reflects it on the UI
        /// </summary>
        public bool DeleteStreamMappingGroup(StreamMappingGroup _streamMappingGroup, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // A missing name is reported as an error rather than treated as already deleted,
                // so DeleteSelection shows it and skips the save.
                if (!rIoTConfig.GRef.StreamMappingGroups.ContainsKey(_streamMappingGroup.Name))
                {
                    _errorMessage = "Stream mapping with given name does not exist!";
                    return false;
                }

                // Removal is by name, so whatever group is stored under that name is removed,
                // while the tree removal below uses the object passed in.
                rIoTConfig.GRef.StreamMappingGroups.TryRemove(_streamMappingGroup.Name, out var smgToRemove);

                StreamMappingGroupHeaderUiDriver.GRef.RemoveFromTreeView(_streamMappingGroup);
                return true;
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }

        #endregion
    }
}
