using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditStreamMappingGroup;
using norraVio.WizardTemplates.CloneAsset;
using rIoTShared;
using rIoTShared.StreamMappingGroups;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using norraVio.UiDrivers.Wrappers;

namespace norraVio.UiDrivers
{
    /// <summary>
    /// Collection of methods that apply to a particular Stream Mapping Model on the UI that has been selected or right-clicked
    /// </summary>
    public class StreamMappingGroupMappingUiDriver : UiDriver, ISelectionDriver<StreamMappingBase, StreamMappingBase>, IEditAndDeleteDriver<StreamMappingBase>, ICopyPasteDriver<StreamMappingBase>
    {
        /// <summary>
        /// Set by the constructor, so it always refers to the most recently constructed instance.
        /// Other drivers reach this one through it.
        /// </summary>
        public static StreamMappingGroupMappingUiDriver GRef { get; internal set; }

        public StreamMappingGroupMappingUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            // Registers this instance under StreamMappingBase, so TypeToDriverHelper lookups for
            // that type resolve here for selection, edit and delete, and copy and paste.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(StreamMappingBase), this);
            TypeToDriverHelper.AddEditAndDeleteDriver(typeof(StreamMappingBase), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(StreamMappingBase), this);
            GRef = this;
        }

        #region ISelectionDriver<StreamMappingBase, StreamMappingBase> Implementation

        /// <summary>
        /// Filters the MenuItemHelper menu items for the given Stream Mapping Model
        /// </summary>
        /// <param name="_streamMapping"></param>
        /// <param name="_isLeft"></param>
        public void FilterMenuItems(StreamMappingBase _streamMapping, bool _isLeft)
        {
            // Hides everything first so only the options listed below appear.
            menuItemHelper.DisableAndHideAllMenuItems();

            // Only Edit is shown for a single mapping. The enabled list is passed empty.
            var shownMenuOptions = new List<MenuOption> { MenuOption.Edit };
            var enabledMenuOptions = new List<MenuOption> { };

            const string menuItemFinalName = "stream mapping";
            menuItemHelper.FilterMenuItems(string.Empty, menuItemFinalName, shownMenuOptions, enabledMenuOptions, _isLeft);
        }

        /// <summary>
        /// List view shows headers and items from the given Stream Mapping Model
        /// </summary>
        /// <param name="_streamMapping"></param>
        public void Selected(StreamMappingBase _streamMapping)
        {
            listViewHelper.SetColumnHeaders(GetColumnHeaders(_streamMapping));
            listViewHelper.SetItems(new[] { CreateLvi(_streamMapping) });
        }

