namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Response to an update request.
    /// </summary>
    [DataContract(Name = "UpdateResp", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class UpdateResponse
    {
        /// <summary>
        /// One result for each task in the request, which lets a caller match them up by position.
        /// </summary>
        private UpdateResultDto[] _results;

        /// <summary>
        /// An array of update results marking the update status of each scheduled task supplied
        /// in the update request.
        /// </summary>
        [DataMember]
        public UpdateResultDto[] Results
        {
            get
            {
                return _results;
            }
            set
            {
                _results = value;
            }
        }
    }
}
