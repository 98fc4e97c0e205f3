using System;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.PowerStatus.DbAccess
{
[GeneratedCode("DbalGenerator", "2.19.34467.0")]
internal sealed class DetectedMachinePowerStatusAccessor: ReadOnlyAccessorBase {
    internal struct DataCapsule {
        internal Nullable<Int32> ScanMachineId;
        internal Nullable<Int32> ManagedMachineId;
        internal String Name;
        internal String Domain;
        internal Byte[] IpAddress;
        internal String MachineGroup;
        internal Nullable<DateTime> SampleTime;
        internal Nullable<Int32> VirtualMachineId;
        internal Nullable<Byte> PowerState;
        internal Nullable<Int16> ErrorNumber;
        internal String ErrorMessage;
        internal Nullable<Int32> PlatformId;
        internal Nullable<Byte> OsType;
        internal Nullable<Byte> Architecture;
        internal String Distribution;
        internal String PlatformVersion;
    }
    internal DataCapsule _data;
    public DetectedMachinePowerStatusAccessor() {
    }
    private const Int32 ScanMachineIdColumnIndex = 0;
    internal Int32 ScanMachineId {
        get { return _data.ScanMachineId.Value; }
    }
    private const Int32 ManagedMachineIdColumnIndex = 1;
    internal Nullable<Int32> ManagedMachineId {
        get { return _data.ManagedMachineId; }
    }
    private const Int32 NameColumnIndex = 2;
    internal String Name {
        get { return _data.Name; }
    }
    private const Int32 DomainColumnIndex = 3;
    internal String Domain {
        get { return _data.Domain; }
    }
    private const Int32 IpAddressColumnIndex = 4;
    internal Byte[] IpAddress {
        get { return _data.IpAddress; }
    }
    private const Int32 MachineGroupColumnIndex = 5;
    internal String MachineGroup {
        get { return _data.MachineGroup; }
    }
    private const Int32 SampleTimeColumnIndex = 6;
    internal DateTime SampleTime {
        get { return _data.SampleTime.Value; }
    }
    private const Int32 VirtualMachineIdColumnIndex = 7;
    internal Nullable<Int32> VirtualMachineId {
        get { return _data.VirtualMachineId; }
    }
    private const Int32 PowerStateColumnIndex = 8;
    internal Byte PowerState {
        get { return _data.PowerState.Value; }
    }
    private const Int32 ErrorNumberColumnIndex = 9;
    internal Int16 ErrorNumber {
        get { return _data.ErrorNumber.Value; }
    }
    private const Int32 ErrorMessageColumnIndex = 10;
    internal String ErrorMessage {
        get { return _data.ErrorMessage; }
    }
    private const Int32 PlatformIdColumnIndex = 11;
    internal Int32 PlatformId {
        get { return _data.PlatformId.Value; }
    }
    private const Int32 OsTypeColumnIndex = 12;
    internal Byte OsType {
        get { return _data.OsType.Value; }
    }
    private const Int32 ArchitectureColumnIndex = 13;
    internal Byte Architecture {
        get { return _data.Architecture.Value; }
    }
    private const Int32 DistributionColumnIndex = 14;
    internal String Distribution {
        get { return _data.Distribution; }
    }
    private const Int32 PlatformVersionColumnIndex = 15;
    internal String PlatformVersion {
        get { return _data.PlatformVersion; }
    }
    protected override void Bind(System.Data.SqlClient.SqlDataReader reader) {
        if (reader == null) throw new ArgumentNullException("reader");
        _data.ScanMachineId = reader.GetInt32(0);
        _data.ManagedMachineId = (reader.IsDBNull(1) ? (Nullable<Int32>)null : reader.GetInt32(1));
        _data.Name = reader.GetString(2);
        _data.Domain = (reader.IsDBNull(3) ? (String)null : reader.GetString(3));
        _data.IpAddress = (reader.IsDBNull(4) ? (Byte[])null : (Byte[])reader.GetValue(4));
        _data.MachineGroup = (reader.IsDBNull(5) ? (String)null : reader.GetString(5));
        _data.SampleTime = reader.GetDateTime(6);
        _data.VirtualMachineId = (reader.IsDBNull(7) ? (Nullable<Int32>)null : reader.GetInt32(7));
        _data.PowerState = reader.GetByte(8);
        _data.ErrorNumber = reader.GetInt16(9);
        _data.ErrorMessage = (reader.IsDBNull(10) ? (String)null : reader.GetString(10));
        _data.PlatformId = reader.GetInt32(11);
        _data.OsType = reader.GetByte(12);
        _data.Architecture = reader.GetByte(13);
        _data.Distribution = (reader.IsDBNull(14) ? (String)null : reader.GetString(14));
        _data.PlatformVersion = (reader.IsDBNull(15) ? (String)null : reader.GetString(15));
    }
}
}
