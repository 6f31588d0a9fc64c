using System;
using System.Windows.Forms;
using rIoTUi;
using rIoTUi.Wizard;
using rIoTShared;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Net;

namespace norraVio.WizardTemplates.OutboundEmailSettings
{
    public partial class OutboundEmailSettingsPage1 : WizardPage
    {
        #region Members
        /// <summary>
        /// The placeholder strings also act as "empty" markers. Validation compares the box text
        /// against these exact constants, so editing one changes both what is shown and what counts
        /// as unfilled.
        /// </summary>
        const string c_outboundEmailAddressPlaceholder = "e.g. from@example.com";
        const string c_smtpHostNamePlaceholder = "e.g. smtp.mail.yahoo.com";
        const string c_portNumberPlaceholder = "e.g. 465 or 587";
        const string c_testEmailSendToPlaceholder = "e.g. to@example.com";
        #endregion

        public OutboundEmailSettingsPage1()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            ToolTip = "Configure the outbound email settings which are used when sending to created email mappings.";
        }

        #region Wizard Specific
        public override void LoadPage()
        {
            //Check to see if the email address is already in the config file, if so show it
            if (string.IsNullOrEmpty(rIoTConfig.GRef.WebProperties.OutboundEmailAddress))
            {
                outboundEmailAddressTextBox.Text = c_outboundEmailAddressPlaceholder;
                outboundEmailAddressTextBox.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                outboundEmailAddressTextBox.Text = rIoTConfig.GRef.WebProperties.OutboundEmailAddress;
            }

            //Check to see if the password is already in the config file, if so show it.
            if (!string.IsNullOrEmpty(rIoTConfig.GRef.WebProperties.OutboundEmailPassword))
            {
                // The password box has no placeholder because it masks its text, so a hint would
                // show only as masked characters. With no stored password it stays empty.
                outboundEmailPasswordTextBox.Text = rIoTConfig.GRef.WebProperties.OutboundEmailPassword;
            }

            //Check to see if the hostname is already there in the config file, if so show it.
            if (string.IsNullOrEmpty(rIoTConfig.GRef.WebProperties.SmtpHostName))
            {
                smtpHostNameTextBox.Text = c_smtpHostNamePlaceholder;
                smtpHostNameTextBox.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                smtpHostNameTextBox.Text = rIoTConfig.GRef.WebProperties.SmtpHostName;
            }

            //Check to see if the port number is stored already in the config file, if so show it.
            if (rIoTConfig.GRef.WebProperties.EmailPortNumber == -1)
            {
                // A stored port of -1 means no port has been saved yet, so the placeholder is
                // shown instead of the number.
                portNumberTextBox.Text = c_portNumberPlaceholder;
                portNumberTextBox.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                portNumberTextBox.Text = rIoTConfig.GRef.WebProperties.EmailPortNumber.ToString();
            }

            //Check to see if the use ssl value is already stored in the config file, if so show it.
            if(rIoTConfig.GRef.WebProperties.UseSsl)
            {
                yesSslRadioButton.Checked = true;
            }
            else
            {
                noSslRadioButton.Checked = true;
            }

            //Set up the test email send to text box
            testEmailSendToTextBox.Text = c_testEmailSendToPlaceholder;
            // The test recipient is never stored in config, so it goes back to the placeholder
            // every time the page loads.
            testEmailSendToTextBox.ForeColor = System.Drawing.Color.Gray;
        }

