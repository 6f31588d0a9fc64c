/*
 * Dialog that asks the connected target for its recent error logs and saves them into a folder the
 * user picks. The user picks a day count and a folder, and the folder choice is remembered in
 * application settings. The upload click checks the folder, then runs the request on a background
 * task. That task reads a JSON array of log files from the first response line and writes each
 * file into the folder, logging each problem as an event. The form closes when the task finishes
 * normally, and any exception from the task is shown in an error dialog.
 */
using norraVio.Forms;
using rIoTShared;
using rIoTShared.JsonClassObjects;
using rIoTUi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace norraVio.Forms
{
    public partial class UploadErrorLogsForm : Form
    {
        #region ...constructor

        public UploadErrorLogsForm()
        {
            InitializeComponent();

            // Replaces the designer's maximum of 30 with the configured number of days the error
            // logs are stored.
            this.numberOfDaysToDownloadNumericUpDown.Maximum = (decimal)rIoTConfig.GRef.ErrorProperties.NumberOfDaysToStore;

            this.AcceptButton = this.uploadButton;
        }

        #endregion

        /// <summary>
        /// Allows the user to select which folder to upload the error logs to
        /// </summary>
        private void selectFolderButton_Click(object sender, EventArgs e)
        {
            // Starts browsing at the last folder used, or at the common application data folder
            // when none is saved yet.
            this.folderBrowserDialog.SelectedPath = (string.IsNullOrEmpty(Properties.Settings.Default.LastErrorLogsUploadFolderPath)) ? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) : Properties.Settings.Default.LastErrorLogsUploadFolderPath;
            DialogResult dialogResult = this.folderBrowserDialog.ShowDialog(this);

            if (dialogResult == DialogResult.OK)
            {
                this.folderLabel.Text = this.folderBrowserDialog.SelectedPath;
                Properties.Settings.Default.LastErrorLogsUploadFolderPath = this.folderBrowserDialog.SelectedPath;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Sends the message to connected target to upload the last X number of days of error logs to this current device
        /// </summary>
        private void uploadButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A folder counts as chosen only once the label differs from its designer text, so
                // changing that text in the designer means changing this string as well.
                if (this.folderLabel.Text == "No folder selected yet")
                {
                    MessageBox.Show(this, "You must choose a folder to upload the error logs to.", "Choose A Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The request and file writes run off the UI thread, so this handler returns
                // before the upload ends.
                Task task = Task.Run(() => 
                {
                    string downloadFolder = this.folderLabel.Text;
                    using (HttpWebResponse response = Utility.SessionHandler.SendMessageToConnectedTarget("/geterrorlogs", "GET", new Dictionary<string, string>() { { "numberOfDays", this.numberOfDaysToDownloadNumericUpDown.Value.ToString() } }, null, 15000))
                    {
                        if (response == null)
                        {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The connected target did not respond to the upload error logs request."), false);
                            // Returning here skips the Close call at the end of the task, so the
                            // form stays open after a failed request.
                            return;
                        }
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                            if (reader == null)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "No response stream was returned from the connected target."), false);
                                return;
                            }

                            // Only the first line of the response is parsed, as a JSON array of
                            // file name and byte pairs.
                            rIoTErrorLogFile[] errorLogFilesArray = Newtonsoft.Json.JsonConvert.DeserializeObject<rIoTErrorLogFile[]>(reader.ReadLine().Trim());
                            if (errorLogFilesArray == null)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The error log files JSON that was sent from the target was malformed, error log files array object corrupted."), false);
                                return;
                            }

                            // The trailing separator keeps a sibling folder from passing the
                            // prefix test. For example, with "C:\Logs" the root is "C:\Logs\", so
                            // "C:\Logs2\a.txt" fails, and a name "..\a.txt" resolves to "C:\a.txt"
                            // and is skipped.
                            string downloadFolderRoot = Path.GetFullPath(downloadFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                            foreach (rIoTErrorLogFile file in errorLogFilesArray)
                            {
                                string filePath = Path.GetFullPath(Path.Combine(downloadFolder, file.FileName));
                                if (!filePath.StartsWith(downloadFolderRoot, StringComparison.OrdinalIgnoreCase))
                                {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The error log file name \"" + file.FileName + "\" sent from the target does not resolve to a location inside the chosen folder and was not saved."), false);
                                    continue;
                                }
                                File.WriteAllBytes(filePath, file.Bytes);
                            }

                            // The status is checked after the files are written, so files can
                            // already be saved when a non-OK status is reported.
                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "The last " + this.numberOfDaysToDownloadNumericUpDown.Value.ToString() + " days of error logs were successfully uploaded from the connected target to \"" + this.folderLabel.Text + "\" each log is saved as \"ErrorLogs-MMDDYYYY.txt\"."), false);
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error uploading the error logs from the connected target."), false);
                            }
                        }
                    }
                    // Reached only when no early return happened; the close is marshalled onto the
                    // UI thread.
                    rIoTUi.UtilityMethods.BeginInvokeIfRequired(this, new MethodInvoker(() => { this.Close(); }));
                });
                // Runs only when the task faulted and shows the innermost exception on the UI
                // thread.
                task.ContinueWith(t =>
                {
                    rIoTUi.UtilityMethods.BeginInvokeIfRequired(this, new MethodInvoker(() =>
                    {
                        ExtendedErrorForm f = new ExtendedErrorForm("There was an error with uploading error logs from the connected taret: " + t.Exception.GetBaseException().ToString(), true);
                        f.ShowDialog(this);
                    }));
                }, TaskContinuationOptions.OnlyOnFaulted);
            }
            catch (Exception ex)
            {
                // Catches only errors raised before the task starts; failures inside the task go
                // to the continuation above.
                ExtendedErrorForm f = new ExtendedErrorForm("There was an error with uploading error logs from the connected taret: " + ex.ToString(), true);
                f.ShowDialog(this);
            }
        }
    }
}
