/*
 * Handles a single snapshot group node: its list view row, its Edit and Delete menu items, and the
 * edit and delete actions. Column headers and the row are delegated to whatever selection driver
 * is registered for SnapshotGroupHeaderWrapper, so both come back null when none is registered.
 * Editing opens a two-page wizard; its completion handler reads the result from
 * SnapshotGroupProps, replaces the group in rIoTConfig under its possibly new name, updates the
 * tree through SnapshotGroupHeaderUiDriver.GRef and saves the project. Deleting asks for
 * confirmation, removes the group from the configuration and the tree, then saves. Both actions
 * are refused while a session is in progress, and errors are shown in an ExtendedErrorForm instead
 * of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditSnapshotGroup;
using rIoTShared;
using rIoTShared.SnapshotGroups;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;

namespace norraVio.UiDrivers
{
    public class SnapshotGroupUiDriver : UiDriver, ISelectionDriver<SnapshotGroup, SnapshotGroup>, IEditAndDeleteDriver<SnapshotGroup>
    {

        /// <summary>
        /// Set at the end of the constructor; null until a driver has been built.
        /// </summary>
        public static SnapshotGroupUiDriver GRef { get; internal set; }

    

        public SnapshotGroupUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            #region add this driver to type to driver
            // Registered for selection and for edit and delete, but not as a tree-view driver;
            // tree updates go through SnapshotGroupHeaderUiDriver.GRef.
            TypeToDriverHelper.AddSelectionUiDriver(typeof (SnapshotGroup), this);
            TypeToDriverHelper.AddEditAndDeleteDriver(typeof(SnapshotGroup), this);
            #endregion

            #region set the ref
            GRef = this;
            #endregion
        }

        public void FilterMenuItems(SnapshotGroup _snapshotGroup, bool _isLeft)
        {
            #region disable and hide all menu items
            menuItemHelper.DisableAndHideAllMenuItems();
            #endregion

            #region filter menu items
            // Only Edit and Delete are enabled, no extra items are shown, and "snapshot group" is
            // passed as the subject for the menu texts.
            var toEnable = new List<MenuOption>() { MenuOption.Edit, MenuOption.Delete };
            var toShow = new List<MenuOption>();
            var optionUsedAsSubject = "snapshot group";
            menuItemHelper.FilterMenuItems(string.Empty, optionUsedAsSubject, toEnable, toShow, _isLeft);
            #endregion
        }

        public void Selected(SnapshotGroup _snapshotGroup)
        {
            #region set column headers
            listViewHelper.SetColumnHeaders(GetColumnHeaders(null));
            #endregion

            #region update the list view items
            // The list view shows exactly one row, the selected group itself.
            listViewHelper.SetItems(new ListViewItem[] { CreateLvi(_snapshotGroup) });
            #endregion
        }

        public List<String> GetColumnHeaders(SnapshotGroup _snapshotGroup = null)
        {
            // The as-cast yields null both when no driver is registered for the wrapper type and
            // when the registered one has other type arguments.
            ISelectionDriver<SnapshotGroupHeaderWrapper, SnapshotGroup> sgDriver =
                TypeToDriverHelper.GetSelectionUiDriver(typeof(SnapshotGroupHeaderWrapper)) as ISelectionDriver<SnapshotGroupHeaderWrapper, SnapshotGroup>;
            if (sgDriver == null)
            {
                return null;
            }
            // The argument is ignored; headers come from the header driver, given an empty
            // wrapper.
            return sgDriver.GetColumnHeaders(new SnapshotGroupHeaderWrapper());
        }

        public ListViewItem CreateLvi(SnapshotGroup _snapshotGroup)
        {
            ISelectionDriver<SnapshotGroupHeaderWrapper, SnapshotGroup> sgDriver =
              TypeToDriverHelper.GetSelectionUiDriver(typeof(SnapshotGroupHeaderWrapper)) as ISelectionDriver<SnapshotGroupHeaderWrapper, SnapshotGroup>;
            if (sgDriver == null)
            {
                return null;
            }
            // Returns null when no header driver is found, so the list view gets a single null
            // entry in that case.
            return sgDriver.CreateLvi(_snapshotGroup);
        }

        public void EditSelection(SnapshotGroup _snapshotGroup)
        {
            #region try edit the snapshot group
            try
            {
                #region cannot edit while session is in progress
                // Checked before any wizard is built, so nothing changes while a session runs; the
                // refusal is both logged as an error event and shown in a warning box.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(
                    new rIoTEvent(EventType.Error,
                        "Unable to edit snapshot group while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit snapshot group while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                #region create edit snapshot group wizard
                // The wizard is stored on ExplorerForm, replacing any earlier one. The completion
                // handler is attached before ShowDialog, which blocks until the wizard closes, so
                // the handler is in place when the wizard completes.
                ExplorerForm.Wizard = new WizardForm { StartPosition = FormStartPosition.CenterParent };
                ExplorerForm.Wizard.WizardCompleted += editSnapshotGroupWizard_WizardCompleted;
                ExplorerForm.Wizard.Text = "Edit Snapshot Group";
                // Pages are keyed 1 and 2 and both receive the group being edited.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditSnapshotGroupPage1(_snapshotGroup));
                ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditSnapshotGroupPage2(_snapshotGroup));
                ExplorerForm.Wizard.LoadWizard();
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
                #endregion
            }
            catch (Exception ex)
            {
                // The exception text from ToString, stack trace included, is shown to the user.
                var eef = new ExtendedErrorForm(string.Format("There was an error with editing the snapshot group: {0}", ex), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
            #endregion
        }

        public void DeleteSelection(SnapshotGroup _snapshotGroup)
        {
            #region try delete the snapshot group
            try
            {
                #region cannot delete while session is in progress
                // Same refusal as for editing, checked before the confirmation prompt.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(
                    new rIoTEvent(EventType.Error,
                        "Unable to delete snapshot group while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete snapshot group while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                #endregion

                #region create message box
                var dialogResult = MessageBox.Show(ExplorerForm.GRef,
                    "Are you sure to delete the snapshot group?", "Delete Snapshot Group", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                #endregion
                #region return if don't delete
                // With YesNo buttons only No returns here; Yes goes on to delete.
                if (dialogResult == DialogResult.No)
                {
                    return;
                }
                #endregion
                #region try delete the snapshot group
                string errorMessage;
                // errorMessage is reused for the save step, which overwrites it.
                if (!DeleteSnapshotGroup(_snapshotGroup, out errorMessage))
                {
                    var eef = new ExtendedErrorForm(string.Format("There was an error with deleting the snapshot group:{0}", errorMessage), true);
                    eef.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                #endregion
                #region then save project
                // Saving runs only after a successful delete; if saving fails, the group is
                // already gone from the configuration and the tree.
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    var eef = new ExtendedErrorForm(string.Format("There was an error with saving the project: {0}", errorMessage), true);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
                #endregion
            }
            catch (Exception ex)
            {
                var eef = new ExtendedErrorForm("There was an error with deleting the snapshot group: " + ex, true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
            #endregion
        }

        /// <summary>
        /// Runs when the edit wizard completes; it depends on the wizard pages having filled
        /// SnapshotGroupProps.
        /// </summary>
        private void editSnapshotGroupWizard_WizardCompleted()
        {
            #region try edit snapshot group
            try
            {
                #region return if new snapshot group is null
                // A null group means the wizard left no result, so nothing is changed and the
                // props are left as they are.
                if (SnapshotGroupProps.SnapshotGroup == null)
                {
                    return;
                }
                #endregion

                #region then try overwrite existing snapshot group
                string errorMessage;
                // NameBeforeEdit is the key the group was stored under before the edit; the update
                // uses it to find and replace the old entry.
                if (!UpdateExistingSnapshotGroup(SnapshotGroupProps.SnapshotGroup, SnapshotGroupProps.NameBeforeEdit, out errorMessage))
                {
                    var eef = new ExtendedErrorForm(string.Format("There was an error with editing the snapshot group: {0}",
                        errorMessage), true);
                    eef.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                #endregion
                #region save project
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    var eef = new ExtendedErrorForm(string.Format("There was an error with saving the project: {0}", errorMessage), true);
                    eef.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                #endregion

                #region if all went well, reset props
                // The props are cleared only after both the update and the save succeed; on any
                // failure they keep their values.
                SnapshotGroupProps.NameBeforeEdit = null;
                SnapshotGroupProps.SnapshotGroup = null;
                #endregion
            }
            catch (Exception ex)
            {
                var eef = new ExtendedErrorForm(string.Format("There was an error with editing snapshot group: {0}", ex), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
            #endregion
        }

        /// <summary>
        /// Replaces the stored group, which may have been renamed, and returns false with a message
        /// on failure instead of throwing.
        /// </summary>
        public bool UpdateExistingSnapshotGroup(SnapshotGroup _snapshotGroup, string _nameBeforeEdit,
            out string _errorMessage)
        {
            #region init out params
            _errorMessage = null;
            #endregion

            #region try update snapshot group
            try
            {
                #region if name of snapshot group different than what it was before
                // The overwrite check runs only on a rename, since keeping the name simply
                // replaces the group's own entry.
                if (_nameBeforeEdit != _snapshotGroup.Name)
                {
                    #region check if can overwrite
                    if (!SnapshotGroupHeaderUiDriver.GRef.CanOverwriteSnapshotGroup(_snapshotGroup, out _errorMessage, true))
                    {
                        return false;
                    }
                    #endregion
                }
                #endregion

                // Stays null when no group was stored under the old name; UpdateTreeView then
                // receives null as the old group.
                SnapshotGroup temp = null;
                #region remove the existing snapshot group
                // Example: renaming "A" to "B" passes the overwrite check, removes "A" into temp,
                // stores the edited group under "B", and hands the tree update temp so the old
                // node can be found.
                if (rIoTConfig.GRef.SnapshotGroups.ContainsKey(_nameBeforeEdit))
                {
                    rIoTConfig.GRef.SnapshotGroups.TryRemove(_nameBeforeEdit, out temp);
                }
                #endregion

                #region add the new snapshot group
                // The indexer adds the key or overwrites it, so an unchanged name simply puts the
                // edited group back under the same key.
                rIoTConfig.GRef.SnapshotGroups[_snapshotGroup.Name] = _snapshotGroup;
                #endregion

                #region update tree view
                // The old group is passed along with the new one so the header driver can find the
                // node still tagged with the old object.
                SnapshotGroupHeaderUiDriver.GRef.UpdateTreeView(_snapshotGroup, temp, _snapshotGroup.Name);
                #endregion

                #region return true
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
            #endregion
        }

        /// <summary>
        /// Deletes by the group's current Name; returns false with a message instead of throwing.
        /// </summary>
        public bool DeleteSnapshotGroup(SnapshotGroup _snapshotGroup, out string _errorMessage)
        {
            #region init out params
            _errorMessage = null;
            #endregion

            #region try delete snapshot group
            try
            {
                #region remove the snapshot group from the config
                // If no group is stored under that name, false is returned and neither the
                // configuration nor the tree is touched.
                if (rIoTConfig.GRef.SnapshotGroups.ContainsKey(_snapshotGroup.Name))
                {
                    SnapshotGroup throwAway;
                    rIoTConfig.GRef.SnapshotGroups.TryRemove(_snapshotGroup.Name, out throwAway);
                }
                else
                {
                    _errorMessage = "Snapshot group with given name does not exist.";
                    return false;
                }
                #endregion

                #region remove the snapshot group and its children from the tree view
                // Runs only after removal from the configuration succeeds, so the tree never loses
                // a group the configuration still holds.
                SnapshotGroupHeaderUiDriver.GRef.RemoveFromTreeView(_snapshotGroup);
                #endregion
                #region return true
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception, from the configuration or the tree update, is returned as its
                // full text.
                _errorMessage = ex.ToString();
                return false;
            }
            #endregion
        }
    }
}