        /// <summary>
        /// The checks run in field order and stop at the first failure, so ValidationMessage only
        /// ever describes one problem.
        /// </summary>
        public override bool ControlsCompleted()
        {
            //Check to see if the outbound email address texbox is completed.
            if (outboundEmailAddressTextBox.Text == string.Empty ||
                outboundEmailAddressTextBox.Text == c_outboundEmailAddressPlaceholder)
            {
                ValidationMessage = "Please enter an outbound email address.";
                return false;
            }

            //Check to see if the outbound email address is valid.
            if(!UtilityMethods.IsValidEmail(outboundEmailAddressTextBox.Text))
            {
                ValidationMessage = "Please enter a valid outbound email address.";
                return false;
            }

            //Check to see if the SMTP host name email address textbox is complete.
            if (smtpHostNameTextBox.Text == string.Empty ||
                smtpHostNameTextBox.Text == c_smtpHostNamePlaceholder)
            {
                ValidationMessage = "Please enter an SMTP host name.";
                return false;
            }

            //Check to see if the port number textbox is complete and is a valid number
            int temp = -1;
            if (portNumberTextBox.Text == string.Empty ||
                portNumberTextBox.Text == c_portNumberPlaceholder ||
                !int.TryParse(portNumberTextBox.Text, out temp))
            {
                ValidationMessage = "Please enter a valid port number.";
                return false;
            }

            //Check to see if something has been selected.
            if (!yesSslRadioButton.Checked && !noSslRadioButton.Checked)
            {
                // LoadPage always checks one of the two buttons, and the designer checks Yes by
                // default.
                ValidationMessage = "Please select an SSL state.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// This always returns true and writes the fields straight into the shared config object.
        /// The password is saved even when it is empty.
        /// </summary>
        public override bool Save()
        {
            //Save everything to config
            rIoTConfig.GRef.WebProperties.OutboundEmailAddress = outboundEmailAddressTextBox.Text;
            rIoTConfig.GRef.WebProperties.OutboundEmailPassword = outboundEmailPasswordTextBox.Text;
            rIoTConfig.GRef.WebProperties.SmtpHostName = smtpHostNameTextBox.Text;
            // This relies on ControlsCompleted having passed first, since int.Parse throws on the
            // placeholder or on non-numeric text.
            rIoTConfig.GRef.WebProperties.EmailPortNumber = int.Parse(portNumberTextBox.Text);
            rIoTConfig.GRef.WebProperties.UseSsl = yesSslRadioButton.Checked;
            return true;
        }
        #endregion

        #region Events
        /// <summary>
        /// These checks repeat the rules in ControlsCompleted and add the test recipient. Failures
        /// are reported with a message box because nothing here sets ValidationMessage.
        /// </summary>
        private async void sendTestEmailButton_Click(object sender, EventArgs e)
        {
            //Check to see if the outbound email address texbox is completed.
            if (outboundEmailAddressTextBox.Text == string.Empty ||
                outboundEmailAddressTextBox.Text == c_outboundEmailAddressPlaceholder)
            {
                MessageBox.Show("Please enter an outbound email address.");
                return;
            }

            //Check to see if the outbound email address is valid.
            if (!UtilityMethods.IsValidEmail(outboundEmailAddressTextBox.Text))
            {
                MessageBox.Show("Please enter a valid outbound email address.");
                return;
            }

            //Check to see if the SMTP host name email address textbox is complete.
            if (smtpHostNameTextBox.Text == string.Empty ||
                smtpHostNameTextBox.Text == c_smtpHostNamePlaceholder)
            {
                MessageBox.Show("Please enter an SMTP host name.");
                return;
            }

            //Check to see if the port number textbox is complete and is a valid number
            int testPortNum = -1;
            if (portNumberTextBox.Text == string.Empty ||
                portNumberTextBox.Text == c_portNumberPlaceholder ||
                !int.TryParse(portNumberTextBox.Text, out testPortNum))
            {
                MessageBox.Show("Please enter a valid port number.");
                return;
            }

            //Check to see if something has been selected.
            if (!yesSslRadioButton.Checked && !noSslRadioButton.Checked)
            {
                MessageBox.Show("Please select an SSL state");
                return;
            }

            //Check to see if the SMTP host name email address textbox is complete.
            if (smtpHostNameTextBox.Text == string.Empty ||
                smtpHostNameTextBox.Text == c_smtpHostNamePlaceholder)
            {
                MessageBox.Show("Please enter an SMTP host name.");
                return;
            }

            //Check to see if the test send to email address is valid
            if (testEmailSendToTextBox.Text == string.Empty ||
                testEmailSendToTextBox.Text == c_testEmailSendToPlaceholder)
            {
                MessageBox.Show("Please enter a test send to email address.");
                return;
            }

            //Check to see if the test send to email address is a valid email address
            if(!UtilityMethods.IsValidEmail(testEmailSendToTextBox.Text))
            {
                MessageBox.Show("Please enter a valid test send to email address.");
                return;
            }

            //Read the control values here on the UI thread before handing off to the thread pool.
            string fromAddress = outboundEmailAddressTextBox.Text;
            string sendTo = testEmailSendToTextBox.Text;
            string hostName = smtpHostNameTextBox.Text;
            string password = outboundEmailPasswordTextBox.Text;
            bool useSsl = yesSslRadioButton.Checked;

            //Send test email. Don't want to block the UI thread.
            await Task.Run(async () =>
            {
                // This catch-all keeps every failure inside the Task.Run lambda, including a port
                // outside what SmtpClient.Port accepts, so nothing escapes the async void handler
                // and every error ends in the one generic message.
                try
                {
                    //Send an email
                    MailMessage mail = new MailMessage(fromAddress, sendTo);
                    mail.Subject = "Test Email From norraVio";
                    mail.Body = "This is a test email sent from norraVio.";
                    // The port is range-checked by SmtpClient when it is assigned below. An
                    // out-of-range value throws inside the outer try and shows the generic error.
                    SmtpClient client = new SmtpClient();

                    //Port Number
                    client.Port = testPortNum;
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // This must stay ahead of the Credentials assignment below, because setting
                    // UseDefaultCredentials resets the client's Credentials and would drop the
                    // NetworkCredential if it ran afterwards.
                    client.UseDefaultCredentials = false;

                    //SMTP Host Name
                    client.Host = hostName;

                    //Only use credentials if the users has given a password. This is
                    //optional because some SMTP such as microsoft exchange private can
                    //operate without.
                    if (!string.IsNullOrEmpty(password))
                        client.Credentials = new NetworkCredential(fromAddress, password);

                    //Yes SSL Radio Button
                    client.EnableSsl = useSsl;

                    //If after 10 seconds we can't get a response, bail out.
                    client.Timeout = 10000;

                    try
                    {
                        //Handle more user friendly messages about the send operation
                        //http://serverfault.com/questions/88159/net-sendmail-method-sometimes-throws-error-mailbox-unavailable
                        //https://msdn.microsoft.com/en-us/library/system.net.mail.smtpfailedrecipientsexception.aspx
                        client.Send(mail);
                    }
                    catch (SmtpFailedRecipientException exc)
                    {
                        //retry if certain cases are matched
                        switch (exc.StatusCode)
                        {
                            // Only these three recipient status codes get a second attempt, after
                            // a 1500 ms pause. Any other SmtpFailedRecipientException is rethrown
                            // to the outer catch.
                            case SmtpStatusCode.MailboxBusy:
                            case SmtpStatusCode.MailboxUnavailable:
                            case SmtpStatusCode.TransactionFailed:
                                //delay a little and retry before throwing
                                await Task.Delay(1500);
                                // A failure on this retry is not caught by the inner catch and
                                // goes straight to the outer catch. With the 10000 ms timeout per
                                // Send, the worst case is about 10 + 1.5 + 10 = 21.5 seconds
                                // before the user sees a message.
                                client.Send(mail);
                                break;
                            default:
                                throw;
                        }
                    }
                    finally
                    {
                        // This runs after the retry as well, so the message is disposed only once
                        // both send attempts are over.
                        mail.Dispose();
                    }

                    // The lambda runs on a thread-pool thread, so the message box is marshalled to
                    // the control's thread before it is shown.
                    UtilityMethods.InvokeIfRequired(this, () =>
                   {
                       MessageBox.Show("Test email to " + testEmailSendToTextBox.Text + "  was sent successfully.", "Test Email Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                   });
                }
                catch
                {
                    UtilityMethods.InvokeIfRequired(this, () =>
                    {
                        MessageBox.Show("Error sending the test email, double check credentials and port number used.", "Error Sending Test Email",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
                }
            });
        }
        #endregion

        #region Place Holder Enter/Leave
        /// <summary>
        /// Only text equal to the placeholder is cleared on focus. If a user types the placeholder
        /// string itself, it is treated as an empty field everywhere else on this page.
        /// </summary>
        private void outboundEmailAddressTextBox_Enter(object sender, EventArgs e)
        {
            if (outboundEmailAddressTextBox.Text == c_outboundEmailAddressPlaceholder)
            {
                outboundEmailAddressTextBox.Text = string.Empty;
                outboundEmailAddressTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// An empty box gets the gray placeholder back on leave, so the box never stays visibly
        /// blank once it loses focus.
        /// </summary>
        private void outboundEmailAddressTextBox_Leave(object sender, EventArgs e)
        {
            if (outboundEmailAddressTextBox.Text == string.Empty)
            {
                outboundEmailAddressTextBox.Text = c_outboundEmailAddressPlaceholder;
                outboundEmailAddressTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void smtpHostNameTextBox_Enter(object sender, EventArgs e)
        {
            if (smtpHostNameTextBox.Text == c_smtpHostNamePlaceholder)
            {
                smtpHostNameTextBox.Text = string.Empty;
                smtpHostNameTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void smtpHostNameTextBox_Leave(object sender, EventArgs e)
        {
            if (smtpHostNameTextBox.Text == string.Empty)
            {
                smtpHostNameTextBox.Text = c_smtpHostNamePlaceholder;
                smtpHostNameTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void portNumberTextBox_Enter(object sender, EventArgs e)
        {
            if (portNumberTextBox.Text == c_portNumberPlaceholder)
            {
                portNumberTextBox.Text = string.Empty;
                portNumberTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void portNumberTextBox_Leave(object sender, EventArgs e)
        {
            if (portNumberTextBox.Text == string.Empty)
            {
                portNumberTextBox.Text = c_portNumberPlaceholder;
                portNumberTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void testEmailSendToTextBox_Enter(object sender, EventArgs e)
        {
            if (testEmailSendToTextBox.Text == c_testEmailSendToPlaceholder)
            {
                testEmailSendToTextBox.Text = string.Empty;
                testEmailSendToTextBox.ForeColor = System.Drawing.Color.Black;
            }
        }

        private void testEmailSendToTextBox_Leave(object sender, EventArgs e)
        {
            if (testEmailSendToTextBox.Text == string.Empty)
            {
                testEmailSendToTextBox.Text = c_testEmailSendToPlaceholder;
                testEmailSendToTextBox.ForeColor = System.Drawing.Color.Gray;
            }
        }
        #endregion
    }
}
