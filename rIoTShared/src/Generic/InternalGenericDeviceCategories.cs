/*
 * Holds one shared instance each of the DNP3 client, DNP3 server and Modbus RTU device categories,
 * plus a list of those three.
 */
using rIoTShared.Dnp3.Client;
using rIoTShared.Dnp3.Server;
using rIoTShared.ModbusRtu;
using System.Collections.Generic;

namespace rIoTShared.Generic
{
    public static class InternalGenericDeviceCategories
    {
        public static IGenericDeviceCategory Dnp3Client = new Dnp3ClientCategory();

        public static IGenericDeviceCategory Dnp3Server = new Dnp3ServerCategory();

        public static IGenericDeviceCategory ModbusRtu = new ModbusRtuCategory();

        /// <summary>
        /// Static initializers run in textual order, so the three fields are set before this list
        /// reads them. Declaring the list first would fill it with nulls.
        /// </summary>
        public static List<IGenericDeviceCategory> InternalGenericDeviceCategoriesList = new List<IGenericDeviceCategory>()
        {
            Dnp3Client, Dnp3Server, ModbusRtu
        };
    }
}
