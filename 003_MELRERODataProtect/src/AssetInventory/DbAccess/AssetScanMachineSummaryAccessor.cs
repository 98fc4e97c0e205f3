using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.AssetInventory.DbAccess
{
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AssetScanMachineSummaryAccessor
        :
        ReadOnlyAccessorBase
    {
        // id 0
        private const int ScanMachineIdColumnIndex = 0;
        // id 1
        private const int ScanIdColumnIndex = 1;
        // id 2
        private const int MachineIdColumnIndex = 2;
        // id 3
        private const int NameColumnIndex = 3;
        // id 4
        private const int DomainColumnIndex = 4;
        // id 5
        private const int IpAddressColumnIndex = 5;
        // id 6
        private const int ErrorNumberColumnIndex = 6;
        // id 7
        private const int ErrorDescriptionColumnIndex = 7;
        // id 8
        private const int CompletedOnColumnIndex = 8;
        // id 9
        private const int MachineTypeColumnIndex = 9;
        // id 10
        private const int VirtualMachineIdColumnIndex = 10;
        // id 11
        private const int VirtualMachinePathColumnIndex = 11;
        // id 12
        private const int VirtualServerNameColumnIndex = 12;
        internal DataCapsule _data;

        public AssetScanMachineSummaryAccessor()
        {
        }

        //id 0 : int, not null
        internal int ScanMachineId
        {
            get
            {
                return _data.ScanMachineId.Value;
            }
        }

        //id 1 : int, not null
        internal int ScanId
        {
            get
            {
                return _data.ScanId.Value;
            }
        }

        //id 2 : int, null
        internal int? MachineId
        {
            get
            {
                return _data.MachineId;
            }
        }

        //id 3 : nvarchar, not null
        internal string Name
        {
            get
            {
                return _data.Name;
            }
        }

        //id 4 : nvarchar, null
        internal string Domain
        {
            get
            {
                return _data.Domain;
            }
        }

        //id 5 : varbinary, null
        internal byte[] IpAddress
        {
            get
            {
                return _data.IpAddress;
            }
        }

        //id 6 : smallint, not null
        internal short ErrorNumber
        {
            get
            {
                return _data.ErrorNumber.Value;
            }
        }

        //id 7 : nvarchar, null
        internal string ErrorDescription
        {
            get
            {
                return _data.ErrorDescription;
            }
        }

        //id 8 : datetime, not null
        internal DateTime CompletedOn
        {
            get
            {
                return _data.CompletedOn.Value;
            }
        }

        //id 9 : int, not null
        internal int MachineType
        {
            get
            {
                return _data.MachineType.Value;
            }
        }

        //id 10 : int, null
        internal int? VirtualMachineId
        {
            get
            {
                return _data.VirtualMachineId;
            }
        }

        //id 11 : nvarchar, null
        internal string VirtualMachinePath
        {
            get
            {
                return _data.VirtualMachinePath;
            }
        }

        //id 12 : nvarchar, null
        internal string VirtualServerName
        {
            get
            {
                return _data.VirtualServerName;
            }
        }


        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }


            //id 0 : Read value for ScanMachineId
            _data.ScanMachineId = reader.GetInt32(ScanMachineIdColumnIndex);

            //id 1 : Read value for ScanId
            _data.ScanId = reader.GetInt32(ScanIdColumnIndex);

            //id 2 : Read value for MachineId
            _data.MachineId = reader.IsDBNull(MachineIdColumnIndex) ? new Nullable<int>() : reader.GetInt32(MachineIdColumnIndex);

            //id 3 : Read value for Name
            _data.Name = reader.GetString(NameColumnIndex);

            //id 4 : Read value for Domain
            _data.Domain = reader.IsDBNull(DomainColumnIndex) ? null : reader.GetString(DomainColumnIndex);

            //id 5 : Read value for IpAddress
            _data.IpAddress = reader.IsDBNull(IpAddressColumnIndex) ? null : (byte[])reader.GetValue(IpAddressColumnIndex);

            //id 6 : Read value for ErrorNumber
            _data.ErrorNumber = reader.GetInt16(ErrorNumberColumnIndex);

            //id 7 : Read value for ErrorDescription
            _data.ErrorDescription = reader.IsDBNull(ErrorDescriptionColumnIndex) ? null : reader.GetString(ErrorDescriptionColumnIndex);

            //id 8 : Read value for CompletedOn
            _data.CompletedOn = reader.GetDateTime(CompletedOnColumnIndex);

            //id 9 : Read value for MachineType
            _data.MachineType = reader.GetInt32(MachineTypeColumnIndex);

            //id 10 : Read value for VirtualMachineId
            _data.VirtualMachineId = reader.IsDBNull(VirtualMachineIdColumnIndex) ? new Nullable<int>() : reader.GetInt32(VirtualMachineIdColumnIndex);

            //id 11 : Read value for VirtualMachinePath
            _data.VirtualMachinePath = reader.IsDBNull(VirtualMachinePathColumnIndex) ? null : reader.GetString(VirtualMachinePathColumnIndex);

            //id 12 : Read value for VirtualServerName
            _data.VirtualServerName = reader.IsDBNull(VirtualServerNameColumnIndex) ? null : reader.GetString(VirtualServerNameColumnIndex);

        }
        internal struct DataCapsule
        {
            // id 0 
            internal int? ScanMachineId;

            // id 1 
            internal int? ScanId;

            // id 2 
            internal int? MachineId;

            // id 3 
            internal string Name;

            // id 4 
            internal string Domain;

            // id 5 
            internal byte[] IpAddress;

            // id 6 
            internal short? ErrorNumber;

            // id 7 
            internal string ErrorDescription;

            // id 8 
            internal DateTime? CompletedOn;

            // id 9 
            internal int? MachineType;

            // id 10 
            internal int? VirtualMachineId;

            // id 11 
            internal string VirtualMachinePath;

            // id 12 
            internal string VirtualServerName;
        }
    }
}
