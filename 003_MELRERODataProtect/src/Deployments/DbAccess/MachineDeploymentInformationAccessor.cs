/*
 * Holds one row of machine deployment information in a mutable struct and moves it between SQL
 * Server and code in both directions. Bind fills the struct by column ordinal from a
 * SqlDataReader. ToSqlDataRecord turns it into a record shaped by the static eight-column metadata
 * for use in a table-valued parameter, and ValidateNullFields lists the required fields still
 * unset. The ordinal constants, the metadata order and the record indices all describe the same
 * column layout, so a column change must be made in all three.
 */
namespace MELRERO.Data.Protect.Deployments.DbAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using Microsoft.SqlServer.Server;

    using MELRERO.Data.DbAccessLayer;

    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class MachineDeploymentInformationAccessor : MutableAccessorBase
    {
        #region Constants (4)

        /// <summary>
        /// Matches the eight entries of _metadata and the ordinals 0 to 7 below.
        /// </summary>
        private const int NumberOfColumns = 8;
        private const int IdColumnIndex = 0;
        private const int DeploymentIdColumnIndex = 1;
        private const int MachineIdColumnIndex = 2;
        private const int AdminUsernameColumnIndex = 3;
        private const int AdminPasswordColumnIndex = 4;
        private const int ViUsernameColumnIndex = 5;
        private const int ViPasswordColumnIndex = 6;
        private const int DeploymentUidColumnIndex = 7;
        /// <summary>
        /// Same 256-character limits as the NVarChar columns in _metadata; the username setters
        /// pass these limits to validation.
        /// </summary>
        internal const int AdminUsernameLength = 256;
        internal const int ViUsernameLength = 256;

        #endregion

        #region Fields (1)

        /// <summary>
        /// This is a field, not a property, so the setters below write into this stored struct.
        /// Through a property, each assignment would change a copy and be lost. The nullable
        /// members tell an unset value apart from a real zero or an empty Guid.
        /// </summary>
        internal MachineDeploymentInformationAccessor.DataCapsule _data;

        /// <summary>
        /// Gives the column names, types and order for ToSqlDataRecord. The two VarBinary entries
        /// use -1, the SqlMetaData form for an unbounded maximum length.
        /// </summary>
        static SqlMetaData[] _metadata = new SqlMetaData[]
        {
            new SqlMetaData("id", SqlDbType.Int),
            new SqlMetaData("deploymentId", SqlDbType.Int),
            new SqlMetaData("machineId", SqlDbType.Int),
            new SqlMetaData("adminUsername", SqlDbType.NVarChar, 256),
            new SqlMetaData("adminPassword", SqlDbType.VarBinary, -1),
            new SqlMetaData("viUsername", SqlDbType.NVarChar, 256),
            new SqlMetaData("viPassword", SqlDbType.VarBinary, -1),
            new SqlMetaData("deploymentUid", SqlDbType.UniqueIdentifier),
        };

        #endregion Fields

        #region Constructors (1)

        #region public MachineDeploymentInformationAccessor (1)

        public MachineDeploymentInformationAccessor()
        {
        }

        #endregion

        #endregion

        #region Properties (9)

        #region internal Id (2)

        /// <summary>
        /// Value throws InvalidOperationException while Id is unset, for example on a new accessor
        /// before Bind or an assignment. The other int and Guid getters behave the same way.
        /// </summary>
        internal int Id
        {
            get { return this._data.Id.Value; }
            set { this._data.Id = value; }
        }

        #endregion

        #region internal DeploymentId (2)

        internal int DeploymentId
        {
            get { return this._data.DeploymentId.Value; }
            set { this._data.DeploymentId = value; }
        }

        #endregion

        #region internal MachineId (2)

        internal int MachineId
        {
            get { return this._data.MachineId.Value; }
            set { this._data.MachineId = value; }
        }

        #endregion

        #region internal AdminUsername (2)

        internal string AdminUsername
        {
            get { return this._data.AdminUsername; }
            set
            {
                // The field is written only after this call returns, and the call uses the same
                // limit the metadata gives the column.
                Validation.ValidateNullableParameter(value, "adminUsername", AdminUsernameLength);
                this._data.AdminUsername = value;
            }
        }

        #endregion

        #region internal AdminPassword (2)

        internal byte[] AdminPassword
        {
            get { return this._data.AdminPassword; }
            set { this._data.AdminPassword = value; }
        }

        #endregion

        #region internal ViUsername (2)

        internal string ViUsername
        {
            get { return this._data.ViUsername; }
            set
            {
                Validation.ValidateNullableParameter(value, "viUsername", ViUsernameLength);
                this._data.ViUsername = value;
            }
        }

        #endregion

        #region internal ViPassword (2)

        internal byte[] ViPassword
        {
            get { return this._data.ViPassword; }
            set { this._data.ViPassword = value; }
        }

        #endregion

        #region internal DeploymentUid (2)

        internal Guid DeploymentUid
        {
            get { return this._data.DeploymentUid.Value; }
            set { this._data.DeploymentUid = value; }
        }

        #endregion
        #endregion

        #region Methods (5)

        #region protected override void Bind(SqlDataReader reader) (1)

        /// <summary>
        /// Reads by ordinal, so the query feeding the reader must return the columns in the order
        /// of the index constants. The three int columns and the Guid are read with no DBNull
        /// check, so a null in any of them makes the typed getter throw. The string and binary
        /// columns map DBNull to null.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            this._data.Id = (int)reader.GetInt32(IdColumnIndex);
            this._data.DeploymentId = (int)reader.GetInt32(DeploymentIdColumnIndex);
            this._data.MachineId = (int)reader.GetInt32(MachineIdColumnIndex);
            this._data.AdminUsername = reader.IsDBNull(AdminUsernameColumnIndex) ? null : reader.GetString(AdminUsernameColumnIndex);
            this._data.AdminPassword = reader.IsDBNull(AdminPasswordColumnIndex) ? null : (byte[])reader.GetValue(AdminPasswordColumnIndex);
            this._data.ViUsername = reader.IsDBNull(ViUsernameColumnIndex) ? null : reader.GetString(ViUsernameColumnIndex);
            this._data.ViPassword = reader.IsDBNull(ViPasswordColumnIndex) ? null : (byte[])reader.GetValue(ViPasswordColumnIndex);
            this._data.DeploymentUid = (Guid)reader.GetGuid(DeploymentUidColumnIndex);
        }

        #endregion

        #region protected override string[] ValidateNullFields() (1)

        /// <summary>
        /// Lists the names of the required fields that are still unset. Id is left out because
        /// ToSqlDataRecord accepts a missing Id. Example: a new accessor with only MachineId set
        /// yields deploymentId and deploymentUid.
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            var nullMemberNames = new List<string>();
            if (!this._data.DeploymentId.HasValue)
            {
                nullMemberNames.Add("deploymentId");
            }
            if (!this._data.MachineId.HasValue)
            {
                nullMemberNames.Add("machineId");
            }
            if (!this._data.DeploymentUid.HasValue)
            {
                nullMemberNames.Add("deploymentUid");
            }
            return nullMemberNames.ToArray();
        }

        #endregion
        #region internal SqlDataRecord ToSqlDataRecord() (1)

        /// <summary>
        /// Builds a record for a table-valued parameter. A field that is null or unset is not
        /// written, so its column is left unset in the record. DeploymentId, MachineId and
        /// DeploymentUid are read through Value, so if any of them is unset this method throws
        /// InvalidOperationException.
        /// </summary>
        internal SqlDataRecord ToSqlDataRecord()
        {
            var record = new SqlDataRecord(_metadata);
            if (this._data.Id.HasValue)
            {
                record.SetInt32(0, this._data.Id.Value);
            }
            record.SetInt32(1, this._data.DeploymentId.Value);
            record.SetInt32(2, this._data.MachineId.Value);
            if (this._data.AdminUsername != null)
            {
                record.SetString(3, this._data.AdminUsername);
            }
            if (this._data.AdminPassword != null)
            {
                record.SetValue(4, this._data.AdminPassword);
            }
            if (this._data.ViUsername != null)
            {
                record.SetString(5, this._data.ViUsername);
            }
            if (this._data.ViPassword != null)
            {
                record.SetValue(6, this._data.ViPassword);
            }
            record.SetGuid(7, this._data.DeploymentUid.Value);
            return record;
        }
        #endregion

        #endregion

        #region Nested Classes (1)

        /// <summary>
        /// Plain storage for one row, with one field per column in the same order as the index
        /// constants.
        /// </summary>
        internal struct DataCapsule
        {
            #region Fields (8)

            internal int? Id;
            internal int? DeploymentId;
            internal int? MachineId;
            internal string AdminUsername;
            internal byte[] AdminPassword;
            internal string ViUsername;
            internal byte[] ViPassword;
            internal Guid? DeploymentUid;

            #endregion Fields
        }

        #endregion
    }
}
