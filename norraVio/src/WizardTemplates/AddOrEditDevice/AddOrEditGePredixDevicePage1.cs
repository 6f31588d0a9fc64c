/*
 * A wizard page collects five GE Predix connection settings: UAA URI, client ID, client secret,
 * time series ingest URI and zone ID. LoadPage fills the boxes from an existing device, or puts
 * grey hint text into empty boxes, and the Enter/Leave handlers swap that hint out and back in as
 * focus moves. ControlsCompleted must pass before Save, because Save builds Uri objects from the
 * two URI boxes. Save writes the values into DeviceProps.Device's attributes and then asks
 * GePredixInterface for the device's tags.
 */
using System;
using System.Windows.Forms;
using System.Collections.Concurrent;
using rIoTShared;
using rIoTUi.Wizard;
using System.Drawing;

namespace norraVio.WizardTemplates.AddOrEditDevice
{
    public class AddOrEditGePredixDevicePage1 : WizardPage
    {
		/// <summary>
		/// Null when the page adds a new device; when set, LoadPage shows its stored attributes
		/// instead of hints.
		/// </summary>
		private Device deviceToEdit;

		// Default values
		private const string c_uaaUriPlaceholder = "Enter the URI the UAA is located at..";
		/// <summary>
		/// Each placeholder also acts as a sentinel: ControlsCompleted compares box text with it,
		/// so a box still showing its hint counts as unfilled. Changing a text here changes
		/// LoadPage, the focus handlers and validation together.
		/// </summary>
		private const string c_clientIdPlaceholder = "Enter the client ID for UAA authentication..";
		private const string c_clientSecretPlaceholder = "Enter the client secret for UAA authentication..";
		private const string c_timeSeriesUriPlaceholder = "Enter the wss:// time series' ingest URI..";
		private const string c_timeSeriesZoneIdPlaceholder = "Enter the time series' ingest zone ID..";

		private System.ComponentModel.IContainer components = null;
		private Label clientIdLabel;
		private Label timeSeriesZoneIdLabel;
		private Label timeSeriesUriLabel;
		private Label clientSecretLabel;
		private Label uaaUriLabel;
		private TextBox uaaUriTextBox;
		private TextBox clientIdTextBox;
		private TableLayoutPanel gePredixDeviceTableLayoutPanel;
		private TextBox clientSecretTextBox;
		private TextBox timeSeriesZoneIdTextBox;
		private TextBox timeSeriesUriTextBox;

		public AddOrEditGePredixDevicePage1(Device _deviceToEdit = null)
		{
			InitializeComponent();
			Dock = DockStyle.Fill;
			deviceToEdit = _deviceToEdit;

			ToolTip = "The above properties are connected to their respective components on GE Predix. \n" +
				"There must be both an UAA authentication asset, and a time series ingest asset which is linked to the UAA.";
		}

		/// <summary>
		/// In edit mode, reads the same five keys that Save writes. The two URI entries hold Uri
		/// objects and come back as their ToString text. In add mode, hints go only into boxes that
		/// are empty, so text typed earlier survives a return to this page.
		/// </summary>
		public override void LoadPage()
		{
			if(deviceToEdit != null)
			{
				uaaUriTextBox.Text = deviceToEdit.DeviceAttributes["uaaUri"].ToString();
				clientIdTextBox.Text = deviceToEdit.DeviceAttributes["clientId"].ToString();
				clientSecretTextBox.Text = deviceToEdit.DeviceAttributes["clientSecret"].ToString();
				timeSeriesUriTextBox.Text = deviceToEdit.DeviceAttributes["timeSeriesIngestUri"].ToString();
				timeSeriesZoneIdTextBox.Text = deviceToEdit.DeviceAttributes["timeSeriesIngestZoneId"].ToString();
			}
			else
			{
				if (string.IsNullOrEmpty(uaaUriTextBox.Text))
				{
					uaaUriTextBox.Text = c_uaaUriPlaceholder;
					uaaUriTextBox.ForeColor = Color.Gray;
				}

				if (string.IsNullOrEmpty(clientIdTextBox.Text))
				{
					clientIdTextBox.Text = c_clientIdPlaceholder;
					clientIdTextBox.ForeColor = Color.Gray;
				}

				if (string.IsNullOrEmpty(clientSecretTextBox.Text))
				{
					clientSecretTextBox.Text = c_clientSecretPlaceholder;
					clientSecretTextBox.ForeColor = Color.Gray;
				}

				if (string.IsNullOrEmpty(timeSeriesUriTextBox.Text))
				{
					timeSeriesUriTextBox.Text = c_timeSeriesUriPlaceholder;
					timeSeriesUriTextBox.ForeColor = Color.Gray;
				}

				if (string.IsNullOrEmpty(timeSeriesZoneIdTextBox.Text))
				{
					timeSeriesZoneIdTextBox.Text = c_timeSeriesZoneIdPlaceholder;
					timeSeriesZoneIdTextBox.ForeColor = Color.Gray;
				}
			}
		}

