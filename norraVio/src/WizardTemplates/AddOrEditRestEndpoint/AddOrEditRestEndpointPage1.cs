/*
 * Collects a REST endpoint's name, URL, optional API key and local-or-UTC time choice, either for
 * a new endpoint or for one passed in to edit. Each text box holds either real input or a gray
 * placeholder constant; LoadPage sets the placeholders, the Enter and Leave handlers swap them in
 * and out, and both ControlsCompleted and Save compare against the constants to tell placeholder
 * from input. ControlsCompleted rejects missing fields and non-HTTP(S) URLs. Save either updates
 * the edited endpoint in place or builds a new one, and publishes the result through
 * RestEndpointProps.RestEndpoint.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using rIoTUi;
using rIoTUi.Wizard;
using rIoTShared.RestApi;
using norraVio.Utility;

namespace norraVio.WizardTemplates.AddOrEditRestEndpoint
{
    /// <summary>
    /// Wizard Page to choose the endpoint name and URL for REST endpoints
    /// </summary>
    public partial class AddOrEditRestEndpointPage1 : WizardPage
    {
        // Constructor
        public AddOrEditRestEndpointPage1(RestMapTemplateBase _templateTypeSelected, RestEndpoint _endpointToEdit = null)
        {
            InitializeComponent();

            Dock = System.Windows.Forms.DockStyle.Fill;

            templateTypeSelected = _templateTypeSelected;
            endpointToEdit = _endpointToEdit;
            // Captured once, before any edit, so Save can report the name the endpoint had when
            // the page was built; null when adding a new endpoint.
            originalEndpointName = _endpointToEdit?.Name;

            if (endpointToEdit != null)
            {
                string dependentTemplates = string.Empty;
                // When templates depend on this endpoint, the name box is disabled so the name
                // cannot change; dependentTemplates receives the text listed in the warning.
                if (DependencyChecker.RestEndpointDependencyExists(endpointToEdit, out dependentTemplates))
                {
                    endpointNameTextBox.Enabled = false;
                    MessageBox.Show(this, "Unable to edit the name attribute due to mapped dependencies existing: " + dependentTemplates, "Cannot Edit Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            ToolTip = "Set the name of the endpoint, the URL at which to push the data, and an optional API key.";
        }

        /// <summary>
        /// Overrides the load page to populate controls with existing endpoint properties.
        /// If no endpoint is being edited, adds placeholder text.
        /// Otherwise, populates controls with its properties.
        /// </summary>
        public override void LoadPage()
        {
            if (endpointToEdit != null)
            {
                endpointNameTextBox.Text = endpointToEdit.Name;

                endpointUrlTextBox.Text = endpointToEdit.EndpointUrl;

                endpointApiKeyTextBox.Text = endpointToEdit.EndpointApiKey;

                // Setting true checks UTC and clears the local button, since they are grouped
                // radio buttons; setting false leaves the local button as it is, which the
                // designer checks by default.
                utcTimeRadioButton.Checked = endpointToEdit.UseUtcTime;
            }
            else
            {
                // Only an empty name box gets placeholders, so text already in the boxes is kept
                // if LoadPage runs again; all three placeholders are set together on that one
                // condition.
                if (string.IsNullOrEmpty(endpointNameTextBox.Text))
                {
                    endpointNameTextBox.Text = c_endpointNamePlaceholder;
                    endpointNameTextBox.ForeColor = System.Drawing.Color.Gray;

                    endpointUrlTextBox.Text = c_endpointUrlPlaceholder;
                    endpointUrlTextBox.ForeColor = System.Drawing.Color.Gray;

                    endpointApiKeyTextBox.Text = c_endpointApiKeyPlaceholder;
                    endpointApiKeyTextBox.ForeColor = System.Drawing.Color.Gray;
                }
            }
        }

        /// <summary>
        /// Overrides the ControlsCompleted method to ensure that an endpoint name and valid url were entered, returning false if not.
        /// </summary>
        /// <returns>True if the endpoint name and valid url have text, otherwise false.</returns>
        public override bool ControlsCompleted()
        {
            // Cleared first so a message from an earlier failed check does not remain once
            // everything passes.
            ValidationMessage = string.Empty;

            // Error checking
            if (endpointNameTextBox.Text == string.Empty || endpointNameTextBox.Text == c_endpointNamePlaceholder)
            {
                ValidationMessage = "Enter an endpoint name.";
                return false;
            }

            // Placeholder text counts as empty, just as for the name.
            if (endpointUrlTextBox.Text == string.Empty || endpointUrlTextBox.Text == c_endpointUrlPlaceholder)
            {
                ValidationMessage = "Enter an endpoint URL.";
                return false;
            }

            // A blank key is allowed only if the user answers Yes; that answer falls through to
            // the URL check, while No fails validation.
            if (endpointApiKeyTextBox.Text == string.Empty || endpointApiKeyTextBox.Text == c_endpointApiKeyPlaceholder)
            {
                if (MessageBox.Show(this, "No API key was entered. This is not always a necessary field for some endpoints, but are you sure you wish to leave it blank?", "No API Key", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    ValidationMessage = "Enter an API key.";
                    return false;
                }
            }
            else
            {
                // The time-format check runs only when a key was entered; a blank key skips it.
                if (!localTimeRadioButton.Checked && !utcTimeRadioButton.Checked)
                {
                    ValidationMessage = "Select a time format.";
                    return false;
                }
            }

            // test valid url
            try
            {
                Uri uriResult;
                bool result = Uri.TryCreate(endpointUrlTextBox.Text, UriKind.Absolute, out uriResult);

                // The short-circuit on !result keeps uriResult from being read when parsing
                // failed.
                if (!result || ((uriResult.Scheme != Uri.UriSchemeHttp) && (uriResult.Scheme != Uri.UriSchemeHttps)))
                {
                    ValidationMessage = "Please enter a correctly formatted URL.";
                    return false;
                }
            }
            catch
            {
                // Any exception is reported the same way as a badly formed URL.
                ValidationMessage = "Please enter a correctly formatted URL.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the RestEndpointProps.RestEndpoint variable to contain the name, url, and api key.
        /// </summary>
        /// <returns>True if save successful, otherwise false.</returns>
        public override bool Save()
        {
            string endpointName = endpointNameTextBox.Text;
            string endpointUrl = endpointUrlTextBox.Text;
            // A key still showing the placeholder is stored as an empty string; name and URL are
            // taken as typed, since ControlsCompleted has checked them for placeholders.
            string apiKey = endpointApiKeyTextBox.Text == c_endpointApiKeyPlaceholder ? string.Empty : endpointApiKeyTextBox.Text;
            // Only the local button is read; an unchecked local button is saved as UTC.
            bool useLocalTime = localTimeRadioButton.Checked;

            if (endpointToEdit != null)
            {
                // The name from when the page was built, so a second Save after going back does
                // not record the new name instead.
                RestEndpointProps.NameBeforeEdit = originalEndpointName;

                // Update the endpoint props
                endpointToEdit.Name = endpointName;
                // These assignments change the object passed to the constructor, so the caller's
                // endpoint instance sees the new values.
                endpointToEdit.EndpointUrl = endpointUrl;
                endpointToEdit.EndpointApiKey = apiKey;
                endpointToEdit.UseLocalTime = useLocalTime;
                // Both branches leave the result in RestEndpointProps.RestEndpoint.
                RestEndpointProps.RestEndpoint = endpointToEdit;
            }
            else
            {
                // Set the endpoint properties
                RestEndpointProps.RestEndpoint = new RestEndpoint(endpointName, endpointUrl, apiKey, useLocalTime, new ConcurrentDictionary<string, string>(), templateTypeSelected);
            }

            // Always true; no step here reports failure.
            return true;
        }

        #region Private Properties
        private RestMapTemplateBase templateTypeSelected;
        private RestEndpoint endpointToEdit;
        private string originalEndpointName;

        /// <summary>
        /// Matched by exact text, so typing exactly a placeholder string is treated the same as
        /// leaving the box empty.
        /// </summary>
        private const string c_endpointNamePlaceholder = "e.g. Power BI Endpoint 1";
        private const string c_endpointUrlPlaceholder = "e.g. https://powerbi.com/example";
        private const string c_endpointApiKeyPlaceholder = "e.g. e53ec79154c0cga2c5a98e2a3876db4c";

        /// <summary>
        /// Entering a box that shows the placeholder empties it and switches to black, user-text
        /// color.
        /// </summary>
        private void endpointNameTextBox_Enter(object sender, EventArgs e)
        {
            if (endpointNameTextBox.Text == c_endpointNamePlaceholder)
            {
                endpointNameTextBox.Text = string.Empty;
                endpointNameTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Leaving a box empty restores the gray placeholder, keeping the placeholder-or-input rule
        /// that validation relies on.
        /// </summary>
        private void endpointNameTextBox_Leave(object sender, EventArgs e)
        {
            if (endpointNameTextBox.Text == string.Empty)
            {
                endpointNameTextBox.Text = c_endpointNamePlaceholder;
                endpointNameTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void endpointUrlTextBox_Enter(object sender, EventArgs e)
        {
            if (endpointUrlTextBox.Text == c_endpointUrlPlaceholder)
            {
                endpointUrlTextBox.Text = string.Empty;
                endpointUrlTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Same rule as for the name box: empty on leave puts the gray placeholder back.
        /// </summary>
        private void endpointUrlTextBox_Leave(object sender, EventArgs e)
        {
            if (endpointUrlTextBox.Text == string.Empty)
            {
                endpointUrlTextBox.Text = c_endpointUrlPlaceholder;
                endpointUrlTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void endpointApiKeyTextBox_Enter(object sender, EventArgs e)
        {
            if (endpointApiKeyTextBox.Text == c_endpointApiKeyPlaceholder)
            {
                endpointApiKeyTextBox.Text = string.Empty;
                endpointApiKeyTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Same rule for the API key, whose placeholder Save later turns into an empty string.
        /// </summary>
        private void endpointApiKeyTextBox_Leave(object sender, EventArgs e)
        {
            if (endpointApiKeyTextBox.Text == string.Empty)
            {
                endpointApiKeyTextBox.Text = c_endpointApiKeyPlaceholder;
                endpointApiKeyTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }
        #endregion
    }
}
