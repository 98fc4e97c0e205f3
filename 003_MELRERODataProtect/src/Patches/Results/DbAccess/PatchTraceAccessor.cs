using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.Results.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchTraceAccessor : MutableAccessorBase
    {
        private const int NumberOfColumns = 4;
        private const int IdColumnIndex = 0;
        private const int IsFileColumnIndex = 1;
        private const int NameColumnIndex = 2;
        private const int PathColumnIndex = 3;

        internal const int NameLength = 100;
        internal const int PathLength = 260;

        internal DataCapsule _data;

        public PatchTraceAccessor()
        {
            // no init
        }

        internal int Id
        {
            get => _data.Id!.Value;
            set => _data.Id = value;
        }

        internal bool IsFile
        {
            get => _data.IsFile!.Value;
            set => _data.IsFile = value;
        }

        internal string? Name
        {
            get => _data.Name;
            set
            {
                Validation.ValidateNullableParameter(value, "name", NameLength);
                _data.Name = value;
            }
        }

        internal string? Path
        {
            get => _data.Path;
            set
            {
                Validation.ValidateParameter(value, "path", PathLength);
                _data.Path = value;
            }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException(nameof(reader));

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.IsFile = reader.GetBoolean(IsFileColumnIndex);
            _data.Name = reader.IsDBNull(NameColumnIndex) ? null : reader.GetString(NameColumnIndex);
            _data.Path = reader.GetString(PathColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var missingFields = new List<String>();

            if (!_data.IsFile.HasValue)
                missingFields.Add("isFile");

            if (_data.Path == null)
                missingFields.Add("path");

            return missingFields.ToArray();
        }

        internal SqlDataRecord ToSqlDataRecord()
        {
            var record = new SqlDataRecord(_metadata);

            if (_data.Id.HasValue)
                record.SetInt32(IdColumnIndex, _data.Id.Value);

            record.SetBoolean(IsFileColumnIndex, _data.IsFile!.Value);

            if (_data.Name != null)
                record.SetString(NameColumnIndex, _data.Name);

            record.SetString(PathColumnIndex, _data.Path!);

            return record;
        }

        private static SqlMetaData[] _metadata = new SqlMetaData[]
        {
            new SqlMetaData("id", SqlDbType.Int),
            new SqlMetaData("isFile", SqlDbType.Bit),
            new SqlMetaData("name", SqlDbType.NVarChar, NameLength),
            new SqlMetaData("path", SqlDbType.NVarChar, PathLength),
        };

        internal struct DataCapsule
        {
            internal int? Id;
            internal bool? IsFile;
            internal string? Name;
            internal string? Path;
        }
    } // end of class PatchTraceAccessor
}
