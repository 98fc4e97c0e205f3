namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Request to search for scheduled tasks.
    /// </summary>
    [DataContract(Name = "FindReq", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class FindRequest
    {
        /// <summary>
        /// The operation whose scheduled tasks are being looked up.
        /// </summary>
        private ScheduledOperationDto _scheduledOperation;

        /// <summary>
        /// The scheduled operation to search for.
        /// </summary>
        [DataMember]
        public ScheduledOperationDto ScheduledOperation
        {
            get
            {
                return _scheduledOperation;
            }
            set
            {
                _scheduledOperation = value;
            }
        }
    }
}
