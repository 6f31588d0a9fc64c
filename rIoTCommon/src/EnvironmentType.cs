namespace rIoTCommon {

    /// <summary>
    /// Environment types we support.
    /// </summary>
    public enum EnvironmentType {
        /// <summary>
        /// Members are in alphabetical order, so inserting a new one shifts the numeric values of
        /// those after it.
        /// </summary>
        Android,
        Linux,
        Unassigned,
        Windows
    }
}
