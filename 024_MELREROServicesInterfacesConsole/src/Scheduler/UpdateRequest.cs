namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Request to add or update a list of scheduled tasks.
    /// </summary>
    [DataContract(Name = "UpdateReq", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class UpdateRequest
    {
        /// <summary>
        /// Tasks with an Id are updated; tasks without one may be added.
        /// </summary>
        private ScheduledTaskDto[] _tasks;

        /// <summary>
        /// An array of scheduled tasks to add or update.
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
