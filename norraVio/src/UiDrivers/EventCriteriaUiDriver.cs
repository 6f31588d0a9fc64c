/*
 * Drives the explorer UI for one selected event criteria: it shows the criteria in the list view,
 * edits and deletes it, and copies and pastes it. The constructor registers it as the selection,
 * edit-and-delete and copy-paste driver for EventCriteriaBase. Column layout, row content, column
 * prefix and paste are delegated to drivers registered for EventCriteriaSubTypeWrapper, built from
 * the criteria's Type. Editing opens a modal two-page wizard. Its completion handler reads the
 * result from the shared static EventCriteriaProps, updates the type dictionary and tree node,
 * then saves the project. Edit and delete are refused while a session is in progress.
 */
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.EventCriteria;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace norraVio.UiDrivers
{
    public class EventCriteriaUiDriver : UiDriver, ISelectionDriver<EventCriteriaBase, EventCriteriaBase>, IEditAndDeleteDriver<EventCriteriaBase>, ICopyPasteDriver<EventCriteriaBase>
    {
        /// <summary>
        /// Holds the most recently constructed instance, assigned at the end of the constructor; it
        /// stays null until one is built.
        /// </summary>
        public static EventCriteriaUiDriver GRef { get; internal set; }

        #region Main
        /// <summary>
        /// After construction, any lookup for EventCriteriaBase in the three driver registries
        /// returns this instance.
        /// </summary>
        public EventCriteriaUiDriver(
            MenuItemHelper _menuItemHelper,
            TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper,
            UiDriver.RefreshUi _refreshUi
            )
            : base(
                  _menuItemHelper,
                  _treeViewHelper,
                  _listViewHelper,
                  _refreshUi
                  )
        {
            // add Ui driver to global Ui driver dictionary for this type
            TypeToDriverHelper.AddSelectionUiDriver(typeof(EventCriteriaBase), this);
            TypeToDriverHelper.AddEditAndDeleteDriver(typeof(EventCriteriaBase), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(EventCriteriaBase), this);

            // set static object to this instance
            GRef = this;
        }

        /// <summary>
        /// Filters menu items by the column item selected.
        /// </summary>
        /// <param name="_eventCriteria"></param>
        public void FilterMenuItems(EventCriteriaBase _eventCriteria, bool _isLeft)
        {
            // disable all menu items
            menuItemHelper.DisableAndHideAllMenuItems();

            // Edit and Delete are the only options offered for an event criteria. The second list
            // stays empty, so unlike the root driver nothing here depends on session state.
            List<MenuOption> cmiOptions = new List<MenuOption>
            {
                MenuOption.Edit,
                MenuOption.Delete
            };

            List<MenuOption> emiOptions = new List<MenuOption>();

            string logText = "event criteria";

            // enable all context menu tool strip items that apply
            menuItemHelper.FilterMenuItems(string.Empty, logText, cmiOptions, emiOptions, _isLeft);
        }
        #endregion

        #region Misc.
        /// <summary>
        /// Used to populate the list view and potentially also fill in the driven control when a tree node is selected
        /// </summary>
        /// <param name="_eventCriteria"></param>
        public void Selected(
            EventCriteriaBase _eventCriteria
            )
        {
            // set the list view to the correct column layout
            listViewHelper.SetColumnHeaders(GetColumnHeaders(_eventCriteria));

            // clear and repopulate the list view
            listViewHelper.SetItems(new ListViewItem[] { CreateLvi(_eventCriteria) });
        }

        /// <summary>
        /// Returns a list of sting for the expected width of the list view control columns
        /// </summary>
        public List<string> GetColumnHeaders(EventCriteriaBase _eventCriteria)
        {
            // A missing registration, or a registered driver that lacks this generic interface,
            // makes the "as" cast null and the method returns null. Otherwise all criteria of the
            // same Type get the same headers, because only the Type goes into the wrapper.
            ISelectionDriver<EventCriteriaSubTypeWrapper, EventCriteriaBase> selectionUiDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(EventCriteriaSubTypeWrapper)) as ISelectionDriver<EventCriteriaSubTypeWrapper, EventCriteriaBase>;

            if (selectionUiDriver == null)
                return null;

            return selectionUiDriver.GetColumnHeaders(new EventCriteriaSubTypeWrapper(_eventCriteria.Type));
        }

        /// <summary>
        /// Returns a list of strings that contains an array of attributes to display in the list view control for a given object wrapper
        /// </summary>
        public ListViewItem CreateLvi(EventCriteriaBase _eventCriteria)
        {
            // The same lookup as in GetColumnHeaders, but here the criteria object itself is
            // passed, so the row shows this instance's values.
            ISelectionDriver<EventCriteriaSubTypeWrapper, EventCriteriaBase> selectionUiDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(EventCriteriaSubTypeWrapper)) as ISelectionDriver<EventCriteriaSubTypeWrapper, EventCriteriaBase>;

            if (selectionUiDriver == null)
                return null;

            return selectionUiDriver.CreateLvi(_eventCriteria);
        }
        #endregion

        #region Edit And Delete
        /// <summary>
        /// Opens the Wizard that edits this event criteria.
        /// </summary>
        /// <param name="_eventCriteria"></param>
        public void EditSelection(EventCriteriaBase _eventCriteria)
        {
            // Any exception from building or showing the wizard is reported through the catch
            // below rather than propagated to the caller.
            try
            {
                // The check runs before any wizard is created, so nothing is opened or changed
                // during a session. The message is logged as an error event and also shown as a
                // warning box.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Unable to edit event criteria while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit event criteria while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Each edit replaces ExplorerForm.Wizard with a new form. The completion handler
                // is attached before the pages load and the form is shown.
                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                ExplorerForm.Wizard.WizardCompleted += editEventCriteriaWizard_WizardCompleted;

                // A Type not listed here leaves the wizard with whatever default title WizardForm
                // has.
                switch (_eventCriteria.Type)
                {
                    case EventCriteriaType.ChangeInValue:
                        ExplorerForm.Wizard.Text = "Edit Change In Value Event Criteria";
                        break;
                    case EventCriteriaType.Deadband:
                        ExplorerForm.Wizard.Text = "Edit Deadband Event Criteria";
                        break;
                    case EventCriteriaType.EqualToValue:
                        ExplorerForm.Wizard.Text = "Edit Equal To Value Event Criteria";
                        break;
                    case EventCriteriaType.GreaterThan:
                        ExplorerForm.Wizard.Text = "Edit Greater Than Event Criteria";
                        break;
                    case EventCriteriaType.LessThan:
                        ExplorerForm.Wizard.Text = "Edit Less Than Event Criteria";
                        break;
                    case EventCriteriaType.Periodic:
                        ExplorerForm.Wizard.Text = "Edit Periodic Event Criteria";
                        break;
                }

                // The shared static props carry state across the wizard. The completion handler
                // later reads EventCriteria and NameBeforeEdit from this same object.
                WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.Type = _eventCriteria.Type;

                // Both pages receive the same criteria instance and are keyed 1 and 2 in
                // WizardPages.
                ExplorerForm.Wizard.WizardPages.Add(1, new WizardTemplates.AddOrEditEventCriteria.AddOrEditEventCriteriaPage1(_eventCriteria));
                ExplorerForm.Wizard.WizardPages.Add(2, new WizardTemplates.AddOrEditEventCriteria.AddOrEditEventCriteriaPage2(_eventCriteria));

                ExplorerForm.Wizard.LoadWizard();

                // Shown modally, owned by the explorer form.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes into the error form.
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with editing an event criteria: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// If the user selects no, nothing occurs. If the user selects yes, the event criteria is deleted.
        /// </summary>
        /// <param name="_eventCriteria"></param>
        public void DeleteSelection(EventCriteriaBase _eventCriteria)
        {
            try
            {
                // As in EditSelection, the session check comes first, so no confirmation is asked
                // and nothing is deleted during a session.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Unable to delete event criteria while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete event criteria while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // Only an explicit No aborts; a Yes answer continues to the delete.
                DialogResult dialogResult = MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete the event criteria?", "Delete Event Criteria", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogResult == DialogResult.No)
                    return;

                string error;

                // A failed delete shows its error but does not return, so the project save below
                // still runs.
                if (!DeleteEventCriteria(_eventCriteria, out error))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting event criteria: " + error, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                }

                if (!ExplorerDriver.SaveExistingProject(out error))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + error, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting event criteria: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Runs when the edit wizard signals completion. If the props hold no edited criteria,
        /// nothing is updated, saved or cleared.
        /// </summary>
        private void editEventCriteriaWizard_WizardCompleted()
        {
            try
            {
                if (WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.EventCriteria == null)
                    return;

                string error;

                // NameBeforeEdit supplies the old dictionary key, so a renamed criteria can be
                // found under its previous name.
                if (!UpdateExistingEventCriteria(WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.EventCriteria, WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.NameBeforeEdit, out error))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with editing event criteria: " + error, true);
                    eef.ShowDialog(ExplorerForm.GRef);

                    return;
                }

                if (!ExplorerDriver.SaveExistingProject(out error))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + error, true);
                    eef.ShowDialog(ExplorerForm.GRef);

                    return;
                }

                // The props are cleared only after both the update and the save succeed. On either
                // failure they are left as they were.
                WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.NameBeforeEdit = null;
                WizardTemplates.AddOrEditEventCriteria.EventCriteriaProps.EventCriteria = null;
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with editing event criteria: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }
        /// <summary>
        /// Also updates the tree view item, with the to the new name (even if the name is the same)
        /// </summary>
        /// <returns></returns>
        public bool UpdateExistingEventCriteria(
            EventCriteriaBase _eventCriteria,
            string _nameBeforeEdit,
            out string _errorMessage
            )
        {
            // Reports through the return value and _errorMessage instead of throwing. It is null
            // on success, a validation message, or exception text.
            _errorMessage = null;

            try
            {
                // first if the name is going to change, make sure that the new unique name doesn't already exist
                if (_nameBeforeEdit != _eventCriteria.Name)
                {
                    // The uniqueness check runs only when the name changed, and it fails before
                    // the dictionary is touched. With an unchanged name the entry is simply
                    // replaced under the same key.
                    if (!EventCriteriaSubTypeUiDriver.GRef.CanOverwriteEventCriteria(_eventCriteria, out _errorMessage, true))
                        return false;
                }

                // remove previous dictionary entry
                EventCriteriaBase eventCriteriaBase = null;

                // Example: renaming "A" to "B" removes key "A", storing the removed object in
                // eventCriteriaBase, then sets key "B". If "A" is absent, eventCriteriaBase stays
                // null and only the new key is written. The removed object is passed to
                // UpdateTreeView as the old tag to locate the existing node.
                if (rIoTConfig.GRef.EventCriteriaTypeDictionaries[_eventCriteria.Type].ContainsKey(_nameBeforeEdit))
                {
                    rIoTConfig.GRef.EventCriteriaTypeDictionaries[_eventCriteria.Type].TryRemove(_nameBeforeEdit, out eventCriteriaBase);
                }

                // add new dictionary entry
                rIoTConfig.GRef.EventCriteriaTypeDictionaries[_eventCriteria.Type][_eventCriteria.Name] = _eventCriteria;

                // update tree view proper node
                EventCriteriaSubTypeUiDriver.GRef.UpdateTreeView(_eventCriteria, eventCriteriaBase, _eventCriteria.Name);

                // True means the dictionary and tree were updated. Saving the project is left to
                // the caller.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from indexing a Type missing from
                // EventCriteriaTypeDictionaries, becomes a false result with its text.
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletion happens only if no dependency is reported and the name exists in its type's
        /// dictionary. It then removes the dictionary entry and the tree node, in that order.
        /// </summary>
        public bool DeleteEventCriteria(EventCriteriaBase _eventCriteria, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                // The checker's own message is kept and prefixed with the criteria's name and
                // type.
                if (DependencyChecker.EventCriteriaDependencyExists(_eventCriteria, out _errorMessage))
                {
                    _errorMessage = "Cannot delete the event criteria named " + _eventCriteria.GetNameWithType() + ": " + _errorMessage;
                    return false;
                }

                // When the name is missing, false is returned before either the dictionary or the
                // tree view is modified.
                if (!rIoTConfig.GRef.EventCriteriaTypeDictionaries[_eventCriteria.Type].ContainsKey(_eventCriteria.Name))
                {
                    _errorMessage = "Could not find the event criteria named " + _eventCriteria.GetNameWithType() + " in it's event criteria type dictionary.";
                    return false;
                }

                // remove entry from dictionary
                EventCriteriaBase eventCriteriaBase;
                // The removed value is not used afterwards; removal is keyed by the current Name.
                rIoTConfig.GRef.EventCriteriaTypeDictionaries[_eventCriteria.Type].TryRemove(_eventCriteria.Name, out eventCriteriaBase);

                // remove the appropriate tree view item
                EventCriteriaSubTypeUiDriver.GRef.RemoveFromTreeView(_eventCriteria);

                // Saving the project after a delete is done by the caller, as DeleteSelection
                // does.
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are converted to false plus their full text, as in
                // UpdateExistingEventCriteria.
                _errorMessage = ex.ToString();
                return false;
            }
        }

        #endregion

        #region Copy And Paste
        /// <summary>
        /// Copies the list view contents with headers from the driver registered for
        /// EventCriteriaBase, which is this instance after construction unless another registration
        /// replaced it. The prefix comes from GetColumnPrefix and may be null when no subtype
        /// copy-paste driver is registered.
        /// </summary>
        public bool CopyLviToClipboard(EventCriteriaBase _eventCriteria, out string _errorMessage)
        {
            // get the selection driver
            ISelectionDriver<EventCriteriaBase, EventCriteriaBase> selectionUiDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(EventCriteriaBase)) as ISelectionDriver<EventCriteriaBase, EventCriteriaBase>;

            // This null case is the only failure handled here. Other failures come from
            // CopyAllLviToClipboard through its return value and _errorMessage.
            if (selectionUiDriver == null)
            {
                _errorMessage = "Could not copy the list view items because no selection driver could be found for the type selected.";
                return false;
            }

            // now get the aggregated column headers and list view items
            return listViewHelper.CopyAllLviToClipboard(GetColumnPrefix(_eventCriteria), selectionUiDriver.GetColumnHeaders(_eventCriteria), out _errorMessage);
        }

        /// <summary>
        /// Paste work is delegated to the copy-paste driver for EventCriteriaSubTypeWrapper. It
        /// receives a wrapper built from the selected criteria's Type, so the criteria's own values
        /// are not used.
        /// </summary>
        public bool PasteAndCreate(EventCriteriaBase _eventCriteria, string _inputText, out string _errorMessage)
        {
            // get the copy and paste driver
            ICopyPasteDriver<EventCriteriaSubTypeWrapper> copyAndPasteUiDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(EventCriteriaSubTypeWrapper)) as ICopyPasteDriver<EventCriteriaSubTypeWrapper>;

            // A missing or mismatched driver registration yields false with a message, and nothing
            // is pasted.
            if (copyAndPasteUiDriver == null)
            {
                _errorMessage = "Could not paste the list view items because no copy and paste driver could be found for the type selected.";
                return false;
            }

            EventCriteriaSubTypeWrapper eventCriteriaSubType = new EventCriteriaSubTypeWrapper(_eventCriteria.Type);

            return copyAndPasteUiDriver.PasteAndCreate(eventCriteriaSubType, _inputText, out _errorMessage);
        }

        /// <summary>
        /// Returns null when no copy-paste driver for EventCriteriaSubTypeWrapper is registered.
        /// Otherwise the prefix depends only on the criteria's Type.
        /// </summary>
        public string GetColumnPrefix(EventCriteriaBase _eventCriteria)
        {
            // get the copy and paste driver
            ICopyPasteDriver<EventCriteriaSubTypeWrapper> copyAndPasteUiDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(EventCriteriaSubTypeWrapper)) as ICopyPasteDriver<EventCriteriaSubTypeWrapper>;

            if (copyAndPasteUiDriver == null)
            {
                return null;
            }

            EventCriteriaSubTypeWrapper eventCriteriaSubType = new EventCriteriaSubTypeWrapper(_eventCriteria.Type);

            return copyAndPasteUiDriver.GetColumnPrefix(eventCriteriaSubType);
        }
        #endregion
    }
}
