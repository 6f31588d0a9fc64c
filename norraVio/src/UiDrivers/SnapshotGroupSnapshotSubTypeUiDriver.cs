/*
 * Drives the explorer UI for the snapshots that sit under a snapshot group's mapping-type branch.
 * The constructor registers the driver for SnapshotGroupSubTypeWrapper selections and for Snapshot
 * tree nodes, adds a node for every snapshot of every configured group, and only then publishes
 * itself through GRef. Selecting a wrapper fills the list view with the group's snapshots of the
 * wrapper's mapping type, one row each from CreateLvi. The tree methods find nodes by their Tag
 * through the tree-view helper, so a node is reachable only through the object it was tagged with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using rIoTShared;
using rIoTShared.SnapshotGroups;
using rIoTUi.Helpers;
using norraVio.UiDrivers.Wrappers;

namespace norraVio.UiDrivers
{
    public class SnapshotGroupSnapshotSubTypeUiDriver : UiDriver, ISelectionDriver<SnapshotGroupSubTypeWrapper, Snapshot>,
        ITreeViewDriver<Snapshot>
    {

        /// <summary>
        /// Used as the Name of both the list items and the tree nodes created for snapshots.
        /// </summary>
        private const string SnapshotUiNodeName = "snapshot";

        /// <summary>
        /// Assigned at the end of the constructor, so it stays null until a driver is built and
        /// points to the newest one afterwards.
        /// </summary>
        public static SnapshotGroupSnapshotSubTypeUiDriver GRef { get; internal set; }

        public SnapshotGroupSnapshotSubTypeUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            #region add this driver to type to driver
            TypeToDriverHelper.AddSelectionUiDriver(typeof (SnapshotGroupSubTypeWrapper), this);
            TypeToDriverHelper.AddTreeViewDriver(typeof(Snapshot), this);
            #endregion

            #region add all snapshots to the tree view
            // Reads the loaded configuration at construction, so snapshots added later must go
            // through AddToTreeView to appear.
            foreach (var sg in rIoTConfig.GRef.SnapshotGroups.Values)
            {
                foreach (var snapshot in sg.Snapshots.Values)
                {
                    AddToTreeView(snapshot);
                }
            }
            #endregion

            #region set the ref
            GRef = this;
            #endregion
        }

        /// <summary>
        /// Both arguments are ignored; every menu item is hidden and disabled, so no action is
        /// offered for a snapshot branch.
        /// </summary>
        public void FilterMenuItems(SnapshotGroupSubTypeWrapper _sgstw, bool _isLeft)
        {
            menuItemHelper.DisableAndHideAllMenuItems();
        }

        public void Selected(SnapshotGroupSubTypeWrapper _sgstw)
        {
            #region set column headers
            listViewHelper.SetColumnHeaders(GetColumnHeaders());
            #endregion

            #region update the list view items
            List<ListViewItem> items = new List<ListViewItem>();
            // Example: a group holding snapshot A (Email) and B (ServerStream), selected through
            // an Email wrapper, lists only A.
            foreach (Snapshot snapshot in _sgstw.SnapshotGroup.Snapshots.Values.Where(sm => sm.MappingType == _sgstw.MappingType))
            {
                items.Add(CreateLvi(snapshot));
            }
            listViewHelper.SetItems(items.ToArray());
            #endregion
        }

        /// <summary>
        /// The argument is ignored; the four headers are fixed and their order matches the subitems
        /// CreateLvi appends.
        /// </summary>
        public List<String> GetColumnHeaders(SnapshotGroupSubTypeWrapper _sgstw = null)
        {
            List<string> retval = new List<string>();
            retval.Add("Name");
            retval.Add("Snapshot Type");
            retval.Add("Window Seconds");
            retval.Add("Mapping Type");
            return retval;
        }

        public ListViewItem CreateLvi(Snapshot _snapshot)
        {
            // Row cells are name, window type, window seconds and mapping type; Enum.GetName
            // yields null for a value the enum does not define.
            var retval = new ListViewItem(_snapshot.Name) { SubItems = { Enum.GetName(typeof(SnapshotWindowType), _snapshot.WindowType), _snapshot.WindowSeconds.ToString(), Enum.GetName(typeof(MappingType), _snapshot.MappingType) }, Name = SnapshotUiNodeName, Tag = _snapshot };
            return retval;
        }

        public TreeNode AddToTreeView(Snapshot _snapshot)
        {
            // The parent is looked up with a newly built wrapper, so it is found only if the
            // helper matches wrappers holding the same group and mapping type; the parent node
            // must already be in the tree, since its ImageIndex is read.
            var snapshotGroupSnapshotTypeWrapper = new SnapshotGroupSubTypeWrapper(_snapshot.ParentSnapshotGroup, _snapshot.MappingType);
            TreeNode node = treeViewHelper.GetTreeNodeByTag(snapshotGroupSnapshotTypeWrapper);

            var toAdd = treeViewHelper.AddTreeNode(node, SnapshotUiNodeName, _snapshot.Name, _snapshot, node.ImageIndex);
            refreshUi(toAdd);
            return toAdd;
        }

        public TreeNode UpdateTreeView(Snapshot _snapshot, Snapshot _oldSnapshot, String _newText)
        {
            // Tries the old snapshot first, then the new one, so the call also works when the node
            // has already been retagged; returns null if neither finds a node.
            TreeNode node = treeViewHelper.GetTreeNodeByTag(_oldSnapshot);
            if (node == null)
            {
                node = treeViewHelper.GetTreeNodeByTag(_snapshot);
            }

            if (node == null)
            {
                return null;
            }

            treeViewHelper.SetTreeNodeTag(node, _snapshot);
            treeViewHelper.SetTreeNodeText(node, _newText);
            refreshUi(node);
            return node;
        }

        public bool RemoveFromTreeView(Snapshot _snapshot)
        {
            // Any exception from the delete is swallowed and reported as false; the UI refresh
            // runs only on success.
            try
            {
                treeViewHelper.DeleteTreeNodeByTag(_snapshot);
                refreshUi(null);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
