using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Machines.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class NetworkInterfaceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public NetworkInterfaceAccessor() : base(NumberOfColumns)
		{}

		internal int ManagedMachineId
		{
			get { return _data.ManagedMachineId.Value; }
			set { _data.ManagedMachineId = value; SetFieldModified(ManagedMachineIdColumnIndex); }
		}

		private const int ManagedMachineIdColumnIndex = 0;

		internal byte Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 1;

		internal int? Ipv4Address
		{
			get { return _data.Ipv4Address; }
			set { _data.Ipv4Address = value; SetFieldModified(Ipv4AddressColumnIndex); }
		}

		private const int Ipv4AddressColumnIndex = 2;

		internal int? Ipv4SubnetMask
		{
			get { return _data.Ipv4SubnetMask; }
			set { _data.Ipv4SubnetMask = value; SetFieldModified(Ipv4SubnetMaskColumnIndex); }
		}

		private const int Ipv4SubnetMaskColumnIndex = 3;

		internal byte[] Ipv6Address
		{
			get { return _data.Ipv6Address; }
			set { Validation.ValidateNullableParameter(value, "ipv6Address", Ipv6AddressLength); _data.Ipv6Address = value; SetFieldModified(Ipv6AddressColumnIndex); }
		}

		internal const int Ipv6AddressLength = 16;
		private const int Ipv6AddressColumnIndex = 4;

		internal byte[] MacAddress
		{
			get { return _data.MacAddress; }
			set { Validation.ValidateNullableParameter(value, "macAddress", MacAddressLength); _data.MacAddress = value; SetFieldModified(MacAddressColumnIndex); }
		}

		internal const int MacAddressLength = 6;
		private const int MacAddressColumnIndex = 5;

		internal bool IsManagedMachineIdModified()
		{
			return GetFieldModified(ManagedMachineIdColumnIndex);
		}

		internal bool IsIpv4AddressModified()
		{
			return GetFieldModified(Ipv4AddressColumnIndex);
		}

		internal bool IsIpv4SubnetMaskModified()
		{
			return GetFieldModified(Ipv4SubnetMaskColumnIndex);
		}

		internal bool IsIpv6AddressModified()
		{
			return GetFieldModified(Ipv6AddressColumnIndex);
		}

		internal bool IsMacAddressModified()
		{
			return GetFieldModified(MacAddressColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.ManagedMachineId = reader.GetInt32(ManagedMachineIdColumnIndex);
			_data.Id = reader.GetByte(IdColumnIndex);
			_data.Ipv4Address = reader.IsDBNull(Ipv4AddressColumnIndex) ? null : ((int?)reader.GetInt32(Ipv4AddressColumnIndex));
			_data.Ipv4SubnetMask = reader.IsDBNull(Ipv4SubnetMaskColumnIndex) ? null : ((int?)reader.GetInt32(Ipv4SubnetMaskColumnIndex));
			_data.Ipv6Address = reader.IsDBNull(Ipv6AddressColumnIndex) ? null : (byte[])reader.GetValue(Ipv6AddressColumnIndex);
			_data.MacAddress = reader.IsDBNull(MacAddressColumnIndex) ? null : (byte[])reader.GetValue(MacAddressColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.ManagedMachineId == null)
				unassignedFields.Add("managedMachineId");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(ManagedMachineIdColumnIndex, "managedMachineId");
			mappings.Add(IdColumnIndex, "id");
			mappings.Add(Ipv4AddressColumnIndex, "ipv4Address");
			mappings.Add(Ipv4SubnetMaskColumnIndex, "ipv4SubnetMask");
			mappings.Add(Ipv6AddressColumnIndex, "ipv6Address");
			mappings.Add(MacAddressColumnIndex, "macAddress");
		}

		internal struct DataCapsule
		{
			internal int? ManagedMachineId;
			internal byte? Id;
			internal int? Ipv4Address;
			internal int? Ipv4SubnetMask;
			internal byte[] Ipv6Address;
			internal byte[] MacAddress;
		}

		private const int NumberOfColumns = 6;
	}
}
