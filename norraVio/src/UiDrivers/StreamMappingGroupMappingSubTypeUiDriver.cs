/*
 * Shows a stream mapping group's mappings of one mapping type (email, REST endpoint or server
 * stream) in the explorer's tree and list views, and handles delete-all, copy and paste for them.
 * The constructor registers the driver with TypeToDriverHelper, adds a tree node for every mapping
 * already in rIoTConfig.GRef, then publishes the instance in GRef. Selecting a sub-type fills the
 * list view with CreateLvi rows under the columns from GetColumnHeaders. Copy sends those rows out
 * with a per-type prefix from GetColumnPrefix. Paste parses tab-separated text into new mappings
 * and passes them through AddPastedMappings, AddStreamMappingsToGroup and AddStreamMappingToGroup,
 * which update the tree before storing each mapping in its group. Delete-all runs on a background
 * task, deleting through StreamMappingGroupMappingUiDriver.GRef in name order, then saves the
 * project.
 */
namespace norraVio.UiDrivers
{
    using Microsoft.VisualBasic.FileIO;
    using norraVio.Utility;
    using rIoTShared;
    using rIoTShared.EventCriteria;
    using rIoTShared.RestApi;
    using rIoTShared.StreamMappingGroups;
    using rIoTUi;
    using rIoTUi.Helpers;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// One instance serves every group and all three mapping types: the wrapper pairs a
    /// StreamMappingGroup with a MappingType, and each method filters the group's Mappings by that
    /// type.
    /// </summary>
    public class StreamMappingGroupMappingSubTypeUiDriver : UiDriver, ISelectionDriver<Wrappers.StreamMappingGroupSubTypeWrapper, StreamMappingBase>, ITreeViewDriver<StreamMappingBase>, IAddAndDeleteAllDriver<Wrappers.StreamMappingGroupSubTypeWrapper>, ICopyPasteDriver<Wrappers.StreamMappingGroupSubTypeWrapper>
    {
        /// <summary>
        /// Assigned as the last step of the constructor, so it is still unset while the
        /// constructor's own AddToTreeView calls run.
        /// </summary>
        public static StreamMappingGroupMappingSubTypeUiDriver GRef { get; internal set; }

        /// <summary>
        /// Shared node and item name: both CreateLvi and AddToTreeView stamp it on what they create
        /// for a mapping.
        /// </summary>
        private const string streamMappingUiNodeName = "streammapping";

        /// <summary>
        /// Per-type header prefixes: GetColumnPrefix maps a MappingType to one of them, and
        /// PasteAndCreate maps it back to choose a parser. For example, the email "Name" column
        /// becomes "smg_e_map::Name" in the header row the parsers require.
        /// </summary>
        const string c_email_mappings = "smg_e_map";
        const string c_rest_endpoint_mappings = "smg_r_e_map";
        const string c_server_str_mappings = "smg_s_s_map";

        public StreamMappingGroupMappingSubTypeUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            // The wrapper type gets the selection, delete-all and copy-paste roles, while
            // StreamMappingBase gets the tree role, so nodes tagged with a mapping are routed back
            // here.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(Wrappers.StreamMappingGroupSubTypeWrapper), this);
            TypeToDriverHelper.AddTreeViewDriver(typeof(StreamMappingBase), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(Wrappers.StreamMappingGroupSubTypeWrapper), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(Wrappers.StreamMappingGroupSubTypeWrapper), this);

            // Seeds the tree with every mapping in the configuration. Each mapping is hung under
            // its group's sub-type node. When that node can't be found, AddToTreeView swallows the
            // failure and the mapping simply gets no node.
            foreach (StreamMappingGroup smg in rIoTConfig.GRef.StreamMappingGroups.Values)
            {
                foreach (StreamMappingBase sm in smg.Mappings.Values)
                {
                    AddToTreeView(sm);
                }
            }

            // Set only after registration and seeding succeed, so GRef never holds an instance
            // whose constructor threw.
            GRef = this;
        }

