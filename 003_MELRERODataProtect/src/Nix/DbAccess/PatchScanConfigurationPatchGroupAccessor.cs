using MELRERO.Data.DbAccessLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchScanConfigurationPatchGroupAccessor : MutableAccessorBase
    {
        internal struct DataCapsule
        {
            internal int? PatchGroupId;
            internal int? PatchScanConfigurationId;
        }

        internal DataCapsule _data;

        public PatchScanConfigurationPatchGroupAccessor()
        {
        }

        internal int PatchGroupId { get { return _data.PatchGroupId.Value; } set { _data.PatchGroupId = value; } }
        internal int PatchScanConfigurationId { get { return _data.PatchScanConfigurationId.Value; } set { _data.PatchScanConfigurationId = value; } }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null) throw new ArgumentNullException(nameof(reader));

            _data.PatchGroupId = reader.GetInt32(0);
            _data.PatchScanConfigurationId = reader.GetInt32(1);
        }

        protected override string[] ValidateNullFields()
        {
            var fields = new List<string>();
            if (!_data.PatchGroupId.HasValue) fields.Add("PatchGroupId");
            if (!_data.PatchScanConfigurationId.HasValue) fields.Add("PatchScanConfigurationId");
            return fields.ToArray();
        }

        private const int NumberOfColumns = 2;
        private const int PatchGroupIdColumnIndex = 0;
        private const int PatchScanConfigurationIdColumnIndex = 1;

        private static Microsoft.SqlServer.Server.SqlMetaData[] _metadata =
            new Microsoft.SqlServer.Server.SqlMetaData[]
            {
                new Microsoft.SqlServer.Server.SqlMetaData("PatchGroupId", System.Data.SqlDbType.Int),
                new Microsoft.SqlServer.Server.SqlMetaData("PatchScanConfigurationId", System.Data.SqlDbType.Int)
            };

        internal Microsoft.SqlServer.Server.SqlDataRecord ToSqlDataRecord()
        {
            var sqlDataRecord = new Microsoft.SqlServer.Server.SqlDataRecord(_metadata);

            sqlDataRecord.SetInt32(0, _data.PatchGroupId.Value);
            sqlDataRecord.SetInt32(1, _data.PatchScanConfigurationId.Value);

            return sqlDataRecord;
        }
    }
}
