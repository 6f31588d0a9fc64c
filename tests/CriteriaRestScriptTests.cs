using norraVio.UiDrivers;
using norraVio.UiDrivers.Wrappers;
using norraVio.Utility;
using norraVio.WizardTemplates.AddOrEditEventCriteria;
using norraVio.WizardTemplates.AddOrEditRestEndpoint;
using norraVio.WizardTemplates.AddOrEditScript;
using norraVio.WizardTemplates.AddOrEditTransmissionCriteria;
using rIoTShared;
using rIoTShared.Config;
using rIoTShared.EventCriteria;
using rIoTShared.RestApi;
using rIoTShared.SnapshotGroups;
using rIoTShared.StreamMappingGroups;
using rIoTUi.Wizard;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace norraVio.Tests
{
    /// <summary>
    /// Event criteria, transmission criteria, REST endpoints and scripts on a temporary project
    /// opened in the main window (not shown): wizard pages' Save feeds the drivers, as the
    /// wizards' completion handlers do, and each result is checked after saving and reopening.
    /// </summary>
    [Collection("Program")]
    public class CriteriaRestScriptTests
    {
        string path;
        ExplorerForm form;

        public CriteriaRestScriptTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "CriteriaRestScriptTest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ProjectConfig.GRef = new ProjectConfig("CriteriaRestScriptTest.rproj", dir);
            Assert.True(ProjectConfig.GRef.Initialize(true, dir, out string error), error);
            Assert.True(Serializer.EncryptAndSerializeObject(ProjectConfig.GRef, ProjectConfig.GRef.FullFilePath, out error), error);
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

        /// <summary>
        /// The first control of the type below the parent that has a context menu: the tree or the
        /// details list, not the events list.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            return parent.Controls.OfType<T>().Where(c => c.ContextMenuStrip != null).Concat(parent.Controls.Cast<Control>().Select(Find<T>)).FirstOrDefault(c => c != null);
        }

        static void Fill(WizardPage page, params string[] namesAndTexts)
        {
            for (int i = 0; i < namesAndTexts.Length; i += 2)
            {
                page.Controls.Find(namesAndTexts[i], true).Single().Text = namesAndTexts[i + 1];
            }
        }

        static void Finish(WizardPage page, params string[] namesAndTexts)
        {
            page.LoadPage();
            Fill(page, namesAndTexts);
            Assert.True(page.ControlsCompleted(), page.ValidationMessage);
            Assert.True(page.Save());
        }

        static EventCriteriaBase RunEventCriteriaWizard(EventCriteriaType _type, EventCriteriaBase _toEdit, string _name, params string[] _values)
        {
            EventCriteriaProps.Type = _type;
            Finish(new AddOrEditEventCriteriaPage1(_toEdit), "eventCriteriaNameTextBox", _name);
            if (_type != EventCriteriaType.ChangeInValue)
            {
                Finish(new AddOrEditEventCriteriaPage2(_toEdit), _values);
            }
            return EventCriteriaProps.EventCriteria;
        }

        static readonly Dictionary<EventCriteriaType, string[]> eventCriteriaValues = new Dictionary<EventCriteriaType, string[]>
        {
            { EventCriteriaType.ChangeInValue, new string[0] },
            { EventCriteriaType.Deadband, new[] { "deadbandValueTextBox", "2.5" } },
            { EventCriteriaType.EqualToValue, new[] { "equalToTriggerValueTextBox", "ON" } },
            { EventCriteriaType.GreaterThan, new[] { "greaterThanThresholdValueTextBox", "100", "greaterThanDeadbandValueTextBox", "5" } },
            { EventCriteriaType.LessThan, new[] { "lessThanThresholdValueTextBox", "10", "lessThanDeadbandValueTextBox", "1" } },
            { EventCriteriaType.Periodic, new[] { "periodicMsValueTextBox", "1000" } },
        };

        [Fact]
        public void EventCriteriaOfEachTypeAreAddedEditedDeletedAndDeletedAll()
        {
            string error;
            foreach (EventCriteriaType type in eventCriteriaValues.Keys)
            {
                foreach (string name in new[] { "a", "b" })
                {
                    Assert.True(EventCriteriaSubTypeUiDriver.GRef.AddEventCriteria(RunEventCriteriaWizard(type, null, name, eventCriteriaValues[type]), out error), error);
                }
            }
            EventCriteriaBase toEdit = rIoTConfig.GRef.EventCriteriaTypeDictionaries[EventCriteriaType.GreaterThan]["a"];
            EventCriteriaBase edited = RunEventCriteriaWizard(EventCriteriaType.GreaterThan, toEdit, "a2", "greaterThanThresholdValueTextBox", "150");
            Assert.True(EventCriteriaUiDriver.GRef.UpdateExistingEventCriteria(edited, EventCriteriaProps.NameBeforeEdit, out error), error);
            Assert.True(EventCriteriaUiDriver.GRef.DeleteEventCriteria(rIoTConfig.GRef.EventCriteriaTypeDictionaries[EventCriteriaType.Periodic]["b"], out error), error);
            Reopen();

            var dictionaries = rIoTConfig.GRef.EventCriteriaTypeDictionaries;
            Assert.All(eventCriteriaValues.Keys, t => Assert.Equal(t == EventCriteriaType.Periodic ? 1 : 2, dictionaries[t].Count));
            var greaterThan = (GreaterThanEventCriteria)dictionaries[EventCriteriaType.GreaterThan]["a2"];
            Assert.Equal(new[] { 150.0, 5.0 }, new[] { greaterThan.ThresholdValue, greaterThan.DeadbandValue });
            Assert.Equal("ON", ((EqualToValueEventCriteria)dictionaries[EventCriteriaType.EqualToValue]["b"]).TriggerValue);

            foreach (EventCriteriaType type in eventCriteriaValues.Keys)
            {
                Assert.True(EventCriteriaSubTypeUiDriver.GRef.DeleteEventCriterias(dictionaries[type].Values.ToList(), out _, out List<string> errors, out error), error);
                Assert.Empty(errors);
            }
            Reopen();
            Assert.All(rIoTConfig.GRef.EventCriteriaTypeDictionaries.Values, d => Assert.Empty(d));
        }

        [Fact]
        public void TransmissionCriteriaAreAddedEditedAndDeletedWhileDefaultStays()
        {
            string error;
            var page = new AddOrEditTransmissionCriteriaPage1(null);
            Finish(page, "nameTextBox", "tc1", "secondsAfterFirstEventToSendNumericUpDown", "5");
            Assert.True(TransmissionCriteriaHeaderUiDriver.GRef.AddTransmissionCriteria(TransmissionCriteriaProps.TransmissionCriteria, out error), error);
            Finish(new AddOrEditTransmissionCriteriaPage1(null), "nameTextBox", "tc2");
            Assert.True(TransmissionCriteriaHeaderUiDriver.GRef.AddTransmissionCriteria(TransmissionCriteriaProps.TransmissionCriteria, out error), error);

            Finish(new AddOrEditTransmissionCriteriaPage1(rIoTConfig.GRef.TransmissionCriterias["tc1"]), "nameTextBox", "tc1b", "sosPeriodNumericUpDown", "600");
            Assert.True(TransmissionCriteriaUiDriver.GRef.UpdateExistingTransmissionCriteria(TransmissionCriteriaProps.TransmissionCriteria, TransmissionCriteriaProps.NameBeforeEdit, out error), error);
            Assert.True(TransmissionCriteriaUiDriver.GRef.DeleteTransmissionCriteria(rIoTConfig.GRef.TransmissionCriterias["tc2"], out error), error);
            Reopen();

            Assert.Equal(new[] { "default", "tc1b" }, rIoTConfig.GRef.TransmissionCriterias.Keys.OrderBy(k => k));
            TransmissionCriteria tc1b = rIoTConfig.GRef.TransmissionCriterias["tc1b"];
            Assert.Equal(new[] { 5, 10, 600 }, new[] { tc1b.SecondsAfterFirstEventToSend, tc1b.MaxNumEventsInEventsQueue, tc1b.SosPeriod });

            Assert.False(TransmissionCriteriaUiDriver.GRef.DeleteTransmissionCriteria(rIoTConfig.GRef.TransmissionCriterias["default"], out error));
            Assert.Contains("default", error);
            Assert.True(TransmissionCriteriaHeaderUiDriver.GRef.DeleteTransmissionCriterias(rIoTConfig.GRef.TransmissionCriterias.Values.ToList(), out _, out List<string> errors, out error), error);
            Reopen();
            Assert.Equal(new[] { "default" }, rIoTConfig.GRef.TransmissionCriterias.Keys);
        }

        [Fact]
        public void TransmissionCriteriaPageRefusesEmptyAndDefaultNames()
        {
            var page = new AddOrEditTransmissionCriteriaPage1(rIoTConfig.GRef.TransmissionCriterias["default"]);
            page.LoadPage();
            Assert.False(page.ControlsCompleted());
            Assert.Equal("Cannot edit the default transmission criteria definition.", page.ValidationMessage);
            Fill(page, "nameTextBox", string.Empty);
            Assert.False(page.ControlsCompleted());
            Assert.Equal("Please enter a name for the transmission criteria.", page.ValidationMessage);
        }

        [Fact]
        public void OverwritingATransmissionCriteriaLeavesOneTreeNode()
        {
            var tc = new TransmissionCriteria("tc", 1, 1, 1, true, 1, 1, 1);
            Assert.True(TransmissionCriteriaHeaderUiDriver.GRef.AddTransmissionCriteria(tc, out string error, false), error);
            Assert.True(TransmissionCriteriaHeaderUiDriver.GRef.AddTransmissionCriteria(tc.Clone(), out error, false), error);

            TreeNode header = Find<TreeView>(form).Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag is TransmissionCriteriaHeaderWrapper);
            Assert.Single(header.Nodes.Cast<TreeNode>(), n => n.Text == "tc");
        }

        [Fact]
        public void RestEndpointsUnderEachTemplateAreAddedEditedWithTagsAndDeleted()
        {
            string error;
            foreach (RestMapTemplateBase template in RestGeneral.GetMapTemplates())
            {
                var page1 = new AddOrEditRestEndpointPage1(template, null);
                page1.LoadPage();
                Fill(page1, "endpointNameTextBox", "ep", "endpointUrlTextBox", "http://127.0.0.1:8080/", "endpointApiKeyTextBox", "key");
                page1.Controls.Find("utcTimeRadioButton", true).OfType<RadioButton>().Single().Checked = true;
                Assert.True(page1.ControlsCompleted() && page1.Save(), page1.ValidationMessage);
                RestEndpointProps.RestEndpoint.Tags["line"] = "A";
                Assert.True(RestMapTemplateUiDriver.GRef.AddRestEndpoint(RestEndpointProps.RestEndpoint, out error), error);
                Assert.True(RestMapTemplateUiDriver.GRef.AddRestEndpoint(new RestEndpoint("gone", "http://127.0.0.1/", "", true, new ConcurrentDictionary<string, string>(), template), out error), error);
            }

            RestMapTemplateBase powerBi = RestGeneral.GetMapTemplate(RestGeneral.c_PowerBi);
            RestEndpoint endpoint = rIoTConfig.GRef.RestMapTemplateDictionaries[powerBi]["ep"];
            Finish(new AddOrEditRestEndpointPage1(powerBi, endpoint), "endpointNameTextBox", "ep2");
            var page2 = new AddOrEditRestEndpointPage2(endpoint);
            page2.LoadPage();
            page2.Controls.Find("numberOfTagsNumericUpDown", true).OfType<NumericUpDown>().Single().Value = 3;
            // The third row has a value but no key; going on with it incomplete keeps the other tags as they are.
            Fill(page2, "tagValue1TextBox", "B", "tagKey2TextBox", "zone", "tagValue2TextBox", "north", "tagValue3TextBox", "south");
            AnswerYesToDialogs(1);
            Assert.True(page2.ControlsCompleted() && page2.Save(), page2.ValidationMessage);
            Assert.True(RestEndpointUiDriver.GRef.UpdateExistingRestEndpoint(RestEndpointProps.RestEndpoint, RestEndpointProps.NameBeforeEdit, out error), error);
            foreach (RestMapTemplateBase template in RestGeneral.GetMapTemplates())
            {
                Assert.True(RestEndpointUiDriver.GRef.DeleteRestEndpoint(rIoTConfig.GRef.RestMapTemplateDictionaries[template]["gone"], out error), error);
            }
            Reopen();

            RestEndpoint edited = rIoTConfig.GRef.RestMapTemplateDictionaries[powerBi].Values.Single();
            Assert.Equal("ep2", edited.Name);
            Assert.False(edited.UseLocalTime);
            Assert.Equal("line=B,zone=north", string.Join(",", edited.Tags.OrderBy(t => t.Key).Select(t => t.Key + "=" + t.Value)));
            RestMapTemplateBase verizon = RestGeneral.GetMapTemplate(RestGeneral.c_Verizon);
            Assert.Equal("ep", rIoTConfig.GRef.RestMapTemplateDictionaries[verizon].Values.Single().Name);

            Assert.True(RestMapTemplateUiDriver.GRef.DeleteRestEndpoints(rIoTConfig.GRef.RestEndpointList, out _, out List<string> errors, out error), error);
            Reopen();
            Assert.Empty(rIoTConfig.GRef.RestEndpointList);
        }

        [Fact]
        public void TickedTagRowsOfAnEditedEndpointAreDeleted()
        {
            RestMapTemplateBase powerBi = RestGeneral.GetMapTemplate(RestGeneral.c_PowerBi);
            var tags = new ConcurrentDictionary<string, string>(new Dictionary<string, string> { { "line", "A" }, { "zone", "north" }, { "shift", "1" } });
            RestEndpoint endpoint = new RestEndpoint("ep", "http://127.0.0.1/", "key", true, tags, powerBi);
            Assert.True(RestMapTemplateUiDriver.GRef.AddRestEndpoint(endpoint, out string error), error);
            Finish(new AddOrEditRestEndpointPage1(powerBi, endpoint));
            var page2 = new AddOrEditRestEndpointPage2(endpoint);
            page2.LoadPage();
            string ticked = page2.Controls.Find("tagKey2TextBox", true).Single().Text;
            page2.Controls.Find("delete2CheckBox", true).OfType<CheckBox>().Single().Checked = true;
            Button delete = page2.Controls.Find("deleteSelectedButton", true).OfType<Button>().Single();
            Assert.True(delete.Enabled);
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(delete, new object[] { EventArgs.Empty });
            Assert.True(page2.ControlsCompleted() && page2.Save(), page2.ValidationMessage);
            Assert.True(RestEndpointUiDriver.GRef.UpdateExistingRestEndpoint(RestEndpointProps.RestEndpoint, RestEndpointProps.NameBeforeEdit, out error), error);
            Reopen();
            Assert.Equal(new[] { "line", "shift", "zone" }.Where(k => k != ticked), rIoTConfig.GRef.RestMapTemplateDictionaries[powerBi]["ep"].Tags.Keys.OrderBy(k => k));
        }

        [Fact]
        public void ScriptsAreAddedEditedDeletedAndDeletedAll()
        {
            string error;
            foreach (string name in new[] { "s1", "s2", "s3" })
            {
                Finish(new AddOrEditScriptPage1(null), "scriptNameTextBox", name, "executionIntervalTextBox", "500");
                Finish(new AddOrEditScriptPage2(null), "scriptScintilla", "return 1;");
                Assert.True(ScriptHeaderUiDriver.GRef.AddScript(ScriptProps.Script, out error), error);
            }
            rIoTScript toEdit = rIoTConfig.GRef.Scripts["s1"];
            Finish(new AddOrEditScriptPage1(toEdit), "scriptNameTextBox", "s1b", "executionIntervalTextBox", "750");
            Finish(new AddOrEditScriptPage2(toEdit), "scriptScintilla", "var v = 1;\r\nreturn v;");
            Assert.True(ScriptUiDriver.GRef.UpdateExistingScript(ScriptProps.Script, ScriptProps.NameBeforeEdit, out error), error);
            Assert.True(ScriptUiDriver.GRef.DeleteScript(rIoTConfig.GRef.Scripts["s2"], out error), error);
            Reopen();

            Assert.Equal(new[] { "s1b", "s3" }, rIoTConfig.GRef.Scripts.Keys.OrderBy(k => k));
            Assert.Equal(750, rIoTConfig.GRef.Scripts["s1b"].ExecutionInterval);
            Assert.Equal("var v = 1;\r\nreturn v;", rIoTConfig.GRef.Scripts["s1b"].ScriptExecutable);

            Assert.True(ScriptHeaderUiDriver.GRef.DeleteScripts(rIoTConfig.GRef.Scripts.Values.ToList(), out _, out List<string> errors, out error), error);
            Reopen();
            Assert.Empty(rIoTConfig.GRef.Scripts);
        }

        string CopyRows(Action _select, Func<bool> _copy)
        {
            string text = null;
            lock (form.RefreshListViewLockObj)
            {
                _select();
                foreach (ListViewItem item in Find<ListView>(form).Items)
                {
                    item.Selected = true;
                }
                Assert.True(_copy());
            }
            var reader = new Thread(() => text = Clipboard.GetText());
            reader.SetApartmentState(ApartmentState.STA);
            reader.Start();
            reader.Join();
            return text;
        }

        [Fact]
        public void CopiedRowsPasteBackAfterDeletion()
        {
            string error;
            var ecWrapper = new EventCriteriaSubTypeWrapper(EventCriteriaType.Deadband);
            Assert.True(EventCriteriaSubTypeUiDriver.GRef.AddEventCriteria(new DeadbandEventCriteria("db", EventCriteriaBehavior.EdgeCapture, 2.5), out error), error);
            string ecRows = CopyRows(() => EventCriteriaSubTypeUiDriver.GRef.Selected(ecWrapper), () => EventCriteriaSubTypeUiDriver.GRef.CopyLviToClipboard(ecWrapper, out error));
            var tc = new TransmissionCriteria("tc", 3, 4, 5, false, 6, 7, 8);
            Assert.True(TransmissionCriteriaHeaderUiDriver.GRef.AddTransmissionCriteria(tc, out error), error);
            string tcRows = CopyRows(() => TransmissionCriteriaUiDriver.GRef.Selected(tc), () => TransmissionCriteriaUiDriver.GRef.CopyLviToClipboard(tc, out error));
            RestMapTemplateBase verizon = RestGeneral.GetMapTemplate(RestGeneral.c_Verizon);
            var tags = new ConcurrentDictionary<string, string>(new Dictionary<string, string> { { "line", "A" }, { "site", "p1" } });
            Assert.True(RestMapTemplateUiDriver.GRef.AddRestEndpoint(new RestEndpoint("vz", "http://127.0.0.1/", "key", false, tags, verizon), out error), error);
            string restRows = CopyRows(() => RestMapTemplateUiDriver.GRef.Selected(verizon), () => RestMapTemplateUiDriver.GRef.CopyLviToClipboard(verizon, out error));

            Assert.True(EventCriteriaUiDriver.GRef.DeleteEventCriteria(rIoTConfig.GRef.EventCriteriaTypeDictionaries[EventCriteriaType.Deadband]["db"], out error), error);
            Assert.True(TransmissionCriteriaUiDriver.GRef.DeleteTransmissionCriteria(tc, out error), error);
            Assert.True(RestEndpointUiDriver.GRef.DeleteRestEndpoint(rIoTConfig.GRef.RestEndpointList.Single(), out error), error);
            Assert.True(EventCriteriaSubTypeUiDriver.GRef.PasteAndCreate(ecWrapper, ecRows, out error), error);
            Assert.True(TransmissionCriteriaHeaderUiDriver.GRef.PasteAndCreate(new TransmissionCriteriaHeaderWrapper(), tcRows, out error), error);
            Assert.True(RestMapTemplateUiDriver.GRef.PasteAndCreate(verizon, restRows, out error), error);
            Reopen();

            var deadband = (DeadbandEventCriteria)rIoTConfig.GRef.EventCriteriaTypeDictionaries[EventCriteriaType.Deadband]["db"];
            Assert.Equal(EventCriteriaBehavior.EdgeCapture, deadband.Behavior);
            Assert.Equal(2.5, deadband.DeadbandValue);
            TransmissionCriteria pasted = rIoTConfig.GRef.TransmissionCriterias["tc"];
            Assert.Equal(new[] { 3, 4, 5, 6, 7, 8 }, new[] { pasted.SecondsAfterFirstEventToSend, pasted.MaxNumEventsInEventsQueue, pasted.MaxNumEventsInTransmissionQueue, pasted.RetryGapPeriod, pasted.MaxTimesToRetry, pasted.SosPeriod });
            Assert.False(pasted.IsCircularBuffer);
            RestEndpoint endpoint = rIoTConfig.GRef.RestMapTemplateDictionaries[verizon]["vz"];
            Assert.Equal("p1", endpoint.Tags["site"]);
            Assert.Equal("key", endpoint.EndpointApiKey);
        }

        [Fact]
        public void DeleteIsRefusedWhileAStreamMappingOrSnapshotGroupUsesTheItem()
        {
            var device = new Device("sim", "", null, DeviceCategories.Simulation);
            var stream = device.Streams["s"] = new DeviceStream("s", device, StreamType.Numeric);
            var mapped = new ChangeInValueEventCriteria("mapped", EventCriteriaBehavior.TriggerOnAny);
            var snapped = new PeriodicEventCriteria("snapped", EventCriteriaBehavior.TriggerOnAny, 1000);
            var tc = new TransmissionCriteria("tc", 1, 1, 1, true, 1, 1, 1);
            RestMapTemplateBase powerBi = RestGeneral.GetMapTemplate(RestGeneral.c_PowerBi);
            var endpoint = new RestEndpoint("ep", "http://127.0.0.1/", "", true, new ConcurrentDictionary<string, string>(), powerBi);
            string error;
            Assert.True(EventCriteriaSubTypeUiDriver.GRef.AddEventCriteria(mapped, out error) && EventCriteriaSubTypeUiDriver.GRef.AddEventCriteria(snapped, out error), error);
            Assert.True(TransmissionCriteriaHeaderUiDriver.GRef.AddTransmissionCriteria(tc, out error), error);
            Assert.True(RestMapTemplateUiDriver.GRef.AddRestEndpoint(endpoint, out error), error);

            var smg = new StreamMappingGroup("smg1", device, stream, tc, new ConcurrentDictionary<string, StreamMappingBase>());
            smg.Mappings["m"] = new RestEndpointMapping("m", smg, mapped, endpoint);
            rIoTConfig.GRef.StreamMappingGroups["smg1"] = smg;
            var sg = new SnapshotGroup("sg1", device, stream, snapped, new ConcurrentDictionary<string, Snapshot>());
            var snapshot = sg.Snapshots["snap"] = new Snapshot("snap", sg, SnapshotWindowType.At, 5, MappingType.RestEndpoint, new ConcurrentDictionary<string, SnapshotMappingBase>());
            snapshot.Mappings["m"] = new SnapshotRestEndpointMapping("m", snapshot, device, stream, endpoint);
            rIoTConfig.GRef.SnapshotGroups["sg1"] = sg;

            Assert.False(EventCriteriaUiDriver.GRef.DeleteEventCriteria(mapped, out error));
            Assert.Equal("Cannot delete the event criteria named ChangeInValue - mapped: The following stream mapping groups are dependent on the event criteria: smg1", error);
            Assert.False(EventCriteriaUiDriver.GRef.DeleteEventCriteria(snapped, out error));
            Assert.EndsWith("The following snapshot groups are dependent on the event criteria: sg1", error);
            Assert.False(TransmissionCriteriaUiDriver.GRef.DeleteTransmissionCriteria(tc, out error));
            Assert.EndsWith("The following stream mapping groups are dependent on the transmission criteria: smg1", error);
            Assert.False(RestEndpointUiDriver.GRef.DeleteRestEndpoint(endpoint, out error));
            Assert.EndsWith("stream mapping groups are dependent on the REST endpoint: smg1\nThe following snapshot groups are dependent on the REST endpoint: sg1", error);
            Assert.Equal(2, rIoTConfig.GRef.EventCriteriaList.Count);
            Assert.Single(rIoTConfig.GRef.RestEndpointList);
            Assert.True(rIoTConfig.GRef.TransmissionCriterias.ContainsKey("tc"));

            // The menu's delete: Yes to its question, then the refusal is shown and nothing changes.
            AnswerYesToDialogs(2);
            TransmissionCriteriaUiDriver.GRef.DeleteSelection(tc);
            Assert.Same(tc, smg.TransmissionCriteria);
            // A snapshot group's REST endpoint mappings are no dependency of an unused stream.
            Assert.False(DependencyChecker.StreamDependencyExists(device.Streams["unused"] = new DeviceStream("unused", device, StreamType.Numeric), out error), error);
        }

        /// <summary>
        /// Answers Yes to the next dialogs that the program shows, one after another.
        /// </summary>
        internal static void AnswerYesToDialogs(int _count)
        {
            new Thread(() =>
            {
                for (int i = 0; i < 300 && _count > 0; i++)
                {
                    Thread.Sleep(100);
                    try
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.DialogResult == DialogResult.None);
                        if (dialog != null) { dialog.Invoke((Action)(() => dialog.DialogResult = DialogResult.Yes)); _count--; }
                    }
                    catch (InvalidOperationException) { }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
