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
    public sealed class PatchesAccessor : MutableAccessorBase
    {
        internal DataCapsule _data;

        private const int NumberOfColumns = 11;
        private const int PatchIDColumnIndex = 0;
        private const int PatchQNumbersColumnIndex = 1;
        private const int PatchBulletinIDColumnIndex = 2;
        private const int PatchBulletinTitleColumnIndex = 3;
        private const int PatchBulletinURLColumnIndex = 4;
        private const int PatchDescriptionColumnIndex = 5;
        private const int PatchTypeColumnIndex = 6;
        private const int PatchLevelColumnIndex = 7;
        private const int PatchIsCustomColumnIndex = 8;
        private const int PatchBulletinDateColumnIndex = 9;
        private const int IavaIdColumnIndex = 10;

        public const int PatchQNumbersLength = 255;
        public const int PatchBulletinIDLength = 255;
        public const int PatchBulletinTitleLength = 255;
        public const int PatchBulletinURLLength = 4000;
        public const int IavaIdLength = 50;

        private static SqlMetaData[] _metadata = new SqlMetaData[]
        {
            new SqlMetaData("patchID", SqlDbType.Int),
            new SqlMetaData("patchQNumbers", SqlDbType.NVarChar, 255L),
            new SqlMetaData("patchBulletinID", SqlDbType.NVarChar, 255L),
            new SqlMetaData("patchBulletinTitle", SqlDbType.NVarChar, 255L),
            new SqlMetaData("patchBulletinURL", SqlDbType.NVarChar, 4000L),
            new SqlMetaData("patchDescription", SqlDbType.NVarChar, -1L),
            new SqlMetaData("patchType", SqlDbType.Int),
            new SqlMetaData("patchLevel", SqlDbType.Bit),
            new SqlMetaData("patchIsCustom", SqlDbType.Bit),
            new SqlMetaData("patchBulletinDate", SqlDbType.DateTime),
            new SqlMetaData("iavaId", SqlDbType.NVarChar, 50L)
        };

        public PatchesAccessor()
        {
        }

        public int PatchID
        {
            get { return _data.PatchID.Value; }
            set { _data.PatchID = value; }
        }

        public string PatchQNumbers
        {
            get { return _data.PatchQNumbers; }
            set
            {
                Validation.ValidateParameter(value, "patchQNumbers", PatchQNumbersLength);
                _data.PatchQNumbers = value;
            }
        }

        public string PatchBulletinID
        {
            get { return _data.PatchBulletinID; }
            set
            {
                Validation.ValidateParameter(value, "patchBulletinID", PatchBulletinIDLength);
                _data.PatchBulletinID = value;
            }
        }

        public string PatchBulletinTitle
        {
            get { return _data.PatchBulletinTitle; }
            set
            {
                Validation.ValidateNullableParameter(value, "patchBulletinTitle", PatchBulletinTitleLength);
                _data.PatchBulletinTitle = value;
            }
        }

        public string PatchBulletinURL
        {
            get { return _data.PatchBulletinURL; }
            set
            {
                Validation.ValidateNullableParameter(value, "patchBulletinURL", PatchBulletinURLLength);
                _data.PatchBulletinURL = value;
            }
        }

        public string PatchDescription
        {
            get { return _data.PatchDescription; }
            set { _data.PatchDescription = value; }
        }

        public int? PatchType
        {
            get { return _data.PatchType; }
            set { _data.PatchType = value; }
        }

        public bool PatchLevel
        {
            get { return _data.PatchLevel.Value; }
            set { _data.PatchLevel = value; }
        }

        public bool PatchIsCustom
        {
            get { return _data.PatchIsCustom.Value; }
            set { _data.PatchIsCustom = value; }
        }

        public DateTime? PatchBulletinDate
        {
            get { return _data.PatchBulletinDate; }
            set { _data.PatchBulletinDate = AccessorBase.Normalize(value); }
        }

        public string IavaId
        {
            get { return _data.IavaId; }
            set
            {
                Validation.ValidateNullableParameter(value, "iavaId", IavaIdLength);
                _data.IavaId = value;
            }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.PatchID = reader.GetInt32(PatchIDColumnIndex);
            _data.PatchQNumbers = reader.GetString(PatchQNumbersColumnIndex);
            _data.PatchBulletinID = reader.GetString(PatchBulletinIDColumnIndex);
            _data.PatchBulletinTitle = reader.IsDBNull(PatchBulletinTitleColumnIndex) ? null : reader.GetString(PatchBulletinTitleColumnIndex);
            _data.PatchBulletinURL = reader.IsDBNull(PatchBulletinURLColumnIndex) ? null : reader.GetString(PatchBulletinURLColumnIndex);
            _data.PatchDescription = reader.IsDBNull(PatchDescriptionColumnIndex) ? null : reader.GetString(PatchDescriptionColumnIndex);
            _data.PatchType = reader.IsDBNull(PatchTypeColumnIndex) ? (int?)null : reader.GetInt32(PatchTypeColumnIndex);
            _data.PatchLevel = reader.GetBoolean(PatchLevelColumnIndex);
            _data.PatchIsCustom = reader.GetBoolean(PatchIsCustomColumnIndex);
            _data.PatchBulletinDate = reader.IsDBNull(PatchBulletinDateColumnIndex) ? (DateTime?)null : reader.GetDateTime(PatchBulletinDateColumnIndex);
            _data.IavaId = reader.IsDBNull(IavaIdColumnIndex) ? null : reader.GetString(IavaIdColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();
            if (_data.PatchQNumbers == null)
            {
                nullFields.Add("patchQNumbers");
            }
            if (_data.PatchBulletinID == null)
            {
                nullFields.Add("patchBulletinID");
            }
            if (!_data.PatchLevel.HasValue)
            {
                nullFields.Add("patchLevel");
            }
            if (!_data.PatchIsCustom.HasValue)
            {
                nullFields.Add("patchIsCustom");
            }
            return nullFields.ToArray();
        }

        public SqlDataRecord ToSqlDataRecord()
        {
            var record = new SqlDataRecord(_metadata);
            if (_data.PatchID.HasValue)
            {
                record.SetInt32(PatchIDColumnIndex, _data.PatchID.Value);
            }
            record.SetString(PatchQNumbersColumnIndex, _data.PatchQNumbers);
            record.SetString(PatchBulletinIDColumnIndex, _data.PatchBulletinID);
            if (_data.PatchBulletinTitle != null)
            {
                record.SetString(PatchBulletinTitleColumnIndex, _data.PatchBulletinTitle);
            }
            if (_data.PatchBulletinURL != null)
            {
                record.SetString(PatchBulletinURLColumnIndex, _data.PatchBulletinURL);
            }
            if (_data.PatchDescription != null)
            {
                record.SetString(PatchDescriptionColumnIndex, _data.PatchDescription);
            }
            if (_data.PatchType.HasValue)
            {
                record.SetInt32(PatchTypeColumnIndex, _data.PatchType.Value);
            }
            record.SetBoolean(PatchLevelColumnIndex, _data.PatchLevel.Value);
            record.SetBoolean(PatchIsCustomColumnIndex, _data.PatchIsCustom.Value);
            if (_data.PatchBulletinDate.HasValue)
            {
                record.SetDateTime(PatchBulletinDateColumnIndex, _data.PatchBulletinDate.Value);
            }
            if (_data.IavaId != null)
            {
                record.SetString(IavaIdColumnIndex, _data.IavaId);
            }
            return record;
        }

        internal struct DataCapsule
        {
            public int? PatchID;
            public string PatchQNumbers;
            public string PatchBulletinID;
            public string PatchBulletinTitle;
            public string PatchBulletinURL;
            public string PatchDescription;
            public int? PatchType;
            public bool? PatchLevel;
            public bool? PatchIsCustom;
            public DateTime? PatchBulletinDate;
            public string IavaId;
        }
    }
}