		/// <summary>
		/// Checks the fields in on-screen order, and the first failure sets ValidationMessage and
		/// returns false. The message is cleared first, so a passing call leaves it empty.
		/// </summary>
		public override bool ControlsCompleted()
		{
			ValidationMessage = string.Empty;

			// Needs an absolute, well-formed URI; a bare host name with no scheme is relative and
			// fails here.
			if (string.IsNullOrEmpty(uaaUriTextBox.Text) || uaaUriTextBox.Text == c_uaaUriPlaceholder || !Uri.IsWellFormedUriString(uaaUriTextBox.Text, UriKind.Absolute))
			{
				ValidationMessage = "Enter a valid URI for the UAA.";
				return false;
			}

			if (string.IsNullOrEmpty(clientIdTextBox.Text) || clientIdTextBox.Text == c_clientIdPlaceholder)
			{
				ValidationMessage = "Enter the client ID for UAA authentication.";
				return false;
			}

			if (string.IsNullOrEmpty(clientSecretTextBox.Text) || clientSecretTextBox.Text == c_clientSecretPlaceholder)
			{
				ValidationMessage = "Enter the client secret for UAA authentication.";
				return false;
			}

			if (string.IsNullOrEmpty(timeSeriesUriTextBox.Text) || timeSeriesUriTextBox.Text == c_timeSeriesUriPlaceholder || !Uri.IsWellFormedUriString(timeSeriesUriTextBox.Text, UriKind.Absolute))
			{
				ValidationMessage = "Enter a valid URI for the time series.";
				return false;
			}

			if (string.IsNullOrEmpty(timeSeriesZoneIdTextBox.Text) || timeSeriesZoneIdTextBox.Text == c_timeSeriesZoneIdPlaceholder)
			{
				ValidationMessage = "Enter the zone ID for the time series.";
				return false;
			}

			return true;
		}

		/// <summary>
		/// The Uri constructors throw on text that is not a valid URI, so this relies on
		/// ControlsCompleted having returned true. Returns true even when fetching tags fails; the
		/// error is only reported.
		/// </summary>
		public override bool Save()
		{
			DeviceProps.Device.DeviceAttributes["uaaUri"] = new Uri(uaaUriTextBox.Text);
			DeviceProps.Device.DeviceAttributes["clientId"] = clientIdTextBox.Text;
			DeviceProps.Device.DeviceAttributes["clientSecret"] = clientSecretTextBox.Text;
			DeviceProps.Device.DeviceAttributes["timeSeriesIngestUri"] = new Uri(timeSeriesUriTextBox.Text);
			DeviceProps.Device.DeviceAttributes["timeSeriesIngestZoneId"] = timeSeriesZoneIdTextBox.Text;

			// Update the GE device's streams
			object[] streams;
			string message;
			// Runs after the attribute writes so the tag request sees the just-entered URIs, ID
			// and secret. On failure the message is shown in a modal dialog owned by
			// ExplorerForm.GRef.
			if (!ServerInterfaces.GePredixInterface.GRef.GetTags(DeviceProps.Device, out streams, out message))
			{
				rIoTUi.ExtendedErrorForm form = new rIoTUi.ExtendedErrorForm("There was an error with getting the GE Predix device streams: " + message, true);
				form.ShowDialog(ExplorerForm.GRef);
			}

			return true;
		}

