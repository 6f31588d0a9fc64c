/*
 * Holds the server devices chosen in the wizard in a shared static list, which is null until
 * assigned.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using rIoTShared;
using Newtonsoft.Json;
using rIoTShared.JsonClassObjects;

namespace norraVio.WizardTemplates.ChooseServerDevices
{
    public static class ChooseServerDevicesProps
    {
        public static List<Device> ChosenServerDevices;
    }
}
