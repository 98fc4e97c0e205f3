namespace MELRERO.Services.Interfaces.Console.Policy
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Request to schedule a full policy synchronization.
    /// </summary>
    [DataContract(Name = "ScheduleScheduleFullPolicySynchronizeReq", Namespace = "http://schemas.vendor.example/Services/Protect/Policy")]
    public sealed class ScheduleFullPolicySynchronizeRequest
    {
        /// <summary>
        /// TimeSpan.Zero schedules the sync with no delay. The value is not nullable, so an unset
        /// member reads as zero.
        /// </summary>
        private TimeSpan _delay;

        /// <summary>
        /// The delay before scheduling the execution.
        /// </summary>
        [DataMember]
        public TimeSpan Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                _delay = value;
            }
        }
    }
}
