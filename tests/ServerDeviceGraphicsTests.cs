using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using norraVio.ServerInterfaces;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.DataQuerySources;
using rIoTShared.DataQuerySources.GePredix;
using rIoTShared.DynamicGraphics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace norraVio.Tests
{
    /// <summary>
    /// Starts the M2X and Predix stand-ins in this process on fixed 127.0.0.1 ports and opens the
    /// program's main window on a new project, as a start with a project argument does, on a UI
    /// thread of its own that keeps handling messages (the program's code invokes onto it).
    /// </summary>
    public class ServerDevicesFixture
    {
        public const string Key = "m2x-test-key", ClientId = "predix-client", Secret = "predix-secret", Zone = "predix-zone";
        public const string M2xUrl = "http://127.0.0.1:18490/v2", PredixUrl = "http://127.0.0.1:18491";
        public static readonly HttpClient Http = new HttpClient();

        public ServerDevicesFixture()
        {
            Environment.SetEnvironmentVariable("M2X_ENDPOINT", M2xUrl);
            Start("M2xServer", M2xUrl, "--port", "18490", "--key", Key);
            Start("PredixServer", PredixUrl, "--port", "18491", "--client-id", ClientId, "--client-secret", Secret, "--zone", Zone, "--expires-in", "2");
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var project = new ProjectConfig("ServerDeviceGraphicsTest.rproj", dir);
            Assert.True(Serializer.EncryptAndSerializeObject(project, project.FullFilePath, out string error), error);
            Assert.True(project.Initialize(true, dir, out error), error);
            var opened = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                // As in Program.Main: Windows Forms opens its X connection first (see TargetFixture).
                Application.EnableVisualStyles();
                var form = new ExplorerForm(new[] { project.FullFilePath });
                IntPtr handle = form.Handle;
                form.LoadUi();
                opened.Set();
                Application.Run();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            opened.Wait();
        }

        static void Start(string _name, string _url, params string[] _args)
        {
            MethodInfo main = Assembly.Load(_name).GetType(_name + ".Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            new Thread(() => main.Invoke(null, new object[] { _args })) { IsBackground = true }.Start();
            for (int i = 0; i < 100; i++)
            {
                try { Http.GetAsync(_url).Wait(); return; } catch (AggregateException) { Thread.Sleep(100); }
            }
        }

        public static JObject M2x(HttpMethod _method, string _path, object _body = null)
        {
            var request = new HttpRequestMessage(_method, M2xUrl + _path);
            request.Headers.Add("X-M2X-KEY", Key);
            if (_body != null) request.Content = new StringContent(JsonConvert.SerializeObject(_body), Encoding.UTF8, "application/json");
            HttpResponseMessage response = Http.SendAsync(request).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            JObject result = text.Length > 0 ? JObject.Parse(text) : new JObject();
            result["httpStatus"] = (int)response.StatusCode;
            return result;
        }

        /// <summary>
        /// A device on the M2X stand-in with a numeric and an alphanumeric stream holding a value.
        /// </summary>
        public static Device M2xDevice(string _name, double _number, string _text)
        {
            string id = (string)M2x(HttpMethod.Post, "/devices", new { name = _name, visibility = "private", description = _name + " desc" })["id"];
            M2x(HttpMethod.Put, "/devices/" + id + "/streams/temperature", new { type = "numeric", unit = new { label = "celsius", symbol = "C" } });
            M2x(HttpMethod.Put, "/devices/" + id + "/streams/temperature/value", new { value = _number });
            M2x(HttpMethod.Put, "/devices/" + id + "/streams/state/value", new { value = _text });
            var attributes = new ConcurrentDictionary<string, object>();
            attributes["apikey"] = Key;
            attributes["deviceid"] = id;
            return new Device(_name, _name + " desc", attributes, DeviceCategories.AttM2x);
        }

        public static Device PredixDevice(string _name, string _secret)
        {
            var attributes = new ConcurrentDictionary<string, object>();
            attributes["uaaUri"] = PredixUrl;
            attributes["clientId"] = ClientId;
            attributes["clientSecret"] = _secret;
            attributes["timeSeriesIngestUri"] = "ws://127.0.0.1:18491/v1/stream/messages";
            attributes["timeSeriesIngestZoneId"] = Zone;
            return new Device(_name, "", attributes, DeviceCategories.GePredix);
        }

        public static void PredixIngest(string _tag, double _value)
        {
            var tokenRequest = new HttpRequestMessage(HttpMethod.Post, PredixUrl + "/oauth/token") { Content = new StringContent("grant_type=client_credentials", Encoding.UTF8, "application/x-www-form-urlencoded") };
            tokenRequest.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ClientId + ":" + Secret)));
            string token = (string)JObject.Parse(Http.SendAsync(tokenRequest).Result.Content.ReadAsStringAsync().Result)["access_token"];
            var ingest = new HttpRequestMessage(HttpMethod.Post, PredixUrl + "/v1/stream/messages")
            {
                Content = new StringContent(JsonConvert.SerializeObject(new { messageId = "1", body = new[] { new { name = _tag, datapoints = new[] { new object[] { DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), _value, 3 } } } } }), Encoding.UTF8, "application/json")
            };
            ingest.Headers.Add("Authorization", "Bearer " + token);
            ingest.Headers.Add("Predix-Zone-Id", Zone);
            Assert.True(Http.SendAsync(ingest).Result.IsSuccessStatusCode);
        }
    }

    [Collection("Program")]
    public class ServerDeviceGraphicsTests : IClassFixture<ServerDevicesFixture>
    {
        const string Key = ServerDevicesFixture.Key;

        static Device Local(DeviceCategory _category, string _name)
        {
            Assert.True(rIoTConfig.GRef.GetDevice(_category, _name, out Device device), _name + " is not in the project");
            return device;
        }

        [Fact]
        public void ConfiguringM2xChecksTheApiKey()
        {
            Assert.False(AttM2xInterface.GRef.StartClient("wrong-key").Result);
            Assert.False(AttM2xInterface.GRef.Connected);
            Assert.True(AttM2xInterface.GRef.StartClient(Key).Result);
            Assert.Equal(Key, rIoTConfig.GRef.ServerDeviceProperties[DeviceCategories.AttM2x].ApiKey);
        }

        [Fact]
        public void M2xDeviceAndStreamChangesReachTheServer()
        {
            AttM2xInterface m2x = AttM2xInterface.GRef;
            Assert.True(m2x.StartClient(Key).Result);
            Assert.True(m2x.AddDeviceToServer(new Device("tank", "", null, DeviceCategories.AttM2x), out Device tank, out string error), error);
            Assert.True(ServerDeviceAttributes.AttM2x.GetDeviceId(tank, out string id));
            var level = new DeviceStream("level", tank, StreamType.Numeric, "pct");
            Assert.True(m2x.AddStreamToDevice(tank, level, out error), error);
            Assert.True(m2x.AddStreamToDevice(tank, new DeviceStream("mode", tank, StreamType.String), out error), error);
            level.Unit = "percent";
            Assert.True(m2x.UpdateExistingStreamOnDevice("level", tank, level, out error), error);
            tank.Name = "storage tank";
            Assert.True(m2x.UpdateExistingDeviceOnServer(tank, out error), error);

            Assert.Equal("storage tank", (string)ServerDevicesFixture.M2x(HttpMethod.Get, "/devices/" + id)["name"]);
            JArray streams = (JArray)ServerDevicesFixture.M2x(HttpMethod.Get, "/devices/" + id + "/streams")["streams"];
            Assert.Equal(new[] { "level:numeric:percent", "mode:alphanumeric:" }, streams.Select(s => s["name"] + ":" + s["type"] + ":" + s["unit"]["label"]));

            Assert.True(m2x.DeleteStreamFromDevice(tank, level, out error), error);
            Assert.Single((JArray)ServerDevicesFixture.M2x(HttpMethod.Get, "/devices/" + id + "/streams")["streams"]);
            Assert.True(m2x.DeleteDeviceFromServer(tank, out error), error);
            Assert.Equal(404, (int)ServerDevicesFixture.M2x(HttpMethod.Get, "/devices/" + id)["httpStatus"]);
        }

        [Fact]
        public void ReloadBringsM2xDevicesAndTheirStreamsIntoTheProject()
        {
            Assert.True(AttM2xInterface.GRef.StartClient(Key).Result);
            var seeded = new[] { ServerDevicesFixture.M2xDevice("boiler", 42.5, "on"), ServerDevicesFixture.M2xDevice("pump", 7, "off") };
            Assert.True(AttM2xInterface.GRef.GetDevices(out object[] details, out string error), error);
            Assert.Superset(new HashSet<string> { "boiler", "pump" }, new HashSet<string>(details.Cast<ATTM2X.Classes.DeviceDetails>().Select(d => d.name)));

            foreach (Device device in seeded.Concat(seeded))
            {
                Assert.True(AttM2xInterface.GRef.AddOrUpdateLocalDevice(device, out error), error);
            }
            Device boiler = Local(DeviceCategories.AttM2x, "boiler");
            Assert.Equal(StreamType.Numeric, boiler.Streams["temperature"].Type);
            Assert.Equal("celsius", boiler.Streams["temperature"].Unit);
            Assert.Equal(42.5, Convert.ToDouble(boiler.Streams["temperature"].LastStreamData.Value));
            Assert.Equal(StreamType.String, Local(DeviceCategories.AttM2x, "pump").Streams["state"].Type);
        }

        [Fact]
        public void UploadedLocalM2xDeviceKeepsItsStreams()
        {
            Assert.True(AttM2xInterface.GRef.StartClient(Key).Result);
            var heater = new Device("heater", "", new ConcurrentDictionary<string, object>(), DeviceCategories.AttM2x);
            Assert.True(UiDrivers.DeviceCategoryUiDriver.GRef.AddDevice(heater, out string error, false, false), error);
            Assert.True(UiDrivers.DeviceUiDriver.GRef.AddStreamToDevice(new DeviceStream("power", heater, StreamType.Numeric, "W"), out error, false, false), error);
            typeof(UiDrivers.DeviceCategoryUiDriver).GetMethod("AddLocalM2xDevicesToServer", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(UiDrivers.DeviceCategoryUiDriver.GRef, new object[] { new List<Device> { heater } });

            Device uploaded = Local(DeviceCategories.AttM2x, "heater");
            Assert.True(ServerDeviceAttributes.AttM2x.GetDeviceId(uploaded, out string id));
            Assert.Equal("power", (string)ServerDevicesFixture.M2x(HttpMethod.Get, "/devices/" + id + "/streams")["streams"].Single()["name"]);
            Assert.Same(uploaded, uploaded.Streams["power"].ParentDevice);
        }

        [Fact]
        public void PredixDeviceGetsItsTagsAndRefusesAWrongSecret()
        {
            ServerDevicesFixture.PredixIngest("flow", 12.5);
            ServerDevicesFixture.PredixIngest("pressure", 3.25);
            Device plant = ServerDevicesFixture.PredixDevice("plant", "wrong-secret");
            Assert.True(UiDrivers.DeviceCategoryUiDriver.GRef.AddDevice(plant, out string error, false, false), error);
            Assert.False(GePredixInterface.GRef.GetTags(plant, out _, out error));
            Assert.Contains("Bad credentials", error);

            plant.DeviceAttributes["clientSecret"] = ServerDevicesFixture.Secret;
            CriteriaRestScriptTests.AnswerYesToDialogs(1);
            Assert.True(GePredixInterface.GRef.GetTags(plant, out _, out error), error);
            Assert.Equal(12.5, Convert.ToDouble(plant.Streams["flow"].LastStreamData.Value));
            Assert.True(plant.Streams.ContainsKey("pressure"));
        }

        [Fact]
        public async Task DataSourcesReadLatestValuesAndRenewAnExpiredPredixToken()
        {
            Device sensor = ServerDevicesFixture.M2xDevice("sensor", 21.5, "idle");
            var temperature = sensor.Streams["temperature"] = new DeviceStream("temperature", sensor, StreamType.Numeric);
            SingleStreamData m2xValue = await sensor.DataQuerySource.GetStreamLatestValue(temperature);
            Assert.True(m2xValue.Success, m2xValue.ErrorMessage);
            Assert.Equal(21.5, Convert.ToDouble(m2xValue.Data.Value));

            ServerDevicesFixture.PredixIngest("speed", 900);
            Device line = ServerDevicesFixture.PredixDevice("line", ServerDevicesFixture.Secret);
            var speed = line.Streams["speed"] = new DeviceStream("speed", line, StreamType.Numeric);
            Device belt = ServerDevicesFixture.PredixDevice("belt", ServerDevicesFixture.Secret);
            var beltSpeed = belt.Streams["speed"] = new DeviceStream("speed", belt, StreamType.Numeric);
            for (int i = 0; i < 2; i++)
            {
                // The stand-in's tokens last 2 s, so the second reads need a new one. The first read
                // renews the shared token, so the other history query goes through another device.
                SingleStreamData history = await ((GePredixDataSource)line.DataQuerySource).GetSingleStreamHistoryAsync(speed, DateTime.Now.AddHours(-1), DateTime.Now);
                Assert.True(history.Success, history.ErrorMessage);
                Assert.Equal(900.0, history.Data.Value);
                StreamDataList period = await ((GePredixDataSource)belt.DataQuerySource).QueryHistoricTagValues(beltSpeed, DateTime.Now.AddHours(-1), DateTime.Now);
                Assert.True(period.Success, period.ErrorMessage);
                Assert.Equal(900.0, period.DataList.First().Value);
                SingleStreamData predixValue = await line.DataQuerySource.GetStreamLatestValue(speed);
                Assert.True(predixValue.Success, predixValue.ErrorMessage);
                Assert.Equal(900.0, predixValue.Data.Value);
                Thread.Sleep(2500);
            }

            // A device with a wrong secret gets no token, rather than the line's, and the line still reads after it.
            Device rogue = ServerDevicesFixture.PredixDevice("rogue", "wrong-secret");
            var rogueSpeed = rogue.Streams["speed"] = new DeviceStream("speed", rogue, StreamType.Numeric);
            Assert.True((await line.DataQuerySource.GetStreamLatestValue(speed)).Success);
            Assert.False((await rogue.DataQuerySource.GetStreamLatestValue(rogueSpeed)).Success, "rogue read with the line's token");
            SingleStreamData again = await line.DataQuerySource.GetStreamLatestValue(speed);
            Assert.True(again.Success, again.ErrorMessage);
        }

        [Fact]
        public async Task SavedGraphicsRenderFromTheDevicesLatestValuesAfterReopening()
        {
            foreach (Device device in new[] { ServerDevicesFixture.M2xDevice("kettle", 42.5, "on"), ServerDevicesFixture.M2xDevice("vat", 40, "off") })
            {
                Assert.True(UiDrivers.DeviceCategoryUiDriver.GRef.AddDevice(device, out string addError, false, false), addError);
                device.Streams["temperature"] = new DeviceStream("temperature", device, StreamType.Numeric);
                device.Streams["state"] = new DeviceStream("state", device, StreamType.String);
            }
            string svg = "<svg xmlns='http://www.w3.org/2000/svg' width='600' height='100'><rect width='600' height='100' fill='white'/>"
                + string.Concat(new[] { "blink", "color", "range", "fill" }.Select((id, i) => $"<rect id='{id}' x='{i * 100}' width='100' height='100' fill='gray'/>"))
                + "<text id='text' x='400' y='90' font-size='90'>.</text><rect id='visible' x='500' width='100' height='100' fill='red'/></svg>";
            var fill = new FillEffect(0, 100, 10, Color.Blue);
            var ranges = new ColorRangeEffect(new SortedDictionary<double, Color> { { 10, Color.Green }, { 50, Color.Yellow }, { 100, Color.Red } });
            DynamicGraphicsConfig.GRef = new DynamicGraphicsConfig { SvgFileBytes = Encoding.UTF8.GetBytes(svg) };
            foreach (DynamicGraphicBase graphic in new DynamicGraphicBase[]
            {
                new BlinkGraphic("blink", "on", Color.Gray, Color.Lime, DeviceCategories.AttM2x, "kettle", "state", "blink"),
                new ColorGraphic("color", "on", Color.Gray, Color.FromArgb(10, 200, 30), DeviceCategories.AttM2x, "kettle", "state", "color"),
                new ColorRangeGraphic("range", -1, Color.Empty, ranges, DeviceCategories.AttM2x, "kettle", "temperature", "range"),
                new FillGraphic("fill", "N/A", fill, fill, DeviceCategories.AttM2x, "vat", "temperature", "fill"),
                new TextGraphic("text", "N/A", DeviceCategories.AttM2x, "kettle", "temperature", "text"),
                new VisibilityGraphic("visible", "on", Visibility.Visible, Visibility.Hidden, DeviceCategories.AttM2x, "kettle", "state", "visible"),
            })
            {
                DynamicGraphicsConfig.GRef.DynamicGraphics[graphic.Name] = graphic;
            }
            Assert.True(ProjectConfig.GRef.SaveDynamicGraphicsConfig(out string error), error);
            Assert.True(ExplorerDriver.SaveExistingProject(out error), error);
            DynamicGraphicsConfig.GRef = null;
            Assert.True(ExplorerDriver.LoadProject(ProjectConfig.GRef.FullFilePath, out error), error);

            DynamicGraphicsRenderResult result = await new DynamicGraphicsAnimator(rIoTConfig.GRef, DynamicGraphicsConfig.GRef).UpdateDynamicGraphicsLatest(600, 100);
            Assert.True(result.Success, result.ErrorMessage);
            Bitmap bitmap = result.NewBitmap;
            Func<int, int, int> at = (x, y) => bitmap.GetPixel(x, y).ToArgb();
            Assert.Equal(Color.Lime.ToArgb(), at(50, 50));
            Assert.Equal(Color.FromArgb(10, 200, 30).ToArgb(), at(150, 50));
            Assert.Equal(Color.Yellow.ToArgb(), at(250, 50));
            Assert.Equal(Color.Blue.ToArgb(), at(350, 90));
            Assert.Equal(Color.White.ToArgb(), at(350, 10));
            Assert.True(Enumerable.Range(400, 100).Sum(x => Enumerable.Range(0, 100).Count(y => bitmap.GetPixel(x, y).R < 128)) > 1000, "42.5 is not drawn");
            Assert.Equal(Color.White.ToArgb(), at(550, 50));
        }

        [Fact]
        public async Task AStreamWithNoValueYetLeavesTheOtherGraphicsUpdating()
        {
            Device still = ServerDevicesFixture.M2xDevice("still", 42.5, "on");
            Assert.True(UiDrivers.DeviceCategoryUiDriver.GRef.AddDevice(still, out string error, false, false), error);
            still.Streams["temperature"] = new DeviceStream("temperature", still, StreamType.Numeric);
            still.Streams["empty"] = new DeviceStream("empty", still, StreamType.String);
            ServerDevicesFixture.M2x(HttpMethod.Put, "/devices/" + still.DeviceAttributes["deviceid"] + "/streams/empty", new { type = "alphanumeric" });
            var ranges = new ColorRangeEffect(new SortedDictionary<double, Color> { { 50, Color.Yellow } });
            var config = new DynamicGraphicsConfig { SvgFileBytes = Encoding.UTF8.GetBytes("<svg xmlns='http://www.w3.org/2000/svg' width='200' height='100'>"
                + "<rect id='empty' width='100' height='100' fill='gray'/><rect id='range' x='100' width='100' height='100' fill='gray'/></svg>") };
            config.DynamicGraphics["empty"] = new ColorGraphic("empty", "on", Color.Gray, Color.Lime, DeviceCategories.AttM2x, "still", "empty", "empty");
            config.DynamicGraphics["range"] = new ColorRangeGraphic("range", -1, Color.Empty, ranges, DeviceCategories.AttM2x, "still", "temperature", "range");

            var animator = new DynamicGraphicsAnimator(rIoTConfig.GRef, config);
            foreach (DynamicGraphicsRenderResult result in new[] { await animator.UpdateDynamicGraphicsLatest(200, 100), await animator.UpdateDynamicGraphicsHistorical(200, 100, DateTime.Now) })
            {
                Assert.True(result.Success, result.ErrorMessage);
                Assert.Equal(Color.Gray.ToArgb(), result.NewBitmap.GetPixel(50, 50).ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), result.NewBitmap.GetPixel(150, 50).ToArgb());
            }
        }

        [Fact]
        public void ColorRangeAndFillRules()
        {
            var ranges = new ColorRangeEffect(new SortedDictionary<double, Color> { { 10, Color.Green }, { 50, Color.Yellow }, { 100, Color.Red } });
            Assert.Equal(Color.Green, ranges.GetColor(10));
            Assert.Equal(Color.Yellow, ranges.GetColor(10.5));
            Assert.Equal(Color.Red, ranges.GetColor(150));
            var fill = new FillEffect(0, 200, 4, Color.Blue);
            Assert.Equal(0, fill.GetFillPercentage(-1));
            Assert.Equal(50, fill.GetFillPercentage(130));
            Assert.Equal(100, fill.GetFillPercentage(201));
        }

        [Fact]
        public void AGraphicWhoseDeviceIsGoneCanBeMovedToAnotherDevice()
        {
            Device tank = ServerDevicesFixture.M2xDevice("tank", 1, "on");
            Assert.True(UiDrivers.DeviceCategoryUiDriver.GRef.AddDevice(tank, out string error, false, false), error);
            tank.Streams["state"] = new DeviceStream("state", tank, StreamType.String);
            var page = new WizardTemplates.ConfigureDynamicGraphics.ConfigureDynamicGraphicMainPage(GraphicType.Color,
                new ColorGraphic("gone", "on", Color.Gray, Color.Lime, DeviceCategories.AttM2x, "removed", "state", "gone"));
            CriteriaRestScriptTests.AnswerYesToDialogs(1);
            page.LoadPage();

            var devices = (ComboBox)page.Controls.Find("mappedDeviceComboBox", true).Single();
            devices.SelectedIndex = devices.Items.Cast<rIoTUi.ComboBoxItem<Device>>().ToList().FindIndex(item => item.Value == tank);
            Assert.True(page.ControlsCompleted(), page.ValidationMessage);
        }

        [Fact]
        public void ViewAtAPastTimeDrawsTheValueOfThatTime()
        {
            Device lamp = ServerDevicesFixture.M2xDevice("lamp", 1, "off");
            ServerDevicesFixture.M2x(HttpMethod.Put, "/devices/" + lamp.DeviceAttributes["deviceid"] + "/streams/state/value", new { value = "on", timestamp = DateTime.UtcNow.AddMinutes(-2).ToString("o") });
            Assert.True(UiDrivers.DeviceCategoryUiDriver.GRef.AddDevice(lamp, out string error, false, false), error);
            lamp.Streams["state"] = new DeviceStream("state", lamp, StreamType.String);
            DynamicGraphicsConfig.GRef = new DynamicGraphicsConfig { SvgFileBytes = Encoding.UTF8.GetBytes("<svg xmlns='http://www.w3.org/2000/svg' width='100' height='100'><rect id='lamp' width='100' height='100' fill='gray'/></svg>") };
            DynamicGraphicsConfig.GRef.DynamicGraphics["lamp"] = new ColorGraphic("lamp", "on", Color.Gray, Color.Lime, DeviceCategories.AttM2x, "lamp", "state", "lamp");

            Form form = (Form)ExplorerForm.GRef.Invoke(new Func<Form>(() => { var f = new Forms.ViewDynamicGraphicsForm(); f.Show(); return f; }));
            Func<string> shown = () => (string)form.Invoke(new Func<string>(() =>
            {
                var image = (Bitmap)form.Controls.OfType<PictureBox>().Single().Image;
                return image == null ? "nothing" : image.GetPixel(image.Width / 2, image.Height / 2).ToArgb() == Color.Lime.ToArgb() ? "on" : "off";
            }));
            Action<string> drawn = value =>
            {
                for (int i = 0; i < 150 && shown() != value; i++) Thread.Sleep(100);
                Assert.True(shown() == value, (string)form.Invoke(new Func<string>(() => form.Controls.OfType<Label>().Single().Text)));
            };
            drawn("off");
            form.Invoke(new Action(() =>
            {
                Control panel = form.Controls.OfType<FlowLayoutPanel>().Single();
                panel.Controls.OfType<DateTimePicker>().Single().Value = DateTime.Now.AddMinutes(-1);
                panel.Controls.OfType<Button>().Single(b => b.Text == "Show at time").PerformClick();
            }));
            drawn("on");
            form.Invoke(new Action(form.Close));
        }
    }
}
