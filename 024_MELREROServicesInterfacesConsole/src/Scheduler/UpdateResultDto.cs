namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data transfer object for the result of a scheduled task update.
    /// </summary>
    [DataContract(Name = "UpdateResult", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class UpdateResultDto
    {
        /// <summary>
        /// Copies the task description so a result can be matched to its task without an Id.
        /// </summary>
        private string _description;
        /// <summary>
        /// Null or empty means that task updated successfully.
        /// </summary>
        private string _error;

        /// <summary>
        /// Gets and sets a description of the task for which this result applies.
        /// </summary>
        [DataMember]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Gets and sets an error generated from operation if the operation did not succeed.
        /// </summary>
        [DataMember]
        public string Error
        {
            get
            {
                return _error;
            }
            set
            {
                _error = value;
            }
        }
    }
}
