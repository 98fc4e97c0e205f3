#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 219
#pragma warning disable 8019
#pragma warning disable 168

namespace MELRERO.Backup.Protect.DbAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.CodeDom.Compiler;
    using System.Text;
    using System.Security.Cryptography;
    using System.Security;
    using MELRERO.Core;
    using MELRERO.Core.Security;
    using MELRERO.Data.DbAccessLayer;
    #region ServerProfileAccessor

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ServerProfileAccessor : ReadOnlyAccessorBase
    {
        internal DataCapsule _data;

        private const int ServerNameColumnIndex = 0;
        private const int InstanceNameColumnIndex = 1;
        private const int HostNetBIOSNameColumnIndex = 2;
        private const int VersionColumnIndex = 3;
        private const int EditionColumnIndex = 4;
        private const int DataPathColumnIndex = 5;
        private const int LogPathColumnIndex = 6;

        public ServerProfileAccessor()
        : base()
        {
        }

        internal string ServerName
        {
            get
            {
                return _data.ServerName;
            }
        }

        internal string InstanceName
        {
            get
            {
                return _data.InstanceName;
            }
        }

        internal string HostNetBIOSName
        {
            get
            {
                return _data.HostNetBIOSName;
            }
        }

        internal string Version
        {
            get
            {
                return _data.Version;
            }
        }

        internal int Edition
        {
            get
            {
                return _data.Edition.Value;
            }
        }

        internal string DataPath
        {
            get
            {
                return _data.DataPath;
            }
        }

        internal string LogPath
        {
            get
            {
                return _data.LogPath;
            }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.ServerName = reader.IsDBNull(0) ? (string)null : reader.GetString(0);
            _data.InstanceName = reader.IsDBNull(1) ? (string)null : reader.GetString(1);
            _data.HostNetBIOSName = reader.GetString(2);
            _data.Version = reader.GetString(3);
            _data.Edition = reader.GetInt32(4);
            _data.DataPath = reader.IsDBNull(5) ? (string)null : reader.GetString(5);
            _data.LogPath = reader.IsDBNull(6) ? (string)null : reader.GetString(6);
        }

        internal struct DataCapsule
        {
            internal string ServerName;
            internal string InstanceName;
            internal string HostNetBIOSName;
            internal string Version;
            internal int? Edition;
            internal string DataPath;
            internal string LogPath;
        }
    }

    #endregion
}
#pragma warning restore 8019
#pragma warning restore 168
#pragma warning restore 219
#pragma warning restore 414
#pragma warning restore 612
#pragma warning restore 618
