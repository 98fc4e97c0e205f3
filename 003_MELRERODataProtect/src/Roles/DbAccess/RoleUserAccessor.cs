// ===============================================================================
// RoleUserAccessor.cs
//
// Generated on 3/24/2025 4:51:15 PM by DbalGenerator version 2.19.34467.0
//
// IMPORTANT:  Do not modify the code in this file.  Changes will cause file regeneration to fail.
// This file will be overwritten when it is regenerated.
//
// Source: database
// ===============================================================================

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Roles.DbAccess
{
	/// <summary>
	/// Represents a primary key for database records of the RoleUser object.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class RoleUserKey : KeyBase
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">The value of Id.</param>
		internal RoleUserKey(int id)
		{
			_id = id;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets Id.
		/// </summary>
		internal int Id
		{
			get { return _id; }
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Builds the string representation of an instance of this class.
		/// </summary>
		/// <returns><see cref="String" /> representation of the primary key.</returns>
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Id='{0}'", _id);
		}
		#endregion

		#region Variables

		private readonly int _id;
		#endregion
	}

	/// <summary>
	/// Represents a database record of the RoleUser object.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class RoleUserAccessor : AccessorBase
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public RoleUserAccessor()
			:
			base(NumberOfColumns) {}
		#endregion

		#region Properties

		/// <summary>
		/// Gets Id.
		/// </summary>
		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		/// <summary>
		/// Gets or sets Domain.
		/// </summary>
		internal string Domain
		{
			get { return _data.Domain; }
			set
			{
				Validation.ValidateParameter(value, "domain", DomainLength);
				_data.Domain = value;
				this.SetFieldModified(DomainColumnIndex);
			}
		}

		/// <summary>
		/// Gets or sets Username.
		/// </summary>
		internal string Username
		{
			get { return _data.Username; }
			set
			{
				Validation.ValidateParameter(value, "username", UsernameLength);
				_data.Username = value;
				this.SetFieldModified(UsernameColumnIndex);
			}
		}

		/// <summary>
		/// Gets or sets Type.
		/// </summary>
		internal int Type
		{
			get { return _data.Type.Value; }
			set
			{
				_data.Type = value;
				this.SetFieldModified(TypeColumnIndex);
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Checks if the Domain has been modified.
		/// </summary>
		/// <returns>Returns true if Domain is modified in this instance.</returns>
		internal bool IsDomainModified()
		{
			return GetFieldModified(DomainColumnIndex);
		}

		/// <summary>
		/// Checks if the Username has been modified.
		/// </summary>
		/// <returns>Returns true if Username is modified in this instance.</returns>
		internal bool IsUsernameModified()
		{
			return GetFieldModified(UsernameColumnIndex);
		}

		/// <summary>
		/// Checks if the Type has been modified.
		/// </summary>
		/// <returns>Returns true if Type is modified in this instance.</returns>
		internal bool IsTypeModified()
		{
			return GetFieldModified(TypeColumnIndex);
		}
		#endregion

		#region Overrides
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Domain = reader.GetString(DomainColumnIndex);
			_data.Username = reader.GetString(UsernameColumnIndex);
			_data.Type = reader.GetInt32(TypeColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			var list = new List<string>();

			if (_data.Domain == null) list.Add("domain");
			if (_data.Username == null) list.Add("username");
			if (!_data.Type.HasValue) list.Add("type");
			return list.ToArray();
		}
		#endregion

		#region Variables

		internal DataCapsule _data;
		private const int NumberOfColumns = 4;
		private const int IdColumnIndex = 0;
		private const int DomainColumnIndex = 1;
		private const int UsernameColumnIndex = 2;
		private const int TypeColumnIndex = 3;
		internal const int DomainLength = 256;
		internal const int UsernameLength = 256;
		#endregion

		[GeneratedCode("DbalGenerator", "2.19.34467.0")]
		internal struct DataCapsule
		{
			internal int? Id;
			internal string Domain;
			internal string Username;
			internal int? Type;
		}
	}
}
