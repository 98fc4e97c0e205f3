namespace MELRERO.Engines.ResultEntities.Power
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Power status result payload for a machine.
    /// </summary>
    [DataContract(Name = "PowerStatusResult", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Power")]
    public sealed class PowerStatusResultDto : MachineResult
    {
        /// <summary>
        /// The machine and the common result fields come from MachineResult; this type adds only
        /// the power state.
        /// </summary>
        private PowerStateDto _powerStatus;

        /// <summary>
        /// Gets or sets the power state of the machine.
        /// </summary>
        [DataMember]
        public PowerStateDto PowerStatus
        {
            get { return this._powerStatus; }
            set { this._powerStatus = value; }
        }
    }
}
