/*
 * Handles selection of a single snapshot mapping node. It registers itself for
 * SnapshotMappingBase, clears the menu, and shows one list row. Both the column headers and the
 * row come from whatever selection driver is registered for Snapshot, used as
 * ISelectionDriver<Snapshot, SnapshotMappingBase>. As a result, a mapping is displayed with the
 * same columns as its parent snapshot's view.
 */
using rIoTShared.SnapshotGroups;
using rIoTUi.Helpers;
using System.Collections.Generic;
using System.Windows.Forms;

namespace norraVio.UiDrivers
{
    public class SnapshotGroupSnapshotMappingUiDriver : UiDriver, ISelectionDriver<SnapshotMappingBase, SnapshotMappingBase>
    {
        public static SnapshotGroupSnapshotMappingUiDriver GRef { get; internal set; }

        public SnapshotGroupSnapshotMappingUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            TypeToDriverHelper.AddSelectionUiDriver(typeof(SnapshotMappingBase), this);

            GRef = this;
        }

        public void FilterMenuItems(SnapshotMappingBase _snapshotMapping, bool _isLeft)
        {
            // A mapping offers no menu actions, so every item stays disabled and hidden.
            menuItemHelper.DisableAndHideAllMenuItems();

            return;
        }

        public void Selected(SnapshotMappingBase _snapshotMapping)
        {
            listViewHelper.SetColumnHeaders(GetColumnHeaders(_snapshotMapping));
            // Only the selected mapping is listed, as a single row.
            listViewHelper.SetItems(new ListViewItem[] { CreateLvi(_snapshotMapping) });
        }

        public List<string> GetColumnHeaders(SnapshotMappingBase _snapshotMapping)
        {
            // If no driver is registered for Snapshot, or the registered one does not implement
            // this generic interface, the cast gives null and so does this method.
            ISelectionDriver<Snapshot, SnapshotMappingBase> selectionDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(Snapshot)) as ISelectionDriver<Snapshot, SnapshotMappingBase>;

            if (selectionDriver == null)
            {
                return null;
            }

            // Headers come from the parent snapshot, so the mapping's single row lines up with the
            // columns shown for that snapshot.
            return selectionDriver.GetColumnHeaders(_snapshotMapping.ParentSnapshot);
        }

        public ListViewItem CreateLvi(SnapshotMappingBase _snapshotMapping)
        {
            ISelectionDriver<Snapshot, SnapshotMappingBase> selectionDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(Snapshot)) as ISelectionDriver<Snapshot, SnapshotMappingBase>;

            if (selectionDriver == null)
            {
                return null;
            }

            return selectionDriver.CreateLvi(_snapshotMapping);
        }
    }
}
