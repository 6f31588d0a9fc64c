/*
 * Runs one HTTPS session with a remote target. It builds requests that carry a client certificate
 * and sends them one at a time under a lock, and a one-second timer pings the target to keep the
 * session alive. Every request goes through SendMessageToTarget, including the setter helpers and
 * the ping. That method records the in-flight request so AbortCurrentRequest can cancel it, and
 * stamps the time of each answered exchange so pings are skipped while other traffic flows.
 * StartSession must run first: it sets ConnectedTargetInfo and starts the timer. Each ping reply
 * updates license state, benchmarks and logs, while repeated misses or a non-OK reply lead to
 * EndSession, which tears everything down and clears the target.
 */
using Newtonsoft.Json;
using rIoTShared;
using rIoTShared.JsonClassObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Timers;
using System.Windows.Forms;

namespace norraVio.Utility
{
    public static class SessionHandler
    {
        // ------ Fields -----

        public static SessionState State { get; internal set; } = SessionState.NoSession;
        /// <summary>
        /// Request currently sent under the lock; it is never cleared, so it still refers to the
        /// last request after that request completes.
        /// </summary>
        private static HttpWebRequest currentRequest;
        /// <summary>
        /// Endpoint of currentRequest, checked by AbortCurrentRequest against the shared
        /// do-not-abort lists.
        /// </summary>
        private static string currentRequestEndpoint;
        /// <summary>
        /// Serializes GetResponse so only one request is awaiting a reply at a time; building the
        /// request happens before this lock is taken.
        /// </summary>
        private static object sendMessageLockObj = new object();
        /// <summary>
        /// Manifest resource name of the PKCS#12 client certificate that BuildRequest loads on
        /// first use.
        /// </summary>
        private const string pkcs12CertificateName = "norraVio.norravio.pfx";
        private const string certificatePass = "<certificate-password>";
        /// <summary>
        /// Loaded by the first BuildRequest call and reused for every later request.
        /// </summary>
        private static X509Certificate2 certificate = null;
        /// <summary>
        /// Null outside a session; set by StartSession and cleared in the finally block of
        /// EndSession, and SendMessageToConnectedTarget throws while it is null.
        /// </summary>
        public static TargetInfo ConnectedTargetInfo;
        /// <summary>
        /// Created by StartSession; a null value also marks "no session" for EndSession and
        /// ContinueSession.
        /// </summary>
        private static System.Timers.Timer pingTimer;
        /// <summary>
        /// Consecutive failed pings; reset to zero by ContinueSession on an OK reply and by
        /// EndSession.
        /// </summary>
        private static int missedPings = 0;
        /// <summary>
        /// Set by EndSession just before it aborts the in-flight request, so the ping that comes
        /// back null because of that abort is not counted as a miss.
        /// </summary>
        private static bool pingFailedBecauseRequestCancelled;
        /// <summary>
        /// Timer ticks arrive on thread-pool threads every second while a ping may block for up to
        /// its timeout, so this lock keeps ticks from running pings side by side.
        /// </summary>
        private static object pingTimerLockObj = new object();
        /// <summary>
        /// Replaced by the benchmarks object of each parsed ping reply.
        /// </summary>
        public static ServiceTaskBenchmarks LatestServiceTaskBenchmarks = new ServiceTaskBenchmarks();
        /// <summary>
        /// DateTime.MinValue lets the first ping run at once, since the gap to now always exceeds
        /// the throttle.
        /// </summary>
        private static DateTime timeOfLastMessageSent = DateTime.MinValue;


        // ----- Methods -----

        public static HttpWebResponse SendMessageToConnectedTarget(string _endPoint, string _method, Dictionary<string, string> _parameters = null, byte[] _bodyParameters = null, int _timeout = 15000)
        {
            // Precondition: only valid between StartSession and EndSession.
            if (ConnectedTargetInfo == null)
            {
                throw new Exception("Cannot send message to connect target because connected target info is null.");
            }

            return SendMessageToTarget(ConnectedTargetInfo.IpAddress, _endPoint, _method, _parameters, _bodyParameters, _timeout);
        }

