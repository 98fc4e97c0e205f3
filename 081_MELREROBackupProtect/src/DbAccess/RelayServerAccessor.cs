namespace MELRERO.Backup.Protect.DbAccess
{
    using MELRERO.Data.DbAccessLayer;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data.SqlClient;

    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class RelayServerAccessor : MutableAccessorBase
    {
        internal RelayServerAccessor.DataCapsule _data;
        private const int NumberOfColumns = 9;
        private const int RelayIDColumnIndex = 0;
        private const int RelayNameColumnIndex = 1;
        private const int RelayConsolePathColumnIndex = 2;
        private const int RelayClientTypeColumnIndex = 3;
        private const int RelayClientPathColumnIndex = 4;
        private const int RelayClientSSLColumnIndex = 5;
        private const int RelayClientHttpPortColumnIndex = 6;
        private const int VersionColumnIndex = 7;
        private const int AutoSyncColumnIndex = 8;
        internal const int RelayNameLength = 100;
        internal const int RelayConsolePathLength = 4000;
        internal const int RelayClientPathLength = 4000;

        public RelayServerAccessor()
        {
        }

        internal int RelayID
        {
            get
            {
                return this._data.RelayID.Value;
            }
            set
            {
                this._data.RelayID = new int?(value);
            }
        }

        internal string RelayName
        {
            get
            {
                return this._data.RelayName;
            }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateParameter(value, "relayName", RelayNameLength);
                this._data.RelayName = value;
            }
        }

        internal string RelayConsolePath
        {
            get
            {
                return this._data.RelayConsolePath;
            }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(value, "relayConsolePath", RelayConsolePathLength);
                this._data.RelayConsolePath = value;
            }
        }

        internal byte RelayClientType
        {
            get
            {
                return this._data.RelayClientType.Value;
            }
            set
            {
                this._data.RelayClientType = new byte?(value);
            }
        }

        internal string RelayClientPath
        {
            get
            {
                return this._data.RelayClientPath;
            }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(value, "relayClientPath", RelayClientPathLength);
                this._data.RelayClientPath = value;
            }
        }

        internal bool RelayClientSSL
        {
            get
            {
                return this._data.RelayClientSSL.Value;
            }
            set
            {
                this._data.RelayClientSSL = new bool?(value);
            }
        }

        internal int? RelayClientHttpPort
        {
            get
            {
                return this._data.RelayClientHttpPort;
            }
            set
            {
                this._data.RelayClientHttpPort = value;
            }
        }

        internal byte[] Version
        {
            get
            {
                return this._data.Version;
            }
            set
            {
                this._data.Version = value;
            }
        }

        internal bool AutoSync
        {
            get
            {
                return this._data.AutoSync.Value;
            }
            set
            {
                this._data.AutoSync = new bool?(value);
            }
        }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            this._data.RelayID = new int?(reader.GetInt32(0));
            this._data.RelayName = reader.GetString(1);
            this._data.RelayConsolePath = reader.IsDBNull(2) ? null : reader.GetString(2);
            this._data.RelayClientType = new byte?(reader.GetByte(3));
            this._data.RelayClientPath = reader.IsDBNull(4) ? null : reader.GetString(4);
            this._data.RelayClientSSL = new bool?(reader.GetBoolean(5));
            this._data.RelayClientHttpPort = reader.IsDBNull(6) ? new int?() : new int?(reader.GetInt32(6));
            this._data.Version = (byte[])reader.GetValue(7);
            this._data.AutoSync = new bool?(reader.GetBoolean(8));
        }

        protected override string[] ValidateNullFields()
        {
            List<string> nullFields = new List<string>();
            if (this._data.RelayName == null)
            {
                nullFields.Add("relayName");
            }
            if (!this._data.RelayClientType.HasValue)
            {
                nullFields.Add("relayClientType");
            }
            if (!this._data.RelayClientSSL.HasValue)
            {
                nullFields.Add("relayClientSSL");
            }
            if (!this._data.AutoSync.HasValue)
            {
                nullFields.Add("autoSync");
            }
            return nullFields.ToArray();
        }

        internal struct DataCapsule
        {
            internal int? RelayID;
            internal string RelayName;
            internal string RelayConsolePath;
            internal byte? RelayClientType;
            internal string RelayClientPath;
            internal bool? RelayClientSSL;
            internal int? RelayClientHttpPort;
            internal byte[] Version;
            internal bool? AutoSync;
        }
    }
}
