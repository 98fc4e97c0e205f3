using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	/// <summary>
	/// This class encapsulates the VCenterServerAccessor Table from the Database.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class VCenterServerAccessor : AccessorBase
	{
		#region Fields

		internal DataCapsule _data;

		/// <summary>
		/// Following are the constants for VCenterServerAccessor ...
		/// </summary>                                    
		private const int NumberOfColumns = 5;

		// Field indexes for database retrieval
		private const int IdColumnIndex = 0;

		private const int NameColumnIndex = 1;

		private const int PortColumnIndex = 2;

		private const int VersionColumnIndex = 3;

		private const int CertificateThumbprintColumnIndex = 4;

		/// <summary>
		/// Field Name length for column 'name'
		/// </summary>
		internal const int NameLength = 256;

		/// <summary>
		/// Field Name length for column 'certificateThumbprint'
		/// </summary>
		internal const int CertificateThumbprintLength = 20;

		#endregion

		#region Constructors

		/// <summary>
		/// Initialize a new instance of the <see cref="VCenterServerAccessor"/> class.
		/// </summary>
		public VCenterServerAccessor()
			: base(NumberOfColumns)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the value of field 'id' from table 'VCenterServer'.
		/// </summary>
		internal int Id
		{
			get
			{
				return _data.Id.Value;
			}
			set
			{
				// It is not considered as modified because of duplicate in column list
				_data.Id = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'name' from table 'VCenterServer'.
		/// </summary>
		internal string Name
		{
			get
			{
				return _data.Name;
			}
			set
			{
				Validation.ValidateParameter(value, "name", NameLength);
				_data.Name = value;
				SetFieldModified(NameColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'port' from table 'VCenterServer'.
		/// </summary>
		internal int Port
		{
			get
			{
				return _data.Port.Value;
			}
			set
			{
				_data.Port = value;
				SetFieldModified(PortColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'version' from table 'VCenterServer'.
		/// </summary>
		internal byte[] Version
		{
			get
			{
				return _data.Version;
			}
			set
			{
				// It is not considered as modified because of duplicate in column list
				_data.Version = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'certificateThumbprint' from table 'VCenterServer'.
		/// </summary>
		internal byte[] CertificateThumbprint
		{
			get
			{
				return _data.CertificateThumbprint;
			}
			set
			{
				Validation.ValidateNullableParameter(value, "certificateThumbprint", CertificateThumbprintLength);
				_data.CertificateThumbprint = value;
				SetFieldModified(CertificateThumbprintColumnIndex);
			}
		}

		#endregion

		#region Is Field Modified Methods

		/// <summary>
		/// Gets a value indicating if field 'name' has been modified from table 'VCenterServer'.
		/// </summary>
		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'port' has been modified from table 'VCenterServer'.
		/// </summary>
		internal bool IsPortModified()
		{
			return GetFieldModified(PortColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'certificateThumbprint' has been modified from table 'VCenterServer'.
		/// </summary>
		internal bool IsCertificateThumbprintModified()
		{
			return GetFieldModified(CertificateThumbprintColumnIndex);
		}

		#endregion

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.Port = reader.GetInt32(PortColumnIndex);
			_data.Version = (byte[])reader.GetValue(VersionColumnIndex);
			_data.CertificateThumbprint = reader.IsDBNull(CertificateThumbprintColumnIndex) ? null : (byte[])reader.GetValue(CertificateThumbprintColumnIndex);
		}
		
		protected override string[] ValidateNullFields()
		{
			List<string> nullFields = new List<string>();
			if (_data.Name == null)
			{
				nullFields.Add("name");
			}

			if (_data.Port == null)
			{
				nullFields.Add("port");
			}

			return nullFields.ToArray();
		}

		#region Auxiliary Structures

		internal struct DataCapsule
		{
			internal int? Id;
			internal string Name;
			internal int? Port;
			internal byte[] Version;
			internal byte[] CertificateThumbprint;
		}
		#endregion
	}
}
