using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using rIoTShared;
using rIoTShared.EventCriteria;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using norraVio.UiDrivers.Wrappers;
using norraVio.WizardTemplates.AddOrEditEventCriteria;
using norraVio.Utility;

namespace norraVio.UiDrivers
{
    /// <summary>
    /// This class provides an inteface to manipulate the EventCriteriaList functionality using a user interface (UI).
    /// It sets the filter and EventCriteria contextual menu items, adds a specific event criteria, 
    /// deletes all event criterias of a type, and pastes event criterias to the EventCriteriaList functionality.
    /// </summary>
    public class EventCriteriaSubTypeUiDriver : UiDriver, ISelectionDriver<EventCriteriaSubTypeWrapper, EventCriteriaBase>, 
        ITreeViewDriver<EventCriteriaBase>, IAddAndDeleteAllDriver<EventCriteriaSubTypeWrapper>, ICopyPasteDriver<EventCriteriaSubTypeWrapper>
    {
        #region Consts

        /// <summary>
        /// The UI node name for event criteria.
        /// </summary>
        private const string eventCriteriaUiNodeName = "eventcriteria";

        #endregion Consts


        #region Properties

        /// <summary>
        /// The global reference to the EventCriteriaSubTypeUiDriver instance.
        /// </summary>
        public static EventCriteriaSubTypeUiDriver GRef { get; internal set; }

        #endregion Properties


        #region Constructors

        /// <summary>
        /// Constructor for the EventCriteriaSubTypeUiDriver class.
        /// The constructor adds the instance of the EventCriteriaSubTypeUiDriver class to the static dictionaries returned by 
        /// TypeToDriverHelper.GetSelectionUiDriver(), TypeToDriverHelper.GetTreeViewDriver(), 
        /// TypeToDriverHelper.GetAddAndDeleteAllDriver(), and TypeToDriverHelper.GetCopyPasteUiDriver().
        /// Then, it adds all event criterias of the EventCriteriaList in the rIoTConfig class to the tree view.
        /// </summary>
        /// <param name="_menuItemHelper">This parameter is passed to the menuItemHelper member variable in the parent class for initialization
        /// before it is used in the constructor.</param>
        /// <param name="_treeViewHelper">This parameter is passed to the treeViewHelper member variable in the parent class for initialization
        /// before it is used in the constructor.</param>
        /// <param name="_listViewHelper">This parameter is passed to the listViewHelper member variable in the parent class for initialization
        /// before it is used in the constructor.</param>
        /// <param name="_refreshUi">Function that is called to update the UI after everything is completed.</param>
        public EventCriteriaSubTypeUiDriver(MenuItemHelper _menuItemHelper, TreeViewHelper _treeViewHelper, ListViewHelper _listViewHelper, RefreshUi _refreshUi)
            : base(_menuItemHelper, _treeViewHelper, _listViewHelper, _refreshUi)
        {
            // Registration maps each wrapper or criterion type to this instance, so generic UI
            // code can dispatch by the tag's type. CopyLviToClipboard finds its selection driver
            // through the first of these entries.
            TypeToDriverHelper.AddSelectionUiDriver(typeof(EventCriteriaSubTypeWrapper), this);
            // The tree view driver is keyed by EventCriteriaBase, the tag type of the child nodes,
            // not by the wrapper type used for the other three roles.
            TypeToDriverHelper.AddTreeViewDriver(typeof(EventCriteriaBase), this);
            TypeToDriverHelper.AddAddAndDeleteAllDriver(typeof(EventCriteriaSubTypeWrapper), this);
            TypeToDriverHelper.AddCopyPasteUiDriver(typeof(EventCriteriaSubTypeWrapper), this);

            // The existing criteria are added to the tree here. AddToTreeView returns null without
            // adding when no parent node tagged with the criterion's subtype wrapper exists. Those
            // parent nodes must therefore be in the tree before this constructor runs.
            foreach (EventCriteriaBase eventCriteriaBase in rIoTConfig.GRef.EventCriteriaList)
            {
                AddToTreeView(eventCriteriaBase);
            }            

            // GRef is assigned only after registration and tree population have finished.
            GRef = this;
        }
        #endregion Constructors


        #region Methods

        #region ISelectionDriver Methods

        /// <summary>
        /// This function sets the filter and contextual menu items.
        /// First, it disables and hides all menu items.
        /// Then, it sets the filter menu text based on the passed object.
        /// Also, it uses the passed object to enable or disable the correct contextual menu items.
        /// </summary>
        /// <param name="_ecstw">Passed object.</param>
        /// <param name="_isLeft">Bool to tell if the passed object is left or right.</param>
        public void FilterMenuItems(EventCriteriaSubTypeWrapper _ecstw, bool _isLeft)
        {
            // Everything is hidden and disabled first, so only the options listed below can show
            // afterwards.
            menuItemHelper.DisableAndHideAllMenuItems();

            List<MenuOption> enabledMenuOptions = new List<MenuOption>()
            {
                MenuOption.Add,
                MenuOption.DeleteAll,
            };

            List<MenuOption> visibleMenuOptions = new List<MenuOption>();

            // DeleteAll goes into the visible list only when no criteria of this type
            // exist. How the helper treats the visible list, as against the enabled list, is
            // decided inside FilterMenuItems.
            if (rIoTConfig.GRef.EventCriteriaTypeDictionaries[_ecstw.EventCriteriaType].Count == 0)
            {
                visibleMenuOptions.Add(MenuOption.DeleteAll);
            }

            // The enum member name, such as GreaterThan, is passed through SplitCamelCase before "
            // event criteria" is appended to form the filter text.
            string textFilter = UtilityMethods.SplitCamelCase(Enum.GetName(typeof(EventCriteriaType), _ecstw.EventCriteriaType), true) + " event criteria";
            menuItemHelper.FilterMenuItems(textFilter, string.Empty, enabledMenuOptions, visibleMenuOptions, _isLeft);
        }

        /// <summary>
        /// This function checks to see what is selected to determine what List View Items to add.
        /// </summary>
        /// <param name="_ecstw">Object that has the event criteria type.</param>
        public void Selected(EventCriteriaSubTypeWrapper _ecstw)
        {
            // Headers are set before the items so each item's subitems line up with the columns in
            // GetColumnHeaders order.
            List<string> columnHeaders = GetColumnHeaders(_ecstw);
            listViewHelper.SetColumnHeaders(columnHeaders);              

            List<ListViewItem> lviList = new List<ListViewItem>();

            // Items follow the dictionary's enumeration order, which is not sorted by name. The
            // indexer throws KeyNotFoundException if this type has no dictionary.
            foreach (EventCriteriaBase eventCriteria in rIoTConfig.GRef.EventCriteriaTypeDictionaries[_ecstw.EventCriteriaType].Values)
            {
                lviList.Add(CreateLvi(eventCriteria));
            }

            listViewHelper.SetItems(lviList.ToArray());
        }
        #endregion ISelectionDriver Methods


        #region ICopyPasteDriver Methods

        /// <summary>
        /// This function copies selected Event Criterias from the ListView to the clipboard.
        /// </summary>
        /// <param name="_ecstw">The event criteria type.</param>
        /// <param name="_errorMessage">Out parameter that is set if an error is encountered.</param>
        /// <returns>Bool on whether the action succeeded.</returns>
        public bool CopyLviToClipboard(EventCriteriaSubTypeWrapper _ecstw, out string _errorMessage)
        {
            // This normally finds this same instance, which registered itself in the constructor.
            // The as cast yields null when nothing is registered or when the registered driver has
            // a different interface.
            ISelectionDriver<EventCriteriaSubTypeWrapper, EventCriteriaBase> selectionDriver = TypeToDriverHelper.GetSelectionUiDriver(typeof(EventCriteriaSubTypeWrapper)) as
                ISelectionDriver<EventCriteriaSubTypeWrapper, EventCriteriaBase>;

            if (selectionDriver == null)
            {
                _errorMessage = "Could not copy the list view items because no selection driver could be found for the type selected.";
                return false;
            }

            // The paste parsers expect each header cell as prefix::header. The prefix and headers
            // passed here are the same ones GetColumnPrefix and GetColumnHeaders give the parsers.
            // Copied rows for one type can therefore be pasted back into that type.
            return listViewHelper.CopyAllLviToClipboard(GetColumnPrefix(_ecstw), selectionDriver.GetColumnHeaders(_ecstw), out _errorMessage);
        }

        /// <summary>
        /// This function parses the paste data from a Paste-and-Create operation into Event Criterias.
        /// </summary>
        /// <param name="_ecstw">The event criteria type.</param>
        /// <param name="_inputText">The data from the clipboard to parse.</param>
        /// <param name="_errorMessage">Out parameter that is set if an error is encountered.</param>
        /// <returns>Bool on whether the operation succeeded.</returns>
        public bool PasteAndCreate(EventCriteriaSubTypeWrapper _ecstw, string _inputText, out string _errorMessage)
        {
            // A type with no case below leaves computed false and _errorMessage null.
            _errorMessage = null;
            try
            {
                string columnPrefix = GetColumnPrefix(_ecstw);

                bool computed = false;

                switch (_ecstw.EventCriteriaType)
                {
                    case EventCriteriaType.ChangeInValue:
                        {
                            computed = ParseChangeInValueEventCriterias(columnPrefix, _inputText, out _errorMessage);
                        }
                        break;
                    case EventCriteriaType.Deadband:
                        {
                            computed = ParseDeadbandEventCriterias(columnPrefix, _inputText, out _errorMessage);
                        }
                        break;
                    case EventCriteriaType.EqualToValue:
                        {
                            computed = ParseEqualToValueEventCriterias(columnPrefix, _inputText, out _errorMessage);
                        }
                        break;
                    case EventCriteriaType.GreaterThan:
                        {
                            computed = ParseGreaterThanEventCriterias(columnPrefix, _inputText, out _errorMessage);
                        }
                        break;
                    case EventCriteriaType.LessThan:
                        {
                            computed = ParseLessThanEventCriterias(columnPrefix, _inputText, out _errorMessage);
                        }
                        break;
                    case EventCriteriaType.Periodic:
                        {
                            computed = ParsePeriodicEventCriterias(columnPrefix, _inputText, out _errorMessage);
                        }
                        break;
                }

                // The UI is refreshed whenever parsing did not throw, whether it succeeded or not,
                // because the bulk add may already have changed the tree.
                refreshUi(null);
                return computed;
            }
            catch (Exception ex)
            {
                // ToString includes the exception type and stack trace, not only the message.
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// This function gets the column prefix to add the copy and paste operations.
        /// </summary>
        /// <param name="_ecstw">The Event Criteria sub type wrapper.</param>
        /// <returns>The column prefix.</returns>
        public string GetColumnPrefix(EventCriteriaSubTypeWrapper _ecstw)
        {
            // The prefix is the enum member name as written. Example: Deadband gives "Deadband",
            // so the first header cell of a Deadband copy reads "Deadband::Name".
            return Enum.GetName(typeof(EventCriteriaType), _ecstw.EventCriteriaType);
        }

        /// <summary>
        /// This function tries to parse pasted Change In Value Event Criteria rows into Change In Value Event Criterias.
        /// </summary>
        /// <param name="_columnPrefix">This parameter is the column prefix used to check the pasted data's validity.</param>
        /// <param name="_clipboardData">This parameter is the clipboard's raw data.</param>
        /// <param name="_errorMessage">
        /// This out parameter is assigned an error message if there was a problem with parsing.
        /// The error isn't logged to the EventDisplay in this function so the calling function can log it if necessary.
        /// </param>
        /// <returns>Returns a bool to tell whether the parsing succeeded.</returns>
        public bool ParseChangeInValueEventCriterias(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                string[] rowFields;
                // The first row that splits cleanly must be the header row. It is checked cell by
                // cell and never becomes a criterion.
                bool skipHeaderRow = true;

                // These hold the values of the row being built. Columns 0 and 2 are always present
                // after the length check, so every data row overwrites both before a criterion is
                // created.
                string name = String.Empty;
                EventCriteriaType type = EventCriteriaType.ChangeInValue;
                EventCriteriaBehavior behavior = EventCriteriaBehavior.TriggerOnAny;
                int rowNum = 0;

                List<EventCriteriaBase> eventCriteriaList = new List<EventCriteriaBase>();
                // The headers come from this method's fixed type, while the prefix comes from the
                // caller. The header check below therefore expects cells such as
                // "ChangeInValue::Name", "ChangeInValue::Type" and "ChangeInValue::Behavior".
                List<string> columnHeaders = GetColumnHeaders(new EventCriteriaSubTypeWrapper(type));

                while (!parser.EndOfData)
                {
                    // The header row is counted too, so the first data row reports as row 2 in
                    // error messages.
                    rowNum++;
                    try
                    {
                        rowFields = parser.ReadFields();

                        // A short row aborts the whole paste, even after earlier data rows have
                        // parsed. Criteria are only added after the loop, so nothing from this
                        // paste has been added yet. Example: a Deadband row with 3 fields against
                        // 4 headers fails with "Expected: 4, received: 3".
                        if (rowFields.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowNum +
                                " for the event criteria type. Expected: " + columnHeaders.Count + ", received: " + rowFields.Length;
                            return false;
                        }

                        // Can have extra fields in the string, so use Length instead of Count
                        for (int i = 0; i < rowFields.Length; i++)
                        {
                            // Fields past the known columns are ignored, so a row may carry extra
                            // trailing cells.
                            if (i >= columnHeaders.Count)
                            {
                                break;
                            }
                            if (skipHeaderRow)
                            {
                                // The match is exact and case-sensitive, and only the known
                                // columns are checked; extra header cells pass.
                                string correctFormat = _columnPrefix + "::" + columnHeaders[i];
                                if (rowFields[i] != correctFormat)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + correctFormat +
                                        ", received: " + rowFields[i];
                                    return false;
                                }
                                continue;
                            }

                            // Column 1, the type, is never read. Each parser builds its own type
                            // whatever that cell says.
                            switch (i)
                            {
                                case 0:
                                    {
                                        name = rowFields[i];
                                        if (String.IsNullOrEmpty(name))
                                        {
                                            _errorMessage = "Event criteria name cannot be blank.";
                                            return false;
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        // Enum.TryParse here is case-sensitive on member names and
                                        // also accepts numeric text.
                                        if (!Enum.TryParse(rowFields[i], out behavior))
                                        {
                                            _errorMessage = "Invalid event criteria behavior: " + rowFields[i] + ".";
                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }
                        // The header row has been validated, so the flag is cleared and no
                        // criterion is created from it.
                        if (skipHeaderRow)
                        {
                            skipHeaderRow = false;
                            continue;
                        }

                        // A new object is created per row, so rows never share an instance.
                        EventCriteriaBase eventCriteria = new ChangeInValueEventCriteria(name, behavior);
                        eventCriteriaList.Add(eventCriteria);
                    }
                    catch (MalformedLineException ex)
                    {
                        // A row the parser cannot split is skipped, and it is written only to the
                        // console, not to the event display or _errorMessage. rowNum has still
                        // advanced. If the header row is the one skipped, skipHeaderRow stays
                        // true, so the next line is checked as the header.
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                // All parsed rows are added in one bulk call. This returns false only if the bulk
                // add fails as a whole: the overwrite prompt is declined or an exception occurs.
                // Rows that fail one by one are reported there, and the paste still returns true.
                // Empty input or a header with no data rows adds nothing and returns true.
                if (!AddPastedEventCriteriaList(eventCriteriaList, out _errorMessage))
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
        /// This function tries to parse pasted Deadband Event Criteria rows into Deadband Event Criterias.
        /// </summary>
        /// <param name="_columnPrefix">This parameter is the column prefix used to check the pasted data's validity.</param>
        /// <param name="_clipboardData">This parameter is the clipboard's raw data.</param>
        /// <param name="_errorMessage">
        /// This out parameter is assigned an error message if there was a problem with parsing.
        /// The error isn't logged to the EventDisplay in this function so the calling function can log it if necessary.
        /// </param>
        /// <returns>Returns a bool to tell whether the parsing succeeded.</returns>
        public bool ParseDeadbandEventCriterias(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                string[] rowFields;
                bool skipHeaderRow = true;

                string name = String.Empty;
                EventCriteriaType type = EventCriteriaType.Deadband;
                EventCriteriaBehavior behavior = EventCriteriaBehavior.TriggerOnAny;
                // Column 3 always overwrites this for data rows, so the 0 default is never used
                // for a created criterion.
                double deadbandValue = 0;
                int rowNum = 0;

                List<EventCriteriaBase> eventCriteriaList = new List<EventCriteriaBase>();
                List<string> columnHeaders = GetColumnHeaders(new EventCriteriaSubTypeWrapper(type));

                while (!parser.EndOfData)
                {
                    rowNum++;
                    try
                    {
                        rowFields = parser.ReadFields();

                        // Same rules as in ParseChangeInValueEventCriterias. This type needs 4
                        // fields: Name, Type, Behavior, Deadband Value.
                        if (rowFields.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowNum +
                                " for the event criteria type. Expected: " + columnHeaders.Count + ", received: " + rowFields.Length;
                            return false;
                        }

                        // Can have extra fields in the string, so use Length instead of Count
                        for (int i = 0; i < rowFields.Length; i++)
                        {
                            if (i >= columnHeaders.Count)
                            {
                                break;
                            }
                            if (skipHeaderRow)
                            {
                                string correctFormat = _columnPrefix + "::" + columnHeaders[i];
                                if (rowFields[i] != correctFormat)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + correctFormat +
                                        ", received: " + rowFields[i];
                                    return false;
                                }
                                continue;
                            }

                            switch (i)
                            {
                                case 0:
                                    {
                                        name = rowFields[i];
                                        if (String.IsNullOrEmpty(name))
                                        {
                                            _errorMessage = "Event criteria name cannot be blank.";
                                            return false;
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        if (!Enum.TryParse(rowFields[i], out behavior))
                                        {
                                            _errorMessage = "Invalid event criteria behavior: " + rowFields[i] + ".";
                                            return false;
                                        }
                                    }
                                    break;
                                case 3:
                                    {
                                        // double.TryParse uses the current culture, so the decimal
                                        // separator must match the machine's settings. Example:
                                        // "0,5" parses as one half only where the comma is the
                                        // decimal separator.
                                        if (!double.TryParse(rowFields[i], out deadbandValue))
                                        {
                                            _errorMessage = "Must enter a number for deadband value";
                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }
                        if (skipHeaderRow)
                        {
                            skipHeaderRow = false;
                            continue;
                        }

                        EventCriteriaBase eventCriteria = new DeadbandEventCriteria(name, behavior, deadbandValue);
                        eventCriteriaList.Add(eventCriteria);
                    }
                    catch (MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                if (!AddPastedEventCriteriaList(eventCriteriaList, out _errorMessage))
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
        /// This function tries to parse pasted Equal To Value Event Criteria rows into Equal To Value Event Criterias.
        /// </summary>
        /// <param name="_columnPrefix">This parameter is the column prefix used to check the pasted data's validity.</param>
        /// <param name="_clipboardData">This parameter is the clipboard's raw data.</param>
        /// <param name="_errorMessage">
        /// This out parameter is assigned an error message if there was a problem with parsing.
        /// The error isn't logged to the EventDisplay in this function so the calling function can log it if necessary.
        /// </param>
        /// <returns>Returns a bool to tell whether the parsing succeeded.</returns>
        public bool ParseEqualToValueEventCriterias(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                string[] rowFields;
                bool skipHeaderRow = true;

                string name = String.Empty;
                EventCriteriaType type = EventCriteriaType.EqualToValue;
                EventCriteriaBehavior behavior = EventCriteriaBehavior.TriggerOnAny;
                string triggerValue = String.Empty;
                int rowNum = 0;

                List<EventCriteriaBase> eventCriteriaList = new List<EventCriteriaBase>();
                List<string> columnHeaders = GetColumnHeaders(new EventCriteriaSubTypeWrapper(type));

                while (!parser.EndOfData)
                {
                    rowNum++;
                    try
                    {
                        rowFields = parser.ReadFields();

                        // Same rules as in ParseChangeInValueEventCriterias. This type needs 4
                        // fields: Name, Type, Behavior, Equal To Trigger Value.
                        if (rowFields.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowNum +
                                " for the event criteria type. Expected: " + columnHeaders.Count + ", received: " + rowFields.Length;
                            return false;
                        }

                        // Can have extra fields in the string, so use Length instead of Count
                        for (int i = 0; i < rowFields.Length; i++)
                        {
                            if (i >= columnHeaders.Count)
                            {
                                break;
                            }
                            if (skipHeaderRow)
                            {
                                string correctFormat = _columnPrefix + "::" + columnHeaders[i];
                                if (rowFields[i] != correctFormat)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + correctFormat +
                                        ", received: " + rowFields[i];
                                    return false;
                                }
                                continue;
                            }

                            switch (i)
                            {
                                case 0:
                                    {
                                        name = rowFields[i];
                                        if (String.IsNullOrEmpty(name))
                                        {
                                            _errorMessage = "Event criteria name cannot be blank.";
                                            return false;
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        if (!Enum.TryParse(rowFields[i], out behavior))
                                        {
                                            _errorMessage = "Invalid event criteria behavior: " + rowFields[i] + ".";
                                            return false;
                                        }
                                    }
                                    break;
                                case 3:
                                    {
                                        // The trigger is kept as text with no numeric check. Only
                                        // an empty cell is rejected.
                                        triggerValue = rowFields[i];
                                        if (String.IsNullOrEmpty(triggerValue))
                                        {
                                            _errorMessage = "Must enter a value for the equal to trigger.";
                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }
                        if (skipHeaderRow)
                        {
                            skipHeaderRow = false;
                            continue;
                        }

                        EventCriteriaBase eventCriteria = new EqualToValueEventCriteria(name, behavior, triggerValue);
                        eventCriteriaList.Add(eventCriteria);
                    }
                    catch (MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                if (!AddPastedEventCriteriaList(eventCriteriaList, out _errorMessage))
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
        /// This function tries to parse pasted Greater Than Event Criteria rows into Greater Than Event Criterias.
        /// </summary>
        /// <param name="_columnPrefix">This parameter is the column prefix used to check the pasted data's validity.</param>
        /// <param name="_clipboardData">This parameter is the clipboard's raw data.</param>
        /// <param name="_errorMessage">
        /// This out parameter is assigned an error message if there was a problem with parsing.
        /// The error isn't logged to the EventDisplay in this function so the calling function can log it if necessary.
        /// </param>
        /// <returns>Returns a bool to tell whether the parsing succeeded.</returns>
        public bool ParseGreaterThanEventCriterias(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                string[] rowFields;
                bool skipHeaderRow = true;

                string name = String.Empty;
                EventCriteriaType type = EventCriteriaType.GreaterThan;
                EventCriteriaBehavior behavior = EventCriteriaBehavior.TriggerOnAny;
                double deadbandValue = 0;
                double thresholdValue = 0;
                int rowNum = 0;

                List<EventCriteriaBase> eventCriteriaList = new List<EventCriteriaBase>();
                List<string> columnHeaders = GetColumnHeaders(new EventCriteriaSubTypeWrapper(type));

                while (!parser.EndOfData)
                {
                    rowNum++;
                    try
                    {
                        rowFields = parser.ReadFields();

                        // Same rules as in ParseChangeInValueEventCriterias. This type needs 5
                        // fields: Name, Type, Behavior, Threshold Value, Deadband Value.
                        if (rowFields.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowNum +
                                " for the the event criteria type. Expected: " + columnHeaders.Count + ", received: " + rowFields.Length;
                            return false;
                        }

                        // Can have extra fields in the string, so use Length instead of Count
                        for (int i = 0; i < rowFields.Length; i++)
                        {
                            if (i >= columnHeaders.Count)
                            {
                                break;
                            }
                            if (skipHeaderRow)
                            {
                                string correctFormat = _columnPrefix + "::" + columnHeaders[i];
                                if (rowFields[i] != correctFormat)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + correctFormat +
                                        ", received: " + rowFields[i];
                                    return false;
                                }
                                continue;
                            }

                            switch (i)
                            {
                                case 0:
                                    {
                                        name = rowFields[i];
                                        if (String.IsNullOrEmpty(name))
                                        {
                                            _errorMessage = "Event criteria name cannot be blank.";
                                            return false;
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        if (!Enum.TryParse(rowFields[i], out behavior))
                                        {
                                            _errorMessage = "Invalid event criteria behavior: " + rowFields[i] + ".";
                                            return false;
                                        }
                                    }
                                    break;
                                case 3:
                                    {
                                        // Column 3 is the threshold and column 4 the deadband,
                                        // matching the header order. The constructor below takes
                                        // them in that same order.
                                        if (!double.TryParse(rowFields[i], out thresholdValue))
                                        {
                                            _errorMessage = "Must enter a number for threshold value";
                                            return false;
                                        }
                                    }
                                    break;
                                case 4:
                                    {
                                        if (!double.TryParse(rowFields[i], out deadbandValue))
                                        {
                                            _errorMessage = "Must enter a number for deadband value";
                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }
                        if (skipHeaderRow)
                        {
                            skipHeaderRow = false;
                            continue;
                        }

                        EventCriteriaBase eventCriteria = new GreaterThanEventCriteria(name, behavior, thresholdValue, deadbandValue);
                        eventCriteriaList.Add(eventCriteria);
                    }

                    catch (MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                if (!AddPastedEventCriteriaList(eventCriteriaList, out _errorMessage))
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
        /// This function tries to parse pasted Less Than Event Criteria rows into Less Than Event Criterias.
        /// </summary>
        /// <param name="_columnPrefix">This parameter is the column prefix used to check the pasted data's validity.</param>
        /// <param name="_clipboardData">This parameter is the clipboard's raw data.</param>
        /// <param name="_errorMessage">
        /// This out parameter is assigned an error message if there was a problem with parsing.
        /// The error isn't logged to the EventDisplay in this function so the calling function can log it if necessary.
        /// </param>
        /// <returns>Returns a bool to tell whether the parsing succeeded.</returns>
        public bool ParseLessThanEventCriterias(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                string[] rowFields;
                bool skipHeaderRow = true;

                string name = String.Empty;
                EventCriteriaType type = EventCriteriaType.LessThan;
                EventCriteriaBehavior behavior = EventCriteriaBehavior.TriggerOnAny;
                double deadbandValue = 0;
                double thresholdValue = 0;
                int rowNum = 0;

                List<EventCriteriaBase> eventCriteriaList = new List<EventCriteriaBase>();
                List<string> columnHeaders = GetColumnHeaders(new EventCriteriaSubTypeWrapper(type));

                while (!parser.EndOfData)
                {
                    rowNum++;
                    try
                    {
                        rowFields = parser.ReadFields();

                        // Same rules as in ParseChangeInValueEventCriterias, with the same 5
                        // columns as GreaterThan.
                        if (rowFields.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowNum +
                                " for the event criteria type. Expected: " + columnHeaders.Count + ", received: " + rowFields.Length;
                            return false;
                        }

                        // Can have extra fields in the string, so use Length instead of Count
                        for (int i = 0; i < rowFields.Length; i++)
                        {
                            if (i >= columnHeaders.Count)
                            {
                                break;
                            }
                            if (skipHeaderRow)
                            {
                                string correctFormat = _columnPrefix + "::" + columnHeaders[i];
                                if (rowFields[i] != correctFormat)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + correctFormat +
                                        ", received: " + rowFields[i];
                                    return false;
                                }
                                continue;
                            }

                            switch (i)
                            {
                                case 0:
                                    {
                                        name = rowFields[i];
                                        if (String.IsNullOrEmpty(name))
                                        {
                                            _errorMessage = "Event criteria name cannot be blank.";
                                            return false;
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        if (!Enum.TryParse(rowFields[i], out behavior))
                                        {
                                            _errorMessage = "Invalid event criteria behavior: " + rowFields[i] + ".";
                                            return false;
                                        }
                                    }
                                    break;
                                case 3:
                                    {
                                        // Column 3 is the threshold and column 4 the deadband;
                                        // both parse with the current culture.
                                        if (!double.TryParse(rowFields[i], out thresholdValue))
                                        {
                                            _errorMessage = "Must enter a number for threshold value";
                                            return false;
                                        }
                                    }
                                    break;
                                case 4:
                                    {
                                        if (!double.TryParse(rowFields[i], out deadbandValue))
                                        {
                                            _errorMessage = "Must enter a number for deadband value";
                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }
                        if (skipHeaderRow)
                        {
                            skipHeaderRow = false;
                            continue;
                        }

                        EventCriteriaBase eventCriteria = new LessThanEventCriteria(name, behavior, thresholdValue, deadbandValue);
                        eventCriteriaList.Add(eventCriteria);
                    }
                    catch (MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                if (!AddPastedEventCriteriaList(eventCriteriaList, out _errorMessage))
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
        /// This function tries to parse pasted Periodic Event Criteria rows into Periodic Event Criterias.
        /// </summary>
        /// <param name="_columnPrefix">This parameter is the column prefix used to check the pasted data's validity.</param>
        /// <param name="_clipboardData">This parameter is the clipboard's raw data.</param>
        /// <param name="_errorMessage">
        /// This out parameter is assigned an error message if there was a problem with parsing.
        /// The error isn't logged to the EventDisplay in this function so the calling function can log it if necessary.
        /// </param>
        /// <returns>Returns a bool to tell whether the parsing succeeded.</returns>
        public bool ParsePeriodicEventCriterias(string _columnPrefix, string _clipboardData, out string _errorMessage)
        {
            _errorMessage = null;
            try
            {
                TextFieldParser parser = new TextFieldParser(new StringReader(_clipboardData));
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters("\t");

                string[] rowFields;
                bool skipHeaderRow = true;

                string name = String.Empty;
                EventCriteriaType type = EventCriteriaType.Periodic;
                EventCriteriaBehavior behavior = EventCriteriaBehavior.TriggerOnAny;
                uint periodMs = 0;
                int rowNum = 0;

                List<EventCriteriaBase> eventCriteriaList = new List<EventCriteriaBase>();
                List<string> columnHeaders = GetColumnHeaders(new EventCriteriaSubTypeWrapper(type));

                while (!parser.EndOfData)
                {
                    rowNum++;
                    try
                    {
                        rowFields = parser.ReadFields();

                        // Same rules as in ParseChangeInValueEventCriterias. This type needs 4
                        // fields: Name, Type, Behavior, Period (ms).
                        if (rowFields.Length < columnHeaders.Count)
                        {
                            _errorMessage = "There was an error with pasted data's format: incorrect number of fields in row " + rowNum +
                                " for the event criteria type. Expected: " + columnHeaders.Count + ", received: " + rowFields.Length;
                            return false;
                        }

                        // Can have extra fields in the string, so use Length instead of Count
                        for (int i = 0; i < rowFields.Length; i++)
                        {
                            if (i >= columnHeaders.Count)
                            {
                                break;
                            }
                            if (skipHeaderRow)
                            {
                                string correctFormat = _columnPrefix + "::" + columnHeaders[i];
                                if (rowFields[i] != correctFormat)
                                {
                                    _errorMessage = "There was an error with pasted data's format: incorrect column header. Expected: " + correctFormat +
                                        ", received: " + rowFields[i];
                                    return false;
                                }
                                continue;
                            }

                            switch (i)
                            {
                                case 0:
                                    {
                                        name = rowFields[i];
                                        if (String.IsNullOrEmpty(name))
                                        {
                                            _errorMessage = "Event criteria name cannot be blank.";
                                            return false;
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        if (!Enum.TryParse(rowFields[i], out behavior))
                                        {
                                            _errorMessage = "Invalid event criteria behavior: " + rowFields[i] + ".";
                                            return false;
                                        }
                                    }
                                    break;
                                case 3:
                                    {
                                        // uint.TryParse rejects a minus sign, a fraction and empty
                                        // text, and accepts "0".
                                        if (!uint.TryParse(rowFields[i], out periodMs))
                                        {
                                            _errorMessage = "Must enter a positive integer for period (ms) value";
                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }
                        if (skipHeaderRow)
                        {
                            skipHeaderRow = false;
                            continue;
                        }

                        EventCriteriaBase eventCriteria = new PeriodicEventCriteria(name, behavior, (int)periodMs);
                        eventCriteriaList.Add(eventCriteria);
                    }
                    catch (MalformedLineException ex)
                    {
                        Console.WriteLine("Line {0} is not valid and will be skipped.", ex);
                    }
                }

                if (!AddPastedEventCriteriaList(eventCriteriaList, out _errorMessage))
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
        /// This function abstracts the bulk add operation for the parsed pasted event criterias.
        /// </summary>
        /// <param name="_eventCriteriaList">The list of Event Criterias to add.</param>
        /// <param name="_errorMessage">Out parameter set if an exeception was encountered.</param>
        /// <returns>Bool on whether the add succeeded on all items.</returns>
        private bool AddPastedEventCriteriaList(List<EventCriteriaBase> _eventCriteriaList, out string _errorMessage)
        {
            _errorMessage = null;
            List<string> successMessages = new List<string>();
            List<string> errorMessages = new List<string>();
            // When the bulk add fails as a whole, no success or error events are logged, and the
            // caller gets only _errorMessage.
            if (!AddEventCriterias(_eventCriteriaList, out successMessages, out errorMessages, out _errorMessage))
            {
                return false;
            }

            List<rIoTEvent> successEvents = new List<rIoTEvent>();
            foreach (string successMessage in successMessages)
            {
                successEvents.Add(new rIoTEvent(EventType.Information, successMessage));
            }
            // All success events are logged in one batch.
            ExplorerForm.EventsHelper.NewEvents(successEvents, false);

            // Each failed item is logged as its own error event, then all are shown together in
            // one non-modal-flagged error form. The method still returns true, because only a
            // whole-operation failure counts as false.
            if (errorMessages.Count > 0)
            {
                string errorMessage = "There was an error with adding these event criteria: \r\n";
                foreach (string error in errorMessages)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, error), false);
                    errorMessage += error + "\r\n";
                }

                ExtendedErrorForm eef = new ExtendedErrorForm(errorMessage, false);
                eef.ShowDialog(ExplorerForm.GRef);
            }
            return true;
        }
        #endregion ICopyPasteDriver Methods


        #region IAddAndDeleteAllDriver Methods

        /// <summary>
        /// This function adds a speicifc type of event criteria to the EventCriteriaList functionality using the UI.
        /// Checks to make sure a session is not in progress before proceeding to add the criteria.
        /// The WizardCompleted is delegated in order to allow the Wizard to create the event criteria, which will then be added to the EventCriteriaList
        /// functionality.
        /// The event criteria type will define the individual wizard pages and the wizard's title.
        /// </summary>
        /// <param name="_ecstw">Object wrapping the type of event criteria to add.</param>
        public void AddToSelection(EventCriteriaSubTypeWrapper _ecstw)
        {
            try
            {
                // Adding is blocked during a session. The user sees both a logged warning and a
                // message box.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning,
                        "Unable to add event criteria while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to add event criteria while session is in progress. Please disconnect from target, then try again.",
                        "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                // A new wizard replaces any previous one on ExplorerForm, so the completion
                // handler attached below is never attached twice to the same form.
                ExplorerForm.Wizard = new WizardForm();
                ExplorerForm.Wizard.StartPosition = FormStartPosition.CenterParent;
                ExplorerForm.Wizard.WizardCompleted += addEventCriteriaWizard_WizardCompleted;
                
                // The type is stored before the pages are created and the wizard is loaded.
                EventCriteriaProps.Type = _ecstw.EventCriteriaType;
                // Page 1 is always added. Every type except ChangeInValue also gets page 2,
                // matching the header lists, where ChangeInValue has no column beyond Behavior.
                ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditEventCriteriaPage1(null));

                switch (_ecstw.EventCriteriaType)
                {
                    case rIoTShared.EventCriteria.EventCriteriaType.ChangeInValue:
                        {
                            ExplorerForm.Wizard.Text = "Add Change In Value Event Criteria";
                        }
                        break;
                    case rIoTShared.EventCriteria.EventCriteriaType.EqualToValue:
                        {
                            ExplorerForm.Wizard.Text = "Add Equal To Value Event Criteria";
                            ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditEventCriteriaPage2(null));
                        }
                        break;
                    case rIoTShared.EventCriteria.EventCriteriaType.Deadband:
                        {
                            ExplorerForm.Wizard.Text = "Add Deadband Event Criteria";
                            ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditEventCriteriaPage2(null));
                        }
                        break;
                    case rIoTShared.EventCriteria.EventCriteriaType.GreaterThan:
                        {
                            ExplorerForm.Wizard.Text = "Add Greater Than Event Criteria";
                            ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditEventCriteriaPage2(null));
                        }
                        break;
                    case rIoTShared.EventCriteria.EventCriteriaType.LessThan:
                        {
                            ExplorerForm.Wizard.Text = "Add Less Than Event Criteria";
                            ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditEventCriteriaPage2(null));
                        }
                        break;
                    case rIoTShared.EventCriteria.EventCriteriaType.Periodic:
                        {
                            ExplorerForm.Wizard.Text = "Add Periodic Event Criteria";
                            ExplorerForm.Wizard.WizardPages.Add(2, new AddOrEditEventCriteriaPage2(null));
                        }
                        break;
                }
                
                // The wizard is loaded only after all pages are in place. ShowDialog then blocks
                // until the wizard closes.
                ExplorerForm.Wizard.LoadWizard();
                ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding an event criteria: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// This function adds the completed event criteria to the EventCriteriaList functionality and saves the project file.
        /// </summary>
        private void addEventCriteriaWizard_WizardCompleted()
        {
            try
            {
                // A null result means the wizard produced no criterion, so nothing is added or
                // saved.
                if (EventCriteriaProps.EventCriteria != null)
                {
                    string errorMessage;
                    if (!AddEventCriteria(EventCriteriaProps.EventCriteria, out errorMessage))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding event criteria: " + errorMessage, true);
                        eef.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // The project is saved only after the add succeeded. If saving fails, the
                    // criterion stays added in memory and in the tree but not on disk.
                    if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                    {
                        ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                        eef.ShowDialog(ExplorerForm.GRef);
                        return;
                    }

                    // The wizard's result is cleared only after both the add and the save succeed.
                    // On either failure it stays set.
                    EventCriteriaProps.EventCriteria = null;
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with adding event criteria: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// This function checks to ensure the particular event criteria can be added.  The terms 'add' and 'overwrite' 
        /// are relative in this context.
        /// </summary>
        /// <param name="_eventCriteria">This parameter is the event criteria object to check.</param>
        /// <param name="_errorMessage">This out parameter is set if an error is encountered.</param>
        /// <param name="_askOverwrite">
        /// Optional, set to true to ask user to overwrite existing event criteria if it exists</param>
        /// <returns>Bool on whether event criteria can be over-written (effectively 'added').</returns>
        public bool CanOverwriteEventCriteria(EventCriteriaBase _eventCriteria, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;
            // Criteria are keyed by type first and name second. The same name under a different
            // type is not a conflict and never triggers the dependency check or the prompt.
            if (rIoTConfig.GRef.EventCriteriaTypeDictionaries[_eventCriteria.Type].ContainsKey(_eventCriteria.Name))
            {
                EventCriteriaBase existingEventCriteria = rIoTConfig.GRef.EventCriteriaTypeDictionaries[_eventCriteria.Type][_eventCriteria.Name];
                // The dependency check runs before the user is asked, so a criterion that other
                // parts of the project depend on is refused without a prompt. On refusal, the
                // dependency detail is wrapped into the longer message below.
                if (DependencyChecker.EventCriteriaDependencyExists(existingEventCriteria, out _errorMessage))
                {
                    _errorMessage = "Unable to add the event criteria named " + _eventCriteria.GetNameWithType() +
                        " because the existing event criteria using the name cannot be overwritten: " + _errorMessage;
                    return false;
                }

                if (_askOverwrite && !UtilityMethods.OverwriteExisting())
                {
                    _errorMessage = "Existing definition with the same name was not overwritten.";
                    return false;
                }

                // Only the old tree node is removed here; the dictionary entry stays until the
                // caller assigns the new criterion under the same key. A caller must follow a true
                // result with that assignment and AddToTreeView, as AddEventCriteria does.
                // Otherwise the tree and the dictionary no longer match.
                RemoveFromTreeView(existingEventCriteria);
            }
            return true;
        }

        /// <summary>
        /// This function adds the event criteria to the EventCriteriaList functionality.
        /// You cannot overwrite an Event Criteria that is being used by another part of the project, so a dependency check is performed.
        /// </summary>
        /// <param name="_eventCriteria">This parameter is the event criteria object to add.</param>
        /// <param name="_errorMessage">This out parameter is set if an error is encountered.</param>
        /// <param name="_askOverwrite">
        /// Optional, set to true to ask user to overwrite existing event criteria if it exists</param>
        /// <returns>Bool on whether event criteria is added to the EventCriteriaList functionality.</returns>
        public bool AddEventCriteria(EventCriteriaBase _eventCriteria, out string _errorMessage, bool _askOverwrite = true)
        {
            _errorMessage = null;
            try
            {
                if (!CanOverwriteEventCriteria(_eventCriteria, out _errorMessage, _askOverwrite))
                {
                    return false;
                }

                rIoTConfig.GRef.EventCriteriaTypeDictionaries[_eventCriteria.Type][_eventCriteria.Name] = _eventCriteria;

                AddToTreeView(_eventCriteria);

                return true;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// This function adds all event criterias to the EventCriteriaList functionality.
        /// </summary>
        /// <param name="_eventCriteriaList">List of event criterias to add.</param>
        /// <param name="_successMessages">Out parameter which returns a list of messages of successfully added event criterias.</param>
        /// <param name="_errorMessages">
        /// Out parameter of list of input rows that couldn't be added.
        /// The calling function should catch these no matches and gracefully handle them, and log them accordingly.
        /// </param>
        /// <param name="_errorMessage">Out parameter set if an error is encountered.</param>
        /// <returns>Bool on whether the overall operation completed without exception.</returns>
        public bool AddEventCriterias(List<EventCriteriaBase> _eventCriteriaList, out List<string> _successMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;
            try
            {
                // One prompt covers every pasted criterion whose name already exists under its
                // type, counted against the dictionaries before anything is added. If the user
                // declines, nothing is added. Two pasted rows that share a name are not counted
                // here, because neither exists yet. The later row then replaces the earlier one
                // without a prompt, since each item below is added with _askOverwrite false.
                int numOverwrites = _eventCriteriaList.Where(ec => rIoTConfig.GRef.EventCriteriaTypeDictionaries[ec.Type].ContainsKey(ec.Name)).Count();
                if (numOverwrites > 0 && !UtilityMethods.OverwriteAllExisting(numOverwrites))
                {
                    _errorMessage = "Existing definitions with the same names were not overwritten.";
                    return false;
                }

                foreach (EventCriteriaBase eventCriteria in _eventCriteriaList)
                {
                    // The per-item prompt is turned off because the single prompt above already
                    // covered overwrites. The dependency check in CanOverwriteEventCriteria still
                    // runs for each item and can reject it.
                    if (!AddEventCriteria(eventCriteria, out _errorMessage, false))
                    {
                        // _errorMessage is reused for every item, so after the loop it holds the
                        // last failure's text even when the method returns true. Callers must go
                        // by the return value and _errorMessages, not by _errorMessage being null.
                        _errorMessages.Add(_errorMessage);
                    }
                    else
                    {
                        _successMessages.Add("Succesfully added the event criteria named " + eventCriteria.GetNameWithType() + ".");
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
        /// This function deletes all event criterias of a given type from the EventCriteriaList functionality using the UI.
        /// Checks to make sure a session is not in progress before proceeding to delete the criteria.
        /// </summary>
        /// <param name="_ecstw">Object wrapping the event criteria type.</param>
        public void DeleteAllFromSelection(EventCriteriaSubTypeWrapper _ecstw)
        {
            try
            {
                // Deleting is blocked during a session, with the same warning pattern as adding.
                if (SessionHandler.State == SessionState.SessionInProgress)
                {

                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning,
                        "Unable to delete event criteria while session is in progress. Please disconnect from target, then try again."), false);

                    MessageBox.Show(ExplorerForm.GRef, "Unable to delete event criteria while session is in progress. Please disconnect from target, then try again.",
                        "Session In Progress", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    
                    return;
                }

                // Only an explicit No cancels. Any other result goes ahead with the deletion.
                if (MessageBox.Show(ExplorerForm.GRef, "Are you sure to delete all the event criteria of this type?", "Delete All Event Criteria Of Type",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                List<string> succesffulDeleteMessages = new List<string>();
                List<string> errorMessages = new List<string>();
                string errorMessage;
                // The values are copied into a new list so that DeleteEventCriterias can sort it
                // in place. The loop there also no longer enumerates the dictionary, which may
                // change while each criterion is deleted.
                if (!DeleteEventCriterias(rIoTConfig.GRef.EventCriteriaTypeDictionaries[_ecstw.EventCriteriaType].Values.ToList(), out succesffulDeleteMessages, out errorMessages, out errorMessage))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting the event criteria: " + errorMessage, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                    return;
                }

                List<rIoTEvent> successEvents = new List<rIoTEvent>();
                foreach (string successMessage in succesffulDeleteMessages)
                {
                    successEvents.Add(new rIoTEvent(EventType.Information, successMessage));
                }
                ExplorerForm.EventsHelper.NewEvents(successEvents, false);

                if (errorMessages.Count > 0)
                {
                    string errorMessageComplied = "There was an error with deleting these event criteria: \r\n";
                    foreach (string error in errorMessages)
                    {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, error), false);
                        errorMessageComplied += error + "\r\n";
                    }

                    ExtendedErrorForm eef = new ExtendedErrorForm(errorMessageComplied, false);
                    eef.ShowDialog(ExplorerForm.GRef);
                }


                // The project is saved even when some deletions failed. Whatever was deleted is
                // persisted, and the failures stay in the configuration.
                if (!ExplorerDriver.SaveExistingProject(out errorMessage))
                {
                    ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with saving the project: " + errorMessage, true);
                    eef.ShowDialog(ExplorerForm.GRef);
                }
            }
            catch (Exception ex)
            {
                ExtendedErrorForm eef = new ExtendedErrorForm("There was an error with deleting event criteria: " + ex.ToString(), true);
                eef.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// This function deletes all event criterias from the EventCriteriaList functionality.
        /// </summary>
        /// <param name="_eventCriteriaList">List of event criterias to delete.</param>
        /// <param name="_successfulDeleteMessages">Out parameter which returns a list of messages of successfully deleted event criterias.</param>
        /// <param name="_errorMessages">
        /// Out parameter of the list of event criterias that failed to delete.
        /// The calling function should catch these error messages and gracefully handle them, and log them accordingly.
        /// </param>
        /// <param name="_errorMessage">Out parameter set if an error is encountered.</param>
        /// <returns>Bool on whether the overall operation completed without exception.</returns>
        public bool DeleteEventCriterias(List<EventCriteriaBase> _eventCriteriaList, out List<string> _successfulDeleteMessages, out List<string> _errorMessages, out string _errorMessage)
        {
            _successfulDeleteMessages = new List<string>();
            _errorMessages = new List<string>();
            _errorMessage = null;
            try
            {
                // The caller's list is sorted in place with the culture-sensitive string.Compare
                // on the name with type. Deletions and their messages therefore follow that order,
                // not dictionary order.
                _eventCriteriaList.Sort(delegate(EventCriteriaBase x, EventCriteriaBase y)
                {
                    return string.Compare(x.GetNameWithType(), y.GetNameWithType());
                });

                foreach (EventCriteriaBase eventCriteria in _eventCriteriaList)
                {
                    // Each deletion goes through EventCriteriaUiDriver.GRef, not this driver. That
                    // instance must already be set, or the first iteration throws. The catch below
                    // would then report the whole operation as failed.
                    if (!EventCriteriaUiDriver.GRef.DeleteEventCriteria(eventCriteria, out _errorMessage))
                    {
                        _errorMessages.Add(_errorMessage);  // the calling function should catch these no matches and gracefully handle them
                    }
                    else
                    {
                        _successfulDeleteMessages.Add("Succesfully deleted the event criteria named " + eventCriteria.GetNameWithType() + ".");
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
        #endregion IAddAndDeleteAllDriver Methods


        #region TreeViewHelper Methods

        /// <summary>
        /// This function uses the TreeViewHelper to create TreeViewItem corresponding to this event criteria based on its type as the parent.
        /// </summary>
        /// <param name="_eventCriteria">Event criteria to add.</param>
        /// <returns>The treeview node created.</returns>
        public TreeNode AddToTreeView(EventCriteriaBase _eventCriteria)
        {
            try
            {
                // The parent node is found by its tag, using a new wrapper of the criterion's
                // type.
                TreeNode parentNode = treeViewHelper.GetTreeNodeByTag(new EventCriteriaSubTypeWrapper(_eventCriteria.Type));
                if (parentNode == null)
                {
                    return null;
                }
                
                // The child node reuses the parent's image index and takes the same node name as
                // the list view items.
                TreeNode childNode = treeViewHelper.AddTreeNode(parentNode, eventCriteriaUiNodeName, _eventCriteria.Name, _eventCriteria, parentNode.ImageIndex);
                refreshUi(childNode);
                return childNode;
            }
            catch
            {
                // Any exception is swallowed and reported only as a null node. The constructor and
                // AddEventCriteria ignore the return value.
                return null;
            }
        }

        /// <summary>
        /// This function updates the corresponding event criteria tree node with the passed event criteria and text data.
        /// </summary>
        /// <param name="_eventCriteria">The updated event criteria.</param>
        /// <param name="_oldEventCriteria">The event criteria as it was prior to update.</param>
        /// <param name="_newText">The updated tree node text.</param>
        /// <returns>The updated treenode</returns>
        public TreeNode UpdateTreeView(EventCriteriaBase _eventCriteria, EventCriteriaBase _oldEventCriteria, string _newText)
        {
            // The lookup tries the old object first, then the new one, because the node's tag is
            // whichever object was stored last.
            TreeNode treeNode = treeViewHelper.GetTreeNodeByTag(_oldEventCriteria);
            if (treeNode == null)  // oldEventCriteria probabaly didn't exist
            {
                treeNode = treeViewHelper.GetTreeNodeByTag(_eventCriteria);
            }

            if (treeNode == null)
            {
                return null;
            }

            // The tag is replaced so later lookups by the updated object find this node.
            treeViewHelper.SetTreeNodeTag(treeNode, _eventCriteria);
            treeViewHelper.SetTreeNodeText(treeNode, _newText);

            refreshUi(treeNode);

            return treeNode;
        }

        /// <summary>
        /// This function uses the TreeViewHelper to delete corresponding TreeViewItem for this event criteria.
        /// </summary>
        /// <param name="_eventCriteria">Event criteria to remove.</param>
        /// <returns>Bool on whether the passed event criteria was removed from the passed tree view node list.</returns>
        public bool RemoveFromTreeView(EventCriteriaBase _eventCriteria)
        {
            try
            {
                treeViewHelper.DeleteTreeNodeByTag(_eventCriteria);
                refreshUi(null);
                return true;
            }
            catch 
            {
                // Any exception is swallowed and reported only as false.
                return false;
            }
        }        
        #endregion TreeViewHelper Methods


        #region ListViewHelper Methods

        /// <summary>
        /// This fucntion gets the columns based on the type selected.
        /// </summary>
        /// <param name="_ecstw">Event criteria type wrapper to determine which columns to get.</param>
        /// <returns>List of column names.</returns>
        public List<string> GetColumnHeaders(EventCriteriaSubTypeWrapper _ecstw)
        {
            // The order of these lists defines the column indices the paste parsers switch on: 0
            // Name, 1 Type, 2 Behavior, then the type-specific values. It must also match the
            // order of the subitems added in CreateLvi. Reordering a list here breaks both.
            switch (_ecstw.EventCriteriaType)
            {
                case EventCriteriaType.ChangeInValue:
                    {
                        return new List<string> { "Name", "Type", "Behavior", };
                    }
                case EventCriteriaType.Deadband:
                    {
                        return new List<string> { "Name", "Type", "Behavior", "Deadband Value" };
                    }
                case EventCriteriaType.EqualToValue:
                    {
                        return new List<string> { "Name", "Type", "Behavior", "Equal To Trigger Value" };
                    }
                case EventCriteriaType.GreaterThan:
                    {
                        return new List<string> { "Name", "Type", "Behavior", "Threshold Value", "Deadband Value" };
                    }
                case EventCriteriaType.LessThan:
                    {
                        return new List<string> { "Name", "Type", "Behavior", "Threshold Value", "Deadband Value" };
                    }
                case EventCriteriaType.Periodic:
                    {
                        return new List<string> { "Name", "Type", "Behavior", "Period (ms)" };
                    }
                // Types without a case get only the three common columns.
                default:
                    return new List<string> { "Name", "Type", "Behavior"};
            }
        }

        /// <summary>
        /// This function sets the tag and items of the event criteria lvi based on the EventCriteria type.
        /// </summary>
        /// <param name="_eventCriteria">This paraemter is the event criteria object to base the event criteria lvi's properties on.</param>
        /// <returns>Returns the newly created lvi.</returns>
        public ListViewItem CreateLvi(EventCriteriaBase _eventCriteria)
        {
            ListViewItem eventCriteriaListViewItem = new ListViewItem(_eventCriteria.Name);
            eventCriteriaListViewItem.SubItems.Add(_eventCriteria.GetTypeDisplayString());
            eventCriteriaListViewItem.SubItems.Add(_eventCriteria.GetBehaviorDisplayString());

            // Each case casts with as, so the criterion's Type must agree with its runtime class.
            // A mismatch gives null, and reading the property then throws NullReferenceException.
            switch (_eventCriteria.Type)
            {
                case EventCriteriaType.Deadband:
                    {
                        // Numbers are formatted with the current culture, the same culture
                        // double.TryParse uses when these values are pasted back on the same
                        // machine.
                        eventCriteriaListViewItem.SubItems.Add((_eventCriteria as DeadbandEventCriteria).DeadbandValue.ToString());
                    }
                    break;
                case EventCriteriaType.EqualToValue:
                    {
                        eventCriteriaListViewItem.SubItems.Add((_eventCriteria as EqualToValueEventCriteria).TriggerValue.ToString());
                    }
                    break;
                case EventCriteriaType.GreaterThan:
                    {
                        eventCriteriaListViewItem.SubItems.Add((_eventCriteria as GreaterThanEventCriteria).ThresholdValue.ToString());
                        eventCriteriaListViewItem.SubItems.Add((_eventCriteria as GreaterThanEventCriteria).DeadbandValue.ToString());
                    }
                    break;
                case EventCriteriaType.LessThan:
                    {
                        eventCriteriaListViewItem.SubItems.Add((_eventCriteria as LessThanEventCriteria).ThresholdValue.ToString());
                        eventCriteriaListViewItem.SubItems.Add((_eventCriteria as LessThanEventCriteria).DeadbandValue.ToString());
                    }
                    break;
                case EventCriteriaType.Periodic:
                    {
                        eventCriteriaListViewItem.SubItems.Add((_eventCriteria as PeriodicEventCriteria).PeriodMs.ToString());
                    }
                    break;
            }

            // The name matches the tree nodes' name for event criteria. The tag carries the
            // criterion itself.
            eventCriteriaListViewItem.Name = eventCriteriaUiNodeName;
            eventCriteriaListViewItem.Tag = _eventCriteria;
            return eventCriteriaListViewItem;
        }
        #endregion ListViewHelper Methods

        #endregion Methods
    }
}
