using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.PowerShell.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PowerShellModuleAccessor : AccessorBase
    {
        internal DataCapsule _data;

        internal const int NameLength = 100;
        internal const int VersionLength = 43;
        internal const int DownloadUrlLength = 1000;

        private const int NumberOfColumns = 6;
        private const int IdColumnIndex = 0;
        private const int NameColumnIndex = 1;
        private const int VersionColumnIndex = 2;
        private const int SizeColumnIndex = 3;
        private const int DownloadUrlColumnIndex = 4;
        private const int UpdatedColumnIndex = 5;

        internal struct DataCapsule
        {
            internal int? Id;
            internal string Name;
            internal string Version;
            internal long? Size;
            internal string DownloadUrl;
            internal DateTime? Updated;
        }

        public PowerShellModuleAccessor() : base(NumberOfColumns) { }

        internal int Id
        {
            get
            {
                return _data.Id.Value;
            }
            set
            {
                _data.Id = value;
            }
        }

        internal string Name
        {
            get
            {
                return _data.Name;
            }
            set
            {
                Validation.ValidateParameter(value, "name", NameLength);
                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }

        internal string Version
        {
            get
            {
                return _data.Version;
            }
            set
            {
                Validation.ValidateParameter(value, "version", VersionLength);
                _data.Version = value;
                SetFieldModified(VersionColumnIndex);
            }
        }

        internal long Size
        {
            get
            {
                return _data.Size.Value;
            }
            set
            {
                _data.Size = value;
                SetFieldModified(SizeColumnIndex);
            }
        }

        internal string DownloadUrl
        {
            get
            {
                return _data.DownloadUrl;
            }
            set
            {
                Validation.ValidateParameter(value, "downloadUrl", DownloadUrlLength);
                _data.DownloadUrl = value;
                SetFieldModified(DownloadUrlColumnIndex);
            }
        }

        internal DateTime Updated
        {
            get
            {
                return _data.Updated.Value;
            }
            set
            {
                _data.Updated = Normalize(value);
                SetFieldModified(UpdatedColumnIndex);
            }
        }

        internal bool IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }

        internal bool IsVersionModified()
        {
            return GetFieldModified(VersionColumnIndex);
        }

        internal bool IsSizeModified()
        {
            return GetFieldModified(SizeColumnIndex);
        }

        internal bool IsDownloadUrlModified()
        {
            return GetFieldModified(DownloadUrlColumnIndex);
        }

        internal bool IsUpdatedModified()
        {
            return GetFieldModified(UpdatedColumnIndex);
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.Version = reader.GetString(VersionColumnIndex);
            _data.Size = reader.GetInt64(SizeColumnIndex);
            _data.DownloadUrl = reader.GetString(DownloadUrlColumnIndex);
            _data.Updated = reader.GetDateTime(UpdatedColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            List<string> nullFields = new List<string>();

            if (_data.Name == null)
            {
                nullFields.Add("name");
            }
            if (_data.Version == null)
            {
                nullFields.Add("version");
            }
            if (_data.Size == null)
            {
                nullFields.Add("size");
            }
            if (_data.DownloadUrl == null)
            {
                nullFields.Add("downloadUrl");
            }
            if (_data.Updated == null)
            {
                nullFields.Add("updated");
            }
            return nullFields.ToArray();
        }
    }
}
