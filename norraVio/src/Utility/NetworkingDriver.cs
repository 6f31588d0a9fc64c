/*
 * Drives the explorer's network work with rIoT targets: it finds them on the local network,
 * connects and disconnects, and moves the config and asset files between this machine and the
 * connected target. A scan runs in four steps: the user picks broadcast addresses, UDP broadcasts
 * go out while an async receive loop collects the addresses that reply, each of those is asked for
 * its info over HTTP, and the found targets are offered in a wizard. Transfers to the target stop
 * its engine, send each selected category as JSON over HTTP PUT, then ask for an engine restart.
 * Transfers from the target replace local files and the global config. Initialize must run first,
 * because every JsonConvert call here relies on the settings it installs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using NoFlickerTableLayoutPanel;
using Newtonsoft.Json;
using rIoTCommon;
using rIoTShared;
using rIoTShared.JsonClassObjects;
using rIoTUi;
using rIoTUi.Wizard;
using norraVio.Forms;
using norraVio.WizardTemplates.ChooseTarget;
using norraVio.WizardTemplates.ChooseNetworkInterfaces;
using norraVio.WizardTemplates.DownloadOrUploadAssets;

namespace norraVio.Utility {
    public static class NetworkingDriver {
        /// <summary>
        /// Shared JSON settings. They are passed explicitly when the config is sent or read, and
        /// are also installed as the Json.NET global default, so both sides of a transfer serialize
        /// the same way.
        /// </summary>
        private static JsonSerializerSettings defaultSettings;
        /// <summary>
        /// Addresses that answered the current scan. The receive callback fills it on a thread-pool
        /// thread while the broadcast loop and ProcessFoundTargets enumerate it, which is why a
        /// concurrent queue is used. It is replaced at the start of each scan.
        /// </summary>
        private static ConcurrentQueue<IPAddress> discoveredTargets;

        /// <summary>
        /// Exact payload a target must send back to be counted. The comparison is ordinal and
        /// case-sensitive, and the payload must contain nothing else.
        /// </summary>
        private const string c_expectedTargetResponse = "riotTarget";

        /// <summary>
        /// Builds the shared serializer settings and makes them the process-wide default.
        /// TypeNameHandling.Auto writes a $type only where the runtime type differs from the
        /// declared one, and ConfigTypesBinder resolves those names when reading.
        /// PreserveReferencesHandling.Objects adds $id and $ref markers. A peer that reads or
        /// writes the config must therefore use matching settings.
        /// </summary>
        public static void Initialize() {
            defaultSettings = new JsonSerializerSettings {
                Formatting = Formatting.None,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                TypeNameHandling = TypeNameHandling.Auto,
                TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                SerializationBinder = new rIoTShared.Config.ConfigTypesBinder()
            };

            // From here on, every JsonConvert call made without explicit settings uses these
            // settings, including the TargetInfo, ExtensionsDirectory, FirmwareDirectory and
            // GraphicsDirectory calls below.
            JsonConvert.DefaultSettings = () => { return defaultSettings; };
        }

        #region Connect to target

        /// <summary>
        /// Runs the whole scan on a thread-pool thread so the UI stays responsive. Every dialog it
        /// opens is marshalled to the UI thread through ExplorerForm.GRef. Any exception in the
        /// scan ends up in the error form below and not in the caller's awaited task.
        /// </summary>
        public static async Task ScanNetworkForTargets() {
            await Task.Run(() => {
                try {
                    // Shows a modal dialog and blocks this worker until the user has picked, so an
                    // empty list means that nothing was chosen or that the dialog was cancelled.
                    List<IPAddress> selectedBroadcastIpAddresses = SelectBroadcastIpAddresses();
                    if (selectedBroadcastIpAddresses.Count == 0) {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "No network interface was selected to broadcast on, scan cancelled."));
                        return;
                    }

                    UdpBroadcastToDiscoverTargets(selectedBroadcastIpAddresses);
                    // Reads the queue filled during broadcasting. This only works because the
                    // broadcast loop sleeps after its last send, which gives late replies time to
                    // arrive.
                    ProcessFoundTargets();

                    if (ChooseTargetProps.FoundTargets.Count == 0) {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Scan completed. No available rIoT targets were found on the local network."));
                        return;
                    }

                    // Chooses singular or plural wording, for example "2 available rIoT targets
                    // were found" versus "1 available rIoT target was found".
                    string msg = (ChooseTargetProps.FoundTargets.Count > 1) ? "Scan completed. " + ChooseTargetProps.FoundTargets.Count + " available rIoT targets were found on the local network." : "Scan completed. " + ChooseTargetProps.FoundTargets.Count + " available rIoT target was found on the local network.";
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, msg));

                    // The target chooser is a new WizardForm stored in the shared
                    // ExplorerForm.Wizard slot, which replaces any earlier wizard reference. It is
                    // built and shown on the UI thread.
                    UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, () => {
                        ExplorerForm.Wizard = new WizardForm {
                            StartPosition = FormStartPosition.CenterParent,
                            Text = "Choose Local Target"
                        };

                        ExplorerForm.Wizard.WizardPages.Add(1, new ChooseTargetPage1());

                        ExplorerForm.Wizard.LoadWizard();
                        ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
                    });
                }
                catch (Exception ex) {
                    // The message text points at a version mismatch, because the parse failures in
                    // ProcessFoundTargets are the usual cause of errors here.
                    ExtendedErrorForm ue = new ExtendedErrorForm("There was an error with network scan for rIoT targets, ensure the target you are trying to connect to is running the latest version. Error: " + ex.ToString(), true);
                    ue.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Derives one IPv4 broadcast address for each unicast address on every interface that has
        /// at least one gateway, then lets the user choose among them. It returns the chosen list,
        /// which is empty when nothing was chosen or the dialog was not confirmed.
        /// </summary>
        private static List<IPAddress> SelectBroadcastIpAddresses() {
            List<IPAddress> potentialBroadcastIpAddresses = new List<IPAddress>();
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces()) {
                // Interfaces with no gateway are skipped entirely, so an isolated link with no
                // default route is never offered.
                if (networkInterface.GetIPProperties().GatewayAddresses.Count > 0) {
                    foreach (UnicastIPAddressInformation addressInformation in networkInterface.GetIPProperties().UnicastAddresses) {
                        if (addressInformation.IPv4Mask.ToString() == "0.0.0.0")
                            continue;

                        byte[] maskBytes = addressInformation.IPv4Mask.GetAddressBytes();
                        byte[] addyBytes = addressInformation.Address.GetAddressBytes();

                        // GetAddressBytes returns network (big-endian) order, but BitConverter
                        // reads in machine order. Reversing on little-endian machines makes the
                        // uint match the dotted form, so the bit masks below line up with the
                        // octets.
                        if (BitConverter.IsLittleEndian) {
                            Array.Reverse(maskBytes);
                            Array.Reverse(addyBytes);
                        }

                        uint maskUint = BitConverter.ToUInt32(maskBytes, 0);
                        uint addyUint = BitConverter.ToUInt32(addyBytes, 0);

                        byte[] networkBytes = BitConverter.GetBytes((addyUint & maskUint) | ~maskUint);

                        // Reverses back to network order so that networkBytes[0] is the first
                        // dotted octet.
                        if (BitConverter.IsLittleEndian) {
                            Array.Reverse(networkBytes);
                        }

                        // Rebuilds the dotted string and parses it again. An address therefore
                        // reaches the list only if it parses as a valid IPAddress.
                        string broadcastAddyString = Convert.ToString(networkBytes[0]) + "." +
                                                     Convert.ToString(networkBytes[1]) + "." +
                                                     Convert.ToString(networkBytes[2]) + "." +
                                                     Convert.ToString(networkBytes[3]);

                        if (IPAddress.TryParse(broadcastAddyString, out IPAddress res)) {
                            potentialBroadcastIpAddresses.Add(res);
                        }
                    }
                }
            }

            // Reset before the dialog opens, so a stale choice from an earlier scan can never be
            // returned.
            ChooseNetworkInterfacesProps.ChosenNetworkInterfaces = new List<IPAddress>();

            UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, () => {
                ExplorerForm.Wizard = new WizardForm {
                    StartPosition = FormStartPosition.CenterParent
                };
                // A no-op completion handler. The result is read from ChosenNetworkInterfaces
                // after ShowDialog returns.
                ExplorerForm.Wizard.WizardCompleted += () => { };
                ExplorerForm.Wizard.Text = "Choose Broadcast IP Addresses";

                ExplorerForm.Wizard.WizardPages.Add(1, new ChooseNetworkInterfacesPage1(potentialBroadcastIpAddresses));

                ExplorerForm.Wizard.LoadWizard();

                // Any close other than OK, such as cancel or the window's close box, throws away
                // whatever the page chose. The scan is then cancelled upstream.
                if (ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef) != DialogResult.OK) {
                    ChooseNetworkInterfacesProps.ChosenNetworkInterfaces = new List<IPAddress>();
                }
            });

            // Read after the UI-thread call above, so the value depends on the modal dialog having
            // closed by the time that call returns.
            return ChooseNetworkInterfacesProps.ChosenNetworkInterfaces;
        }

        /// <summary>
        /// Sends repeated UDP broadcasts to each chosen address while an async receive loop
        /// collects replies into discoveredTargets. The socket stays open when the method returns.
        /// A callback that is still pending can therefore keep adding addresses while
        /// ProcessFoundTargets enumerates the queue.
        /// </summary>
        private static void UdpBroadcastToDiscoverTargets(List<IPAddress> _selectedBroadcastIpAddresses) {
            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Scanning the network for rIoT targets. This may take a few seconds."));

            // A fresh queue per scan, so targets found by an earlier scan are neither reported nor
            // echoed in the payload.
            discoveredTargets = new ConcurrentQueue<IPAddress>();

            int port = 52958;
            // EnableBroadcast must be set, or sending to a broadcast address fails.
            UdpClient udpClient = new UdpClient {
                EnableBroadcast = true
            };
            // Port 0 lets the OS pick an ephemeral local port. Targets reply to that port, which
            // is where the receive loop listens.
            udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, 0));
            // Receiving is armed before the first send, so a reply to the very first broadcast is
            // not lost.
            udpClient.BeginReceive(UdpClientAsyncReceive, udpClient);

            foreach (IPAddress broadcastIpAddress in _selectedBroadcastIpAddresses) {
                // Each address gets NumberOfBroadcasts sends spaced MsBetweenBroadcasts apart. For
                // example, 2 addresses × 3 broadcasts × 500 ms is about 3 seconds of blocking on
                // this worker thread.
                for (uint i = 0; i < rIoTConfig.GRef.MiscProperties.NumberOfBroadcasts; i++) {
                    try {
                        string discoveredTargetsIncoming = string.Empty;
                        foreach (IPAddress addy in discoveredTargets) {
                            discoveredTargetsIncoming += addy.ToString() + ",";
                        }

                        byte[] broadcastBytes = Encoding.ASCII.GetBytes(discoveredTargetsIncoming);
                        // A failed send is swallowed and the loop still sleeps and moves on, so
                        // one bad interface does not stop broadcasts to the others.
                        udpClient.Send(broadcastBytes, broadcastBytes.Length, new IPEndPoint(broadcastIpAddress, port));
                    }
                    catch {
                    }

                    // The sleep also follows the final send, which leaves one more interval for
                    // replies to arrive before the caller reads the queue.
                    System.Threading.Thread.Sleep(rIoTConfig.GRef.MiscProperties.MsBetweenBroadcasts);
                }
            }
        }

        /// <summary>
        /// Completion callback for BeginReceive. It runs on a thread-pool thread once for each
        /// datagram and re-arms itself every time, so it keeps receiving until the socket fails or
        /// is closed.
        /// </summary>
        private static void UdpClientAsyncReceive(IAsyncResult _result) {
            UdpClient udpClient = _result.AsyncState as UdpClient;
            // This endpoint is a placeholder. EndReceive overwrites it with the sender's address,
            // and that address is the value recorded.
            IPEndPoint responseIpAddress = new IPEndPoint(IPAddress.Any, 0);

            // ASCII decoding turns any non-ASCII byte into '?', so such a payload can never match
            // the expected response.
            string recvDataAscii = Encoding.ASCII.GetString(udpClient.EndReceive(_result, ref responseIpAddress));
            // Re-armed before the payload is checked. A second datagram that arrives while this
            // one is being handled is then still picked up.
            udpClient.BeginReceive(UdpClientAsyncReceive, udpClient);

            // Both the exact payload and a not-yet-seen sender are required. IPAddress compares by
            // value, so repeat replies to the later broadcasts add nothing.
            if (recvDataAscii == c_expectedTargetResponse && !discoveredTargets.Contains(responseIpAddress.Address)) {
                discoveredTargets.Enqueue(responseIpAddress.Address);
            }
        }

        /// <summary>
        /// Asks each discovered address for its TargetInfo with HTTP GET /getinfo, one at a time
        /// and with a 15000 ms timeout each, so n silent targets can take up to n × 15 s. Only
        /// targets whose reply parses and has Properties reach FoundTargets.
        /// </summary>
        private static void ProcessFoundTargets() {
            // Replaced on every scan, so the chooser only ever shows the results of this scan.
            ChooseTargetProps.FoundTargets = new Dictionary<IPAddress, TargetInfo>();

            foreach (IPAddress discoveredTarget in discoveredTargets) {
                try {
                    using (HttpWebResponse response = SessionHandler.SendMessageToTarget(discoveredTarget.ToString(), "/getinfo", "GET", null, null, 15000)) {
                        if (response == null) {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "Target with IP address " + discoveredTarget.ToString() + " did not respond to the initialization request."));
                            continue;
                        }

                        using (StreamReader streamReader = new StreamReader(response.GetResponseStream())) {
                            if (streamReader == null) {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "No response stream was returned from the target with IP address " + discoveredTarget.ToString() + "."));
                                continue;
                            }

                            // Uses the global settings from Initialize, so a TargetInfo that
                            // carries $type or $id markers is read as the target wrote it.
                            TargetInfo ti = JsonConvert.DeserializeObject<TargetInfo>(streamReader.ReadToEnd());
                            if (ti == null) {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Target info JSON was malformed, target info object corrupted, try connecting again."));
                                continue;
                            }

                            // A reply without Properties is rejected, because later code such as
                            // the restart message reads ConnectedTargetInfo.Properties.
                            if (ti.Properties == null) {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with communicating with the target with IP address " + discoveredTarget.ToString() + ", could not parse initialization message, ensure that the target is running the latest version."));
                                continue;
                            }

                            // A missing hash or version only raises a warning, and the target is
                            // still added. Because of the else-if, a reply missing both produces
                            // just the hash warning.
                            if (string.IsNullOrEmpty(ti.ConfigSha256Hash)) {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "The target did not respond with its SHA-256 equality check hash, this could be an indication that the configuration is corrupt and must be overwritten."));
                            }
                            else if (string.IsNullOrEmpty(ti.Version)) {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "The target did not communicate its version, this could be an indication that the configuration is corrupt and must be overwritten."));
                            }

                            // This check runs even when the version is empty, so such a target can
                            // get both a warning and this error.
                            if (!ExplorerDriver.CheckVersionCompatibility(ti.Version)) {
                                ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, string.Format("Target is running a different version ({0}) than the local version. This may cause some incompatibility.", ti.Version)));
                            }

                            // Dictionary.Add throws on a repeated address. The catch below would
                            // then log that target as unparseable.
                            ChooseTargetProps.FoundTargets.Add(discoveredTarget, ti);
                        }
                    }
                }
                catch {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error trying to communicate with the target with IP address " + discoveredTarget.ToString() + ", could not parse initialization message, ensure that the target is running the latest version."));
                }
            }
        }

        /// <summary>
        /// Opens the manual connection form on the UI thread. connectLocal is passed through to the
        /// form unchanged.
        /// </summary>
        public static async Task ConnectToSpecificTarget(bool connectLocal) {
            await Task.Run(() => {
                try {
                    UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, () => {
                        ConnectToSpecificTargetForm connectForm = new ConnectToSpecificTargetForm(connectLocal) {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        connectForm.ShowDialog(ExplorerForm.GRef);
                    });
                }
                catch (Exception ex) {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error connecting to target: " + ex.ToString()));
                }
            });
        }

        /// <summary>
        /// Ends the session off the UI thread. Failures are logged as events and not rethrown.
        /// </summary>
        public static async Task DisconnectFromTarget() {
            await Task.Run(() => {
                try {
                    SessionHandler.EndSession(false);
                }
                catch (Exception ex) {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error disconnecting from target: " + ex.ToString()));
                }
            });
        }

        /// <summary>
        /// Sends the in-memory config in three steps: stop engine, PUT the config, restart engine.
        /// If the stop fails it returns at once, so neither the config nor a restart is sent.
        /// </summary>
        public static async Task DownloadrIoTConfigToTarget() {
            await Task.Run(() => {
                try {
                    using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putstopengine", "PUT", null, null, 15000)) {
                        if (response == null || response.StatusCode != HttpStatusCode.OK) {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with stopping the connected target's engine, cannot continue to download rIoTConfig."));
                            return;
                        }
                        else {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Stopped the connected target's engine."));
                        }
                    }

                    // The success box is posted with BeginInvoke, so the restart request below
                    // goes out without waiting for the user to dismiss it.
                    if (SendrIoTConfig()) {
                        UtilityMethods.BeginInvokeIfRequired(ExplorerForm.GRef, () => {
                            MessageBox.Show(ExplorerForm.GRef, "Downloaded the current rIoTConfig to the connected target.", "Download rIoTConfig Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        });
                    }

                    // The restart is requested even when SendrIoTConfig returned false, so a
                    // failed send still leaves the engine running.
                    using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putrestartengine", "PUT", null, null, 15000)) {
                        if (response == null || response.StatusCode != HttpStatusCode.OK) {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with restarting connected target's engine."));
                        }
                        else {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Restarting the connected target's engine."));
                        }
                    }
                }
                catch (Exception ex) {
                    ExtendedErrorForm ue = new ExtendedErrorForm("There was an error with downloading the current rIoTConfig to the connected target: " + ex.ToString(), true);
                    ue.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Replaces the global config with the target's copy. The UI is reloaded only on success,
        /// after the message box, so controls rebuild from the new config.
        /// </summary>
        public static async Task UploadrIoTConfigFromTarget() {
            await Task.Run(() => {
                try {
                    if (GetrIoTConfig()) {
                        UtilityMethods.BeginInvokeIfRequired(ExplorerForm.GRef, () => {
                            MessageBox.Show(ExplorerForm.GRef, "Uploaded the current rIoTConfig from the connected target.", "Upload rIoTConfig Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ExplorerForm.GRef.LoadUi();
                        });
                    }
                }
                catch (Exception ex) {
                    ExtendedErrorForm ue = new ExtendedErrorForm("There was an error with uploading the rIoTConfig from connected target: " + ex.ToString(), true);
                    ue.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Opens the asset selection wizard. The transfer itself runs from the WizardCompleted
        /// handler, so closing the wizard without completing it sends nothing.
        /// </summary>
        public static async Task DownloadAssetsToTarget() {
            await Task.Run(() => {
                try {
                    UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, () => {
                        ExplorerForm.Wizard = new WizardForm {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        ExplorerForm.Wizard.WizardCompleted += () => {
                            DownloadSelectedAssetsToTarget();
                        };
                        ExplorerForm.Wizard.Text = "Select Assets To Download To Target";

                        ExplorerForm.Wizard.WizardPages.Add(1, new DownloadOrUploadAssetsPage1());

                        ExplorerForm.Wizard.LoadWizard();
                        ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
                    });
                }
                catch (Exception ex) {
                    ExtendedErrorForm ue = new ExtendedErrorForm("There was an error with downloading the selected assets to the connected target: " + ex.ToString(), true);
                    ue.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Stops the engine, sends each category flagged in DownloadOrUploadAssetsProps in a fixed
        /// order (config, extensions, firmware, graphics), then requests a restart. A failed
        /// category is logged and the next one still runs. Only a failed engine stop or an
        /// exception ends the run early.
        /// </summary>
        private static void DownloadSelectedAssetsToTarget() {
            try {
                using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putstopengine", "PUT", null, null, 15000)) {
                    if (response == null || response.StatusCode != HttpStatusCode.OK) {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with stopping the connected target's engine, cannot continue to download assets."));
                        return;
                    }
                    else {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Stopped the connected target's engine."));
                    }
                }

                if (DownloadOrUploadAssetsProps.rIoTConfigFile) {
                    // The result is ignored. A failed config send is logged inside SendrIoTConfig
                    // and the remaining categories still go out.
                    SendrIoTConfig();
                }

                if (DownloadOrUploadAssetsProps.ExtensionFiles) {
                    // Each of the four extension directories becomes a name-to-bytes map of its
                    // top-level files; subdirectories are not read. Json.NET writes the byte
                    // arrays as base64 strings in the request body.
                    Dictionary<string, byte[]> runtimeLibFiles = new Dictionary<string, byte[]>();
                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.RuntimeLibsDirectory)) {
                        runtimeLibFiles.Add(Path.GetFileName(filename), File.ReadAllBytes(filename));
                    }

                    Dictionary<string, byte[]> auxLibFiles = new Dictionary<string, byte[]>();
                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.AuxLibsDirectory)) {
                        auxLibFiles.Add(Path.GetFileName(filename), File.ReadAllBytes(filename));
                    }

                    Dictionary<string, byte[]> genericRuntimeConfigFiles = new Dictionary<string, byte[]>();
                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.GenericRuntimeConfigsDirectory)) {
                        genericRuntimeConfigFiles.Add(Path.GetFileName(filename), File.ReadAllBytes(filename));
                    }

                    Dictionary<string, byte[]> genericDeviceConfigFiles = new Dictionary<string, byte[]>();
                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.GenericDeviceConfigsDirectory)) {
                        genericDeviceConfigFiles.Add(Path.GetFileName(filename), File.ReadAllBytes(filename));
                    }

                    string extensionsDirectorySerialized = JsonConvert.SerializeObject(new ExtensionsDirectory(runtimeLibFiles, auxLibFiles, genericRuntimeConfigFiles, genericDeviceConfigFiles));
                    using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putextensions", "PUT", null, Encoding.UTF8.GetBytes(extensionsDirectorySerialized), 15000)) {
                        if (response == null || response.StatusCode != HttpStatusCode.OK) {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with downloading the current extensions to the connected target."));
                        }
                        else {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Downloaded the current extensions to the connected target."));
                        }
                    }
                }

                if (DownloadOrUploadAssetsProps.FirmwareFiles) {
                    // The dialog is created here but shown through InvokeIfRequired, because
                    // folder dialogs need the UI thread. Cancelling it skips firmware and nothing
                    // else.
                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog {
                        Description = "Select the directory containing the firmware you wish to download to the target."
                    };
                    UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, () => {
                        if (folderBrowserDialog.ShowDialog(ExplorerForm.GRef) == DialogResult.OK) {
                            Dictionary<string, byte[]> firmwareFiles = new Dictionary<string, byte[]>();
                            foreach (string filename in Directory.GetFiles(folderBrowserDialog.SelectedPath)) {
                                firmwareFiles.Add(Path.GetFileName(filename), File.ReadAllBytes(filename));
                            }

                            string firmwareDirectorySerialized = JsonConvert.SerializeObject(new FirmwareDirectory(firmwareFiles));
                            using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putfirmware", "PUT", null, Encoding.UTF8.GetBytes(firmwareDirectorySerialized), 15000)) {
                                if (response == null || response.StatusCode != HttpStatusCode.OK) {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with downloading the firmware to the connected target."));
                                    // This return only leaves the lambda. Graphics and the engine
                                    // restart below still run after a failed firmware send.
                                    return;
                                }
                                else {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Downloaded the selected fimware to the connected target."));
                                }
                            }
                        }
                    });
                }

                if (DownloadOrUploadAssetsProps.GraphicsFiles) {
                    Dictionary<string, byte[]> graphicsFiles = new Dictionary<string, byte[]>();
                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.GraphicsDirectory)) {
                        graphicsFiles.Add(Path.GetFileName(filename), File.ReadAllBytes(filename));
                    }

                    string graphicsDirectorySerialized = JsonConvert.SerializeObject(new GraphicsDirectory(graphicsFiles));
                    using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putgraphics", "PUT", null, Encoding.UTF8.GetBytes(graphicsDirectorySerialized), 15000)) {
                        if (response == null || response.StatusCode != HttpStatusCode.OK) {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with downloading the graphics files to the connected target."));
                        }
                        else {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Downloaded the current graphics files to the connected target."));
                        }
                    }
                }

                // A hard restart is expected only when extensions or firmware were sent. It
                // changes just the logged message for Linux targets, and the same restart request
                // is sent in every case.
                bool restartIsHard = DownloadOrUploadAssetsProps.ExtensionFiles || DownloadOrUploadAssetsProps.FirmwareFiles;
                using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putrestartengine", "PUT", null, null, 15000)) {
                    if (response == null || response.StatusCode != HttpStatusCode.OK) {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with restarting connected target's engine."));
                    }
                    else {
                        if (restartIsHard && SessionHandler.ConnectedTargetInfo.Properties.EnvironmentType == EnvironmentType.Linux) {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "The connected target's engine will undergo a hard restart in the next few seconds."));
                        }
                        else {
                            ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Restarting the connected target's engine."));
                        }
                    }
                }

                // The UI refresh runs on every path that gets past the engine stop, whatever the
                // individual categories returned.
                ExplorerForm.GRef.RefreshUi(null);
            }
            catch (Exception ex) {
                ExtendedErrorForm ue = new ExtendedErrorForm("There was an error with downloading the selected assets to the connected target: " + ex.ToString(), true);
                ue.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// Mirror of DownloadAssetsToTarget. It reuses the same selection page, and the completed
        /// wizard triggers the upload from the target.
        /// </summary>
        public static async Task UploadAssetsFromTarget() {
            await Task.Run(() => {
                try {
                    UtilityMethods.InvokeIfRequired(ExplorerForm.GRef, () => {
                        ExplorerForm.Wizard = new WizardForm {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        ExplorerForm.Wizard.WizardCompleted += () => {
                            UploadSelectedAssetsFromTarget();
                        };
                        ExplorerForm.Wizard.Text = "Select Assets To Upload From Target";

                        ExplorerForm.Wizard.WizardPages.Add(1, new DownloadOrUploadAssetsPage1());

                        ExplorerForm.Wizard.LoadWizard();
                        ExplorerForm.Wizard.ShowDialog(ExplorerForm.GRef);
                    });
                }
                catch (Exception ex) {
                    ExtendedErrorForm ue = new ExtendedErrorForm("There was an error with uploading the selected assets from the connected target: " + ex.ToString(), true);
                    ue.ShowDialog(ExplorerForm.GRef);
                }
            });
        }

        /// <summary>
        /// Pulls each flagged category from the target in the order config, extensions, firmware,
        /// graphics, then refreshes the UI. A null HTTP response skips that category with no event
        /// logged.
        /// </summary>
        private static void UploadSelectedAssetsFromTarget() {
            try {
                if (DownloadOrUploadAssetsProps.rIoTConfigFile) {
                    if (GetrIoTConfig()) {
                        UtilityMethods.BeginInvokeIfRequired(ExplorerForm.GRef, () => {
                            MessageBox.Show(ExplorerForm.GRef, "Uploaded the current rIoTConfig from the connected target.", "Upload rIoTConfig Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ExplorerForm.GRef.LoadUi();
                        });
                    }
                }

                if (DownloadOrUploadAssetsProps.ExtensionFiles) {
                    using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getextensions", "GET", null, null, 15000)) {
                        if (response != null) {
                            using (StreamReader streamReader = new StreamReader(response.GetResponseStream())) {
                                ExtensionsDirectory ed = JsonConvert.DeserializeObject<ExtensionsDirectory>(streamReader.ReadToEnd());
                                if (ed == null) {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The sent JSON was malformed and the uploaded extension files object was corrupted."));
                                }
                                else {
                                    // The local directories are emptied only after the payload has
                                    // deserialized to a non-null object. An exception while
                                    // writing the new files leaves the directories partly filled.
                                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.RuntimeLibsDirectory)) {
                                        File.Delete(filename);
                                    }

                                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.AuxLibsDirectory)) {
                                        File.Delete(filename);
                                    }

                                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.GenericRuntimeConfigsDirectory)) {
                                        File.Delete(filename);
                                    }

                                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.GenericDeviceConfigsDirectory)) {
                                        File.Delete(filename);
                                    }

                                    // Path.GetFileName strips any directory part from each key, so
                                    // every file lands directly in its target directory. For
                                    // example, a key "sub/a.dll" is written as "a.dll".
                                    foreach (var file in ed.RuntimeLibFiles) {
                                        File.WriteAllBytes(Path.Combine(ProjectConfig.GRef.RuntimeLibsDirectory, Path.GetFileName(file.Key)), file.Value);
                                    }

                                    foreach (var file in ed.AuxLibFiles) {
                                        File.WriteAllBytes(Path.Combine(ProjectConfig.GRef.AuxLibsDirectory, Path.GetFileName(file.Key)), file.Value);
                                    }

                                    foreach (var file in ed.GenericRuntimeConfigFiles) {
                                        File.WriteAllBytes(Path.Combine(ProjectConfig.GRef.GenericRuntimeConfigsDirectory, Path.GetFileName(file.Key)), file.Value);
                                    }

                                    foreach (var file in ed.GenericDeviceConfigFiles) {
                                        File.WriteAllBytes(Path.Combine(ProjectConfig.GRef.GenericDeviceConfigsDirectory, Path.GetFileName(file.Key)), file.Value);
                                    }

                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Uploaded the extension files from the connected target."));
                                }
                            }
                        }
                    }
                }

                if (DownloadOrUploadAssetsProps.FirmwareFiles) {
                    using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getbinaries", "GET", null, null, 15000)) {
                        if (response != null) {
                            using (StreamReader streamReader = new StreamReader(response.GetResponseStream())) {
                                FirmwareDirectory fd = JsonConvert.DeserializeObject<FirmwareDirectory>(streamReader.ReadToEnd());
                                if (fd == null) {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The sent JSON was malformed and the uploaded firmware was corrupted."));
                                }
                                else {
                                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog {
                                        Description = "Select the directory where you wish the firmware to be uploaded to from the target."
                                    };
                                    // Cancelling the folder dialog discards the firmware already
                                    // downloaded, with no event logged.
                                    if (folderBrowserDialog.ShowDialog(ExplorerForm.GRef) == DialogResult.OK) {
                                        foreach (var file in fd.ExecutableFiles) {
                                            File.WriteAllBytes(Path.Combine(folderBrowserDialog.SelectedPath, Path.GetFileName(file.Key)), file.Value);
                                        }

                                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Uploaded the firmware from the connected target to \"" + folderBrowserDialog.SelectedPath + "\"."));
                                    }
                                }
                            }
                        }
                    }
                }

                if (DownloadOrUploadAssetsProps.GraphicsFiles) {
                    using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getgraphics", "GET", null, null, 15000)) {
                        if (response != null) {
                            using (StreamReader streamReader = new StreamReader(response.GetResponseStream())) {
                                GraphicsDirectory gd = JsonConvert.DeserializeObject<GraphicsDirectory>(streamReader.ReadToEnd());
                                if (gd == null) {
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The sent JSON was malformed and the uploaded graphics files object was corrupted."));
                                }
                                else {
                                    foreach (string filename in Directory.GetFiles(ProjectConfig.GRef.GraphicsDirectory)) {
                                        File.Delete(filename);
                                    }

                                    foreach (var file in gd.GraphicsFiles) {
                                        File.WriteAllBytes(Path.Combine(ProjectConfig.GRef.GraphicsDirectory, Path.GetFileName(file.Key)), file.Value);
                                    }

                                    // Reloads the graphics configuration only after every file has
                                    // been rewritten, so it reads the complete new set.
                                    ProjectConfig.GRef.LoadDynamicGraphicsConfig();
                                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Uploaded the graphics files from the connected target."));
                                }
                            }
                        }
                    }
                }

                ExplorerForm.GRef.RefreshUi(null);
            }
            catch (Exception ex) {
                ExtendedErrorForm ue = new ExtendedErrorForm("There was an error with uploading the selected assets from the connected target: " + ex.ToString(), true);
                ue.ShowDialog(ExplorerForm.GRef);
            }
        }

        /// <summary>
        /// PUTs the serialized global config to /putconfig and returns true only on HTTP 200. On
        /// success it stores the local config's SHA-256 hash as the connected target's hash, so
        /// later equality checks compare against what was just sent.
        /// </summary>
        private static bool SendrIoTConfig() {
            // defaultSettings is passed explicitly, together with compact formatting, so the type
            // names and references match what the target expects when it reads.
            string sRIoTConfig = JsonConvert.SerializeObject(rIoTConfig.GRef, Formatting.None, defaultSettings);

            using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/putconfig", "PUT", null, Encoding.UTF8.GetBytes(sRIoTConfig), 15000)) {
                if (response == null || response.StatusCode != HttpStatusCode.OK) {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "There was an error with downloading the current rIoTConfig to the connected target."));
                    return false;
                }
                else {
                    string currentrIoTConfigHash = string.Empty;
                    // If hashing fails, the error form is shown but the method still returns true,
                    // and an empty hash is stored below.
                    if (!rIoTConfig.GRef.GetSha256Hash(out currentrIoTConfigHash, out string error)) {
                        ExtendedErrorForm ue = new ExtendedErrorForm("There is a problem with the rIoTConfig sent from the connected target. " + error, true);
                        ue.ShowDialog(ExplorerForm.GRef);
                    }

                    SessionHandler.ConnectedTargetInfo.ConfigSha256Hash = currentrIoTConfigHash;

                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Downloaded the current rIoTConfig to the connected target."));
                    return true;
                }
            }
        }

        /// <summary>
        /// GETs /getconfig and, on a non-null parse, replaces the global rIoTConfig.GRef. It then
        /// reinitializes the server interfaces and records the new config's hash for the session.
        /// It returns false without changing any state when the response or its contents are
        /// missing.
        /// </summary>
        private static bool GetrIoTConfig() {
            using (HttpWebResponse response = SessionHandler.SendMessageToConnectedTarget("/getconfig", "GET", null, null, 15000)) {
                if (response == null) {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, "The connected target did not respond to the upload rIoTConfig request."));
                    return false;
                }

                if (response.GetResponseStream() == null) {
                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "No response stream was returned from the connected target."));
                    return false;
                }

                using (var ms = new MemoryStream()) {
                    // The whole body is buffered and decoded as UTF-8 before parsing, the same
                    // encoding SendrIoTConfig uses for its request body.
                    response.GetResponseStream().CopyTo(ms);
                    rIoTConfig tempRIoTConfig = JsonConvert.DeserializeObject<rIoTConfig>(Encoding.UTF8.GetString(ms.ToArray()), defaultSettings);
                    if (tempRIoTConfig == null) {
                        ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "The sent data was malformed and the uploaded rIoTConfig object was corrupted."));
                        return false;
                    }

                    // The global is swapped only after a successful parse, so a malformed reply
                    // leaves the current config untouched.
                    rIoTConfig.GRef = tempRIoTConfig;
                    // Must follow the swap, because the server interfaces are rebuilt from the
                    // newly assigned GRef.
                    ExplorerDriver.InitializeServerInterfaces();

                    string currentrIoTConfigHash = string.Empty;
                    if (!rIoTConfig.GRef.GetSha256Hash(out currentrIoTConfigHash, out string error)) {
                        ExtendedErrorForm ue = new ExtendedErrorForm("There is a problem with the rIoTConfig sent from the connected target. " + error, true);
                        ue.ShowDialog(ExplorerForm.GRef);
                    }

                    // An empty hash is stored here when hashing failed above, which clears the
                    // session's earlier value.
                    SessionHandler.ConnectedTargetInfo.ConfigSha256Hash = currentrIoTConfigHash;

                    ExplorerForm.EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Uploaded the rIoTConfig sent from the connected target."));
                    return true;
                }
            }
        }
        #endregion
    }
}
