using norraVio.UiDrivers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditDevice;
using norraVio.WizardTemplates.AddOrEditGenericDeviceCategory;
using norraVio.WizardTemplates.AddOrEditStream;
using norraVio.WizardTemplates.CloneAsset;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.Generic;
using rIoTShared.Simulation;
using rIoTShared.StreamMappingGroups;
using rIoTUi.Wizard;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace norraVio.Tests
{
    /// <summary>
    /// The device tree's jobs as the main window runs them: a project made on disk, opened by
    /// ExplorerForm (its drivers over its helpers), the wizard pages filled and saved, the drivers'
    /// add/update/delete and paste called as the wizards' completion handlers call them, and every
    /// result read back from the saved project after opening it again.
    /// </summary>
    [Collection("Program")]
    public class DeviceTreeTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "i4-" + Guid.NewGuid().ToString("N"));

        public DeviceTreeTests()
        {
            NewProject(dir);
            Open(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// What ExplorerDriver.CreateNewProject does once its dialogs are answered.
        /// </summary>
        static void NewProject(string _dir)
        {
            var project = new ProjectConfig("T.rproj", _dir);
            Assert.True(Serializer.EncryptAndSerializeObject(project, project.FullFilePath, out string error), error);
            Assert.True(project.Initialize(true, _dir, out error), error);
        }

        /// <summary>
        /// The start with the project as argument, then File > Open on the same window.
        /// </summary>
        static void Open(string _dir)
        {
            string path = Path.Combine(_dir, "T.rproj");
            if (ExplorerForm.GRef == null || ExplorerForm.GRef.IsDisposed)
            {
                // As in Program.Main: Windows Forms opens its X connection first (see TargetFixture).
                Application.EnableVisualStyles();
                new ExplorerForm(new[] { path }).LoadUi();
                return;
            }
            Assert.True(ExplorerDriver.LoadProject(path, out string error), error);
            ExplorerForm.GRef.LoadUi();
        }

        rIoTConfig SaveAndReopen()
        {
            Assert.True(ExplorerDriver.SaveExistingProject(out string error), error);
            Open(dir);
            return rIoTConfig.GRef;
        }

        static Device Find(string _category, string _name)
        {
            return rIoTConfig.GRef.AllDeviceCategoryDictionaries.Single(d => d.Key.Display == _category).Value[_name];
        }

        static string Streams(Device _device)
        {
            return string.Join(",", _device.Streams.Values.Select(s => s.Name + ":" + s.Type).OrderBy(s => s, StringComparer.Ordinal));
        }

        /// <summary>
        /// Shows the page as the wizard does and types into its named controls.
        /// </summary>
        static T Fill<T>(T _page, params string[] _namesAndValues) where T : WizardPage
        {
            _page.LoadPage();
            for (int i = 0; i < _namesAndValues.Length; i += 2)
            {
                Control control = _page.Controls.Find(_namesAndValues[i], true).Single();
                if (control is NumericUpDown number) { number.Value = decimal.Parse(_namesAndValues[i + 1]); }
                else if (control is ComboBox box) { box.SelectedIndex = box.FindStringExact(_namesAndValues[i + 1]); }
                else { control.Text = _namesAndValues[i + 1]; }
            }
            return _page;
        }

        /// <summary>
        /// Fills the page, then Next/Finish.
        /// </summary>
        static void Step(WizardPage _page, params string[] _namesAndValues)
        {
            Fill(_page, _namesAndValues);
            Assert.True(_page.ControlsCompleted(), _page.ValidationMessage);
            Assert.True(_page.Save());
        }

        /// <summary>
        /// The add device wizard: main page, the category's pages, then what its completion does.
        /// </summary>
        static Device AddDevice(DeviceCategory _category, string _name, Action _categoryPages = null)
        {
            Step(new AddOrEditDeviceMainPage(_category), "deviceNameTextBox", _name);
            _categoryPages?.Invoke();
            Assert.True(DeviceCategoryUiDriver.GRef.AddDevice(DeviceProps.Device, out string error, false), error);
            return DeviceProps.Device;
        }

        static void ModbusPages(string _coils, string _holdingRegisters, Device _toEdit = null)
        {
            Step(new AddOrEditModbusTcpDevicePage1(_toEdit), "modbusTcpDeviceIdTextBox", "1", "unitIdTextBox", "1", "numberOfCoilsTextBox", _coils,
                "numberOfDiscreteInputsTextBox", "0", "numberOfHoldingRegistersTextBox", _holdingRegisters, "numberOfInputRegistersTextBox", "0");
            Step(new AddOrEditModbusTcpDevicePage2(_toEdit), "ipAddressTextBox", "127.0.0.1", "ipPortTextBox", "502");
        }

        /// <summary>
        /// The add generic category wizard, with a runtime library in the project's folder.
        /// </summary>
        static GenericBase AddGenericCategory(string _name, bool _isClient)
        {
            string library = Path.Combine(ProjectConfig.GRef.RuntimeLibsDirectory, _name + ".dll");
            File.WriteAllText(library, string.Empty);
            Step(new AddOrEditGenericDeviceCategoryPage1(_isClient), "genericDeviceCategoryNameTextBox", _name,
                "runtimeLibSelectedLabel", library, "runtimeLibNamespaceTextBox", _name);
            Assert.True(DeviceSubTypeUiDriver.GRef.AddGenericDeviceCategory(GenericDeviceCategoryProps.GenericDeviceCategory, out string error, false), error);
            return GenericDeviceCategoryProps.GenericDeviceCategory;
        }

        static Device AddGenericDevice(GenericBase _category, string _name)
        {
            // Without a configuration file the page would ask to go on; its Save stores none.
            return AddDevice(_category.Category, _name, () => { var page = new AddOrEditGenericDevicePage1(); page.LoadPage(); page.Save(); });
        }

        static DeviceStream AddStream(Device _device, WizardPage _page, params string[] _namesAndValues)
        {
            StreamProps.ParentDevice = _device;
            Step(_page, _namesAndValues);
            Assert.True(DeviceUiDriver.GRef.AddStreamToDevice(StreamProps.Stream, out string error, false), error);
            return StreamProps.Stream;
        }

        /// <summary>
        /// Selects a tree node and all its list rows, and copies them as the context menu does.
        /// </summary>
        static string CopyRows(Action _selectTreeNode, Func<bool> _copy)
        {
            lock (ExplorerForm.GRef.RefreshListViewLockObj)
            {
                _selectTreeNode();
                ListView list = Controls(ExplorerForm.GRef).OfType<ListView>().Single(l => l.ContextMenuStrip != null);
                foreach (ListViewItem item in list.Items) { item.Selected = true; }
                Assert.True(_copy());
            }
            string text = null;
            var thread = new Thread(() => text = Clipboard.GetText());
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return text;
        }

        static IEnumerable<Control> Controls(Control _parent)
        {
            return _parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        static void Click(Control _button)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The name box of the OPC stream page's row that an edit fills with the stream.
        /// </summary>
        static string StreamRow(Device _device, string _stream)
        {
            return "streamName" + (_device.Streams.Keys.ToList().IndexOf(_stream) + 1) + "TextBox";
        }

        [Fact]
        public void ADeviceOfEachCategoryIsInTheReopenedProject()
        {
            AddDevice(DeviceCategories.ModbusTcp, "mb", () => ModbusPages("2", "1"));
            AddDevice(DeviceCategories.Opc, "opc", () => Step(new AddOrEditOpcDevicePage1(), "opcServerNameTextBox", "Srv"));
            AddDevice(DeviceCategories.Simulation, "sim");
            AddDevice(DeviceCategories.Scripting, "scr");
            // DNP3's internal category gets the entries Extensions.LoadExtensions gives it.
            var dnp3 = new GenericClient(InternalGenericDeviceCategories.Dnp3Client.Category, "rIoTDnp3Wrapper.dll", "rIoTDnp3Wrapper", "config.dnp3conf", new List<string>());
            Assert.True(DeviceSubTypeUiDriver.GRef.AddGenericDeviceCategory(dnp3, out string error, false), error);
            AddDevice(dnp3.Category, "dnp");
            AddGenericDevice(AddGenericCategory("gc", true), "g1");
            AddGenericDevice(AddGenericCategory("gs", false), "s1");

            SaveAndReopen();

            Assert.Equal("Coil00000:Numeric,Coil00001:Numeric,HoldingRegister00000:Numeric,__commStatus:System", Streams(Find("Modbus TCP", "mb")));
            Assert.Equal("127.0.0.1", Find("Modbus TCP", "mb").GetDeviceAttribute("ipAddress"));
            Assert.Equal("Srv", Find("OPC", "opc").GetDeviceAttribute("opcServerName"));
            Assert.Equal("", Streams(Find("Simulation", "sim")) + Streams(Find("Scripting", "scr")));
            Assert.Equal("__commStatus:System,__rxCounter:SystemCalculated,__txCounter:SystemCalculated", Streams(Find("DNP3", "dnp")));
            Assert.Equal("__commStatus:System", Streams(Find("gc", "g1")));
            Assert.True(Find("gs", "s1").Streams.IsEmpty);
            Assert.Equal(new[] { "DNP3", "gc", "gs" }, rIoTConfig.GRef.AllGenericDeviceCategories.Keys.Select(k => k.Display).OrderBy(k => k));
        }

        [Fact]
        public void AnEditedDeviceIsSavedUnderItsNewNameWithItsStreamsRegenerated()
        {
            Device device = AddDevice(DeviceCategories.ModbusTcp, "mb", () => ModbusPages("2", "0"));
            Device opc = AddDevice(DeviceCategories.Opc, "opc", () => Step(new AddOrEditOpcDevicePage1(), "opcServerNameTextBox", "Srv"));
            opc.Streams["a"] = new DeviceStream("a", opc, StreamType.Numeric, "K");
            opc.Streams["b"] = new DeviceStream("b", opc, StreamType.Numeric);
            Step(new AddOrEditDeviceMainPage(DeviceCategories.Opc, opc), "deviceDescriptionTextBox", "edited");
            Step(new AddOrEditOpcDevicePage1(opc), "opcServerNameTextBox", "Srv2");
            Step(new AddOrEditOpcDevicePage2(opc), StreamRow(opc, "b"), "b2");
            Assert.True(DeviceUiDriver.GRef.UpdateExistingDevice(DeviceProps.Device, DeviceProps.NameBeforeEdit, out string error), error);
            // A stream that a mapping group uses is not renamed away: as on the Modbus page, the
            // error is shown and the wizard closes.
            rIoTConfig.GRef.StreamMappingGroups["grp"] = new StreamMappingGroup("grp", opc, opc.Streams["a"], null, new ConcurrentDictionary<string, StreamMappingBase>());
            ExplorerForm.Wizard = new WizardForm();
            ExplorerForm.Wizard.WizardPages.Add(1, new AddOrEditOpcDevicePage2(opc));
            ExplorerForm.Wizard.LoadWizard();
            ExplorerForm.Wizard.Controls.Find(StreamRow(opc, "a"), true).Single().Text = "a2";
            CriteriaRestScriptTests.AnswerYesToDialogs(1);
            Click(ExplorerForm.Wizard.Controls.Find("nextButton", true).Single());

            var main = new AddOrEditDeviceMainPage(DeviceCategories.ModbusTcp, device);
            Step(main, "deviceNameTextBox", "mb2");
            // Back to the first page and Next again: the name before the edit stays "mb".
            Step(main);
            ModbusPages("0", "2", device);
            Assert.True(DeviceUiDriver.GRef.UpdateExistingDevice(DeviceProps.Device, DeviceProps.NameBeforeEdit, out error), error);

            SaveAndReopen();
            Assert.False(rIoTConfig.GRef.ClientDeviceDictionaries[DeviceCategories.ModbusTcp].ContainsKey("mb"));
            Assert.Equal("HoldingRegister00000:Numeric,HoldingRegister00001:Numeric,__commStatus:System", Streams(Find("Modbus TCP", "mb2")));
            Assert.Equal(("edited", "Srv2", "__commStatus:System,a:Numeric,b2:Numeric", "K"), (Find("OPC", "opc").Description, Find("OPC", "opc").GetDeviceAttribute("opcServerName"), Streams(Find("OPC", "opc")), Find("OPC", "opc").Streams["a"].Unit));
        }

        [Fact]
        public void TickedStreamRowsOfAnEditedOpcDeviceAreDeleted()
        {
            Device opc = AddDevice(DeviceCategories.Opc, "opc", () => Step(new AddOrEditOpcDevicePage1(), "opcServerNameTextBox", "Srv"));
            opc.Streams["a"] = new DeviceStream("a", opc, StreamType.Numeric);
            opc.Streams["b"] = new DeviceStream("b", opc, StreamType.Numeric);
            Step(new AddOrEditDeviceMainPage(DeviceCategories.Opc, opc));
            var page2 = Fill(new AddOrEditOpcDevicePage2(opc));
            string ticked = page2.Controls.Find("streamName1TextBox", true).Single().Text;
            ((CheckBox)page2.Controls.Find("delete1CheckBox", true).Single()).Checked = true;
            Control delete = page2.Controls.Find("deleteSelectedButton", true).Single();
            Assert.True(delete.Enabled);
            // A stream that a mapping group uses is refused, as at Finish, and stays on the device.
            rIoTConfig.GRef.StreamMappingGroups["grp"] = new StreamMappingGroup("grp", opc, opc.Streams[ticked], null, new ConcurrentDictionary<string, StreamMappingBase>());
            CriteriaRestScriptTests.AnswerYesToDialogs(1);
            Click(delete);
            Assert.True(opc.Streams.ContainsKey(ticked));
            rIoTConfig.GRef.StreamMappingGroups.TryRemove("grp", out _);
            Click(delete);
            Assert.True(page2.ControlsCompleted() && page2.Save());
            Assert.True(DeviceUiDriver.GRef.UpdateExistingDevice(DeviceProps.Device, DeviceProps.NameBeforeEdit, out string error), error);

            SaveAndReopen();
            // Finish ensures the comm status stream again.
            Assert.Equal(new[] { "__commStatus", "a", "b" }.Where(n => n == "__commStatus" || n != ticked), Find("OPC", "opc").Streams.Keys.OrderBy(k => k, StringComparer.Ordinal));
        }

        [Fact]
        public void DeleteAndDeleteAllSpareADeviceAMappingGroupUses()
        {
            var empty = Fill(new AddOrEditDeviceMainPage(DeviceCategories.Scripting));
            Assert.False(empty.ControlsCompleted());
            Assert.Equal("Enter a name for the device.", empty.ValidationMessage);

            Device used = AddDevice(DeviceCategories.Scripting, "used");
            AddDevice(DeviceCategories.Scripting, "free");
            AddDevice(DeviceCategories.Scripting, "free2");
            rIoTConfig.GRef.StreamMappingGroups["grp"] = new StreamMappingGroup("grp", used, null, null, new ConcurrentDictionary<string, StreamMappingBase>());

            Assert.False(DeviceUiDriver.GRef.DeleteDevice(used, out string error));
            Assert.Contains("grp", error);
            Assert.True(DeviceUiDriver.GRef.DeleteDevice(Find("Scripting", "free"), out error), error);
            Assert.True(DeviceCategoryUiDriver.GRef.DeleteDevices(rIoTConfig.GRef.ClientDeviceDictionaries[DeviceCategories.Scripting].Values.ToList(),
                out List<string> deleted, out List<string> refused, out error), error);
            Assert.Single(deleted);
            Assert.Single(refused);

            Assert.Equal(new[] { "used" }, SaveAndReopen().ClientDeviceDictionaries[DeviceCategories.Scripting].Keys);
        }

        [Fact]
        public void StreamsAndSimulationStreamsAreAddedEditedAndDeleted()
        {
            Device scripting = AddDevice(DeviceCategories.Scripting, "scr");
            DeviceStream text = AddStream(scripting, new AddOrEditStreamPage1(DeviceCategories.Scripting), "streamNameTextBox", "t1", "unitTextBox", "K");
            AddStream(scripting, new AddOrEditStreamPage1(DeviceCategories.Scripting), "streamNameTextBox", "n1", "streamTypeComboBox", "Numeric");
            Device simulation = AddDevice(DeviceCategories.Simulation, "sim");
            DeviceStream step = AddStream(simulation, new AddOrEditSimulationStreamPage1(null), "simulationTypeComboBox", "Step", "maxValueNumericUpDown", "10");
            AddStream(simulation, new AddOrEditSimulationStreamPage1(null));

            // An edit shows and keeps the type the stream has.
            var edit = new AddOrEditStreamPage1(DeviceCategories.Scripting, text);
            Step(edit, "streamNameTextBox", "t2");
            Assert.Equal("String", edit.Controls.Find("streamTypeComboBox", true).Single().Text);
            Assert.True(DeviceStreamUiDriver.GRef.UpdateExistingStreamOnDevice(StreamProps.Stream, StreamProps.NameBeforeEdit, out string error), error);
            // An edit that picks another type changes it.
            Step(new AddOrEditStreamPage1(DeviceCategories.Scripting, scripting.Streams["n1"]), "streamTypeComboBox", "String");
            Assert.True(DeviceStreamUiDriver.GRef.UpdateExistingStreamOnDevice(StreamProps.Stream, StreamProps.NameBeforeEdit, out error), error);
            Step(new AddOrEditSimulationStreamPage1(step), "maxValueNumericUpDown", "50");
            Assert.True(DeviceStreamUiDriver.GRef.UpdateExistingStreamOnDevice(StreamProps.Stream, StreamProps.NameBeforeEdit, out error), error);
            Assert.True(DeviceStreamUiDriver.GRef.DeleteStreamFromDevice(simulation.Streams["Ramp00000"], out error), error);

            SaveAndReopen();
            Assert.Equal("n1:String,t2:String", Streams(Find("Scripting", "scr")));
            Assert.Equal("K", Find("Scripting", "scr").Streams["t2"].Unit);
            var attributes = (SimStreamAttributes)Find("Simulation", "sim").Streams.Single().Value.SpecialAttributes;
            Assert.Equal((SimType.Step, 0, 50), (attributes.SimType, attributes.MinValue, attributes.MaxValue));
        }

        [Fact]
        public void AClonedDeviceHasStreamsOfItsOwn()
        {
            Device original = AddGenericDevice(AddGenericCategory("gs", false), "dev");
            AddStream(original, new AddOrEditStreamPage1(original.Category), "streamNameTextBox", "s");

            Step(new CloneDevicePage1(original));
            foreach (Device clone in CloneAssetProps.ClonedDevices)
            {
                Assert.True(DeviceCategoryUiDriver.GRef.AddDevice(clone, out string error, true, true, true), error);
            }

            SaveAndReopen();
            Device copy = Find("gs", "dev (1)");
            Assert.Same(copy, copy.Streams["s"].ParentDevice);
            Assert.True(DeviceStreamUiDriver.GRef.DeleteStreamFromDevice(copy.Streams["s"], out string deleteError), deleteError);
            Assert.True(Find("gs", "dev").Streams.ContainsKey("s"));
        }

        [Fact]
        public void ACloneWizardEndingWithoutClonesEndsTheWaitOfClone()
        {
            CloneAssetProps.ClonedDevices = null;
            CloneAssetProps.ClonedStreamMappingGroups = null;
            foreach (var (driver, handler) in new (object, string)[] { (DeviceUiDriver.GRef, "cloneDeviceWizard_WizardCompleted"), (StreamMappingGroupUiDriver.GRef, "cloneStreamMappingGroupWizard_WizardCompleted") })
            {
                var completed = new TaskCompletionSource<bool>();
                driver.GetType().GetField("cloneWizardCompleted", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(driver, completed);
                driver.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(driver, null);
                Assert.True(completed.Task.Wait(10000), handler + " leaves Clone waiting.");
                Assert.False(completed.Task.Result);
            }
        }

        [Fact]
        public void CopiedDeviceAndStreamRowsPasteIntoAnotherProject()
        {
            Device modbus = AddDevice(DeviceCategories.ModbusTcp, "mb", () => ModbusPages("1", "0"));
            Device scripting = AddDevice(DeviceCategories.Scripting, "scr");
            AddStream(scripting, new AddOrEditStreamPage1(DeviceCategories.Scripting), "streamNameTextBox", "n1", "streamTypeComboBox", "Numeric", "unitTextBox", "K");
            string error = null;
            string devices = CopyRows(() => DeviceCategoryUiDriver.GRef.Selected(DeviceCategories.ModbusTcp), () => DeviceUiDriver.GRef.CopyLviToClipboard(modbus, out error));
            string scriptingDevices = CopyRows(() => DeviceCategoryUiDriver.GRef.Selected(DeviceCategories.Scripting), () => DeviceUiDriver.GRef.CopyLviToClipboard(scripting, out error));
            string streams = CopyRows(() => DeviceUiDriver.GRef.Selected(scripting), () => DeviceStreamUiDriver.GRef.CopyLviToClipboard(scripting.Streams["n1"], out error));

            string other = Path.Combine(Path.GetTempPath(), "i4-" + Guid.NewGuid().ToString("N"));
            try
            {
                NewProject(other);
                Open(other);
                Device opc = AddDevice(DeviceCategories.Opc, "opc", () => Step(new AddOrEditOpcDevicePage1(), "opcServerNameTextBox", "Srv"));
                Assert.True(DeviceCategoryUiDriver.GRef.PasteAndCreate(DeviceCategories.ModbusTcp, devices, out error), error);
                Assert.True(DeviceCategoryUiDriver.GRef.PasteAndCreate(DeviceCategories.Scripting, scriptingDevices, out error), error);
                Assert.True(DeviceUiDriver.GRef.PasteAndCreate(opc, streams, out error), error);
                Assert.False(DeviceCategoryUiDriver.GRef.PasteAndCreate(DeviceCategories.Opc, devices, out error));
                Assert.Contains("Expected: OPC::Name", error);

                Assert.True(ExplorerDriver.SaveExistingProject(out error), error);
                Open(other);
                Assert.Equal(Streams(modbus), Streams(Find("Modbus TCP", "mb")));
                Assert.Equal("127.0.0.1", Find("Modbus TCP", "mb").GetDeviceAttribute("ipAddress"));
                Assert.True(Find("Scripting", "scr").Streams.IsEmpty);
                Assert.Equal("K", Find("OPC", "opc").Streams["n1"].Unit);
            }
            finally
            {
                try { Directory.Delete(other, true); } catch { }
            }
        }

        [Fact]
        public void AGenericCategoryIsAddedRenamedAndDeleted()
        {
            GenericBase category = AddGenericCategory("gc", true);
            var again = Fill(new AddOrEditGenericDeviceCategoryPage1(true), "genericDeviceCategoryNameTextBox", "gc",
                "runtimeLibSelectedLabel", Path.Combine(ProjectConfig.GRef.RuntimeLibsDirectory, "gc.dll"), "runtimeLibNamespaceTextBox", "gc");
            Assert.False(again.ControlsCompleted());
            Assert.Contains("already exists", again.ValidationMessage);

            // The edit is made on the category as a reopened project holds it, keyed apart from its value.
            SaveAndReopen();
            category = rIoTConfig.GRef.AllGenericDeviceCategories.Values.Single(g => g.Category.Display == "gc");
            AddGenericCategory("taken", true);
            var renamedToTaken = Fill(new AddOrEditGenericDeviceCategoryPage1(true, category), "genericDeviceCategoryNameTextBox", "taken");
            Assert.False(renamedToTaken.ControlsCompleted());
            Assert.Contains("already exists", renamedToTaken.ValidationMessage);
            GenericDeviceCategoryProps.CategoryBeforeEdit = category.Category;
            Step(new AddOrEditGenericDeviceCategoryPage1(true, category), "genericDeviceCategoryNameTextBox", "gc3");
            Assert.True(DeviceCategoryUiDriver.GRef.UpdateExistingGenericDeviceCategory(GenericDeviceCategoryProps.GenericDeviceCategory,
                GenericDeviceCategoryProps.CategoryBeforeEdit, out string error), error);
            Device device = AddGenericDevice(GenericDeviceCategoryProps.GenericDeviceCategory, "g1");

            SaveAndReopen();
            Assert.Equal(new[] { "gc3" }, rIoTConfig.GRef.GenericClientDeviceCategories.Keys.Select(k => k.Display).Where(k => k.StartsWith("gc")));
            Assert.DoesNotContain(rIoTConfig.GRef.ClientDeviceDictionaries.Keys, k => k.Display == "gc");
            category = rIoTConfig.GRef.AllGenericDeviceCategories.Values.Single(g => g.Category.Display == "gc3");
            Assert.False(DeviceCategoryUiDriver.GRef.DeleteGenericDeviceCategory(category, out error));
            Assert.Contains("gc3 - g1", error);
            Assert.True(DeviceUiDriver.GRef.DeleteDevice(Find("gc3", "g1"), out error), error);
            Assert.True(DeviceCategoryUiDriver.GRef.DeleteGenericDeviceCategory(category, out error), error);

            Assert.DoesNotContain(SaveAndReopen().AllGenericDeviceCategories.Keys, k => k.Display.StartsWith("gc"));
            Assert.DoesNotContain(rIoTConfig.GRef.ClientDeviceDictionaries.Keys, k => k.Display.StartsWith("gc"));
        }

        [Fact]
        public void AddedGenericCategoryBringsItsRuntimeConfigFileIntoTheProject()
        {
            string library = Path.Combine(ProjectConfig.GRef.RuntimeLibsDirectory, "gc.dll"), config = Path.Combine(dir, "gc.conf");
            File.WriteAllText(library, string.Empty);
            File.WriteAllText(config, "port=1");
            Step(new AddOrEditGenericDeviceCategoryPage1(true), "genericDeviceCategoryNameTextBox", "gc", "runtimeLibSelectedLabel", library,
                "runtimeLibNamespaceTextBox", "gc", "runtimeConfigFileSelectedLabel", config);
            typeof(DeviceSubTypeUiDriver).GetMethod("addGenericDeviceCategoryWizard_WizardCompleted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(DeviceSubTypeUiDriver.GRef, null);
            for (int i = 0; i < 100 && GenericDeviceCategoryProps.GenericDeviceCategory != null; i++) { Thread.Sleep(100); }

            Assert.Contains(SaveAndReopen().AllGenericDeviceCategories.Keys, k => k.Display == "gc");
            Assert.Equal("port=1", File.ReadAllText(Path.Combine(ProjectConfig.GRef.GenericRuntimeConfigsDirectory, "gc.conf")));
        }
    }
}
