namespace MELRERO.Engines.ResultEntities
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a single unit within a <see cref="Result{TResolutionEntity}" /> indicating the success or failure of an engine as it relates to a <see cref="Machine" />.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public abstract class MachineResult : ResolutionEntityDto
    {
        /// <summary>
        /// The Machine is held as a reference and is not copied, so changes made through it show in
        /// this result.
        /// </summary>
        private Machine _machine;

        /// <summary>
        /// Nullable, so "not reported" stays separate from a mask of zero.
        /// </summary>
        private int? _serverTypeMask;

        /// <summary>
        /// Returns or sets the <see cref="Machine"/> associated with this result.
        /// </summary>
        [DataMember]
        public Machine Machine
        {
            get { return this._machine; }
            set { this._machine = value; }
        }

        /// <summary>
        /// Gets or sets the type of the server.
        /// </summary>
        /// <value>
        /// The type of the server.
        /// </value>
        [DataMember]
        public int? ServerTypeMask
        {
            get { return this._serverTypeMask; }
            set { this._serverTypeMask = value; }
        }
    }
}
