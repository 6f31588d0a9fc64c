/*
 * Builds and maintains the "snapshot group" header branch of the explorer tree, and the menu and
 * list-view contents shown when that header is selected. The constructor adds the header node,
 * registers this driver with TypeToDriverHelper for the header wrapper and for SnapshotGroup, and
 * adds nodes for every group already in rIoTConfig.GRef.SnapshotGroups. Adding goes through a
 * guarded wizard whose completion handler calls AddSnapshotGroup and then saves the project.
 * AddSnapshotGroup writes the config entry first and then builds the tree nodes. UpdateTreeView
 * reconciles an existing group node against the group's current snapshots and mappings.
 */
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditSnapshotGroup;
using rIoTShared;
using rIoTShared.SnapshotGroups;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace norraVio.UiDrivers
{
    /// <summary>
    /// One driver instance serves three roles: selection handling for the header wrapper, tree
    /// building for SnapshotGroup objects, and the add and delete-all commands for the header.
    /// </summary>
    public class SnapshotGroupHeaderUiDriver : UiDriver, ISelectionDriver<SnapshotGroupHeaderWrapper, SnapshotGroup>, ITreeViewDriver<SnapshotGroup>, IAddAndDeleteAllDriver<SnapshotGroupHeaderWrapper>
    {
        /// <summary>
        /// Set at the end of the constructor, so code run from inside the constructor cannot reach
        /// this instance through GRef.
        /// </summary>
        public static SnapshotGroupHeaderUiDriver GRef { get; internal set; }

        /// <summary>
        /// Shared Name value for every group tree node and every group list row, so all of them
        /// carry the same key rather than a per-group one.
        /// </summary>
        const string snapshotGroupUiNodeName = "snapshotgroup";

        public SnapshotGroupHeaderUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi, int _snapshotGroupImageIndex) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            SnapshotGroupHeaderWrapper sphw = new SnapshotGroupHeaderWrapper();
            // The header node hangs under the root node, and the wrapper object is its tag;
            // AddToTreeView later looks this node up by tag to use as each group's parent.
            treeViewHelper.AddTreeNode(RootUiDriver.RootNode, sphw.UiNodeName, sphw.UiNodeText, sphw, _snapshotGroupImageIndex);
            // All three registrations are keyed by type, which lets generic UI code find this
            // driver from the tag of a selected node.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(SnapshotGroupHeaderWrapper), this);
            TypeToDriverHelper.AddTreeViewDriver(typeof(SnapshotGroup), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(SnapshotGroupHeaderWrapper), this);

            // The header node must already exist here, because AddToTreeView resolves each group's
            // parent from it. This loop adds only the group nodes and their sub-type nodes.
            foreach (SnapshotGroup sgrp in rIoTConfig.GRef.SnapshotGroups.Values)
            {
                AddToTreeView(sgrp);
            }

            GRef = this;
        }

        /// <summary>
        /// Both arguments are unused apart from passing _isLeft through. The enabled set is always
        /// Add and DeleteAll, whichever header was clicked.
        /// </summary>
        public void FilterMenuItems(SnapshotGroupHeaderWrapper _sghw, bool _isLeft)
        {
            menuItemHelper.DisableAndHideAllMenuItems();

            List<MenuOption> enabledMenuOptions = new List<MenuOption>()
            {
                MenuOption.Add,
                MenuOption.DeleteAll
            };

            // Handed to menuItemHelper together with the enabled list; it gains DeleteAll only
            // when the config holds no snapshot groups.
            List<MenuOption> hiddenMenuOptions = new List<MenuOption>();

            // DeleteAll is shown but disabled while there are no groups.
            if (rIoTConfig.GRef.SnapshotGroups.Count == 0)
            {
                hiddenMenuOptions.Add(MenuOption.DeleteAll);
            }

            string uiDriverName = "snapshot group";
            // The label and the two option lists are combined by menuItemHelper, which decides the
            // final visible and enabled state of each menu item.
            menuItemHelper.FilterMenuItems(uiDriverName, string.Empty, enabledMenuOptions, hiddenMenuOptions, _isLeft);
        }

        /// <summary>
        /// The argument is ignored; the list always shows every configured group, one row each, in
        /// the order the SnapshotGroups dictionary yields its values.
        /// </summary>
        public void Selected(SnapshotGroupHeaderWrapper _selectionArg = null)
        {
            listViewHelper.SetColumnHeaders(GetColumnHeaders());
            List<ListViewItem> listViewItems = new List<ListViewItem>();
            foreach (SnapshotGroup sg in rIoTConfig.GRef.SnapshotGroups.Values)
            {
                listViewItems.Add(CreateLvi(sg));
            }

            listViewHelper.SetItems(listViewItems.ToArray());
        }

        public List<string> GetColumnHeaders(SnapshotGroupHeaderWrapper _selectionArg = null)
        {
            List<string> columnHeaders = new List<string>()
            {
                "Name",
                "Lead Client Device",
                "Lead Client Stream",
                "Event Criteria"
            };

            return columnHeaders;
        }

        /// <summary>
        /// The sub-items follow the order of GetColumnHeaders: name, then lead device, lead stream
        /// and event criteria. Tag holds the group itself, so code handling the row gets the object
        /// back without a lookup.
        /// </summary>
        public ListViewItem CreateLvi(SnapshotGroup _snapshotGroup)
        {
            return new ListViewItem(_snapshotGroup.Name)
            {
                SubItems =
                {
                    _snapshotGroup.LeadClientDevice.GetNameWithCategory(),
                    _snapshotGroup.LeadClientStream.Name,
                    _snapshotGroup.EventCriteria.GetNameWithType()
                },
                Name = snapshotGroupUiNodeName,
                Tag = _snapshotGroup,
            };
        }

        /// <summary>
        /// Adds the group node under the header, plus one sub-type child for each mapping type that
        /// at least one snapshot uses. Snapshot and mapping nodes are not added here;
        /// AddSnapshotGroup adds them through the other drivers. Returns null if anything throws.
        /// </summary>
        public System.Windows.Forms.TreeNode AddToTreeView(SnapshotGroup _snapshotGroup)
        {
            try
            {
                // A new wrapper instance is passed as the tag. If no node is found, parent is
                // null, so parent.ImageIndex throws, the catch runs, and the method returns null.
                TreeNode parent = treeViewHelper.GetTreeNodeByTag(new SnapshotGroupHeaderWrapper());

                TreeNode snapshotGroupTreeNode =  treeViewHelper.AddTreeNode(parent, snapshotGroupUiNodeName, _snapshotGroup.Name, _snapshotGroup, parent.ImageIndex);

                SnapshotGroupSubTypeWrapper subTypeWrapper = null;

                // The child order is fixed as server stream, REST endpoint, then email. For
                // example, a group with two email snapshots and one server-stream snapshot gets
                // exactly two children: a server-stream node followed by an email node.
                if (_snapshotGroup.Snapshots.Values.Any(
                        m => m.MappingType == MappingType.ServerStream))
                {
                    subTypeWrapper = new SnapshotGroupSubTypeWrapper(_snapshotGroup, MappingType.ServerStream);

                    treeViewHelper.AddTreeNode(snapshotGroupTreeNode, SnapshotGroupSubTypeWrapper.UiNodeName, subTypeWrapper.UiNodeText, subTypeWrapper, snapshotGroupTreeNode.ImageIndex);
                }

                if (_snapshotGroup.Snapshots.Values.Any(
                    m => m.MappingType == MappingType.RestEndpoint))
                {
                    subTypeWrapper = new SnapshotGroupSubTypeWrapper(_snapshotGroup, MappingType.RestEndpoint);

                    treeViewHelper.AddTreeNode(snapshotGroupTreeNode, SnapshotGroupSubTypeWrapper.UiNodeName, subTypeWrapper.UiNodeText, subTypeWrapper, snapshotGroupTreeNode.ImageIndex);
                }

                if (_snapshotGroup.Snapshots.Values.Any(
                    m => m.MappingType == MappingType.Email))
                {
                    subTypeWrapper = new SnapshotGroupSubTypeWrapper(_snapshotGroup, MappingType.Email);

                    treeViewHelper.AddTreeNode(snapshotGroupTreeNode, SnapshotGroupSubTypeWrapper.UiNodeName, subTypeWrapper.UiNodeText, subTypeWrapper, snapshotGroupTreeNode.ImageIndex);
                }

                // Refresh is done once, after the group node and all of its sub-type children
                // exist.
                refreshUi(snapshotGroupTreeNode);

                return snapshotGroupTreeNode;
            }
            catch
            {
                // Any failure, including a missing header node, is reported only as a null return.
                return null;
            }
        }

        /// <summary>
        /// Reconciles an already-present group node in three passes. First it retags and renames
        /// the node and makes sure a sub-type node exists for each mapping type in use. Second, it
        /// adds any missing snapshot and mapping nodes through the other drivers. Third, it prunes
        /// snapshot, mapping and sub-type nodes that no longer match the group.
        /// </summary>
        public TreeNode UpdateTreeView(SnapshotGroup _snapshotGroup, SnapshotGroup _oldSnapshotGroup, string _newText)
        {
            // The node is first looked up by the old group object, since that is still its tag;
            // the new object is tried as a fallback, for a node that was already retagged.
            TreeNode rootTreeNode = treeViewHelper.GetTreeNodeByTag(_oldSnapshotGroup);

            if (rootTreeNode == null)
            {
                rootTreeNode = treeViewHelper.GetTreeNodeByTag(_snapshotGroup);
            }

            if (rootTreeNode == null)
            {
                return null;
            }

            // The tag is replaced before the child passes run, so the drivers called below see the
            // new group object on the node.
            treeViewHelper.SetTreeNodeTag(rootTreeNode, _snapshotGroup);
            treeViewHelper.SetTreeNodeText(rootTreeNode, _newText);

            // These three node variables stay null for any mapping type that none of the group's
            // snapshots uses. An existing child node is reused, and a new one is added only when
            // the lookup under this root finds none.
            SnapshotGroupSubTypeWrapper sgstWrapper = null;
            TreeNode serverTreeNode = null;
            TreeNode restTreeNode = null;
            TreeNode emailTreeNode = null;

            //each snapshot group should already have some supported child tree nodes
            //but may not have all supported child tree nodes

            if (_snapshotGroup.Snapshots.Values.Any(
                s => s.MappingType == MappingType.ServerStream))
            {
                sgstWrapper = new SnapshotGroupSubTypeWrapper(_snapshotGroup, MappingType.ServerStream);

                serverTreeNode = treeViewHelper.GetTreeNodeByTag(sgstWrapper, rootTreeNode.Nodes);

                if (serverTreeNode == null)
                {
                    serverTreeNode =  treeViewHelper.AddTreeNode(rootTreeNode, SnapshotGroupSubTypeWrapper.UiNodeName, sgstWrapper.UiNodeText, sgstWrapper, rootTreeNode.ImageIndex);
                }
            }

            if (_snapshotGroup.Snapshots.Values.Any(
                s => s.MappingType == MappingType.RestEndpoint))
            {
                sgstWrapper = new SnapshotGroupSubTypeWrapper(_snapshotGroup, MappingType.RestEndpoint);

                restTreeNode = treeViewHelper.GetTreeNodeByTag(sgstWrapper, rootTreeNode.Nodes);

                if (restTreeNode == null)
                {
                    restTreeNode =  treeViewHelper.AddTreeNode(rootTreeNode, SnapshotGroupSubTypeWrapper.UiNodeName, sgstWrapper.UiNodeText, sgstWrapper, rootTreeNode.ImageIndex);
                }
            }

            if (_snapshotGroup.Snapshots.Values.Any(
                s => s.MappingType == MappingType.Email))
            {
                sgstWrapper = new SnapshotGroupSubTypeWrapper(_snapshotGroup, MappingType.Email);

                emailTreeNode = treeViewHelper.GetTreeNodeByTag(sgstWrapper, rootTreeNode.Nodes);

                if (emailTreeNode == null)
                {
                    emailTreeNode =  treeViewHelper.AddTreeNode(rootTreeNode, SnapshotGroupSubTypeWrapper.UiNodeName, sgstWrapper.UiNodeText, sgstWrapper, rootTreeNode.ImageIndex);
                }
            }

            //add new snapshot tree nodes

            TreeNode snapshotTreeNode = null;

            // Each snapshot is placed under the sub-type node matching its mapping type. That node
            // was set in the passes above, because a snapshot of a given type makes the matching
            // Any check true.
            foreach (Snapshot snapshot in _snapshotGroup.Snapshots.Values)
            {
                TreeNode subTypeTreeNode = null;

                if (snapshot.MappingType == MappingType.Email)
                {
                    subTypeTreeNode = emailTreeNode;
                }
                else if (snapshot.MappingType == MappingType.RestEndpoint)
                {
                    subTypeTreeNode = restTreeNode;
                }
                else
                {
                    // Any mapping type other than Email and RestEndpoint falls through to the
                    // server-stream node.
                    subTypeTreeNode = serverTreeNode;
                }

                // Missing snapshot nodes are created by the snapshot sub-type driver. That
                // driver's return value is not kept, so the node is looked up again afterwards.
                snapshotTreeNode = treeViewHelper.GetTreeNodeByTag(snapshot, subTypeTreeNode.Nodes);

                if (snapshotTreeNode == null)
                {
                    SnapshotGroupSnapshotSubTypeUiDriver.GRef.AddToTreeView(snapshot);
                }

                // This second lookup is needed so that the mapping pass below searches the
                // children of the snapshot node that now exists.
                snapshotTreeNode = treeViewHelper.GetTreeNodeByTag(snapshot, subTypeTreeNode.Nodes);

                //add new mapping tree nodes

                foreach (SnapshotMappingBase snapshotMapping in snapshot.Mappings.Values)
                {
                    // Only mappings with no node under this snapshot are added, so repeated
                    // updates do not create duplicate mapping nodes.
                    if (treeViewHelper.GetTreeNodeByTag(snapshotMapping, snapshotTreeNode.Nodes) == null)
                    {
                        SnapshotGroupSnapshotUiDriver.GRef.AddToTreeView(snapshotMapping);
                    }
                }
            }

            //delete unnecessary mapping tree nodes

            TreeNode snapshotGroupSubTypeNode = null;
            TreeNode snapshotMappingTreeNode = null;

            // Every loop here walks backwards because nodes are deleted inside it; going from
            // Count - 1 down to 0 means a deletion never shifts an index that has not been visited
            // yet.
            for (int i = rootTreeNode.Nodes.Count - 1; i >= 0; i--)
            {
                //this node was iterated through before, and now its sub-nodes need to be checked
                snapshotGroupSubTypeNode = rootTreeNode.Nodes[i];

                //loop through snapshot tree nodes
                for (int j = snapshotGroupSubTypeNode.Nodes.Count - 1; j >= 0; j--)
                {
                    snapshotTreeNode = snapshotGroupSubTypeNode.Nodes[j];

                    Snapshot snapshot = snapshotTreeNode.Tag as Snapshot;

                    // Snapshot nodes are matched to the group by the Name of the snapshot in their
                    // tag, so a snapshot renamed in the group loses its old node here.
                    if (!_snapshotGroup.Snapshots.ContainsKey(snapshot.Name))
                    {
                        treeViewHelper.DeleteTreeNode(snapshotTreeNode);
                        continue;
                    }

                    // The mapping check below uses the group's current snapshot of that name, not
                    // the possibly older snapshot object held in the node's tag.
                    Snapshot tagSnapshot = _snapshotGroup.Snapshots[snapshot.Name];

                    if (!_snapshotGroup.Snapshots.Values.Contains(tagSnapshot))
                    {
                        treeViewHelper.DeleteTreeNode(snapshotTreeNode);
                        continue;
                    }
                    
                    for (int k = snapshotTreeNode.Nodes.Count - 1; k >= 0; k--)
                    {
                        snapshotMappingTreeNode = snapshotTreeNode.Nodes[k];

                        SnapshotMappingBase mapping = snapshotMappingTreeNode.Tag as SnapshotMappingBase;

                        // Mapping nodes are likewise kept or removed by name, against the current
                        // snapshot's Mappings keys.
                        if (!tagSnapshot.Mappings.ContainsKey(mapping.Name))
                        {
                            treeViewHelper.DeleteTreeNode(snapshotMappingTreeNode);
                        }
                    }
                }

                //node must be deleted because all snapshots belonging to it were removed
                if (snapshotGroupSubTypeNode.Nodes.Count == 0)
                {
                    treeViewHelper.DeleteTreeNode(snapshotGroupSubTypeNode);
                }
            }

            // The returned node is the group's own node, now retagged, renamed and reconciled;
            // null is returned only when neither lookup found it.
            return rootTreeNode;
        }

        /// <summary>
        /// Deletes the node tagged with this exact group object, then refreshes with no node
        /// argument. Any exception turns into a false return.
        /// </summary>
        public bool RemoveFromTreeView(SnapshotGroup _snapshotGroup)
        {
            try
            {
                treeViewHelper.DeleteTreeNodeByTag(_snapshotGroup);
                refreshUi(null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Each guard below stops the add with a message, checked in this order: session state,
        /// event criteria, client devices, client streams, and snapshot targets. For example, with
        /// criteria and devices present but no device having streams, the client-stream message is
        /// shown and the wizard never opens.
        /// </summary>
        public void AddToSelection(SnapshotGroupHeaderWrapper _sghw)
        {
            try
            {
                // This case is also logged as a warning event, not only shown as a dialog.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    //inform the user of failure

                    string errorMessage = "Unable to add snapshot group while session is in progress. Please disconnect from target, then try again.";

                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, errorMessage), false);

                    MessageBox.Show(ExplorerForm.GRef, errorMessage, "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // These checks require that a lead event criteria, a lead client device and a lead
                // client stream can be chosen, matching the columns a group displays.
                if (rIoTConfig.GRef.EventCriteriaList.Count == 0)
                {
                    MessageBox.Show(ExplorerForm.GRef, "Please create at least one event criteria, to use as lead event criteria, before creating a snapshot group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (rIoTConfig.GRef.ClientDeviceList.Count == 0)
                {
                    MessageBox.Show(ExplorerForm.GRef, "Please create at least one client device, to use as lead client device, before creating a snapshot group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (!rIoTConfig.GRef.ClientDeviceList.Any(cd => cd.Streams.Count > 0))
                {
                    MessageBox.Show(ExplorerForm.GRef, "Please create at least one client stream, to use as lead client stream, before creating a snapshot group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Any one of the three targets is enough: a server device with at least one
                // stream, any REST endpoint, or configured outbound email settings.
                bool oneSnapshotTargetRequirement =
                    rIoTConfig.GRef.ServerDeviceList.Any(sd => sd.Streams.Count > 0)
                    || rIoTConfig.GRef.RestEndpointList.Count > 0
                    || rIoTConfig.GRef.WebProperties.AreOutboundEmailSettingsSet;

                if (!oneSnapshotTargetRequirement)
                {
                    MessageBox.Show(ExplorerForm.GRef, "Please create at least one server stream or REST endpoint, or configure outbound email settings, before creating a snapshot group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The shared result property is cleared so the completion handler cannot pick up a
                // group left over from an earlier wizard run.
                SnapshotGroupProps.SnapshotGroup = null;
                ExplorerForm.Wizard = new WizardForm();
                // The completion handler is attached before the wizard is shown, because the add
                // itself happens in that handler and not after ShowDialog returns.
                ExplorerForm.Wizard.WizardCompleted += addSnapshotGroupWizard_WizardCompleted;
                ExplorerForm.Wizard.Text = "Add Snapshot Group";
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditSnapshotGroupPage1(null));
                ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditSnapshotGroupPage2(null));
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                ExplorerForm.Wizard.LoadWizard();
                // The wizard is modal over the main form.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception e)
            {
                ExtendedErrorForm err = new ExtendedErrorForm("There was an error with adding the snapshot group: " + e.ToString(), true);

                err.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Deletes every configured group after a session check and a Yes/No confirmation, then
        /// saves the project once.
        /// </summary>
        public void DeleteAllFromSelection(SnapshotGroupHeaderWrapper _sghw)
        {
            try
            {
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    //inform the user of failure

                    string errorMessage = "Unable to delete snapshot groups while session is in progress. Please disconnect from target, then try again.";

                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, errorMessage), false);

                    MessageBox.Show(ExplorerForm.GRef, errorMessage, "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                // The dialog offers only Yes and No, so any answer other than No goes ahead with
                // the delete.
                DialogResult dr = MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all the snapshot groups?", "Delete All Snapshot Groups", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.No)
                {
                    return;
                }

                string sErr;

                // A failed deletion shows its error and the loop moves on to the next group. The
                // save below runs whether or not individual deletions failed.
                foreach (SnapshotGroup cd in rIoTConfig.GRef.SnapshotGroups.Values)
                {
                    if (!SnapshotGroupUiDriver.GRef.DeleteSnapshotGroup(cd, out sErr))
                    {
                        ExtendedErrorForm err = new ExtendedErrorForm("There was an error with deleting a snapshot group:" + sErr, true);

                        err.ShowDialog(ExplorerForm.GRef);
                    }
                }

                //save the project to persist changes
                if (!ExplorerDriver.SaveExistingProject(out sErr))
                {
                    ExtendedErrorForm err = new ExtendedErrorForm("There was an error with saving the project: " + sErr, true);

                    err.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch (Exception e)
            {
                ExtendedErrorForm err = new ExtendedErrorForm("There was an error with deleting the snapshot groups: " + e.ToString(), true);

                err.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Runs when the add wizard finishes. It takes the group from the shared wizard property,
        /// adds it, and saves only if the add succeeded.
        /// </summary>
        private void addSnapshotGroupWizard_WizardCompleted()
        {
            try
            {
                string sErr;

                // A failed add returns before saving, so nothing is written to disk for a rejected
                // or failed group.
                if (!AddSnapshotGroup(SnapshotGroupProps.SnapshotGroup, out sErr))
                {
                    ExtendedErrorForm err = new ExtendedErrorForm("There was an error with adding the snapshot group: " + sErr, true);

                    err.ShowDialog(ExplorerForm.GRef);
                    return;
                }

                //save the project to persist changes
                if (!ExplorerDriver.SaveExistingProject(out sErr))
                {
                    ExtendedErrorForm err = new ExtendedErrorForm("There was an error with saving to the disk: " + sErr, true);

                    err.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch (Exception e)
            {
                ExtendedErrorForm err = new ExtendedErrorForm("There was an error with adding the snapshot group: " + e.ToString(), true);

                err.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Returns true when no group has this name. When one does, it asks the user; a refusal
        /// gives false plus a message. On consent, only the old tree node is removed, and the
        /// config entry is left for the caller to replace.
        /// </summary>
        public bool CanOverwriteSnapshotGroup(SnapshotGroup _snapshotGroup, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;

            // For example, adding a group named "Front" while "Front" exists asks for consent; on
            // yes, the old "Front" node is removed, and AddSnapshotGroup then overwrites the
            // dictionary entry.
            if (rIoTConfig.GRef.SnapshotGroups.ContainsKey(_snapshotGroup.Name))
            {
                if (!UtilityMethods.OverwriteExisting())
                {
                    _errorMessage = "Existing definition with the same name was not overwritten.";

                    return false;
                }

                //remove snapshot group from tree view
                RemoveFromTreeView(rIoTConfig.GRef.SnapshotGroups[_snapshotGroup.Name]);
            }

            return true;
        }

        /// <summary>
        /// Order matters: overwrite check, then config write, then the group node, then its
        /// snapshot and mapping nodes. Those deeper nodes need the group's sub-type nodes to exist
        /// first.
        /// </summary>
        public bool AddSnapshotGroup(SnapshotGroup _snapshotGroup, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                if (!CanOverwriteSnapshotGroup(_snapshotGroup, out _errorMessage))
                {
                    return false;
                }

                //update config
                rIoTConfig.GRef.SnapshotGroups[_snapshotGroup.Name] = _snapshotGroup;

                //add to tree view
                AddToTreeView(_snapshotGroup);

                // Snapshot nodes go in before their mapping nodes, since the mapping driver adds
                // each mapping beneath its snapshot's node.
                foreach (Snapshot sgs in _snapshotGroup.Snapshots.Values)
                {
                    SnapshotGroupSnapshotSubTypeUiDriver.GRef.AddToTreeView(sgs);

                    foreach (SnapshotMappingBase sgsm in sgs.Mappings.Values)
                    {
                        SnapshotGroupSnapshotUiDriver.GRef.AddToTreeView(sgsm);
                    }

                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions become the error text. A config entry written before the failing step
                // remains in place.
                _errorMessage = ex.ToString();
                return false;
            }
        }
    }
}
