/*
 * Abstract client channel base that adds a string-keyed Master collection to what ChannelBase
 * stores.
 */
using System;
using System.Collections.Generic;

namespace rIoTShared.Dnp3.Client
{
    [Serializable]
    public abstract class ClientChannelBase : ChannelBase
    {
        public Dictionary<string, Master> Masters { get; set; }

        /// <summary>
        /// Leaves Masters null until it is assigned.
        /// </summary>
        public ClientChannelBase()
        {
        }

        public ClientChannelBase(string _name, ChannelType _type, uint _levels, Dictionary<string, Master> _masters) : base(_name, _type, _levels)
        {
            Masters = _masters;
        }
    }
}
