/*
 * Maps each found target's IP address to its TargetInfo in one static dictionary shared
 * application-wide; it is null until assigned.
 */
using Newtonsoft.Json;
using norraVio.Utility;
using rIoTShared;
using rIoTShared.JsonClassObjects;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace norraVio.WizardTemplates.ChooseTarget
{
    public static class ChooseTargetProps
    {
        public static Dictionary<IPAddress, TargetInfo> FoundTargets;
    }
}
