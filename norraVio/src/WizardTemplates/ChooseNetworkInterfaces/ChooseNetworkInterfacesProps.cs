/*
 * Holds, in an application-wide static field, the IP addresses chosen as network interfaces; it is
 * null until assigned.
 */
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using rIoTShared;
using Newtonsoft.Json;
using rIoTShared.JsonClassObjects;
using norraVio.Utility;

namespace norraVio.WizardTemplates.ChooseNetworkInterfaces
{
    public static class ChooseNetworkInterfacesProps
    {
        public static List<IPAddress> ChosenNetworkInterfaces;
    }
}
