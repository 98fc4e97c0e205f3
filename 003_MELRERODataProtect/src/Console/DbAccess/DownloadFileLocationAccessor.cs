using System;
using System.Data;
using System.Data.SqlClient;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Console.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class DownloadFileLocationAccessor : AccessorBase
    {
        internal struct DataCapsule
        {
            internal System.Nullable<System.Int32> DflID;
            internal System.Nullable<System.Int32> DflLocationEnum;
            internal System.String DflCustomLocation;
            internal System.Nullable<System.Int32> DflDistServerID;
            internal System.Nullable<System.Int32> DflFileType;
            internal System.Byte[] Version;
        }

        internal DataCapsule _data;

        private const int NumberOfColumns = 6;
        private const int DflIDColumnIndex = 0;
        private const int DflLocationEnumColumnIndex = 1;
        private const int DflCustomLocationColumnIndex = 2;
        private const int DflDistServerIDColumnIndex = 3;
        private const int DflFileTypeColumnIndex = 4;
        private const int VersionColumnIndex = 5;

        internal const int DflCustomLocationLength = 4000;

        public DownloadFileLocationAccessor() : base(NumberOfColumns)
        {
        }

        internal System.Int32 DflID
        {
            get { return _data.DflID.Value; }
            set { _data.DflID = value; }
        }

        internal System.Int32 DflLocationEnum
        {
            get { return _data.DflLocationEnum.Value; }
            set { _data.DflLocationEnum = value; SetFieldModified(DflLocationEnumColumnIndex); }
        }

        internal System.String DflCustomLocation
        {
            get { return _data.DflCustomLocation; }
            set { Validation.ValidateNullableParameter(value, "dflCustomLocation", DflCustomLocationLength); _data.DflCustomLocation = value; SetFieldModified(DflCustomLocationColumnIndex); }
        }

        internal System.Nullable<System.Int32> DflDistServerID
        {
            get { return _data.DflDistServerID; }
            set { _data.DflDistServerID = value; SetFieldModified(DflDistServerIDColumnIndex); }
        }

        internal System.Int32 DflFileType
        {
            get { return _data.DflFileType.Value; }
            set { _data.DflFileType = value; SetFieldModified(DflFileTypeColumnIndex); }
        }

        internal System.Byte[] Version
        {
            get { return _data.Version; }
 #pragma warning disable 0169
            set { _data.Version = value; }
 #pragma warning restore 0169
        }

        internal bool IsDflLocationEnumModified()
        {
            return GetFieldModified(DflLocationEnumColumnIndex);
        }

        internal bool IsDflCustomLocationModified()
        {
            return GetFieldModified(DflCustomLocationColumnIndex);
        }

        internal bool IsDflDistServerIDModified()
        {
            return GetFieldModified(DflDistServerIDColumnIndex);
        }

        internal bool IsDflFileTypeModified()
        {
            return GetFieldModified(DflFileTypeColumnIndex);
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _data.DflID = (System.Int32)reader.GetInt32(DflIDColumnIndex);
            _data.DflLocationEnum = (System.Int32)reader.GetInt32(DflLocationEnumColumnIndex);
            _data.DflCustomLocation = (System.String)(reader.IsDBNull(DflCustomLocationColumnIndex) ? null : reader.GetString(DflCustomLocationColumnIndex));
            _data.DflDistServerID = (System.Nullable<System.Int32>)(reader.IsDBNull(DflDistServerIDColumnIndex) ? (System.Int32?)null : (System.Int32?)(reader.GetInt32(DflDistServerIDColumnIndex)));
            _data.DflFileType = (System.Int32)reader.GetInt32(DflFileTypeColumnIndex);
            _data.Version = (System.Byte[])reader.GetValue(VersionColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
            if (!_data.DflLocationEnum.HasValue)
            {
                fields.Add("dflLocationEnum");
            }
            if (!_data.DflFileType.HasValue)
            {
                fields.Add("dflFileType");
            }
            return fields.ToArray();
        }
    }
}