        public static HttpWebResponse SendMessageToTarget(string _ipAddress, string _endPoint, string _method, Dictionary<string, string> _parameters = null, byte[] _bodyParameters = null, int _timeout = 15000)
        {
            try
            {
                // For a PUT with a body, BuildRequest already opens the request stream and writes
                // the body, so connection errors there are caught by the generic catch below as
                // well.
                HttpWebRequest request = BuildRequest(_ipAddress, _endPoint, _method, _parameters, _bodyParameters, _timeout);

                lock (sendMessageLockObj)
                {
                    // Published before the blocking GetResponse so another thread, such as
                    // EndSession, can cancel it through AbortCurrentRequest.
                    currentRequest = request;
                    currentRequestEndpoint = _endPoint;
                    // HttpWebRequest throws a WebException for error status codes, so those reach
                    // the generic catch and the caller gets null, not a response.
                    HttpWebResponse response = (HttpWebResponse) request.GetResponse();

                    if (response != null)
                    {
                        // Only answered requests count as traffic for the ping throttle.
                        timeOfLastMessageSent = DateTime.Now;
                    }

                    return response;
                }
            }
            catch (WebException whEx) when (whEx.Status == WebExceptionStatus.RequestCanceled)
            {
                // No event is raised here; the ping handler tells this null apart from a real miss
                // through pingFailedBecauseRequestCancelled.
                return null; // from abortion of request on purpsoe
            }
            catch
            {
                // Failures are reported as events and converted to null; ping failures stay silent
                // because the ping handler logs its own warning with the miss count.
                if (_endPoint == "/getinfo")
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The discovered target did not successfully return the initialization message, try scanning or connecting again in a few seconds."));
                }
                else if (_endPoint != "/putping")
                {
                    // Substring(1) drops the leading slash, so "/putnewname" shows as
                    // "putnewname".
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The \"" + _endPoint.Substring(1) + "\" request to the target has failed. An error occurred."));
                }
                return null;
            }
        }

        public static HttpWebRequest BuildRequest(string _ipAddress, string _endPoint, string _method, Dictionary<string, string> _parameters = null, byte[] _bodyParameters = null, int _timeout = 15000)
        {
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => true; // allow for me to see my request

            string requestString = string.Format("https://{0}:{1}", _ipAddress, rIoTShared.Config.WebProperties.WebServerPort) + _endPoint;

            if (_parameters != null)
            {
                // Each pair is appended followed by "&" and the last character is then cut, so
                // {a=1, b=2} gives "?a=1&b=2"; an empty dictionary yields "?" and the cut removes
                // that too.
                requestString += "?";
                foreach (KeyValuePair<string, string> kvp in _parameters)
                {
                    requestString += kvp.Key + "=" + kvp.Value + "&";
                }
                requestString = requestString.Substring(0, requestString.Length - 1);
            }

            // This is a process-wide setting and is reapplied on every build.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // The certificate is read from the embedded resource on the first call only.
            if (certificate == null)
            {
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(pkcs12CertificateName);
                byte[] manifestResourceBytes = new byte[manifestResourceStream.Length];
                manifestResourceStream.Read(manifestResourceBytes, 0, manifestResourceBytes.Length);
                certificate = new X509Certificate2(manifestResourceBytes, certificatePass);
            }

            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(requestString);
            // The certificate is presented to the target during the TLS handshake.
            request.ClientCertificates = new X509Certificate2Collection(new X509Certificate2[] { certificate });
            request.ContentType = "text/plain";
            request.Method = _method;
            request.Timeout = _timeout;

            // A body is written only for PUT; any other method ignores _bodyParameters.
            if (_method == "PUT" && _bodyParameters != null) {
                request.GetRequestStream().Write(_bodyParameters, 0, _bodyParameters.Length);
            }

            return request;
        }

        public static void AbortCurrentRequest()
        {
            // Does nothing when no request has been sent yet or when the last endpoint is in
            // either do-not-abort list.
            if (currentRequest != null && !rIoTShared.Endpoints.rIoTEndpoints.DoNotAbortGetEndpoints.Contains(currentRequestEndpoint) && !rIoTShared.Endpoints.rIoTEndpoints.DoNotAbortPutEndpoints.Contains(currentRequestEndpoint))
            {
                // The blocked GetResponse then throws a WebException with status RequestCanceled,
                // which SendMessageToTarget turns into null.
                currentRequest.Abort();
            }
        }

        public static bool SendNameToTarget(string _ipAddress, string _targetName)
        {
            // The name is sent as the UTF-8 body; a null response inside using is allowed by C#
            // and is simply not disposed.
            using (HttpWebResponse response = SendMessageToTarget(_ipAddress, "/putnewname", "PUT", null, Encoding.UTF8.GetBytes(_targetName)))
            {
                if (response == null)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Target did not respond to message sent."));
                    return false;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error updating selected target's name."));
                    return false;
                }
                return true;
            }
        }

        public static bool SendHardwareTypeToTarget(string _ipAddress, rIoTCommon.HardwareType _hardwareType)
        {
            // The body is the enum member's name as text, not its numeric value.
            using (HttpWebResponse response = SendMessageToTarget(_ipAddress, "/putnewhardwaretype", "PUT", null, Encoding.UTF8.GetBytes(Enum.GetName(typeof(rIoTCommon.HardwareType), _hardwareType))))
            {
                if (response == null)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Target did not respond to message sent."));
                    return false;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error updating selected target's hardware type."));
                    return false;
                }
                return true;
            }
        }

        public static bool SendLoggingModeToTarget(string _ipAddress, bool _loggingMode)
        {
            // bool.ToString sends "True" or "False".
            using (HttpWebResponse response = SendMessageToTarget(_ipAddress, "/putnewloggingmode", "PUT", null, Encoding.UTF8.GetBytes(_loggingMode.ToString())))
            {
                if (response == null)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Target did not respond to message sent."));
                    return false;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error updating selected target's logging mode."));
                    return false;
                }
                return true;
            }
        }

        public static void StartSession(TargetInfo _targetInfo)
        {
            // State is set before the timer starts so the immediate ping below passes the session
            // check.
            State = SessionState.SessionInProgress;

            ConnectedTargetInfo = _targetInfo;
            // License logs received with the initial target info are forwarded to the event list.
            if (ConnectedTargetInfo.LicensingLogs != null)
            {
                List<rIoTEvent> newLogs = ConnectedTargetInfo.LicensingLogs.ToList();
                ExplorerForm.EventsHelper.NewEvents(newLogs);
            }

            // Clears a flag left over from an earlier EndSession; otherwise the first real missed
            // ping of this session would be ignored.
            pingFailedBecauseRequestCancelled = false;
            pingTimer = new System.Timers.Timer();
            pingTimer.Interval = 1000;
            pingTimer.Elapsed += pingTimer_Elapsed;
            pingTimer.Start();

            // Runs one tick at once on the calling thread instead of waiting a second; it still
            // returns early if a message was answered within MsBetweenPings.
            pingTimer_Elapsed(null, null);

            // The message box is shown on the UI thread of the main form.
            rIoTUi.UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, delegate
            {
                MessageBox.Show(ExplorerForm.GRef, "Successfully connected to the target named \"" + _targetInfo.Properties.Name + "\" with IP address " + _targetInfo.IpAddress + ".", "Starting Session", MessageBoxButtons.OK, MessageBoxIcon.Information);
            });
        }

        private static void pingTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (pingTimerLockObj)
                {
                    // Throttle: ticks come every second but a ping goes out only after
                    // MsBetweenPings of silence; with 5000 and a reply 3 s ago the tick returns.
                    if ((DateTime.Now - timeOfLastMessageSent).TotalMilliseconds < rIoTConfig.GRef.MiscProperties.MsBetweenPings)
                    {
                        return; // note that stuff was just sent, so no ping is needed right now
                    }

                    // Ticks already queued when EndSession set NoSession exit here.
                    if (State != SessionState.SessionInProgress)
                    {
                        return;
                    }

                    using (HttpWebResponse response = SendMessageToConnectedTarget("/putping", "PUT"))
                    {
                        if (response == null)
                        {
                            // The null came from the abort in EndSession; the flag is consumed and
                            // nothing is counted.
                            if (pingFailedBecauseRequestCancelled)
                            {
                                pingFailedBecauseRequestCancelled = false;

                                return;
                            }
                            
                            missedPings += 1;
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "The connected target did not respond to a ping. Missed number of pings: " + missedPings));

                            // With a maximum of 3, the third consecutive null ends the session
                            // with the timeout message; EndSession runs while this lock is still
                            // held.
                            if (missedPings >= rIoTConfig.GRef.MiscProperties.MaxNumberMissedPings)
                            {
                                EndSession(true);
                            }
                            
                            return;
                        }

                        using (StreamReader responseReader = new StreamReader(response.GetResponseStream()))
                        {
                            if (responseReader == null)
                            {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The ping message response stream that was sent from the target is corrupted."));
                                return;
                            }
                            
                            // get logs
                            try
                            {
                                string currentLine = string.Empty;
                                // An empty reply returns without ContinueSession, so the miss
                                // count is not reset.
                                if (string.IsNullOrEmpty(currentLine = responseReader.ReadLine()))
                                {
                                    return;
                                }

                                // Only the first line is read; the whole reply is expected as one
                                // JSON line.
                                PingMessageWrapper pingJsonWrapper = JsonConvert.DeserializeObject<PingMessageWrapper>(currentLine.Trim());
                                
                                if (pingJsonWrapper == null)
                                {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The ping message wrapper JSON that was sent from the target was malformed, object corrupted."));
                                    return; // this should never happen, but if it does, corruption is a possibility
                                }
                                
                                // License fields are copied onto the shared target info before the
                                // main form refreshes its license display.
                                ConnectedTargetInfo.LicenseStatus = pingJsonWrapper.LicenseStatus;
                                ConnectedTargetInfo.LicenseTimeLeft = pingJsonWrapper.LicenseTimeLeft;
                                ExplorerForm.GRef.RefreshConnectedTargetLicenseStatus(); // bit hacky but oh well
                                if(pingJsonWrapper.LicensingLogs != null)
                                {
                                    List<rIoTEvent> newLogs = pingJsonWrapper.LicensingLogs.ToList();
                                    ExplorerForm.EventsHelper.NewEvents(newLogs);
                                }
                            
                                // lock cannot take a null reference, so when the field is null the
                                // new value is assigned without locking.
                                if (LatestServiceTaskBenchmarks != null)
                                {
                                    lock (LatestServiceTaskBenchmarks)
                                    {
                                        LatestServiceTaskBenchmarks = pingJsonWrapper.ServiceTaskBenchmarks;
                                    }
                                }
                                else
                                {
                                    LatestServiceTaskBenchmarks = pingJsonWrapper.ServiceTaskBenchmarks;
                                }
                            
                                if (pingJsonWrapper.Logs != null)
                                {
                                    List<rIoTEvent> newLogs = pingJsonWrapper.Logs.ToList();
                                    ExplorerForm.EventsHelper.NewEvents(newLogs);
                                }
                            }
                            catch
                            {
                                
                            }

                            // Parse errors are swallowed just above, so the session continues
                            // whenever the status is OK; any other status ends it with the timeout
                            // message.
                            if (response.StatusCode != HttpStatusCode.OK)
                            {
                                EndSession(true);
                            }
                            else
                            {
                                ContinueSession();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any unexpected exception ends the session first, then shows the full exception
                // text in an error dialog.
                EndSession(true);
                
                rIoTUi.ExtendedErrorForm errorForm = new rIoTUi.ExtendedErrorForm("There was an error with sending a ping to the connected target: " + ex.ToString(), true);
                errorForm.ShowDialog(ExplorerForm.GRef);
            }
        }

        private static void ContinueSession()
        {
            // A null timer means EndSession already ran, so a late reply cannot reset the miss
            // count or bring the state back.
            if(pingTimer != null)
            {
                missedPings = 0;
                State = SessionState.SessionInProgress;
            }
        }

        public static void EndSession(bool _timeOut)
        {
            try
            {
                // Repeated calls stop here, but the finally block still runs, so the target info
                // is cleared and the UI refreshed each time.
                if (pingTimer == null)
                {
                    return;
                }

                pingTimer.Stop();
                pingTimer.Dispose();
                pingTimer = null;
                // Marks the ping being aborted below so its null result is not counted as a miss.
                pingFailedBecauseRequestCancelled = true;

                AbortCurrentRequest(); // note: not in sendmessagelock, should fail anyway and just return out

                missedPings = 0;

                // Closed before the ending message is shown: under Mono a modal form under
                // another modal one does not close.
                if (Application.OpenForms["ViewDynamicGraphicsForm"] != null) // hacky...
                {
                    // BeginInvoke queues the close on the form's own thread without blocking this
                    // one, which may be the timer thread holding the ping lock.
                    rIoTUi.UtilityMethods.BeginInvokeIfRequired(Application.OpenForms["ViewDynamicGraphicsForm"], delegate {
                        Application.OpenForms["ViewDynamicGraphicsForm"].Close();
                    });
                }
                if (Application.OpenForms["ConnectedTargetPropertiesForm"] != null)
                {
                    rIoTUi.UtilityMethods.BeginInvokeIfRequired(Application.OpenForms["ConnectedTargetPropertiesForm"], delegate {
                        Application.OpenForms["ConnectedTargetPropertiesForm"].Close();
                    });
                }
                
                // _timeOut chooses between the warning for missed pings and the information
                // message for a normal disconnect.
                if (_timeOut)
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "The connected target failed to respond to too many pings, ending session."));

                    rIoTUi.UtilityMethods.BeginInvokeIfRequired(ExplorerForm.GRef, delegate
                    {
                        MessageBox.Show(ExplorerForm.GRef, "The connected target failed to respond to too many pings, ending session.", "Ending Session", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
                }
                else
                {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Disconnecting from the connected target, ending session."));

                    rIoTUi.UtilityMethods.BeginInvokeIfRequired(ExplorerForm.GRef, delegate
                    {
                        MessageBox.Show(ExplorerForm.GRef, "Disconnecting from the connected target, ending session.", "Ending Session", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                }

                // State changes after the messages are queued; timer ticks already queued see
                // NoSession and return.
                State = SessionState.NoSession;

                // Cancels any pending device, stream or script refresh tied to the session.
                if (ExplorerForm.RefreshDeviceCancellationTokenSource != null)
                {
                    ExplorerForm.RefreshDeviceCancellationTokenSource.Cancel();
                }
                if (ExplorerForm.RefreshStreamCancellationTokenSource != null)
                {
                    ExplorerForm.RefreshStreamCancellationTokenSource.Cancel();
                }
                if (ExplorerForm.RefreshScriptCancellationTokenSource != null)
                {
                    ExplorerForm.RefreshScriptCancellationTokenSource.Cancel();
                }

                string log;
                // The project is saved on every session end, and a failed save is reported in a
                // modal dialog.
                if (!ExplorerDriver.SaveExistingProject(out log))
                {
                    rIoTUi.ExtendedErrorForm errorForm = new rIoTUi.ExtendedErrorForm("There was an error with saving the project: " + log, true);
                    errorForm.ShowDialog(ExplorerForm.GRef);
                }
            }
            finally
            {
                // Runs on every path, including the early return and any exception above.
                ConnectedTargetInfo = null;
                ExplorerForm.GRef.RefreshUi(null);
                ExplorerForm.GRef.RefreshConnectedTargetLicenseStatus();
            }
        }
    }
}
