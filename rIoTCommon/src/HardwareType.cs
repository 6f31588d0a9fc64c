namespace rIoTCommon {

    /// <summary>
    /// Types of hardware supported by rIoT.
    /// </summary>
    public enum HardwareType {
        /// <summary>
        /// Members are in alphabetical order, so inserting a new one renumbers those that follow.
        /// </summary>
        NPEX500,
        POC200Series,
        RaspberryPi,
        Ubuntu32Bit,
        Ubuntu64Bit,
        Unassigned,
        Windows
    }
}
