using System;
using System.Windows.Forms;
using rIoTShared;
using rIoTUi.Wizard;

namespace norraVio.WizardTemplates.AddOrEditTransmissionCriteria
{
    public class AddOrEditTransmissionCriteriaPage1 : WizardPage
    {
        private TransmissionCriteria transmissionCriteriaToEdit;

        public AddOrEditTransmissionCriteriaPage1(TransmissionCriteria _transmissionCriteriaToEdit = null)
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;

            transmissionCriteriaToEdit = _transmissionCriteriaToEdit;

            this.ToolTip = "Set the name of the transmission criteria, when queued events are sent, how many are kept, and how sending is retried.";
        }

        /// <summary>
        /// Load the page controls; a new criteria starts from the values of "default".
        /// </summary>
        public override void LoadPage()
        {
            TransmissionCriteria values = transmissionCriteriaToEdit ?? new TransmissionCriteria();

            nameTextBox.Text = transmissionCriteriaToEdit == null ? string.Empty : values.Name;
            secondsAfterFirstEventToSendNumericUpDown.Value = values.SecondsAfterFirstEventToSend;
            maxNumEventsInEventsQueueNumericUpDown.Value = values.MaxNumEventsInEventsQueue;
            maxNumEventsInTransmissionQueueNumericUpDown.Value = values.MaxNumEventsInTransmissionQueue;
            isCircularBufferCheckBox.Checked = values.IsCircularBuffer;
            retryGapPeriodNumericUpDown.Value = values.RetryGapPeriod;
            maxTimesToRetryNumericUpDown.Value = values.MaxTimesToRetry;
            sosPeriodNumericUpDown.Value = values.SosPeriod;
        }

        /// <summary>
        /// Validate entered fields; "default" stays as it is, as the paste of transmission
        /// criteria also refuses it.
        /// </summary>
        public override bool ControlsCompleted()
        {
            ValidationMessage = string.Empty;

            if (nameTextBox.Text == string.Empty)
            {
                ValidationMessage = "Please enter a name for the transmission criteria.";
                return false;
            }

            if (nameTextBox.Text == "default")
            {
                ValidationMessage = "Cannot edit the default transmission criteria definition.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Editing changes the passed criteria in place, so the stream mapping groups that hold it
        /// keep it.
        /// </summary>
        public override bool Save()
        {
            TransmissionCriteria transmissionCriteria = transmissionCriteriaToEdit ?? new TransmissionCriteria();

            if (transmissionCriteriaToEdit != null)
            {
                TransmissionCriteriaProps.NameBeforeEdit = transmissionCriteriaToEdit.Name;
            }

            transmissionCriteria.Name = nameTextBox.Text;
            transmissionCriteria.SecondsAfterFirstEventToSend = (int)secondsAfterFirstEventToSendNumericUpDown.Value;
            transmissionCriteria.MaxNumEventsInEventsQueue = (int)maxNumEventsInEventsQueueNumericUpDown.Value;
            transmissionCriteria.MaxNumEventsInTransmissionQueue = (int)maxNumEventsInTransmissionQueueNumericUpDown.Value;
            transmissionCriteria.IsCircularBuffer = isCircularBufferCheckBox.Checked;
            transmissionCriteria.RetryGapPeriod = (int)retryGapPeriodNumericUpDown.Value;
            transmissionCriteria.MaxTimesToRetry = (int)maxTimesToRetryNumericUpDown.Value;
            transmissionCriteria.SosPeriod = (int)sosPeriodNumericUpDown.Value;

            TransmissionCriteriaProps.TransmissionCriteria = transmissionCriteria;

            return true;
        }

        #region Auto-Gen Methods

        private void InitializeComponent()
        {
            this.nameTextBox = new TextBox { Dock = DockStyle.Fill, Name = "nameTextBox" };
            this.secondsAfterFirstEventToSendNumericUpDown = NewNumericUpDown("secondsAfterFirstEventToSendNumericUpDown");
            this.maxNumEventsInEventsQueueNumericUpDown = NewNumericUpDown("maxNumEventsInEventsQueueNumericUpDown");
            this.maxNumEventsInTransmissionQueueNumericUpDown = NewNumericUpDown("maxNumEventsInTransmissionQueueNumericUpDown");
            this.isCircularBufferCheckBox = new CheckBox { Name = "isCircularBufferCheckBox" };
            this.retryGapPeriodNumericUpDown = NewNumericUpDown("retryGapPeriodNumericUpDown");
            this.maxTimesToRetryNumericUpDown = NewNumericUpDown("maxTimesToRetryNumericUpDown");
            this.sosPeriodNumericUpDown = NewNumericUpDown("sosPeriodNumericUpDown");

            // The labels read as the list view's column headers do.
            this.transmissionCriteriaTableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 8 };
            this.transmissionCriteriaTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.transmissionCriteriaTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            AddRow("Name", this.nameTextBox);
            AddRow("Seconds After First Event To Send", this.secondsAfterFirstEventToSendNumericUpDown);
            AddRow("Max Events In Events Queue", this.maxNumEventsInEventsQueueNumericUpDown);
            AddRow("Max Events In Transmission Queue", this.maxNumEventsInTransmissionQueueNumericUpDown);
            AddRow("Is Circular Buffer", this.isCircularBufferCheckBox);
            AddRow("Retry Gap Period (seconds)", this.retryGapPeriodNumericUpDown);
            AddRow("Number Of Times To Retry", this.maxTimesToRetryNumericUpDown);
            AddRow("SOS Period (seconds)", this.sosPeriodNumericUpDown);

            this.Controls.Add(this.transmissionCriteriaTableLayoutPanel);
            this.Name = "AddOrEditTransmissionCriteriaPage1";
            this.Size = new System.Drawing.Size(500, 310);
        }

        private NumericUpDown NewNumericUpDown(string _name)
        {
            return new NumericUpDown { Dock = DockStyle.Fill, Name = _name, Minimum = 0, Maximum = int.MaxValue };
        }

        private void AddRow(string _labelText, Control _control)
        {
            Label label = new Label { Text = _labelText, AutoSize = true, Anchor = AnchorStyles.Left, Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold) };
            this.transmissionCriteriaTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.transmissionCriteriaTableLayoutPanel.Controls.Add(label, 0, this.transmissionCriteriaTableLayoutPanel.RowStyles.Count - 1);
            this.transmissionCriteriaTableLayoutPanel.Controls.Add(_control, 1, this.transmissionCriteriaTableLayoutPanel.RowStyles.Count - 1);
        }

        private TableLayoutPanel transmissionCriteriaTableLayoutPanel;
        private TextBox nameTextBox;
        private NumericUpDown secondsAfterFirstEventToSendNumericUpDown;
        private NumericUpDown maxNumEventsInEventsQueueNumericUpDown;
        private NumericUpDown maxNumEventsInTransmissionQueueNumericUpDown;
        private CheckBox isCircularBufferCheckBox;
        private NumericUpDown retryGapPeriodNumericUpDown;
        private NumericUpDown maxTimesToRetryNumericUpDown;
        private NumericUpDown sosPeriodNumericUpDown;

        #endregion Auto-Gen Methods
    }
}
