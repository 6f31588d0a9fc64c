using System;

namespace rIoTCommon {

    /// <summary>
    /// Quality definition for a stream.
    /// </summary>
    [Serializable]
    public enum Quality {
        /// <summary>
        /// Ok is the first member and therefore the default value, not Unset.
        /// </summary>
        Ok,
        Unset,
        Error
    }

}
