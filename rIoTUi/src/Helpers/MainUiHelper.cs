/*
 * Holds the current UI selection and turns user actions into calls on drivers found by the runtime
 * type of the selected object's tag. ItemSelected is set by list clicks through ListViewHelper.
 * TagSelected and TreeNodeTagSelected are derived from the stored selection, and their types are
 * the keys for the TypeToDriverHelper registries. Each handler calls a fixed method name on its
 * driver by reflection and passes the tag; copy and paste read an out error message back from the
 * argument array. Tree selection does its driver work on a worker task under the shared refresh
 * lock and can cancel a running dynamic refresh, while list selection runs inline. Failures show
 * ExtendedErrorForm dialogs owned by parentForm.
 */
#region Using Directives

using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using rIoT2.UI.Shared.Extensions;

#endregion

namespace rIoTUi.Helpers
{
    public class MainUiHelper
    {
        #region Delegates

        /// <summary>
        /// Supplied by the owner to stop a running dynamic refresh; it is called from the worker
        /// task while refreshUiLock is held.
        /// </summary>
        public delegate void CancelDynamicRefresh();

        #endregion

        #region Member Variables

        /// <summary>
        /// Lock object shared with the owner. Tree-selection tasks take it, so they run one at a
        /// time and never alongside other code holding the same lock.
        /// </summary>
        object refreshUiLock;
        CancelDynamicRefresh cancelDynamicRefresh;
        /// <summary>
        /// Tag of the last tree selection, compared by reference. It is written on the calling
        /// thread and read by the tasks to drop work a later selection has superseded.
        /// </summary>
        object previouslySelectedTag;

        #endregion

        #region Properties

        /// <summary>
        /// A ListViewItem from list clicks, or a TreeNode; the property is typed as ICloneable,
        /// which both implement.
        /// </summary>
        public ICloneable ItemSelected
        {
            get; set;
        }
        
        /// <summary>
        /// null when ItemSelected is null; otherwise the tag resolved by GetLastSelectedItemsTag.
        /// </summary>
        public object TagSelected
        {
            get
            {
                if (ItemSelected == null) { return null; }

                return ItemSelected.GetLastSelectedItemsTag();
            }
        }

        /// <summary>
        /// Key for the driver lookups. It is null whenever TagSelected is null, and the registries'
        /// dictionaries reject a null key.
        /// </summary>
        public Type TypeOfTagSelected
        {
            get
            {
                if (TagSelected == null) { return null; }

                return TagSelected.GetType();
            }
        }

        /// <summary>
        /// TreeViewSelectedLogic sets this from ItemSelected and list clicks leave it alone, so
        /// paste keeps targeting the last tree node.
        /// </summary>
        public TreeNode TreeNodeSelected
        {
            get; set;
        }

        public object TreeNodeTagSelected
        {
            get
            {
                if (TreeNodeSelected == null) { return null; }

                return TreeNodeSelected.GetLastSelectedItemsTag();
            }
        }

        public Type TypeOfTreeNodeTagSelected
        {
            get
            {
                if (TreeNodeTagSelected == null) { return null; }

                return TreeNodeTagSelected.GetType();
            }
        }

