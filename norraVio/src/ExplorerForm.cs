using norraVio.Extensions;
using norraVio.Forms;
using norraVio.UiDrivers;
using norraVio.Utility;
using norraVio.WizardTemplates.OutboundEmailSettings;
using rIoTShared;
using rIoTUi;
using rIoTUi.Helpers;
using rIoTUi.Wizard;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace norraVio
{
    /// <summary>
    /// The main window: the project tree on the left, the selection's details above the events on
    /// the right. The drivers fill the tree and the list; the context menu and the tool strip hold
    /// one item per MenuOption, in the enum's order, which MenuItemHelper relies on.
    /// </summary>
    public class ExplorerForm : Form
    {
        #region Static Members

        public static ExplorerForm GRef { get; private set; }
        public static EventsListViewHelper EventsHelper { get; private set; }
        public static WizardForm Wizard { get; set; } = new WizardForm();
        public static CancellationTokenSource RefreshDeviceCancellationTokenSource { get; set; }
        public static CancellationTokenSource RefreshStreamCancellationTokenSource { get; set; }
        public static CancellationTokenSource RefreshScriptCancellationTokenSource { get; set; }

        #endregion

        #region Member Variables

        public object RefreshListViewLockObj { get; } = new object();
        public int RefreshListViewRateMs { get; set; } = 1000;
        public bool IsRefreshLoopInProgress { get; set; }

        private TreeView treeView;
        private ListView detailsListView;
        private ListView eventsListView;
        private ContextMenuStrip contextMenuStrip;
        private ToolStrip toolStrip;
        private ToolStripStatusLabel licenseStatusLabel;
        private ToolStripMenuItem extensionsMenuItem;

        private MainUiHelper mainUiHelper;
        private MenuItemHelper menuItemHelper;
        private TreeViewHelper treeViewHelper;
        private ListViewHelper listViewHelper;
        private List<Process> extensionProcesses = new List<Process>();

        #endregion

        #region Constructors

        public ExplorerForm(string[] _args)
        {
            GRef = this;
            InitializeComponent();
            EventsHelper = new EventsListViewHelper(eventsListView, this);
            mainUiHelper = new MainUiHelper(this, RefreshListViewLockObj, CancelRefreshLoops);
            menuItemHelper = new MenuItemHelper(contextMenuStrip, toolStrip, this);
            treeViewHelper = new TreeViewHelper(treeView, mainUiHelper, this);
            listViewHelper = new ListViewHelper(detailsListView, mainUiHelper, this);

            string errorMessage = null;
            bool loaded = _args.Length > 0 && ExplorerDriver.LoadProject(_args[0], out errorMessage);
            if (_args.Length > 0 && !loaded)
            {
                new ExtendedErrorForm("The project " + _args[0] + " could not be opened: " + errorMessage).ShowDialog(this);
            }
            while (!loaded)
            {
                DialogResult answer = MessageBox.Show(this, "Create a new project? Choose No to open an existing one.", "norraVio", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel)
                {
                    Environment.Exit(0);
                }
                loaded = answer == DialogResult.Yes ? ExplorerDriver.CreateNewProject(this, out errorMessage) : ExplorerDriver.SelectProjectToLoad(out errorMessage);
                if (!loaded)
                {
                    MessageBox.Show(this, errorMessage, "norraVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Once the window is shown: the selection's worker task then hands its menu and list
            // changes to the UI thread, and the list has been shown before rows reach it (under Mono
            // a ListView changed before it is first shown never paints its rows).
            Shown += (s, e) => LoadUi();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the tree anew from rIoTConfig.GRef. Each driver hangs its nodes under those of the
        /// drivers before it, so the order matters; the image indexes are those of the tree's
        /// image list. Extensions come first, as they register categories the tree shows.
        /// </summary>
        public void LoadUi()
        {
            UtilityMethods.InvokeIfRequired(this, new MethodInvoker(() =>
            {
                CancelRefreshLoops();
                this.LoadExtensions(extensionProcesses, extensionsMenuItem);
                treeViewHelper.BeginUpdate();
                treeViewHelper.ClearTreeView();
                new RootUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi, 0);
                new DeviceSubTypeUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi, 1, 2);
                new DeviceCategoryUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new DeviceUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new DeviceStreamUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new EventCriteriaHeaderUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi, 3);
                new EventCriteriaSubTypeUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new EventCriteriaUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new TransmissionCriteriaHeaderUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi, 9);
                new TransmissionCriteriaUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new RestMapTemplateHeaderUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi, 10);
                new RestMapTemplateUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new RestEndpointUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new ScriptHeaderUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi, 11);
                new ScriptUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new StreamMappingGroupHeaderUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi, 12);
                new StreamMappingGroupUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new StreamMappingGroupMappingSubTypeUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new StreamMappingGroupMappingUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new SnapshotGroupHeaderUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi, 13);
                new SnapshotGroupUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new SnapshotGroupSnapshotSubTypeUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new SnapshotGroupSnapshotUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                new SnapshotGroupSnapshotMappingUiDriver(menuItemHelper, treeViewHelper, listViewHelper, RefreshUi);
                treeViewHelper.EndUpdate();
                RootUiDriver.RootNode.Expand();
                treeView.SelectedNode = RootUiDriver.RootNode;
                Text = "norraVio - " + ProjectConfig.GRef.FullFilePath;
            }));
        }

        /// <summary>
        /// Selects the given tree node, or shows the current selection again.
        /// </summary>
        public void RefreshUi(object _newAddedControl = null)
        {
            UtilityMethods.BeginInvokeIfRequired(this, new MethodInvoker(() =>
            {
                TreeNode newNode = _newAddedControl as TreeNode;
                if (newNode != null && newNode.TreeView == treeView && treeView.SelectedNode != newNode)
                {
                    treeView.SelectedNode = newNode;
                    return;
                }
                mainUiHelper.ItemSelected = treeView.SelectedNode;
                mainUiHelper.TreeViewSelectedLogic();
            }));
        }

        public void RefreshConnectedTargetLicenseStatus()
        {
            UtilityMethods.BeginInvokeIfRequired(this, new MethodInvoker(() =>
            {
                var targetInfo = SessionHandler.ConnectedTargetInfo;
                licenseStatusLabel.Text = targetInfo == null ? string.Empty :
                    string.Format("Target licence: {0}, {1} left", targetInfo.LicenseStatus, targetInfo.LicenseTimeLeft);
            }));
        }

        private void CancelRefreshLoops()
        {
            RefreshDeviceCancellationTokenSource?.Cancel();
            RefreshStreamCancellationTokenSource?.Cancel();
            RefreshScriptCancellationTokenSource?.Cancel();
        }

        private async void MenuOptionClicked(MenuOption _menuOption)
        {
            try
            {
                switch (_menuOption)
                {
                    case MenuOption.Add: mainUiHelper.AddClickHandler(); break;
                    case MenuOption.Edit: mainUiHelper.EditClickHandler(); break;
                    case MenuOption.Delete: mainUiHelper.DeleteClickHandler(); break;
                    case MenuOption.DeleteAll: mainUiHelper.DeleteAllClickHandler(); break;
                    case MenuOption.Clone: await mainUiHelper.CloneClickHandler(); break;
                    case MenuOption.CopyToClipboard: mainUiHelper.CopyClickHandler(); break;
                    case MenuOption.PasteFromClipboard: await mainUiHelper.PasteClickHandler(); break;
                    case MenuOption.ReloadDevices: await DeviceCategoryUiDriver.GRef.ReloadServerDevices((DeviceCategory)mainUiHelper.TagSelected); break;
                    case MenuOption.ConfigureServer: await DeviceCategoryUiDriver.GRef.ConfigureServer((DeviceCategory)mainUiHelper.TagSelected); break;
                    case MenuOption.ScanNetworkForTargets: await NetworkingDriver.ScanNetworkForTargets(); break;
                    case MenuOption.ConnectToSpecificTarget: await NetworkingDriver.ConnectToSpecificTarget(false); break;
                    case MenuOption.DisconnectFromTarget: await NetworkingDriver.DisconnectFromTarget(); break;
                    case MenuOption.DownloadrIoTConfigToTarget: await NetworkingDriver.DownloadrIoTConfigToTarget(); break;
                    case MenuOption.UploadrIoTConfigFromTarget: await NetworkingDriver.UploadrIoTConfigFromTarget(); break;
                    case MenuOption.DownloadAssetsToTarget: await NetworkingDriver.DownloadAssetsToTarget(); break;
                    case MenuOption.UploadAssetsFromTarget: await NetworkingDriver.UploadAssetsFromTarget(); break;
                    case MenuOption.ForceStreamValue: DeviceStreamUiDriver.GRef.ForceStreamValue((DeviceStream)mainUiHelper.TagSelected); break;
                    case MenuOption.UnforceStreamValue: DeviceStreamUiDriver.GRef.UnforceStreamValue((DeviceStream)mainUiHelper.TagSelected); break;
                }
            }
            catch (Exception ex)
            {
                EventsHelper.NewEvent(new rIoTEvent(EventType.Error, "Error running \"" + _menuOption + "\": " + ex.ToString()));
            }
        }

        private void NewProject()
        {
            string errorMessage;
            if (ExplorerDriver.CreateNewProject(this, out errorMessage))
                LoadUi();
            else
                EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, errorMessage));
        }

        private void OpenProject()
        {
            string errorMessage;
            if (ExplorerDriver.SelectProjectToLoad(out errorMessage))
                LoadUi();
            else
                EventsHelper.NewEvent(new rIoTEvent(EventType.Warning, errorMessage));
        }

        private void SaveProject()
        {
            string errorMessage;
            if (ExplorerDriver.SaveExistingProject(out errorMessage))
                EventsHelper.NewEvent(new rIoTEvent(EventType.Information, "Saved the project " + ProjectConfig.GRef.FullFilePath + "."));
            else
                new ExtendedErrorForm(errorMessage).ShowDialog(this);
        }

        /// <summary>
        /// Opens the outbound email settings in a wizard; its page writes them into the config,
        /// which is saved when the wizard completes.
        /// </summary>
        private void ConfigureOutboundEmailSettings()
        {
            Wizard = new WizardForm { StartPosition = FormStartPosition.CenterParent, Text = "Outbound Email Settings" };
            Wizard.WizardCompleted += SaveProject;
            Wizard.WizardPages.Add(1, new OutboundEmailSettingsPage1());
            Wizard.LoadWizard();
            Wizard.ShowDialog(this);
        }

        /// <summary>
        /// Saves the project, copies it under the new name and goes on with the copy.
        /// </summary>
        private void SaveProjectAs()
        {
            string errorMessage;
            using (SaveFileDialog sfd = new SaveFileDialog { Filter = "rIoT Project|*.rproj", InitialDirectory = ProjectConfig.GRef.DirectoryPath })
            {
                if (sfd.ShowDialog(this) != DialogResult.OK)
                    return;
                if (!ExplorerDriver.SaveExistingProject(out errorMessage)
                    || !ExplorerDriver.CreateNewCopyOfExisitingProject(sfd.FileName, ProjectConfig.GRef.FullFilePath, out errorMessage)
                    || !ExplorerDriver.LoadProject(sfd.FileName, out errorMessage))
                {
                    new ExtendedErrorForm(errorMessage).ShowDialog(this);
                    return;
                }
                ProjectConfig.GRef.Name = System.IO.Path.GetFileName(sfd.FileName);
            }
            LoadUi();
            SaveProject();
        }

        #endregion

        #region Event Handlers

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            CancelRefreshLoops();
            if (SessionHandler.State == SessionState.SessionInProgress)
            {
                SessionHandler.EndSession(false);
            }
            else if (ProjectConfig.GRef != null)
            {
                SaveProject();
            }
            foreach (Process process in extensionProcesses)
            {
                try { if (!process.HasExited) process.Kill(); } catch { }
            }
            base.OnFormClosing(e);
        }

        #endregion

        #region Layout

        private void InitializeComponent()
        {
            Text = "norraVio";
            Size = new Size(1200, 800);
            StartPosition = FormStartPosition.CenterScreen;

            ImageList treeImageList = new ImageList();
            // Blank placeholder images: root, client devices, server devices, the event criteria
            // header and its five following types, transmission criteria, REST endpoints, scripts,
            // stream mapping groups and snapshot groups.
            for (int i = 0; i < 14; i++)
            {
                treeImageList.Images.Add(new Bitmap(16, 16));
            }
            treeView = new TreeView { Dock = DockStyle.Fill, ImageList = treeImageList, HideSelection = false };
            detailsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };
            eventsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            eventsListView.Columns.Add("Timestamp", 160);
            eventsListView.Columns.Add("Message", 900);

            contextMenuStrip = new ContextMenuStrip();
            toolStrip = new ToolStrip();
            foreach (MenuOption menuOption in Enum.GetValues(typeof(MenuOption)))
            {
                MenuOption option = menuOption;
                string text = UtilityMethods.SplitCamelCase(Enum.GetName(typeof(MenuOption), option).Replace("rIoT", "Riot"), false).Replace("Riot", "rIoT");
                contextMenuStrip.Items.Add(new ToolStripMenuItem(text, null, (s, e) => MenuOptionClicked(option)) { Visible = false });
                toolStrip.Items.Add(new ToolStripButton(text, null, (s, e) => MenuOptionClicked(option)) { Enabled = false, DisplayStyle = ToolStripItemDisplayStyle.Text });
            }
            treeView.ContextMenuStrip = contextMenuStrip;
            detailsListView.ContextMenuStrip = contextMenuStrip;

            MenuStrip menuStrip = new MenuStrip();
            ToolStripMenuItem fileMenu = new ToolStripMenuItem("File");
            fileMenu.DropDownItems.Add("New project", null, (s, e) => NewProject());
            fileMenu.DropDownItems.Add("Open project", null, (s, e) => OpenProject());
            fileMenu.DropDownItems.Add("Save project", null, (s, e) => SaveProject());
            fileMenu.DropDownItems.Add("Save project as", null, (s, e) => SaveProjectAs());
            ToolStripMenuItem targetMenu = new ToolStripMenuItem("Target");
            targetMenu.DropDownItems.Add("Scan network for targets", null, (s, e) => MenuOptionClicked(MenuOption.ScanNetworkForTargets));
            targetMenu.DropDownItems.Add("Connect to specific target", null, (s, e) => MenuOptionClicked(MenuOption.ConnectToSpecificTarget));
            targetMenu.DropDownItems.Add("Connect local", null, async (s, e) => await NetworkingDriver.ConnectToSpecificTarget(true));
            targetMenu.DropDownItems.Add("Disconnect from target", null, (s, e) => MenuOptionClicked(MenuOption.DisconnectFromTarget));
            targetMenu.DropDownItems.Add("Download rIoT config to target", null, (s, e) => MenuOptionClicked(MenuOption.DownloadrIoTConfigToTarget));
            targetMenu.DropDownItems.Add("Upload rIoT config from target", null, (s, e) => MenuOptionClicked(MenuOption.UploadrIoTConfigFromTarget));
            targetMenu.DropDownItems.Add("Download assets to target", null, (s, e) => MenuOptionClicked(MenuOption.DownloadAssetsToTarget));
            targetMenu.DropDownItems.Add("Upload assets from target", null, (s, e) => MenuOptionClicked(MenuOption.UploadAssetsFromTarget));
            targetMenu.DropDownItems.Add("Upload error logs", null, (s, e) => new UploadErrorLogsForm { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this));
            targetMenu.DropDownItems.Add("Connected target properties", null, (s, e) => ConnectedTargetPropertiesForm.Open(this));
            ToolStripMenuItem settingsMenu = new ToolStripMenuItem("Settings");
            settingsMenu.DropDownItems.Add("Outbound email settings", null, (s, e) => ConfigureOutboundEmailSettings());
            extensionsMenuItem = new ToolStripMenuItem("Extensions") { Visible = false };
            menuStrip.Items.AddRange(new ToolStripItem[] { fileMenu, targetMenu, settingsMenu, extensionsMenuItem });
            ToolStripMenuItem graphicsMenu = new ToolStripMenuItem("Graphics");
            graphicsMenu.DropDownItems.Add("Configure dynamic graphics", null, (s, e) => new ConfigureDynamicGraphicsForm { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this));
            graphicsMenu.DropDownItems.Add("View dynamic graphics", null, (s, e) => new ViewDynamicGraphicsForm { StartPosition = FormStartPosition.CenterParent }.ShowDialog(this));
            menuStrip.Items.Add(graphicsMenu);

            StatusStrip statusStrip = new StatusStrip();
            licenseStatusLabel = new ToolStripStatusLabel();
            statusStrip.Items.Add(licenseStatusLabel);

            SplitContainer rightSplit = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            rightSplit.Panel1.Controls.Add(detailsListView);
            rightSplit.Panel2.Controls.Add(eventsListView);
            SplitContainer mainSplit = new SplitContainer { Dock = DockStyle.Fill };
            mainSplit.Panel1.Controls.Add(treeView);
            mainSplit.Panel2.Controls.Add(rightSplit);

            Controls.Add(mainSplit);
            Controls.Add(toolStrip);
            Controls.Add(menuStrip);
            Controls.Add(statusStrip);
            MainMenuStrip = menuStrip;
            Load += (s, e) =>
            {
                mainSplit.SplitterDistance = 350;
                rightSplit.SplitterDistance = ClientSize.Height / 2;
            };
        }

        #endregion
    }
}