        /// <summary>
        /// Gets the column headers for the Stream Mapping Model's type 
        /// </summary>
        public List<string> GetColumnHeaders(StreamMappingBase _streamMapping)
        {
            // Headers come from the driver registered for StreamMappingGroupSubTypeWrapper, built
            // from the mapping's parent group and type. A single mapping therefore shares the
            // columns of its group's sub-type view. The result is null when no such driver is
            // registered.
            var streamMappingUiDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(StreamMappingGroupSubTypeWrapper)) as ISelectionDriver<StreamMappingGroupSubTypeWrapper, StreamMappingBase>;
            return streamMappingUiDriver?.GetColumnHeaders(new StreamMappingGroupSubTypeWrapper(_streamMapping.ParentStreamMappingGroup, _streamMapping.Type));
        }

        /// <summary>
        /// Creates a Stream mapping ListViewItem for the given Stream Mapping
        /// </summary>
        public ListViewItem CreateLvi(StreamMappingBase _streamMapping)
        {
            // Row creation goes to the same sub-type driver. It returns null when none is
            // registered.
            var streamMappingUiDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(StreamMappingGroupSubTypeWrapper)) as ISelectionDriver<StreamMappingGroupSubTypeWrapper, StreamMappingBase>;
            return streamMappingUiDriver?.CreateLvi(_streamMapping);
        }

        #endregion

        #region IEditAndDeleteDriver<StreamMappingBase> Implementation

        /// <summary>
        /// Begins the process of editing the given Stream Mapping, including updating the appropriate UI elements
        /// </summary>
        /// <param name="_streamMapping"></param>
        public void EditSelection(StreamMappingBase _streamMapping)
        {
            try
            {
                // Editing a single mapping only shows this message. The catch covers a failure to
                // show it.
                MessageBox.Show(ExplorerForm.GRef, "Not implemented yet! Edit stream mappings manually through editing the stream mapping group.", "Not Implemented", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm("There was an error with editing a stream mapping: " + e, true);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Deletes the given Stream Mapping Model from config reflecting it in the appropriate UI elements
        /// </summary>
        /// <param name="_streamMapping"></param>
        public void DeleteSelection(StreamMappingBase _streamMapping)
        {
            try
            {
                // Deleting is refused while a session runs. The warning goes both to the event log
                // and to a dialog.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete stream mapping while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete stream mapping while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var dialogResult = MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete the stream mapping?", "Delete Stream Mapping", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.No) return;

                if (!DeleteStreamMapping(_streamMapping, out var errorMessage))
                {
                    var extendedErrorForm = new ExtendedErrorForm("There was an error with deleting stream mapping: " + errorMessage, true);
                    extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                }
                // The project is saved after the delete step. A save error gets its own dialog.
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    var extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm("There was an error with deleting stream mapping: " + e, true);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Updates an existing Stream Mapping model in config, and reflects it on the UI
        /// </summary>
        public bool UpdateExistingStreamMapping(StreamMappingBase _streamMapping, string _nameBeforeEdit, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                //Remove the old stream mapping
                StreamMappingBase oldStreamMapping = null;
                // Removing under the pre-edit name first stops a rename from leaving the mapping
                // under both keys. If that name is absent, oldStreamMapping stays null.
                if (_streamMapping.ParentStreamMappingGroup.Mappings.ContainsKey(_nameBeforeEdit))
                    _streamMapping.ParentStreamMappingGroup.Mappings.TryRemove(_nameBeforeEdit, out oldStreamMapping);

                //Update the list with the new stream mapping
                _streamMapping.ParentStreamMappingGroup.Mappings[_streamMapping.Name] = _streamMapping;

                //update the ui asset
                StreamMappingGroupMappingSubTypeUiDriver.GRef.UpdateTreeView(_streamMapping, oldStreamMapping, _streamMapping.Name);

                return true;
            }
            catch (Exception e)
            {
                // Exceptions become the out message and a false result, so callers report them
                // through their own dialogs.
                _errorMessage = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Deletes an existing Stream Mapping model from config, and reflects it on the UI
        /// </summary>
        public bool DeleteStreamMapping(StreamMappingBase _streamMapping, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // TryRemove returns false instead of throwing when the name is missing. The tree
                // view removal runs either way.
                _streamMapping.ParentStreamMappingGroup.Mappings.TryRemove(_streamMapping.Name, out var smToRemove);

                StreamMappingGroupMappingSubTypeUiDriver.GRef.RemoveFromTreeView(_streamMapping);
                return true;
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }

        #endregion

        #region ICopyPasteDriver implementation

        /// <summary>
        /// Called when the list view needs to copy all the Stream mapping list view items
        /// </summary>
        /// <returns></returns>
        public bool CopyLviToClipboard(StreamMappingBase _streamMapping, out string _errorMessage)
        {
            // Copies every row in the list view under the sub-type's prefix and headers.
            return listViewHelper.CopyAllLviToClipboard(GetColumnPrefix(_streamMapping), GetColumnHeaders(_streamMapping), out _errorMessage);
        }

        /// <summary>
        /// Called when the Stream mapping list view needs to paste the list view items and create a group of Stream mappings
        /// </summary>
        /// <returns></returns>
        public bool PasteAndCreate(StreamMappingBase _streamMapping, string _inputText, out string _errorMessage)
        {
            // Pasting is handed to the sub-type driver for the mapping's parent group and type, so
            // pasted rows are created in that group.
            var pasteDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(StreamMappingGroupSubTypeWrapper)) as ICopyPasteDriver<StreamMappingGroupSubTypeWrapper>;
            if (pasteDriver == null)
            {
                _errorMessage = "Could not paste the list view items because no copy and paste driver could be found for the type selected.";
                return false;
            }
            return pasteDriver.PasteAndCreate(new StreamMappingGroupSubTypeWrapper(_streamMapping.ParentStreamMappingGroup, _streamMapping.Type), _inputText, out _errorMessage);
        }

        /// <summary>
        /// Gets the column header prefix from the given Stream Mapping Model, so it can add it to the list columns before copying
        /// </summary>
        public string GetColumnPrefix(StreamMappingBase _streamMapping)
        {
            var pasteDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(typeof(StreamMappingGroupSubTypeWrapper)) as ICopyPasteDriver<StreamMappingGroupSubTypeWrapper>;
            // Returns null when no copy and paste driver is registered for the sub-type wrapper.
            return pasteDriver?.GetColumnPrefix(new StreamMappingGroupSubTypeWrapper(_streamMapping.ParentStreamMappingGroup, _streamMapping.Type));
        }
        #endregion
    }
}
