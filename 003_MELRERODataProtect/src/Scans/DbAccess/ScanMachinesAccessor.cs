using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Microsoft.SqlServer.Server;

namespace MELRERO.Data.Protect.Scans.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanMachinesAccessor : MELRERO.Data.DbAccessLayer.MutableAccessorBase
    {
        internal ScanMachinesAccessor.DataCapsule _data;
        #region db access layer configuration data
        # region meta data and queries
        private static SqlMetaData[] _metadata = new SqlMetaData[]
        {
            new SqlMetaData("smachID", System.Data.SqlDbType.Int),
            new SqlMetaData("smachName", System.Data.SqlDbType.NVarChar, 255),
            new SqlMetaData("smachScanID", System.Data.SqlDbType.Int),
            new SqlMetaData("smachDomainName", System.Data.SqlDbType.NVarChar, 255),
            new SqlMetaData("ipAddress", System.Data.SqlDbType.VarBinary, 16),
            new SqlMetaData("smachServerType", System.Data.SqlDbType.Int),
            new SqlMetaData("smachOSID", System.Data.SqlDbType.Int),
            new SqlMetaData("smachNotFoundReason", System.Data.SqlDbType.NVarChar, -1),
            new SqlMetaData("smachNotFoundReasonErrorNum", System.Data.SqlDbType.SmallInt),
            new SqlMetaData("smachmmKey", System.Data.SqlDbType.Int),
            new SqlMetaData("isAgent", System.Data.SqlDbType.Bit),
            new SqlMetaData("smachScanDate", System.Data.SqlDbType.DateTime),
            new SqlMetaData("smachMachineType", System.Data.SqlDbType.Int),
            new SqlMetaData("groupName", System.Data.SqlDbType.NVarChar, 255),
            new SqlMetaData("managedListId", System.Data.SqlDbType.Int),
            new SqlMetaData("virtualMachineId", System.Data.SqlDbType.Int),
            new SqlMetaData("powerState", System.Data.SqlDbType.TinyInt),
            new SqlMetaData("platformId", System.Data.SqlDbType.Int),
            new SqlMetaData("nixOSId", System.Data.SqlDbType.UniqueIdentifier),
        };
        # endregion
        # region column indexes
        private const int NumberOfColumns = 19;
        private const int SmachIDColumnIndex = 0;
        private const int SmachNameColumnIndex = 1;
        private const int SmachScanIDColumnIndex = 2;
        private const int SmachDomainNameColumnIndex = 3;
        private const int IpAddressColumnIndex = 4;
        private const int SmachServerTypeColumnIndex = 5;
        private const int SmachOSIDColumnIndex = 6;
        private const int SmachNotFoundReasonColumnIndex = 7;
        private const int SmachNotFoundReasonErrorNumColumnIndex = 8;
        private const int SmachmmKeyColumnIndex = 9;
        private const int IsAgentColumnIndex = 10;
        private const int SmachScanDateColumnIndex = 11;
        private const int SmachMachineTypeColumnIndex = 12;
        private const int GroupNameColumnIndex = 13;
        private const int ManagedListIdColumnIndex = 14;
        private const int VirtualMachineIdColumnIndex = 15;
        private const int PowerStateColumnIndex = 16;
        private const int PlatformIdColumnIndex = 17;
        private const int NixOSIdColumnIndex = 18;
        # endregion
        # region column lengths
        internal const int SmachNameLength = 255;
        internal const int SmachDomainNameLength = 255;
        internal const int IpAddressLength = 16;
        internal const int GroupNameLength = 255;
        # endregion
        # region properties
        internal Int32 SmachID
        {
            get { return _data.SmachID.Value; }
            set { _data.SmachID = value; }
        }

        internal String SmachName
        {
            get
            {
                return _data.SmachName;
            }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateParameter(value, "smachName", 255);
                _data.SmachName = value;
            }
        }

        internal Int32 SmachScanID
        {
            get { return _data.SmachScanID.Value; }
            set { _data.SmachScanID = value; }
        }

        internal String SmachDomainName
        {
            get
            {
                return _data.SmachDomainName;
            }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(value, "smachDomainName", 255);
                _data.SmachDomainName = value;
            }
        }

        internal byte[] IpAddress
        {
            get
            {
                return _data.IpAddress;
            }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(value, "ipAddress", 16);
                _data.IpAddress = value;
            }
        }

        internal Int32? SmachServerType
        {
            get { return _data.SmachServerType; }
            set { _data.SmachServerType = value; }
        }

        internal Int32? SmachOSID
        {
            get { return _data.SmachOSID; }
            set { _data.SmachOSID = value; }
        }

        internal String SmachNotFoundReason
        {
            get { return _data.SmachNotFoundReason; }
            set { _data.SmachNotFoundReason = value; }
        }

        internal Int16 SmachNotFoundReasonErrorNum
        {
            get { return _data.SmachNotFoundReasonErrorNum.Value; }
            set { _data.SmachNotFoundReasonErrorNum = value; }
        }

        internal Int32? SmachmmKey
        {
            get { return _data.SmachmmKey; }
            set { _data.SmachmmKey = value; }
        }

        internal Boolean IsAgent
        {
            get { return _data.IsAgent.Value; }
            set { _data.IsAgent = value; }
        }

        internal DateTime SmachScanDate
        {
            get { return _data.SmachScanDate.Value; }
            set { _data.SmachScanDate = Normalize(value); }
        }

        internal Int32 SmachMachineType
        {
            get { return _data.SmachMachineType.Value; }
            set { _data.SmachMachineType = value; }
        }

        internal String GroupName
        {
            get
            {
                return _data.GroupName;
            }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(value, "groupName", 255);
                _data.GroupName = value;
            }
        }

        internal Int32? ManagedListId
        {
            get { return _data.ManagedListId; }
            set { _data.ManagedListId = value; }
        }

        internal Int32? VirtualMachineId
        {
            get { return _data.VirtualMachineId; }
            set { _data.VirtualMachineId = value; }
        }

        internal byte PowerState
        {
            get { return _data.PowerState.Value; }
            set { _data.PowerState = value; }
        }

        internal Int32 PlatformId
        {
            get { return _data.PlatformId.Value; }
            set { _data.PlatformId = value; }
        }

        internal Guid? NixOSId
        {
            get { return _data.NixOSId; }
            set { _data.NixOSId = value; }
        }
        # endregion

        public ScanMachinesAccessor()
        { }

        internal struct DataCapsule
        {
            internal Int32? SmachID;
            internal String SmachName;
            internal Int32? SmachScanID;
            internal String SmachDomainName;
            internal byte[] IpAddress;
            internal Int32? SmachServerType;
            internal Int32? SmachOSID;
            internal String SmachNotFoundReason;
            internal Int16? SmachNotFoundReasonErrorNum;
            internal Int32? SmachmmKey;
            internal Boolean? IsAgent;
            internal DateTime? SmachScanDate;
            internal Int32? SmachMachineType;
            internal String GroupName;
            internal Int32? ManagedListId;
            internal Int32? VirtualMachineId;
            internal byte? PowerState;
            internal Int32? PlatformId;
            internal Guid? NixOSId;
        }
        # region binding
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            this._data.SmachID = reader.GetInt32(0);
            this._data.SmachName = reader.GetString(1);
            this._data.SmachScanID = reader.GetInt32(2);
            this._data.SmachDomainName = reader.IsDBNull(3) ? null : reader.GetString(3);
            this._data.IpAddress = reader.IsDBNull(4) ? null : (byte[])reader.GetValue(4);
            this._data.SmachServerType = reader.IsDBNull(5) ? (Int32?)null : reader.GetInt32(5);
            this._data.SmachOSID = reader.IsDBNull(6) ? (Int32?)null : reader.GetInt32(6);
            this._data.SmachNotFoundReason = reader.IsDBNull(7) ? null : reader.GetString(7);
            this._data.SmachNotFoundReasonErrorNum = reader.GetInt16(8);
            this._data.SmachmmKey = reader.IsDBNull(9) ? (Int32?)null : reader.GetInt32(9);
            this._data.IsAgent = reader.GetBoolean(IsAgentColumnIndex);
            this._data.SmachScanDate = reader.GetDateTime(SmachScanDateColumnIndex);
            this._data.SmachMachineType = reader.GetInt32(SmachMachineTypeColumnIndex);
            this._data.GroupName = reader.IsDBNull(GroupNameColumnIndex) ? null : reader.GetString(GroupNameColumnIndex);
            this._data.ManagedListId = reader.IsDBNull(ManagedListIdColumnIndex) ? (int?)null : reader.GetInt32(ManagedListIdColumnIndex);
            this._data.VirtualMachineId = reader.IsDBNull(VirtualMachineIdColumnIndex) ? (int?)null : reader.GetInt32(VirtualMachineIdColumnIndex);
            this._data.PowerState = reader.GetByte(PowerStateColumnIndex);
            this._data.PlatformId = reader.GetInt32(PlatformIdColumnIndex);
            this._data.NixOSId = reader.IsDBNull(NixOSIdColumnIndex) ? (Guid?)null : reader.GetGuid(NixOSIdColumnIndex);
        }
        # endregion

        protected override String[] ValidateNullFields()
        {
            List<String> errorFields = new List<String>();
            if (_data.SmachName == null)
            {
                errorFields.Add("smachName");
            }
            if (_data.SmachScanID == null)
            {
                errorFields.Add("smachScanID");
            }
            if (_data.SmachNotFoundReasonErrorNum == null)
            {
                errorFields.Add("smachNotFoundReasonErrorNum");
            }
            if (_data.IsAgent == null)
            {
                errorFields.Add("isAgent");
            }
            if (_data.SmachScanDate == null)
            {
                errorFields.Add("smachScanDate");
            }
            if (_data.SmachMachineType == null)
            {
                errorFields.Add("smachMachineType");
            }
            if (_data.PowerState == null)
            {
                errorFields.Add("powerState");
            }
            if (_data.PlatformId == null)
            {
                errorFields.Add("platformId");
            }
            return errorFields.ToArray();
        }
        
        #endregion

        internal SqlDataRecord ToSqlDataRecord()
        {
            var resultSqlDataRecord = new SqlDataRecord(_metadata);
            if (_data.SmachID != null)
            {
                resultSqlDataRecord.SetInt32(SmachIDColumnIndex, _data.SmachID.Value);
            }
            resultSqlDataRecord.SetString(1, _data.SmachName);
            resultSqlDataRecord.SetInt32(SmachScanIDColumnIndex, _data.SmachScanID.Value);
            if (_data.SmachDomainName != null)
            {
                resultSqlDataRecord.SetString(3, _data.SmachDomainName);
            }
            if (_data.IpAddress != null)
            {
                resultSqlDataRecord.SetValue(4, _data.IpAddress);
            }
            if (_data.SmachServerType != null)
            {
                resultSqlDataRecord.SetInt32(SmachServerTypeColumnIndex, _data.SmachServerType.Value);
            }
            if (_data.SmachOSID != null)
            {
                resultSqlDataRecord.SetInt32(SmachOSIDColumnIndex, _data.SmachOSID.Value);
            }
            if (_data.SmachNotFoundReason != null)
            {
                resultSqlDataRecord.SetString(7, _data.SmachNotFoundReason);
            }
            resultSqlDataRecord.SetInt16(SmachNotFoundReasonErrorNumColumnIndex, _data.SmachNotFoundReasonErrorNum.Value);
            if (_data.SmachmmKey != null)
            {
                resultSqlDataRecord.SetInt32(SmachmmKeyColumnIndex, _data.SmachmmKey.Value);
            }
            resultSqlDataRecord.SetBoolean(IsAgentColumnIndex, _data.IsAgent.Value);
            resultSqlDataRecord.SetDateTime(SmachScanDateColumnIndex, _data.SmachScanDate.Value);
            resultSqlDataRecord.SetInt32(SmachMachineTypeColumnIndex, _data.SmachMachineType.Value);
            if (_data.GroupName != null)
            {
                resultSqlDataRecord.SetString(GroupNameColumnIndex, _data.GroupName);
            }
            if (_data.ManagedListId != null)
            {
                resultSqlDataRecord.SetInt32(ManagedListIdColumnIndex, _data.ManagedListId.Value);
            }
            if (_data.VirtualMachineId != null)
            {
                resultSqlDataRecord.SetInt32(VirtualMachineIdColumnIndex, _data.VirtualMachineId.Value);
            }
            resultSqlDataRecord.SetByte(PowerStateColumnIndex, _data.PowerState.Value);
            resultSqlDataRecord.SetInt32(PlatformIdColumnIndex, _data.PlatformId.Value);
            if (_data.NixOSId != null)
            {
                resultSqlDataRecord.SetGuid(NixOSIdColumnIndex, _data.NixOSId.Value);
            }
            return resultSqlDataRecord;
        }
    }
}
