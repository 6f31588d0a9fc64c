/*
 * Converts Unix timestamps given in milliseconds, not seconds, to local time: 1000 becomes one
 * second past the 1970 UTC epoch, which ToLocalTime then shifts.
 */
using System;

namespace rIoTShared.Utility
{
    public static class UtilityMethods
    {
        #region Fields
        private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        #endregion

        public static DateTime FromUnixTime(long unixTime)
        {
            DateTime utcTime = epoch;
            utcTime = utcTime.AddMilliseconds(unixTime);
            return utcTime.ToLocalTime();
        }
    }
}
