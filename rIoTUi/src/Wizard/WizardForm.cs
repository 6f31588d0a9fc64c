using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace rIoTUi.Wizard
{
    /// <summary>
    /// Shows the pages of WizardPages in key order. Next checks and saves the current page before
    /// moving on, Back moves without saving, Next on the last page finishes with WizardCompleted
    /// and DialogResult.OK, and Cancel closes with DialogResult.Cancel and no event.
    /// </summary>
    public class WizardForm : Form
    {
        #region Delegates

        public delegate void WizardCompletedEventHandler();

        #endregion

        #region Events

        public event WizardCompletedEventHandler WizardCompleted;

        #endregion

        #region Member Variables

        Label toolTipLabel = new Label { Name = "toolTipLabel", Dock = DockStyle.Top, Height = 48, Padding = new Padding(8) };
        Panel contentPanel = new Panel { Name = "contentPanel", Dock = DockStyle.Fill };
        Label validationLabel = new Label { Name = "validationLabel", Dock = DockStyle.Bottom, Height = 36, Padding = new Padding(8, 0, 8, 0), ForeColor = Color.Red };
        FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
        Button nextButton = new Button { Name = "nextButton", Text = "Next" };
        Button backButton = new Button { Name = "backButton", Text = "Back" };
        int pageIndex;
        /// <summary>
        /// True while a page's LoadPage, ControlsCompleted or Save runs, so that a
        /// NotifyWizardCompleted from inside it finishes only after the page method returns.
        /// </summary>
        bool pageBusy;
        /// <summary>
        /// Set once the wizard starts finishing, so WizardCompleted is raised only once.
        /// </summary>
        bool completing;

        #endregion

        #region Properties

        public WizardPageCollection WizardPages
        {
            get;
        } = new WizardPageCollection();

        #endregion

        #region Constructors

        public WizardForm()
        {
            Size = new Size(720, 540);
            nextButton.Click += nextButton_Click;
            backButton.Click += backButton_Click;
            buttonPanel.Controls.AddRange(new Control[] { cancelButton, nextButton, backButton });
            // Docking lays out the last added control first, so the filling panel comes first.
            Controls.AddRange(new Control[] { contentPanel, validationLabel, buttonPanel, toolTipLabel });
            AcceptButton = nextButton;
            CancelButton = cancelButton;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the page with the lowest key; call it once the pages are added.
        /// </summary>
        public void LoadWizard()
        {
            ShowPage(new WizardPageLocationChangedEventArgs { PageIndex = WizardPages.Keys.Min() });
        }

        /// <summary>
        /// Finishes now: saves the current page without ControlsCompleted, raises WizardCompleted
        /// and closes with OK. Called from inside the page's LoadPage or Save, the finishing waits
        /// until that method returns, and a Save already running is not repeated.
        /// </summary>
        public void NotifyWizardCompleted()
        {
            if (completing) { return; }
            completing = true;

            if (!pageBusy)
            {
                WizardPages[pageIndex].Save();
                Complete();
            }
        }

        /// <summary>
        /// False stops Enter from pressing Next, for pages with controls that take Enter.
        /// </summary>
        public void ToggleAcceptButton(bool _enabled)
        {
            AcceptButton = _enabled ? nextButton : null;
        }

        /// <summary>
        /// True labels the Next button Finish; a last page that adds pages on Next passes false.
        /// </summary>
        public void ChangeNextButtonText(bool _isLastPage)
        {
            nextButton.Text = _isLastPage ? "Finish" : "Next";
        }

        void ShowPage(WizardPageLocationChangedEventArgs _e)
        {
            pageIndex = _e.PageIndex;
            IWizardPage page = WizardPages[pageIndex];
            bool hasPrevious = WizardPages.Keys.Any(k => k < pageIndex);
            _e.PageLocation = !WizardPages.Keys.Any(k => k > pageIndex) ? WizardPageLocation.End : hasPrevious ? WizardPageLocation.Middle : WizardPageLocation.Start;
            WizardPages.PageLocation = _e.PageLocation;

            contentPanel.Controls.Clear();
            contentPanel.Controls.Add(page.Content);
            validationLabel.Text = string.Empty;
            backButton.Enabled = hasPrevious;
            ChangeNextButtonText(_e.PageLocation == WizardPageLocation.End);

            pageBusy = true;
            page.LoadPage();
            pageBusy = false;
            // Read after LoadPage, which may add to the tool tip.
            toolTipLabel.Text = page.ToolTip;

            if (completing)
            {
                page.Save();
                Complete();
            }
        }

        void Complete()
        {
            WizardCompleted?.Invoke();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// ShowDialog clears DialogResult, so a wizard that finished while LoadWizard showed its
        /// first page is closed again as soon as it opens.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (completing) { DialogResult = DialogResult.OK; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The keys are read again after Save, since the page may have added or removed pages.
        /// </summary>
        void nextButton_Click(object sender, EventArgs e)
        {
            IWizardPage page = WizardPages[pageIndex];

            pageBusy = true;
            bool saved = page.ControlsCompleted() && page.Save();
            pageBusy = false;

            if (completing) { Complete(); return; }

            if (!saved)
            {
                validationLabel.Text = page.ValidationMessage;
                return;
            }

            int[] nextKeys = WizardPages.Keys.Where(k => k > pageIndex).ToArray();
            if (nextKeys.Length == 0)
            {
                completing = true;
                Complete();
            }
            else
            {
                ShowPage(new WizardPageLocationChangedEventArgs { PageIndex = nextKeys.Min(), PreviousPageIndex = pageIndex, SavePreviousPage = true });
            }
        }

        void backButton_Click(object sender, EventArgs e)
        {
            ShowPage(new WizardPageLocationChangedEventArgs { PageIndex = WizardPages.Keys.Where(k => k < pageIndex).Max(), PreviousPageIndex = pageIndex });
        }

        #endregion
    }
}
