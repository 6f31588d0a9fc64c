using rIoTShared.EventCriteria;
using System;

namespace rIoTShared.StreamMappingGroups
{
    [Serializable]
    public class EmailMapping : StreamMappingBase
    {
        public override string Name { get; set; }
        public override StreamMappingGroup ParentStreamMappingGroup { get; set; }
        public override EventCriteriaBase EventCriteria { get; set; }
        public string EmailAddress { get; set; }
        public string Description { get; set; }
        public string CustomMessage { get; set; }
        public override MappingType Type { get; } = MappingType.Email;

        public EmailMapping(string _name, StreamMappingGroup _parentStreamMappingGroup, EventCriteriaBase _eventCriteria, string _emailAddress, string _description, string _customMessage)
        {
            Name = _name;
            ParentStreamMappingGroup = _parentStreamMappingGroup;
            EventCriteria = _eventCriteria;
            EmailAddress = _emailAddress;
            Description = _description;
            CustomMessage = _customMessage;
        }

        /// <summary>
        /// Appends a counter until the name is unused in the group. Suffixes accumulate on the
        /// growing name, so the second clash yields "name (1) (2)" rather than "name (2)".
        /// </summary>
        public static string CreateName(StreamMappingGroup _parentStreamMappingGroup, string _emailAddress, string _description)
        {
            string name = string.Format("{0} [{1}] -> {2} [{3}]", _parentStreamMappingGroup.InputClientDevice.GetNameWithCategory(), _parentStreamMappingGroup.InputClientStream.Name, _emailAddress, _description);
            int nameCounter = 0;
            while (_parentStreamMappingGroup.Mappings.ContainsKey(name))
            {
                nameCounter++;
                name = string.Format("{0} ({1})", name, nameCounter);
            }
            return name;
        }

        /// <summary>
        /// Combines the name with multiply-and-xor under unchecked so overflow wraps instead of
        /// throwing; mappings that match on Name and Type are equal, so nothing else is mixed in.
        /// String hash codes are not stable across processes, so this value should not be
        /// persisted.
        /// </summary>
        public override int GetCustomHashCode()
        {
            unchecked
            {
                int result = 37;
                result = result * 397 ^ (Name != null ? Name.GetHashCode() : 0);
                return result;
            }
        }
    }
}
