using norraVio.UiDrivers;
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditSnapshotGroup;
using norraVio.WizardTemplates.AddOrEditStreamMappingGroup;
using norraVio.WizardTemplates.CloneAsset;
using norraVio.WizardTemplates.OutboundEmailSettings;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.EventCriteria;
using rIoTShared.RestApi;
using rIoTShared.SnapshotGroups;
using rIoTShared.StreamMappingGroups;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace norraVio.Tests
{
    /// <summary>
    /// Stream mapping groups, snapshot groups and the outbound email settings on a temporary
    /// project opened in the main window (not shown). The wizards are driven page by page with
    /// their own Next button; each result is checked after saving and reopening.
    /// </summary>
    [Collection("Program")]
    public class MappingSnapshotTests
    {
        string path;
        ExplorerForm form;

        public MappingSnapshotTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MappingSnapshotTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ProjectConfig.GRef = new ProjectConfig("MappingSnapshotTest.rproj", dir);
            Assert.True(ProjectConfig.GRef.Initialize(true, dir, out string error), error);
            rIoTConfig c = rIoTConfig.GRef;
            Device pump = new Device("pump", "", new ConcurrentDictionary<string, object>(), DeviceCategories.Simulation);
            pump.Streams["flow"] = new DeviceStream("flow", pump, StreamType.Numeric);
            c.ClientDeviceDictionaries[DeviceCategories.Simulation]["pump"] = pump;
            Device tank = new Device("tank", "", new ConcurrentDictionary<string, object>(), DeviceCategories.Simulation);
            tank.Streams["level"] = new DeviceStream("level", tank, StreamType.Numeric);
            c.ClientDeviceDictionaries[DeviceCategories.Simulation]["tank"] = tank;
            Device historian = new Device("historian", "", new ConcurrentDictionary<string, object>(), DeviceCategories.WonderwareInSights);
            historian.Streams["flowOut"] = new DeviceStream("flowOut", historian, StreamType.Numeric);
            c.ServerDeviceProperties[DeviceCategories.WonderwareInSights].Devices["historian"] = historian;
            c.EventCriteriaTypeDictionaries[EventCriteriaType.ChangeInValue]["anyChange"] = new ChangeInValueEventCriteria("anyChange", EventCriteriaBehavior.TriggerOnAny);
            c.TransmissionCriterias["fast"] = new TransmissionCriteria("fast", 1, 5, 50, false, 5, 3, 60);
            RestMapTemplateBase powerBi = RestGeneral.GetMapTemplate(RestGeneral.c_PowerBi);
            c.RestMapTemplateDictionaries[powerBi]["plant"] = new RestEndpoint("plant", "http://127.0.0.1:9/", "key", false, new ConcurrentDictionary<string, string>(), powerBi);
            c.WebProperties.OutboundEmailAddress = "gateway@plant.example";
            c.WebProperties.SmtpHostName = "127.0.0.1";
            c.WebProperties.EmailPortNumber = 2525;
            Assert.True(ExplorerDriver.SaveExistingProject(out error), error);
            path = ProjectConfig.GRef.FullFilePath;
            // As in Program.Main: Windows Forms opens its X connection first (see TargetFixture).
            Application.EnableVisualStyles();
            form = new ExplorerForm(new[] { path });
            form.LoadUi();
        }

        void Reopen()
        {
            Assert.True(ExplorerDriver.SaveExistingProject(out string error), error);
            Assert.True(ExplorerDriver.LoadProject(path, out error), error);
            form.LoadUi();
        }

        static WizardForm Wizard(params WizardPage[] pages)
        {
            ExplorerForm.Wizard = new WizardForm();
            for (int i = 0; i < pages.Length; i++)
            {
                ExplorerForm.Wizard.WizardPages.Add(i + 1, pages[i]);
            }
            ExplorerForm.Wizard.LoadWizard();
            return ExplorerForm.Wizard;
        }

        /// <summary>
        /// Presses Next (or Finish) the given times and hands back the page then shown.
        /// </summary>
        static Control Next(WizardForm _wizard, int _times = 1)
        {
            Control next = _wizard.Controls.Find("nextButton", true).Single();
            for (int i = 0; i < _times; i++)
            {
                typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(next, new object[] { EventArgs.Empty });
            }
            return Page(_wizard);
        }

        static void Back(WizardForm _wizard) => typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_wizard.Controls.Find("backButton", true).Single(), new object[] { EventArgs.Empty });

        static string Message(WizardForm _wizard) => _wizard.Controls.Find("validationLabel", true).Single().Text;

        static Control Page(WizardForm _wizard) => _wizard.Controls.Find("contentPanel", true).Single().Controls[0];

        static void Set(Control _page, params string[] _namesAndTexts)
        {
            for (int i = 0; i < _namesAndTexts.Length; i += 2)
            {
                Control control = _page.Controls.Find(_namesAndTexts[i], true).Single();
                if (control is ComboBox box)
                {
                    box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(item => box.GetItemText(item) == _namesAndTexts[i + 1]);
                }
                else if (control is CheckBox check)
                {
                    check.Checked = true;
                }
                else
                {
                    control.Text = _namesAndTexts[i + 1];
                }
            }
        }

        static StreamMappingGroup Group(string _name, params MappingType[] _types)
        {
            rIoTConfig c = rIoTConfig.GRef;
            Device pump = c.ClientDeviceList.Single(d => d.Name == "pump");
            EventCriteriaBase anyChange = c.EventCriteriaList.Single();
            var group = new StreamMappingGroup(_name, pump, pump.Streams["flow"], c.TransmissionCriterias["fast"], new ConcurrentDictionary<string, StreamMappingBase>(), 2, 5);
            Device historian = c.ServerDeviceList.Single();
            RestEndpoint plant = c.RestEndpointList.Single();
            StreamMappingBase[] mappings =
            {
                new ServerStreamMapping(ServerStreamMapping.CreateName(group, historian, historian.Streams["flowOut"]), group, anyChange, historian, historian.Streams["flowOut"]),
                new RestEndpointMapping(RestEndpointMapping.CreateName(group, plant), group, anyChange, plant),
                new EmailMapping(EmailMapping.CreateName(group, "ops@plant.example", "shift"), group, anyChange, "ops@plant.example", "shift", "changed")
            };
            foreach (StreamMappingBase mapping in mappings.Where(m => _types.Contains(m.Type)))
            {
                group.Mappings[mapping.Name] = mapping;
            }
            Assert.True(StreamMappingGroupHeaderUiDriver.GRef.AddStreamMappingGroup(group, out string error), error);
            return group;
        }

        [Fact]
        public void StreamMappingGroupWizardAddsEditsAndDeletesAGroupWithAllThreeKinds()
        {
            WizardForm wizard = Wizard(new AddOrEditStreamMappingGroupPage1(null), new AddOrEditStreamMappingGroupPage2(null));
            Set(Page(wizard), "streamMappingGroupNameTextBox", "G1", "clientDeviceComboBox", "Simulation - pump", "clientStreamComboBox", "flow",
                "transmissionCriteriaComboBox", "fast", "scaleMultiplierTextBox", "2", "scaleConstantTextBox", "5");
            Control page = Next(wizard);
            Set(page, "addServerStreamMappingsCheckBox", "", "addRestEndpointMappingsCheckBox", "", "addEmailMappingsCheckBox", "");
            Next(wizard, 3);
            Set(Page(wizard), "emailAddress1TextBox", "ops@plant.example", "description1TextBox", "shift");
            Next(wizard);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.True(StreamMappingGroupHeaderUiDriver.GRef.AddStreamMappingGroup(StreamMappingGroupProps.StreamMappingGroup, out string error), error);

            Reopen();
            StreamMappingGroup group = rIoTConfig.GRef.StreamMappingGroups["G1"];
            Assert.Equal(("fast", 2.0, 5.0), (group.TransmissionCriteria.Name, group.ScaleMultiplier, group.ScaleConstant));
            Assert.Equal(new[] { "Simulation - pump [flow] -> Power BI [plant]", "Simulation - pump [flow] -> Wonderware InSights - historian [flowOut]", "Simulation - pump [flow] -> ops@plant.example [shift]" },
                group.Mappings.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.All(group.Mappings.Values, m => Assert.Same(group, m.ParentStreamMappingGroup));

            TreeView tree = Find<TreeView>(form);
            tree.SelectedNode = tree.GetAllNodes().Single(n => n.Tag == group);
            wizard = Wizard(new AddOrEditStreamMappingGroupPage1(group), new AddOrEditStreamMappingGroupPage2(group));
            Set(Page(wizard), "streamMappingGroupNameTextBox", "G2", "scaleConstantTextBox", "7");
            // Back to the first page and on again: the group is still found under its old name.
            Next(wizard);
            Back(wizard);
            Next(wizard, 5);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.True(StreamMappingGroupUiDriver.GRef.UpdateExistingStreamMappingGroup(StreamMappingGroupProps.StreamMappingGroup, StreamMappingGroupProps.NameBeforeEdit, out error), error);
            // The list the selection reaches: the registered driver's, which is the first form's in this process.
            var list = (ListViewHelper)typeof(UiDriver).GetField("listViewHelper", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TypeToDriverHelper.GetSelectionUiDriver(typeof(StreamMappingGroup)));
            Assert.True(SpinWait.SpinUntil(() => { lock (form.RefreshListViewLockObj) { return list.GetListViewItems().Count == 1 && list.GetListViewItems()[0].SubItems[5].Text == "7"; } }, 5000));
            Reopen();
            Assert.Equal(new[] { "G2" }, rIoTConfig.GRef.StreamMappingGroups.Keys);
            Assert.Equal((7.0, 3), (rIoTConfig.GRef.StreamMappingGroups["G2"].ScaleConstant, rIoTConfig.GRef.StreamMappingGroups["G2"].Mappings.Count));

            Assert.True(StreamMappingGroupUiDriver.GRef.DeleteStreamMappingGroup(rIoTConfig.GRef.StreamMappingGroups["G2"], out error), error);
            Reopen();
            Assert.Empty(rIoTConfig.GRef.StreamMappingGroups);
        }

        [Fact]
        public void AnEditedMappingKeepingItsNameShowsTheEditInTheTree()
        {
            StreamMappingGroup group = Group("G1", MappingType.Email);
            WizardForm wizard = Wizard(new AddOrEditStreamMappingGroupPage1(group), new AddOrEditStreamMappingGroupPage2(group));
            Set(Next(wizard, 2), "customMessage1TextBox", "edited");
            Next(wizard);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.True(StreamMappingGroupUiDriver.GRef.UpdateExistingStreamMappingGroup(StreamMappingGroupProps.StreamMappingGroup, StreamMappingGroupProps.NameBeforeEdit, out string error), error);
            TreeNode node = Find<TreeView>(form).GetAllNodes().Single(n => n.Tag is EmailMapping);
            Assert.Equal("edited", ((EmailMapping)node.Tag).CustomMessage);
        }

        [Fact]
        public void EmailMappingsNeedOutboundEmailSettings()
        {
            rIoTConfig.GRef.WebProperties.OutboundEmailAddress = null;
            WizardForm wizard = Wizard(new AddOrEditStreamMappingGroupPage1(null), new AddOrEditStreamMappingGroupPage2(null));
            Set(Page(wizard), "streamMappingGroupNameTextBox", "G1", "clientDeviceComboBox", "Simulation - pump", "clientStreamComboBox", "flow", "transmissionCriteriaComboBox", "fast");
            Set(Next(wizard), "addEmailMappingsCheckBox", "");
            Next(wizard);
            Assert.Equal("Cannot add email mappings because outbound email settings are not configured.", Message(wizard));
        }

        [Fact]
        public void HeaderOffersAddWithoutGroupsAndDeleteAllOnlyWithGroups()
        {
            ToolStripItemCollection items = Find<TreeView>(form).ContextMenuStrip.Items;
            StreamMappingGroupHeaderUiDriver.GRef.FilterMenuItems(new StreamMappingGroupHeaderWrapper(), true);
            Assert.Equal((true, false), (items[(int)MenuOption.Add].Enabled, items[(int)MenuOption.DeleteAll].Enabled));

            Group("G1", MappingType.ServerStream);
            StreamMappingGroupHeaderUiDriver.GRef.FilterMenuItems(new StreamMappingGroupHeaderWrapper(), true);
            Assert.Equal((true, true), (items[(int)MenuOption.Add].Enabled, items[(int)MenuOption.DeleteAll].Enabled));

            // A menu helper with no context menu also filters for the right-hand side.
            using (var owner = new Form())
            {
                new MenuItemHelper(null, null, owner).FilterMenuItems(new System.Collections.Generic.List<MenuOption>(), new System.Collections.Generic.List<MenuOption>(), false);
            }
        }

        /// <summary>
        /// The first control of the type that has a context menu: the tree or the details list,
        /// not the events list.
        /// </summary>
        static T Find<T>(Control _parent) where T : Control
        {
            return _parent.Controls.OfType<T>().Where(c => c.ContextMenuStrip != null).Concat(_parent.Controls.Cast<Control>().Select(Find<T>)).FirstOrDefault(c => c != null);
        }

        [Fact]
        public void CopiedMappingsOfEachKindPasteIntoAnotherGroupAndDeleteAllOfAKindEmptiesIt()
        {
            StreamMappingGroup source = Group("G1", MappingType.ServerStream, MappingType.RestEndpoint, MappingType.Email);
            StreamMappingGroup target = Group("G2");
            ListView list = Find<ListView>(form);
            StreamMappingGroupMappingSubTypeUiDriver driver = StreamMappingGroupMappingSubTypeUiDriver.GRef;
            foreach (MappingType type in new[] { MappingType.ServerStream, MappingType.RestEndpoint, MappingType.Email })
            {
                driver.Selected(new StreamMappingGroupSubTypeWrapper(source, type));
                foreach (ListViewItem item in list.Items)
                {
                    item.Selected = true;
                }
                Assert.True(driver.CopyLviToClipboard(new StreamMappingGroupSubTypeWrapper(source, type), out string error), error);
                string text = null;
                Thread reader = new Thread(() => text = Clipboard.GetText());
                reader.SetApartmentState(ApartmentState.STA);
                reader.Start();
                reader.Join();
                Assert.True(driver.PasteAndCreate(new StreamMappingGroupSubTypeWrapper(target, type), text, out error), error);
            }
            Reopen();
            target = rIoTConfig.GRef.StreamMappingGroups["G2"];
            Assert.Equal(new[] { "Simulation - pump [flow] -> Power BI [plant]", "Simulation - pump [flow] -> Wonderware InSights - historian [flowOut]", "Simulation - pump [flow] -> ops@plant.example [shift]" },
                target.Mappings.Keys.OrderBy(k => k, StringComparer.Ordinal));
            Assert.Equal("changed", ((EmailMapping)target.GetMappings(MappingType.Email).Single()).CustomMessage);

            Assert.True(driver.DeleteStreamMappingsFromGroup(target.GetMappings(MappingType.Email), out var successes, out var failures, out string message), message);
            Reopen();
            Assert.Equal(2, rIoTConfig.GRef.StreamMappingGroups["G2"].Mappings.Count);
            Assert.Empty(rIoTConfig.GRef.StreamMappingGroups["G2"].GetMappings(MappingType.Email));
        }

        [Theory]
        [InlineData("ServerStream", "clone1,Simulation,tank,level,Wonderware InSights,historian,flowOut\n,,,,Wonderware InSights,historian,flowOut")]
        [InlineData("Email", "clone1,Simulation,tank,level,a1@plant.example,d1,m1\n,,,,a2@plant.example,d2,m2")]
        public void CloneFromCsvAddsTheClones(string _type, string _csv)
        {
            StreamMappingGroup original = Group("G1", MappingType.ServerStream, MappingType.Email);
            string csv = Path.Combine(Path.GetDirectoryName(path), "clone.csv");
            File.WriteAllText(csv, _csv);
            // The wizard as StreamMappingGroupUiDriver.Clone builds it; its completion handler
            // adds the clones the pages leave in CloneAssetProps.
            WizardForm wizard = Wizard(new CloneSmgPage1(original), new CloneSmgPage1(original));
            Set(Page(wizard), "smgCloneTypeComboBox", _type);
            Control page = Next(wizard);
            page.Controls.Find("isFirstRowHeadersCheckBox", true).OfType<CheckBox>().Single().Checked = false;
            Set(page, "csvFileSelectedLabel", csv);
            Next(wizard);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            foreach (StreamMappingGroup group in CloneAssetProps.ClonedStreamMappingGroups)
            {
                Assert.True(StreamMappingGroupHeaderUiDriver.GRef.AddStreamMappingGroup(group, out string error), error);
            }

            Reopen();
            StreamMappingGroup clone1 = rIoTConfig.GRef.StreamMappingGroups["clone1"];
            Assert.Equal(("level", "fast", 2), (clone1.InputClientStream.Name, clone1.TransmissionCriteria.Name, clone1.Mappings.Count));
        }

        [Fact]
        public void CloneRowWithAnExistingGroupNameIsRefused()
        {
            var page = new CloneServerStreamSmgPage1(Group("G1", MappingType.ServerStream));
            Assert.False(page.CreateClone("G1,Simulation,tank,level,Wonderware InSights,historian,flowOut".Split(','), out _, out string error));
            Assert.Equal("Error creating clone a stream mapping group with name G1 already exists in this configuration.", error);
        }

        [Fact]
        public void SnapshotGroupWizardAddsEditsAndDeletesAGroupWithAllThreeKinds()
        {
            Device pump = rIoTConfig.GRef.ClientDeviceList.Single(d => d.Name == "pump"), historian = rIoTConfig.GRef.ServerDeviceList.Single();
            pump.Streams["text"] = new DeviceStream("text", pump, StreamType.String);
            historian.Streams["note"] = new DeviceStream("note", historian, StreamType.String);
            WizardForm wizard = Wizard(new AddOrEditSnapshotGroupPage1(null), new AddOrEditSnapshotGroupPage2(null));
            Set(Page(wizard), "snapshotGroupNameTextBox", "S1", "clientDeviceComboBox", "Simulation - pump", "clientStreamComboBox", "flow", "eventCriteriaComboBox", "ChangeInValue - anyChange");
            Set(Next(wizard), "addServerStreamSnapshotsCheckBox", "", "numberOfServerStreamSnapshotsTextBox", "1", "addRestEndpointSnapshotsCheckBox", "",
                "numberOfRestEndpointSnapshotsTextBox", "1", "addEmailSnapshotsCheckBox", "", "numberOfEmailSnapshotsTextBox", "1");
            // A text client stream cannot feed a numeric server stream; a numeric one can feed a text one.
            Control servers = Next(wizard);
            Set(servers, "windowSecondsTextBox", "10", "clientStreams1ComboBox", "text");
            Next(wizard);
            Assert.Equal("Cannot map the alphanumeric client stream text to the numeric server stream flowOut.", Message(wizard));
            Set(servers, "clientStreams1ComboBox", "flow", "serverStreams1ComboBox", "note");
            Set(Next(wizard), "windowSecondsTextBox", "0");
            Control emails = Next(wizard);
            Set(emails, "windowSecondsTextBox", "5", "clientDevices1ComboBox", "Simulation - tank", "emailAddress1TextBox", "snap.plant");
            Next(wizard);
            Assert.Equal("snap.plant is not a valid email address.", Message(wizard));
            Set(emails, "emailAddress1TextBox", "snap@plant.example", "customMessage1TextBox", "level");
            Next(wizard);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.True(SnapshotGroupHeaderUiDriver.GRef.AddSnapshotGroup(SnapshotGroupProps.SnapshotGroup, out string error), error);

            Reopen();
            SnapshotGroup group = rIoTConfig.GRef.SnapshotGroups["S1"];
            Assert.Equal(new[] { "Email 000", "REST Endpoint 000", "Server Stream 000" }, group.Snapshots.Keys.OrderBy(k => k));
            SnapshotEmailMapping email = (SnapshotEmailMapping)group.Snapshots["Email 000"].Mappings.Values.Single();
            Assert.Equal(("Simulation - tank [level] -> snap@plant.example []", "level", MappingType.Email, 5), (email.Name, email.CustomMessage, email.Type, group.Snapshots["Email 000"].WindowSeconds));
            Assert.Equal("Simulation - pump [flow] -> Wonderware InSights - historian [note]", group.Snapshots["Server Stream 000"].Mappings.Keys.Single());

            wizard = Wizard(new AddOrEditSnapshotGroupPage1(group), new AddOrEditSnapshotGroupPage2(group));
            Set(Page(wizard), "snapshotGroupNameTextBox", "S2");
            Next(wizard);
            Back(wizard);
            Next(wizard);
            Set(Page(wizard), "addEmailSnapshotsCheckBox", "", "numberOfEmailSnapshotsTextBox", "1");
            Next(wizard, 3);
            Set(Page(wizard), "customMessage1TextBox", "edited");
            Next(wizard);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.True(SnapshotGroupUiDriver.GRef.UpdateExistingSnapshotGroup(SnapshotGroupProps.SnapshotGroup, SnapshotGroupProps.NameBeforeEdit, out error), error);
            Reopen();
            Assert.Equal(new[] { "S2" }, rIoTConfig.GRef.SnapshotGroups.Keys);
            Assert.Equal("edited", ((SnapshotEmailMapping)rIoTConfig.GRef.SnapshotGroups["S2"].Snapshots["Email 000"].Mappings.Values.Single()).CustomMessage);

            Assert.True(SnapshotGroupUiDriver.GRef.DeleteSnapshotGroup(rIoTConfig.GRef.SnapshotGroups["S2"], out error), error);
            Reopen();
            Assert.Empty(rIoTConfig.GRef.SnapshotGroups);
        }

        [Fact]
        public void TickedMappingRowsOfAnEditedServerStreamSnapshotAreDeleted()
        {
            rIoTConfig c = rIoTConfig.GRef;
            Device pump = c.ClientDeviceList.Single(d => d.Name == "pump"), historian = c.ServerDeviceList.Single();
            var group = new SnapshotGroup("S1", pump, pump.Streams["flow"], c.EventCriteriaList.Single(), new ConcurrentDictionary<string, Snapshot>());
            var snapshot = group.Snapshots["Server Stream 000"] = new Snapshot("Server Stream 000", group, SnapshotWindowType.Before, 10, MappingType.ServerStream, new ConcurrentDictionary<string, SnapshotMappingBase>());
            foreach (Device client in c.ClientDeviceList)
            {
                DeviceStream stream = client.Streams.Values.Single();
                string name = SnapshotServerStreamMapping.CreateName(snapshot, client, stream, historian, historian.Streams["flowOut"]);
                snapshot.Mappings[name] = new SnapshotServerStreamMapping(name, snapshot, client, stream, historian, historian.Streams["flowOut"]);
            }
            Assert.True(SnapshotGroupHeaderUiDriver.GRef.AddSnapshotGroup(group, out string error), error);

            WizardForm wizard = Wizard(new AddOrEditSnapshotGroupPage1(group), new AddOrEditSnapshotGroupPage2(group));
            Control page = Next(wizard, 2);
            string ticked = page.Controls.Find("clientDevices1ComboBox", true).Single().Text;
            Set(page, "delete1CheckBox", "");
            Control delete = page.Controls.Find("deleteSelectedButton", true).Single();
            Assert.True(delete.Enabled);
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(delete, new object[] { EventArgs.Empty });
            Next(wizard);
            Assert.Equal(DialogResult.OK, wizard.DialogResult);
            Assert.True(SnapshotGroupUiDriver.GRef.UpdateExistingSnapshotGroup(SnapshotGroupProps.SnapshotGroup, SnapshotGroupProps.NameBeforeEdit, out error), error);
            Reopen();
            Assert.Equal(new[] { "Simulation - pump", "Simulation - tank" }.Where(d => d != ticked),
                rIoTConfig.GRef.SnapshotGroups["S1"].Snapshots["Server Stream 000"].Mappings.Values.Select(m => m.InputClientDevice.GetNameWithCategory()));
        }

        [Fact]
        public void OutboundEmailSettingsPageChecksTheAddressAndSavesTheSettings()
        {
            rIoTConfig.GRef.WebProperties.OutboundEmailAddress = null;
            WizardForm wizard = Wizard(new OutboundEmailSettingsPage1());
            Set(Page(wizard), "outboundEmailAddressTextBox", "gateway", "smtpHostNameTextBox", "127.0.0.1", "portNumberTextBox", "2525");
            Next(wizard);
            Assert.Equal("Please enter a valid outbound email address.", Message(wizard));
            Set(Page(wizard), "outboundEmailAddressTextBox", "ops@plant.example", "outboundEmailPasswordTextBox", "secret");
            Next(wizard);
            Reopen();
            WebProperties web = rIoTConfig.GRef.WebProperties;
            Assert.Equal(("ops@plant.example", "secret", "127.0.0.1", 2525, true), (web.OutboundEmailAddress, web.OutboundEmailPassword, web.SmtpHostName, web.EmailPortNumber, web.AreOutboundEmailSettingsSet));
        }
    }
}
