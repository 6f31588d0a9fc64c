/*
 * Drives the explorer UI for REST endpoints grouped under a map template: it fills the list view
 * with one row per endpoint of a selected template, keeps endpoint tree nodes under their
 * template's node, and runs add, delete-all, copy and paste. Endpoints live in
 * rIoTConfig.GRef.RestMapTemplateDictionaries, keyed first by template and then by endpoint name,
 * and adding writes that dictionary and the tree together. Adding through the UI runs a two-page
 * wizard whose result arrives through the static RestEndpointProps.RestEndpoint, after which the
 * project is saved; delete-all hands each endpoint to RestEndpointUiDriver.GRef. Pasting parses
 * tab-separated text whose header row and six columns must match GetColumnHeaders, the same order
 * CreateLvi writes.
 */
namespace norraVio.UiDrivers
{
    using Microsoft.VisualBasic.FileIO;
    using norraVio.Utility;
    using norraVio.WizardTemplates.AddOrEditRestEndpoint;
    using rIoTShared;
    using rIoTShared.RestApi;
    using rIoTUi;
    using rIoTUi.Helpers;
    using rIoTUi.Wizard;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Works over two types: RestMapTemplateBase is the item selected in the UI, and RestEndpoint
    /// is the child shown in both the tree and the list.
    /// </summary>
    public class RestMapTemplateUiDriver : UiDriver,
        ISelectionDriver<RestMapTemplateBase, RestEndpoint>,
        ITreeViewDriver<RestEndpoint>,
        IAddAndDeleteAllDriver<RestMapTemplateBase>,
        ICopyPasteDriver<RestMapTemplateBase>
    {
        #region Fields

        /// <summary>
        /// Used as the tree node name, the list item Name and the copy/paste column prefix, so
        /// pasted headers read, for example, restendpoint::Name.
        /// </summary>
        private const string restEndpointUiNodeName = "restendpoint";

        #endregion Fields

        #region Properties

        /// <summary>
        /// Assigned at the end of the constructor, after the tree has been filled, so it holds the
        /// most recently constructed instance.
        /// </summary>
        public static RestMapTemplateUiDriver GRef { get; internal set; }

        #endregion Properties

        #region Constructors

        public RestMapTemplateUiDriver(
            MenuItemHelper _menuItemHelper,
            TreeViewHelper _treeViewHelper,
            ListViewHelper _listViewHelper,
            RefreshUi _refreshUi)
            : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)