		/// <summary>
		/// Clears the box only while it still shows the hint, and switches to black so typed text
		/// stands apart from the grey hint.
		/// </summary>
		private void uaaUriTextBox_Enter(object sender, EventArgs e)
		{
			if(uaaUriTextBox.Text == c_uaaUriPlaceholder)
			{
				uaaUriTextBox.Text = string.Empty;
				uaaUriTextBox.ForeColor = Color.Black;
			}
		}

		/// <summary>
		/// Restores the hint only for a completely empty box; whitespace-only text stays and is
		/// then checked by ControlsCompleted.
		/// </summary>
		private void uaaUriTextBox_Leave(object sender, EventArgs e)
		{
			if (uaaUriTextBox.Text == string.Empty)
			{
				uaaUriTextBox.Text = c_uaaUriPlaceholder;
				uaaUriTextBox.ForeColor = Color.Gray;
			}
		}

		private void clientIdTextBox_Enter(object sender, EventArgs e)
		{
			if (clientIdTextBox.Text == c_clientIdPlaceholder)
			{
				clientIdTextBox.Text = string.Empty;
				clientIdTextBox.ForeColor = Color.Black;
			}
		}

		private void clientIdTextBox_Leave(object sender, EventArgs e)
		{
			if (clientIdTextBox.Text == string.Empty)
			{
				clientIdTextBox.Text = c_clientIdPlaceholder;
				clientIdTextBox.ForeColor = Color.Gray;
			}
		}

		private void clientSecretTextBox_Enter(object sender, EventArgs e)
		{
			if (clientSecretTextBox.Text == c_clientSecretPlaceholder)
			{
				clientSecretTextBox.Text = string.Empty;
				clientSecretTextBox.ForeColor = Color.Black;
			}
		}

		private void clientSecretTextBox_Leave(object sender, EventArgs e)
		{
			if (clientSecretTextBox.Text == string.Empty)
			{
				clientSecretTextBox.Text = c_clientSecretPlaceholder;
				clientSecretTextBox.ForeColor = Color.Gray;
			}
		}

		private void timeSeriesUriTextBox_Enter(object sender, EventArgs e)
		{
			if (timeSeriesUriTextBox.Text == c_timeSeriesUriPlaceholder)
			{
				timeSeriesUriTextBox.Text = string.Empty;
				timeSeriesUriTextBox.ForeColor = Color.Black;
			}
		}

		private void timeSeriesUriTextBox_Leave(object sender, EventArgs e)
		{
			if (timeSeriesUriTextBox.Text == string.Empty)
			{
				timeSeriesUriTextBox.Text = c_timeSeriesUriPlaceholder;
				timeSeriesUriTextBox.ForeColor = Color.Gray;
			}
		}

		private void timeSeriesZoneIdTextBox_Enter(object sender, EventArgs e)
		{
			if (timeSeriesZoneIdTextBox.Text == c_timeSeriesZoneIdPlaceholder)
			{
				timeSeriesZoneIdTextBox.Text = string.Empty;
				timeSeriesZoneIdTextBox.ForeColor = Color.Black;
			}
		}