        Form parentForm
        {
            get; set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// _cancelDynamicRefresh may be null, and then selection changes cancel nothing.
        /// _refreshUiLock must be non-null because lock throws on null.
        /// </summary>
        public MainUiHelper(Form _parentForm, object _refreshUiLock, CancelDynamicRefresh _cancelDynamicRefresh = null)
        {
            parentForm = _parentForm;
            refreshUiLock = _refreshUiLock;
            cancelDynamicRefresh = _cancelDynamicRefresh;
        }

        #endregion

        #region Event Raisers

        /// <summary>
        /// On a worker task, so the UI thread is not blocked, cancels any refresh for the old item,
        /// then runs the driver's FilterMenuItems and Selected.
        /// </summary>
        public void TreeViewSelectedLogic()
        {
            // This catch covers only the synchronous part; exceptions inside the task go to the
            // task's own catch.
            try
            {
                if (ItemSelected == null) { return; }

                // A selection that is not a TreeNode, such as a ListViewItem, sets
                // TreeNodeSelected to null.
                TreeNodeSelected = ItemSelected as TreeNode;

                // Reference comparison on object: reselecting the same tag object does not count
                // as a change, so the running refresh is kept.
                bool userChangedSelection = TagSelected != previouslySelectedTag;
                previouslySelectedTag = TagSelected;
                // Taken now: the task may run after later selections have changed TagSelected.
                object tagSelected = TagSelected;

                // The task is not awaited. The method returns at once, and errors from the task
                // surface only through the dialog below.
                Task.Run(() =>
                    {
                        try
                        {
                            lock (refreshUiLock)
                            {
                                // The tasks may run in any order: one that a later selection
                                // superseded does nothing, and the current one cancels the refresh
                                // that any earlier task started.
                                if (tagSelected != previouslySelectedTag) { return; }

                                if (userChangedSelection && cancelDynamicRefresh != null)
                                {
                                    cancelDynamicRefresh();
                                }

                                var selectionUiDriver = TypeToDriverHelper.GetSelectionUiDriver(tagSelected?.GetType());

                                if (selectionUiDriver == null) { return; }

                                // GetMethod looks up by name alone, so the driver needs exactly
                                // one public method with this name; overloads throw
                                // AmbiguousMatchException, which is caught below.
                                var filterMenuItemsMethodInfo = selectionUiDriver.GetType().GetMethod(TypeToDriverHelper.FilterMenuItemsFunc);

                                if (filterMenuItemsMethodInfo == null) { return; }

                                // Tree selection passes true here; ListViewSelectedLogic passes
                                // false.
                                var acceptHiddenKeywords = true;
                                filterMenuItemsMethodInfo.Invoke(selectionUiDriver, new object[] { tagSelected, acceptHiddenKeywords });

                                var selectedMethodInfo = selectionUiDriver.GetType().GetMethod(TypeToDriverHelper.SelectedFunc);
                                if (selectedMethodInfo == null) { return; }

                                // Exceptions from Selected are swallowed and never reach the error
                                // dialog, while failures in FilterMenuItems do.
                                try
                                {
                                    selectedMethodInfo.Invoke(selectionUiDriver, new object[] { tagSelected });
                                }
                                catch { }
                            }
                        }
                        catch (Exception e)
                        {
                            var extendedErrorForm = new ExtendedErrorForm($"There was an error with updating the main UI after tree view item selected: {e}", true);
                            extendedErrorForm.ShowDialog(parentForm);
                        }
                    }
                );
            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with updating the main UI after tree view item selected: {e}", true);
                extendedErrorForm.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Runs inline on the caller's thread, without refreshUiLock and without cancelling
        /// refreshes, and calls only FilterMenuItems, not Selected.
        /// </summary>
        public void ListViewSelectedLogic()
        {
            try
            {
                if (ItemSelected == null) { return; }

                var selectionUiDriver = TypeToDriverHelper.GetSelectionUiDriver(TypeOfTagSelected);

                if (selectionUiDriver == null) { return; }

                var filterMenuItemsMethodInfo = selectionUiDriver.GetType().GetMethod(TypeToDriverHelper.FilterMenuItemsFunc);

                if (filterMenuItemsMethodInfo == null) { return; }

                var acceptHiddenKeywords = false;
                filterMenuItemsMethodInfo.Invoke(selectionUiDriver, new object[] { TagSelected, acceptHiddenKeywords });
            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with updating the main UI after list view item selected: {e}", true);
                extendedErrorForm.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// This handler has no catch: exceptions from the driver reach the caller wrapped in
        /// TargetInvocationException.
        /// </summary>
        public void AddClickHandler()
        {
            var addAndDeleteAllDriver = TypeToDriverHelper.GetAddAndDeleteAllDriver(TypeOfTagSelected);

            if (addAndDeleteAllDriver == null)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with adding to the selected assed: the driver to add could not be loaded.", true);
                extendedErrorForm.ShowDialog(parentForm);
                return;
            }

            addAndDeleteAllDriver.GetType().GetMethod(TypeToDriverHelper.AddToSelectionFunc).Invoke(addAndDeleteAllDriver, new object[] { TagSelected });
        }

        /// <summary>
        /// Edit and delete share one registry, while add shares its registry with delete-all.
        /// </summary>
        public void EditClickHandler()
        {
            var editAndDeleteDriver = TypeToDriverHelper.GetEditAndDeleteDriver(TypeOfTagSelected);

            if (editAndDeleteDriver == null)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with editing the selected assed: the driver to edit could not be loaded.", true);
                extendedErrorForm.ShowDialog(parentForm);
                return;
            }

            editAndDeleteDriver.GetType().GetMethod(TypeToDriverHelper.EditSelectionFunc).Invoke(editAndDeleteDriver, new object[] { TagSelected });
        }

        public void DeleteClickHandler()
        {
            var editAndDeleteDriver = TypeToDriverHelper.GetEditAndDeleteDriver(TypeOfTagSelected);

            if (editAndDeleteDriver == null)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with deleting the selected assed: the driver to delete could not be loaded.", true);
                extendedErrorForm.ShowDialog(parentForm);
                return;
            }

            editAndDeleteDriver.GetType().GetMethod(TypeToDriverHelper.DeleteSelectionFunc).Invoke(editAndDeleteDriver, new object[] { TagSelected });
        }

        public void DeleteAllClickHandler()
        {
            var addAndDeleteAllDriver = TypeToDriverHelper.GetAddAndDeleteAllDriver(TypeOfTagSelected);

            if (addAndDeleteAllDriver == null)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with deleting all children of the selected assed: the driver to delete all could not be loaded.", true);
                extendedErrorForm.ShowDialog(parentForm);
                return;
            }

            addAndDeleteAllDriver.GetType().GetMethod(TypeToDriverHelper.DeleteAllFromSelectionFunc).Invoke(addAndDeleteAllDriver, new object[] { TagSelected });
        }

        /// <summary>
        /// Copies from TagSelected, the current list or tree item, while paste targets
        /// TreeNodeTagSelected.
        /// </summary>
        public void CopyClickHandler()
        {
            try
            {
                var copyAndPasteDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(TypeOfTagSelected);

                if (copyAndPasteDriver == null)
                {
                    var extendedErrorForm = new ExtendedErrorForm($"There was an error with copying the data to the clipboard: the driver to copy could not be loaded.", true);
                    extendedErrorForm.ShowDialog(parentForm);
                    return;
                }

                var copyTreeViewMethodInfo = copyAndPasteDriver.GetType().GetMethod(TypeToDriverHelper.CopyLviToClipboardFunc);

                // Slot 1 receives the driver's out error message: reflection writes out values
                // back into this array, so the array is kept and read after Invoke.
                object[] copyTreeViewParameters = new object[2];

                copyTreeViewParameters[0] = TagSelected;
                copyTreeViewParameters[1] = null;

                // The driver method must return bool; any other return type fails this cast and
                // ends in the catch.
                bool copySuccess = (bool)copyTreeViewMethodInfo.Invoke(copyAndPasteDriver, copyTreeViewParameters);

                if (!copySuccess)
                {
                    var extendedErrorForm = new ExtendedErrorForm($"There was an error with copying the data to the clipboard: {copyTreeViewParameters[1]}", true);
                    extendedErrorForm.ShowDialog(parentForm);
                    return;
                }
            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with copying the data to the clipboard: {e}", true);
                extendedErrorForm.ShowDialog(parentForm);
            }
        }

        /// <summary>
        /// Clipboard access needs an STA thread, so the work runs on a new thread and a
        /// TaskCompletionSource passes its result back to the awaiting caller.
        /// </summary>
        public async Task<bool> PasteClickHandler()
        {
            try
            {
                var tcs = new TaskCompletionSource<bool>();

                var thread = new System.Threading.Thread(() =>
                {
                    try
                    {
                        // GetData yields null when the clipboard holds no text, and null is passed
                        // to the driver as it is.
                        var data = (string)Clipboard.GetDataObject().GetData(DataFormats.Text);

                        var copyAndPasteDriver = TypeToDriverHelper.GetCopyAndPasteUiDriver(TypeOfTreeNodeTagSelected);

                        if (copyAndPasteDriver == null)
                        {
                            var extendedErrorForm = new ExtendedErrorForm($"There was an error with pasting the data from the clipboard: the driver to paste could not be loaded.", true);
                            extendedErrorForm.ShowDialog(parentForm);
                            // Each exit sets the task's outcome exactly once; without that, the
                            // awaiting caller would never resume.
                            tcs.SetResult(false);
                            return;
                        }

                        var pasteTreeViewMethodInfo = copyAndPasteDriver.GetType().GetMethod(TypeToDriverHelper.PasteAndCreateFunc);

                        object[] pasteParameters = new object[3];

                        pasteParameters[0] = TreeNodeTagSelected;
                        pasteParameters[1] = data;
                        // Out slot for the error message, read back after Invoke as in
                        // CopyClickHandler.
                        pasteParameters[2] = null;

                        bool pasteSuccess = (bool)pasteTreeViewMethodInfo.Invoke(copyAndPasteDriver, pasteParameters);

                        if (!pasteSuccess)
                        {
                            var extendedErrorForm = new ExtendedErrorForm($"There was an error with pasting the data from the clipboard: {pasteParameters[2]}", true);
                            extendedErrorForm.ShowDialog(parentForm);
                            tcs.SetResult(false);
                            return;
                        }

                        tcs.SetResult(true);
                    }
                    catch (Exception e)
                    {
                        // The await below rethrows this, and the outer catch shows it and returns
                        // false.
                        tcs.SetException(e);
                    }
                });

                // Must be set before Start, because the apartment state cannot change once the
                // thread is running.
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();

                return await tcs.Task;

            }
            catch (Exception e)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with pasting the data from the clipboard: {e}", true);
                extendedErrorForm.ShowDialog(parentForm);

                return false;
            }
        }

        /// <summary>
        /// A missing driver returns false, but exceptions from the driver or its task reach the
        /// caller. Clone must return Task&lt;bool&gt;, or the cast below throws.
        /// </summary>
        public async Task<bool> CloneClickHandler()
        {
            var cloneUiDriver = TypeToDriverHelper.GetCloneUiDriver(TypeOfTagSelected);

            if (cloneUiDriver == null)
            {
                var extendedErrorForm = new ExtendedErrorForm($"There was an error with cloning the selected asset: the driver to clone could not be loaded.", true);
                extendedErrorForm.ShowDialog(parentForm);
                return false;
            }

            var cloneMethodInfo = cloneUiDriver.GetType().GetMethod(TypeToDriverHelper.CloneFunc);

            object[] cloneParameters = new object[1];

            cloneParameters[0] = TagSelected;

            var cloneSuccess = await (Task<bool>)cloneMethodInfo.Invoke(cloneUiDriver, cloneParameters);

            return cloneSuccess;
        }

        #endregion
    }
}
