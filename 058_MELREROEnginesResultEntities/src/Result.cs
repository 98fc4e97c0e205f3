namespace MELRERO.Engines.ResultEntities
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// An entity used to set properties of the <see cref="ResultBatch{ResolutionResultDto}" />.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public sealed class Result<TResolutionEntity> where TResolutionEntity : ResolutionEntityDto
    {
        /// <summary>
        /// Nullable, so a scan without a data date sends nil rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _dataDate;

        private string _dataVersion;

        /// <summary>
        /// Ended is required as a non-nullable DateTime, but Started is nullable.
        /// </summary>
        private DateTime _ended;

        private Guid _engineId;

        private string _engineVersion;

        /// <summary>
        /// The expected counts are optional, and nothing in this class checks them against the
        /// array lengths.
        /// </summary>
        private int? _expectedResolutionResultCount;

        private int? _expectedResultCount;

        /// <summary>
        /// Null unless assigned, even though the summary says the property must be non-null.
        /// </summary>
        private ExtendedProperty[] _extendedProperties;

        private Guid _id;

        /// <summary>
        /// Backs FriendlyName. Nothing in this class replaces null with an empty string.
        /// </summary>
        private string _name;

        /// <summary>
        /// When never assigned, this is the enum's default value.
        /// </summary>
        private SourceType _operationSource;

        private ResultsOriginator _originator;

        /// <summary>
        /// The generic argument fixes the element type; derived element types still need to be
        /// known types to serialize.
        /// </summary>
        private TResolutionEntity[] _resolutionResults;

        /// <summary>
        /// This is the result kind that ToResultTypeId maps to a payload type Guid.
        /// </summary>
        private ResultType _resultType;

        private DateTime? _started;

        /// <summary>
        /// Gets or sets the data date. This could be used to set the date of the database used for a scan or the offline data date.
        /// </summary>
        [DataMember]
        public DateTime? DataDate
        {
            get { return this._dataDate; }
            set { this._dataDate = value; }
        }

        /// <summary>
        /// Gets or sets the data version. This would be the version of the XML or DSP files used at the time a scan was performed.
        /// </summary>
        [DataMember]
        public string DataVersion
        {
            get { return this._dataVersion; }
            set { this._dataVersion = value; }
        }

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
        /// Gets or sets the engine id.
        /// </summary>
        [DataMember]
        public Guid EngineId
        {
            get { return this._engineId; }
            set { this._engineId = value; }
        }

        /// <summary>
        /// Gets or sets the engine version. This version is associated with the actual plugin or engine that is generating the data stored in the batch.
        /// </summary>
        [DataMember]
        public string EngineVersion
        {
            get { return this._engineVersion; }
            set { this._engineVersion = value; }
        }

        /// <summary>
        /// Describe the number of resolution results expected to be returned in the batch.
        /// </summary>
        [DataMember]
        public int? ExpectedResolutionResultCount
        {
            get { return this._expectedResolutionResultCount; }
            set { this._expectedResolutionResultCount = value; }
        }

        /// <summary>
        /// Describe the number of results expected to be returned in the batch.
        /// </summary>
        [DataMember]
        public int? ExpectedResultCount
        {
            get { return this._expectedResultCount; }
            set { this._expectedResultCount = value; }
        }

        /// <summary>
        /// Gets or sets the extended properties. The set of properties that are guaranteed by a specific context. These are generally predefined based on the <see cref="P:ST.Engines.ResultEntities.Result`1.ResultType" />. This property must always be non-null.
        /// </summary>
        [DataMember]
        public ExtendedProperty[] ExtendedProperties
        {
            get { return this._extendedProperties; }
            set { this._extendedProperties = value; }
        }

        /// <summary>
        /// Specify the friendly name of the scan. If not specified this value will be automatically set to an empty string.
        /// </summary>
        [DataMember]
        public string FriendlyName
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Gets or sets the result ID. Each <see cref="ResultBatch{TEntityResult}" /> must have an ID.
        /// </summary>
        [DataMember]
        public Guid Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Gets or sets the operation source. In the case of the catalog server this is one of ResultDeliveryExport or ResultDeliveryUpload. If a value isn't provided, ResultDeliveryUpload is assumed by the delivery handler.
        /// </summary>
        [DataMember]
        public SourceType OperationSource
        {
            get { return this._operationSource; }
            set { this._operationSource = value; }
        }

        /// <summary>
        /// Gets or sets the originator site.
        /// </summary>
        [DataMember]
        public ResultsOriginator OriginatorSite
        {
            get { return this._originator; }
            set { this._originator = value; }
        }

        /// <summary>
        /// Set result payloads of the batch
        /// </summary>
        [DataMember]
        public TResolutionEntity[] ResolutionResults
        {
            get { return this._resolutionResults; }
            set { this._resolutionResults = value; }
        }

        /// <summary>
        /// Gets or sets the type of the result.
        /// </summary>
        [DataMember]
        public ResultType ResultType
        {
            get { return this._resultType; }
            set { this._resultType = value; }
        }

        /// <summary>
        /// Gets or sets the start time.
        /// </summary>
        [DataMember]
        public DateTime? Started
        {
            get { return this._started; }
            set { this._started = value; }
        }
    }
}
