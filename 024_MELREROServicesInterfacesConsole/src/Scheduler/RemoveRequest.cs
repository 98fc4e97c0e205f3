namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Request to remove one or more scheduled tasks.
    /// </summary>
    [DataContract(Name = "RemoveReq", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class RemoveRequest
    {
        /// <summary>
        /// Ids as strings, matching ScheduledTaskDto.Id; an empty array asks for nothing to be
        /// removed.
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
