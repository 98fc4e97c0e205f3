using System;
using System.Collections.Generic;
using System.Globalization;
using DbCommandFactory = MELRERO.Data.DbAccessLayer.DbCommandFactory;
using Validation = MELRERO.Data.DbAccessLayer.Validation;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.DistributionServers.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34521.0")]
    internal sealed class RelayIPRangeKey : KeyBase
    {
        private readonly int _rirID;
        
        internal RelayIPRangeKey(int rirID)
        {
            _rirID = rirID;
        }

        internal int RirID
        {
            get { return _rirID; }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RirID='{0}'", _rirID);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34521.0")]
    internal sealed class RelayIPRangeAccessor : AccessorBase
    {
        internal DataCapsule _data;
        private const int NumberOfColumns = 6;

        private const int RirIDColumnIndex = 0;
        private const int RirIPLowColumnIndex = 1;
        private const int RirIPHighColumnIndex = 2;
        private const int PrimaryServerIdColumnIndex = 3;
        private const int BackupServerIdColumnIndex = 4;
        private const int VersionColumnIndex = 5;

        internal const int RirIPLowLength = 15;
        internal const int RirIPHighLength = 15;

        public RelayIPRangeAccessor()
            : base(NumberOfColumns)
        {
        }

        internal struct DataCapsule
        {
            internal int? RirID;
            internal string RirIPLow;
            internal string RirIPHigh;
            internal int? PrimaryServerId;
            internal int? BackupServerId;
            internal byte[] Version;
        }

        // Properties
        internal int RirID
        {
            get { return _data.RirID.Value; }
            set { _data.RirID = value; }
        }

        internal string RirIPLow
        {
            get { return _data.RirIPLow; }
            set
            {
                Validation.ValidateParameter(value, "rirIPLow", RirIPLowLength);
                _data.RirIPLow = value;
                SetFieldModified(RirIPLowColumnIndex);
            }
        }

        internal string RirIPHigh
        {
            get { return _data.RirIPHigh; }
            set
            {
                Validation.ValidateParameter(value, "rirIPHigh", RirIPHighLength);
                _data.RirIPHigh = value;
                SetFieldModified(RirIPHighColumnIndex);
            }
        }

        internal int PrimaryServerId
        {
            get { return _data.PrimaryServerId.Value; }
            set { _data.PrimaryServerId = value; SetFieldModified(PrimaryServerIdColumnIndex); }
        }

        internal int? BackupServerId
        {
            get { return _data.BackupServerId; }
            set
            {
                _data.BackupServerId = value;
                SetFieldModified(BackupServerIdColumnIndex);
            }
        }

        internal byte[] Version
        {
            get { return _data.Version; }
            set { _data.Version = value; }
        }

        // Methods
        internal bool IsRirIPLowModified()
        {
            return GetFieldModified(RirIPLowColumnIndex);
        }

        internal bool IsRirIPHighModified()
        {
            return GetFieldModified(RirIPHighColumnIndex);
        }

        internal bool IsPrimaryServerIdModified()
        {
            return GetFieldModified(PrimaryServerIdColumnIndex);
        }

        internal bool IsBackupServerIdModified()
        {
            return GetFieldModified(BackupServerIdColumnIndex);
        }

        // Implementation

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.RirID = reader.GetInt32(RirIDColumnIndex);
            _data.RirIPLow = reader.GetString(RirIPLowColumnIndex);
            _data.RirIPHigh = reader.GetString(RirIPHighColumnIndex);
            _data.PrimaryServerId = reader.GetInt32(PrimaryServerIdColumnIndex);
            _data.BackupServerId = !reader.IsDBNull(BackupServerIdColumnIndex) ? (int?)reader.GetInt32(BackupServerIdColumnIndex) : null;
            _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var list = new List<string>();
            if (_data.RirIPLow == null)
                list.Add("rirIPLow");
            if (_data.RirIPHigh == null)
                list.Add("rirIPHigh");
            if (_data.PrimaryServerId == null)
                list.Add("primaryServerId");
            return list.ToArray();
        }
    }
}
