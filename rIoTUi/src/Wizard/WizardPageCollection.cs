using System.Collections.Generic;

namespace rIoTUi.Wizard
{
    /// <summary>
    /// The wizard's pages keyed by their order from 1; pages may add, replace and remove keys
    /// while the wizard runs, since the wizard reads the keys again on every move.
    /// </summary>
    public class WizardPageCollection : Dictionary<int, IWizardPage>
    {
        /// <summary>
        /// Where the current page stands; the wizard sets it on every page change.
        /// </summary>
        public WizardPageLocation PageLocation
        {
            get; set;
        }
    }
}
