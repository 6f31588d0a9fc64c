using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using rIoTUi.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace norraVio.UiDrivers
{
    /// <summary>
    /// Root level node for the Ui driver tree. The wrapper for this tree node is now RootWrapper, while the driver is now RootUiDriver.
    /// </summary>
    public class RootUiDriver : UiDriver, ISelectionDriver<RootWrapper, object>
    {
        /// <summary>
        /// This is the root level TreeNode of the user interface for the Device Dashboard. Do not delete, or it will break anything!
        /// </summary>
        public static TreeNode RootNode;
        public static RootUiDriver GRef { get; internal set; }

        #region Main
        /// <summary>
        /// Constructor, allows for convenient user interface management for this object by driving the user interface.
        /// This UI driver expects that the main form has a tree view, list view, and context menu strip.
        /// </summary>
        public RootUiDriver(
            MenuItemHelper _menuItemHelper,
            TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper,
            RefreshUi _refreshUi,
            int _rootImageIndex
            )
            : base(
                  _menuItemHelper,
                  _treeViewHelper,
                  _listViewHelper,
                  _refreshUi
                  )
        {
            RootWrapper rootWrapper = new RootWrapper();

            // add root directory, also set static reference to the root
            RootNode = treeViewHelper.AddRootLevelTreeNode(rootWrapper.UiNodeName, rootWrapper.UiNodeText, rootWrapper, _rootImageIndex);

            // add Ui driver to global Ui driver dictionary for this type
            TypeToDriverHelper.AddSelectionUiDriver(typeof(RootWrapper), this);

            GRef = this;
        }

        /// <summary>
        /// Filters menu items by the column item selected.
        /// </summary>
        /// <param name="_rw"></param>
        public void FilterMenuItems(RootWrapper _rw, bool _isLeft)
        {
            // disable all menu items
            menuItemHelper.DisableAndHideAllMenuItems();

            List<MenuOption> cmiOptions = new List<MenuOption>
            {
                MenuOption.ScanNetworkForTargets,
                MenuOption.ConnectToSpecificTarget,
                MenuOption.DisconnectFromTarget,
                MenuOption.DownloadrIoTConfigToTarget,
                MenuOption.UploadrIoTConfigFromTarget,
                MenuOption.DownloadAssetsToTarget,
                MenuOption.UploadAssetsFromTarget
            };

            List<MenuOption> emiOptions = new List<MenuOption>();

            // While scanning or in a session, scanning and connecting are disabled; outside a
            // session, disconnecting and the config and asset transfers are disabled.
            if (SessionHandler.State == SessionState.Scanning ||
                SessionHandler.State == SessionState.SessionInProgress)
            {
                // allow multi-select
                emiOptions.Add(MenuOption.ScanNetworkForTargets);
                emiOptions.Add(MenuOption.ConnectToSpecificTarget);
            }

            if (SessionHandler.State != SessionState.SessionInProgress)
            {
                // no multi-select
                emiOptions.Add(MenuOption.DisconnectFromTarget);
                emiOptions.Add(MenuOption.DownloadrIoTConfigToTarget);
                emiOptions.Add(MenuOption.UploadrIoTConfigFromTarget);
                emiOptions.Add(MenuOption.DownloadAssetsToTarget);
                emiOptions.Add(MenuOption.UploadAssetsFromTarget);
            }

            menuItemHelper.FilterMenuItems(cmiOptions, emiOptions, _isLeft);
        }

        /// <summary>
        /// Used to populate the list view and potentially also fill in the driven control when a tree node is selected
        /// </summary>
        /// <param name="_rw"></param>
        public void Selected(RootWrapper _rw = null)
        {
            // The root has no columns or rows, so selecting it only clears the list view.
            listViewHelper.ClearColumnsAndItems();
        }

        /// <summary>
        /// Returns a list of sting for the expected width of the list view control columns
        /// </summary>
        public List<string> GetColumnHeaders(RootWrapper _rw = null)
        {
            // Callers must not ask the root for columns; Selected clears the list instead.
            throw new NotImplementedException("The root node is a special case, do not create or populate the list view with items!");
        }

        /// <summary>
        /// Returns a list of strings that contains an array of attributes to display in the list view control for a given object wrapper
        /// </summary>
        public ListViewItem CreateLvi(object _selectionArg = null)
        {
            // Callers must not ask the root for a row; Selected clears the list instead.
            throw new NotImplementedException("The root node is a special case, do not create or populate the list view with items!");
        }
        #endregion
    }
}
