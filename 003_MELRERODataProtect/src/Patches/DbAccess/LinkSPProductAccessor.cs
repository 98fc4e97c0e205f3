using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class LinkSPProductAccessor : MutableAccessorBase
    {
        internal DataCapsule _data;

        private const int NumberOfColumns = 7;
        private const int SpplIDColumnIndex = 0;
        private const int SpplprodIDColumnIndex = 1;
        private const int SpplspIDColumnIndex = 2;
        private const int SpplOrdinalColumnIndex = 3;
        private const int UidColumnIndex = 4;
        private const int LastRevisedOnColumnIndex = 5;
        private const int EndOfLifeColumnIndex = 6;

        private static SqlMetaData[] _metadata = new SqlMetaData[]
        {
            new SqlMetaData("spplID", SqlDbType.Int),
            new SqlMetaData("spplprodID", SqlDbType.Int),
            new SqlMetaData("spplspID", SqlDbType.Int),
            new SqlMetaData("spplOrdinal", SqlDbType.Int),
            new SqlMetaData("uid", SqlDbType.UniqueIdentifier),
            new SqlMetaData("lastRevisedOn", SqlDbType.DateTime),
            new SqlMetaData("endOfLife", SqlDbType.DateTime)
        };

        public LinkSPProductAccessor()
        {
        }

        internal int SpplID
        {
            get { return _data.SpplID.Value; }
            set { _data.SpplID = value; }
        }

        internal int SpplprodID
        {
            get { return _data.SpplprodID.Value; }
            set { _data.SpplprodID = value; }
        }

        internal int SpplspID
        {
            get { return _data.SpplspID.Value; }
            set { _data.SpplspID = value; }
        }

        internal int? SpplOrdinal
        {
            get { return _data.SpplOrdinal; }
            set { _data.SpplOrdinal = value; }
        }

        internal Guid? Uid
        {
            get { return _data.Uid; }
            set { _data.Uid = value; }
        }

        internal DateTime? LastRevisedOn
        {
            get { return _data.LastRevisedOn; }
            set { _data.LastRevisedOn = AccessorBase.Normalize(value); }
        }

        internal DateTime? EndOfLife
        {
            get { return _data.EndOfLife; }
            set { _data.EndOfLife = AccessorBase.Normalize(value); }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.SpplID = reader.GetInt32(SpplIDColumnIndex);
            _data.SpplprodID = reader.GetInt32(SpplprodIDColumnIndex);
            _data.SpplspID = reader.GetInt32(SpplspIDColumnIndex);
            _data.SpplOrdinal = reader.IsDBNull(SpplOrdinalColumnIndex) ? (int?)null : reader.GetInt32(SpplOrdinalColumnIndex);
            _data.Uid = reader.IsDBNull(UidColumnIndex) ? (Guid?)null : reader.GetGuid(UidColumnIndex);
            _data.LastRevisedOn = reader.IsDBNull(LastRevisedOnColumnIndex) ? (DateTime?)null : reader.GetDateTime(LastRevisedOnColumnIndex);
            _data.EndOfLife = reader.IsDBNull(EndOfLifeColumnIndex) ? (DateTime?)null : reader.GetDateTime(EndOfLifeColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();
            if (!_data.SpplprodID.HasValue)
            {
                nullFields.Add("spplprodID");
            }
            if (!_data.SpplspID.HasValue)
            {
                nullFields.Add("spplspID");
            }
            return nullFields.ToArray();
        }

        internal SqlDataRecord ToSqlDataRecord()
        {
            var record = new SqlDataRecord(_metadata);
            if (_data.SpplID.HasValue)
            {
                record.SetInt32(SpplIDColumnIndex, _data.SpplID.Value);
            }
            record.SetInt32(SpplprodIDColumnIndex, _data.SpplprodID.Value);
            record.SetInt32(SpplspIDColumnIndex, _data.SpplspID.Value);
            if (_data.SpplOrdinal.HasValue)
            {
                record.SetInt32(SpplOrdinalColumnIndex, _data.SpplOrdinal.Value);
            }
            if (_data.Uid.HasValue)
            {
                record.SetGuid(UidColumnIndex, _data.Uid.Value);
            }
            if (_data.LastRevisedOn.HasValue)
            {
                record.SetDateTime(LastRevisedOnColumnIndex, _data.LastRevisedOn.Value);
            }
            if (_data.EndOfLife.HasValue)
            {
                record.SetDateTime(EndOfLifeColumnIndex, _data.EndOfLife.Value);
            }
            return record;
        }

        internal struct DataCapsule
        {
            internal int? SpplID;
            internal int? SpplprodID;
            internal int? SpplspID;
            internal int? SpplOrdinal;
            internal Guid? Uid;
            internal DateTime? LastRevisedOn;
            internal DateTime? EndOfLife;
        }
    }
}
