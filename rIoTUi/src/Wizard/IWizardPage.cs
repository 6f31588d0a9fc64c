using System.Windows.Forms;

namespace rIoTUi.Wizard
{
    public enum WizardPageLocation
    {
        Start,
        Middle,
        End,
    }

    /// <summary>
    /// ControlsCompleted checks whether the page can move on; when Save or validation fails,
    /// ValidationMessage explains why.
    /// </summary>
    public interface IWizardPage
    {
        UserControl Content { get; }
        string ValidationMessage { get; }
        string ToolTip { get; }
        void LoadPage();
        bool ControlsCompleted();
        bool Save();
    }
}
