/*
 * Holds one AgentRegistrationLog row in memory. Each column sits in a nullable field of
 * DataCapsule, so a column that was never set can be told apart from one holding a default value.
 * Setters check lengths before storing, and Bind fills every field from a reader by column
 * ordinal. ValidateNullFields reports which required columns are still unset.
 * AgentRegistrationLogPersistManager reads _data directly to build its insert and writes the new
 * identity back into Id.
 */
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;

namespace MELRERO.Data.Services.Agents.DbAccess
{
    [global::System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AgentRegistrationLogAccessor : MutableAccessorBase
    {
        #region Internal Data
        
        /// <summary>
        /// Kept internal so the persist manager can read fields and write Id without going through
        /// the property getters, which throw on unset values.
        /// </summary>
        internal DataCapsule _data;

        /// <summary>
        /// Represents the data capsule.
        /// </summary>
        internal struct DataCapsule
        {
            /// <summary>
            /// Id stays null on a new instance until an insert writes back the database identity or
            /// Bind loads a row.
            /// </summary>
            internal global::System.Int32? Id;
            internal global::System.String UserName;
            internal global::System.Guid? SelectedPolicyId;
            internal global::System.String SelectedPolicyName;
            internal global::System.DateTime? DateTime;
            internal global::System.Byte[] AgentId;
            internal global::System.Byte[] IpAddress;
        }

        #endregion

        /// <summary>
        /// These ordinals follow the column order that Bind reads: id, userName, selectedPolicyId,
        /// selectedPolicyName, dateTime, agentId, ipAddress.
        /// </summary>
        private const int NumberOfColumns = 7;
        private const int IdColumnIndex = 0;
        private const int UserNameColumnIndex = 1;
        private const int SelectedPolicyIdColumnIndex = 2;
        private const int SelectedPolicyNameColumnIndex = 3;
        private const int DateTimeColumnIndex = 4;
        private const int AgentIdColumnIndex = 5;
        private const int IpAddressColumnIndex = 6;

        /// <summary>
        /// These limits match the parameter sizes the insert command declares: NVarChar(255),
        /// NVarChar(255), Binary(20) and VarBinary(16).
        /// </summary>
        internal const int UserNameLength = 255;
        internal const int SelectedPolicyNameLength = 255;
        internal const int AgentIdLength = 20;
        internal const int IpAddressLength = 16;

        /// <summary>
        /// Initializes a new instance of the AgentRegistrationLogAccessor class.
        /// </summary>
        public AgentRegistrationLogAccessor()
        {
        }

        /// <summary>
        /// The <c>id</c> database column value associated with this instance.
        /// </summary>
        internal int Id
        {
            get
            {
                // Reading Id before it is set throws InvalidOperationException, because the
                // nullable has no value.
                return _data.Id.Value;
            }
            set
            {
                _data.Id = value;
            }
        }

        /// <summary>
        /// The <c>userName</c> database column value associated with this instance.
        /// </summary>
        internal string UserName
        {
            get
            {
                return _data.UserName;
            }
            set
            {
                // Null is passed on as SQL NULL by the insert command, so only the length is
                // limited here.
                Validation.ValidateNullableParameter(value, "userName", 255);
                _data.UserName = value;
            }
        }

        /// <summary>
        /// The <c>selectedPolicyId</c> database column value associated with this instance.
        /// </summary>
        internal System.Guid SelectedPolicyId
        {
            get
            {
                // Reading SelectedPolicyId before it is set throws, like the other nullable-backed
                // getters.
                return _data.SelectedPolicyId.Value;
            }
            set
            {
                _data.SelectedPolicyId = value;
            }
        }

        /// <summary>
        /// The <c>selectedPolicyName</c> database column value associated with this instance.
        /// </summary>
        internal string SelectedPolicyName
        {
            get
            {
                return _data.SelectedPolicyName;
            }
            set
            {
                Validation.ValidateNullableParameter(value, "selectedPolicyName", 255);
                _data.SelectedPolicyName = value;
            }
        }

        /// <summary>
        /// The <c>dateTime</c> database column value associated with this instance.
        /// </summary>
        internal global::System.DateTime DateTime
        {
            get
            {
                return _data.DateTime.Value;
            }
            set
            {
                _data.DateTime = Normalize(value);
            }
        }

        /// <summary>
        /// The <c>agentId</c> database column value associated with this instance.
        /// </summary>
        internal byte[] AgentId
        {
            get
            {
                return _data.AgentId;
            }
            set
            {
                // Unlike ipAddress, agentId goes through the non-nullable check, since it is a
                // required column.
                Validation.ValidateParameter(value, "agentId", AgentIdLength);
                _data.AgentId = value;
            }
        }

        /// <summary>
        /// The <c>ipAddress</c> database column value associated with this instance.
        /// </summary>
        internal byte[] IpAddress
        {
            get
            {
                return _data.IpAddress;
            }
            set
            {
                // The 16-byte limit fits both a 4-byte IPv4 and a 16-byte IPv6 address.
                Validation.ValidateNullableParameter(value, "ipAddress", 16);
                _data.IpAddress = value;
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
            // Required columns are read without a null check, so a database NULL in id,
            // selectedPolicyId, dateTime or agentId makes this call throw.
            _data.Id = reader.GetInt32(0);
            _data.UserName = reader.IsDBNull(1) ? null : reader.GetString(1);
            _data.SelectedPolicyId = reader.GetGuid(2);
            _data.SelectedPolicyName = reader.IsDBNull(3) ? null : reader.GetString(3);
            _data.DateTime = reader.GetDateTime(4);
            _data.AgentId = (byte[])reader.GetValue(5);
            // The optional byte column maps NULL back to a null array, mirroring the DBNull the
            // insert writes.
            _data.IpAddress = reader.IsDBNull(6) ? null : (byte[])reader.GetValue(6);
        }

        /// <summary>
        /// Returns the names of required columns that are still unset. Example: a new instance with
        /// only AgentId set returns selectedPolicyId and dateTime. Id is not checked because the
        /// database assigns it, and userName, selectedPolicyName and ipAddress are optional.
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            List<string> columnNames = new List<string>();
            if (!_data.SelectedPolicyId.HasValue)
            {
                columnNames.Add("selectedPolicyId");
            }
            if (!_data.DateTime.HasValue)
            {
                columnNames.Add("dateTime");
            }
            if (_data.AgentId == null)
            {
                columnNames.Add("agentId");
            }
            return columnNames.ToArray();
        }
    }
}
