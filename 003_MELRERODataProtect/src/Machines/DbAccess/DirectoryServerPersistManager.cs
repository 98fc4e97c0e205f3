using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Machines.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class DirectoryServerPersistManager : PersistManagerBase
	{
		private const string TableName = "[dbo].[DirectoryServer]";
		private static readonly string[] _keyNames = { "id" };
		private static readonly string[] _columnNames = { "name" };

		internal DirectoryServerPersistManager(Connection connection)
			: base(connection)
		{
		}

		internal async Task<DirectoryServerAccessor> InsertObjectAsync(DirectoryServerAccessor accessor, System.Threading.CancellationToken cancellationToken)
		{
			if (accessor == null)
				throw new ArgumentNullException("accessor");

			PrepareInsert(accessor);
			using (SqlCommand cmd = CreateInsertObjectCommand(accessor))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
				accessor._data.Id = (int)cmd.Parameters["@pid"].Value;
			}
			PostInsertUpdate(accessor);
			return accessor;
		}

		internal async Task<DirectoryServerAccessor> UpdateObjectAsync(DirectoryServerKey key, DirectoryServerAccessor accessor, System.Threading.CancellationToken cancellationToken)
		{
			if (key == null)
				throw new ArgumentNullException("key");

			if (accessor == null)
				throw new ArgumentNullException("accessor");

			using (SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
			}
			PostInsertUpdate(accessor);
			return accessor;
		}

		private const string InsertObjectQuery = "INSERT INTO [dbo].[DirectoryServer] ( [name] ) VALUES ( @pname ); SELECT @pid = SCOPE_IDENTITY();";

		private static SqlCommand CreateInsertObjectCommand(DirectoryServerAccessor accessor)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(InsertObjectQuery);
				cmd.CommandType = CommandType.Text;

				SqlParameter p1 = cmd.Parameters.Add("@pid", SqlDbType.Int);
				p1.Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = accessor._data.Name;

				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}

		private static SqlCommand CreateUpdateObjectCommand(DirectoryServerKey key, DirectoryServerAccessor accessor)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames));
				cmd.CommandType = CommandType.Text;

				if (accessor.IsNameModified())
					cmd.Parameters.Add("@pname", SqlDbType.NVarChar, 255).Value = accessor._data.Name;
				cmd.Parameters.Add("@pid", SqlDbType.Int).Value = key.Id;

				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}

		internal async Task DeleteByIdAsync(int id, System.Threading.CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateDeleteByIdCommand(id))
			{
				await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
			}
		}

		internal async Task<IList<DirectoryServerAccessor>> SelectAllAsync(System.Threading.CancellationToken cancellationToken)
		{
			using (SqlCommand cmd = CreateSelectAllCommand())
			{
				return await PopulateListAsync<DirectoryServerAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		private const string DeleteByIdQuery = "[dbo].[DirectoryServer_DeleteById]";

		private static SqlCommand CreateDeleteByIdCommand(int id)
		{
			SqlCommand cmd = null;
			try
			{
				cmd = DbCommandFactory.Create(DeleteByIdQuery);
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.Add("@pId", SqlDbType.Int).Value = id;

				return cmd;
			}
			catch (Exception)
			{
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}

		private const string SelectAllQuery = "SELECT [id], [name] FROM [dbo].[DirectoryServer]";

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
				if (cmd != null)
					cmd.Dispose();
				throw;
			}
		}
	}
}
