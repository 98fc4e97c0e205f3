using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchTraceAccessor : MutableAccessorBase
    {
        internal struct DataCapsule
        {
            internal long? Id;
            internal byte? ConclusionCode;
            internal long? DetectedPatchId;
            internal string Name;
            internal string VersionExpected;
            internal string VersionFound;
            internal string ReleaseExpected;
            internal string ReleaseFound;
        }

        internal DataCapsule _data;

        public PatchTraceAccessor()
        {
        }

        internal long Id { get { return _data.Id.Value; } set { _data.Id = value; } }
        internal byte ConclusionCode { get { return _data.ConclusionCode.Value; } set { _data.ConclusionCode = value; } }
        internal long DetectedPatchId { get { return _data.DetectedPatchId.Value; } set { _data.DetectedPatchId = value; } }
        internal string Name 
        {
            get { return _data.Name; } 
            set { Validation.ValidateParameter(value, nameof(Name), NameLength); _data.Name = value; }
        }

        internal string VersionExpected 
        {
            get { return _data.VersionExpected; } 
            set { Validation.ValidateNullableParameter(value, nameof(VersionExpected), VersionExpectedLength); _data.VersionExpected = value; }
        }

        internal string VersionFound 
        {
            get { return _data.VersionFound; } 
            set { Validation.ValidateNullableParameter(value, nameof(VersionFound), VersionFoundLength); _data.VersionFound = value; }
        }

        internal string ReleaseExpected 
        {
            get { return _data.ReleaseExpected; } 
            set { Validation.ValidateNullableParameter(value, nameof(ReleaseExpected), ReleaseExpectedLength); _data.ReleaseExpected = value; }
        }

        internal string ReleaseFound 
        {
            get { return _data.ReleaseFound; } 
            set { Validation.ValidateNullableParameter(value, nameof(ReleaseFound), ReleaseFoundLength); _data.ReleaseFound = value; }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            _data.Id = reader.GetInt64(0);
            _data.ConclusionCode = reader.GetByte(1);
            _data.DetectedPatchId = reader.GetInt64(2);
            _data.Name = reader.GetString(3);
            _data.VersionExpected = reader.IsDBNull(4) ? null : reader.GetString(4);
            _data.VersionFound = reader.IsDBNull(5) ? null : reader.GetString(5);
            _data.ReleaseExpected = reader.IsDBNull(6) ? null : reader.GetString(6);
            _data.ReleaseFound = reader.IsDBNull(7) ? null : reader.GetString(7);
        }

        protected override string[] ValidateNullFields()
        {
            var fields = new List<string>();
            if (!_data.ConclusionCode.HasValue) fields.Add("ConclusionCode");
            if (!_data.DetectedPatchId.HasValue) fields.Add("DetectedPatchId");
            if (_data.Name == null) fields.Add("Name");
            return fields.ToArray();
        }

        private const int NumberOfColumns = 8;
        private const int IdColumnIndex = 0;
        private const int ConclusionCodeColumnIndex = 1;
        private const int DetectedPatchIdColumnIndex = 2;
        private const int NameColumnIndex = 3;
        private const int VersionExpectedColumnIndex = 4;
        private const int VersionFoundColumnIndex = 5;
        private const int ReleaseExpectedColumnIndex = 6;
        private const int ReleaseFoundColumnIndex = 7;
        internal const int NameLength = 255;
        internal const int VersionExpectedLength = 100;
        internal const int VersionFoundLength = 100;
        internal const int ReleaseExpectedLength = 100;
        internal const int ReleaseFoundLength = 100;

        private static Microsoft.SqlServer.Server.SqlMetaData[] _metadata =
            new Microsoft.SqlServer.Server.SqlMetaData[]
            {
                new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("ConclusionCode", System.Data.SqlDbType.TinyInt),
                new Microsoft.SqlServer.Server.SqlMetaData("DetectedPatchId", System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 255L),
                new Microsoft.SqlServer.Server.SqlMetaData("VersionExpected", System.Data.SqlDbType.NVarChar, 100L),
                new Microsoft.SqlServer.Server.SqlMetaData("VersionFound", System.Data.SqlDbType.NVarChar, 100L),
                new Microsoft.SqlServer.Server.SqlMetaData("ReleaseExpected", System.Data.SqlDbType.NVarChar, 100L),
                new Microsoft.SqlServer.Server.SqlMetaData("ReleaseFound", System.Data.SqlDbType.NVarChar, 100L)
            };

        internal Microsoft.SqlServer.Server.SqlDataRecord ToSqlDataRecord()
        {
            var sqlDataRecord = new Microsoft.SqlServer.Server.SqlDataRecord(_metadata);

            if (_data.Id.HasValue)
                sqlDataRecord.SetInt64(0, _data.Id.Value);
            sqlDataRecord.SetByte(1, _data.ConclusionCode.Value);
            sqlDataRecord.SetInt64(2, _data.DetectedPatchId.Value);
            sqlDataRecord.SetString(3, _data.Name);
            if (_data.VersionExpected != null)
                sqlDataRecord.SetString(4, _data.VersionExpected);
            if (_data.VersionFound != null)
                sqlDataRecord.SetString(5, _data.VersionFound);
            if (_data.ReleaseExpected != null)
                sqlDataRecord.SetString(6, _data.ReleaseExpected);
            if (_data.ReleaseFound != null)
                sqlDataRecord.SetString(7, _data.ReleaseFound);

            return sqlDataRecord;
        }
    }
}
