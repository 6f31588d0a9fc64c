/*
 * Drives the explorer UI for the mappings of a single snapshot. The constructor registers the
 * driver for Snapshot selections and SnapshotMappingBase tree nodes, adds a node for every mapping
 * of every snapshot in every configured group, and then sets GRef. Selecting a snapshot shows its
 * mappings, with headers chosen by the snapshot's mapping type in GetColumnHeaders and cells
 * appended per mapping type in CreateLvi. The two switches must stay in step: each header list
 * names, in order, the cells CreateLvi writes for that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.SnapshotGroups;
using rIoTUi;
using rIoTUi.Helpers;

namespace norraVio.UiDrivers
{
    public class SnapshotGroupSnapshotUiDriver : UiDriver, ISelectionDriver<Snapshot, SnapshotMappingBase>, ITreeViewDriver<SnapshotMappingBase>
    {
        /// <summary>
        /// Used as the Name of both list items and tree nodes for mappings.
        /// </summary>
        private const string SnapshotMappingUiNodeName = "snapshotmapping";

        public static SnapshotGroupSnapshotUiDriver GRef { get; internal set; }

        public SnapshotGroupSnapshotUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            #region add this driver to type to driver
            TypeToDriverHelper.AddSelectionUiDriver(typeof (Snapshot), this);
            TypeToDriverHelper.AddTreeViewDriver(typeof(SnapshotMappingBase), this);
            #endregion

            #region add all snapshot mappings to the tree view
            // Each mapping is hung under its parent snapshot's node; if that node is not yet in
            // the tree, AddToTreeView swallows the failure and the mapping is left out.
            foreach (var sg in rIoTConfig.GRef.SnapshotGroups.Values)
            {
                foreach (var snapshot in sg.Snapshots.Values)
                {
                    foreach (var mapping in snapshot.Mappings.Values)
                    {
                        AddToTreeView(mapping);
                    }
                }
            }
            #endregion

            #region set the ref
            GRef = this;
            #endregion
        }

        /// <summary>
        /// Both arguments are ignored; all menu items are hidden and disabled for a snapshot.
        /// </summary>
        public void FilterMenuItems(Snapshot _snapshot, bool _isLeft)
        {
            menuItemHelper.DisableAndHideAllMenuItems();
        }

        public void Selected(Snapshot _snapshot)
        {
            #region set column headers
            // Headers follow the snapshot's MappingType while each row follows the mapping's own
            // Type, so columns line up only when they agree.
            listViewHelper.SetColumnHeaders(GetColumnHeaders(_snapshot));
            #endregion

            #region update the list view items
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (SnapshotMappingBase smb in _snapshot.Mappings.Values)
            {
                items.Add(CreateLvi(smb));
            }
            listViewHelper.SetItems(items.ToArray());
            #endregion
        }

        /// <summary>
        /// Example: an Email snapshot gets seven headers, four shared ones plus email address,
        /// description and custom message; any type not listed gets only "Name".
        /// </summary>
        public List<String> GetColumnHeaders(Snapshot _snapshot)
        {
            switch (_snapshot.MappingType)
            {
                case MappingType.ServerStream:
                    {
                        return new List<string> { "Name", "Mapping Type", "Client Device", "Client Stream",
                            "Server Device",
                            "Server Stream" };
                    }
                case MappingType.RestEndpoint:
                    {
                        return new List<string> { "Name", "Mapping Type", "Client Device", "Client Stream",
                            "REST Endpoint" };
                    }
                case MappingType.Email:
                    {
                        return new List<string> { "Name", "Mapping Type", "Client Device", "Client Stream",
                            "Email Address",
                            "Description",
                            "Custom Message" };
                    }
                default:
                    {
                        return new List<string> { "Name" };
                    }
            }

        }

        public ListViewItem CreateLvi(SnapshotMappingBase _snapshotMapping)
        {
            // The first four cells are common to every mapping type: name, type, client device
            // with category, and client stream.
            var retval = new ListViewItem(_snapshotMapping.Name);
            retval.SubItems.Add(Enum.GetName(typeof(MappingType), _snapshotMapping.Type));
            retval.SubItems.Add(_snapshotMapping.InputClientDevice.GetNameWithCategory());
            retval.SubItems.Add(_snapshotMapping.InputClientStream.Name);
            // Each cast assumes the Type value matches the concrete class; a mismatch throws
            // InvalidCastException. A ServerStream row ends with six cells, matching its six
            // headers; a type not handled here keeps the four common cells.
            switch (_snapshotMapping.Type)
            {
                case MappingType.ServerStream:
                    {
                        var mapping = (SnapshotServerStreamMapping) _snapshotMapping;
                        retval.SubItems.Add((mapping.ServerDevice.GetNameWithCategory()));
                        retval.SubItems.Add(mapping.ServerStream.Name);
                        break;
                    }
                case MappingType.RestEndpoint:
                    {
                        var mapping = (SnapshotRestEndpointMapping)_snapshotMapping;
                        retval.SubItems.Add(mapping.RestEndpoint.GetNameWithTemplate());
                        break;
                    }
                case MappingType.Email:
                    {
                        var mapping = (SnapshotEmailMapping) _snapshotMapping;
                        retval.SubItems.Add((mapping.EmailAddress));
                        retval.SubItems.Add((mapping.Description));
                        retval.SubItems.Add((mapping.CustomMessage));
                        break;
                    }
            }
            retval.Name = SnapshotMappingUiNodeName;
            retval.Tag = _snapshotMapping;
            return retval;
        }

        public TreeNode AddToTreeView(SnapshotMappingBase _snapshotMapping)
        {
            // Any failure, including a parent snapshot node that cannot be found, makes this
            // return null instead of throwing.
            try
            {
                #region get the parent node and add the snapshot mapping to it
                TreeNode node = treeViewHelper.GetTreeNodeByTag(_snapshotMapping.ParentSnapshot);
                var toAdd = treeViewHelper.AddTreeNode(node, SnapshotMappingUiNodeName, _snapshotMapping.Name,
                    _snapshotMapping, node.ImageIndex);
                #endregion

                #region refresh ui and return
                refreshUi(toAdd);
                return toAdd;
                #endregion
            }
            catch
            {
                return null;
            }
        }

        public TreeNode UpdateTreeView(SnapshotMappingBase _snapshotMapping, SnapshotMappingBase _oldSnapshotMapping, string _newText)
        {
            // Looks up by the old mapping first, then the new one, and returns null if neither has
            // a node; otherwise the node is retagged and renamed.
            TreeNode node = treeViewHelper.GetTreeNodeByTag(_oldSnapshotMapping);
            if (node == null)
            {
                node = treeViewHelper.GetTreeNodeByTag(_snapshotMapping);
            }

            if (node == null)
            {
                return null;
            }

            treeViewHelper.SetTreeNodeTag(node, _snapshotMapping);
            treeViewHelper.SetTreeNodeText(node, _newText);
            refreshUi(node);
            return node;
        }

        public bool RemoveFromTreeView(SnapshotMappingBase _snapshotMapping)
        {
            // Exceptions from the delete are swallowed and reported as false; the refresh runs
            // only after a successful delete.
            try
            {
                treeViewHelper.DeleteTreeNodeByTag(_snapshotMapping);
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
