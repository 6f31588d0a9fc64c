using rIoTShared;

namespace norraVio.WizardTemplates.AddOrEditTransmissionCriteria
{
    /// <summary>
    /// Static, so values are shared by every wizard run and last until the drivers clear them.
    /// </summary>
    public static class TransmissionCriteriaProps
    {
        // The name of the transmission criteria before edit, used to replace its entry in the config
        public static string NameBeforeEdit;

        // The transmission criteria which will be created or edited
        public static TransmissionCriteria TransmissionCriteria;
    }
}
