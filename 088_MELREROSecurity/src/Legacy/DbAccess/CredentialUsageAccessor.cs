using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Microsoft.SqlServer.Server;

using MELRERO.Data.DbAccessLayer;


// Disables StyleCop errors and warnings in entire file.
#pragma warning disable 1587, 1591, 1592, 8073, SA1300, SA1101, SA1507, IDE1006, SA1508, SA1028, SA1623, SA1629, SA1124, SA1642, SA1402, SA1202, SA1405, SA1204, SA1502, SA1602



namespace MELRERO.Security.Legacy.DbAccess
{
	#region Concrete Accessor: CredentialUsageAccessor
	/// <summary>
	/// This is the accessor for instances of CredentialUsage.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34521.0")]
	internal sealed class CredentialUsageAccessor : MutableAccessorBase
	{
		#region Data Capsule: DataCapsule
		internal struct DataCapsule
		{
			internal Guid? CredentialId;
			internal Byte[] SubjectKeyIdentifier;
			internal Byte? UsageType;
			internal Object EntityId;
		}
		#endregion Data Capsule: DataCapsule

		#region Constructors
		public CredentialUsageAccessor()
		{
			
		}
		#endregion Constructors


		#region Non-public Instance Fields
		internal DataCapsule _data;
		#endregion Non-public Instance Fields

		#region Column Data Offsets
		private const int
			NumberOfColumns = 4,
			CredentialIdColumnIndex = 0,
			SubjectKeyIdentifierColumnIndex = 1,
			UsageTypeColumnIndex = 2,
			EntityIdColumnIndex = 3
			;
		#endregion Column Data Offsets


		#region Key Properties
		internal Guid CredentialId
		{
			get { return _data.CredentialId.Value; }
			set { _data.CredentialId = value; }
		}

		#endregion Key Properties

		#region Other Properties
		internal Byte[] SubjectKeyIdentifier
		{
			get { return _data.SubjectKeyIdentifier; }
			set
			{
				Validation.ValidateParameter(value, nameof(SubjectKeyIdentifier), SubjectKeyIdentifierLength);
				_data.SubjectKeyIdentifier = value;
			}
		}
		internal const int SubjectKeyIdentifierLength = 20;

		internal Byte UsageType
		{
			get { return _data.UsageType.Value; }
			set { _data.UsageType = value; }
		}


		internal Object EntityId
		{
			get { return _data.EntityId; }
			set
			{
				if (value is null) { throw new ArgumentNullException(nameof(value)); }
				_data.EntityId = value;
			}
		}

		#endregion Other Properties

		#region Methods
		/// <inheritdoc/>
		protected override void Bind(SqlDataReader reader)
		{
			if (reader is null) { throw new ArgumentNullException(nameof(reader)); }
			_data.CredentialId = reader.GetGuid(CredentialIdColumnIndex);
			_data.SubjectKeyIdentifier = (Byte[])reader.GetValue(SubjectKeyIdentifierColumnIndex);
			_data.UsageType = reader.GetByte(UsageTypeColumnIndex);
			_data.EntityId = reader.GetValue(EntityIdColumnIndex);
		}

		/// <inheritdoc/>
		protected override String[] ValidateNullFields()
		{
			List<String> res = new List<String>();
			if (_data.CredentialId is null) { res.Add(nameof(CredentialId)); }
			if (_data.SubjectKeyIdentifier is null) { res.Add(nameof(SubjectKeyIdentifier)); }
			if (_data.UsageType is null) { res.Add(nameof(UsageType)); }
			if (_data.EntityId is null) { res.Add(nameof(EntityId)); }
			return res.ToArray();
		}

		internal SqlDataRecord ToSqlDataRecord()
		{
			SqlDataRecord sqlRecord = new SqlDataRecord(_metadata);
			sqlRecord.SetGuid(0, _data.CredentialId.Value);
			sqlRecord.SetValue(1, _data.SubjectKeyIdentifier);
			sqlRecord.SetByte(2, _data.UsageType.Value);
			sqlRecord.SetValue(3, _data.EntityId);
			return sqlRecord;
		}

		/// <summary>
		/// The metadata used to create a SqlDataRecord when passing instances of this type to a TVP.
		/// </summary>
		/// <remarks>Do not change!</remarks>
		private static readonly SqlMetaData[] _metadata = new SqlMetaData[]
		{
			new SqlMetaData("CredentialId", SqlDbType.UniqueIdentifier),
			new SqlMetaData("SubjectKeyIdentifier", SqlDbType.Binary, 20),
			new SqlMetaData("UsageType", SqlDbType.TinyInt),
			new SqlMetaData("EntityId", SqlDbType.Variant)
		};
		#endregion Methods
	}
	#endregion Concrete Accessor: CredentialUsageAccessor
}
