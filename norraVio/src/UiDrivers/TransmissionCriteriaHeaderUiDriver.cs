/*
 * Manages the explorer's transmission criteria header node, which lists every entry of the
 * name-keyed dictionary rIoTConfig.GRef.TransmissionCriterias. It adds a header node under the
 * root with one child node per criteria, fills the list view with one row per criteria, and
 * registers itself with TypeToDriverHelper so other code can find it by type. Adding goes through
 * a wizard whose result is read from TransmissionCriteriaProps when it completes. Pasting parses
 * tab-separated text into criteria and sends them through the same add methods. Add and delete-all
 * are refused while a session is in progress, and successful wizard adds and delete-all runs end
 * by saving the project through ExplorerDriver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using norraVio.Utility;
using rIoTShared;
using System.IO;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using norraVio.UiDrivers.Wrappers;
using norraVio.WizardTemplates.AddOrEditTransmissionCriteria;
using Microsoft.VisualBasic.FileIO;

namespace norraVio.UiDrivers
{
    /// <summary>
    /// Serves four driver roles for the header: selection (menu and list view), tree view upkeep
    /// for individual TransmissionCriteria objects, add and delete-all, and copy and paste. The
    /// constructor registers the one instance for every role.
    /// </summary>
    public class TransmissionCriteriaHeaderUiDriver : UiDriver, ISelectionDriver<TransmissionCriteriaHeaderWrapper, TransmissionCriteria>, ITreeViewDriver<TransmissionCriteria>, IAddAndDeleteAllDriver<TransmissionCriteriaHeaderWrapper>, ICopyPasteDriver<TransmissionCriteriaHeaderWrapper>
    {
        /// <summary>
        /// Shared by every criteria tree node and list view item as their Name. It is also the
        /// column prefix for clipboard copy and paste, so changing it breaks pasting of text copied
        /// under the old value.
        /// </summary>
        private const string transmissionCriteriaUiNodeName = "transmissioncriteria";

        // General

        public static TransmissionCriteriaHeaderUiDriver GRef { get; internal set; }

        // Constructor

        public TransmissionCriteriaHeaderUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi, int _transmissionCriteriaImageIndex) : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            // The wrapper is the header node's tag. AddToTreeView later finds the header by
            // looking up a fresh wrapper instance, so the header must be added before any criteria
            // node.
            TransmissionCriteriaHeaderWrapper transmissionCriteriaHeaderWrapper = new TransmissionCriteriaHeaderWrapper();
            treeViewHelper.AddTreeNode(RootUiDriver.RootNode, transmissionCriteriaHeaderWrapper.UiNodeName, transmissionCriteriaHeaderWrapper.UiNodeText, transmissionCriteriaHeaderWrapper, _transmissionCriteriaImageIndex);
            // Registers this instance under both the wrapper type and the TransmissionCriteria
            // type. CopyLviToClipboard later looks itself up through the selection registration.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(TransmissionCriteriaHeaderWrapper), this);
            TypeToDriverHelper.AddTreeViewDriver(typeof(TransmissionCriteria), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(TransmissionCriteriaHeaderWrapper), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(TransmissionCriteriaHeaderWrapper), this);

            // Existing criteria are only loaded into the tree here, after the header node exists.
            // The list view is filled separately, when Selected runs.
            foreach (TransmissionCriteria transmissionCriteria in rIoTConfig.GRef.TransmissionCriterias.Values)
            {
                AddToTreeView(transmissionCriteria);
            }

            // Set last, so GRef stays unset until the header, the registrations and the existing
            // child nodes are all in place.
            GRef = this;
        }

        // Selection (UiDriver)

        public void FilterMenuItems(TransmissionCriteriaHeaderWrapper _tchw, bool _isLeft)
        {
            // Every menu item is hidden first, so only Add and Delete All can show for the header,
            // whatever the previous selection left visible.
            menuItemHelper.DisableAndHideAllMenuItems();

            List<MenuOption> items = new List<MenuOption> { MenuOption.Add, MenuOption.DeleteAll };
            List<MenuOption> disabledOptions = new List<MenuOption>();

            // Delete all stays visible but is disabled when there are no transmission criteria.
            if (rIoTConfig.GRef.TransmissionCriterias.Count == 0)
            {
                disabledOptions.Add(MenuOption.DeleteAll);
            }

            string typeString = "transmission criteria";
            // The same item list is passed whether the menu comes from a left or a right click.
            // Only the _isLeft flag differs.
            menuItemHelper.FilterMenuItems(typeString, string.Empty, items, disabledOptions, _isLeft);
        }

        /// <summary>
        /// Rebuilds the list view from scratch: it sets the headers, then makes one row per entry
        /// in the config dictionary, in the dictionary's enumeration order. The argument is not
        /// used.
        /// </summary>
        public void Selected(TransmissionCriteriaHeaderWrapper _selectionArg = default)
        {
            listViewHelper.SetColumnHeaders(GetColumnHeaders());
            List<ListViewItem> lviCollection = new List<ListViewItem>();
            foreach (TransmissionCriteria transmissionCriteria in rIoTConfig.GRef.TransmissionCriterias.Values)
            {
                lviCollection.Add(CreateLvi(transmissionCriteria));
            }
            listViewHelper.SetItems(lviCollection.ToArray());
        }

        /// <summary>
        /// The order of these eight headers must match the sub-item order in CreateLvi and the case
        /// numbers in ParseTransmissionCriterias. Copied text is written under these headers and
        /// pasted text is checked against them as "transmissioncriteria::Name", and so on.
        /// </summary>
        public List<string> GetColumnHeaders(TransmissionCriteriaHeaderWrapper _selectionArg = default)
        {
            return new List<string> { "Name", "Seconds After First Event To Send", "Max Events In Events Queue", "Max Events In Transmission Queue", "Is Circular Buffer", "Retry Gap Period (seconds)", "Number Of Times To Retry", "SOS Period (seconds)" };
        }

        public ListViewItem CreateLvi(TransmissionCriteria _transmissionCriteria)
        {
            // The first column is the name and the seven sub-items follow the header order.
            // IsCircularBuffer is written with bool.ToString, giving "True" or "False", which
            // bool.TryParse accepts again when pasting.
            ListViewItem lvi = new ListViewItem(_transmissionCriteria.Name)
            {
                SubItems =
                {
                    _transmissionCriteria.SecondsAfterFirstEventToSend.ToString (),
                    _transmissionCriteria.MaxNumEventsInEventsQueue.ToString (),
                    _transmissionCriteria.MaxNumEventsInTransmissionQueue.ToString (),
                    _transmissionCriteria.IsCircularBuffer.ToString (),
                    _transmissionCriteria.RetryGapPeriod.ToString (),
                    _transmissionCriteria.MaxTimesToRetry.ToString (),
                    _transmissionCriteria.SosPeriod.ToString ()
                },
                Name = transmissionCriteriaUiNodeName,
                Tag = _transmissionCriteria
            };
            return lvi;
        }

        // TreeView (UiDriver)

        public TreeNode AddToTreeView(TransmissionCriteria _transmissionCriteria)
        {
            try
            {
                // Looks up the header node by tag using a new wrapper instance, and the child
                // takes the header's image index.
                TreeNode headerNode = treeViewHelper.GetTreeNodeByTag(new TransmissionCriteriaHeaderWrapper());
                TreeNode treeNode = treeViewHelper.AddTreeNode(headerNode, TransmissionCriteriaHeaderUiDriver.transmissionCriteriaUiNodeName, _transmissionCriteria.Name, _transmissionCriteria, headerNode.ImageIndex);
                // refreshUi is called with the new node once it has been added.
                refreshUi. Invoke (treeNode);
                return treeNode;
            }
            catch
            {
                // Any exception while adding swallows the error and returns null, so callers such
                // as AddTransmissionCriteria ignore a failed tree insert.
                return null;
            }
        }

        /// <summary>
        /// Re-tags and renames an existing node after an edit. The node is found under the old
        /// object first; if that fails, it tries the new object, in case the tag was already
        /// swapped.
        /// </summary>
        public TreeNode UpdateTreeView(TransmissionCriteria _transmissionCriteria, TransmissionCriteria _oldTransmissionCriteria, string _newText)
        {
            TreeNode treeNode = treeViewHelper.GetTreeNodeByTag(_oldTransmissionCriteria);

            if (treeNode == null)
            {
                treeNode = treeViewHelper.GetTreeNodeByTag(_transmissionCriteria);
            }

            // If neither object tags a node, nothing is changed and null is returned.
            if (treeNode == null)
            {
                return null;
            }

            treeViewHelper.SetTreeNodeTag(treeNode, _transmissionCriteria);
            treeViewHelper.SetTreeNodeText(treeNode, _newText);
            refreshUi. Invoke (treeNode);
            return treeNode;
        }

        /// <summary>
        /// Returns false only when deleting the node or refreshing throws. Passing null to
        /// refreshUi refreshes without pointing at a specific node.
        /// </summary>
        public bool RemoveFromTreeView(TransmissionCriteria _transmissionCriteria)
        {
            try
            {
                treeViewHelper.DeleteTreeNodeByTag(_transmissionCriteria);
                refreshUi. Invoke (null);
                return true;
            }
            catch
            {
                return false;
            }
        }

        // Add and Delete All (UiDriver)

        public void AddToSelection(TransmissionCriteriaHeaderWrapper _tchw)
        {
            try
            {
                // Blocks adding while a session is in progress. The warning goes both to the
                // events log and to a modal message box, and no wizard is created.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to add transmission criteria while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to add transmission criteria while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A new wizard replaces ExplorerForm.Wizard on each add. The completion handler is
                // attached before the dialog opens, so finishing the page triggers
                // addTransmissionCriteriaWizard_WizardCompleted.
                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                ExplorerForm.Wizard.WizardCompleted += new WizardForm.WizardCompletedEventHandler(addTransmissionCriteriaWizard_WizardCompleted);
                ExplorerForm.Wizard.Text = "Add Transmission Criteria";
                // The wizard has a single page, keyed 1, built with a null argument.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditTransmissionCriteriaPage1(null));

                ExplorerForm.Wizard.LoadWizard();
                // Opened as a modal dialog, so this method returns only after the wizard closes.
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding the transmission criteria: " + ex.ToString ());
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        public void DeleteAllFromSelection(TransmissionCriteriaHeaderWrapper _tchw)
        {
            try
            {
                // Same session guard as AddToSelection. Nothing is deleted and no confirmation is
                // asked while a session is in progress.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Unable to delete transmission criteria while session is in progress. Please disconnect from target, then try again."));
                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete transmission criteria while session is in progress. Please disconnect from target, then try again.", "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only an explicit No cancels. The dialog offers Yes and No, so any other answer
                // goes on to delete.
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all the transmission criteria?", "Delete All Transmission Criteria", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                List<string> sucDelMessages = new List<string>();
                List<string> errMessages = new List<string>();
                string errMessage;
                // Passes a copy of the dictionary values made with ToList.
                // DeleteTransmissionCriterias sorts that list, which leaves the dictionary
                // untouched. A false result means an exception aborted the loop, so nothing is
                // logged or saved.
                if (!DeleteTransmissionCriterias(rIoTConfig.GRef.TransmissionCriterias.Values.ToList(), out sucDelMessages, out errMessages, out errMessage))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting the transmission criteria: " + errMessage);
                    eef.ShowDialog(ExplorerForm.GRef);
                    return;
                }
                // Each successful deletion becomes one information event, sent in a single
                // NewEvents batch.
                List<rIoTEvent> events = new List<rIoTEvent>();
                foreach (string sucDelMessage in sucDelMessages)
                {
                    events.Add(new rIoTEvent(EventType.Information, sucDelMessage));
                }
                ExplorerForm.EventsHelper.NewEvents(events);
                // Per-criteria failures do not stop the operation. Each is logged as an error
                // event and all are shown together in one dialog, one per line.
                if (errMessages.Count > 0)
                {
                    string errMess2 = "There was an error with deleting these transmission criteria: \r\n";
                    foreach (string errMessage2 in errMessages)
                    {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, errMessage2));
                        errMess2 += errMessage2 + "\r\n";
                    }
                    ExtendedErrorForm eef = new ExtendedErrorForm(errMess2, false);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
                // The project is saved even if some criteria could not be deleted, so successful
                // deletions are kept.
                if (!ExplorerDriver.SaveExistingProject(out errMessage))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + errMessage);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting a transmission criteria: " + ex.ToString ());
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        // Wizard Driver

        private void addTransmissionCriteriaWizard_WizardCompleted()
        {
            try
            {
                if (TransmissionCriteriaProps.TransmissionCriteria != null)
                {
                    string errMess;
                    // Adds with the overwrite prompt on, so a same-named criteria asks the user
                    // before it is replaced.
                    if (!AddTransmissionCriteria(TransmissionCriteriaProps.TransmissionCriteria, out errMess))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding the transmission criteria: " + errMess);
                        eef.ShowDialog(ExplorerForm.GRef);
                        return;
                    }
                    // Saves only after the add succeeded. If either step fails, the method returns
                    // before the static result is cleared, so it stays set.
                    if (!ExplorerDriver.SaveExistingProject(out errMess))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + errMess);
                        eef.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // Cleared only after a successful add and save, so a later completion does not
                    // add the same object again.
                    TransmissionCriteriaProps.TransmissionCriteria = null;
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding the transmission criteria: " + ex.ToString ());
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        // Project Config

        public bool CanOverwriteTransmissionCriteria(TransmissionCriteria _transmissionCriteria, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;

            if (rIoTConfig.GRef.TransmissionCriterias.ContainsKey(_transmissionCriteria.Name))
            {
                // The dependency check runs before the user is asked, so a criteria in use can
                // never be replaced, even when asking is off.
                if (DependencyChecker.TransmissionCriteriaDependencyExists(rIoTConfig.GRef.TransmissionCriterias[_transmissionCriteria.Name], out _errorMessage))
                {
                    _errorMessage = "Unable to add the transmission criteria named " + _transmissionCriteria.Name + " because the existing transmission criteria using the name cannot be overwritten: " + _errorMessage;
                    return false;
                }

                // With _askOverwrite false, as in bulk adds, replacement goes ahead without a
                // prompt.
                if (_askOverwrite && !UtilityMethods.OverwriteExisting())
                {
                    _errorMessage = "Existing definition with the same name was not overwritten.";
                    return false;
                }

                // Removes the old node only; the dictionary entry is left for the caller to
                // replace. After this returns true, the tree no longer shows the old criteria.
                RemoveFromTreeView(rIoTConfig.GRef.TransmissionCriterias[_transmissionCriteria.Name]);
            }

            return true;
        }

        /// <summary>
        /// Adds or replaces one criteria by name. The overwrite check also removes any old tree
        /// node, then the dictionary entry is set and a new node is added. It does not save the
        /// project.
        /// </summary>
        public bool AddTransmissionCriteria(TransmissionCriteria _transmissionCriteria, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;

            try
            {
                if (!CanOverwriteTransmissionCriteria(_transmissionCriteria, out _errorMessage, _askOverwrite))
                {
                    return false;
                }

                // The indexer assignment inserts a new key or replaces the value under an existing
                // key. Either way, a name appears at most once.
                rIoTConfig.GRef.TransmissionCriterias[_transmissionCriteria.Name] = _transmissionCriteria;

                AddToTreeView(_transmissionCriteria);

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Adds many criteria with one overwrite question for all of them. Example: pasting three
        /// criteria, two of whose names exist, asks once with a count of 2. A No returns false and
        /// adds none.
        /// </summary>
        public bool AddTransmissionCriterias(List<TransmissionCriteria> _transmissionCriteriaList, out List<string> _successMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;

            try
            {
                // Only names already in the config are counted. Duplicate names inside the pasted
                // list itself are not counted, so a later duplicate replaces an earlier one
                // without a prompt.
                int existingCount = _transmissionCriteriaList.Where(tc => rIoTConfig.GRef.TransmissionCriterias.ContainsKey(tc.Name)).Count();

                if (existingCount > 0
                    && !UtilityMethods.OverwriteAllExisting(existingCount))
                {
                    _errorMessage = "Existing definitions with the same names were not overwritten.";
                    return false;
                }

                foreach (TransmissionCriteria transmissionCriteria in _transmissionCriteriaList)
                {
                    // Asking is turned off here, since the batch question above already covered
                    // it. A failure is recorded and the loop moves on to the next criteria.
                    if (!AddTransmissionCriteria(transmissionCriteria, out _errorMessage, false))
                    {
                        _errorMessages.Add(_errorMessage);
                        continue;
                    }

                    _successMessages.Add("Succesfully added the transmission criteria named " + transmissionCriteria.Name + ".");
                }

                // Returns true even if every item failed. Callers tell partial failure apart
                // through _errorMessages.
                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        public bool DeleteTransmissionCriterias(List<TransmissionCriteria> _transmissionCriteriaList, out List<string> _successfulDeleteMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successfulDeleteMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;

            try
            {
                // Sorts the caller's list in place by name, so deletions and their messages run in
                // alphabetical order.
                _transmissionCriteriaList.Sort((x, y) => string.Compare(x.Name, y.Name));

                foreach (TransmissionCriteria transmissionCriteria in _transmissionCriteriaList)
                {
                    // The criteria named "default" is always skipped silently. It is neither
                    // deleted nor reported as an error.
                    if (transmissionCriteria.Name == "default")
                    {
                        continue;
                    }

                    // The actual deletion goes through the single-criteria driver's GRef. That
                    // instance must exist before delete-all runs, or the call throws and the whole
                    // method returns false.
                    if (!TransmissionCriteriaUiDriver.GRef.DeleteTransmissionCriteria(transmissionCriteria, out _errorMessage))
                    {
                        _errorMessages.Add(_errorMessage);
                        continue;
                    }

                    _successfulDeleteMessages.Add("Succesfully deleted the transmission criteria named " + transmissionCriteria.Name + ".");
                }

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        // Copy And Paste

        public bool CopyLviToClipboard(TransmissionCriteriaHeaderWrapper _tchw, out string _errorMessage)
        {
            // Looks up the selection driver registered for the header type, which the constructor
            // set to this instance. If the cast fails, the copy is refused with an error message.
            ISelectionDriver<TransmissionCriteriaHeaderWrapper, TransmissionCriteria> selectionDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(TransmissionCriteriaHeaderWrapper)) as ISelectionDriver<TransmissionCriteriaHeaderWrapper, TransmissionCriteria>;

            if (selectionDriver == null)
            {
                _errorMessage = "Could not copy the list view items because no selection driver could be found for the type selected.";
                return false;
            }

            // Copies every list view row under the "transmissioncriteria" prefix and the eight
            // column headers. That gives the same header row ParseTransmissionCriterias expects
            // when the text is pasted back.
            return listViewHelper.CopyAllLviToClipboard(GetColumnPrefix(_tchw), selectionDriver.GetColumnHeaders(_tchw), out _errorMessage);
        }

        public bool PasteAndCreate(TransmissionCriteriaHeaderWrapper _tchw, string _inputText, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                string prefix = GetColumnPrefix(_tchw);
                return ParseTransmissionCriterias(prefix, _inputText, out _errorMessage);
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Always returns the same constant, whatever the argument.
        /// </summary>
        public string GetColumnPrefix(TransmissionCriteriaHeaderWrapper _tchw)
        {
            return transmissionCriteriaUiNodeName;
        }

        /// <summary>
        /// Reads tab-separated text: the first row must be the prefixed headers, and each later row
        /// becomes one criteria. Example: "transmissioncriteria::Name&lt;TAB&gt;…" followed by
        /// "fast&lt;TAB&gt;3&lt;TAB&gt;10&lt;TAB&gt;100&lt;TAB&gt;True&lt;TAB&gt;10&lt;TAB&gt;5&lt;TAB&gt;300"
        /// yields one criteria named "fast". Nothing is added until every row has parsed; then the
        /// list goes through AddPastedTransmissionCriteriaList.
        /// </summary>
        public bool ParseTransmissionCriterias(string _prefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                // The delimiter is tab only, so commas and spaces inside a field stay part of its
                // value.
                parser.SetDelimiters("\t");

                string[] fields;
                bool isFirstRow = true;

                // Transmission Criteria
                string name = string.Empty;
                // Every data row has at least eight fields and sets all eight values before a
                // criteria is built, so these starting values never carry into a created criteria.
                uint secondsAfterFirstEventToSend = 3u;
                uint maxNumEventsInEventsQueue = 10u;
                uint maxNumEventsInTransmissionQueue = 100u;
                bool isCircularBuffer = true;
                uint retryGapPeriod = 10u;
                uint maxTimesToRetry = 5u;
                uint sosPeriod = 300u;

                List<TransmissionCriteria> transmissionCriteriaList = new List<TransmissionCriteria>();

                int lineIndex = 0;
                while (!parser.EndOfData)
                {
                    // Counts from 1, with the header as row 1. A short first data row is reported
                    // as row 2.
                    lineIndex++;

                    try
                    {
                        fields = parser.ReadFields();

                        // Check that this is a valid row.
                        if (fields.Length < GetColumnHeaders().Count)
                        {
                            // A short row aborts the whole paste, including rows that already
                            // parsed, because nothing has been added yet.
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + lineIndex + " for transmission criteria. Expected: " + GetColumnHeaders().Count + ", received: " + fields.Length;
                            return false;
                        }

                        for (int i = 0; i < fields.Length; i++)
                        {
                            // Fields after the eighth are ignored, so extra trailing columns are
                            // accepted.
                            if (i >= GetColumnHeaders().Count)
                            {
                                break;
                            }

                            if (isFirstRow)
                            {
                                // Example: column 1 must read exactly
                                // "transmissioncriteria::Seconds After First Event To Send". The
                                // comparison is case-sensitive and one mismatch rejects the paste.
                                string expectedHeader = _prefix + "::" + GetColumnHeaders()[i];
                                if (fields[i] != expectedHeader)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + expectedHeader + ", received: " + fields[i];
                                    return false;
                                }

                                continue;
                            }

                            switch (i)
                            {
                                case 0:
                                    name = fields[i];
                                    // A blank name is rejected.
                                    if (string.IsNullOrEmpty(name))
                                    {
                                        _errorMessage = "Transmission criteria name cannot be blank.";
                                        return false;
                                    }
                                    // The row is rejected when its name equals "default".
                                    if (name == "default")
                                    {
                                        _errorMessage = "Cannot edit the default transmission criteria definition.";
                                        return false;
                                    }
                                    break;
                                case 1:
                                    // uint.TryParse accepts zero but rejects negative numbers,
                                    // decimals and anything above uint's range, and a rejected
                                    // field aborts the paste.
                                    if (!uint.TryParse(fields[i], out secondsAfterFirstEventToSend))
                                    {
                                        _errorMessage = "Seconds after first event to send must be a positive integer.";
                                        return false;
                                    }
                                    break;
                                case 2:
                                    if (!uint.TryParse(fields[i], out maxNumEventsInEventsQueue))
                                    {
                                        _errorMessage = "Max events in events queue must be a positive integer.";
                                        return false;
                                    }
                                    break;
                                case 3:
                                    if (!uint.TryParse(fields[i], out maxNumEventsInTransmissionQueue))
                                    {
                                        _errorMessage = "Max events in transmission queue must be a positive integer.";
                                        return false;
                                    }
                                    break;
                                case 4:
                                    // bool.TryParse ignores case, so "true", "True" and "TRUE" all
                                    // pass. Values such as "1" or "yes" fail.
                                    if (!bool.TryParse(fields[i], out isCircularBuffer))
                                    {
                                        _errorMessage = "Is circular buffer must be either \"true\" or \"false\".";
                                        return false;
                                    }
                                    break;
                                case 5:
                                    if (!uint.TryParse(fields[i], out retryGapPeriod))
                                    {
                                        _errorMessage = "Retry gap period must be a positive integer.";
                                        return false;
                                    }
                                    break;
                                case 6:
                                    if (!uint.TryParse(fields[i], out maxTimesToRetry))
                                    {
                                        _errorMessage = "Number of times to retry must be a positive integer.";
                                        return false;
                                    }
                                    break;
                                case 7:
                                    if (!uint.TryParse(fields[i], out sosPeriod))
                                    {
                                        _errorMessage = "SOS period must be a positive integer.";
                                        return false;
                                    }
                                    break;
                            }
                        }

                        // The header row only switches the flag off; it never produces a criteria.
                        if (isFirstRow)
                        {
                            isFirstRow = false;
                        }
                        else
                        {
                            // The parsed uint values are cast to int for the constructor.
                            TransmissionCriteria transmissionCriteria = new TransmissionCriteria(name, (int)secondsAfterFirstEventToSend, (int)maxNumEventsInEventsQueue, (int)maxNumEventsInTransmissionQueue, isCircularBuffer, (int)retryGapPeriod, (int)maxTimesToRetry, (int)sosPeriod);

                            transmissionCriteriaList.Add(transmissionCriteria);
                        }
                    }
                    catch (MalformedLineException ex)
                    {
                        // A row the parser cannot read is skipped and parsing goes on. If the
                        // header row is the one skipped, isFirstRow stays true and the next row is
                        // checked as the header.
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // Reached only when every row parsed. An empty paste, or a header with no data
                // rows, sends an empty list.
                if (!AddPastedTransmissionCriteriaList(transmissionCriteriaList, out _errorMessage))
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
        /// Adds the pasted criteria as one batch and reports the results. It returns false only
        /// when AddTransmissionCriterias does, because the overwrite question was declined or an
        /// exception was caught.
        /// </summary>
        private bool AddPastedTransmissionCriteriaList(List<TransmissionCriteria> _transmissionCriteriaList, out string _errorMessage)
        {
            _errorMessage = null;

            List<string> sucAddMessages = new List<string>();
            List<string> errMessages = new List<string>();
            if (!AddTransmissionCriterias(_transmissionCriteriaList, out sucAddMessages, out errMessages, out _errorMessage))
            {
                return false;
            }
            List<rIoTEvent> events = new List<rIoTEvent>();
            foreach (string sucAddMessage in sucAddMessages)
            {
                events.Add(new rIoTEvent(EventType.Information, sucAddMessage));
            }
            // One information event is sent per criteria added, in a single batch.
            ExplorerForm.EventsHelper.NewEvents(events);
            // Individual add failures still leave the paste counted as successful. They are logged
            // one event each and listed together in a single dialog.
            if (errMessages.Count > 0)
            {
                string errMess2 = "There was an error with adding these transmission criteria: \r\n";
                foreach (string errMessage2 in errMessages)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, errMessage2));
                    errMess2 += errMessage2 + "\r\n";
                }
                ExtendedErrorForm eef = new ExtendedErrorForm(errMess2, false);
                eef.ShowDialog(ExplorerForm.GRef);
            }
            return true;
        }
    }
}
