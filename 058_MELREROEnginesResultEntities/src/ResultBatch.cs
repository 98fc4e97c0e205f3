namespace MELRERO.Engines.ResultEntities
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A <see cref="ResultBatch{TEntityResult}" /> contains a set of single unit results for a specific <see cref="ResolutionRequest" />.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public sealed class ResultBatch<TEntityResult> where TEntityResult : ResolutionEntityDto
    {
        /// <summary>
        /// This is the id of the ResolutionRequest the batch answers, not an id of its own.
        /// </summary>
        private Guid _id;

        private ResultsOriginator _originator;

        /// <summary>
        /// Each Result holds entities of the same TEntityResult; null stays null, and an empty
        /// array stays empty.
        /// </summary>
        private Result<TEntityResult>[] _results;

        /// <summary>
        /// Returns or sets the <see cref="Guid" /> for the <see cref="ResolutionRequest" />.
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get { return this._id; }
            set
            {
                this._id = value;
            }
        }

        /// <summary>
        /// Returns or sets the origin of the result, specifically the <see cref="ResultBatch{TEntityResult}" />.
        /// </summary>
        [DataMember]
        public ResultsOriginator Originator
        {
            get { return this._originator; }
            set
            {
                this._originator = value;
            }
        }

        /// <summary>
        /// Gets or sets the results result.
        /// </summary>
        /// <value>
        /// The results.
        /// </value>
        [DataMember]
        public Result<TEntityResult>[] Results
        {
            get { return this._results; }
            set { this._results = value; }
        }
    }
}
