using System;
using System.Data;
using System.Data.SqlClient;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Console.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ConsoleIdentityAccessor : AccessorBase
    {
        internal struct DataCapsule
        {
            internal System.Nullable<System.Int32> ConsoleID;
            internal System.Nullable<System.Guid> ConsoleUID;
            internal System.String ConsoleName;
            internal System.String ConsoleDesc;
            internal System.Byte[] Version;
        }

        internal DataCapsule _data;

        private const int NumberOfColumns = 5;
        private const int ConsoleIDColumnIndex = 0;
        private const int ConsoleUIDColumnIndex = 1;
        private const int ConsoleNameColumnIndex = 2;
        private const int ConsoleDescColumnIndex = 3;
        private const int VersionColumnIndex = 4;

        internal const int ConsoleNameLength = 100;
        internal const int ConsoleDescLength = 4000;

        public ConsoleIdentityAccessor() : base(NumberOfColumns)
        {
        }

        internal System.Int32 ConsoleID
        {
            get { return _data.ConsoleID.Value; }
            set { _data.ConsoleID = value; }
        }

        internal System.Guid ConsoleUID
        {
            get { return _data.ConsoleUID.Value; }
            set { _data.ConsoleUID = value; SetFieldModified(ConsoleUIDColumnIndex); }
        }

        internal System.String ConsoleName
        {
            get { return _data.ConsoleName; }
            set { Validation.ValidateParameter(value, "consoleName", ConsoleNameLength); _data.ConsoleName = value; SetFieldModified(ConsoleNameColumnIndex); }
        }

        internal System.String ConsoleDesc
        {
            get { return _data.ConsoleDesc; }
            set { Validation.ValidateNullableParameter(value, "consoleDesc", ConsoleDescLength); _data.ConsoleDesc = value; SetFieldModified(ConsoleDescColumnIndex); }
        }

        internal System.Byte[] Version
        {
            get { return _data.Version; }
 #pragma warning disable 0169
            set { _data.Version = value; }
 #pragma warning restore 0169
        }

        internal bool IsConsoleUIDModified()
        {
            return GetFieldModified(ConsoleUIDColumnIndex);
        }

        internal bool IsConsoleNameModified()
        {
            return GetFieldModified(ConsoleNameColumnIndex);
        }

        internal bool IsConsoleDescModified()
        {
            return GetFieldModified(ConsoleDescColumnIndex);
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _data.ConsoleID = (System.Int32)reader.GetInt32(ConsoleIDColumnIndex);
            _data.ConsoleUID = (System.Guid)reader.GetGuid(ConsoleUIDColumnIndex);
            _data.ConsoleName = (System.String)reader.GetString(ConsoleNameColumnIndex);
            _data.ConsoleDesc = (System.String)(reader.IsDBNull(ConsoleDescColumnIndex) ? null : reader.GetString(ConsoleDescColumnIndex));
            _data.Version = (System.Byte[])reader.GetValue(VersionColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
            if (!_data.ConsoleUID.HasValue)
            {
                fields.Add("consoleUID");
            }
            if (_data.ConsoleName == null)
            {
                fields.Add("consoleName");
            }
            return fields.ToArray();
        }
    }
}
