using Newtonsoft.Json;
using norraVio.Forms;
using norraVio.UiDrivers;
using norraVio.Utility;
using norraVio.WizardTemplates.ChooseTarget;
using norraVio.WizardTemplates.DownloadOrUploadAssets;
using rIoTCommon;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.JsonClassObjects;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace norraVio.Tests
{
    /// <summary>
    /// Starts the rIoT target stand-in (stubs/rIoTTarget) on 127.0.0.1, HTTPS port 4433 and UDP port
    /// 52958 (the ports the program's code uses), and runs the main window on a UI thread of its own
    /// with a new project. Modal dialogs are answered by a timer: wizards finish, any other dialog closes.
    /// </summary>
    public class TargetFixture : IDisposable
    {
        public const string Ip = "127.0.0.1";
        public Process Target;
        public List<string> TargetLog = new List<string>();
        public ExplorerForm Form;
        Thread ui;

        public TargetFixture()
        {
            NetworkingDriver.Initialize();
            ConnectToTarget.Initialize();
            string dir = Path.Combine(Path.GetTempPath(), "TargetTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ProjectConfig.GRef = new ProjectConfig("TargetTest.rproj", dir);
            Assert.True(ProjectConfig.GRef.Initialize(true, dir, out string error), error);
            Assert.True(Serializer.EncryptAndSerializeObject(ProjectConfig.GRef, ProjectConfig.GRef.FullFilePath, out error), error);
            var shown = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                // As in Program.Main, Windows Forms' X connection comes first and stays open. After
                // System.Drawing's first font had opened and closed its own, Xvfb, left with no
                // client, could be resetting and refuse it.
                Application.EnableVisualStyles();
                Form = new ExplorerForm(new[] { Path.Combine(dir, "TargetTest.rproj") });
                var dialogs = new System.Windows.Forms.Timer { Interval = 200 };
                dialogs.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (f is WizardForm w) w.NotifyWizardCompleted(); else f.Close();
                    }
                };
                dialogs.Start();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.Wait(30000));
            // Started last: xunit calls no Dispose after a constructor that threw, and a stand-in
            // started before would keep its ports from the next run.
            StartTarget();
        }

        public void StartTarget()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rIoTTarget.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            Target = new Process { StartInfo = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\"" : "") { UseShellExecute = false, RedirectStandardOutput = true } };
            var started = new ManualResetEventSlim();
            Target.OutputDataReceived += (s, e) => { lock (TargetLog) TargetLog.Add(e.Data); started.Set(); };
            Target.Start();
            Target.BeginOutputReadLine();
            Assert.True(started.Wait(30000));
        }

        public T Ui<T>(Func<T> _f) => (T)Form.Invoke(_f);

        public static string Get(string _endPoint)
        {
            using (HttpWebResponse response = SessionHandler.SendMessageToTarget(Ip, _endPoint, "GET"))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Gives the target credentials, a name and a hardware type, then connects from the UI
        /// thread, as the choose-target wizard does.
        /// </summary>
        public void EnsureSession()
        {
            rIoTConfig.GRef.MiscProperties.MsBetweenPings = 0;
            if (SessionHandler.State == SessionState.SessionInProgress) return;
            SessionHandler.SendMessageToTarget(Ip, "/putcredentials", "PUT", null, Encoding.UTF8.GetBytes("{\"Username\":\"u\",\"Password\":\"p\"}"))?.Dispose();
            Assert.True(SessionHandler.SendNameToTarget(Ip, "TargetTest"));
            Assert.True(SessionHandler.SendHardwareTypeToTarget(Ip, HardwareType.RaspberryPi));
            TargetInfo info = JsonConvert.DeserializeObject<TargetInfo>(Get("/getinfo"));
            info.IpAddress = Ip;
            Task<bool> connect = Task.Run(() => Ui(() => ConnectToTarget.Connect(info, Form)));
            Assert.True(connect.Wait(60000), "Connect from the UI thread hangs.");
            Assert.True(connect.Result);
        }

        public static void WaitFor(Func<bool> _condition, string _what)
        {
            for (int i = 0; i < 150 && !_condition(); i++) Thread.Sleep(100);
            Assert.True(_condition(), _what);
        }

        public void Dispose()
        {
            if (SessionHandler.State == SessionState.SessionInProgress) SessionHandler.EndSession(false);
            try { Target.Kill(); } catch (InvalidOperationException) { }
            // Ends this fixture's UI thread with every form it holds, so the next program-level
            // tests have the only message loop.
            Form.Invoke(new MethodInvoker(Application.ExitThread));
            ui.Join(10000);
            JsonConvert.DefaultSettings = null;
        }
    }

    [Collection("Program")]
    public class TargetTests : IClassFixture<TargetFixture>
    {
        readonly TargetFixture fixture;

        public TargetTests(TargetFixture _fixture)
        {
            fixture = _fixture;
        }

        static string StatusText(ExplorerForm _form) => _form.Controls.OfType<StatusStrip>().Single().Items[0].Text;

        static DeviceStream AddDeviceWithStream(string _device)
        {
            var device = new Device(_device, "", null, DeviceCategories.Simulation);
            var stream = device.Streams["flow"] = new DeviceStream("flow", device, StreamType.Numeric);
            rIoTConfig.GRef.ClientDeviceDictionaries[DeviceCategories.Simulation][_device] = device;
            return stream;
        }

        [Fact]
        public void VersionsAreCompatibleOnlyWithTheSameMajorAndMinor()
        {
            Assert.True(ExplorerDriver.CheckVersionCompatibility("1.0.7.3"));
            Assert.False(ExplorerDriver.CheckVersionCompatibility("1.1.0.0"));
            Assert.False(ExplorerDriver.CheckVersionCompatibility("2.0.0.0"));
            Assert.False(ExplorerDriver.CheckVersionCompatibility(null));
        }

        [Fact]
        public void ConnectStartsASessionWhosePingShowsTheLicence()
        {
            fixture.EnsureSession();
            TargetFixture.WaitFor(() => StatusText(fixture.Form) == "Target licence: Trial, 00:00:00 left", "The ping did not show the licence.");
            lock (fixture.TargetLog) Assert.Contains("PUT /putping -> 200", fixture.TargetLog);
        }

        [Fact]
        public void DownloadedConfigHasTheTargetReportTheSameHash()
        {
            fixture.EnsureSession();
            AddDeviceWithStream("hashed");
            NetworkingDriver.DownloadrIoTConfigToTarget().Wait();
            string targetHash = JsonConvert.DeserializeObject<TargetInfo>(TargetFixture.Get("/getinfo")).ConfigSha256Hash;

            Assert.True(rIoTConfig.GRef.VerifySha256Hash(targetHash));
            AddDeviceWithStream("changed");
            Assert.False(rIoTConfig.GRef.VerifySha256Hash(targetHash));
        }

        [Fact]
        public void UploadedConfigReplacesTheProjectsConfigAndTree()
        {
            fixture.EnsureSession();
            var config = new rIoTConfig();
            rIoTConfig.GRef = config;
            AddDeviceWithStream("uploaded");
            string json = JsonConvert.SerializeObject(config);
            rIoTConfig.GRef = new rIoTConfig();
            SessionHandler.SendMessageToConnectedTarget("/putconfig", "PUT", null, Encoding.UTF8.GetBytes(json)).Dispose();

            NetworkingDriver.UploadrIoTConfigFromTarget().Wait();

            Assert.True(rIoTConfig.GRef.ClientDeviceDictionaries[DeviceCategories.Simulation].ContainsKey("uploaded"));
            Func<TreeNodeCollection, bool> has = null;
            has = nodes => nodes.Cast<TreeNode>().Any(n => n.Text == "uploaded" || has(n.Nodes));
            TargetFixture.WaitFor(() => fixture.Ui(() => has(RootUiDriver.RootNode.Nodes)), "The tree does not show the uploaded device.");

            // A config naming a type that no config holds is refused, and the project keeps its own.
            rIoTConfig kept = rIoTConfig.GRef;
            config.ClientDeviceDictionaries[DeviceCategories.Simulation]["uploaded"].DeviceAttributes["version"] = new Version(1, 2, 3, 4);
            SessionHandler.SendMessageToConnectedTarget("/putconfig", "PUT", null, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(config))).Dispose();
            NetworkingDriver.UploadrIoTConfigFromTarget().Wait();
            Assert.Same(kept, rIoTConfig.GRef);
        }

        [Fact]
        public void AssetsGoToTheTargetAndComeBack()
        {
            fixture.EnsureSession();
            string lib = Path.Combine(ProjectConfig.GRef.RuntimeLibsDirectory, "i7.dll");
            File.WriteAllText(lib, "library");
            File.WriteAllText(Path.Combine(ProjectConfig.GRef.GraphicsDirectory, "i7.svg"), "<svg/>");
            DownloadOrUploadAssetsProps.rIoTConfigFile = DownloadOrUploadAssetsProps.FirmwareFiles = false;
            DownloadOrUploadAssetsProps.ExtensionFiles = DownloadOrUploadAssetsProps.GraphicsFiles = true;

            NetworkingDriver.DownloadAssetsToTarget().Wait();
            Assert.Contains("i7.dll", TargetFixture.Get("/getextensions"));
            Assert.Contains("i7.svg", TargetFixture.Get("/getgraphics"));

            File.Delete(lib);
            NetworkingDriver.UploadAssetsFromTarget().Wait();
            Assert.Equal("library", File.ReadAllText(lib));
        }

        [Fact]
        public void ForcedValueIsLiveUntilUnforced()
        {
            fixture.EnsureSession();
            DeviceStream stream = AddDeviceWithStream("pump");
            NetworkingDriver.DownloadrIoTConfigToTarget().Wait();

            fixture.Ui(() =>
            {
                var form = new StreamForceSendForm(stream);
                form.Show();
                form.Controls.OfType<TextBox>().Single().Text = "42";
                form.Controls.OfType<Button>().Single().PerformClick();
                return form.DialogResult;
            });
            DeviceStream live = GetAssetFromTarget.GetDeviceStream(stream);
            Assert.True(live.LastStreamData.Forced);
            Assert.Equal("42", live.LastStreamData.Value.ToString());
            Assert.Equal("42", GetAssetFromTarget.GetDevice(stream.ParentDevice).Streams["flow"].LastStreamData.Value.ToString());

            DeviceStreamUiDriver.GRef.UnforceStreamValue(stream);
            Assert.False(GetAssetFromTarget.GetDeviceStream(stream).LastStreamData.Forced);
        }

        [Fact]
        public void LoginNeedsTheCredentialsThatWereSet()
        {
            Func<Form, string, DialogResult> send = (form, password) => fixture.Ui(() =>
            {
                form.Show();
                TextBox[] boxes = form.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "operator";
                boxes[1].Text = password;
                form.Controls.OfType<Button>().Single().PerformClick();
                return form.DialogResult;
            });
            Assert.Equal(DialogResult.OK, send(fixture.Ui(() => new SetTargetCredentialsForm(TargetFixture.Ip)), "secret"));
            Assert.NotEqual(DialogResult.OK, send(fixture.Ui(() => new LoginToTargetForm("TargetTest", TargetFixture.Ip)), "wrong"));
            Assert.Equal(DialogResult.OK, send(fixture.Ui(() => new LoginToTargetForm("TargetTest", TargetFixture.Ip)), "secret"));
        }

        [Fact]
        public void ErrorLogsAreWrittenToTheChosenFolder()
        {
            fixture.EnsureSession();
            Assert.Null(SessionHandler.SendMessageToTarget(TargetFixture.Ip, "/getnothing", "GET"));
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);

            fixture.Ui(() =>
            {
                var form = new UploadErrorLogsForm();
                form.Show();
                form.Controls.Find("folderLabel", true)[0].Text = folder;
                ((Button)form.Controls.Find("uploadButton", true)[0]).PerformClick();
                return 0;
            });
            TargetFixture.WaitFor(() => Directory.GetFiles(folder, "ErrorLogs-*.txt").Any(), "No error log was written.");
            Assert.Contains("/getnothing", File.ReadAllText(Directory.GetFiles(folder).Single()));
        }

        [Fact]
        public void RequestsSentAtOnceEachGetTheirOwnResponse()
        {
            string[] answers = Task.WhenAll(Enumerable.Range(0, 16).Select(i => Task.Run(() => TargetFixture.Get(i % 2 == 0 ? "/getinfo" : "/getscripts")))).Result;

            Assert.All(answers.Where((a, i) => i % 2 == 0), a => Assert.Contains("ConfigSha256Hash", a));
            Assert.All(answers.Where((a, i) => i % 2 == 1), a => Assert.StartsWith("[", a));
            Assert.Single(ServicePointManager.ServerCertificateValidationCallback.GetInvocationList());
        }

        [Fact]
        public void ScanKeepsOnlyAddressesAnsweringTheTargetWord()
        {
            rIoTConfig.GRef.MiscProperties.NumberOfBroadcasts = 1;
            using (var other = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.29"), 52958)))
            {
                Task.Run(() =>
                {
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    other.Receive(ref sender);
                    other.Send(Encoding.ASCII.GetBytes("notATarget"), 10, sender);
                });
                var addresses = new List<IPAddress> { IPAddress.Parse(TargetFixture.Ip), IPAddress.Parse("127.0.0.29") };
                typeof(NetworkingDriver).GetMethod("UdpBroadcastToDiscoverTargets", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { addresses });
                typeof(NetworkingDriver).GetMethod("ProcessFoundTargets", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }

            Assert.Equal(TargetFixture.Ip, ChooseTargetProps.FoundTargets.Keys.Single().ToString());
            Assert.NotNull(ChooseTargetProps.FoundTargets.Values.Single().Properties);
        }

        [Fact]
        public void MissedPingsEndTheSession()
        {
            fixture.EnsureSession();
            fixture.Target.Kill();
            try
            {
                TargetFixture.WaitFor(() => SessionHandler.State == SessionState.NoSession, "The session outlived its target.");
                TargetFixture.WaitFor(() => StatusText(fixture.Form) == "", "The licence of the lost target is still shown.");
            }
            finally
            {
                fixture.StartTarget();
            }
        }

        [Fact]
        public void LoggingModeSetInThePropertiesFormReachesTheTarget()
        {
            fixture.EnsureSession();
            bool before = SessionHandler.ConnectedTargetInfo.Properties.LoggingMode;
            fixture.Ui(() =>
            {
                var form = new ConnectedTargetPropertiesForm();
                form.Show();
                form.Controls.OfType<Button>().Single(b => b.Text.StartsWith("Turn logging")).PerformClick();
                form.Close();
                return 0;
            });
            Assert.Equal(!before, JsonConvert.DeserializeObject<TargetInfo>(TargetFixture.Get("/getinfo")).Properties.LoggingMode);
            Assert.Equal(!before, SessionHandler.ConnectedTargetInfo.Properties.LoggingMode);
        }

        [Fact]
        public void GraphicsUploadedFromTheTargetReplaceTheProjectsGraphics()
        {
            fixture.EnsureSession();
            rIoTShared.DynamicGraphics.DynamicGraphicsConfig.GRef = new rIoTShared.DynamicGraphics.DynamicGraphicsConfig { SvgFileBytes = Encoding.UTF8.GetBytes("<svg/>") };
            Assert.True(ProjectConfig.GRef.SaveDynamicGraphicsConfig(out string error), error);
            DownloadOrUploadAssetsProps.rIoTConfigFile = DownloadOrUploadAssetsProps.FirmwareFiles = DownloadOrUploadAssetsProps.ExtensionFiles = false;
            DownloadOrUploadAssetsProps.GraphicsFiles = true;
            NetworkingDriver.DownloadAssetsToTarget().Wait();

            foreach (string file in Directory.GetFiles(ProjectConfig.GRef.GraphicsDirectory)) File.Delete(file);
            string stale = Path.Combine(ProjectConfig.GRef.GraphicsDirectory, "stale.svg");
            File.WriteAllText(stale, "<svg/>");
            rIoTShared.DynamicGraphics.DynamicGraphicsConfig.GRef = null;
            NetworkingDriver.UploadAssetsFromTarget().Wait();

            Assert.False(File.Exists(stale));
            Assert.Equal("<svg/>", Encoding.UTF8.GetString(rIoTShared.DynamicGraphics.DynamicGraphicsConfig.GRef.SvgFileBytes));
        }
    }
}
