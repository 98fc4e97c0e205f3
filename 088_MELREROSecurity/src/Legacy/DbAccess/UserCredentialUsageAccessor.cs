using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;


// Disables StyleCop errors and warnings in entire file.
#pragma warning disable 1587, 1591, 1592, 8073, SA1300, SA1101, SA1507, IDE1006, SA1508, SA1028, SA1623, SA1629, SA1124, SA1642, SA1402, SA1202, SA1405, SA1204, SA1502, SA1602



namespace MELRERO.Security.Legacy.DbAccess
{
	#region Concrete Accessor: UserCredentialUsageAccessor
	/// <summary>
	/// This is the accessor for instances of UserCredentialUsage.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34521.0")]
	internal sealed class UserCredentialUsageAccessor : ReadOnlyAccessorBase
	{
		#region Data Capsule: DataCapsule
		internal struct DataCapsule
		{
			internal System.Int32? UserCredentialId;
			internal Object EntityId;
			internal System.Byte? UsageType;
		}
		#endregion Data Capsule: DataCapsule

		#region Constructors
		public UserCredentialUsageAccessor()
		{
			
		}
		#endregion Constructors


		#region Non-public Instance Fields
		internal DataCapsule _data;
		#endregion Non-public Instance Fields

		#region Column Data Offsets
		private const int
			UserCredentialIdColumnIndex = 0,
			EntityIdColumnIndex = 1,
			UsageTypeColumnIndex = 2
			;
		#endregion Column Data Offsets


		#region Other Properties
		internal System.Int32 UserCredentialId
		{
			get { return _data.UserCredentialId.Value; }
		}

		internal Object EntityId
		{
			get { return _data.EntityId; }
		}

		internal System.Byte UsageType
		{
			get { return _data.UsageType.Value; }
		}

		#endregion Other Properties

		#region Methods
		/// <inheritdoc/>
		protected override void Bind(SqlDataReader reader)
		{
			if (reader is null) { throw new ArgumentNullException(nameof(reader)); }
			_data.UserCredentialId = reader.GetInt32(UserCredentialIdColumnIndex);
			_data.EntityId = reader.GetValue(EntityIdColumnIndex);
			_data.UsageType = reader.GetByte(UsageTypeColumnIndex);
		}
		#endregion Methods
	}
	#endregion Concrete Accessor: UserCredentialUsageAccessor
}
