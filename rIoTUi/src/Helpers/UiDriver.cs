/*
 * Abstract base that gives each UI driver the menu, tree and list helpers plus a refresh callback,
 * all supplied once through the constructor and kept for subclasses.
 */
#region Using Directives


#endregion

namespace rIoTUi.Helpers
{
    public abstract class UiDriver
    {
        #region Delegates

        /// <summary>
        /// Callers may omit the argument, which then defaults to null.
        /// </summary>
        public delegate void RefreshUi(object _newAddedControl = null);

        #endregion

        #region Member Variables

        protected MenuItemHelper menuItemHelper;
        protected TreeViewHelper treeViewHelper;
        protected ListViewHelper listViewHelper;
        protected RefreshUi refreshUi;

        #endregion

        #region Constructors

        public UiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi)
        {
            menuItemHelper = _menuItemHelper;
            treeViewHelper = _treeViewHelper;
            listViewHelper = _listViewHelper;
            refreshUi = _refreshUi;
        }

        #endregion
    }
}
