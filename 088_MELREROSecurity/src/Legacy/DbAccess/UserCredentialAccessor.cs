using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;


// Disables StyleCop errors and warnings in entire file.
#pragma warning disable 1587, 1591, 1592, 8073, SA1300, SA1101, SA1507, IDE1006, SA1508, SA1028, SA1623, SA1629, SA1124, SA1642, SA1402, SA1202, SA1405, SA1204, SA1502, SA1602



namespace MELRERO.Security.Legacy.DbAccess
{
	#region Concrete Accessor: UserCredentialAccessor
	/// <summary>
	/// This is the accessor for instances of UserCredential.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34489.0")]
	internal sealed class UserCredentialAccessor : ReadOnlyAccessorBase
	{
		#region Data Capsule: DataCapsule
		internal struct DataCapsule
		{
			internal System.Int32? Id;
			internal Guid? Uid;
			internal Guid? ParentUid;
			internal System.Boolean? SharedWithService;
			internal System.String Name;
			internal Byte[] UserName;
			internal Byte[] Password;
			internal Byte[] OwnerSid;
			internal Byte[] OwnerMachineSid;
		}
		#endregion Data Capsule: DataCapsule

		#region Constructors
		public UserCredentialAccessor()
		{
			
		}
		#endregion Constructors


		#region Non-public Instance Fields
		internal DataCapsule _data;
		#endregion Non-public Instance Fields

		#region Column Data Offsets
		private const int
			IdColumnIndex = 0,
			UidColumnIndex = 1,
			ParentUidColumnIndex = 2,
			SharedWithServiceColumnIndex = 3,
			NameColumnIndex = 4,
			UserNameColumnIndex = 5,
			PasswordColumnIndex = 6,
			OwnerSidColumnIndex = 7,
			OwnerMachineSidColumnIndex = 8
			;
		#endregion Column Data Offsets


		#region Key Properties
		internal System.Int32 Id
		{
			get { return _data.Id.Value; }
		}

		internal Guid Uid
		{
			get { return _data.Uid.Value; }
		}

		#endregion Key Properties

		#region Other Properties
		internal Guid? ParentUid
		{
			get { return _data.ParentUid; }
		}

		internal System.Boolean SharedWithService
		{
			get { return _data.SharedWithService.Value; }
		}


		internal System.String Name
		{
			get { return _data.Name; }
		}

		internal Byte[] UserName
		{
			get { return _data.UserName; }
		}

		internal Byte[] Password
		{
			get { return _data.Password; }
		}

		internal Byte[] OwnerSid
		{
			get { return _data.OwnerSid; }
		}

		internal Byte[] OwnerMachineSid
		{
			get { return _data.OwnerMachineSid; }
		}

		#endregion Other Properties

		#region Methods
		/// <inheritdoc/>
		protected override void Bind(SqlDataReader reader)
		{
			if (reader is null) { throw new ArgumentNullException(nameof(reader)); }
			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Uid = reader.GetGuid(UidColumnIndex);
			_data.ParentUid = reader.IsDBNull(ParentUidColumnIndex) ? default(Guid?) : reader.GetGuid(ParentUidColumnIndex);
			_data.SharedWithService = reader.GetBoolean(SharedWithServiceColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.UserName = (Byte[])reader.GetValue(UserNameColumnIndex);
			_data.Password = (Byte[])reader.GetValue(PasswordColumnIndex);
			_data.OwnerSid = (Byte[])reader.GetValue(OwnerSidColumnIndex);
			_data.OwnerMachineSid = (Byte[])reader.GetValue(OwnerMachineSidColumnIndex);
		}
		#endregion Methods
	}
	#endregion Concrete Accessor: UserCredentialAccessor
}
