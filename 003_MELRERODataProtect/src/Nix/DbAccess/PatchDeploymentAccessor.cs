using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.Collections.Generic;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// Describes how to access fields and classify columns for the Nix.PatchDeployment object.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeploymentAccessor : MutableAccessorBase
    {
        #region Member fields and constructor
        internal DataCapsule _data;

        private const int NumberOfColumns = 8;

        private const int IdColumnIndex = 0;
        private const int ConsoleIdColumnIndex = 1;
        private const int EndedOnColumnIndex = 2;
        private const int IsRebootRequestedColumnIndex = 3;
        private const int IsRebootScheduledColumnIndex = 4;
        private const int StartedOnColumnIndex = 5;
        private const int UidColumnIndex = 6;
        private const int UserNameColumnIndex = 7;

        internal const int UserNameLength = 255;

        /// <summary>
        /// Constructor
        /// </summary>
        public PatchDeploymentAccessor()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the contents of the Id field in the capsule.
        /// </summary>
        internal Int32 Id
        {
            get
            {
                return _data.Id.Value;
            }

            set
            {
                _data.Id = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the ConsoleId field in the capsule.
        /// </summary>
        internal Int32 ConsoleId
        {
            get
            {
                return _data.ConsoleId.Value;
            }

            set
            {
                _data.ConsoleId = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the EndedOn field in the capsule.
        /// </summary>
        internal DateTime EndedOn
        {
            get
            {
                return _data.EndedOn.Value;
            }

            set
            {
                _data.EndedOn = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the IsRebootRequested field in the capsule.
        /// </summary>
        internal bool IsRebootRequested
        {
            get
            {
                return _data.IsRebootRequested.Value;
            }

            set
            {
                _data.IsRebootRequested = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the IsRebootScheduled field in the capsule.
        /// </summary>
        internal bool IsRebootScheduled
        {
            get
            {
                return _data.IsRebootScheduled.Value;
            }

            set
            {
                _data.IsRebootScheduled = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the StartedOn field in the capsule.
        /// </summary>
        internal DateTime StartedOn
        {
            get
            {
                return _data.StartedOn.Value;
            }

            set
            {
                _data.StartedOn = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the Uid field in the capsule.
        /// </summary>
        internal Guid Uid
        {
            get
            {
                return _data.Uid.Value;
            }

            set
            {
                _data.Uid = value;
            }
        }

        /// <summary>
        /// Gets or sets the contents of the UserName field in the capsule.
        /// </summary>
        internal string UserName
        {
            get
            {
                return _data.UserName;
            }

            set
            {
                Validation.ValidateNullableParameter(value, "UserName", UserNameLength);
                _data.UserName = value;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Binds the values read while iterating over a sqlDataReader to a specific capsule,
        /// which gets loaded into the accessor instance.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (null == reader)
                throw new ArgumentNullException("reader");

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.ConsoleId = reader.GetInt32(ConsoleIdColumnIndex);
            _data.EndedOn = reader.GetDateTime(EndedOnColumnIndex);
            _data.IsRebootRequested = reader.GetBoolean(IsRebootRequestedColumnIndex);
            _data.IsRebootScheduled = reader.GetBoolean(IsRebootScheduledColumnIndex);
            _data.StartedOn = reader.GetDateTime(StartedOnColumnIndex);
            _data.Uid = reader.GetGuid(UidColumnIndex);
            _data.UserName = reader.IsDBNull(UserNameColumnIndex) ? null : reader.GetString(UserNameColumnIndex);
        }

        /// <summary>
        /// Lists all fields with null values which are not set to be nullable in the database layer. 
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            List<string> list = new List<string>();

            if (!(_data.ConsoleId.HasValue)) list.Add("ConsoleId"); 
            if (!(_data.EndedOn.HasValue)) list.Add("EndedOn"); 
            if (!(_data.IsRebootRequested.HasValue)) list.Add("IsRebootRequested"); 
            if (!(_data.IsRebootScheduled.HasValue)) list.Add("IsRebootScheduled"); 
            if (!(_data.StartedOn.HasValue)) list.Add("StartedOn"); 
            if (!(_data.Uid.HasValue)) list.Add("Uid"); 

            return list.ToArray();
        }
        #endregion

        internal SqlDataRecord ToSqlDataRecord()
        {
            var rec = new SqlDataRecord(_metadata);
            if (_data.Id.HasValue)
                rec.SetInt32(0, _data.Id.Value);
            rec.SetInt32(1, _data.ConsoleId.Value);
            rec.SetDateTime(2, _data.EndedOn.Value);
            rec.SetBoolean(3, _data.IsRebootRequested.Value);
            rec.SetBoolean(4, _data.IsRebootScheduled.Value);
            rec.SetDateTime(5, _data.StartedOn.Value);
            rec.SetGuid(6, _data.Uid.Value);
            if (_data.UserName != null)
                rec.SetString(7, _data.UserName);
            return rec;
        }

        private static readonly SqlMetaData[] _metadata = new[] {
            new SqlMetaData("Id", SqlDbType.Int),
            new SqlMetaData("ConsoleId", SqlDbType.Int),
            new SqlMetaData("EndedOn", SqlDbType.DateTime2),
            new SqlMetaData("IsRebootRequested", SqlDbType.Bit),
            new SqlMetaData("IsRebootScheduled", SqlDbType.Bit),
            new SqlMetaData("StartedOn", SqlDbType.DateTime2),
            new SqlMetaData("Uid", SqlDbType.UniqueIdentifier),
            new SqlMetaData("UserName", SqlDbType.NVarChar, 255),
        };

        #region Internal structures
        internal struct DataCapsule {
            internal Nullable<System.Int32> Id;
            internal Nullable<System.Int32> ConsoleId;
            internal Nullable<System.DateTime> EndedOn;
            internal Nullable<System.Boolean> IsRebootRequested;
            internal Nullable<System.Boolean> IsRebootScheduled;
            internal Nullable<System.DateTime> StartedOn;
            internal Nullable<System.Guid> Uid;
            internal string UserName;
        } // struct DataCapsule
        #endregion
    }
}
