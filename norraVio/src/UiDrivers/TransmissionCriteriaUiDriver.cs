/*
 * Drives the explorer UI for one transmission criteria node: it registers itself as the selection,
 * edit/delete and copy/paste driver for TransmissionCriteria, limits the context menu, fills the
 * list view, and runs the edit and delete flows. Column headers, list items, column prefixes and
 * pasting are handed to whichever drivers are registered for TransmissionCriteriaHeaderWrapper.
 * Editing opens a wizard, and its completion handler reads the result from the static
 * TransmissionCriteriaProps, writes it into rIoTConfig.GRef.TransmissionCriterias, updates the
 * tree and saves the project. Deleting removes the entry, moves stream mapping groups that used it
 * to "default", and saves. Both flows refuse to run while a session is in progress.
 */
#region Using Directives

using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditTransmissionCriteria;
using rIoTShared;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace norraVio.UiDrivers
{
    public class TransmissionCriteriaUiDriver : UiDriver, ISelectionDriver<TransmissionCriteria, TransmissionCriteria>,
        IEditAndDeleteDriver<TransmissionCriteria>, ICopyPasteDriver<TransmissionCriteria>
    {
        #region Members

        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed driver.
        /// </summary>
        public static TransmissionCriteriaUiDriver GRef { get; internal set; }        

        #endregion

        #region Constructors

        public TransmissionCriteriaUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper, _treeViewHelper,
            _listViewHelper, _refreshUi)
        {
            // add as a selection driver
            TypeToDriverHelper.AddSelectionUiDriver(typeof(TransmissionCriteria), this);

            // add as an edit and delete driver
            TypeToDriverHelper.AddEditAndDeleteDriver(typeof(TransmissionCriteria), this);

            // add as a copy and paste driver
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(TransmissionCriteria), this);

            // Each new instance overwrites GRef; other code reaching this driver statically gets
            // the last one built.
            GRef = this;
        }

        #endregion

        #region Methods

        #region Selection

        public void FilterMenuItems(TransmissionCriteria _transmissionCriteria, bool _isLeft)
        {
            // All menu items are hidden first, so only Delete and Edit remain for this node.
            menuItemHelper.DisableAndHideAllMenuItems();

            // Only these two options are allowed for a single criteria node.
            List<MenuOption> menuOptions = new List<MenuOption>()
            {
                MenuOption.Delete,
                MenuOption.Edit
            };
            List<MenuOption> shownMenuOptions = new List<MenuOption>();
            string nodeName = "transmission criteria";

            // The helper gets an empty first argument, the node label, the allowed options, an
            // empty list and the side that was clicked.
            menuItemHelper.FilterMenuItems(string.Empty, nodeName, menuOptions, shownMenuOptions, _isLeft);
        }

        public void Selected(TransmissionCriteria _transmissionCriteria)
        {
            // The list view is reset to the header wrapper's columns and filled with exactly one
            // row for the selected criteria.
            listViewHelper.SetColumnHeaders(GetColumnHeaders());
            listViewHelper.SetItems(new ListViewItem[] { CreateLvi(_transmissionCriteria) });
        }

        public List<string> GetColumnHeaders(TransmissionCriteria _transmissionCriteria = null)
        {
            // The `as` cast gives null if nothing is registered for the wrapper type or the
            // registered driver has another generic shape.
            ISelectionDriver<TransmissionCriteriaHeaderWrapper, TransmissionCriteria> driver =
                TypeToDriverHelper.GetSelectionUiDriver(typeof(TransmissionCriteriaHeaderWrapper))
                as ISelectionDriver<TransmissionCriteriaHeaderWrapper, TransmissionCriteria>;
            if (driver == null)
            {
                // Callers get null headers rather than an exception when the header driver is
                // missing.
                return null;
            }
            // A new empty wrapper is passed, so the headers do not depend on any particular
            // criteria.
            return driver.GetColumnHeaders(new TransmissionCriteriaHeaderWrapper());
        }

        public ListViewItem CreateLvi(TransmissionCriteria _transmissionCriteria)
        {
            // Same lookup as GetColumnHeaders, so the row and the columns come from one driver.
            ISelectionDriver<TransmissionCriteriaHeaderWrapper, TransmissionCriteria> driver =
                TypeToDriverHelper.GetSelectionUiDriver(typeof(TransmissionCriteriaHeaderWrapper))
                as ISelectionDriver<TransmissionCriteriaHeaderWrapper, TransmissionCriteria>;
            if (driver == null)
            {
                return null;
            }
            // Unlike the headers, the row is built from the actual criteria passed in.
            return driver.CreateLvi(_transmissionCriteria);
        }

        #endregion

        #region Edit and Delete

        public void EditSelection(TransmissionCriteria _transmissionCriteria)
        {
            try
            {
                // Editing is blocked during a session: the problem is logged as an error event and
                // also shown as a warning dialog.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTShared.rIoTEvent(rIoTShared.EventType.Error,
                        "Unable to edit transmission criteria while session is in progress. Please disconnect from target, then try again."),
                        false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit transmission criteria while session is in progress. Please disconnect from target, then try again.",
                        "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A new wizard replaces whatever ExplorerForm.Wizard held before.
                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                // The handler is attached before the wizard is shown; the edit is applied only
                // when the wizard reports completion, not in this method.
                ExplorerForm.Wizard.WizardCompleted += new WizardForm.WizardCompletedEventHandler(editTransmissionCriteriaWizard_WizardCompleted);
                ExplorerForm.Wizard.Text = "Edit Transmission Criteria";
                // Page 1 is built with the selected criteria so the wizard starts from its current
                // values.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditTransmissionCriteriaPage1(_transmissionCriteria));
                ExplorerForm.Wizard.LoadWizard();
                // Modal to the explorer form, so the user cannot work elsewhere while editing.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                // Any exception from building or showing the wizard ends up here with its full
                // text.
                ExtendedErrorForm error = new ExtendedErrorForm("There was an error with editing the transmission criteria: " + ex.ToString(), true);
                error.ShowDialog(ExplorerForm.GRef);
            }
        }

        public void DeleteSelection(TransmissionCriteria _transmissionCriteria)
        {
            try
            {
                // Same session guard as editing, checked before the confirmation so no prompt
                // appears during a session.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTShared.rIoTEvent(rIoTShared.EventType.Error,
                        "Unable to delete transmission criteria while session is in progress. Please disconnect from target, then try again."),
                        false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete transmission criteria while session is in progress. Please disconnect from target, then try again.",
                        "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only an explicit No cancels; Yes continues to the delete.
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete the transmission criteria? " +
                    "If a mapping relies on this criteria, its criteria will be changed to \"default\"",
                    "Delete Transmission Criteria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                string errorMessage; 
                // On failure nothing has been removed, no groups are reassigned and nothing is
                // saved.
                if (!DeleteTransmissionCriteria(_transmissionCriteria, out errorMessage))
                {
                    ExtendedErrorForm error = new ExtendedErrorForm("There was an error with deleting the transmission criteria: " + errorMessage, true);
                    error.ShowDialog(ExplorerForm.GRef);
                    return;
                }

                // all streammapping groups using this transmission should change to default
                TransmissionCriteria defaultTransmissionCriteria = rIoTConfig.GRef.TransmissionCriterias["default"];
                // This runs after the entry is gone from the dictionary; a group changes only when
                // its criteria is == the instance that was deleted.
                foreach (rIoTShared.StreamMappingGroups.StreamMappingGroup smg in 
                    rIoTConfig.GRef.StreamMappingGroups.Values)
                {
                    if (smg.TransmissionCriteria == _transmissionCriteria)
                    {
                        smg.TransmissionCriteria = defaultTransmissionCriteria;
                    }
                }

                // One save after both the removal and the reassignment, so the project file gets
                // both; if saving fails, the in-memory changes stay.
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    ExtendedErrorForm error = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    error.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm error = new ExtendedErrorForm("There was an error with deleting the transmission criteria: " + ex.ToString(), true);
                error.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Reads the wizard's result from the static TransmissionCriteriaProps rather than from the
        /// wizard itself.
        /// </summary>
        private void editTransmissionCriteriaWizard_WizardCompleted()
        {
            try
            {
                // With no criteria in the props there is nothing to apply, and the method returns
                // quietly.
                if (TransmissionCriteriaProps.TransmissionCriteria == null)
                {
                    return;
                }
                string errorMessage;
                // NameBeforeEdit lets the update find the old dictionary entry when the criteria
                // was renamed.
                if (!UpdateExistingTransmissionCriteria(TransmissionCriteriaProps.TransmissionCriteria,
                    TransmissionCriteriaProps.NameBeforeEdit, out errorMessage))
                {
                    ExtendedErrorForm error = new ExtendedErrorForm("There was an error with editing the transmission criteria: " + errorMessage, true);
                    error.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    ExtendedErrorForm error = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    error.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                // The props are cleared only when both the update and the save succeed; an early
                // return or an exception leaves them as they were.
                TransmissionCriteriaProps.NameBeforeEdit = null;
                TransmissionCriteriaProps.TransmissionCriteria = null;
            }
            catch (Exception ex)
            {
                ExtendedErrorForm error = new ExtendedErrorForm("There was an error with editing the transmission criteria: " + ex.ToString(), true);
                error.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Returns false with a message instead of throwing, so the wizard handler can show the
        /// error.
        /// </summary>
        public bool UpdateExistingTransmissionCriteria(TransmissionCriteria _transmissionCriteria, string _nameBeforeEdit, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // The overwrite check runs only on a rename. Renaming "a" to "b" asks whether "b"
                // may be written; keeping the name "a" replaces its own entry without the check.
                if (_nameBeforeEdit != _transmissionCriteria.Name &&
                    !TransmissionCriteriaHeaderUiDriver.GRef.CanOverwriteTransmissionCriteria(_transmissionCriteria, out _errorMessage, true))
                {
                    return false;
                }
                TransmissionCriteria oldTransmissionCriteria = null;
                // If the old name is not present, oldTransmissionCriteria stays null and the
                // criteria is simply added under its new name.
                if (rIoTConfig.GRef.TransmissionCriterias.ContainsKey(_nameBeforeEdit))
                {
                    rIoTConfig.GRef.TransmissionCriterias.TryRemove(_nameBeforeEdit, out oldTransmissionCriteria);
                }
                // Indexer assignment adds the key or replaces an existing value.
                rIoTConfig.GRef.TransmissionCriterias[_transmissionCriteria.Name] = _transmissionCriteria;
                // The tree gets the new criteria, the removed one (possibly null) and the new name
                // so it can replace or add the node.
                TransmissionCriteriaHeaderUiDriver.GRef.UpdateTreeView(_transmissionCriteria, oldTransmissionCriteria, _transmissionCriteria.Name);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception becomes a false result carrying its full text.
                _errorMessage = ex.ToString();
                return false;
            }
        }

        public bool DeleteTransmissionCriteria(TransmissionCriteria _transmissionCriteria, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // "default" stays, as delete all and the paste parser also keep it.
                if (_transmissionCriteria.Name == "default")
                {
                    _errorMessage = "Cannot delete the default transmission criteria definition.";
                    return false;
                }
                // The checker's own message is kept and prefixed with the criteria's name.
                if (DependencyChecker.TransmissionCriteriaDependencyExists(_transmissionCriteria, out _errorMessage))
                {
                    _errorMessage = "Cannot delete the transmission criteria named " + _transmissionCriteria.Name + ": " + _errorMessage;
                    return false;
                }
                // Checked after the dependency test, so a missing entry is reported only when no
                // dependency blocked the delete.
                if (!rIoTConfig.GRef.TransmissionCriterias.ContainsKey(_transmissionCriteria.Name))
                {
                    _errorMessage = "Could not find the transmission criteria named " + _transmissionCriteria.Name + ".";
                    return false;
                }
                TransmissionCriteria transmissionCriteria;
                // The TryRemove result is ignored because ContainsKey was just checked.
                rIoTConfig.GRef.TransmissionCriterias.TryRemove(_transmissionCriteria.Name, out transmissionCriteria);
                // The tree node goes only after the dictionary entry has been removed.
                TransmissionCriteriaHeaderUiDriver.GRef.RemoveFromTreeView(_transmissionCriteria);
                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        #endregion

        #region Copy and Paste

        public bool CopyLviToClipboard(TransmissionCriteria _transmissionCriteria, out string _errorMessage)
        {
            // Looks up the selection driver registered for TransmissionCriteria, which the
            // constructor registers as this instance.
            ISelectionDriver<TransmissionCriteria, TransmissionCriteria> driver =
                TypeToDriverHelper.GetSelectionUiDriver(typeof(TransmissionCriteria))
                as ISelectionDriver<TransmissionCriteria, TransmissionCriteria>;
            if (driver == null)
            {
                _errorMessage = "Could not copy the list view items because no selection driver could be found for the type selected.";
                return false;
            }
            // Copies every list view item, using the header wrapper's prefix, which may be null if
            // that driver is missing.
            return listViewHelper.CopyAllLviToClipboard(GetColumnPrefix(_transmissionCriteria),
                driver.GetColumnHeaders(_transmissionCriteria), out _errorMessage);
        }

        /// <summary>
        /// The criteria argument is not used; pasting always goes through the header wrapper's
        /// driver with a new empty wrapper.
        /// </summary>
        public bool PasteAndCreate(TransmissionCriteria _transmissionCriteria, string _inputText, out string _errorMessage)
        {
            ICopyPasteDriver<TransmissionCriteriaHeaderWrapper> driver =
                TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(TransmissionCriteriaHeaderWrapper))
                as ICopyPasteDriver<TransmissionCriteriaHeaderWrapper>;
            if (driver == null)
            {
                _errorMessage = "Could not paste the list view items because no copy and paste driver could be found for the type selected.";
                return false;
            }
            return driver.PasteAndCreate(new TransmissionCriteriaHeaderWrapper(), _inputText, out _errorMessage);
        }

        /// <summary>
        /// Returns null when no copy/paste driver of the expected type is registered for the
        /// wrapper.
        /// </summary>
        public string GetColumnPrefix(TransmissionCriteria _transmissionCriteria)
        {
            ICopyPasteDriver<TransmissionCriteriaHeaderWrapper> driver =
                TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(TransmissionCriteriaHeaderWrapper))
                as ICopyPasteDriver<TransmissionCriteriaHeaderWrapper>;
            if (driver == null)
            {
                return null;
            }
            return driver.GetColumnPrefix(new TransmissionCriteriaHeaderWrapper());
        }

        #endregion

        #endregion
    }
}
