/*
 * Builds and drives the event-criteria part of the UI. It creates a header tree node under the
 * root, with one child node per EventCriteriaType value. It also fills a list view with those same
 * types when the header is selected. The constructor must run before the selection and tree
 * callbacks are used, because it creates the header node that AddToTreeView looks up as parent. It
 * also registers this instance with the shared driver lookup for both wrapper types. Every tree
 * change ends by invoking the base class refreshUi callback.
 */
namespace norraVio.UiDrivers {
    using norraVio.UiDrivers.Wrappers;
    using rIoTShared.EventCriteria;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using static rIoTUi.Helpers.TypeToDriverHelper;

    public class EventCriteriaHeaderUiDriver : rIoTUi.Helpers.UiDriver, rIoTUi.Helpers.ISelectionDriver<EventCriteriaHeaderWrapper, EventCriteriaSubTypeWrapper>, rIoTUi.Helpers.ITreeViewDriver<EventCriteriaSubTypeWrapper> {
        /// <summary>
        /// Points at the most recently constructed instance; it is set at the end of the
        /// constructor, after registration.
        /// </summary>
        public static EventCriteriaHeaderUiDriver GRef {
            get;
            internal set;
        }

        public EventCriteriaHeaderUiDriver (
                rIoTUi.Helpers.MenuItemHelper _menuItemHelper,
                rIoTUi.Helpers.TreeViewHelper _treeViewHelper,
                rIoTUi.Helpers.ListViewHelper _listViewHelper,
                rIoTUi.Helpers.UiDriver.RefreshUi _refreshUi,
                int _eventCriteriaHeaderImageIndex
                ) : base(
                    _menuItemHelper,
                    _treeViewHelper,
                    _listViewHelper,
                    _refreshUi
                    ) {
            // The header node is added first because each AddToTreeView call below looks it up as
            // the parent of the type nodes.
            EventCriteriaHeaderWrapper echw = new EventCriteriaHeaderWrapper();
            treeViewHelper.AddTreeNode(RootUiDriver.RootNode, echw.UiNodeName, echw.UiNodeText, echw, _eventCriteriaHeaderImageIndex);
            foreach(EventCriteriaType ect in System.Enum.GetValues(typeof(EventCriteriaType))) {
                this.AddToTreeView(new EventCriteriaSubTypeWrapper(ect));
            }

            AddSelectionUiDriver(typeof(EventCriteriaHeaderWrapper), this);
            AddTreeViewDriver(typeof(EventCriteriaSubTypeWrapper), this);
            EventCriteriaHeaderUiDriver.GRef = this;
        }

        public void FilterMenuItems(
                EventCriteriaHeaderWrapper _echw,
                bool _isLeft
                ) {
            // Both arguments are ignored, so the header offers no menu actions on either side.
            this.menuItemHelper.DisableAndHideAllMenuItems();
        }

        public void Selected(
                EventCriteriaHeaderWrapper _selectionArg = null) {
            // Rebuilds the rows from the enum rather than from the tree nodes, so the argument is
            // ignored and each row gets a fresh wrapper.
            this.listViewHelper.SetColumnHeaders(this.GetColumnHeaders());
            List<ListViewItem> lvis = new List<ListViewItem>();
            foreach(EventCriteriaType ect in System.Enum.GetValues(typeof(EventCriteriaType))) {
                lvis.Add(this.CreateLvi(new EventCriteriaSubTypeWrapper(ect)));
            }
            this.listViewHelper.SetItems(lvis.ToArray());
        }

        public List<string> GetColumnHeaders(
                EventCriteriaHeaderWrapper _selectionArg = null) {
            return new List<string>() { "Type" };
        }

        public ListViewItem CreateLvi(
                EventCriteriaSubTypeWrapper _ecstw) {
            return new ListViewItem(_ecstw.UiNodeText) {
                Name = _ecstw.UiNodeName,
                Tag = _ecstw
            };
        }

        public TreeNode AddToTreeView(EventCriteriaSubTypeWrapper _ecstw) {
            // Any exception in the lookup, the add or the refresh is swallowed and reported as a
            // null result.
            try {
                TreeNode parent = this.treeViewHelper.GetTreeNodeByTag(new EventCriteriaHeaderWrapper());
                // The image index is offset from the header's by the enum value: with header index
                // 10 and a type whose value is 2, the node gets 12.
                TreeNode tn = this.treeViewHelper.AddTreeNode(parent,
                    _ecstw.UiNodeName,
                    _ecstw.UiNodeText,
                    _ecstw,
                    parent.ImageIndex + (int)_ecstw.EventCriteriaType);
                this.refreshUi.Invoke(tn);
                return tn;
            } catch {
                return null;
            }
        }

        public TreeNode UpdateTreeView(
                EventCriteriaSubTypeWrapper _ecstw,
                EventCriteriaSubTypeWrapper _oldEcstw,
                string _newText) {
            // Looks up by the old wrapper first, then the new one, so it works whether or not the
            // tag was already replaced; null means neither is in the tree.
            TreeNode tn = this.treeViewHelper.GetTreeNodeByTag(_oldEcstw);
            if(tn == null) {
                tn = this.treeViewHelper.GetTreeNodeByTag(_ecstw);
            }
            if(tn == null) {
                return null;
            }
            this.treeViewHelper.SetTreeNodeTag(tn, _ecstw);
            this.treeViewHelper.SetTreeNodeText(tn, _newText);
            this.refreshUi.Invoke(tn);
            return tn;
        }

        public bool RemoveFromTreeView(
             EventCriteriaSubTypeWrapper _ecstw) {
            try {
                this.treeViewHelper.DeleteTreeNodeByTag(_ecstw);
                // Passes null because the removed node no longer exists; any failure in the delete
                // or the refresh returns false.
                this.refreshUi.Invoke(null);
                return true;
            } catch {
                return false;
            }
        }



    }
}
