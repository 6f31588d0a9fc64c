/*
 * A serializable event record holding a type, a timestamp and a message. The two-argument
 * constructor stamps the current local time, while the three-argument one keeps the caller's
 * timestamp.
 */
using System;

namespace rIoTShared
{
    [Serializable]
    public class rIoTEvent
    {
        public EventType Type { get; set; }
        public DateTime Timestamp { get; set; }
        public string Message { get; set; }

        public rIoTEvent()
        {
        }

        public rIoTEvent(EventType _type, string _message)
        {
            Type = _type;
            Timestamp = DateTime.Now;
            Message = _message;
        }

        public rIoTEvent(EventType _type, DateTime _timestamp, string _message)
        {
            Type = _type;
            Timestamp = _timestamp;
            Message = _message;
        }
    }
}
