/*
 * A serializable script definition made of a name, an execution interval and the executable text,
 * plus runtime status. Quality, both execution times and the error message are written to JSON
 * only when the global configuration flag is set.
 */
using Newtonsoft.Json;
using rIoTCommon;
using System;

namespace rIoTShared
{
    [Serializable]
    public class rIoTScript
    {
        public string Name { get; set; }
        /// <summary>
        /// Starts as Unset, and ErrorMessage starts empty, until execution results assign them.
        /// </summary>
        public Quality Quality { get; set; } = Quality.Unset;
        public bool ShouldSerializeQuality()
        {
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }
        public int ExecutionInterval { get; set; }
        public string ScriptExecutable { get; set; }
        public DateTime LastSuccessfulExecution { get; set; }
        public bool ShouldSerializeLastSuccessfulExecution()
        {
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }
        public DateTime LastAttemptedExecution { get; set; }
        public bool ShouldSerializeLastAttemptedExecution()
        {
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }
        public string ErrorMessage { get; set; } = String.Empty;
        public bool ShouldSerializeErrorMessage()
        {
            return rIoTConfig.GRef.ShouldSerializeDynamicFields;
        }

        /// <summary>
        /// Only the name, interval and executable are set here. Both execution times stay
        /// DateTime.MinValue until assigned.
        /// </summary>
        public rIoTScript(string _name, int _executionInterval, string _scriptExecutable)
        {
            Name = _name;
            ExecutionInterval = _executionInterval;
            ScriptExecutable = _scriptExecutable;
        }
    }
}
