namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Response to a find scheduled jobs request.
    /// </summary>
    [DataContract(Name = "FindResp", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class FindResponse
    {
        /// <summary>
        /// Holds the matching tasks; callers should allow for null as well as an empty array when
        /// nothing matched.
        /// </summary>
        private ScheduledTaskDto[] _tasks;

        /// <summary>
        /// An array of scheduled tasks supplied if scheduled tasks are found.
        /// </summary>
        [DataMember]
        public ScheduledTaskDto[] Tasks
        {
            get
            {
                return _tasks;
            }
            set
            {
                _tasks = value;
            }
        }
    }
}
