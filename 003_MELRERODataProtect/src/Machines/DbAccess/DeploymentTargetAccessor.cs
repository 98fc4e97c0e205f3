#pragma warning disable 1591

namespace MELRERO.Data.Protect.Machines.DbAccess {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.CodeDom.Compiler;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Implements the Accessor for the <see cref="DeploymentTargetAccessor">DeploymentTarget</see> table.
    /// </summary>
 
    [GeneratedCode("DbalGenerator", "2.19.34506.0")]
    internal sealed class DeploymentTargetAccessor : ReadOnlyAccessorBase {

        #region Properties

        internal int MmKey {
            get { return (int)_data.MmKey; }

        }
        internal string Name {
            get { return _data.Name; }

        }
        internal string Domain {
            get { return _data.Domain; }

        }
        internal string DnsName {
            get { return _data.DnsName; }

        }
        internal byte[] LastKnownIPAddress {
            get { return _data.LastKnownIPAddress; }

        }
        internal int ScanMachineId {
            get { return (int)_data.ScanMachineId; }

        }
        internal int MachineType {
            get { return (int)_data.MachineType; }

        }
        internal int? VirtualMachineId {
            get { return _data.VirtualMachineId; }

        }
        internal byte ConnectionMethod {
            get { return (byte)_data.ConnectionMethod; }

        }

        #endregion

        #region Methods

        protected override void Bind(SqlDataReader reader) {
            if (reader == null)
                throw new ArgumentNullException("reader");
            _data.MmKey = reader.GetInt32((int)MmKeyColumnIndex);
            _data.Name = reader.IsDBNull((int)NameColumnIndex) ? null : reader.GetString((int)NameColumnIndex);
            _data.Domain = reader.IsDBNull((int)DomainColumnIndex) ? null : reader.GetString((int)DomainColumnIndex);
            _data.DnsName = reader.IsDBNull((int)DnsNameColumnIndex) ? null : reader.GetString((int)DnsNameColumnIndex);
            _data.LastKnownIPAddress = reader.IsDBNull((int)LastKnownIPAddressColumnIndex) ? null : (byte[])reader.GetValue((int)LastKnownIPAddressColumnIndex);
            _data.ScanMachineId = reader.GetInt32((int)ScanMachineIdColumnIndex);
            _data.MachineType = reader.GetInt32((int)MachineTypeColumnIndex);
            _data.VirtualMachineId = reader.IsDBNull((int)VirtualMachineIdColumnIndex) ? (int?)null : reader.GetInt32((int)VirtualMachineIdColumnIndex);
            _data.ConnectionMethod = reader.GetByte((int)ConnectionMethodColumnIndex);
        }
        #endregion

        #region Constants

        private const int MmKeyColumnIndex = 0;
        private const int NameColumnIndex = 1;
        private const int DomainColumnIndex = 2;
        private const int DnsNameColumnIndex = 3;
        private const int LastKnownIPAddressColumnIndex = 4;
        private const int ScanMachineIdColumnIndex = 5;
        private const int MachineTypeColumnIndex = 6;
        private const int VirtualMachineIdColumnIndex = 7;
        private const int ConnectionMethodColumnIndex = 8;

        #endregion    

        #region Capsule
        internal DataCapsule _data;
        internal struct DataCapsule {
            internal int? MmKey;
            internal string Name;
            internal string Domain;
            internal string DnsName;
            internal byte[] LastKnownIPAddress;
            internal int? ScanMachineId;
            internal int? MachineType;
            internal int? VirtualMachineId;
            internal byte? ConnectionMethod;
        }
        #endregion

        public DeploymentTargetAccessor() {
        }
    }
}
#pragma warning restore 1591
