/*
 * Builds new stream mapping groups from a user-chosen CSV file, each modeled on one existing group
 * but with its own client stream and one or more server stream mappings. The constructor stores
 * the group to copy, LoadPage fills in the explanation and an example table, and the file button
 * puts the chosen path into a label that ControlsCompleted checks on disk. Save reads the file
 * line by line and passes each row to CreateClone. A row either starts a new clone or appends a
 * server mapping to the clone from the latest successful starting row, which is tracked in
 * lastDefinedSmg. Results become events, and the built groups are handed to
 * CloneAssetProps.ClonedStreamMappingGroups.
 */
using rIoTShared;
using rIoTShared.EventCriteria;
using rIoTShared.StreamMappingGroups;
using rIoTUi;
using rIoTUi.Wizard;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.CloneAsset
{
    public class CloneServerStreamSmgPage1 : WizardPage
    {
        #region Fields

        /// <summary>
        /// The group being copied, set once in the constructor; every clone takes its transmission
        /// criteria, scale multiplier, scale constant and the event criteria of its mappings from
        /// here.
        /// </summary>
        private StreamMappingGroup originalSmg;

        /// <summary>
        /// Shown in explanationLabel by LoadPage; it describes the same row layout that Save and
        /// CreateClone parse, so keep the two in step.
        /// </summary>
        private const string explanation =
            "This tool allows you to create a clone of an existing stream mapping group but with different server stream mapping(s). " +
            "Refer to the example below as a template to use when designing your CSV text files for cloning " +
            "(\"C\" stands for \"Client\" and \"S\" for \"Server\", for brevity). " +
            "Column headers are optional, but make sure you indicate whether you use them. " +
            "As in the example, a clone can define multiple server stream mappings " +
            "by adding additional rows but leaving the initial fields, which are defined only once per clone, blank.";

        private const string noCsvFileSelected = "No CSV file selected yet";
        /// <summary>
        /// Minimum field count per row: a name, three client fields and three server fields. Save
        /// rejects shorter rows before CreateClone reads indexes 0 through 6, and any fields past
        /// the seventh are ignored.
        /// </summary>
        private const int expectedNumFields = 7;

        /// <summary>
        /// Clones built by the current Save call, recreated at the start of each Save; stays null
        /// until Save first runs and is published to CloneAssetProps only when reading ends without
        /// an exception.
        /// </summary>
        private List<StreamMappingGroup> newStreamMappingGroups = null;        

        /// <summary>
        /// The clone created by the most recent clone-defining row, or null if that row failed.
        /// </summary>
        private StreamMappingGroup lastDefinedSmg = null;

        /// <summary>
        /// Column headers for the example table, in the same order as the CSV fields that
        /// CreateClone reads by index.
        /// </summary>
        private List<string> columns = new List<string>(new string[] { "Name", "C Dev Cat", "C Dev Name", "C Stream Name", "S Dev Cat", "S Dev Name", "S Stream Name" });

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Takes the group to copy; every CreateClone call reads it, so it must not be null and
        /// must hold at least one mapping.
        /// </summary>
        public CloneServerStreamSmgPage1(StreamMappingGroup _originalSmg) : base()
        {
            this.InitializeComponent();

            this.Dock = DockStyle.Fill;

            this.originalSmg = _originalSmg;

            this.ToolTip = "Select a CSV file which has these columns: mapping name, client device category, client device name, client stream name, server device category, server device name, and server stream name. \n" +
                "The selected stream mapping group to be cloned will be replicated with the same parameters except for the client to server mapping definitions.";
        }

        #endregion Constructors

        /// <summary>
        /// Fills the explanation text and example table, and seeds the remembered CSV folder so the
        /// file dialog has a starting directory.
        /// </summary>
        public override void LoadPage()
        {
            this.explanationLabel.Text = explanation;

            this.LoadExampleListView();

            // On first use the setting is empty, so it is set to the common application data
            // folder and saved; selectCsvFileButton_Click later overwrites it with the folder of
            // each chosen file.
            if (string.IsNullOrEmpty(Properties.Settings.Default.LastCloneCsvFileDirectory))
            {
                string dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                Properties.Settings.Default.LastCloneCsvFileDirectory = dir;
                Properties.Settings.Default.Save();
            }
        }

        public override bool ControlsCompleted()
        {
            this.ValidationMessage = string.Empty;

            // The label holds the chosen path. Its initial text "No CSV file selected yet" is not
            // an existing file, so the page stays incomplete until a file is picked, and again if
            // that file is removed.
            if (!File.Exists(this.csvFileSelectedLabel.Text))
            {
                this.ValidationMessage = "Please select a CSV file which maps desired clients to servers to use for cloning.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Per-row failures do not make Save fail: it still returns true and publishes whatever
        /// clones were built. It returns false only when an exception escapes, such as an
        /// unreadable file.
        /// </summary>
        public override bool Save()
        {
            try
            {
                this.newStreamMappingGroups = new List<StreamMappingGroup>();
                // Cleared so that a clone left over from an earlier Save call can never receive
                // continuation rows from this file.
                this.lastDefinedSmg = null;
                List<string> successMessages = new List<string>();
                List<string> errorMessages = new List<string>();

                using (FileStream fs = File.OpenRead(this.csvFileSelectedLabel.Text))
                using (StreamReader sr = new StreamReader(fs))
                {
                    // counts the number of csv rows read, expected to always be more than 1
                    int numRows = 0;                    

                    while (!sr.EndOfStream)
                    {
                        // Counts every physical line, including a skipped header line, so row
                        // numbers in error messages match 1-based line numbers in the file.
                        numRows++;

                        // Fields are split on every comma, so a field cannot itself contain a
                        // comma. A blank line becomes one empty field and is reported as having 1
                        // field instead of 7.
                        string[] values = sr.ReadLine().Trim().Split(',');

                        // ignore first row only if the column headers field is checked
                        // row of column headers, ignore it
                        if (isFirstRowHeadersCheckBox.Checked && numRows == 1)
                            continue;

                        // This check guarantees the indexes CreateClone reads; for example,
                        // "clone1,Opc,dev,str" gives 4 fields and is reported without touching the
                        // configuration.
                        if (values.Length < expectedNumFields)
                        {
                            errorMessages.Add($"Cloning failed on row {numRows} due to incorrect number of fields. Expected {expectedNumFields} fields, received {values.Length} fields.");
                            continue;
                        }

                        string errorMessage;
                        StreamMappingGroup newSmg;
                        // CreateClone returns true with a null group for a continuation row that
                        // appended a mapping, so only rows that start a clone produce a success
                        // message.
                        if (this.CreateClone(values, out newSmg, out errorMessage))
                        {
                            if (newSmg != null)
                                successMessages.Add($"Succesfully created a stream mapping group clone named {newSmg.Name}.");
                        }
                        else
                            errorMessages.Add(errorMessage);                        
                    }
                }

                List<rIoTEvent> events = new List<rIoTEvent>();

                foreach (string success in successMessages)                
                    events.Add(new rIoTEvent(EventType.Information, success));

                // All success events go out as one batch before any error events are raised.
                ExplorerForm.EventsHelper.NewEvents(events, false);

                if (errorMessages.Count > 0)
                {
                    // Each error is raised as its own event and also collected into this text, so
                    // the user sees every failed row in one dialog.
                    string consolidatedErrorMessage = "There was an error in cloning at least one stream mapping group: \r\n";

                    foreach (string error in errorMessages)
                    {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, error), false);

                        consolidatedErrorMessage += error + "\r\n";
                    }

                    // The dialog is shown through UtilityMethods.InvokeIfRequired with this page
                    // as owner, the same way as the exception message below.
                    UtilityMethods.InvokeIfRequired(this, ()=> 
                    {
                        ExtendedErrorForm eef = new rIoTUi.ExtendedErrorForm(consolidatedErrorMessage, false);
                        eef.ShowDialog(this);
                    });
                }
            }
            catch (Exception e)
            {
                // Any exception while reading or cloning ends the save here; CloneAssetProps keeps
                // its previous value, and clones built before the exception are not published.
                UtilityMethods.InvokeIfRequired(this, () =>
                {
                    MessageBox.Show(this, "Error reading the CSV file and cloning the stream mapping group: " + e.ToString(), "Error Cloning");
                });
                return false;
            }

            // Handed on whole, including groups that later continuation rows failed to extend.
            CloneAssetProps.ClonedStreamMappingGroups = this.newStreamMappingGroups;

            return true;
        }

        #region Helpers

        /// <summary>
        /// Builds the example table from the columns list and three sample rows. Columns are added
        /// on each call, so it relies on LoadPage running once per page.
        /// </summary>
        private void LoadExampleListView()
        {
            List<ColumnHeader> cHeaders = new List<ColumnHeader>();

            foreach (string column in this.columns)
            {
                ColumnHeader cHeader = new ColumnHeader();
                cHeader.Text = column;
                cHeaders.Add(cHeader);
            }

            this.exampleListView.Columns.AddRange(cHeaders.ToArray());

            ListViewItem row1;
            ListViewItem row2;
            ListViewItem row3;

            // Sample of a clone-starting row: all seven fields filled.
            row1 = new ListViewItem("clone1");
            row1.SubItems.Add(DeviceCategories.ModbusTcp.Display);
            row1.SubItems.Add("modbus_tcp_dev_1");
            row1.SubItems.Add("modbus_tcp_stream_1");
            row1.SubItems.Add(DeviceCategories.AttM2x.Display);
            row1.SubItems.Add("att_m2x_dev_1");
            row1.SubItems.Add("att_m2x_stream_1");
            exampleListView.Items.Add(row1);
            // Sample of a continuation row: the first four cells are blank, so CreateClone adds
            // this server mapping to clone1 from the row above.
            row2 = new ListViewItem(string.Empty);
            row2.SubItems.Add(string.Empty);
            row2.SubItems.Add(string.Empty);
            row2.SubItems.Add(string.Empty);
            row2.SubItems.Add(DeviceCategories.AttM2x.Display);
            row2.SubItems.Add("att_dev_2");
            row2.SubItems.Add("att_stream_2");
            exampleListView.Items.Add(row2);

            row3 = new ListViewItem("clone2");
            row3.SubItems.Add(DeviceCategories.Opc.Display);
            row3.SubItems.Add("opc_dev_1");
            row3.SubItems.Add("opc_stream_1");
            row3.SubItems.Add(DeviceCategories.GePredix.Display);
            row3.SubItems.Add("ge_predix_dev_1");
            row3.SubItems.Add("ge_predix_stream_1");
            exampleListView.Items.Add(row3);

            foreach (ColumnHeader header in exampleListView.Columns)
            {
                // A width of -2 asks the ListView to size each column to fit its header text.
                header.Width = -2;
            }
        }

        /// <summary>
        /// assumes all third to sixth index variables have been defined and are not null or empty, which is the expected value of the csv file to define a new server stream mapping
        /// </summary>
        /// <param name="_values">the fields of one csv row</param>
        /// <param name="_clonedSmg">the newly created stream mapping group, if the row defines one</param>
        /// <param name="_errorMessage">the reason the row could not be applied</param>
        /// <returns>true if the row was applied</returns>
        public bool CreateClone(string[] _values, out StreamMappingGroup _clonedSmg, out string _errorMessage)
        {
            // Both outputs are set first so that every early return leaves them defined; a
            // continuation row that succeeds returns true with _clonedSmg still null.
            _clonedSmg = null;
            _errorMessage = null;

            // assumes the name, client device category, client device name, client stream name fields are defined and not null or empty because this is expected
            // when defining a new client to server stream mapping group
            // collect the new client info for presence/absence validation and to set up the client stream mapping properties properly
            if (!string.IsNullOrEmpty(_values[0])
                && !string.IsNullOrEmpty(_values[1])
                && !string.IsNullOrEmpty(_values[2])
                && !string.IsNullOrEmpty(_values[3]))
            {
                // This branch runs only when fields 0 to 3 are all non-empty. If any of them is
                // blank, as in "clone3,,Opc,str,..." with only the client category missing, the
                // row is treated as a continuation row and its name is ignored.
                string newName = _values[0];
                // Cleared before any check, so if this starting row fails, the continuation rows
                // below it fail with the "no clone was successfully defined" message and are not
                // attached to an earlier clone.
                this.lastDefinedSmg = null;
                
                // A name already in the configuration stops the row before any device lookup.
                if (rIoTConfig.GRef.StreamMappingGroups.ContainsKey(newName))
                {
                    _errorMessage = $"Error creating clone a stream mapping group with name {newName} already exists in this configuration.";
                    return false;
                }

                Device newClientDev;
                DeviceStream newClientStr;
                if(!this.GetClientAssets(_values[1], _values[2], _values[3], out newClientDev, out newClientStr, out _errorMessage))
                    return false;
                
                // collect the new server mapping info for presence/absence validation and to set up the server stream mapping properties properly
                Device newServerDev;
                DeviceStream newServerStr;
                // Server lookup runs only after the client lookup succeeds, so the first failing
                // lookup decides the error message.
                if (!this.GetServerAssets(_values[4], _values[5], _values[6], out newServerDev, out newServerStr, out _errorMessage))
                    return false;

                // compatibility checks for stream types
                if (newClientStr.Type == StreamType.String || newClientStr.Type == StreamType.Packet)
                {
                    // Only String or Packet clients going to numeric servers are rejected. A
                    // numeric client may map to a server stream of any type.
                    if (newServerStr.Type == StreamType.CriticalNumeric || newServerStr.Type == StreamType.Numeric)
                    {
                        // For example, a Packet client with a Numeric server ends here, while a
                        // Numeric client with a String server passes.
                        _errorMessage = $"Cannot map the alphanumeric client stream {newClientStr.Name} to the numeric server stream {newServerStr.Name}.";
                        return false;
                    }
                }

                // create new smg from existing one to retain all other transmission criteria and scaling info automatically i.e. only 
                // change out client info and add the new server stream mapping
                _clonedSmg = new StreamMappingGroup(_name: newName, 
                                                    _inputClientDevice: newClientDev, 
                                                    _inputClientStream: newClientStr, 
                                                    _transmissionCriteria: originalSmg.TransmissionCriteria, 
                                                    _mappings: new ConcurrentDictionary<string, StreamMappingBase>(), 
                                                    _scaleMultiplier: originalSmg.ScaleMultiplier,
                                                    _scaleConstant: originalSmg.ScaleConstant);

                // check specific stream mapping compatibility checks for stream types
                bool isNumericClientStream = newClientStr.Type == StreamType.Numeric || newClientStr.Type == StreamType.CriticalNumeric;

                // A new clone's first mapping takes the event criteria of the original mapping
                // whose name sorts first. For example, if the original holds mappings named A, B
                // and C, this picks A's criteria.
                var eventCriteriaToAssign = originalSmg.Mappings.Values.OrderBy(sm => sm.Name).FirstOrDefault().EventCriteria;

                // Only Numeric and CriticalNumeric count as numeric, so String and Packet client
                // streams fail when the chosen criteria are numeric-only. The group is already
                // built at this point, but returning false keeps it out of newStreamMappingGroups.
                if (!isNumericClientStream && EventCriteriaBase.NumericOnlyEventCriteria.Contains(eventCriteriaToAssign.Type))
                {
                    _errorMessage = $"Cannot map the alphanumeric client stream {newClientStr.Name} to the numeric only " +
                        $"event criteria {eventCriteriaToAssign.GetNameWithType()}.";
                    return false;
                }

                // The new mapping is named by ServerStreamMapping.CreateName from the clone and
                // the server device and stream, and that name is also its key in Mappings.
                ServerStreamMapping newDefaultSm = new ServerStreamMapping(ServerStreamMapping.CreateName(_clonedSmg, newServerDev, newServerStr),
                    _clonedSmg,
                    eventCriteriaToAssign,
                    newServerDev, newServerStr);

                _clonedSmg.Mappings[newDefaultSm.Name] = newDefaultSm;
                
                // Only a clone that passed every check reaches the output list, so a rejected row
                // leaves nothing behind.
                this.newStreamMappingGroups.Add(_clonedSmg);
                // From here on, rows with blank first fields attach their server mappings to this
                // clone until the next starting row.
                this.lastDefinedSmg = _clonedSmg;
            }
            // assume the values to pick the client stream mapping to which to link the new server stream mapping to have been validated by the csv checks
            else
            {
                // collect the new server mapping info for presence/absence validation and to set up the server stream mapping properties properly
                Device newServerDev;
                DeviceStream newServerStr;
                // The server lookup comes before the linked-group check, so a bad server name on
                // an orphan row is reported as a lookup error.
                if (!this.GetServerAssets(_values[4], _values[5], _values[6], out newServerDev, out newServerStr, out _errorMessage))
                    return false;

                // always uses the group created by the most recent clone-defining row
                // a csv must have defined a client stream mapping group in a prior row with at least the
                // 1st, 2nd, 3rd, and 4th fields which are not empty, and that row must have succeeded
                StreamMappingGroup linkedGroup = this.lastDefinedSmg;
                // Null when no starting row has run in this Save call, or when the latest starting
                // row failed.
                if (linkedGroup == null)
                {
                    _errorMessage = $"Cannot add the server stream {_values[6]} because no clone was successfully defined by a preceding row.";
                    return false;
                }

                // compatibility checks for stream types
                if (linkedGroup.InputClientStream.Type == StreamType.String || linkedGroup.InputClientStream.Type == StreamType.Packet)
                {
                    // Same client-to-server type rule as for a starting row, but applied to the
                    // client stream stored on the linked group.
                    if (newServerStr.Type == StreamType.CriticalNumeric || newServerStr.Type == StreamType.Numeric)
                    {
                        _errorMessage = $"Cannot map the alphanumeric client stream {linkedGroup.InputClientStream.Name} to the numeric server stream {newServerStr.Name}.";
                        return false;
                    }
                }

                // use the event criteria in order from the stream mappings of the originalSmg while the newly created cloned client stream mapping has
                // fewer stream mappings than the original SMG, otherwise the last one

                bool isNumericClientStream = linkedGroup.InputClientStream.Type == StreamType.Numeric ||
                    linkedGroup.InputClientStream.Type == StreamType.CriticalNumeric;
                EventCriteriaBase eventCriteriaToAssign;

                // Picks criteria by position in name order. With original mappings A, B and C: the
                // starting row took A, so with one mapping the next row takes B (index 1), with
                // two it takes C, and from three onward LastOrDefault keeps taking C.
                if (originalSmg.Mappings.Count > linkedGroup.Mappings.Count)
                    eventCriteriaToAssign = originalSmg.Mappings.Values.OrderBy(sm => sm.Name).ElementAt(linkedGroup.Mappings.Count).EventCriteria;
                else
                    eventCriteriaToAssign = originalSmg.Mappings.Values.OrderBy(sm => sm.Name).LastOrDefault().EventCriteria;

                if (!isNumericClientStream && EventCriteriaBase.NumericOnlyEventCriteria.Contains(eventCriteriaToAssign.Type))
                {
                    _errorMessage = $"Cannot map the alphanumeric client stream {linkedGroup.InputClientStream.Name} to the numeric only event criteria {eventCriteriaToAssign.GetNameWithType()}.";
                    return false;
                }

                ServerStreamMapping newDefaultSm = new ServerStreamMapping(ServerStreamMapping.CreateName(linkedGroup, newServerDev, newServerStr),
                    linkedGroup,
                    eventCriteriaToAssign,
                    newServerDev, newServerStr);

                // The indexer adds the mapping or replaces one with the same name, in which case
                // Mappings.Count does not grow and the next row picks the same criteria again.
                linkedGroup.Mappings[newDefaultSm.Name] = newDefaultSm;
            }

            return true;
        }

        /// <summary>
        /// Resolves category, device and stream names in that order, stopping at the first miss
        /// with a message naming the missing item; it passes true to GetDeviceCategory, where
        /// GetServerAssets passes false.
        /// </summary>
        private bool GetClientAssets(string _clientDev, string _clientDevName, string _clientStrName, out Device _clientDevice, out DeviceStream _clientStream, out string _errorMessage)
        {
            _clientDevice = null;
            _clientStream = null;
            _errorMessage = null;

            DeviceCategory cDevCategory;
            if (!rIoTConfig.GRef.GetDeviceCategory(_clientDev, true, out cDevCategory))
            {
                _errorMessage = $"Error creating clone because client device category with name {_clientDev} does not exist.";                
                return false;
            }

            if (!rIoTConfig.GRef.GetDevice(cDevCategory, _clientDevName, out _clientDevice))
            {
                _errorMessage = $"Error creating clone because client device with name {_clientDevName} does not exist in category with name {_clientDev}.";
                return false;
            }

            if (!_clientDevice.Streams.ContainsKey(_clientStrName))
            {
                _errorMessage = $"Error creating clone because client stream with name {_clientStrName} does not exist in the device named {_clientDevName}.";
                return false;
            }

            // Safe to index here because the key was checked just above.
            _clientStream = _clientDevice.Streams[_clientStrName];

            return true;
        }

        /// <summary>
        /// Same three-step lookup as GetClientAssets, but passing false to GetDeviceCategory; on
        /// success both device and stream outputs are non-null.
        /// </summary>
        private bool GetServerAssets(string _serverDev, string _serverDevName, string _serverStrName, out Device _serverDevice, out DeviceStream _serverStream, out string _errorMessage)
        {
            _serverDevice = null;
            _serverStream = null;
            _errorMessage = null;

            DeviceCategory sDevCategory;
            if (!rIoTConfig.GRef.GetDeviceCategory(_serverDev, false, out sDevCategory))
            {
                _errorMessage = $"Error creating clone because client device category with name {_serverDev} does not exist.";                
                return false;
            }

            if (!rIoTConfig.GRef.GetDevice(sDevCategory, _serverDevName, out _serverDevice))
            {
                _errorMessage = $"Error creating clone because client device with name {_serverDevName} does not exist in category with name {_serverDev}.";
                return false;
            }

            if (!_serverDevice.Streams.ContainsKey(_serverStrName))
            {
                _errorMessage = $"Error creating clone because client stream with name {_serverStrName} does not exist in the device named {_serverDevName}.";
                return false;
            }

            _serverStream = _serverDevice.Streams[_serverStrName];

            return true;
        }

        #endregion Helpers

        #region Events

        /// <summary>
        /// Opens the file dialog in the remembered folder and filters it to .csv files. Choosing a
        /// file writes its full path to csvFileSelectedLabel, which is what ControlsCompleted and
        /// Save read.
        /// </summary>
        private void selectCsvFileButton_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = Properties.Settings.Default.LastCloneCsvFileDirectory;
            openFileDialog.Title = "Select CSV File";
            openFileDialog.FileName = "";
            openFileDialog.Filter = "Comma Seperated Values|*.csv";
            openFileDialog.Multiselect = false;

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                csvFileSelectedLabel.Text = openFileDialog.FileName;
                // The folder is saved at once, so the next dialog, and LoadPage's seeding check,
                // see it even if the wizard is cancelled.
                Properties.Settings.Default.LastCloneCsvFileDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                Properties.Settings.Default.Save();
            }
        }

        #endregion Events

        #region Autogenerated code

        /// <summary>
        /// Disposes the designer container if one was created, then lets the base page dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private TableLayoutPanel cloneSmgClientToServerTableLayoutPanel;
        private OpenFileDialog openFileDialog;
        private Button selectCsvFileButton;
        private Label csvFileSelectedLabel;
        private Label explanationLabel;
        private CheckBox isFirstRowHeadersCheckBox;
        private ListView exampleListView;

        /// <summary>
        /// Lays the controls out in a 3-column, 7-row table. The explanation spans rows 0 to 1, the
        /// example table spans rows 2 to 5, and the file button, path label and header checkbox
        /// share row 6. The header checkbox starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.cloneSmgClientToServerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.selectCsvFileButton = new System.Windows.Forms.Button();
            this.csvFileSelectedLabel = new System.Windows.Forms.Label();
            this.isFirstRowHeadersCheckBox = new System.Windows.Forms.CheckBox();
            this.explanationLabel = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.exampleListView = new System.Windows.Forms.ListView();
            this.cloneSmgClientToServerTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cloneSmgClientToServerTableLayoutPanel
            // 
            this.cloneSmgClientToServerTableLayoutPanel.ColumnCount = 3;
            this.cloneSmgClientToServerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.cloneSmgClientToServerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.cloneSmgClientToServerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.cloneSmgClientToServerTableLayoutPanel.Controls.Add(this.explanationLabel, 0, 0);
            this.cloneSmgClientToServerTableLayoutPanel.Controls.Add(this.exampleListView, 0, 2);
            this.cloneSmgClientToServerTableLayoutPanel.Controls.Add(this.selectCsvFileButton, 0, 6);
            this.cloneSmgClientToServerTableLayoutPanel.Controls.Add(this.csvFileSelectedLabel, 1, 6);
            this.cloneSmgClientToServerTableLayoutPanel.Controls.Add(this.isFirstRowHeadersCheckBox, 2, 6);
            this.cloneSmgClientToServerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cloneSmgClientToServerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.cloneSmgClientToServerTableLayoutPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cloneSmgClientToServerTableLayoutPanel.Name = "cloneSmgClientToServerTableLayoutPanel";
            this.cloneSmgClientToServerTableLayoutPanel.RowCount = 7;
            this.cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.cloneSmgClientToServerTableLayoutPanel.Size = new System.Drawing.Size(667, 382);
            this.cloneSmgClientToServerTableLayoutPanel.TabIndex = 12;
            // 
            // selectCsvFileButton
            // 
            this.selectCsvFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.selectCsvFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectCsvFileButton.Location = new System.Drawing.Point(4, 337);
            this.selectCsvFileButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.selectCsvFileButton.Name = "selectCsvFileButton";
            this.selectCsvFileButton.Size = new System.Drawing.Size(214, 31);
            this.selectCsvFileButton.TabIndex = 15;
            this.selectCsvFileButton.Text = "Select CSV file";
            this.selectCsvFileButton.UseVisualStyleBackColor = true;
            this.selectCsvFileButton.Click += new System.EventHandler(this.selectCsvFileButton_Click);
            // 
            // csvFileSelectedLabel
            // 
            this.csvFileSelectedLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.csvFileSelectedLabel.AutoSize = true;
            this.csvFileSelectedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.csvFileSelectedLabel.Location = new System.Drawing.Point(226, 346);
            this.csvFileSelectedLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.csvFileSelectedLabel.Name = "csvFileSelectedLabel";
            this.csvFileSelectedLabel.Size = new System.Drawing.Size(121, 13);
            this.csvFileSelectedLabel.TabIndex = 49;
            this.csvFileSelectedLabel.Text = "No CSV file selected yet";
            this.csvFileSelectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // isFirstRowHeadersCheckBox
            // 
            this.isFirstRowHeadersCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.isFirstRowHeadersCheckBox.AutoSize = true;
            this.isFirstRowHeadersCheckBox.Checked = true;
            this.isFirstRowHeadersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.isFirstRowHeadersCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.isFirstRowHeadersCheckBox.Location = new System.Drawing.Point(447, 344);
            this.isFirstRowHeadersCheckBox.Name = "isFirstRowHeadersCheckBox";
            this.isFirstRowHeadersCheckBox.Size = new System.Drawing.Size(217, 17);
            this.isFirstRowHeadersCheckBox.TabIndex = 51;
            this.isFirstRowHeadersCheckBox.Text = "First row is column headers";
            this.isFirstRowHeadersCheckBox.UseVisualStyleBackColor = true;
            // 
            // explanationLabel
            // 
            this.explanationLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.explanationLabel.AutoSize = true;
            this.cloneSmgClientToServerTableLayoutPanel.SetColumnSpan(this.explanationLabel, 3);
            this.explanationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.explanationLabel.Location = new System.Drawing.Point(4, 47);
            this.explanationLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.explanationLabel.Name = "explanationLabel";
            this.cloneSmgClientToServerTableLayoutPanel.SetRowSpan(this.explanationLabel, 2);
            this.explanationLabel.Size = new System.Drawing.Size(255, 13);
            this.explanationLabel.TabIndex = 50;
            this.explanationLabel.Text = "This is an explanation label, set in the code";
            this.explanationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "dll";
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // exampleListView
            // 
            this.exampleListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cloneSmgClientToServerTableLayoutPanel.SetColumnSpan(this.exampleListView, 3);
            this.exampleListView.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exampleListView.FullRowSelect = true;
            this.exampleListView.GridLines = true;
            this.exampleListView.HideSelection = false;
            this.exampleListView.Location = new System.Drawing.Point(4, 112);
            this.exampleListView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.exampleListView.Name = "exampleListView";
            this.cloneSmgClientToServerTableLayoutPanel.SetRowSpan(this.exampleListView, 4);
            this.exampleListView.Size = new System.Drawing.Size(659, 208);
            this.exampleListView.TabIndex = 52;
            this.exampleListView.UseCompatibleStateImageBehavior = false;
            this.exampleListView.View = System.Windows.Forms.View.Details;
            // 
            // CloneSmgClientToServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cloneSmgClientToServerTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "CloneSmgClientToServer";
            this.Size = new System.Drawing.Size(667, 382);
            this.cloneSmgClientToServerTableLayoutPanel.ResumeLayout(false);
            this.cloneSmgClientToServerTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