        /// <summary>
        /// Filter the menu items that can be shown for this class
        /// </summary>
        public void FilterMenuItems(Wrappers.StreamMappingGroupSubTypeWrapper _smgstw, bool _isLeft)
        {
            // Starts from a blank menu so that only the items named in the two lists below can
            // appear.
            menuItemHelper.DisableAndHideAllMenuItems();

            // DeleteAll is always shown, but it is disabled while the group has no mapping of this
            // type.
            List<MenuOption> visibleMenuItemList = new List<MenuOption>() { MenuOption.DeleteAll };
            List<MenuOption> enabledMenuItemList = new List<MenuOption>();

            // DeleteAll goes into the enabled list only when Any finds no mapping whose Type
            // equals the wrapper's MappingType.
            if (!_smgstw.StreamMappingGroup.Mappings.Values.Any(sm => sm.Type == _smgstw.MappingType))
            {
                enabledMenuItemList.Add(MenuOption.DeleteAll);
            }

            // Label text handed to the menu helper for this node kind; the second label is left
            // empty.
            string fileOrFolder = "stream mapping";
            menuItemHelper.FilterMenuItems(fileOrFolder, string.Empty, visibleMenuItemList, enabledMenuItemList, _isLeft);
        }

        /// <summary>
        /// Try to create the listview items of children of the selected
        /// </summary>
        public void Selected(Wrappers.StreamMappingGroupSubTypeWrapper _smgstw)
        {
            // Headers are set before the items, so the cells that CreateLvi adds line up with
            // these columns in the same order.
            listViewHelper.SetColumnHeaders(GetColumnHeaders(_smgstw));

            List<ListViewItem> lviList = new List<ListViewItem>();
            // Only mappings of the wrapper's type are listed; a group with none of that type
            // leaves the list view empty.
            foreach (StreamMappingBase sm in _smgstw.StreamMappingGroup.Mappings.Values.Where(sm => sm.Type == _smgstw.MappingType))
            {
                lviList.Add(CreateLvi(sm));
            }

            listViewHelper.SetItems(lviList.ToArray());
        }

        /// <summary>
        /// The column order here must match both the cell order in CreateLvi and the fixed row
        /// indexes in the three parsers. For ServerStream there are six columns, and index 4 is the
        /// event criteria type that ParseServerStreamMappings reads. The same strings, joined to
        /// the prefix, form the header row that paste checks.
        /// </summary>
        public List<string> GetColumnHeaders(Wrappers.StreamMappingGroupSubTypeWrapper _smgstw)
        {
            switch (_smgstw.MappingType)
            {
                case MappingType.ServerStream:
                    return new List<string>() { "Name", "Server Device Category", "Server Device", "Server Stream", "Event Criteria Type", "Event Criteria" };
                case MappingType.RestEndpoint:
                    return new List<string>() { "Name", "REST Map Template", "REST Endpoint", "Event Criteria Type", "Event Criteria" };
                case MappingType.Email:
                    return new List<string>() { "Name", "Email Address", "Description", "Custom Message", "Event Criteria Type", "Event Criteria" };
                default:
                    return new List<string> { "Name" };
            }
        }

        /// <summary>
        /// Create a list view item for the given stream mapping
        /// </summary>
        public ListViewItem CreateLvi(StreamMappingBase _mapping)
        {
            // The first cell is the mapping's name; the type-specific cells follow it, and the two
            // event criteria cells always come last.
            ListViewItem lvi = new ListViewItem(_mapping.Name);

            // Each case casts to the subclass that matches Type. A REST row gets template
            // description and endpoint name, which gives five cells in total, matching its five
            // headers.
            switch (_mapping.Type)
            {
                case MappingType.ServerStream:
                    lvi.SubItems.Add(((ServerStreamMapping)_mapping).ServerDevice.Category.Display);
                    lvi.SubItems.Add(((ServerStreamMapping)_mapping).ServerDevice.Name);
                    lvi.SubItems.Add(((ServerStreamMapping)_mapping).ServerStream.Name);
                    break;
                case MappingType.RestEndpoint:
                    lvi.SubItems.Add(((RestEndpointMapping)_mapping).RestEndpoint.RestMapTemplate.Description);
                    lvi.SubItems.Add(((RestEndpointMapping)_mapping).RestEndpoint.Name);
                    break;
                case MappingType.Email:
                    lvi.SubItems.Add(((EmailMapping)_mapping).EmailAddress);
                    lvi.SubItems.Add(((EmailMapping)_mapping).Description);
                    lvi.SubItems.Add(((EmailMapping)_mapping).CustomMessage);
                    break;
                default:
                    break;
            }

            // Enum.GetName turns the criteria type into its enum name, which is the same text that
            // Enum.TryParse accepts when a copied row is pasted back.
            lvi.SubItems.Add(Enum.GetName(typeof(EventCriteriaType), _mapping.EventCriteria.Type));
            lvi.SubItems.Add(_mapping.EventCriteria.Name);

            // The Tag keeps the mapping object itself, so handlers working from a list item reach
            // the mapping without a lookup by name.
            lvi.Name = streamMappingUiNodeName;
            lvi.Tag = _mapping;

            return lvi;
        }

