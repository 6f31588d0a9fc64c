/*
 * Lets the user clone an existing stream mapping group from a CSV file, giving each clone new
 * client-to-email mappings instead of the original's. LoadPage fills the explanation text and
 * example table and makes sure a starting folder is stored. The button handler puts the chosen
 * file's full path into csvFileSelectedLabel, which ControlsCompleted and Save read back. Save
 * resets newStreamMappingGroups and lastDefinedSmg, then passes each CSV row to CreateClone. A row
 * with its first four fields filled starts a new clone, and a row with blanks there adds an email
 * mapping to lastDefinedSmg. So CreateClone depends on Save having reset that state first, and the
 * finished list goes to CloneAssetProps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using rIoTUi;
using rIoTUi.Wizard;
using rIoTShared;
using rIoTShared.EventCriteria;
using rIoTShared.StreamMappingGroups;

namespace norraVio.WizardTemplates.CloneAsset
{
    public class CloneEmailSmgPage1 : WizardPage
    {
        /// <summary>
        /// The group being cloned; each clone copies its transmission criteria, scale multiplier
        /// and scale constant, and takes event criteria from its mappings in name order.
        /// </summary>
        private StreamMappingGroup originalSmg;
        private const string explanation = "This tool allows you to create a clone of an existing stream mapping group but with different email mapping(s). " +
                                           "Refer to the example below as a template to use when designing your CSV text files for cloning (\"C\" stands for \"Client\", for brevity). " +
                                           "Column headers are optional, but make sure you indicate whether you use them. " +
                                           "As in the example, a clone can define multiple email mappings by adding additional rows but leaving the initial fields, which are defined only once per clone, blank.";
        /// <summary>
        /// Header texts for the example table only; parsing goes by field position, and this order
        /// matches value indices 0 to 6.
        /// </summary>
        private List<string> columns = new List<string>
        {
            "Name",
            "C Dev Cat",
            "C Dev Name",
            "C Stream Name",
            "Email",
            "Description (optional)",
            "Custom Message (optional)"
        };
        private const string noCsvFileSelected = "No CSV file selected yet";
        /// <summary>
        /// Save rejects rows with fewer fields before calling CreateClone, so indices 0 to 4 are
        /// always present there; description (5) and custom message (6) may be missing and then
        /// default to empty.
        /// </summary>
        private const int minimumNumFields = 5;
        private const int expectedNumFields = 7;

        /// <summary>
        /// Rebuilt on every Save and handed to CloneAssetProps when Save finishes; CreateClone adds
        /// to it, so it must be created before CreateClone runs.
        /// </summary>
        private List<StreamMappingGroup> newStreamMappingGroups;

        /// <summary>
        /// The clone created by the most recent clone-defining row, or null if that row failed.
        /// </summary>
        private StreamMappingGroup lastDefinedSmg;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel cloneSmgClientToServerTableLayoutPanel;
        private OpenFileDialog openFileDialog;
        private Button selectCsvFileButton;
        private Label csvFileSelectedLabel;
        private Label explanationLabel;
        private CheckBox isFirstRowHeadersCheckBox;
        private ListView exampleListView;

        /// <summary>
        /// Takes the group to clone; it is only read while building clones, never changed here.
        /// </summary>
        public CloneEmailSmgPage1(StreamMappingGroup _originalSmg)
        {
            InitializeComponent();

            // This step occurs first when editing an existing asset, so need to force a fill.
            Dock = DockStyle.Fill;

            this.originalSmg = _originalSmg;

            ToolTip = "Select a CSV file which has these columns: mapping name, client device category, client device name, client stream name, email address, description, and custom message. \n" +
                       "The selected stream mapping group to be cloned will be replicated with the same parameters except for the client to email mapping definitions.";
        }

        #region Overrides

        public override void LoadPage()
        {
            explanationLabel.Text = explanation;
            LoadExampleListView();

            // Seeds the stored folder with the common application data folder on first use, so the
            // file dialog always has a starting folder.
            if (string.IsNullOrEmpty(Properties.Settings.Default.LastCloneCsvFileDirectory))
            {
                string commonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                Properties.Settings.Default.LastCloneCsvFileDirectory = commonAppDataDir;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Called when someone clicks Next or Finish on the wizard, or if someone clicks a step in the steps list box.
        /// Should return false and set a validation message if there are any incomplete controls that the user should be aware of.
        /// </summary>
        /// <returns></returns>
        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            // The label text is used as the file path; until a file is picked it holds the
            // placeholder text set in InitializeComponent.
            if (!File.Exists(csvFileSelectedLabel.Text))
            {
                ValidationMessage = "Please select a CSV file which maps desired clients to emails to use for cloning.";
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Called when someone clicks Next or Finish on the wizard. Do not show a MessageBox on failure, use ValidationMessage instead.
        /// </summary>
        /// <returns></returns>
        public override bool Save()
        {
            try
            {
                // Both are reset so a repeated Next or Finish starts fresh, and continuation rows
                // cannot attach to a clone made in an earlier run.
                this.newStreamMappingGroups = new List<StreamMappingGroup>();
                this.lastDefinedSmg = null;

                var successes = new List<string>();
                var errors = new List<string>();

                // this parse of the file is rudimentary, there's no handling of commas inside fields.
                using (FileStream fs = File.OpenRead(csvFileSelectedLabel.Text))
                using (StreamReader sr = new StreamReader(fs))
                {
                    // Counts every line read, including a skipped header and blank lines, so row
                    // numbers in error messages match line positions in the file.
                    int rowCount = 0;
                    while (!sr.EndOfStream)
                    {
                        rowCount++;
                        // Fields are split on every comma with no quoting; a blank line becomes
                        // one empty field and is then reported as having too few fields.
                        string line = sr.ReadLine().Trim();
                        var values = line.Split(',');
                        // means this is the first row but a column headers row.
                        if (isFirstRowHeadersCheckBox.Checked && rowCount == 1)
                            continue;

                        if (values.Length < minimumNumFields)
                        {
                            errors.Add(string.Format("Cloning failed on row {0} due to incorrect number of fields. Minimum {1} fields, received {2} fields.", rowCount, minimumNumFields, values.Length));
                            continue;
                        }

                        StreamMappingGroup newSmg;
                        string errorMessage;
                        if (CreateClone(values, out newSmg, out errorMessage))
                        {
                            // Continuation rows return true with a null clone, so only
                            // clone-defining rows add a success message.
                            if (newSmg != null) // won't be null if this was the first row.
                                successes.Add("Succesfully created a stream mapping group clone named " + newSmg.Name + ".");
                        }
                        else
                        {
                            // A failed clone-defining row leaves lastDefinedSmg null, so the
                            // continuation rows after it also fail with a "no clone is defined"
                            // error.
                            errors.Add(errorMessage);
                            continue;
                        }
                    }
                }

                // Success events are published even when other rows failed, so a partial import is
                // still recorded.
                var events = new List<rIoTEvent>();
                foreach (var success in successes)
                {
                    events.Add(new rIoTEvent(EventType.Information, success));
                }
                ExplorerForm.EventsHelper.NewEvents(events, false);

                if (errors.Count > 0)
                {
                    string errorMessages = "There was an error in cloning at least one stream mapping group: \r\n";
                    foreach (string errorMessage in errors)
                    {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, errorMessage), false);
                        errorMessages += errorMessage + "\r\n";
                    }

                    // The combined error text is shown on the UI thread, yet Save still returns
                    // true and keeps the clones from rows that succeeded.
                    UtilityMethods.InvokeIfRequired(this, delegate
                    {
                        ExtendedErrorForm error = new ExtendedErrorForm(errorMessages, false);
                        error.ShowDialog(this);
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a file that cannot be opened, ends the save with false
                // and leaves CloneAssetProps unchanged.
                UtilityMethods.InvokeIfRequired(this, delegate
                {
                    MessageBox.Show(this, "Error reading the CSV file and cloning the stream mapping group: " + ex, "Error Cloning");
                });
                return false;
            }

            // Only reached when no exception was thrown; rows that failed are simply missing from
            // this list.
            CloneAssetProps.ClonedStreamMappingGroups = newStreamMappingGroups;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Builds a three-row sample in the expected column order; the second row leaves its
        /// leading fields blank to show how a continuation row adds a second email to the clone
        /// above it.
        /// </summary>
        private void LoadExampleListView()
        {
            var colHeaders = new List<ColumnHeader>();
            foreach (string colStr in columns)
            {
                var colHeader = new ColumnHeader();
                colHeader.Text = colStr;
                colHeaders.Add(colHeader);
            }
            exampleListView.Columns.AddRange(colHeaders.ToArray());

            var item1 = new ListViewItem("clone1");
            item1.SubItems.Add(DeviceCategories.ModbusTcp.Display);
            item1.SubItems.Add("modbus_tcp_dev_1");
            item1.SubItems.Add("modbus_tcp_stream_1");
            item1.SubItems.Add("johndoe@example.com");
            item1.SubItems.Add("Send to John Doe");
            item1.SubItems.Add("\"modbus_tcp_stream_1\" had an event!");
            exampleListView.Items.Add(item1);

            var item2 = new ListViewItem(string.Empty);
            item2.SubItems.Add(string.Empty);
            item2.SubItems.Add(string.Empty);
            item2.SubItems.Add(string.Empty);
            item2.SubItems.Add("janedoe@example.com");
            item2.SubItems.Add("Send to Jane Doe");
            item2.SubItems.Add("\"modbus_tcp_stream_1\" had an event!");
            exampleListView.Items.Add(item2);

            var item3 = new ListViewItem("clone2");
            item3.SubItems.Add(DeviceCategories.Opc.Display);
            item3.SubItems.Add("opc_dev_1");
            item3.SubItems.Add("opc_stream_1");
            item3.SubItems.Add("johndoe@example.com");
            item3.SubItems.Add("Send to John Doe");
            item3.SubItems.Add("\"opc_stream_1\" had an event!");
            exampleListView.Items.Add(item3);

            foreach (System.Windows.Forms.ColumnHeader column in exampleListView.Columns)
            {
                // set the width to be the width of the header or widest column.
                column.Width = -2;
            }
        }

        /// <summary>
        /// Lays out three equal columns and seven equal rows: the explanation spans rows 0 and 1
        /// across all columns, the example table spans rows 2 to 5, and the file button, path label
        /// and header checkbox share row 6.
        /// </summary>
        private void InitializeComponent()
        {
            cloneSmgClientToServerTableLayoutPanel = new TableLayoutPanel();
            selectCsvFileButton = new Button();
            csvFileSelectedLabel = new Label();
            isFirstRowHeadersCheckBox = new CheckBox();
            explanationLabel = new Label();
            openFileDialog = new OpenFileDialog();
            exampleListView = new ListView();
            cloneSmgClientToServerTableLayoutPanel.SuspendLayout();
            SuspendLayout();

            // cloneSmgClientToServerTableLayoutPanel
            cloneSmgClientToServerTableLayoutPanel.ColumnCount = 3;
            cloneSmgClientToServerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            cloneSmgClientToServerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            cloneSmgClientToServerTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            cloneSmgClientToServerTableLayoutPanel.Controls.Add(explanationLabel, 0, 0);
            cloneSmgClientToServerTableLayoutPanel.Controls.Add(exampleListView, 0, 2);
            cloneSmgClientToServerTableLayoutPanel.Controls.Add(selectCsvFileButton, 0, 6);
            cloneSmgClientToServerTableLayoutPanel.Controls.Add(csvFileSelectedLabel, 1, 6);
            cloneSmgClientToServerTableLayoutPanel.Controls.Add(isFirstRowHeadersCheckBox, 2, 6);
            cloneSmgClientToServerTableLayoutPanel.Dock = DockStyle.Fill;
            cloneSmgClientToServerTableLayoutPanel.Location = new Point(0, 0);
            cloneSmgClientToServerTableLayoutPanel.Margin = new Padding(4);
            cloneSmgClientToServerTableLayoutPanel.Name = "cloneSmgClientToServerTableLayoutPanel";
            cloneSmgClientToServerTableLayoutPanel.RowCount = 7;
            cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            cloneSmgClientToServerTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 14.28571F));
            cloneSmgClientToServerTableLayoutPanel.Size = new Size(667, 382);
            cloneSmgClientToServerTableLayoutPanel.TabIndex = 12;

            // selectCsvFileButton
            selectCsvFileButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            selectCsvFileButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            selectCsvFileButton.Location = new Point(4, 337);
            selectCsvFileButton.Margin = new Padding(4);
            selectCsvFileButton.Name = "selectCsvFileButton";
            selectCsvFileButton.Size = new Size(214, 31);
            selectCsvFileButton.TabIndex = 15;
            selectCsvFileButton.Text = "Select CSV file";
            selectCsvFileButton.UseVisualStyleBackColor = true;
            selectCsvFileButton.Click += new EventHandler(selectCsvFileButton_Click);

            // csvFileSelectedLabel
            csvFileSelectedLabel.Anchor = AnchorStyles.Left;
            csvFileSelectedLabel.AutoSize = true;
            csvFileSelectedLabel.Font = new Font("Microsoft Sans Serif", 8.25F);
            csvFileSelectedLabel.Location = new Point(226, 346);
            csvFileSelectedLabel.Margin = new Padding(4);
            csvFileSelectedLabel.Name = "csvFileSelectedLabel";
            csvFileSelectedLabel.Size = new Size(121, 13);
            csvFileSelectedLabel.TabIndex = 49;
            csvFileSelectedLabel.Text = noCsvFileSelected;
            csvFileSelectedLabel.TextAlign = ContentAlignment.MiddleLeft;

            // isFirstRowHeadersCheckBox
            isFirstRowHeadersCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            isFirstRowHeadersCheckBox.AutoSize = true;
            isFirstRowHeadersCheckBox.Checked = true;
            isFirstRowHeadersCheckBox.CheckState = CheckState.Checked;
            isFirstRowHeadersCheckBox.Font = new Font("Microsoft Sans Serif", 8.25F);
            isFirstRowHeadersCheckBox.Location = new Point(447, 344);
            isFirstRowHeadersCheckBox.Name = "isFirstRowHeadersCheckBox";
            isFirstRowHeadersCheckBox.Size = new Size(217, 17);
            isFirstRowHeadersCheckBox.TabIndex = 51;
            isFirstRowHeadersCheckBox.Text = "First row is column headers";
            isFirstRowHeadersCheckBox.UseVisualStyleBackColor = true;

            // explanationLabel
            explanationLabel.Anchor = AnchorStyles.Left;
            explanationLabel.AutoSize = true;
            cloneSmgClientToServerTableLayoutPanel.SetColumnSpan(explanationLabel, 3);
            explanationLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            explanationLabel.Location = new Point(4, 47);
            explanationLabel.Margin = new Padding(4);
            explanationLabel.Name = "explanationLabel";
            cloneSmgClientToServerTableLayoutPanel.SetRowSpan(explanationLabel, 2);
            explanationLabel.Size = new Size(255, 13);
            explanationLabel.TabIndex = 50;
            explanationLabel.Text = "This is an explanation label, set in the code";
            explanationLabel.TextAlign = ContentAlignment.MiddleLeft;

            // openFileDialog
            openFileDialog.DefaultExt = "dll";
            openFileDialog.FileName = "openFileDialog";

            // exampleListView
            exampleListView.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            cloneSmgClientToServerTableLayoutPanel.SetColumnSpan(exampleListView, 3);
            exampleListView.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            exampleListView.FullRowSelect = true;
            exampleListView.GridLines = true;
            exampleListView.HideSelection = false;
            exampleListView.Location = new Point(4, 112);
            exampleListView.Margin = new Padding(4);
            exampleListView.Name = "exampleListView";
            cloneSmgClientToServerTableLayoutPanel.SetRowSpan(exampleListView, 4);
            exampleListView.Size = new Size(659, 208);
            exampleListView.TabIndex = 52;
            exampleListView.UseCompatibleStateImageBehavior = false;
            exampleListView.View = View.Details;

            // CloneEmailSmgPage1
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cloneSmgClientToServerTableLayoutPanel);
            Margin = new Padding(4);
            Name = "CloneSmgClientToServer";
            Size = new Size(667, 382);
            cloneSmgClientToServerTableLayoutPanel.ResumeLayout(false);
            cloneSmgClientToServerTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region Cloning

        /// <summary>
        /// Chooses its branch by whether fields 0 to 3 (name, category, device, stream) are all
        /// non-empty; if any of them is empty, the row is treated as another email for the latest
        /// clone.
        /// </summary>
        public bool CreateClone(string[] _values, out StreamMappingGroup _clonedSmg, out string _errorMessage)
        {
            _clonedSmg = null;
            _errorMessage = null;

            if (!string.IsNullOrEmpty(_values[0]) &&
                !string.IsNullOrEmpty(_values[1]) &&
                !string.IsNullOrEmpty(_values[2]) &&
                !string.IsNullOrEmpty(_values[3]))
            {
                string mappingName = _values[0];
                // Cleared before any checks, so if this defining row fails, later continuation
                // rows find no clone to attach to.
                lastDefinedSmg = null;
                // The name is checked against the groups already in the configuration.
                if (rIoTConfig.GRef.StreamMappingGroups.ContainsKey(mappingName))
                {
                    _errorMessage = string.Format("Error creating clone a stream mapping group with name {0} already exists in this configuration.", mappingName);
                    return false;
                }

                Device clientDevice;
                DeviceStream clientStream;
                if (!GetClientAssets(_values[1], _values[2], _values[3], out clientDevice, out clientStream, out _errorMessage))
                    return false;

                string email = _values[4];
                if (!UtilityMethods.IsValidEmail(email))
                {
                    _errorMessage = string.Format("Error creating clone, {0} is not a valid email address.", email);
                    return false;
                }

                string description = _values.Length > 5 ? _values[5] : string.Empty;
                string message = _values.Length > 6 ? _values[6] : string.Empty;

                // The new group starts with an empty mapping dictionary and takes its client
                // device and stream from this row rather than from the original.
                _clonedSmg = new StreamMappingGroup(mappingName, clientDevice, clientStream, originalSmg.TransmissionCriteria,
                    new ConcurrentDictionary<string, StreamMappingBase>(), originalSmg.ScaleMultiplier, originalSmg.ScaleConstant);

                bool isStringClientStream = clientStream.Type == StreamType.String;
                // The defining row uses the event criteria of the original's first mapping in name
                // order; continuation rows then take the following ones.
                var firstMapping = originalSmg.Mappings.Values.OrderBy(sm => sm.Name).FirstOrDefault();
                var eventToMapTo = firstMapping.EventCriteria;
                // String client streams cannot be paired with numeric-only event criteria, so the
                // row is rejected before any mapping is built.
                if (isStringClientStream && EventCriteriaBase.NumericOnlyEventCriteria.Contains(eventToMapTo.Type))
                {
                    _errorMessage = string.Format("Cannot map the alphanumeric client stream {0} to the numeric only event criteria {1}.", clientStream.Name, eventToMapTo.GetNameWithType());
                    return false;
                }
                EmailMapping newMap = new EmailMapping(EmailMapping.CreateName(_clonedSmg, email, description), _clonedSmg, eventToMapTo, email, description, message);

                // Stored under its generated name; the indexer replaces any mapping already stored
                // under that name.
                _clonedSmg.Mappings[newMap.Name] = newMap;

                // The clone is recorded only after every check has passed, so a failed row leaves
                // no half-built group in the result.
                newStreamMappingGroups.Add(_clonedSmg);
                lastDefinedSmg = _clonedSmg;
            }
            else // its a subsequent row of data to be added as another map (client OR email)
            {
                string email = _values[4];
                if (!UtilityMethods.IsValidEmail(email))
                {
                    _errorMessage = string.Format("Error creating clone, {0} is not a valid email address.", email);
                    return false;
                }

                string description = _values.Length > 5 ? _values[5] : string.Empty;
                string message = _values.Length > 6 ? _values[6] : string.Empty;

                // the email is added to the most recent clone created in the current import.
                StreamMappingGroup clonedSmg = lastDefinedSmg;
                // Happens when the first data row has blank leading fields, or the row that defined
                // the clone failed.
                if (clonedSmg == null)
                {
                    _errorMessage = string.Format("Error creating clone, no clone is defined before the row for email {0}.", email);
                    return false;
                }

                bool isStringClientStream = originalSmg.InputClientStream.Type == StreamType.String;
                EventCriteriaBase eventToMapTo;
                // scroll down one record if this not the first one to clone
                if (originalSmg.Mappings.Count > clonedSmg.Mappings.Count)
                    eventToMapTo = originalSmg.Mappings.Values.OrderBy(sm => sm.Name).ElementAt(clonedSmg.Mappings.Count).EventCriteria;
                else
                    eventToMapTo = originalSmg.Mappings.Values.OrderBy(sm => sm.Name).LastOrDefault().EventCriteria;

                if (isStringClientStream && EventCriteriaBase.NumericOnlyEventCriteria.Contains(eventToMapTo.Type))
                {
                    _errorMessage = string.Format("Cannot map the alphanumeric client stream {0} to the numeric only event criteria {1}.", clonedSmg.InputClientStream.Name, eventToMapTo.GetNameWithType());
                    return false;
                }
                // The mapping is added to the clone already stored in newStreamMappingGroups, so
                // the list needs no update.
                EmailMapping newMap = new EmailMapping(EmailMapping.CreateName(clonedSmg, email, description), clonedSmg, eventToMapTo, email, description, message);

                clonedSmg.Mappings[newMap.Name] = newMap;
            }

            return true;
        }

        /// <summary>
        /// Resolves category, then device within that category, then stream within that device, and
        /// stops at the first level that is not found, naming it in the error message.
        /// </summary>
        private bool GetClientAssets(string _clientDev, string _clientDevName, string _clientStrName, out Device _clientDevice, out DeviceStream _clientStream, out string _errorMessage)
        {
            _clientDevice = null;
            _clientStream = null;
            _errorMessage = null;

            DeviceCategory clientDC;
            if (!rIoTConfig.GRef.GetDeviceCategory(_clientDev, true, out clientDC))
            {
                _errorMessage = string.Format("Error creating clone because client device category with name {0} does not exist.", _clientDev);
                return false;
            }

            if (!rIoTConfig.GRef.GetDevice(clientDC, _clientDevName, out _clientDevice))
            {
                _errorMessage = string.Format("Error creating clone because client device with name {0} does not exist in category with name {1}.", _clientDevName, _clientDev);
                return false;
            }

            if (!_clientDevice.Streams.ContainsKey(_clientStrName))
            {
                _errorMessage = string.Format("Error creating clone because client stream with name {0} does not exist in the device named {1}.", _clientStrName, _clientDevName);
                return false;
            }

            // The ContainsKey check just above ensures this lookup finds the stream.
            _clientStream = _clientDevice.Streams[_clientStrName];
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The dialog opens in the folder saved last time; on OK the full path goes into the label
        /// that ControlsCompleted and Save read, and its folder is saved for the next pick.
        /// </summary>
        private void selectCsvFileButton_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = Properties.Settings.Default.LastCloneCsvFileDirectory;
            openFileDialog.Title = "Select CSV File";
            openFileDialog.FileName = "";
            // Only files with a .csv extension are offered.
            openFileDialog.Filter = "Comma Seperated Values|*.csv";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                csvFileSelectedLabel.Text = openFileDialog.FileName;
                Properties.Settings.Default.LastCloneCsvFileDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                Properties.Settings.Default.Save();
            }
        }

        #endregion
    }
}
