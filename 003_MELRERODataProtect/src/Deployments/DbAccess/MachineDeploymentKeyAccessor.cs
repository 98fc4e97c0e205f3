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
    internal sealed class MachineDeploymentKeyAccessor
        : ReadOnlyAccessorBase
    {
        #region Ctor

        /// <summary>
        /// Creates a new instance of <c>MachineDeploymentKeyAccessor</c>.
        /// </summary>
        public MachineDeploymentKeyAccessor()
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
        /// Gets the current value of <c>DeploymentId</c>.
        /// </summary>
        internal int DeploymentId
        {
            get
            {
                return this._data.DeploymentId.Value;
            }
        }

        /// <summary>
        /// Gets the current value of <c>DeploymentUid</c>.
        /// </summary>
        internal System.Guid DeploymentUid
        {
            get
            {
                return this._data.DeploymentUid.Value;
            }
        }

        /// <summary>
        /// Gets the current value of <c>MachineId</c>.
        /// </summary>
        internal int MachineId
        {
            get
            {
                return this._data.MachineId.Value;
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Initializes this instance of <c>MachineDeploymentKeyAccessor</c> by
        /// copying the supplied data into it.
        /// </summary>
        /// <param name="reader">
        /// The <c>SqlDataReader</c> that will be used to initialize
        /// this instance of <c>MachineDeploymentKeyAccessor</c>.
        /// </param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            this._data.Id = reader.GetInt32(IdColumnIndex);
            this._data.DeploymentId = reader.GetInt32(DeploymentIdColumnIndex);
            this._data.DeploymentUid = reader.GetGuid(DeploymentUidColumnIndex);
            this._data.MachineId = reader.GetInt32(MachineIdColumnIndex);
        }

        #endregion

        #region Data

        internal DataCapsule _data;

        internal struct DataCapsule
        {
            // Data fields
            internal int? Id;
            internal int? DeploymentId;
            internal Guid? DeploymentUid;
            internal int? MachineId;
        }

        #endregion

        #region Db Constants

        // Column Indexes
        private const int IdColumnIndex = 0;
        private const int DeploymentIdColumnIndex = 1;
        private const int DeploymentUidColumnIndex = 2;
        private const int MachineIdColumnIndex = 3;

        #endregion
    }

    #endregion
}
