/*
 * Drives the explorer's tree view, list view and menu for the header node that holds every group
 * in rIoTConfig.GRef.StreamMappingGroups. The constructor puts the header node under the root node
 * and registers this driver with TypeToDriverHelper for selection, tree and add/delete-all roles.
 * It then builds a node for each existing group. Selecting the header fills the list view with one
 * row per group. Add and delete-all first check the session state and, for add, that the needed
 * configuration exists. A group from the two-page wizard is read back from
 * StreamMappingGroupProps, stored by name, added to the tree and saved with the project.
 * UpdateTreeView brings an edited group's subtree in line with its current mappings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using rIoTUi.Wizard;
using norraVio.WizardTemplates.AddOrEditStreamMappingGroup;
using rIoTUi;
using norraVio.UiDrivers.Wrappers;
using rIoTUi.Helpers;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.StreamMappingGroups;

namespace norraVio.UiDrivers
{
    public class StreamMappingGroupHeaderUiDriver : UiDriver, ISelectionDriver<StreamMappingGroupHeaderWrapper, StreamMappingGroup>, ITreeViewDriver<StreamMappingGroup>, IAddAndDeleteAllDriver<StreamMappingGroupHeaderWrapper>
    {
        /// <summary>
        /// Prefix for Ui controls
        /// </summary>
        const string streamMappingGroupUiNodeName = "streammappinggroup";
        /// <summary>
        /// Global reference to this control.
        /// </summary>
        public static StreamMappingGroupHeaderUiDriver GRef
        {
            get;
            // Assigned at the end of the constructor, so it is still unset while the constructor
            // builds the nodes for existing groups.
            internal set;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_menuItemHelper"></param>
        /// <param name="_treeViewHelper"></param>
        /// <param name="_listViewHelper"></param>
        /// <param name="_refreshUi"></param>
        /// <param name="_streamMappingGroupImageIndex">Image in the tree view.</param>
        public StreamMappingGroupHeaderUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, UiDriver.RefreshUi _refreshUi, int _streamMappingGroupImageIndex) : base (_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            // The header node must exist before the loop below, because AddToTreeView finds its
            // parent by looking up a header wrapper tag.
            StreamMappingGroupHeaderWrapper smghw = new StreamMappingGroupHeaderWrapper();
            treeViewHelper.AddTreeNode(RootUiDriver.RootNode, smghw.UiNodeName, smghw.UiNodeText, smghw, _streamMappingGroupImageIndex);
            // The driver is registered under two types. Selections tagged with the header wrapper
            // come here, and tree updates for StreamMappingGroup objects come here as well.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(StreamMappingGroupHeaderWrapper), this);
            TypeToDriverHelper.AddTreeViewDriver(typeof(StreamMappingGroup), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(StreamMappingGroupHeaderWrapper), this);

            // Only group and subtype nodes are built for groups already in the configuration;
            // AddToTreeView does not create mapping nodes.
            foreach (StreamMappingGroup smg in rIoTConfig.GRef.StreamMappingGroups.Values)
            {
                AddToTreeView(smg);
            }
            GRef = this;
        }
        /// <summary>
        /// Enables menu options relevant to a stream mapping group header.
        /// </summary>
        /// <param name="_isLeft">Is the selection a left side tree node.</param>
        public void FilterMenuItems(StreamMappingGroupHeaderWrapper _smghw, bool _isLeft)
        {
            // Every item is reset first, so options left over from a previous selection do not
            // stay visible.
            menuItemHelper.DisableAndHideAllMenuItems();


            // Add and DeleteAll are shown. DeleteAll is disabled while there are no groups.
            List<MenuOption> moDisabled = new List<MenuOption>() { MenuOption.DeleteAll, MenuOption.Add };

            // DeleteAll goes into this second list only when the configuration holds zero groups.
            // How the two lists are applied is decided by menuItemHelper.FilterMenuItems.
            List<MenuOption> moEnabled = new List<MenuOption>();

            if (rIoTConfig.GRef.StreamMappingGroups.Count == 0)
            {
                moEnabled.Add(MenuOption.DeleteAll);
            }

            string selectionTypeName = "stream mapping group";

            menuItemHelper.FilterMenuItems(selectionTypeName, string.Empty, moDisabled, moEnabled, _isLeft);
        }
        /// <summary>
        /// Sets up the list view.
        /// </summary>
        public void Selected(StreamMappingGroupHeaderWrapper _selectionArg = null)
        {
            // Headers are set before the items, so each row's sub-items line up with the six
            // columns from GetColumnHeaders.
            listViewHelper.SetColumnHeaders(GetColumnHeaders());

            List<ListViewItem> lviList = new List<ListViewItem>();

            // One row per group, in dictionary order. With no groups, an empty array is passed and
            // the list is cleared to nothing.
            foreach (StreamMappingGroup smg in rIoTConfig.GRef.StreamMappingGroups.Values)
            {
                lviList.Add(CreateLvi(smg));
            }

            listViewHelper.SetItems(lviList.ToArray());
        }
        /// <summary>
        /// Gets the column headers of the list view.
        /// </summary>
        public List<string> GetColumnHeaders(StreamMappingGroupHeaderWrapper _selectionArg = null)
        {
            // The order here must match the sub-items in CreateLvi. The group name fills column
            // one, and the five sub-items fill the remaining five columns.
            return new List<string>() { "Name", "Client Device", "Client Stream", "Transmission Criteria", "Scale Multiplier", "Scale Constant" };
        }
        /// <summary>
        /// Creates a new list view item.
        /// </summary>
        /// <param name="_streamMappingGroup">The stream mapping group.</param>
        /// <returns>The list view item.</returns>
        public ListViewItem CreateLvi(StreamMappingGroup _streamMappingGroup)
        {
            // Every row gets the same Name prefix, so rows are told apart only by Tag, which holds
            // the group itself.
            return new ListViewItem(_streamMappingGroup.Name)
            {

                SubItems = {
                    _streamMappingGroup.InputClientDevice.GetNameWithCategory(),
                    _streamMappingGroup.InputClientStream.Name,
                    _streamMappingGroup.TransmissionCriteria.Name,
                    _streamMappingGroup.ScaleMultiplier.ToString(),
                    _streamMappingGroup.ScaleConstant.ToString(),
                },

                Name = streamMappingGroupUiNodeName,
                Tag = _streamMappingGroup
            };
        }
        /// <summary>
        /// Add A Stream Mapping To The Tree View.
        /// </summary>
        /// <param name="_streamMappingGroup">The stream mapping group.</param>
        public TreeNode AddToTreeView(StreamMappingGroup _streamMappingGroup)
        {
            try
            {
                // The header node is found by its tag. A freshly built header wrapper is used as
                // the key, the same kind of object the constructor attached to that node.
                TreeNode mainNode = treeViewHelper.GetTreeNodeByTag(new StreamMappingGroupHeaderWrapper());

                // The group node reuses the header's image index, so groups look like their
                // parent.
                TreeNode smgtnode = treeViewHelper.AddTreeNode(mainNode, streamMappingGroupUiNodeName, _streamMappingGroup.Name, _streamMappingGroup, mainNode.ImageIndex);

                // A subtype node is added only for a mapping type the group actually uses, in the
                // fixed order server stream, REST endpoint, email. For example, a group with only
                // email mappings gets a single Email child.
                StreamMappingGroupSubTypeWrapper smgstw = null;
                if (_streamMappingGroup.Mappings.Values.Any(m => m.Type == MappingType.ServerStream))
                {
                    smgstw = new StreamMappingGroupSubTypeWrapper(_streamMappingGroup, MappingType.ServerStream);
                    treeViewHelper.AddTreeNode(smgtnode, StreamMappingGroupSubTypeWrapper.UiNodeName, smgstw.UiNodeText, smgstw, smgtnode.ImageIndex);
                }

                if (_streamMappingGroup.Mappings.Values.Any(m => m.Type == MappingType.RestEndpoint))
                {
                    smgstw = new StreamMappingGroupSubTypeWrapper(_streamMappingGroup, MappingType.RestEndpoint);
                    treeViewHelper.AddTreeNode(smgtnode, StreamMappingGroupSubTypeWrapper.UiNodeName, smgstw.UiNodeText, smgstw, smgtnode.ImageIndex);
                }

                if (_streamMappingGroup.Mappings.Values.Any(m => m.Type == MappingType.Email))
                {
                    smgstw = new StreamMappingGroupSubTypeWrapper(_streamMappingGroup, MappingType.Email);
                    treeViewHelper.AddTreeNode(smgtnode, StreamMappingGroupSubTypeWrapper.UiNodeName, smgstw.UiNodeText, smgstw, smgtnode.ImageIndex);
                }

                // The new group node is passed to the refresh callback.
                refreshUi.Invoke(smgtnode);

                return smgtnode;
            }
            catch
            {
                // Any failure, such as a missing header node or a null mapping collection, yields
                // null instead of an exception. Callers must check for it.
                return null;
            }
        }
        /// <summary>
        /// Updates A Stream Mapping Group To The Tree View.
        /// </summary>
        /// <param name="_streamMappingGroup">The stream mapping group.</param>
        /// <param name="_oldStreamMappingGroup">The old stream mapping group.</param>
        /// <param name="_newText">The new text: the name of the changed stream mapping group.</param>
        public TreeNode UpdateTreeView(StreamMappingGroup _streamMappingGroup, StreamMappingGroup _oldStreamMappingGroup, string _newText)
        {
            // The node is looked up by the old group first, since an edit may hand in a new
            // object. The lookup falls back to the new object when the node already carries it.
            TreeNode groupTreeNode = treeViewHelper.GetTreeNodeByTag(_oldStreamMappingGroup);
            if (groupTreeNode == null)
            {
                groupTreeNode = treeViewHelper.GetTreeNodeByTag(_streamMappingGroup);
            }

            if (groupTreeNode == null)
            {
                return null;
            }

            // The node is retagged with the new group, so later lookups by the edited object find
            // it.
            treeViewHelper.SetTreeNodeTag(groupTreeNode, _streamMappingGroup);

            treeViewHelper.SetTreeNodeText(groupTreeNode, _newText);

            StreamMappingGroupSubTypeWrapper smgstw = null;
            TreeNode serverTreeNode = null;
            TreeNode restTreeNode = null;
            TreeNode emailTreeNode = null;

            #region add any subtypes and mapping
            // Existing subtype nodes are reused and missing ones are added. Each found or created
            // node is kept in a local so the mapping loop below can route to it without another
            // lookup.
            if (_streamMappingGroup.Mappings.Values.Any(m => m.Type == MappingType.ServerStream))
            {
                smgstw = new StreamMappingGroupSubTypeWrapper(_streamMappingGroup, MappingType.ServerStream);
                serverTreeNode = treeViewHelper.GetTreeNodeByTag(smgstw, groupTreeNode.Nodes);

                if (serverTreeNode == null)
                {
                    serverTreeNode = treeViewHelper.AddTreeNode(groupTreeNode, StreamMappingGroupSubTypeWrapper.UiNodeName, smgstw.UiNodeText, smgstw, groupTreeNode.ImageIndex);
                }
            }

            // Same pattern for REST endpoint mappings. If the group has none, restTreeNode stays
            // null.
            if (_streamMappingGroup.Mappings.Values.Any(m => m.Type == MappingType.RestEndpoint))
            {
                smgstw = new StreamMappingGroupSubTypeWrapper(_streamMappingGroup, MappingType.RestEndpoint);
                restTreeNode = treeViewHelper.GetTreeNodeByTag(smgstw, groupTreeNode.Nodes);

                if(restTreeNode == null)
                {
                    restTreeNode = treeViewHelper.AddTreeNode(groupTreeNode, StreamMappingGroupSubTypeWrapper.UiNodeName, smgstw.UiNodeText, smgstw, groupTreeNode.ImageIndex);
                }
            }

            // Same pattern for email mappings. If the group has none, emailTreeNode stays null.
            if (_streamMappingGroup.Mappings.Values.Any(m => m.Type == MappingType.Email))
            {
                smgstw = new StreamMappingGroupSubTypeWrapper(_streamMappingGroup, MappingType.Email);
                emailTreeNode = treeViewHelper.GetTreeNodeByTag(smgstw, groupTreeNode.Nodes);

                if (emailTreeNode == null)
                {
                    emailTreeNode = treeViewHelper.AddTreeNode(groupTreeNode, StreamMappingGroupSubTypeWrapper.UiNodeName, smgstw.UiNodeText, smgstw, groupTreeNode.ImageIndex);
                }
            }

            // Each mapping is routed by type, and any type other than Email or RestEndpoint goes to
            // the server stream node. tn is not null here, because the block above ensured a subtype
            // node for every type that has mappings. Missing mappings are added through the driver
            // registered for StreamMappingBase.
            foreach (StreamMappingBase smb in _streamMappingGroup.Mappings.Values)
            {
                // The target subtype node is chosen by the mapping's type. For example, a
                // RestEndpoint mapping is looked up under restTreeNode only.
                TreeNode tn = null;
                if (smb.Type == MappingType.Email)
                {
                    tn = emailTreeNode;
                }
                else if (smb.Type == MappingType.RestEndpoint)
                {
                    tn = restTreeNode;
                }
                else
                {
                    tn = serverTreeNode;
                }

                // Adds a mapping only when no node tagged with it exists under its subtype node,
                // so existing mappings are not added twice; an existing node takes the edited
                // mapping as its tag.
                TreeNode mappingTreeNode = treeViewHelper.GetTreeNodeByTag(smb, tn.Nodes);
                if (mappingTreeNode == null)
                {
                    (TypeToDriverHelper.GetTreeViewDriver(typeof(StreamMappingBase)) as ITreeViewDriver<StreamMappingBase>).AddToTreeView(smb);
                }
                else
                {
                    // The node already exists, so only its Tag is replaced, keeping its place and
                    // children in the tree.
                    treeViewHelper.SetTreeNodeTag(mappingTreeNode, smb);
                }
            }
            #endregion

            #region handle nodes/subtypes in groupTreeNode not in _streamMappingGroup anymore
            // This pass removes what the edit dropped. Both loops run backwards, so deleting a
            // node does not shift the indexes still to be visited.
            TreeNode subTypeNode = null;
            for (int i = groupTreeNode.Nodes.Count - 1; i >= 0; i--)
            {
                subTypeNode = groupTreeNode.Nodes[i];

                TreeNode mappingNode = null;
                for (int j = subTypeNode.Nodes.Count - 1; j >= 0; j--)
                {
                    mappingNode = subTypeNode.Nodes[j];
                    // A mapping node is kept only while its tag's Name is still a key in the
                    // group's Mappings. For example, a group edited from {A, B} to {A} loses B's
                    // node.
                    string name = (mappingNode.Tag as StreamMappingBase).Name;
                    if (!_streamMappingGroup.Mappings.ContainsKey(name))
                    {
                        treeViewHelper.DeleteTreeNode(mappingNode);
                    }
                }

                // A subtype node left empty is removed too. This drops the subtype of a mapping
                // type the edited group no longer uses, after its mapping nodes are deleted.
                if (subTypeNode.Nodes.Count == 0)
                {
                    treeViewHelper.DeleteTreeNode(subTypeNode);
                }
            }
            #endregion
            // Refresh runs once, after all adds and deletions, with the group node passed in.
            refreshUi.Invoke(groupTreeNode);
            return groupTreeNode;
        }
        /// <summary>
        /// Removes A Stream Mapping From The Tree View.
        /// </summary>
        /// <param name="_streamMappingGroup">The stream mapping group.</param>
        public bool RemoveFromTreeView(StreamMappingGroup _streamMappingGroup)
        {
            try
            {
                // The group's node is deleted by its tag, and its child nodes go with it.
                treeViewHelper.DeleteTreeNodeByTag(_streamMappingGroup);

                // Refresh is given null, since there is no node left to focus.
                refreshUi.Invoke(null);

                return true;
            }
            catch
            {
                // Returns false on any exception; callers only learn that the removal failed, not
                // why.
                return false;
            }
        }
        /// <summary>
        /// Adds a new stream mapping group after tree node selection.
        /// </summary>
        public void AddToSelection(StreamMappingGroupHeaderWrapper _smghw)
        {
            try
            {
                // Adding is refused during an active session. The refusal is logged as an error
                // event and also shown as a warning.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Unable to add stream mapping group while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to add stream mapping group while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The checks run in a fixed order, and each one stops at the first missing piece:
                // event criteria, client device, client stream, then some output target.
                if(rIoTConfig.GRef.EventCriteriaList.Count == 0)
                {
                    MessageBox.Show(ExplorerForm.GRef, "Please create at least one event criteria before creating a stream mapping group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (rIoTConfig.GRef.ClientDeviceList.Count == 0)
                {
                    MessageBox.Show(ExplorerForm.GRef, "Please create at least one client device before creating a stream mapping group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if(rIoTConfig.GRef.ClientDeviceList.Any(cd => cd.Streams.Count > 0) == false)
                {
                    MessageBox.Show(ExplorerForm.GRef, "Please create at least one client stream before creating a stream mapping group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // An output target is needed. A server stream, a REST endpoint or set outbound
                // email settings is enough; the check fails only when all three are missing.
                if (rIoTConfig.GRef.ServerDeviceList.Any(sd => sd.Streams.Count > 0) == false 
                    && rIoTConfig.GRef.RestEndpointList.Count == 0
                    && rIoTConfig.GRef.WebProperties.AreOutboundEmailSettingsSet == false)
                {
                    MessageBox.Show(ExplorerForm.GRef, "Please create at least one server stream or REST endpoint, or configure outbound email settings, before creating a stream mapping group.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Cleared so the completion handler can tell whether this wizard run produced a
                // group; if it stays null, nothing is added.
                StreamMappingGroupProps.StreamMappingGroup = null;

                // A new form is built on each call, so the completion handler is attached once per
                // wizard, not stacked on a reused form.
                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                ExplorerForm.Wizard.WizardCompleted += addStreamMappingGroupWizard_WizardCompleted;

                ExplorerForm.Wizard.Text = "Add Stream Mapping Group";

                // Both pages get null, which puts them in add mode rather than edit mode.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditStreamMappingGroupPage1(null));
                ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditStreamMappingGroupPage2(null));

                ExplorerForm.Wizard.LoadWizard();

                // ShowDialog is modal, so this call returns only after the wizard closes.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception e)
            {
                // Any exception while setting up or showing the wizard is reported with its full
                // text instead of being passed up.
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding  the stream mapping group: " + e.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }
        /// <summary>
        /// Deletes all the stream mapping groups.
        /// </summary>
        public void DeleteAllFromSelection(StreamMappingGroupHeaderWrapper _smghw)
        {
            try
            {
                // Deleting is refused during an active session, with the same logging and warning
                // as adding.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Unable to delete stream mapping groups while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete stream mapping groups while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only an explicit No cancels; the delete goes ahead on Yes.
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all the stream mapping groups?", "Delete All Stream Mapping Groups", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                string errorMessage;

                foreach (StreamMappingGroup smg in rIoTConfig.GRef.StreamMappingGroups.Values)
                {
                    // Each group is deleted through the group-level driver. A failure is shown in
                    // a dialog, and the loop goes on to the next group.
                    if (!StreamMappingGroupUiDriver.GRef.DeleteStreamMappingGroup(smg, out errorMessage))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting a stream mapping group: " + errorMessage, true);
                        eef.ShowDialog(ExplorerForm.GRef);
                    }
                }

                // The project is saved once after the loop, even when some deletions failed.
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch(Exception e)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting a stream mapping group: " + e.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }
        #region add stream mapping group
        /// <summary>
        /// Adds a stream mapping group after completion of wizard.
        /// </summary>
        void addStreamMappingGroupWizard_WizardCompleted()
        {
            try
            {
                // A null group means the wizard did not produce one, and the handler does nothing.
                if (StreamMappingGroupProps.StreamMappingGroup != null)
                {
                    string errorMessage;

                    // If adding fails, for example because overwriting was declined, the error is
                    // shown and the project is not saved.
                    if (!AddStreamMappingGroup(StreamMappingGroupProps.StreamMappingGroup, out errorMessage))
                    {
                        ExtendedErrorForm eef1 = new ExtendedErrorForm("There was an error with adding the stream mapping group: " + errorMessage, true);
                        eef1.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Saving happens only after a successful add, so the stored project includes
                    // the new group.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm eef2 = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        eef2.ShowDialog(ExplorerForm.GRef);
                    }
                }
            }
            catch (Exception e)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding the stream mapping group: " + e.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }
        /// <summary>
        /// Checks to see if an existing stream mapping group can be overwritten.
        /// </summary>
        /// <param name="_streamMappingGroup">The stream mapping group.</param>
        /// <param name="_errorMessage">The error message.</param>
        /// <returns></returns>
        public bool CanOverwriteStreamMappingGroup(StreamMappingGroup _streamMappingGroup, out string _errorMessage, bool _askOverwrite = true)
        {
            // Set to null first, so callers get no message when the result is true.
            _errorMessage = null;

            // Names are the dictionary keys, so a name clash means an existing group would be
            // replaced.
            if (rIoTConfig.GRef.StreamMappingGroups.ContainsKey(_streamMappingGroup.Name))
            {
                // When the user declines, false is returned with a message and the configuration
                // is left as it was.
                if (!UtilityMethods.OverwriteExisting())
                {
                    _errorMessage = "Existing definition with the same name was not overwritten.";
                    return false;
                }

                // When the user accepts, the old group's tree node is removed here. Its dictionary
                // entry is replaced later by the caller's indexer assignment.
                RemoveFromTreeView(rIoTConfig.GRef.StreamMappingGroups[_streamMappingGroup.Name]);
            }
            return true;
        }
        /// <summary>
        /// Adds a stream mapping group. 
        /// </summary>
        /// <param name="_streamMappingGroup">The stream mapping group.</param>
        /// <param name="_errorMessage">The error message.</param>
        public bool AddStreamMappingGroup(StreamMappingGroup _streamMappingGroup, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                // A false result from the overwrite check is passed straight up, and its message
                // goes out through _errorMessage.
                if(!CanOverwriteStreamMappingGroup(_streamMappingGroup, out _errorMessage, true))
                {
                    return false;
                }

                // The indexer assignment adds a new key or replaces an accepted existing one. For
                // example, saving a group named X twice leaves one entry under X.
                rIoTConfig.GRef.StreamMappingGroups[_streamMappingGroup.Name] = _streamMappingGroup;

                // Group and subtype nodes come first, because the mapping driver below needs those
                // subtype nodes as parents.
                AddToTreeView(_streamMappingGroup);

                foreach(StreamMappingBase smb in _streamMappingGroup.Mappings.Values)
                {
                    // Mapping nodes are added here, since AddToTreeView creates only the group and
                    // subtype levels.
                    StreamMappingGroupMappingSubTypeUiDriver.GRef.AddToTreeView(smb);
                }

                return true;
            }
            catch (Exception e)
            {
                // Any exception becomes false plus its full text. Steps already done before the
                // failure, such as the dictionary update, are not undone.
                _errorMessage = e.ToString();
                return false;
            }
        }
        #endregion
    }
}
