using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;


// Disables StyleCop errors and warnings in entire file.
#pragma warning disable 1587, 1591, 1592, 8073, SA1300, SA1101, SA1507, IDE1006, SA1508, SA1028, SA1623, SA1629, SA1124, SA1642, SA1402, SA1202, SA1405, SA1204, SA1502, SA1602



namespace MELRERO.Security.Legacy.DbAccess
{
	#region Concrete Accessor: CredentialAccessor
	/// <summary>
	/// This is the accessor for instances of Credential.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class CredentialAccessor : MutableAccessorBase
	{
		#region Data Capsule: DataCapsule
		internal struct DataCapsule
		{
			internal Guid? Uid;
			internal System.Int32? Id;
			internal System.String Name;
			internal System.String UserName;
			internal Byte[] EncryptedPassword;
			internal Byte[] OwnerSid;
			internal Byte[] OwnerMachineSid;
		}
		#endregion Data Capsule: DataCapsule

		#region Constructors
		public CredentialAccessor()
		{
			
		}
		#endregion Constructors


		#region Non-public Instance Fields
		internal DataCapsule _data;
		#endregion Non-public Instance Fields

		#region Column Data Offsets
		private const int
			NumberOfColumns = 7,
			UidColumnIndex = 0,
			IdColumnIndex = 1,
			NameColumnIndex = 2,
			UserNameColumnIndex = 3,
			EncryptedPasswordColumnIndex = 4,
			OwnerSidColumnIndex = 5,
			OwnerMachineSidColumnIndex = 6
			;
		#endregion Column Data Offsets


		#region Key Properties
		internal Guid Uid
		{
			get { return _data.Uid.Value; }
			set { _data.Uid = value; }
		}

		internal System.Int32 Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		#endregion Key Properties

		#region Other Properties
		internal System.String Name
		{
			get { return _data.Name; }
			set
			{
				Validation.ValidateParameter(value, nameof(Name), NameLength);
				_data.Name = value;
			}
		}
		internal const int NameLength = 100;

		internal System.String UserName
		{
			get { return _data.UserName; }
			set
			{
				Validation.ValidateParameter(value, nameof(UserName), UserNameLength);
				_data.UserName = value;
			}
		}
		internal const int UserNameLength = 256;

		internal Byte[] EncryptedPassword
		{
			get { return _data.EncryptedPassword; }
			set
			{
				if (value is null) { throw new ArgumentNullException(nameof(value)); }
				_data.EncryptedPassword = value;
			}
		}

		internal Byte[] OwnerSid
		{
			get { return _data.OwnerSid; }
			set
			{
				Validation.ValidateParameter(value, nameof(OwnerSid), OwnerSidLength);
				_data.OwnerSid = value;
			}
		}
		internal const int OwnerSidLength = 68;

		internal Byte[] OwnerMachineSid
		{
			get { return _data.OwnerMachineSid; }
			set
			{
				Validation.ValidateParameter(value, nameof(OwnerMachineSid), OwnerMachineSidLength);
				_data.OwnerMachineSid = value;
			}
		}
		internal const int OwnerMachineSidLength = 68;

		#endregion Other Properties

		#region Methods
		/// <inheritdoc/>
		protected override void Bind(SqlDataReader reader)
		{
			if (reader is null) { throw new ArgumentNullException(nameof(reader)); }
			_data.Uid = reader.GetGuid(UidColumnIndex);
			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.UserName = reader.GetString(UserNameColumnIndex);
			_data.EncryptedPassword = (Byte[])reader.GetValue(EncryptedPasswordColumnIndex);
			_data.OwnerSid = (Byte[])reader.GetValue(OwnerSidColumnIndex);
			_data.OwnerMachineSid = (Byte[])reader.GetValue(OwnerMachineSidColumnIndex);
		}

		/// <inheritdoc/>
		protected override String[] ValidateNullFields()
		{
			List<String> res = new List<String>();
			if (_data.Uid is null) { res.Add(nameof(Uid)); }
			if (_data.Name is null) { res.Add(nameof(Name)); }
			if (_data.UserName is null) { res.Add(nameof(UserName)); }
			if (_data.EncryptedPassword is null) { res.Add(nameof(EncryptedPassword)); }
			if (_data.OwnerSid is null) { res.Add(nameof(OwnerSid)); }
			if (_data.OwnerMachineSid is null) { res.Add(nameof(OwnerMachineSid)); }
			return res.ToArray();
		}
		#endregion Methods
	}
	#endregion Concrete Accessor: CredentialAccessor
}
