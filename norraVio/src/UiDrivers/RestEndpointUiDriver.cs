/*
 * Drives the explorer's menus, list view, edit wizard, delete and copy/paste for REST endpoints,
 * and registers this instance under the RestEndpoint type for the selection, edit/delete and
 * copy/paste roles. Column headers, list rows, paste and column prefixes are not built here. They
 * are delegated to whichever drivers are registered for RestMapTemplateBase, passing the
 * endpoint's template or the endpoint. Editing hands the endpoint to the wizard pages through the
 * static RestEndpointProps slots, and the completion handler reads them back, re-keys the endpoint
 * in rIoTConfig, updates the tree and saves. Deleting checks the session, asks for confirmation,
 * checks dependencies, removes the endpoint from the template's dictionary and the tree, then
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace norraVio.UiDrivers {
    /// <summary>
    /// The selection driver uses RestEndpoint for both type arguments, while the template drivers
    /// it delegates to use RestMapTemplateBase with RestEndpoint as the item type.
    /// </summary>
    public class RestEndpointUiDriver : rIoTUi.Helpers.UiDriver,
                                                rIoTUi.Helpers.ISelectionDriver<rIoTShared.RestApi.RestEndpoint, rIoTShared.RestApi.RestEndpoint>,
                                                rIoTUi.Helpers.IEditAndDeleteDriver<rIoTShared.RestApi.RestEndpoint>,
                                                rIoTUi.Helpers.ICopyPasteDriver<rIoTShared.RestApi.RestEndpoint> {
        /// <summary>
        /// Assigned by the constructor, so it holds the most recently constructed instance and
        /// stays null until one exists.
        /// </summary>
        public static RestEndpointUiDriver GRef { get; internal set; }

        // -------------------------------------------- //
        //                 Constructor                  //
        // -------------------------------------------- //
        public RestEndpointUiDriver(rIoTUi.Helpers.MenuItemHelper _menuItemHelper, rIoTUi.Helpers.TreeViewHelper _treeViewHelper, rIoTUi.Helpers.ListViewHelper _listViewHelper, RefreshUi _refreshUi) :
                                                base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi) {
            // Lookups by typeof(RestEndpoint) in TypeToDriverHelper return this instance from here
            // on, including the lookup made in CopyLviToClipboard.
            rIoTUi.Helpers.TypeToDriverHelper.AddSelectionUiDriver(typeof(rIoTShared.RestApi.RestEndpoint), this);
            rIoTUi.Helpers.TypeToDriverHelper.AddEditAndDeleteDriver(typeof(rIoTShared.RestApi.RestEndpoint), this);
            rIoTUi.Helpers.TypeToDriverHelper.AddCopyPasteUiDriver(typeof(rIoTShared.RestApi.RestEndpoint), this);

            // Set after registration, so GRef and the helper registrations refer to the same
            // instance.
            GRef = this;
        }

        // -------------------------------------------- //
        //               Filter Menu Items              //
        // -------------------------------------------- //
        public void FilterMenuItems(rIoTShared.RestApi.RestEndpoint _restEndpoint, bool _isLeft) {
            // Everything is hidden first, so only the options listed below survive filtering; the
            // endpoint argument itself is not used.
            menuItemHelper.DisableAndHideAllMenuItems();

            // Menu Options
            List<rIoTUi.Helpers.MenuOption> enabledOptions = new List<rIoTUi.Helpers.MenuOption> { rIoTUi.Helpers.MenuOption.Edit, rIoTUi.Helpers.MenuOption.Delete };
            // Only Edit and Delete go in the enabled list; the visible list is passed empty.
            List<rIoTUi.Helpers.MenuOption> visibleOptions = new List<rIoTUi.Helpers.MenuOption>();

            // Type Name
            string typeName = "REST endpoint";

            // Filter
            menuItemHelper.FilterMenuItems(string.Empty, typeName, enabledOptions, visibleOptions, _isLeft);
        }

        // -------------------------------------------- //
        //             Selection Driver Logic           //
        // -------------------------------------------- //
        public void Selected(rIoTShared.RestApi.RestEndpoint _restEndpoint) {
            // The list view always shows exactly one row, the selected endpoint, under the
            // template driver's column headers.
            listViewHelper.SetColumnHeaders(GetColumnHeaders(_restEndpoint));
            listViewHelper.SetItems(new ListViewItem[] { CreateLvi(_restEndpoint) });
        }

        public List<string> GetColumnHeaders(rIoTShared.RestApi.RestEndpoint _restEndpoint) {
            // Asks the driver registered for RestMapTemplateBase, not this class, for the headers
            // of the endpoint's template, so endpoint rows share their template's columns. Null is
            // returned when no driver is registered or the registered one does not implement the
            // interface with RestEndpoint as item type.
            rIoTUi.Helpers.ISelectionDriver<rIoTShared.RestApi.RestMapTemplateBase, rIoTShared.RestApi.RestEndpoint> selectionDriver = rIoTUi.Helpers.TypeToDriverHelper.GetSelectionUiDriver(typeof(rIoTShared.RestApi.RestMapTemplateBase)) as rIoTUi.Helpers.ISelectionDriver<rIoTShared.RestApi.RestMapTemplateBase, rIoTShared.RestApi.RestEndpoint>;
            if (selectionDriver == null) {
                return null;
            }

            return selectionDriver.GetColumnHeaders(_restEndpoint.RestMapTemplate);
        }

        public ListViewItem CreateLvi(rIoTShared.RestApi.RestEndpoint _restEndpoint) {
            // Same lookup as GetColumnHeaders, but the template driver receives the endpoint
            // itself rather than its template.
            rIoTUi.Helpers.ISelectionDriver<rIoTShared.RestApi.RestMapTemplateBase, rIoTShared.RestApi.RestEndpoint> selectionDriver = rIoTUi.Helpers.TypeToDriverHelper.GetSelectionUiDriver(typeof(rIoTShared.RestApi.RestMapTemplateBase)) as rIoTUi.Helpers.ISelectionDriver<rIoTShared.RestApi.RestMapTemplateBase, rIoTShared.RestApi.RestEndpoint>;
            if (selectionDriver == null) {
                return null;
            }

            return selectionDriver.CreateLvi(_restEndpoint);
        }

        public void EditSelection(rIoTShared.RestApi.RestEndpoint _restEndpoint) {
            try {
                // The session check comes before any wizard state is touched; the refusal is both
                // logged as an error event and shown as a warning.
                if (norraVio.Utility.SessionHandler.State == norraVio.Utility.SessionState.SessionInProgress) {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTShared.rIoTEvent(rIoTShared.EventType.Error, "Unable to edit REST endpoint while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to edit REST endpoint while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Set REST Endpoint
                WizardTemplates.AddOrEditRestEndpoint.RestEndpointProps.RestEndpoint = _restEndpoint;

                // WizardForm Settings
                ExplorerForm.Wizard = new rIoTUi.Wizard.WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                // A new WizardForm is created on each edit, so the completion handler is attached
                // to that form only once.
                ExplorerForm.Wizard.WizardCompleted += new rIoTUi.Wizard.WizardForm.WizardCompletedEventHandler(editRestEndpointWizard_WizardCompleted);
                ExplorerForm.Wizard.Text = "Edit REST Endpoint";

                // Add Pages
                ExplorerForm.Wizard.WizardPages.Add(1, new WizardTemplates.AddOrEditRestEndpoint.AddOrEditRestEndpointPage1(_restEndpoint.RestMapTemplate, _restEndpoint));
                ExplorerForm.Wizard.WizardPages.Add(2, new WizardTemplates.AddOrEditRestEndpoint.AddOrEditRestEndpointPage2(_restEndpoint));

                // Start the Wizard
                ExplorerForm.Wizard.LoadWizard();
                // Blocks until the wizard closes; saving happens in the WizardCompleted handler,
                // not after this call.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex) {
                // Any exception, including one thrown while building pages, is shown with its full
                // ToString text.
                rIoTUi.ExtendedErrorForm eef = new rIoTUi.ExtendedErrorForm("There was an error with editing the REST endpoint: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        public void DeleteSelection(rIoTShared.RestApi.RestEndpoint _restEndpoint) {
            try {
                if (norraVio.Utility.SessionHandler.State == norraVio.Utility.SessionState.SessionInProgress) {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTShared.rIoTEvent(rIoTShared.EventType.Error, "Unable to delete REST endpoint while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete REST endpoint while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Are you sure?
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete the REST endpoint?", "Delete REST Endpoint", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                // Delete
                string errorMessage;
                // All checks and the in-memory removal happen in DeleteRestEndpoint; on failure
                // nothing is saved.
                if (!DeleteRestEndpoint(_restEndpoint, out errorMessage)) {
                    rIoTUi.ExtendedErrorForm eef1 = new rIoTUi.ExtendedErrorForm("There was an error with deleting REST endpoint: " + errorMessage, true);
                    eef1.ShowDialog(ExplorerForm.GRef);
                    return;
                }

                // Save Project
                if (!ExplorerDriver.SaveExistingProject(out errorMessage)) {
                    rIoTUi.ExtendedErrorForm eef = new rIoTUi.ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                    return;
                }
            }
            catch (Exception ex) {
                rIoTUi.ExtendedErrorForm eef = new rIoTUi.ExtendedErrorForm("There was an error with deleting REST endpoint: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        private void editRestEndpointWizard_WizardCompleted() {
            try {
                // Nothing is written when the slot is null.
                if (WizardTemplates.AddOrEditRestEndpoint.RestEndpointProps.RestEndpoint == null) {
                    return;
                }

                // Editing Endpoint
                string errorMessage;
                // The name recorded before the edit lets a renamed endpoint be moved from its old
                // key to its new one.
                if (!UpdateExistingRestEndpoint(WizardTemplates.AddOrEditRestEndpoint.RestEndpointProps.RestEndpoint, WizardTemplates.AddOrEditRestEndpoint.RestEndpointProps.NameBeforeEdit, out errorMessage)) {
                    rIoTUi.ExtendedErrorForm eef1 = new rIoTUi.ExtendedErrorForm("There was an error with editing REST endpoint: " + errorMessage, true);
                    eef1.ShowDialog(ExplorerForm.GRef);
                    return;
                }

                // Save Project
                if (!ExplorerDriver.SaveExistingProject(out errorMessage)) {
                    rIoTUi.ExtendedErrorForm eef = new rIoTUi.ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                    return;
                }

                // Done
                WizardTemplates.AddOrEditRestEndpoint.RestEndpointProps.NameBeforeEdit = null;
                WizardTemplates.AddOrEditRestEndpoint.RestEndpointProps.RestEndpoint = null;
            }
            catch (Exception ex) {
                rIoTUi.ExtendedErrorForm eef = new rIoTUi.ExtendedErrorForm("There was an error with editing REST endpoint: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        // -------------------------------------------- //
        //                    Helpers                   //
        // -------------------------------------------- //
        public bool UpdateExistingRestEndpoint(rIoTShared.RestApi.RestEndpoint _restEndpoint, string _nameBeforeEdit, out string _errorMessage) {
            _errorMessage = null;

            try {
                // Can we overwrite this name?
                bool overwrite = _nameBeforeEdit == _restEndpoint.Name ? true : RestMapTemplateUiDriver.GRef.CanOverwriteRestEndpoint(_restEndpoint, out _errorMessage, true);
                if (!overwrite) {
                    return false;
                }

                // Get the original item
                rIoTShared.RestApi.RestEndpoint removedRestEndpoint = null;
                // The old key is removed only if present, otherwise removedRestEndpoint stays
                // null.
                if (rIoTShared.rIoTConfig.GRef.RestMapTemplateDictionaries[_restEndpoint.RestMapTemplate].ContainsKey(_nameBeforeEdit)) {
                    rIoTShared.rIoTConfig.GRef.RestMapTemplateDictionaries[_restEndpoint.RestMapTemplate].TryRemove(_nameBeforeEdit, out removedRestEndpoint);
                }

                // Add it to our rIoTConfig
                rIoTShared.rIoTConfig.GRef.RestMapTemplateDictionaries[_restEndpoint.RestMapTemplate][_restEndpoint.Name] = _restEndpoint;

                // Update the TreeView
                RestMapTemplateUiDriver.GRef.UpdateTreeView(_restEndpoint, removedRestEndpoint, _restEndpoint.Name);

                // Return
                return true;
            } catch (Exception ex) {
                // Exceptions are returned as text instead of thrown; any dictionary change made
                // before the exception is not undone.
                _errorMessage = ex.ToString();
                return false;
            }
        }

        public bool DeleteRestEndpoint(rIoTShared.RestApi.RestEndpoint _restEndpoint, out string _errorMessage) {
            _errorMessage = null;

            try {
                // Check for dependency
                if (norraVio.Utility.DependencyChecker.RestEndpointDependencyExists(_restEndpoint, out _errorMessage)) {
                    _errorMessage = "Cannot delete the REST endpoint named " + _restEndpoint.GetNameWithTemplate() + ": " + _errorMessage;
                    return false;
                }

                // Make sure it even exists
                if (!rIoTShared.rIoTConfig.GRef.RestMapTemplateDictionaries[_restEndpoint.RestMapTemplate].ContainsKey(_restEndpoint.Name)) {
                    _errorMessage = "Could not find the REST endpoint named " + _restEndpoint.GetNameWithTemplate() + " in it's template mapping dictionary.";
                    return false;
                }

                // Delete
                rIoTShared.RestApi.RestEndpoint removedRestEndpoint;
                // The TryRemove result is ignored because the key was confirmed just above.
                rIoTShared.rIoTConfig.GRef.RestMapTemplateDictionaries[_restEndpoint.RestMapTemplate].TryRemove(_restEndpoint.Name, out removedRestEndpoint);

                // Update TreeView
                RestMapTemplateUiDriver.GRef.RemoveFromTreeView(_restEndpoint);

                // Return
                return true;
            } catch (Exception ex) {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        // -------------------------------------------------- //
        //                Copy / Paste Driver Logic           //
        // -------------------------------------------------- //
        public bool CopyLviToClipboard(rIoTShared.RestApi.RestEndpoint _restEndpoint, out string _errorMessage) {
            // Get the selection driver
            rIoTUi.Helpers.ISelectionDriver<rIoTShared.RestApi.RestEndpoint, rIoTShared.RestApi.RestEndpoint> selectionDriver = rIoTUi.Helpers.TypeToDriverHelper.GetSelectionUiDriver(typeof(rIoTShared.RestApi.RestEndpoint)) as rIoTUi.Helpers.ISelectionDriver<rIoTShared.RestApi.RestEndpoint, rIoTShared.RestApi.RestEndpoint>;
            if (selectionDriver == null) {
                _errorMessage = "Could not copy the list view items because no selection driver could be found for the type selected.";
                return false;
            }

            // Copy all Lvi
            return listViewHelper.CopyAllLviToClipboard(GetColumnPrefix(_restEndpoint), selectionDriver.GetColumnHeaders(_restEndpoint), out _errorMessage);
        }

        public bool PasteAndCreate(rIoTShared.RestApi.RestEndpoint _restEndpoint, string _inputText, out string _errorMessage) {
            // Pasting is delegated wholly to the template's copy/paste driver, which receives the
            // endpoint's template, not the endpoint.
            rIoTUi.Helpers.ICopyPasteDriver<rIoTShared.RestApi.RestMapTemplateBase> copyAndPasteDriver = rIoTUi.Helpers.TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(rIoTShared.RestApi.RestMapTemplateBase)) as rIoTUi.Helpers.ICopyPasteDriver<rIoTShared.RestApi.RestMapTemplateBase>;
            if (copyAndPasteDriver == null) {
                _errorMessage = "Could not paste the list view items because no copy and paste driver could be found for the type selected.";
                return false;
            }

            return copyAndPasteDriver.PasteAndCreate(_restEndpoint.RestMapTemplate, _inputText, out _errorMessage);
        }

        public string GetColumnPrefix(rIoTShared.RestApi.RestEndpoint _restEndpoint) {
            // Returns null when no copy/paste driver is registered for RestMapTemplateBase.
            rIoTUi.Helpers.ICopyPasteDriver<rIoTShared.RestApi.RestMapTemplateBase> copyAndPasteDriver = rIoTUi.Helpers.TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(rIoTShared.RestApi.RestMapTemplateBase)) as rIoTUi.Helpers.ICopyPasteDriver<rIoTShared.RestApi.RestMapTemplateBase>;
            if (copyAndPasteDriver == null) {
                return null;
            }

            return copyAndPasteDriver.GetColumnPrefix(_restEndpoint.RestMapTemplate);
        }
    }
}
