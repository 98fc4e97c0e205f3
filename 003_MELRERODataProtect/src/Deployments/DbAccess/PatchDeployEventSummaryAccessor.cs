namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    #region

    using System;
    using System.CodeDom.Compiler;
    using System.Data.SqlClient;
    using MELRERO.Data.DbAccessLayer;

    #endregion

    #region AccessorBase

    /// <summary>
    /// Provides a DTO to hold data obtained from a database.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeployEventSummaryAccessor
        : ReadOnlyAccessorBase
    {
        #region Ctor

        /// <summary>
        /// Creates a new instance of <c>PatchDeployEventSummaryAccessor</c>.
        /// </summary>
        public PatchDeployEventSummaryAccessor()
        {
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Gets the current value of <c>Id</c>.
        /// </summary>
        internal int Id
        {
            get
            {
                return this._data.Id.Value;
            }
        }

        /// <summary>
        /// Gets the current value of <c>InitiatedBy</c>.
        /// </summary>
        internal string InitiatedBy
        {
            get
            {
                return this._data.InitiatedBy;
            }
        }

        /// <summary>
        /// Gets the current value of <c>SourceType</c>.
        /// </summary>
        internal byte SourceType
        {
            get
            {
                return this._data.SourceType.Value;
            }
        }

        /// <summary>
        /// Gets the current value of <c>StartedOn</c>.
        /// </summary>
        internal DateTime StartedOn
        {
            get
            {
                return this._data.StartedOn.Value;
            }
        }

        /// <summary>
        /// Gets the current value of <c>TemplateName</c>.
        /// </summary>
        internal string TemplateName
        {
            get
            {
                return this._data.TemplateName;
            }
        }

        /// <summary>
        /// Gets the current value of <c>Uid</c>.
        /// </summary>
        internal System.Guid Uid
        {
            get
            {
                return this._data.Uid.Value;
            }
        }

        /// <summary>
        /// Gets the current value of <c>MachineCount</c>.
        /// </summary>
        internal int MachineCount
        {
            get
            {
                return this._data.MachineCount.Value;
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Initializes this instance of <c>PatchDeployEventSummaryAccessor</c> by
        /// copying the supplied data into it.
        /// </summary>
        /// <param name="reader">
        /// The <c>SqlDataReader</c> that will be used to initialize
        /// this instance of <c>PatchDeployEventSummaryAccessor</c>.
        /// </param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            this._data.Id = reader.GetInt32(IdColumnIndex);
            this._data.InitiatedBy = reader.IsDBNull(InitiatedByColumnIndex) ? (string)null : reader.GetString(InitiatedByColumnIndex);
            this._data.SourceType = reader.GetByte(SourceTypeColumnIndex);
            this._data.StartedOn = reader.GetDateTime(StartedOnColumnIndex);
            this._data.TemplateName = reader.IsDBNull(TemplateNameColumnIndex) ? (string)null : reader.GetString(TemplateNameColumnIndex);
            this._data.Uid = reader.GetGuid(UidColumnIndex);
            this._data.MachineCount = reader.GetInt32(MachineCountColumnIndex);
        }

        #endregion

        #region Data

        internal DataCapsule _data;

        internal struct DataCapsule
        {
            // Data fields
            internal int? Id;
            internal string InitiatedBy;
            internal byte? SourceType;
            internal DateTime? StartedOn;
            internal string TemplateName;
            internal Guid? Uid;
            internal int? MachineCount;
        }

        #endregion

        #region Db Constants

        // Column Indexes
        private const int IdColumnIndex = 0;
        private const int InitiatedByColumnIndex = 1;
        private const int SourceTypeColumnIndex = 2;
        private const int StartedOnColumnIndex = 3;
        private const int TemplateNameColumnIndex = 4;
        private const int UidColumnIndex = 5;
        private const int MachineCountColumnIndex = 6;

        #endregion
    }

    #endregion
}
