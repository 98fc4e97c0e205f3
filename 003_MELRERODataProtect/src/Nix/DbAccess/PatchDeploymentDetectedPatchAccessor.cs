using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeploymentDetectedPatchAccessor : MutableAccessorBase
    {
        internal struct DataCapsule
        {
            internal long? Id;
            internal short? CompletionCode;
            internal int? ErrorCode;
            internal string ErrorNote;
            internal byte? ErrorStep;
            internal long? DetectedPatchId;
            internal DateTime? InstallEndedOn;
            internal DateTime? InstallStartedOn;
            internal int? PatchDeploymentId;
        }

        internal DataCapsule _data;

        public PatchDeploymentDetectedPatchAccessor()
        {
        }

        internal long Id { get { return _data.Id.Value; } set { _data.Id = value; } }
        internal short CompletionCode { get { return _data.CompletionCode.Value; } set { _data.CompletionCode = value; } }
        internal int? ErrorCode { get { return _data.ErrorCode; } set { _data.ErrorCode = value; } }
        internal string ErrorNote { get { return _data.ErrorNote; } set { _data.ErrorNote = value; } }
        internal byte? ErrorStep { get { return _data.ErrorStep; } set { _data.ErrorStep = value; } }
        internal long DetectedPatchId { get { return _data.DetectedPatchId.Value; } set { _data.DetectedPatchId = value; } }
        internal DateTime InstallEndedOn { get { return _data.InstallEndedOn.Value; } set { _data.InstallEndedOn = value; } }
        internal DateTime InstallStartedOn { get { return _data.InstallStartedOn.Value; } set { _data.InstallStartedOn = value; } }
        internal int PatchDeploymentId { get { return _data.PatchDeploymentId.Value; } set { _data.PatchDeploymentId = value; } }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            _data.Id = reader.GetInt64(0);
            _data.CompletionCode = reader.GetInt16(1);
            _data.ErrorCode = reader.IsDBNull(2) ? null : (int?)reader.GetInt32(2);
            _data.ErrorNote = reader.IsDBNull(3) ? null : reader.GetString(3);
            _data.ErrorStep = reader.IsDBNull(4) ? null : (byte?)reader.GetByte(4);
            _data.DetectedPatchId = reader.GetInt64(5);
            _data.InstallEndedOn = reader.GetDateTime(6);
            _data.InstallStartedOn = reader.GetDateTime(7);
            _data.PatchDeploymentId = reader.GetInt32(8);
        }

        protected override string[] ValidateNullFields()
        {
            var fields = new List<string>();
            if (!_data.CompletionCode.HasValue) fields.Add("CompletionCode");
            if (!_data.DetectedPatchId.HasValue) fields.Add("DetectedPatchId");
            if (!_data.InstallEndedOn.HasValue) fields.Add("InstallEndedOn");
            if (!_data.InstallStartedOn.HasValue) fields.Add("InstallStartedOn");
            if (!_data.PatchDeploymentId.HasValue) fields.Add("PatchDeploymentId");
            return fields.ToArray();
        }

        private const int NumberOfColumns = 9;
        private const int IdColumnIndex = 0;
        private const int CompletionCodeColumnIndex = 1;
        private const int ErrorCodeColumnIndex = 2;
        private const int ErrorNoteColumnIndex = 3;
        private const int ErrorStepColumnIndex = 4;
        private const int DetectedPatchIdColumnIndex = 5;
        private const int InstallEndedOnColumnIndex = 6;
        private const int InstallStartedOnColumnIndex = 7;
        private const int PatchDeploymentIdColumnIndex = 8;

        private static Microsoft.SqlServer.Server.SqlMetaData[] _metadata =
            new Microsoft.SqlServer.Server.SqlMetaData[]
            {
                new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("CompletionCode", System.Data.SqlDbType.SmallInt),
                new Microsoft.SqlServer.Server.SqlMetaData("ErrorCode", System.Data.SqlDbType.Int),
                new Microsoft.SqlServer.Server.SqlMetaData("ErrorNote", System.Data.SqlDbType.NVarChar, -1L),
                new Microsoft.SqlServer.Server.SqlMetaData("ErrorStep", System.Data.SqlDbType.TinyInt),
                new Microsoft.SqlServer.Server.SqlMetaData("DetectedPatchId", System.Data.SqlDbType.BigInt),
                new Microsoft.SqlServer.Server.SqlMetaData("InstallEndedOn", System.Data.SqlDbType.DateTime2),
                new Microsoft.SqlServer.Server.SqlMetaData("InstallStartedOn", System.Data.SqlDbType.DateTime2),
                new Microsoft.SqlServer.Server.SqlMetaData("PatchDeploymentId", System.Data.SqlDbType.Int)
            };

        internal Microsoft.SqlServer.Server.SqlDataRecord ToSqlDataRecord()
        {
            var sqlDataRecord = new Microsoft.SqlServer.Server.SqlDataRecord(_metadata);

            if (_data.Id.HasValue)
                sqlDataRecord.SetInt64(0, _data.Id.Value);
            sqlDataRecord.SetInt16(1, _data.CompletionCode.Value);
            if (_data.ErrorCode.HasValue)
                sqlDataRecord.SetInt32(2, _data.ErrorCode.Value);
            if (_data.ErrorNote != null)
                sqlDataRecord.SetString(3, _data.ErrorNote);
            if (_data.ErrorStep.HasValue)
                sqlDataRecord.SetByte(4, _data.ErrorStep.Value);
            sqlDataRecord.SetInt64(5, _data.DetectedPatchId.Value);
            sqlDataRecord.SetDateTime(6, _data.InstallEndedOn.Value);
            sqlDataRecord.SetDateTime(7, _data.InstallStartedOn.Value);
            sqlDataRecord.SetInt32(8, _data.PatchDeploymentId.Value);

            return sqlDataRecord;
        }
    }
}
