namespace rIoTCommon.Enums
{
    /// <summary>
    /// The four Modbus data tables.
    /// </summary>
    public enum ModbusInputType
    {
        Coil,
        DiscreteInput,
        HoldingRegister,
        InputRegister
    }
}
