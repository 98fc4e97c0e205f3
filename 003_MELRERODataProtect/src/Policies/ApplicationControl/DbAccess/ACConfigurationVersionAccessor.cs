// Generated with DbalGenerator version 2.19.34467.0
#pragma warning disable 0108
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;


namespace MELRERO.Data.Protect.Policies.ApplicationControl.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ACConfigurationVersionKey : KeyBase
    {
        private readonly Int32 _id;

        internal ACConfigurationVersionKey(Int32 id)
        {
            _id = id;
        }

        internal Int32 Id
        {
            get { return _id; }
        }

#region Diagnostics
        public override string ToString()
        {
            return String.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                "Id='{0}'",
                _id);
        }
#endregion
    }

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ACConfigurationVersionAccessor: MutableAccessorBase
    {
        internal DataCapsule _data;

        private const int NumberOfColumns = 11;
        private const int IdColumnIndex = 0;
        private const int BlobColumnIndex = 1;
        private const int ConfigurationVersionColumnIndex = 2;
        private const int CommentColumnIndex = 3;
        private const int DescriptionColumnIndex = 4;
        private const int IsEventCollectionEnabledColumnIndex = 5;
        private const int LastModifiedTimeColumnIndex = 6;
        private const int LastModifiedUserColumnIndex = 7;
        private const int SchemaVersionColumnIndex = 8;
        private const int ACConfigurationIdColumnIndex = 9;
        private const int RowVersionColumnIndex = 10;

        internal const int CommentLength = 255;
        internal const int DescriptionLength = 255;
        internal const int LastModifiedUserLength = 256;
        internal const int SchemaVersionLength = 43;

        public ACConfigurationVersionAccessor()
            : base()
        {
        }

        internal Int32 Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        internal Byte[] Blob
        {
            get { return _data.Blob; }
            set 
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _data.Blob = value;
            }
        }

        internal Int32 ConfigurationVersion
        {
            get { return _data.ConfigurationVersion.Value; }
            set { _data.ConfigurationVersion = value; }
        }

        internal String Comment
        {
            get { return _data.Comment; }
            set 
            { 
                Validation.ValidateNullableParameter(value, "Comment", CommentLength);

                _data.Comment = value;
            }
        }

        internal String Description
        {
            get { return _data.Description; }
            set 
            { 
                Validation.ValidateNullableParameter(value, "Description", DescriptionLength);

                _data.Description = value;
            }
        }

        internal Boolean IsEventCollectionEnabled
        {
            get { return _data.IsEventCollectionEnabled.Value; }
            set { _data.IsEventCollectionEnabled = value; }
        }

        internal DateTime LastModifiedTime
        {
            get { return _data.LastModifiedTime.Value; }
            set { _data.LastModifiedTime = value; }
        }

        internal String LastModifiedUser
        {
            get { return _data.LastModifiedUser; }
            set 
            {
                Validation.ValidateParameter(value, "LastModifiedUser", LastModifiedUserLength);

                _data.LastModifiedUser = value;
            }
        }

        internal String SchemaVersion
        {
            get { return _data.SchemaVersion; }
            set 
            { 
                Validation.ValidateParameter(value, "SchemaVersion", SchemaVersionLength);

                _data.SchemaVersion = value;
            }
        }

        internal Guid ACConfigurationId
        {
            get { return _data.ACConfigurationId.Value; }
            set { _data.ACConfigurationId = value; }
        }

        internal Byte[] RowVersion
        {
            get { return _data.RowVersion; }
            set { _data.RowVersion = value; }
        }

        internal struct DataCapsule
        {
            internal Int32? Id;
            internal Byte[] Blob;
            internal Int32? ConfigurationVersion;
            internal String Comment;
            internal String Description;
            internal Boolean? IsEventCollectionEnabled;
            internal DateTime? LastModifiedTime;
            internal String LastModifiedUser;
            internal String SchemaVersion;
            internal Guid? ACConfigurationId;
            internal Byte[] RowVersion;
        }



        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Blob = (Byte[]) reader.GetValue(BlobColumnIndex);
            _data.ConfigurationVersion = reader.GetInt32(ConfigurationVersionColumnIndex);
            _data.Comment = reader.IsDBNull(CommentColumnIndex) ? null : reader.GetString(CommentColumnIndex);
            _data.Description = reader.IsDBNull(DescriptionColumnIndex) ? null : reader.GetString(DescriptionColumnIndex);
            _data.IsEventCollectionEnabled = reader.GetBoolean(IsEventCollectionEnabledColumnIndex);
            _data.LastModifiedTime = reader.GetDateTime(LastModifiedTimeColumnIndex);
            _data.LastModifiedUser = reader.GetString(LastModifiedUserColumnIndex);
            _data.SchemaVersion = reader.GetString(SchemaVersionColumnIndex);
            _data.ACConfigurationId = reader.GetGuid(ACConfigurationIdColumnIndex);
            _data.RowVersion = (Byte[]) reader.GetValue(RowVersionColumnIndex);
        }


        protected override String[] ValidateNullFields()
        {
            var nullFields = new List<String>();

            if (_data.Blob == null)
            {
                nullFields.Add("Blob");
            }
            if (!_data.ConfigurationVersion.HasValue)
            {
                nullFields.Add("ConfigurationVersion");
            }
            if (!_data.IsEventCollectionEnabled.HasValue)
            {
                nullFields.Add("IsEventCollectionEnabled");
            }
            if (!_data.LastModifiedTime.HasValue)
            {
                nullFields.Add("LastModifiedTime");
            }
            if (_data.LastModifiedUser == null)
            {
                nullFields.Add("LastModifiedUser");
            }
            if (_data.SchemaVersion == null)
            {
                nullFields.Add("SchemaVersion");
            }
            if (!_data.ACConfigurationId.HasValue)
            {
                nullFields.Add("ACConfigurationId");
            }

            return nullFields.ToArray();
        }
    }
}