		private void timeSeriesZoneIdTextBox_Leave(object sender, EventArgs e)
		{
			if (timeSeriesZoneIdTextBox.Text == string.Empty)
			{
				timeSeriesZoneIdTextBox.Text = c_timeSeriesZoneIdPlaceholder;
				timeSeriesZoneIdTextBox.ForeColor = Color.Gray;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places labels in column 0 (35%) and text boxes in column 1 (65%) of rows 0 to 4, and
		/// hooks each box's Enter and Leave events to its hint handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.clientIdLabel = new Label();
			this.timeSeriesZoneIdLabel = new Label();
			this.timeSeriesUriLabel = new Label();
			this.clientSecretLabel = new Label();
			this.uaaUriLabel = new Label();
			this.uaaUriTextBox = new TextBox();
			this.clientIdTextBox = new TextBox();
			this.gePredixDeviceTableLayoutPanel = new TableLayoutPanel();
			this.clientSecretTextBox = new TextBox();
			this.timeSeriesZoneIdTextBox = new TextBox();
			this.timeSeriesUriTextBox = new TextBox();
			this.gePredixDeviceTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// clientIdLabel
			// 
			this.clientIdLabel.Anchor = AnchorStyles.Left;
			this.clientIdLabel.AutoSize = true;
			this.clientIdLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.clientIdLabel.Location = new Point(3, 70);
			this.clientIdLabel.Margin = new Padding(3);
			this.clientIdLabel.Name = "clientIdLabel";
			this.clientIdLabel.Size = new Size(56, 13);
			this.clientIdLabel.TabIndex = 41;
			this.clientIdLabel.Text = "Client ID";
			this.clientIdLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// timeSeriesZoneIdLabel
			// 
			this.timeSeriesZoneIdLabel.Anchor = AnchorStyles.Left;
			this.timeSeriesZoneIdLabel.AutoSize = true;
			this.timeSeriesZoneIdLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.timeSeriesZoneIdLabel.Location = new Point(3, 223);
			this.timeSeriesZoneIdLabel.Margin = new Padding(3);
			this.timeSeriesZoneIdLabel.Name = "timeSeriesZoneIdLabel";
			this.timeSeriesZoneIdLabel.Size = new Size(157, 13);
			this.timeSeriesZoneIdLabel.TabIndex = 37;
			this.timeSeriesZoneIdLabel.Text = "Time series ingest zone ID";
			this.timeSeriesZoneIdLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// timeSeriesUriLabel
			// 
			this.timeSeriesUriLabel.Anchor = AnchorStyles.Left;
			this.timeSeriesUriLabel.AutoSize = true;
			this.timeSeriesUriLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.timeSeriesUriLabel.Location = new Point(3, 172);
			this.timeSeriesUriLabel.Margin = new Padding(3);
			this.timeSeriesUriLabel.Name = "timeSeriesUriLabel";
			this.timeSeriesUriLabel.Size = new Size(135, 13);
			this.timeSeriesUriLabel.TabIndex = 38;
			this.timeSeriesUriLabel.Text = "Time series ingest URI";
			this.timeSeriesUriLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// clientSecretLabel
			// 
			this.clientSecretLabel.Anchor = AnchorStyles.Left;
			this.clientSecretLabel.AutoSize = true;
			this.clientSecretLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.clientSecretLabel.Location = new Point(3, 121);
			this.clientSecretLabel.Margin = new Padding(3);
			this.clientSecretLabel.Name = "clientSecretLabel";
			this.clientSecretLabel.Size = new Size(78, 13);
			this.clientSecretLabel.TabIndex = 39;
			this.clientSecretLabel.Text = "Client secret";
			this.clientSecretLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// uaaUriLabel
			// 
			this.uaaUriLabel.Anchor = AnchorStyles.Left;
			this.uaaUriLabel.AutoSize = true;
			this.uaaUriLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.uaaUriLabel.Location = new Point(3, 19);
			this.uaaUriLabel.Margin = new Padding(3);
			this.uaaUriLabel.Name = "uaaUriLabel";
			this.uaaUriLabel.Size = new Size(58, 13);
			this.uaaUriLabel.TabIndex = 39;
			this.uaaUriLabel.Text = "UAA URI";
			this.uaaUriLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// uaaUriTextBox
			// 
			this.uaaUriTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.uaaUriTextBox.Location = new Point(178, 15);
			this.uaaUriTextBox.Name = "uaaUriTextBox";
			this.uaaUriTextBox.Size = new Size(319, 20);
			this.uaaUriTextBox.TabIndex = 13;
			this.uaaUriTextBox.Enter += new EventHandler(this.uaaUriTextBox_Enter);
			this.uaaUriTextBox.Leave += new EventHandler(this.uaaUriTextBox_Leave);
			// 
			// clientIdTextBox
			// 
			this.clientIdTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.clientIdTextBox.Location = new Point(178, 66);
			this.clientIdTextBox.Name = "clientIdTextBox";
			this.clientIdTextBox.Size = new Size(319, 20);
			this.clientIdTextBox.TabIndex = 14;
			this.clientIdTextBox.Enter += new EventHandler(this.clientIdTextBox_Enter);
			this.clientIdTextBox.Leave += new EventHandler(this.clientIdTextBox_Leave);
			// 
			// gePredixDeviceTableLayoutPanel
			// 
			this.gePredixDeviceTableLayoutPanel.ColumnCount = 2;
			this.gePredixDeviceTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
			this.gePredixDeviceTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.clientIdTextBox, 1, 1);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.uaaUriTextBox, 1, 0);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.uaaUriLabel, 0, 0);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.clientSecretLabel, 0, 2);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.timeSeriesUriLabel, 0, 3);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.timeSeriesZoneIdLabel, 0, 4);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.clientIdLabel, 0, 1);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.clientSecretTextBox, 1, 2);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.timeSeriesZoneIdTextBox, 1, 4);
			this.gePredixDeviceTableLayoutPanel.Controls.Add(this.timeSeriesUriTextBox, 1, 3);
			this.gePredixDeviceTableLayoutPanel.Dock = DockStyle.Fill;
			this.gePredixDeviceTableLayoutPanel.Location = new Point(0, 0);
			this.gePredixDeviceTableLayoutPanel.Name = "gePredixDeviceTableLayoutPanel";
			this.gePredixDeviceTableLayoutPanel.RowCount = 6;
			this.gePredixDeviceTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
			this.gePredixDeviceTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
			this.gePredixDeviceTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
			this.gePredixDeviceTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
			this.gePredixDeviceTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
			this.gePredixDeviceTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 16.66667F));
			this.gePredixDeviceTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.gePredixDeviceTableLayoutPanel.Size = new Size(500, 310);
			this.gePredixDeviceTableLayoutPanel.TabIndex = 12;
			// 
			// clientSecretTextBox
			// 
			this.clientSecretTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.clientSecretTextBox.Location = new Point(178, 117);
			this.clientSecretTextBox.Name = "clientSecretTextBox";
			this.clientSecretTextBox.Size = new Size(319, 20);
			this.clientSecretTextBox.TabIndex = 15;
			this.clientSecretTextBox.Enter += new EventHandler(this.clientSecretTextBox_Enter);
			this.clientSecretTextBox.Leave += new EventHandler(this.clientSecretTextBox_Leave);
			// 
			// timeSeriesZoneIdTextBox
			// 
			this.timeSeriesZoneIdTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.timeSeriesZoneIdTextBox.Location = new Point(178, 219);
			this.timeSeriesZoneIdTextBox.Name = "timeSeriesZoneIdTextBox";
			this.timeSeriesZoneIdTextBox.Size = new Size(319, 20);
			this.timeSeriesZoneIdTextBox.TabIndex = 17;
			this.timeSeriesZoneIdTextBox.Enter += new EventHandler(this.timeSeriesZoneIdTextBox_Enter);
			this.timeSeriesZoneIdTextBox.Leave += new EventHandler(this.timeSeriesZoneIdTextBox_Leave);
			// 
			// timeSeriesUriTextBox
			// 
			this.timeSeriesUriTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
			this.timeSeriesUriTextBox.Location = new Point(178, 168);
			this.timeSeriesUriTextBox.Name = "timeSeriesUriTextBox";
			this.timeSeriesUriTextBox.Size = new Size(319, 20);
			this.timeSeriesUriTextBox.TabIndex = 16;
			this.timeSeriesUriTextBox.Enter += new EventHandler(this.timeSeriesUriTextBox_Enter);
			this.timeSeriesUriTextBox.Leave += new EventHandler(this.timeSeriesUriTextBox_Leave);
			// 
			// AddOrEditGePredixDevicePage1
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.gePredixDeviceTableLayoutPanel);
			this.Name = "AddOrEditGePredixDevicePage1";
			this.Size = new Size(500, 310);
			this.gePredixDeviceTableLayoutPanel.ResumeLayout(false);
			this.gePredixDeviceTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
