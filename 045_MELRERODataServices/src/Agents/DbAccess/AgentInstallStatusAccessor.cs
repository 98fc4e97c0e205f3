using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System;

namespace MELRERO.Data.Services.Agents.DbAccess
{
    /// <summary>
    /// Read-only result of SelectStatusesByUids: one row per requested push install.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AgentInstallStatusAccessor : ReadOnlyAccessorBase
    {
        #region Internal Data

        internal DataCapsule _data;

        /// <summary>
        /// Represents the data capsule.
        /// </summary>
        internal struct DataCapsule
        {
            internal global::System.String MachineName;
            /// <summary>
            /// Holds an AgentInstallState value stored as smallint.
            /// </summary>
            internal global::System.Int16? Status;
            internal global::System.Guid? InstallPackage;
        }

        #endregion

        private const int MachineNameColumnIndex = 0;
        private const int StatusColumnIndex = 1;
        private const int InstallPackageColumnIndex = 2;

        /// <summary>
        /// Initializes a new instance of the AgentInstallStatusAccessor class.
        /// </summary>
        public AgentInstallStatusAccessor()
        {
        }

        /// <summary>
        /// The <c>machineName</c> database column value associated with this instance.
        /// </summary>
        internal string MachineName
        {
            get
            {
                return _data.MachineName;
            }
        }

        /// <summary>
        /// The <c>status</c> database column value associated with this instance.
        /// </summary>
        internal short Status
        {
            get
            {
                return _data.Status.Value;
            }
        }

        /// <summary>
        /// The <c>installPackage</c> database column value associated with this instance.
        /// </summary>
        internal System.Guid InstallPackage
        {
            get
            {
                return _data.InstallPackage.Value;
            }
        }

        /// <summary>
        /// Assigns the supplied values to the fields of this instance.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            // machineName may be NULL; status and installPackage are read without null checks and
            // would throw on NULL.
            _data.MachineName = reader.IsDBNull(0) ? null : reader.GetString(0);
            _data.Status = reader.GetInt16(1);
            _data.InstallPackage = reader.GetGuid(2);
        }
    }
}
