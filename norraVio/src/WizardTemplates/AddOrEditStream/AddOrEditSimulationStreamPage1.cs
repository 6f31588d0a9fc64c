/*
 * Builds a wizard page that creates a new simulated numeric device stream, or edits one passed to
 * the constructor. LoadPage copies the stored values into the controls and then fills the type
 * list. Selecting a type runs the change handler, which records the type and the stream name; for
 * a new stream the name comes from counting the device's existing streams of that type.
 * ControlsCompleted checks the page, and Save turns the controls and the two recorded fields into
 * SimStreamAttributes, placing the edited or new stream in StreamProps.Stream.
 */
using ATTM2X;
using rIoTShared;
using rIoTShared.Simulation;
using rIoTUi;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.AddOrEditStream
{
    public class AddOrEditSimulationStreamPage1 : WizardPage
    {
        #region Properties

        /// <summary>
        /// Null means the page is creating a stream; otherwise this is the stream being edited, and
        /// it is changed in place.
        /// </summary>
        private DeviceStream streamToEdit;
        /// <summary>
        /// This and streamNameSelected are written only by the type selection handler and read by
        /// Save, so a type must be selected before saving.
        /// </summary>
        private SimType simTypeSelected;
        private string streamNameSelected;

        private IContainer components = null;
        private TextBox streamNameTextBox;
        private TableLayoutPanel addEmailOrTextAlertTableLayoutPanel;
        private Label chooseClientDeviceLabel;
        private Label thresholdValueLabel;
        private ComboBox simulationTypeComboBox;
        private Label deadbandValueLabel;
        private NumericUpDown minValueNumericUpDown;
        private NumericUpDown maxValueNumericUpDown;
        private Label streamNameLabel;
        private Label label1;
        private NumericUpDown intervalMsNumericUpDown;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Passing no stream opens the page in create mode.
        /// </summary>
        public AddOrEditSimulationStreamPage1(DeviceStream _streamToEdit = null)
        {
            InitializeComponent();
            // Fill docking lets the page take the whole wizard area.
            Dock = DockStyle.Fill;
            streamToEdit = _streamToEdit;
            // These four lines must follow InitializeComponent, which sets the designer limits
            // (min 0..9999, max 1..10000). Widening them lets LoadPage assign any stored value,
            // since NumericUpDown.Value throws outside Minimum..Maximum.
            minValueNumericUpDown.Minimum = decimal.MinValue;
            minValueNumericUpDown.Maximum = decimal.MaxValue;
            maxValueNumericUpDown.Minimum = decimal.MinValue;
            maxValueNumericUpDown.Maximum = decimal.MaxValue;
            ToolTip = "Select the type of simulation stream you would like to create.";
        }

        #endregion

        #region Override Functions

        /// <summary>
        /// Runs before LoadSimulationTypes so the values are set before the type selection handler
        /// fires.
        /// </summary>
        public override void LoadPage()
        {
            if (streamToEdit != null)
            {
                // In edit mode the simulation type is fixed; only the name, values and interval
                // come from the stored attributes.
                simulationTypeComboBox.Enabled = false;
                streamNameTextBox.Text = streamToEdit.Name;
                // The edited stream must carry SimStreamAttributes, or this cast throws.
                SimStreamAttributes simAttributes = (SimStreamAttributes)streamToEdit.SpecialAttributes;
                minValueNumericUpDown.Value = simAttributes.MinValue;
                maxValueNumericUpDown.Value = simAttributes.MaxValue;
                // The interval range is not widened, so a stored interval outside 50..900000 makes
                // this assignment throw.
                intervalMsNumericUpDown.Value = simAttributes.IntervalMs;
            }
            // Load simulation types.
            LoadSimulationTypes();
        }

        /// <summary>
        /// Returns false when a check fails and leaves the last failure's text in
        /// ValidationMessage.
        /// </summary>
        public override bool ControlsCompleted()
        {
            bool controlsCompleted = true;
            // Validate stream name.
            if (streamNameTextBox.Text == string.Empty)
            {
                // The name box is read-only and filled only by the type selection handler, so an
                // empty name means no type has been chosen yet.
                ValidationMessage = "Select a simulation type for the stream.";
                controlsCompleted = false;
            }
            // Both checks always run. If both fail, this message replaces the name message. Equal
            // min and max pass.
            if (minValueNumericUpDown.Value > maxValueNumericUpDown.Value)
            {
                ValidationMessage = "Min value must be less than max value.";
                controlsCompleted = false;
            }

            return controlsCompleted;
        }

        /// <summary>
        /// Assumes ControlsCompleted passed and a type selection has set the two recorded fields.
        /// </summary>
        public override bool Save()
        {
            // The casts are whole numbers because the controls show no decimal places.
            int minValue = (int)minValueNumericUpDown.Value;
            // Casting a decimal to int drops any fraction and throws OverflowException outside the
            // int range, which the widened min and max controls allow.
            int maxValue = (int)maxValueNumericUpDown.Value;
            int intervalMs = (int)intervalMsNumericUpDown.Value;


            // In edit mode streamNameSelected was copied from streamToEdit.Name, so the name stays
            // the same.
            SimStreamAttributes simStreamAttributes = new SimStreamAttributes(streamNameSelected,
                simTypeSelected, minValue, maxValue, intervalMs);

            // If editting an existing stream, update the single specific stream in point of view
            if (streamToEdit != null)
            {
                // Update properties.
                StreamProps.NameBeforeEdit = streamToEdit.Name;
                streamToEdit.Name = streamNameSelected;
                // The stream type is Numeric in both modes; only the attributes record the
                // simulation type.
                streamToEdit.Type = StreamType.Numeric;
                streamToEdit.SpecialAttributes = simStreamAttributes;
                // This is the same object the page was given, so the edit applies in place.
                StreamProps.Stream = streamToEdit;
            }
            else
            {
                // From completely new stream and add it to the point of view
                StreamProps.Stream = new DeviceStream(streamNameSelected, StreamProps.ParentDevice,
                    StreamType.Numeric, string.Empty, simStreamAttributes);
            }
            // Validation happens in ControlsCompleted, so saving never reports failure.
            return true;
        }

        private void LoadSimulationTypes()
        {
            // For a new stream Ramp is preselected, so the handler runs once and generates a Ramp
            // name.
            SimType SimulationTypeToSelect = SimType.Ramp;
            // If this stays -1, no selection is made, the change handler never runs and
            // streamNameSelected stays null.
            int indexToSelect = -1;

            // If editting an existing stream, set selection
            if (streamToEdit != null)
            {
                // LoadPage has already cast these attributes to SimStreamAttributes, which would
                // have thrown before this line if they were of another type.
                SimulationTypeToSelect = (streamToEdit.SpecialAttributes as SimStreamAttributes).SimType;
            }

            //Order Simulation Types and load into ComboBox
            List<SimType> simTypeArray = Enum.GetValues(typeof(SimType)).Cast<SimType>().ToList();
            // Types are listed alphabetically by enum name, and index counts items in the order
            // they are added.
            simTypeArray.Sort((SimType x, SimType y) => string.Compare(Enum.GetName(typeof(SimType), x), Enum.GetName(typeof(SimType), y)));
            int index = 0;
            foreach (SimType simType in simTypeArray)
            {
                ComboBoxItem<SimType> comboBoxItem = new ComboBoxItem<SimType>();
                comboBoxItem.Label = Enum.GetName(typeof(SimType), simType);
                comboBoxItem.Value = simType;
                simulationTypeComboBox.Items.Add(comboBoxItem);
                if (simType == SimulationTypeToSelect)
                {
                    //Store Selection
                    indexToSelect = index;
                }
                index++;
            }

            //Make Sure Selection Took
            if (indexToSelect != -1)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which fills simTypeSelected,
                // streamNameSelected and the name box.
                simulationTypeComboBox.SelectedIndex = indexToSelect;
            }
        }

        /// <summary>
        /// Disposes the components container when there is one, then lets the base class release
        /// the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Runs on every type change, including the one that LoadSimulationTypes sets in code.
        /// </summary>
        private void simulationTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items are all ComboBoxItem<SimType>, and this only runs once an item is selected, so
            // the cast yields a value.
            simTypeSelected = (simulationTypeComboBox.SelectedItem as ComboBoxItem<SimType>).Value;
            if (streamToEdit == null)
            {
                // Names are generated only for new streams.
                int rampCount = 0;
                int stepCount = 0;
                int randomCount = 0;
                // In create mode StreamProps.ParentDevice must be set before LoadPage, because
                // this loop reads its streams.
                foreach (DeviceStream stream in StreamProps.ParentDevice.Streams.Values)
                {
                    // Every stream on ParentDevice must carry SimStreamAttributes. Any other kind
                    // gives null here and throws. For example, with two Ramp streams already
                    // present, the name comes from CreateRampStreamName(2).
                    switch ((stream.SpecialAttributes as SimStreamAttributes).SimType)
                    {
                        case SimType.Ramp:
                            rampCount += 1;
                            break;
                        case SimType.Step:
                            stepCount += 1;
                            break;
                        case SimType.Random:
                            randomCount += 1;
                            break;
                        // Types other than Ramp, Step and Random are not counted.
                        default:
                            break;
                    }
                }
                switch (simTypeSelected)
                {
                    case SimType.Ramp:
                        streamNameSelected = ClientDeviceAttributes.Simulation.CreateRampStreamName(rampCount);
                        break;
                    case SimType.Step:
                        streamNameSelected = ClientDeviceAttributes.Simulation.CreateStepStreamName(stepCount);
                        break;
                    case SimType.Random:
                        streamNameSelected = ClientDeviceAttributes.Simulation.CreateRandomStreamName(randomCount);
                        break;
                    // For any other type the name is left as it was, which is null if no name has
                    // been made yet.
                    default:
                        break;
                }
                // The name box only shows the generated name; Save reads streamNameSelected.
                streamNameTextBox.Text = streamNameSelected;
            }
            else
            {
                // In edit mode the stored name is kept.
                streamNameSelected = streamToEdit.Name;
                streamNameTextBox.Text = streamNameSelected;
            }

        }
        private void minValueNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Selecting all text on entry lets typing replace the value instead of appending to
            // it.
            minValueNumericUpDown.Select(0, minValueNumericUpDown.Text.Length);
        }

        /// <summary>
        /// Works like the min value handler, so typing replaces the current max value.
        /// </summary>
        private void maxValueNumericUpDown_Enter(object sender, EventArgs e)
        {
            maxValueNumericUpDown.Select(0, maxValueNumericUpDown.Text.Length);
        }

        private void intervalMsNumericUpDown_Enter(object sender, EventArgs e)
        {
            // Works like the min value handler, so typing replaces the current interval.
            intervalMsNumericUpDown.Select(0, intervalMsNumericUpDown.Text.Length);
        }

        #region Component Designer generated code

        /// <summary>
        /// The interval keeps its designer range of 50..900000 ms (15 minutes), default 1000. The
        /// min and max limits set here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.streamNameTextBox = new System.Windows.Forms.TextBox();
            this.addEmailOrTextAlertTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.intervalMsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxValueNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.chooseClientDeviceLabel = new System.Windows.Forms.Label();
            this.streamNameLabel = new System.Windows.Forms.Label();
            this.simulationTypeComboBox = new System.Windows.Forms.ComboBox();
            this.thresholdValueLabel = new System.Windows.Forms.Label();
            this.deadbandValueLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.addEmailOrTextAlertTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalMsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minValueNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxValueNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // streamNameTextBox
            // 
            this.streamNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.streamNameTextBox.Enabled = false;
            this.streamNameTextBox.Location = new System.Drawing.Point(153, 66);
            this.streamNameTextBox.Name = "streamNameTextBox";
            this.streamNameTextBox.ReadOnly = true;
            this.streamNameTextBox.Size = new System.Drawing.Size(344, 20);
            this.streamNameTextBox.TabIndex = 15;
            // 
            // addEmailOrTextAlertTableLayoutPanel
            // 
            this.addEmailOrTextAlertTableLayoutPanel.AutoSize = true;
            this.addEmailOrTextAlertTableLayoutPanel.ColumnCount = 2;
            this.addEmailOrTextAlertTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.addEmailOrTextAlertTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.intervalMsNumericUpDown, 2, 4);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.minValueNumericUpDown, 1, 2);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.maxValueNumericUpDown, 1, 3);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.chooseClientDeviceLabel, 0, 0);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.streamNameLabel, 0, 1);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.simulationTypeComboBox, 1, 0);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.streamNameTextBox, 1, 1);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.thresholdValueLabel, 0, 2);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.deadbandValueLabel, 0, 3);
            this.addEmailOrTextAlertTableLayoutPanel.Controls.Add(this.label1, 0, 4);
            this.addEmailOrTextAlertTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addEmailOrTextAlertTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.addEmailOrTextAlertTableLayoutPanel.Name = "addEmailOrTextAlertTableLayoutPanel";
            this.addEmailOrTextAlertTableLayoutPanel.RowCount = 6;
            this.addEmailOrTextAlertTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEmailOrTextAlertTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEmailOrTextAlertTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEmailOrTextAlertTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEmailOrTextAlertTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEmailOrTextAlertTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.addEmailOrTextAlertTableLayoutPanel.Size = new System.Drawing.Size(500, 310);
            this.addEmailOrTextAlertTableLayoutPanel.TabIndex = 21;
            // 
            // intervalMsNumericUpDown
            // 
            this.intervalMsNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.intervalMsNumericUpDown.Location = new System.Drawing.Point(153, 219);
            this.intervalMsNumericUpDown.Maximum = new decimal(new int[] { 900000, 0, 0, 0 });
            this.intervalMsNumericUpDown.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.intervalMsNumericUpDown.Name = "intervalMsNumericUpDown";
            this.intervalMsNumericUpDown.Size = new System.Drawing.Size(344, 20);
            this.intervalMsNumericUpDown.TabIndex = 18;
            this.intervalMsNumericUpDown.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.intervalMsNumericUpDown.Enter += new System.EventHandler(this.intervalMsNumericUpDown_Enter);
            // 
            // minValueNumericUpDown
            // 
            this.minValueNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.minValueNumericUpDown.Location = new System.Drawing.Point(153, 117);
            this.minValueNumericUpDown.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.minValueNumericUpDown.Name = "minValueNumericUpDown";
            this.minValueNumericUpDown.Size = new System.Drawing.Size(344, 20);
            this.minValueNumericUpDown.TabIndex = 16;
            this.minValueNumericUpDown.Enter += new System.EventHandler(this.minValueNumericUpDown_Enter);
            // 
            // maxValueNumericUpDown
            // 
            this.maxValueNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.maxValueNumericUpDown.Location = new System.Drawing.Point(153, 168);
            this.maxValueNumericUpDown.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.maxValueNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.maxValueNumericUpDown.Name = "maxValueNumericUpDown";
            this.maxValueNumericUpDown.Size = new System.Drawing.Size(344, 20);
            this.maxValueNumericUpDown.TabIndex = 17;
            this.maxValueNumericUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.maxValueNumericUpDown.Enter += new System.EventHandler(this.maxValueNumericUpDown_Enter);
            // 
            // chooseClientDeviceLabel
            // 
            this.chooseClientDeviceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chooseClientDeviceLabel.AutoSize = true;
            this.chooseClientDeviceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseClientDeviceLabel.Location = new System.Drawing.Point(3, 19);
            this.chooseClientDeviceLabel.Margin = new System.Windows.Forms.Padding(3);
            this.chooseClientDeviceLabel.Name = "chooseClientDeviceLabel";
            this.chooseClientDeviceLabel.Size = new System.Drawing.Size(35, 13);
            this.chooseClientDeviceLabel.TabIndex = 14;
            this.chooseClientDeviceLabel.Text = "Type";
            this.chooseClientDeviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // streamNameLabel
            // 
            this.streamNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.streamNameLabel.AutoSize = true;
            this.streamNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.streamNameLabel.Location = new System.Drawing.Point(3, 70);
            this.streamNameLabel.Margin = new System.Windows.Forms.Padding(3);
            this.streamNameLabel.Name = "streamNameLabel";
            this.streamNameLabel.Size = new System.Drawing.Size(39, 13);
            this.streamNameLabel.TabIndex = 14;
            this.streamNameLabel.Text = "Name";
            this.streamNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // simulationTypeComboBox
            // 
            this.simulationTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.simulationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.simulationTypeComboBox.FormattingEnabled = true;
            this.simulationTypeComboBox.Location = new System.Drawing.Point(153, 15);
            this.simulationTypeComboBox.Name = "simulationTypeComboBox";
            this.simulationTypeComboBox.Size = new System.Drawing.Size(344, 21);
            this.simulationTypeComboBox.Sorted = true;
            this.simulationTypeComboBox.TabIndex = 14;
            this.simulationTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.simulationTypeComboBox_SelectedIndexChanged);
            // 
            // thresholdValueLabel
            // 
            this.thresholdValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.thresholdValueLabel.AutoSize = true;
            this.thresholdValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thresholdValueLabel.Location = new System.Drawing.Point(3, 121);
            this.thresholdValueLabel.Margin = new System.Windows.Forms.Padding(3);
            this.thresholdValueLabel.Name = "thresholdValueLabel";
            this.thresholdValueLabel.Size = new System.Drawing.Size(62, 13);
            this.thresholdValueLabel.TabIndex = 27;
            this.thresholdValueLabel.Text = "Min value";
            this.thresholdValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // deadbandValueLabel
            // 
            this.deadbandValueLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.deadbandValueLabel.AutoSize = true;
            this.deadbandValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deadbandValueLabel.Location = new System.Drawing.Point(3, 172);
            this.deadbandValueLabel.Margin = new System.Windows.Forms.Padding(3);
            this.deadbandValueLabel.Name = "deadbandValueLabel";
            this.deadbandValueLabel.Size = new System.Drawing.Size(65, 13);
            this.deadbandValueLabel.TabIndex = 31;
            this.deadbandValueLabel.Text = "Max value";
            this.deadbandValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 223);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Interval (ms)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddOrEditSimulationStreamPage1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addEmailOrTextAlertTableLayoutPanel);
            this.Name = "AddOrEditSimulationStreamPage1";
            this.Size = new System.Drawing.Size(500, 310);
            this.addEmailOrTextAlertTableLayoutPanel.ResumeLayout(false);
            this.addEmailOrTextAlertTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalMsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minValueNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxValueNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
