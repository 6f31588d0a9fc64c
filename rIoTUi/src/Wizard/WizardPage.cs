using System.Windows.Forms;

namespace rIoTUi.Wizard
{
    /// <summary>
    /// Base for the designer-made wizard pages; each page overrides the steps it needs and the
    /// defaults let a page pass through unchanged.
    /// </summary>
    public class WizardPage : UserControl, IWizardPage
    {
        public UserControl Content
        {
            get { return this; }
        }

        public string ValidationMessage
        {
            get; set;
        }

        public string ToolTip
        {
            get; set;
        }

        public virtual void LoadPage()
        {
        }

        public virtual bool ControlsCompleted()
        {
            return true;
        }

        public virtual bool Save()
        {
            return true;
        }
    }
}