        /// <summary>
        /// Create a tree node for the given stream mapping and add it to the treeview
        /// </summary>
        public TreeNode AddToTreeView(StreamMappingBase _streamMapping)
        {
            try
            {
                // A new wrapper is built from the mapping's group and type. GetTreeNodeByTag has
                // to match it against the sub-type node already in the tree to find the parent.
                Wrappers.StreamMappingGroupSubTypeWrapper smgstw = new Wrappers.StreamMappingGroupSubTypeWrapper(_streamMapping.ParentStreamMappingGroup, _streamMapping.Type);
                TreeNode parent = treeViewHelper.GetTreeNodeByTag(smgstw);

                // The child reuses the parent's image index. If no parent node was found, reading
                // ImageIndex throws, and the catch below turns that into a null return.
                TreeNode newTreeNode = treeViewHelper.AddTreeNode(parent, streamMappingUiNodeName, _streamMapping.Name, _streamMapping, parent.ImageIndex);
                refreshUi(newTreeNode);
                return newTreeNode;
            }
            catch
            {
                // Any failure yields null instead of an exception. AddStreamMappingToGroup ignores
                // this result, so a mapping can still be stored in its group without a tree node.
                return null;
            }
        }

        /// <summary>
        /// The node is looked up by the old mapping first, because when a mapping is replaced the
        /// node's tag still holds the old object. The second lookup covers a node already tagged
        /// with the new one. When neither lookup finds a node, nothing changes and null is
        /// returned.
        /// </summary>
        public TreeNode UpdateTreeView(StreamMappingBase _streamMapping, StreamMappingBase _oldStreamMapping, string _newText)
        {
            TreeNode treeNode = treeViewHelper.GetTreeNodeByTag(_oldStreamMapping);
            if (treeNode == null)
            {
                treeNode = treeViewHelper.GetTreeNodeByTag(_streamMapping);
            }

            if (treeNode == null)
            {
                return null;
            }

            // Retagging makes later lookups by the new mapping object find this node; the text is
            // then set to the caller's string.
            treeViewHelper.SetTreeNodeTag(treeNode, _streamMapping);
            treeViewHelper.SetTreeNodeText(treeNode, _newText);
            refreshUi(treeNode);
            return treeNode;
        }

