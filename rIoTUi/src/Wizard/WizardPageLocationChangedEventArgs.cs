/*
 * Carries a wizard page change: new location and index, previous index, and save flag.
 */
namespace rIoTUi.Wizard
{
    public class WizardPageLocationChangedEventArgs
    {
        public WizardPageLocation PageLocation { get; set; }
        public int PageIndex { get; set; }
        public int PreviousPageIndex { get; set; }
        public bool SavePreviousPage { get; set; }
    }
}
