using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeploymentDetectedPatchActionAccessor : MutableAccessorBase
    {
        internal struct DataCapsule
        {
            internal long? Id;
            internal string CurrentRelease;
            internal string CurrentVersion;
            internal string FullName;
            internal DateTime? InstalledOn;
            internal bool? IsDependency;
            internal string Name;
            internal long? PatchDeploymentDetectedPatchId;
            internal string PreviousRelease;
            internal string PreviousVersion;
            internal byte? State;
        }

        internal DataCapsule _data;

        public PatchDeploymentDetectedPatchActionAccessor()
        {
        }

        internal long Id { get { return _data.Id.Value; } set { _data.Id = value; } }
        internal string CurrentRelease 
        {
            get { return _data.CurrentRelease; } 
            set { Validation.ValidateNullableParameter(value, nameof(CurrentRelease), CurrentReleaseLength); _data.CurrentRelease = value; }
        }

        internal string CurrentVersion 
        {
            get { return _data.CurrentVersion; } 
            set { Validation.ValidateNullableParameter(value, nameof(CurrentVersion), CurrentVersionLength); _data.CurrentVersion = value; }
        }

        internal string FullName 
        {
            get { return _data.FullName; } 
            set { Validation.ValidateParameter(value, nameof(FullName), FullNameLength); _data.FullName = value; }
        }

        internal DateTime? InstalledOn { get { return _data.InstalledOn; } set { _data.InstalledOn = value; } }
        internal bool IsDependency { get { return _data.IsDependency.Value; } set { _data.IsDependency = value; } }
        internal string Name 
        {
            get { return _data.Name; } 
            set { Validation.ValidateParameter(value, nameof(Name), NameLength); _data.Name = value; }
        }

        internal long PatchDeploymentDetectedPatchId { get { return _data.PatchDeploymentDetectedPatchId.Value; } set { _data.PatchDeploymentDetectedPatchId = value; } }
        internal string PreviousRelease 
        {
            get { return _data.PreviousRelease; } 
            set { Validation.ValidateNullableParameter(value, nameof(PreviousRelease), PreviousReleaseLength); _data.PreviousRelease = value; }
        }

        internal string PreviousVersion 
        {
            get { return _data.PreviousVersion; } 
            set { Validation.ValidateNullableParameter(value, nameof(PreviousVersion), PreviousVersionLength); _data.PreviousVersion = value; }
        }

        internal byte State { get { return _data.State.Value; } set { _data.State = value; } }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            _data.Id = reader.GetInt64(0);
            _data.CurrentRelease = reader.IsDBNull(1) ? null : reader.GetString(1);
            _data.CurrentVersion = reader.IsDBNull(2) ? null : reader.GetString(2);
            _data.FullName = reader.GetString(3);
            _data.InstalledOn = reader.IsDBNull(4) ? null : (DateTime?)reader.GetDateTime(4);
            _data.IsDependency = reader.GetBoolean(5);
            _data.Name = reader.GetString(6);
            _data.PatchDeploymentDetectedPatchId = reader.GetInt64(7);
            _data.PreviousRelease = reader.IsDBNull(8) ? null : reader.GetString(8);
            _data.PreviousVersion = reader.IsDBNull(9) ? null : reader.GetString(9);
            _data.State = reader.GetByte(StateColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var fields = new List<string>();
            if (_data.FullName == null) fields.Add("FullName");
            if (!_data.IsDependency.HasValue) fields.Add("IsDependency");
            if (_data.Name == null) fields.Add("Name");
            if (!_data.PatchDeploymentDetectedPatchId.HasValue) fields.Add("PatchDeploymentDetectedPatchId");
            if (!_data.State.HasValue) fields.Add("State");
            return fields.ToArray();
        }

        private const int NumberOfColumns = 11;
        private const int IdColumnIndex = 0;
        private const int CurrentReleaseColumnIndex = 1;
        private const int CurrentVersionColumnIndex = 2;
        private const int FullNameColumnIndex = 3;
        private const int InstalledOnColumnIndex = 4;
        private const int IsDependencyColumnIndex = 5;
        private const int NameColumnIndex = 6;
        private const int PatchDeploymentDetectedPatchIdColumnIndex = 7;
        private const int PreviousReleaseColumnIndex = 8;
        private const int PreviousVersionColumnIndex = 9;
        private const int StateColumnIndex = 10;
        internal const int CurrentReleaseLength = 100;
        internal const int CurrentVersionLength = 100;
        internal const int FullNameLength = 255;
        internal const int NameLength = 128;
        internal const int PreviousReleaseLength = 100;
        internal const int PreviousVersionLength = 100;

        private static Microsoft.SqlServer.Server.SqlMetaData[] _metadata =
            new Microsoft.SqlServer.Server.SqlMetaData[]
            {
                new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("CurrentRelease", System.Data.SqlDbType.NVarChar, 100L),
                new Microsoft.SqlServer.Server.SqlMetaData("CurrentVersion", System.Data.SqlDbType.NVarChar, 100L),
                new Microsoft.SqlServer.Server.SqlMetaData("FullName", System.Data.SqlDbType.NVarChar, 255L),
                new Microsoft.SqlServer.Server.SqlMetaData("InstalledOn", System.Data.SqlDbType.DateTime2),
                new Microsoft.SqlServer.Server.SqlMetaData("IsDependency", System.Data.SqlDbType.Bit),
                new Microsoft.SqlServer.Server.SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 128L),
                new Microsoft.SqlServer.Server.SqlMetaData("PatchDeploymentDetectedPatchId", System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("PreviousRelease", System.Data.SqlDbType.NVarChar, 100L),
                new Microsoft.SqlServer.Server.SqlMetaData("PreviousVersion", System.Data.SqlDbType.NVarChar, 100L),
                new Microsoft.SqlServer.Server.SqlMetaData("State", System.Data.SqlDbType.TinyInt)
            };

        internal Microsoft.SqlServer.Server.SqlDataRecord ToSqlDataRecord()
        {
            var sqlDataRecord = new Microsoft.SqlServer.Server.SqlDataRecord(_metadata);

            if (_data.Id.HasValue)
                sqlDataRecord.SetInt64(0, _data.Id.Value);
            if (_data.CurrentRelease != null)
                sqlDataRecord.SetString(1, _data.CurrentRelease);
            if (_data.CurrentVersion != null)
                sqlDataRecord.SetString(2, _data.CurrentVersion);
            sqlDataRecord.SetString(3, _data.FullName);
            if (_data.InstalledOn.HasValue)
                sqlDataRecord.SetDateTime(4, _data.InstalledOn.Value);
            sqlDataRecord.SetBoolean(5, _data.IsDependency.Value);
            sqlDataRecord.SetString(6, _data.Name);
            sqlDataRecord.SetInt64(7, _data.PatchDeploymentDetectedPatchId.Value);
            if (_data.PreviousRelease != null)
                sqlDataRecord.SetString(8, _data.PreviousRelease);
            if (_data.PreviousVersion != null)
                sqlDataRecord.SetString(9, _data.PreviousVersion);
            sqlDataRecord.SetByte(10, _data.State.Value);

            return sqlDataRecord;
        }
    }
}
