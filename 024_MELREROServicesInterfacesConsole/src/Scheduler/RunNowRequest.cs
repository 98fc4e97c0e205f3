namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Request to run one or more tasks now.
    /// </summary>
    [DataContract(Name = "RunNowReq", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class RunNowRequest
    {
        /// <summary>
        /// Ids as strings, matching ScheduledTaskDto.Id; each listed task is started right away,
        /// outside its schedule.
        /// </summary>
        private string[] _taskIds;

        /// <summary>
        /// An array of scheduled task ids.
        /// </summary>
        [DataMember]
        public string[] TaskIds
        {
            get
            {
                return _taskIds;
            }
            set
            {
                _taskIds = value;
            }
        }
    }
}