        {
            // Hands this instance to TypeToDriverHelper for each role it plays; CopyLviToClipboard
            // later fetches the selection driver for RestMapTemplateBase back from it.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(RestMapTemplateBase), this);
            TypeToDriverHelper.AddTreeViewDriver(typeof(RestEndpoint), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(RestMapTemplateBase), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(RestMapTemplateBase), this);

            // Builds a tree node for every configured endpoint; an endpoint whose template has no
            // tree node gets none, because AddToTreeView returns null for it.
            foreach (RestEndpoint re in rIoTConfig.GRef.RestEndpointList)
            {
                AddToTreeView(re);
            }

            GRef = this;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Hides every menu item first, then lets menuItemHelper show Add and Delete All labelled
        /// "REST endpoint"; Delete All goes into the removal list when RestMapTemplateDictionaries
        /// has no entries.
        /// </summary>
        public void FilterMenuItems(RestMapTemplateBase _restMapTemplate, bool _isLeft)
        {
            menuItemHelper.DisableAndHideAllMenuItems();

            List<MenuOption> showEditItems = new List<MenuOption>() { MenuOption.Add, MenuOption.DeleteAll };
            List<MenuOption> removeAddItems = new List<MenuOption>();

            if (rIoTConfig.GRef.RestMapTemplateDictionaries.Count == 0)
            {
                removeAddItems.Add(MenuOption.DeleteAll);
            }

            string itemToAddAndDelete = "REST endpoint";
            menuItemHelper.FilterMenuItems(itemToAddAndDelete, string.Empty, showEditItems, removeAddItems, _isLeft);
        }

        /// <summary>
        /// Rebuilds the list view for one template: the column headers are set first, then one row
        /// is created per endpoint in that template's inner dictionary.
        /// </summary>
        public void Selected(RestMapTemplateBase _restMapTemplate)
        {
            // Update list view header
            listViewHelper.SetColumnHeaders(GetColumnHeaders());

            // Create list view items
            List<ListViewItem> lviList = new List<ListViewItem>();
            foreach (RestEndpoint re in rIoTConfig.GRef.RestMapTemplateDictionaries[_restMapTemplate].Values)
            {
                lviList.Add(CreateLvi(re));
            }

            // Update list view items
            listViewHelper.SetItems(lviList.ToArray());
        }

        /// <summary>
        /// Column order is a contract: CreateLvi adds sub-items in this order and
        /// ParseRestEndpoints reads pasted fields by this index, so all three must change together.
        /// </summary>
        public List<string> GetColumnHeaders(RestMapTemplateBase _restMapTemplate = null)
        {
            return new List<string> { "Name", "URL", "Tags", "Local Time", "API Key", "Template Type" };
        }

        public ListViewItem CreateLvi(RestEndpoint _restEndpoint)
        {
            // The row text is the endpoint name; the five sub-items added below follow the
            // remaining headers in order.
            ListViewItem lvi = new ListViewItem(_restEndpoint.Name);

            lvi.SubItems.Add(_restEndpoint.EndpointUrl);

            // Add tags to LVI subitems
            string tags = string.Empty;
            // Each tag is written as "key: value, "; for tags a=1 and b=2 this builds "a: 1, b: 2,
            // ", and the trim below drops the last two characters to give "a: 1, b: 2", the shape
            // ParseRestEndpoints splits on ',' and ':'.
            foreach (KeyValuePair<string, string> keyValuePair in _restEndpoint.Tags)
            {
                tags += keyValuePair.Key + ": " + keyValuePair.Value + ", ";
            }
            if (!string.IsNullOrEmpty(tags))
            {
                tags = tags.Substring(0, tags.Length - 2);
            }
            lvi.SubItems.Add(tags);

            // bool.ToString gives "True" or "False", which bool.TryParse in ParseRestEndpoints
            // accepts when the row is pasted back.
            lvi.SubItems.Add(_restEndpoint.UseLocalTime.ToString());

            lvi.SubItems.Add(_restEndpoint.EndpointApiKey);

            lvi.SubItems.Add(_restEndpoint.RestMapTemplate.Description);

            // Name of LVI
            lvi.Name = restEndpointUiNodeName;
            // The row carries the endpoint object itself, so code handling the row can recover the
            // endpoint from it.
            lvi.Tag = _restEndpoint;

            return lvi;
        }

        /// <returns>
        /// A tree node containing a re-object.
        /// If no tree node could be added, returns null.
        /// </returns>
        public TreeNode AddToTreeView(RestEndpoint _restEndpoint)
        {
            try
            {
                // The parent is the node tagged with the endpoint's template object; when no such
                // node exists the endpoint is not shown and null is returned.
                TreeNode tnReMapTemplate = treeViewHelper.GetTreeNodeByTag(_restEndpoint.RestMapTemplate);
                if (tnReMapTemplate == null)
                {
                    return null;
                }
                // The child node reuses the parent's image index and is tagged with the endpoint,
                // which is how UpdateTreeView and RemoveFromTreeView find it again.
                TreeNode tnRe = treeViewHelper.AddTreeNode(tnReMapTemplate, restEndpointUiNodeName, _restEndpoint.Name, _restEndpoint, tnReMapTemplate.ImageIndex);

                refreshUi(tnReMapTemplate);
                return tnRe;
            }
            catch
            {
                // Any exception from the helpers is swallowed and reported as null, the same
                // result as a missing parent.
                return null;
            }
        }

        /// <returns>
        /// A tree node containing a re-object.
        /// If no tree node was updated, returns null.
        /// </returns>
        public TreeNode UpdateTreeView(RestEndpoint _restEndpoint, RestEndpoint _oldRestEndpoint, string _newText)
        {
            // Looks up by the old object first and falls back to the new one, so a node tagged
            // with either is found; the node is then retagged with the new object so later lookups
            // by tag use it.
            TreeNode tn = treeViewHelper.GetTreeNodeByTag(_oldRestEndpoint);

            if (tn == null)
            {
                tn = treeViewHelper.GetTreeNodeByTag(_restEndpoint);
            }

            if (tn == null)
            {
                return null;
            }

            treeViewHelper.SetTreeNodeTag(tn, _restEndpoint);
            treeViewHelper.SetTreeNodeText(tn, _newText);

            refreshUi(tn);
            return tn;
        }

        public bool RemoveFromTreeView(RestEndpoint _restEndpoint)
        {
            try
            {
                // Returns false only if DeleteTreeNodeByTag or refreshUi throws; refreshUi is
                // given null here rather than a node.
                treeViewHelper.DeleteTreeNodeByTag(_restEndpoint);

                refreshUi(null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void AddToSelection(RestMapTemplateBase _restMapTemplate)
        {
            try
            {
                // Adding is refused while SessionHandler reports a session in progress; the
                // warning is posted as an event and also shown in a message box.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    const string message = "Unable to add REST endpoint while session is in progress. Please disconnect from target, then try again.";
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, message), false);
                    MessageBox.Show(ExplorerForm.GRef, message, "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Cleared before the wizard opens so addRestEndpointWizard_WizardCompleted sees
                // null unless this wizard run stored a new endpoint.
                RestEndpointProps.RestEndpoint = null;

                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                // The completion handler, not this method, adds the endpoint and saves the
                // project.
                ExplorerForm.Wizard.WizardCompleted += addRestEndpointWizard_WizardCompleted;
                ExplorerForm.Wizard.Text = "Add REST Endpoint";
                // Page 1 receives the template the user selected; the pages are keyed 1 and 2.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditRestEndpointPage1(_restMapTemplate, null));
                ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditRestEndpointPage2(null));

                // LoadWizard runs before ShowDialog, and ShowDialog blocks until the wizard is
                // closed.
                ExplorerForm.Wizard.LoadWizard();

                // Show the wizard as a modal dialog
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while building the wizard, is shown with its
                // full ToString text.
                ExtendedErrorForm extEForm = new ExtendedErrorForm("There was an error with adding the REST endpoint: " + ex.ToString(), true);
                extEForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        public void DeleteAllFromSelection(RestMapTemplateBase _restMapTemplate)
        {
            try
            {
                // Deleting is refused during a session in progress, reported the same way as in
                // AddToSelection.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    const string message = "Unable to delete REST endpoints while session is in progress. Please disconnect from target, then try again.";
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, message), false);
                    MessageBox.Show(ExplorerForm.GRef, message, "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult dr = MessageBox.Show(
                    ExplorerForm.GRef,
                    "Are you sure to delete all the REST endpoints for this template type?",
                    "Delete All REST Endpoints",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                // Only an explicit No cancels; the dialog offers only Yes and No.
                if (dr == DialogResult.No)
                {
                    return;
                }

                // Step 1 : Delete re
                string errorMessage;
                List<string> successfulDeleteMessages = new List<string>();
                List<string> errorMessages = new List<string>();
                // ToList copies the template's endpoints into a new list, so DeleteRestEndpoints
                // sorts and walks that copy rather than the dictionary's Values. A false return
                // means an exception stopped the whole batch; per-endpoint failures come back in
                // errorMessages instead.
                if (!DeleteRestEndpoints(rIoTConfig.GRef.RestMapTemplateDictionaries[_restMapTemplate].Values.ToList(), out successfulDeleteMessages, out errorMessages, out errorMessage))
                {
                    ExtendedErrorForm extEForm = new ExtendedErrorForm("There was an error with deleting the REST endpoints: " + errorMessage, true);
                    extEForm.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                // Each success becomes one Information event, and they are posted together as one
                // batch.
                List<rIoTEvent> rEvents = new List<rIoTEvent>();
                foreach (string message in successfulDeleteMessages)
                {
                    rEvents.Add(new rIoTEvent(EventType.Information, message));
                }
                ExplorerForm.EventsHelper.NewEvents(rEvents, false);

                // Each per-endpoint failure is logged as its own Error event and also gathered
                // into one dialog, one message per line.
                if (errorMessages.Count > 0)
                {
                    string messageToShow = "There was an error with deleting these REST endpoints: \r\n";
                    foreach (string message in errorMessages)
                    {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, message), false);
                        messageToShow += message + "\r\n";
                    }
                    ExtendedErrorForm extEForm = new ExtendedErrorForm(messageToShow, false);
                    extEForm.ShowDialog(ExplorerForm.GRef);
                }

                // Step 2 : Save project
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    // Reached when the save fails; the save itself also runs after partial
                    // deletion failures, since only a batch-level failure returns earlier.
                    ExtendedErrorForm extEForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    extEForm.ShowDialog(ExplorerForm.GRef);
                    return;
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm extEForm = new ExtendedErrorForm("There was an error with deleting REST endpoint: " + ex.ToString(), true);
                extEForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        #endregion Public Methods

        #region Private/Internal Methods

        /// <summary>
        /// Runs when the wizard completes; when an endpoint is present it is added and then the
        /// project is saved, stopping at the first step that fails.
        /// </summary>
        private void addRestEndpointWizard_WizardCompleted()
        {
            try
            {
                // Can be null if no RE was created
                if (RestEndpointProps.RestEndpoint != null)
                {
                    // Step 1 : Add re
                    string errorMessage;
                    // _askOverwrite defaults to true here, so a name clash under the same template
                    // asks the user before replacing.
                    if (!AddRestEndpoint(RestEndpointProps.RestEndpoint, out errorMessage))
                    {
                        ExtendedErrorForm extEForm = new ExtendedErrorForm("There was an error with adding the REST endpoint: " + errorMessage, true);
                        extEForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Step 2 : Save project
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm extEForm = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        extEForm.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm extEForm = new ExtendedErrorForm("There was an error with adding the REST endpoint: " + ex.ToString(), true);
                extEForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Returns true when no endpoint with this name exists under the same template, or when the
        /// existing one may be replaced; names clash only within one template, because the outer
        /// key is the template.
        /// </summary>
        public bool CanOverwriteRestEndpoint(RestEndpoint _restEndpoint, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;

            if (rIoTConfig.GRef.RestMapTemplateDictionaries[_restEndpoint.RestMapTemplate].ContainsKey(_restEndpoint.Name))
            {
                RestEndpoint oldRestEndpoint = rIoTConfig.GRef.RestMapTemplateDictionaries[_restEndpoint.RestMapTemplate][_restEndpoint.Name];
                // An endpoint that DependencyChecker reports as depended on is never replaced,
                // even when _askOverwrite is false; its message is wrapped with the
                // template-qualified name.
                if (DependencyChecker.RestEndpointDependencyExists(oldRestEndpoint, out _errorMessage))
                {
                    _errorMessage = "Unable to add the REST endpoint named " + _restEndpoint.GetNameWithTemplate() + " because the existing REST endpoint using the name cannot be overwritten: " + _errorMessage;
                    return false;
                }

                // Bulk callers pass false here after asking once for the whole batch.
                if (_askOverwrite && !UtilityMethods.OverwriteExisting())
                {
                    _errorMessage = "Existing definition with the same name was not overwritten.";
                    return false;
                }
                // Removes only the old tree node; the dictionary entry is replaced by
                // AddRestEndpoint, so this method alone leaves the old endpoint in the dictionary
                // without its node.
                RemoveFromTreeView(oldRestEndpoint);
            }

            return true;
        }

        public bool AddRestEndpoint(RestEndpoint _restEndpoint, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;

            try
            {
                // A refusal or declined overwrite returns false with the message set by
                // CanOverwriteRestEndpoint.
                if (!CanOverwriteRestEndpoint(_restEndpoint, out _errorMessage, _askOverwrite))
                {
                    return false;
                }

                // Indexer assignment inserts or replaces by name, so an endpoint approved for
                // overwrite replaces the old one here; a fresh tree node is added afterwards
                // because the old node was removed above.
                rIoTConfig.GRef.RestMapTemplateDictionaries[_restEndpoint.RestMapTemplate][_restEndpoint.Name] = _restEndpoint;
                AddToTreeView(_restEndpoint);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception becomes the full ToString text in _errorMessage and a false
                // return.
                _errorMessage = ex.ToString();
                return false;
            }
        }

        public bool AddRestEndpoints(List<RestEndpoint> _restEndpointList, out List<string> _successMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;

            try
            {
                // Counts endpoints whose names already exist under their template, so the user is
                // asked once with that count rather than once per endpoint.
                int count = _restEndpointList.Where(re =>
                {
                    return rIoTConfig.GRef.RestMapTemplateDictionaries[re.RestMapTemplate].ContainsKey(re.Name);
                    }).Count();
                if (count > 0)
                {
                    // Declining rejects the whole batch before any endpoint is added.
                    if (!UtilityMethods.OverwriteAllExisting(count))
                    {
                        _errorMessage = "Existing definitions with the same names were not overwritten.";
                        return false;
                    }
                }

                foreach (RestEndpoint re in _restEndpointList)
                {
                    // Passes false so no per-item prompt appears; the dependency check in
                    // CanOverwriteRestEndpoint still applies and can fail single endpoints.
                    if (!AddRestEndpoint(re, out _errorMessage, false))
                    {
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successMessages.Add("Succesfully added the REST endpoint named " + re.GetNameWithTemplate() + ".");
                    }
                }

                // True means the loop ran to the end, even if every endpoint ended up in
                // _errorMessages.
                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        public bool DeleteRestEndpoints(List<RestEndpoint> _restEndpointList, out List<string> _successfulDeleteMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successfulDeleteMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;

            try
            {
                // Sorts the caller's list in place by template-qualified name, so deletions and
                // their messages follow that order.
                _restEndpointList.Sort(delegate(RestEndpoint x, RestEndpoint y)
                {
                    return string.Compare(x.GetNameWithTemplate(), y.GetNameWithTemplate());
                });

                foreach (RestEndpoint re in _restEndpointList)
                {
                    // Each deletion goes through RestEndpointUiDriver.GRef; a false return records
                    // its message and the loop continues with the next endpoint.
                    if (!RestEndpointUiDriver.GRef.DeleteRestEndpoint(re, out _errorMessage))
                    {
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successfulDeleteMessages.Add("Succesfully deleted the REST endpoint named " + re.GetNameWithTemplate() + ".");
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

        public bool CopyLviToClipboard(RestMapTemplateBase _restMapTemplate, out string _errorMessage)
        {
            // Fetches the selection driver held for RestMapTemplateBase, which the constructor set
            // to this instance, and copies with its headers and the prefix, the same pair
            // ParseRestEndpoints checks on paste.
            ISelectionDriver<RestMapTemplateBase, RestEndpoint> selectionUi = TypeToDriverHelper.GetSelectionUiDriver(typeof(RestMapTemplateBase)) as ISelectionDriver<RestMapTemplateBase, RestEndpoint>;
            if (selectionUi == null)
            {
                _errorMessage = "Could not copy the list view items because no selection driver could be found for the type selected.";
                return false;
            }
            return listViewHelper.CopyAllLviToClipboard(GetColumnPrefix(_restMapTemplate), selectionUi.GetColumnHeaders(_restMapTemplate), out _errorMessage);
        }

        public bool PasteAndCreate(RestMapTemplateBase _restMapTemplate, string _inputText, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                string prefix = GetColumnPrefix(_restMapTemplate);
                bool parsed = ParseRestEndpoints(prefix, _inputText, out _errorMessage);

                // The UI is refreshed whether or not parsing succeeded, but not when an exception
                // is caught.
                refreshUi(null);
                return parsed;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        public string GetColumnPrefix(RestMapTemplateBase _restMapTemplate)
        {
            // The prefix is the same for every template, so pasted text is not tied to the
            // template it came from; the template column in each row decides where an endpoint
            // goes.
            return restEndpointUiNodeName;
        }

        public bool ParseRestEndpoints(string _prefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                // TextFieldParser splits each line on tabs and reads quoted fields as single
                // fields.
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                string[] fields;
                bool isFirst = true;

                // These hold the current row's values; every accepted data row has at least six
                // fields, so each one is overwritten before it is used.
                string name = string.Empty;
                string endpointUrl = string.Empty;
                string tags = string.Empty;
                bool useLocalTime = false;
                string endpointApiKey = string.Empty;
                RestMapTemplateBase restMapTemplate = null;

                // rowIndex counts the header as row 1, so the first data row is reported as row 2.
                int rowIndex = 0;
                List<RestEndpoint> pastedRestEndpointsList = new List<RestEndpoint>();
                while (!parser.EndOfData)
                {
                    rowIndex++;
                    try
                    {
                        fields = parser.ReadFields();
                        // A row with fewer than six fields rejects the whole paste; fields past
                        // the sixth are ignored by the break below.
                        if (fields.Length < GetColumnHeaders().Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowIndex + " for REST endpoints. Expected: " + GetColumnHeaders().Count + ", received: " + fields.Length;
                            return false;
                        }
                        for (int i = 0; i < fields.Length; i++)
                        {
                            if (i >= GetColumnHeaders().Count)
                            {
                                break;
                            }
                            if (isFirst)
                            {
                                // The first row must hold headers such as "restendpoint::Name" and
                                // "restendpoint::URL" in GetColumnHeaders order; any mismatch
                                // stops parsing before any endpoint is built.
                                string expectedColumnName = _prefix + "::" + GetColumnHeaders()[i];
                                if (fields[i] != expectedColumnName)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedColumnName + ", received: " + fields[i];
                                    return false;
                                }
                            }
                            else
                            {
                                // Field index follows GetColumnHeaders: 0 name, 1 URL, 2 tags, 3
                                // local time, 4 API key, 5 template type. Name, URL and API key
                                // must be non-empty, while tags may be empty.
                                switch (i)
                                {
                                    case 0:
                                        name = fields[i];
                                        if (string.IsNullOrEmpty(name))
                                        {
                                            _errorMessage = "REST endpoint name cannot be blank.";
                                            return false;
                                        }
                                        break;
                                    case 1:
                                        endpointUrl = fields[i];
                                        if (string.IsNullOrEmpty(endpointUrl))
                                        {
                                            _errorMessage = "REST endpoint URL cannot be blank.";
                                            return false;
                                        }
                                        break;
                                    case 2:
                                        tags = fields[i];
                                        break;
                                    case 3:
                                        // bool.TryParse accepts "True" or "False" in any letter
                                        // case; any other text rejects the paste.
                                        if (!bool.TryParse(fields[i], out useLocalTime))
                                        {
                                            _errorMessage = "REST endpoint use local time bool not in correct format.";
                                            return false;
                                        }
                                        break;
                                    case 4:
                                        endpointApiKey = fields[i];
                                        if (string.IsNullOrEmpty(endpointApiKey))
                                        {
                                            _errorMessage = "REST endpoint API key cannot be blank.";
                                            return false;
                                        }
                                        break;
                                    case 5:
                                        string mapTemplateType = fields[i];
                                        // The text CreateLvi wrote from
                                        // RestMapTemplate.Description is resolved back to a
                                        // template here; null means it matched no template.
                                        restMapTemplate = RestGeneral.GetMapTemplate(mapTemplateType);
                                        if (restMapTemplate == null)
                                        {
                                            _errorMessage = "Incorrect template type, not defined: " + mapTemplateType;
                                            return false;
                                        }
                                        break;
                                }
                            }
                        }
                        // The header row only clears isFirst; every later row builds one endpoint.
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                        else
                        {
                            ConcurrentDictionary<string, string> tagsConcurrentDictionary = new ConcurrentDictionary<string, string>();
                            if (!string.IsNullOrEmpty(tags))
                            {
                                // Splits "a: 1, b: 2" into "a: 1" and " b: 2", then each part on
                                // ':' with trimming, giving keys a and b; TryAdd keeps the first
                                // value when a key repeats.
                                foreach (string tag in tags.Split(','))
                                {
                                    string[] splitKeyValue = tag.Split(':');
                                    tagsConcurrentDictionary.TryAdd(splitKeyValue[0].Trim(), splitKeyValue[1].Trim());
                                }
                            }
                            RestEndpoint re = new RestEndpoint(name, endpointUrl, endpointApiKey, useLocalTime, tagsConcurrentDictionary, restMapTemplate);
                            // Endpoints are only collected here; nothing is added until every row
                            // has been read, so a rejected row returns before any earlier row is
                            // added.
                            pastedRestEndpointsList.Add(re);
                        }
                    }
                    catch (MalformedLineException ex)
                    {
                        // A line the parser cannot read is skipped and parsing goes on; if that
                        // line was the header, isFirst stays true and the next line is checked as
                        // the header.
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // All collected endpoints go in as one batch, with a single overwrite prompt
                // covering the name clashes among them.
                if (!AddPastedRestEndpointsList(pastedRestEndpointsList, out _errorMessage))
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

        private bool AddPastedRestEndpointsList(List<RestEndpoint> _restEndpointList, out string _errorMessage)
        {
            _errorMessage = null;

            List<string> successMessages = new List<string>();
            List<string> errorMessages = new List<string>();
            // False only when the batch was declined or threw; per-endpoint failures are reported
            // below and still lead to a true return.
            if (!AddRestEndpoints(_restEndpointList, out successMessages, out errorMessages, out _errorMessage))
            {
                return false;
            }

            List<rIoTEvent> rEvents = new List<rIoTEvent>();
            foreach (string message in successMessages)
            {
                rEvents.Add(new rIoTEvent(EventType.Information, message));
            }
            // Each success becomes one Information event, posted together as a batch.
            ExplorerForm.EventsHelper.NewEvents(rEvents, false);

            // Per-endpoint failures are logged as Error events one by one and gathered into one
            // dialog, one message per line.
            if (errorMessages.Count > 0)
            {
                string messageToShow = "There was an error with adding these REST endpoints: \r\n";
                foreach (string message in errorMessages)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, message), false);
                    messageToShow += message + "\r\n";
                }
                ExtendedErrorForm extEForm = new ExtendedErrorForm(messageToShow, false);
                extEForm.ShowDialog(ExplorerForm.GRef);
            }

            return true;
        }

        #endregion Private/Internal Methods
    }
}
