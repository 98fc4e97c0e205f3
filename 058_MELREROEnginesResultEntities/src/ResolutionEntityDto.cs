namespace MELRERO.Engines.ResultEntities
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A DTO used to represent the a single object inside the result.
    /// </summary>
    /// <remarks>
    /// All derived types are allowed to be subtypes of this class for proper serialization.
    /// </remarks>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public abstract class ResolutionEntityDto
    {
        /// <summary>
        /// The default DateTime is sent when Ended is never assigned, because the field is not
        /// nullable.
        /// </summary>
        private DateTime _ended;

        private EngineError _error;

        /// <summary>
        /// Null unless assigned: nothing here enforces the non-null rule in the summary.
        /// </summary>
        private ExtendedProperty[] _extendedProperties;

        /// <summary>
        /// Guid.Empty when unset; nothing here assigns an id.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        [DataMember]
        public DateTime Ended
        {
            get { return this._ended; }
            set { this._ended = value; }
        }

        /// <summary>
        /// Gets or sets the error message returned from the result engine. This error is used to indicate that something serious went wrong while all its subsequent results may also be wrong too. This should generally be treated as an unrecoverable error.
        /// </summary>
        [DataMember]
        public EngineError Error
        {
            get { return this._error; }
            set { this._error = value; }
        }

        /// <summary>
        /// Gets or sets the extended properties. The set of properties that are guaranteed by a specific context. These are generally predefined based on the <see cref="P:ST.Engines.ResultEntities.ResolutionEntityDto.Id" />. This property must always be non-null.
        /// </summary>
        [DataMember]
        public ExtendedProperty[] ExtendedProperties
        {
            get { return this._extendedProperties; }
            set
            {
                // The array is stored by reference, so callers who change it afterwards change
                // this entity as well.
                this._extendedProperties = value;
            }
        }

        /// <summary>
        /// Gets or sets the result ID. Each unit in a <see cref="Result{TEntityResult}" /> must have an ID.
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get { return this._id; }
            set { this._id = value; }
        }
    }
}