        public bool RemoveFromTreeView(StreamMappingBase _streamMapping)
        {
            try
            {
                // The mapping's own node is removed first, so the sub-type node's child count
                // below reflects the deletion.
                treeViewHelper.DeleteTreeNodeByTag(_streamMapping);

                Wrappers.StreamMappingGroupSubTypeWrapper smgstw = new Wrappers.StreamMappingGroupSubTypeWrapper(_streamMapping.ParentStreamMappingGroup, _streamMapping.Type);
                TreeNode subTypeNode = treeViewHelper.GetTreeNodeByTag(smgstw);

                // An emptied sub-type node is removed as well. After that, AddToTreeView for that
                // group and type finds no parent node and returns null.
                if (subTypeNode != null && subTypeNode.Nodes.Count == 0)
                {
                    treeViewHelper.DeleteTreeNode(subTypeNode);
                }

                // Refreshes with no particular node, since the node that was shown may be gone.
                refreshUi(null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void AddToSelection(Wrappers.StreamMappingGroupSubTypeWrapper _smgstw)
        {
            try
            {
                MessageBox.Show(ExplorerForm.GRef, "Not implemented yet! Add stream mappings manually through editing the stream mapping group.", "Not Implemented", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with adding the stream: " + ex.ToString(), true);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        public void DeleteAllFromSelection(Wrappers.StreamMappingGroupSubTypeWrapper _smgstw)
        {
            try
            {
                // While a session is in progress, nothing is deleted: a warning event is logged, a
                // message box is shown, and the method returns.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete stream mappings while session is in progress. Please disconnect from target, then try again."), false);
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete stream mappingss while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // With YesNo buttons, any answer other than No means Yes, and deletion goes ahead.
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all the stream mappings for this stream mapping group subtype??", "Delete All Stream Mappings", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // The deletion and save run on a thread-pool task. The outer catch sees only
                // exceptions thrown before the task is started, not those raised inside it.
                Task.Run(() =>
                {
                    string errorMessage;
                    // ToList copies the matching mappings into a separate list before any deletion
                    // starts, so the loop never enumerates Mappings.Values directly while mappings
                    // are being removed.
                    List<StreamMappingBase> mappingsList = _smgstw.StreamMappingGroup.Mappings.Values.Where(sm => sm.Type == _smgstw.MappingType).ToList();
                    List<string> successMessages = new List<string>();
                    List<string> errorMessages = new List<string>();

                    // This is false only when DeleteStreamMappingsFromGroup itself threw. Failures
                    // of single mappings come back in errorMessages with a true result and are
                    // reported below.
                    if (!DeleteStreamMappingsFromGroup(mappingsList, out successMessages, out errorMessages, out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with deleting the stream mappings: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    List<rIoTEvent> rioEvents = new List<rIoTEvent>();
                    foreach (string successMessage in successMessages)
                    {
                        rioEvents.Add(new rIoTEvent(EventType.Information, successMessage));
                    }

                    // All success messages are posted as Information events in one batch.
                    ExplorerForm.EventsHelper.NewEvents(rioEvents, false);

                    // Each failure is logged as its own Error event and also appended to one
                    // combined dialog text, one message per line.
                    if (errorMessages.Count > 0)
                    {
                        string displayMessage = "There was an error with deleting these stream mappingss: \r\n";
                        foreach (string theErrorMessage in errorMessages)
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, theErrorMessage), false);
                            displayMessage += theErrorMessage + "\r\n";
                        }

                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm(displayMessage, false);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                    }

                    // The project is saved even when some deletions failed, so the saved file
                    // reflects whatever was actually removed.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        extendedErrorForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                });
            }
            catch (Exception ex)
            {
                ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm("There was an error with deleting a stream mapping: " + ex.ToString(), true);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Mappings are keyed by Name within their parent group. The existing mapping is read and
        /// the tree updated before the dictionary entry is overwritten, because UpdateTreeView
        /// finds the node by the old object. For example, adding a second mapping named "A" retags
        /// A's node and then replaces the stored entry instead of adding a second node.
        /// </summary>
        public bool AddStreamMappingToGroup(StreamMappingBase _streamMapping, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;
            try
            {
                if (_streamMapping.ParentStreamMappingGroup.Mappings.ContainsKey(_streamMapping.Name))
                {
                    StreamMappingBase oldStreamMapping = _streamMapping.ParentStreamMappingGroup.Mappings[_streamMapping.Name];

                    UpdateTreeView(_streamMapping, oldStreamMapping, _streamMapping.Name);
                }
                else
                {
                    AddToTreeView(_streamMapping);
                }

                // The indexer adds a new key or replaces the existing entry, so duplicate names
                // never throw here.
                _streamMapping.ParentStreamMappingGroup.Mappings[_streamMapping.Name] = _streamMapping;

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Each mapping is added independently: a failure records its message and the loop carries
        /// on. _errorMessage is reused as the out argument of every call, so afterwards it holds
        /// the last call's value, which is null when that call succeeded. The method returns false
        /// only if something outside the per-mapping calls throws.
        /// </summary>
        public bool AddStreamMappingsToGroup(List<StreamMappingBase> _streamMappingList, out List<string> _successMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;

            try
            {
                foreach (StreamMappingBase sm in _streamMappingList)
                {
                    if (!AddStreamMappingToGroup(sm, out _errorMessage, false))
                    {
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successMessages.Add("Succesfully added the stream mapping named " + sm.Name + " to the group named " + sm.ParentStreamMappingGroup.Name + ".");
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// The given list is sorted in place by Name with string.Compare, so the caller's list
        /// order changes and mappings are deleted alphabetically. Every deletion is handed to
        /// StreamMappingGroupMappingUiDriver.GRef, so that driver must already have been
        /// constructed. As with adding, per-mapping failures are collected and the method still
        /// returns true.
        /// </summary>
        public bool DeleteStreamMappingsFromGroup(List<StreamMappingBase> _streamMappingList, out List<string> _successMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;

            try
            {
                _streamMappingList.Sort((x, y) => string.Compare(x.Name, y.Name));

                foreach (StreamMappingBase sm in _streamMappingList)
                {
                    if (!global::norraVio.UiDrivers.StreamMappingGroupMappingUiDriver.GRef.DeleteStreamMapping(sm, out _errorMessage))
                    {
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successMessages.Add("Succesfully deleted the stream mapping named " + sm.Name + " from the group named " + sm.ParentStreamMappingGroup.Name + ".");
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// The prefix and header list passed here are the same values the paste parsers use to
        /// check the first pasted row.
        /// </summary>
        public bool CopyLviToClipboard(Wrappers.StreamMappingGroupSubTypeWrapper _subTypeSelected, out string _errorMessage)
        {
            string columnPrefix = GetColumnPrefix(_subTypeSelected);
            List<string> columnHeaders = GetColumnHeaders(_subTypeSelected);

            return listViewHelper.CopyAllLviToClipboard(columnPrefix, columnHeaders, out _errorMessage);
        }

        /// <summary>
        /// Chooses a parser by the sub-type's prefix. An unknown MappingType gives an empty prefix,
        /// which matches no case, so the result is false with a null error message. refreshUi still
        /// runs in that case.
        /// </summary>
        public bool PasteAndCreate(Wrappers.StreamMappingGroupSubTypeWrapper _subTypeSelected, string _inputText, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                string columnPrefix = GetColumnPrefix(_subTypeSelected);

                bool res = false;
                switch (columnPrefix)
                {
                    case c_email_mappings:
                        res = ParseEmailMappings(_subTypeSelected, columnPrefix, _inputText, out _errorMessage);
                        break;
                    case c_rest_endpoint_mappings:
                        res = ParseRestEndpointMappings(_subTypeSelected, columnPrefix, _inputText, out _errorMessage);
                        break;
                    case c_server_str_mappings:
                        res = ParseServerStreamMappings(_subTypeSelected, columnPrefix, _inputText, out _errorMessage);
                        break;
                    default:
                        break;
                }

                refreshUi(null);
                return res;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Maps each MappingType to its header prefix; any other type gives an empty string, which
        /// PasteAndCreate does not dispatch.
        /// </summary>
        public string GetColumnPrefix(Wrappers.StreamMappingGroupSubTypeWrapper _subTypeSelected)
        {
            switch (_subTypeSelected.MappingType)
            {
                case MappingType.Email:
                    return c_email_mappings;
                case MappingType.RestEndpoint:
                    return c_rest_endpoint_mappings;
                case MappingType.ServerStream:
                    return c_server_str_mappings;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Parses pasted tab-separated text into email mappings. The first row must repeat the
        /// prefixed headers; each later row needs at least six fields. Any bad row stops the whole
        /// paste before anything is added.
        /// </summary>
        private bool ParseEmailMappings(Wrappers.StreamMappingGroupSubTypeWrapper _subTypeSelected, string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                // TextFieldParser over a StringReader treats every line of the text as one row,
                // with fields split on tabs.
                TextFieldParser tfp = new TextFieldParser(new StringReader(_clipboardData));

                tfp.TextFieldType = FieldType.Delimited;
                tfp.SetDelimiters("\t");

                bool bIsFirstLine = true;//First line is the headers
                string[] currentRow;
                int iCount = 0;
                List<string> columnHeaders = GetColumnHeaders(_subTypeSelected);
                List<StreamMappingBase> mappingsList = new List<StreamMappingBase>();
                // iCount numbers rows from 1, counting the header row, so the first data row is
                // reported as row 2.
                while (!tfp.EndOfData)
                {
                    ++iCount;
                    try
                    {
                        currentRow = tfp.ReadFields();

                        // Rows with fewer fields than there are headers fail the whole paste;
                        // extra trailing fields are allowed and ignored.
                        if (currentRow.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + iCount + " for server device streams. Expected: " + columnHeaders.Count + ", received: " + currentRow.Length;
                            return false;
                        }

                        // In the header row, only the first columnHeaders.Count cells are
                        // compared, exactly and case-sensitively. Cell 0 must read
                        // "smg_e_map::Name".
                        if (bIsFirstLine)
                        {
                            for (int index = 0; index < currentRow.Length; ++index)
                            {
                                if (index >= columnHeaders.Count)
                                {
                                    break;
                                }

                                string requiredHeaderString = _columnPrefix + "::" + columnHeaders[index];
                                if (currentRow[index] != requiredHeaderString)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + requiredHeaderString + ", received: " + currentRow[index];
                                    return false;
                                }
                            }

                            bIsFirstLine = false;
                            continue;
                        }

                        // 0 Email mapping name
                        // 1 Email address
                        // 2 Description
                        // 3 CustomMessage
                        // 4 Event criteria type
                        // 5 Event criteria name

                        string name = currentRow[0];
                        // A blank address rejects the entire paste. Rows parsed so far are
                        // discarded too, because adding only happens after the loop ends.
                        string emailAddress = currentRow[1];
                        if (string.IsNullOrEmpty(emailAddress))
                        {
                            _errorMessage = "Email address cannot be blank.";
                            return false;
                        }

                        string description = currentRow[2];
                        string customMessage = currentRow[3];

                        EventCriteriaType eventCriteriaType;
                        // Enum.TryParse matches enum member names case-sensitively and also
                        // accepts numeric text.
                        if (!Enum.TryParse(currentRow[4], out eventCriteriaType))
                        {
                            _errorMessage = "You must enter a valid event criteria type, " + currentRow[4] + " is not one.";
                            return false;
                        }

                        string eventCriteriaName = currentRow[5];
                        EventCriteriaBase emailEventCriteria;
                        // The criteria must already exist in the configuration under both this
                        // type and this name.
                        if (!rIoTConfig.GRef.GetEventCriteria(eventCriteriaType, eventCriteriaName, out emailEventCriteria))
                        {
                            _errorMessage = "Could not find event criteria with type of " + currentRow[4] + " and name of " + eventCriteriaName + ".";
                            return false;
                        }

                        // Add new email mapping to list
                        EmailMapping newMapping = new EmailMapping(EmailMapping.CreateName(_subTypeSelected.StreamMappingGroup, emailAddress, description), _subTypeSelected.StreamMappingGroup, emailEventCriteria, emailAddress, description, customMessage);
                        // The mapping's name is built by EmailMapping.CreateName from the group,
                        // address and description. If it equals a name already in the group,
                        // AddStreamMappingToGroup replaces that mapping.
                        mappingsList.Add(newMapping);
                    }
                    catch (MalformedLineException me)
                    {
                        // A malformed line is written to the console and skipped. iCount has
                        // already advanced, so later row numbers still count it. If the header
                        // line is the malformed one, bIsFirstLine stays true and the next line is
                        // checked as the header.
                        Console.WriteLine("Line {0} is not valid and will be skipped.", me);
                    }
                }

                // Reached only after every row has passed validation, so the group is changed only
                // when the whole text parsed.
                if (!AddPastedMappings(mappingsList, out _errorMessage))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Same row handling as the email parser, but REST rows need at least five fields:
        /// template, endpoint, criteria type and criteria name follow the name column.
        /// </summary>
        private bool ParseRestEndpointMappings(Wrappers.StreamMappingGroupSubTypeWrapper _subTypeSelected, string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                TextFieldParser tfp = new TextFieldParser(new StringReader(_clipboardData));

                tfp.TextFieldType = FieldType.Delimited;
                tfp.SetDelimiters("\t");

                bool bIsFirstLine = true;//First line is the headers
                string[] currentRow;
                int iCount = 0;
                List<string> columnHeaders = GetColumnHeaders(_subTypeSelected);
                List<StreamMappingBase> mappingsList = new List<StreamMappingBase>();
                while (!tfp.EndOfData)
                {
                    ++iCount;
                    try
                    {
                        currentRow = tfp.ReadFields();

                        if (currentRow.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + iCount + " for server device streams. Expected: " + columnHeaders.Count + ", received: " + currentRow.Length;
                            return false;
                        }

                        if (bIsFirstLine)
                        {
                            for (int index = 0; index < currentRow.Length; ++index)
                            {
                                if (index >= columnHeaders.Count)
                                {
                                    break;
                                }

                                string requiredHeaderString = _columnPrefix + "::" + columnHeaders[index];
                                if (currentRow[index] != requiredHeaderString)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + requiredHeaderString + ", received: " + currentRow[index];
                                    return false;
                                }
                            }

                            bIsFirstLine = false;
                            continue;
                        }

                        // 0 Rest endpoint mapping name
                        // 1 Rest map template name
                        // 2 Rest endpoint name
                        // 3 Event criteria type
                        // 4 Event criteria name

                        string name = currentRow[0];
                        string restMapTemplateName = currentRow[1];
                        // A template is resolved by name through RestGeneral.GetMapTemplate, and a
                        // null result is treated as unknown text.
                        RestMapTemplateBase restMapTemplate = RestGeneral.GetMapTemplate(restMapTemplateName);
                        if (restMapTemplate == null)
                        {
                            _errorMessage = "You must enter a valid REST map template type, " + restMapTemplateName + " is not one.";
                            return false;
                        }

                        string restEndpointName = currentRow[2];
                        RestEndpoint restEndpoint;
                        // The endpoint is looked up under the resolved template, so the same
                        // endpoint name under a different template is not found.
                        if (!rIoTConfig.GRef.GetRestEndpoint(restMapTemplate, restEndpointName, out restEndpoint))
                        {
                            _errorMessage = "Could not find REST endpoint with template of " + restMapTemplate.Description + " and name of " + restEndpointName + ".";
                            return false;
                        }

                        EventCriteriaType eventCriteriaType;
                        if (!Enum.TryParse(currentRow[3], out eventCriteriaType))
                        {
                            _errorMessage = "You must enter a valid event criteria type, " + currentRow[3] + " is not one.";
                            return false;
                        }

                        string eventCriteriaName = currentRow[4];
                        EventCriteriaBase restEndpointEventCriteria;
                        if (!rIoTConfig.GRef.GetEventCriteria(eventCriteriaType, eventCriteriaName, out restEndpointEventCriteria))
                        {
                            _errorMessage = "Could not find event criteria with type of " + currentRow[3] + " and name of " + eventCriteriaName + ".";
                            return false;
                        }

                        // Add new rest endpoint mapping to list
                        RestEndpointMapping newMapping = new RestEndpointMapping(RestEndpointMapping.CreateName(_subTypeSelected.StreamMappingGroup, restEndpoint), _subTypeSelected.StreamMappingGroup, restEndpointEventCriteria, restEndpoint);
                        mappingsList.Add(newMapping);
                    }
                    catch (MalformedLineException me)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", me);
                    }
                }

                if (!AddPastedMappings(mappingsList, out _errorMessage))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Same row handling as the email parser, with six fields per row: category, device and
        /// stream are resolved in turn, and each step needs the object found by the previous one.
        /// </summary>
        private bool ParseServerStreamMappings(Wrappers.StreamMappingGroupSubTypeWrapper _subTypeSelected, string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                TextFieldParser tfp = new TextFieldParser(new StringReader(_clipboardData));

                tfp.TextFieldType = FieldType.Delimited;
                tfp.SetDelimiters("\t");

                bool bIsFirstLine = true;//First line is the headers
                string[] currentRow;
                int iCount = 0;
                List<string> columnHeaders = GetColumnHeaders(_subTypeSelected);
                List<StreamMappingBase> mappingsList = new List<StreamMappingBase>();
                while (!tfp.EndOfData)
                {
                    ++iCount;
                    try
                    {
                        currentRow = tfp.ReadFields();

                        if (currentRow.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + iCount + " for server device streams. Expected: " + columnHeaders.Count + ", received: " + currentRow.Length;
                            return false;
                        }

                        if (bIsFirstLine)
                        {
                            for (int index = 0; index < currentRow.Length; ++index)
                            {
                                if (index >= columnHeaders.Count)
                                {
                                    break;
                                }

                                string requiredHeaderString = _columnPrefix + "::" + columnHeaders[index];
                                if (currentRow[index] != requiredHeaderString)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + requiredHeaderString + ", received: " + currentRow[index];
                                    return false;
                                }
                            }

                            bIsFirstLine = false;
                            continue;
                        }

                        // 0 Server Stream mapping Name
                        // 1 Server device category name
                        // 2 Server device name
                        // 3 Server device stream name
                        // 4 Event criteria type
                        // 5 Event criteria name

                        string name = currentRow[0];
                        string rioDevCtg = currentRow[1];
                        DeviceCategory deviceCategory;
                        // The category text must resolve to a DeviceCategory, and that category
                        // scopes the device lookup below.
                        if (!rIoTConfig.GRef.GetDeviceCategory(rioDevCtg, false, out deviceCategory))
                        {
                            _errorMessage = "You must enter a valid server device category, " + rioDevCtg + " is not one.";
                            return false;
                        }

                        string rioDev = currentRow[2];
                        Device serverDevice;
                        if (!rIoTConfig.GRef.GetDevice(deviceCategory, rioDev, out serverDevice))
                        {
                            _errorMessage = "Could not find server device with category of " + deviceCategory.Display + " and name of " + rioDev + ".";
                            return false;
                        }

                        string rioDevStrm = currentRow[3];
                        // Checking ContainsKey before indexing turns a missing stream into a
                        // readable error instead of a KeyNotFoundException reaching the outer
                        // catch.
                        if (!serverDevice.Streams.ContainsKey(rioDevStrm))
                        {
                            _errorMessage = "Could not find server stream with name of " + rioDevStrm + " on the device with category of " + deviceCategory.Display + " and name of " + rioDev + ".";
                            return false;
                        }
                        DeviceStream serverDeviceStream = serverDevice.Streams[rioDevStrm];

                        EventCriteriaType eventCriteriaType;
                        if (!Enum.TryParse(currentRow[4], out eventCriteriaType))
                        {
                            _errorMessage = "You must enter a valid event criteria type, " + currentRow[4] + " is not one.";
                            return false;
                        }

                        string eventCriteriaName = currentRow[5];
                        EventCriteriaBase serverStreamEventCriteria;
                        if (!rIoTConfig.GRef.GetEventCriteria(eventCriteriaType, eventCriteriaName, out serverStreamEventCriteria))
                        {
                            _errorMessage = "Could not find event criteria with type of " + currentRow[4] + " and name of " + eventCriteriaName + ".";
                            return false;
                        }

                        // Add new server stream mapping to list
                        ServerStreamMapping newMapping = new ServerStreamMapping(ServerStreamMapping.CreateName(_subTypeSelected.StreamMappingGroup, serverDevice, serverDeviceStream), _subTypeSelected.StreamMappingGroup, serverStreamEventCriteria, serverDevice, serverDeviceStream);
                        mappingsList.Add(newMapping);
                    }
                    catch (MalformedLineException me)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", me);
                    }
                }

                if (!AddPastedMappings(mappingsList, out _errorMessage))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Adds parsed mappings and reports the outcome. It returns false only when
        /// AddStreamMappingsToGroup itself threw. Per-mapping failures are logged and shown in a
        /// dialog but still give true, so PasteAndCreate reports success.
        /// </summary>
        private bool AddPastedMappings(List<StreamMappingBase> _mappingsList, out string _errorMessage)
        {
            _errorMessage = null;
            List<string> successMessages = new List<string>();
            List<string> errorMessages = new List<string>();

            if (!AddStreamMappingsToGroup(_mappingsList, out successMessages, out errorMessages, out _errorMessage))
            {
                return false;
            }

            List<rIoTEvent> rioEvents = new List<rIoTEvent>();
            foreach (string successMessage in successMessages)
            {
                rioEvents.Add(new rIoTEvent(EventType.Information, successMessage));
            }

            // Success events go out in one batch; an empty paste sends an empty batch.
            ExplorerForm.EventsHelper.NewEvents(rioEvents, false);

            if (errorMessages.Count > 0)
            {
                // Every failure becomes its own Error event and one line of the combined dialog,
                // which is opened as a modal dialog over ExplorerForm.GRef.
                string displayMessage = "There was an error with adding these stream mappings: \r\n";
                foreach (string errorMessage in errorMessages)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, errorMessage), false);
                    displayMessage += errorMessage + "\r\n";
                }

                ExtendedErrorForm extendedErrorForm = new ExtendedErrorForm(displayMessage, false);
                extendedErrorForm.ShowDialog(ExplorerForm.GRef);
            }

            return true;
        }
    }
}
