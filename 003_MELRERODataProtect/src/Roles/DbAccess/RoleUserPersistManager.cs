// ===============================================================================
// RoleUserPersistManager.cs
// Read-Only
//
// Generated on 3/24/2025 4:51:18 PM by DbalGenerator version 2.19.34467.0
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
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Roles.DbAccess
{
	/// <summary>
	/// Represents a persist manager for database records of the RoleUser object.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class RoleUserPersistManager : PersistManagerBase
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="connection">Connection instance to be used by the persist manager.</param>
		internal RoleUserPersistManager(Connection connection) : base(connection) {}
		#endregion

		#region Query Strings
		private const string TableName                           = "[dbo].[RoleUser]";
		private static readonly string[] _keyNames               = new string[]{"id"};
		private static readonly string[] _columnNames            = new string[]{"domain", "username", "type"};
		private const string InsertObjectQuery                   = "INSERT INTO [dbo].[RoleUser] ( [domain], [username], [type] ) VALUES ( @pdomain, @pusername, " + 
			                                                    "@ptype ); SELECT @pid = SCOPE_IDENTITY();";
		private const string DeleteObjectQuery                   = "DELETE FROM [dbo].[RoleUser] WHERE [id] = @pid";
		private const string SelectAllQuery                      = "SELECT [id], [domain], [username], [type] FROM [dbo].[RoleUser]";
		private const string SelectCountQuery                    = "SELECT COUNT(*) FROM [dbo].[RoleUser]";
		private const string SelectByDomainAndUsernameQuery      = "SELECT [id], [domain], [username], [type] FROM [dbo].[RoleUser] WHERE [domain] = @pdomain AND [u" + 
			                                                    "sername] = @pusername";
		#endregion

		#region Methods

		#region DbInsert
		internal async Task<RoleUserAccessor> InsertObjectAsync(RoleUserAccessor accessor, CancellationToken cancellationToken)
		{
			if (accessor == null)
			{
				throw new ArgumentNullException("accessor");
			}

			PrepareInsert(accessor);
			using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
			{
				await this.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
				accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
			}
			PostInsertUpdate(accessor);
			return accessor;
		}
		private static SqlCommand CreateInsertObjectCommand(RoleUserAccessor accessor)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(InsertObjectQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pid", SqlDbType.Int).Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@pdomain", SqlDbType.NVarChar, 256).Value = accessor._data.Domain; 
				cmd.Parameters.Add("@pusername", SqlDbType.NVarChar, 256).Value = accessor._data.Username; 
				cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = accessor._data.Type; 
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		#endregion

		#region DbUpdate
		internal async Task<RoleUserAccessor> UpdateObjectAsync(RoleUserKey key, RoleUserAccessor accessor, CancellationToken cancellationToken)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			if (accessor == null)
			{
				throw new ArgumentNullException("accessor");
			}

			using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
			{
				await this.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
			}
			PostInsertUpdate(accessor);
			return accessor;
		}
		private static SqlCommand CreateUpdateObjectCommand(RoleUserKey key, RoleUserAccessor accessor)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames));
				cmd.CommandType = CommandType.Text;

				if (accessor.IsDomainModified())
				{
					cmd.Parameters.Add("@pdomain", SqlDbType.NVarChar, 256).Value = accessor._data.Domain; 
				}

				if (accessor.IsUsernameModified())
				{
					cmd.Parameters.Add("@pusername", SqlDbType.NVarChar, 256).Value = accessor._data.Username; 
				}

				if (accessor.IsTypeModified())
				{
					cmd.Parameters.Add("@ptype", SqlDbType.Int).Value = accessor._data.Type; 
				}

				cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id; 
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		#endregion

		#region DbDelete
		internal async Task DeleteObjectAsync(RoleUserKey key, CancellationToken cancellationToken)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}

			using (SqlCommand cmd = CreateDeleteObjectCommand(key))
			{
				await this.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
			}
		}
		private static SqlCommand CreateDeleteObjectCommand(RoleUserKey key)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(DeleteObjectQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id; 
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		#endregion

		#region DbRead
		internal async Task<IList<RoleUserAccessor>> SelectAllAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateSelectAllCommand())
			{
				return await this.PopulateListAsync<RoleUserAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		private static SqlCommand CreateSelectAllCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectAllQuery);
				cmd.CommandType = CommandType.Text;
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		internal async Task<Int32> SelectCountAsync(CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateSelectCountCommand())
			{
				return (int)(await this.ExecuteScalarAsync(cmd, cancellationToken).ConfigureAwait(false));
			}
		}
		private static SqlCommand CreateSelectCountCommand()
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectCountQuery);
				cmd.CommandType = CommandType.Text;
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		internal async Task<RoleUserAccessor> SelectByDomainAndUsernameAsync(String domain, String username, CancellationToken cancellationToken)
		{
			Validation.ValidateParameter(domain, "domain", RoleUserAccessor.DomainLength);
			Validation.ValidateParameter(username, "username", RoleUserAccessor.UsernameLength);

			using (SqlCommand cmd = CreateSelectByDomainAndUsernameCommand(domain, username))
			{
				return await this.PopulateObjectAsync<RoleUserAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}
		private static SqlCommand CreateSelectByDomainAndUsernameCommand(String domain, String username)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(SelectByDomainAndUsernameQuery);
				cmd.CommandType = CommandType.Text;
				cmd.Parameters.Add("@pdomain", SqlDbType.NVarChar, 256).Value = domain; 
				cmd.Parameters.Add("@pusername", SqlDbType.NVarChar, 256).Value = username; 
				return cmd;
			}
			catch (Exception)
			{
				cmd?.Dispose();
				throw;
			}
		}
		#endregion

		#endregion
	}
}
