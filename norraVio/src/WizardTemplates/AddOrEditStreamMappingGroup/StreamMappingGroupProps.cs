/*
 * Keeps one group and a name in static fields shared by every caller, until ClearAllProps sets
 * both back to null.
 */
using rIoTShared;
using rIoTShared.StreamMappingGroups;

namespace norraVio.WizardTemplates.AddOrEditStreamMappingGroup
{
    #region StreamMappingGroup
    public static class StreamMappingGroupProps
    {
        public static string NameBeforeEdit;
        public static StreamMappingGroup StreamMappingGroup;

        /// <summary>
        /// Both fields start as null, so clearing restores the initial state.
        /// </summary>
        public static void ClearAllProps()
        {
            NameBeforeEdit = null;
            StreamMappingGroup = null;
        }

    }
    #endregion
}
