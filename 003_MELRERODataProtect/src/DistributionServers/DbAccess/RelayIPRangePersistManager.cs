/*
 * Maps RelayIPRangeAccessor objects to rows of [dbo].[RelayIPRange] with insert, update, delete
 * and select-all operations over a shared Connection. Each async operation checks its arguments,
 * builds a SqlCommand through a static Create*Command helper, and runs it through the
 * PersistManagerBase methods. For writes it then copies output parameters back into the accessor's
 * _data. Every helper disposes a partly built command and rethrows if building fails, so the
 * caller's using block only owns a fully built command. Inserts are bracketed by PrepareInsert and
 * PostInsertUpdate; updates call PostInsertUpdate after reading the new version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.DistributionServers.DbAccess
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34521.0")]
	internal sealed class RelayIPRangePersistManager : MELRERO.Data.DbAccessLayer.PersistManagerBase
	{
		/// <summary>
		/// Used only by the update path; the other queries spell the table name inline.
		/// </summary>
		private const string TableName = @"[dbo].[RelayIPRange]";

		internal RelayIPRangePersistManager(MELRERO.Data.DbAccessLayer.Connection connection): base(connection)
		{
		}

		internal async System.Threading.Tasks.Task<RelayIPRangeAccessor> InsertObjectAsync(RelayIPRangeAccessor accessor, System.Threading.CancellationToken cancellationToken)
		{
			// A null accessor is rejected before PrepareInsert touches it.
			if (null == accessor) throw new System.ArgumentNullException("accessor");
			MELRERO.Data.DbAccessLayer.PersistManagerBase.PrepareInsert(accessor);
			using (System.Data.SqlClient.SqlCommand cmd = CreateInsertObjectCommand(accessor))
			{
				await base.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
				// The identity and row version are read only after the command has run, from the
				// output parameters the insert batch filled.
				accessor._data.RirID = (int)cmd.Parameters["@prirID"].Value;
				accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
			}
			MELRERO.Data.DbAccessLayer.PersistManagerBase.PostInsertUpdate(accessor);
			return accessor;
		}

		const string InsertObjectQuery = @"DECLARE @t TABLE(ver [binary](8)); INSERT INTO [dbo].[RelayIPRange] ( [rirIPLow], [rirIPHigh], [primaryServerId], [backupServerId] ) OUTPUT INSERTED.[version] INTO @t VALUES ( @prirIPLow, @prirIPHigh, @pprimaryServerId, @pbackupServerId ); SELECT @pversion = ver FROM @t; SELECT @prirID = SCOPE_IDENTITY();";

		private static SqlCommand CreateInsertObjectCommand(RelayIPRangeAccessor accessor)
		{
			System.Data.SqlClient.SqlCommand cmd = null;
			try
			{
				cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(InsertObjectQuery);
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add("@prirID", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.Output;
				cmd.Parameters.Add("@prirIPLow", System.Data.SqlDbType.NVarChar, 15).Value = accessor._data.RirIPLow;
				cmd.Parameters.Add("@prirIPHigh", System.Data.SqlDbType.NVarChar, 15).Value = accessor._data.RirIPHigh;
				cmd.Parameters.Add("@pprimaryServerId", System.Data.SqlDbType.Int).Value = accessor._data.PrimaryServerId;
				// A null BackupServerId is sent as DBNull so the column is stored as NULL.
				cmd.Parameters.Add("@pbackupServerId", System.Data.SqlDbType.Int).Value = (object)accessor._data.BackupServerId ?? System.DBNull.Value;
				// Both output parameters are declared here and read back by InsertObjectAsync once
				// the batch completes.
				cmd.Parameters.Add("@pversion", System.Data.SqlDbType.Timestamp).Direction = System.Data.ParameterDirection.Output;
				return cmd;
			}
			catch (System.Exception)
			{
				if (null != cmd) cmd.Dispose();
				throw;
			}
		}

		internal async System.Threading.Tasks.Task<RelayIPRangeAccessor> UpdateObjectAsync(RelayIPRangeKey key, RelayIPRangeAccessor accessor, System.Threading.CancellationToken cancellationToken)
		{
			if (null == key) throw new System.ArgumentNullException("key");
			if (null == accessor) throw new System.ArgumentNullException("accessor");
			using (System.Data.SqlClient.SqlCommand cmd = CreateUpdateObjectCommand(key, accessor))
			{
				await base.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
				// Only the version comes back from an update; rirID is fixed by the key.
				accessor._data.Version = (byte[])cmd.Parameters["@pversion"].Value;
			}
			MELRERO.Data.DbAccessLayer.PersistManagerBase.PostInsertUpdate(accessor);
			return accessor;
		}

		/// <summary>
		/// Key and column names handed to ConstructUpdateSql when it builds the UPDATE statement.
		/// </summary>
		private static readonly string[] _keyNames = {@"rirID"};
		private static readonly string[] _columnNames = {@"rirIPLow", @"rirIPHigh", @"primaryServerId", @"backupServerId", @"version"};

		private static SqlCommand CreateUpdateObjectCommand(RelayIPRangeKey key, RelayIPRangeAccessor accessor)
		{
			System.Data.SqlClient.SqlCommand cmd = null;
			try
			{
				string updateObjectQueryUpdatePart = MELRERO.Data.DbAccessLayer.PersistManagerBase.ConstructUpdateSql(accessor, TableName, _keyNames, _columnNames, 5);
				cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(updateObjectQueryUpdatePart);
				cmd.CommandType = System.Data.CommandType.Text;
				// Parameters below are added only for columns the accessor reports as modified, so
				// an unchanged column sends no value.
				if (accessor.IsRirIPLowModified())
				{
					cmd.Parameters.Add("@prirIPLow", System.Data.SqlDbType.NVarChar, 15).Value = accessor._data.RirIPLow;
				}
				if (accessor.IsRirIPHighModified())
				{
					cmd.Parameters.Add("@prirIPHigh", System.Data.SqlDbType.NVarChar, 15).Value = accessor._data.RirIPHigh;
				}
				if (accessor.IsPrimaryServerIdModified())
				{
					cmd.Parameters.Add("@pprimaryServerId", System.Data.SqlDbType.Int).Value = accessor._data.PrimaryServerId;
				}
				if (accessor.IsBackupServerIdModified())
				{
					cmd.Parameters.Add("@pbackupServerId", System.Data.SqlDbType.Int).Value = (object)accessor._data.BackupServerId ?? System.DBNull.Value;
				}
				// The key's RirID identifies the row, independent of any id held in the accessor's
				// data.
				cmd.Parameters.Add("@prirID", System.Data.SqlDbType.Int).Value = key.RirID;
				// @pversion is InputOutput: it carries the accessor's current version into the
				// statement and returns the value that UpdateObjectAsync then stores.
				cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@pversion", System.Data.SqlDbType.Timestamp) { Direction = System.Data.ParameterDirection.InputOutput }).Value = accessor._data.Version;
				return cmd;
			}
			catch (System.Exception)
			{
				if (null != cmd) cmd.Dispose();
				throw;
			}
		}

		internal async System.Threading.Tasks.Task DeleteObjectAsync(RelayIPRangeKey key, System.Threading.CancellationToken cancellationToken)
		{
			if (null == key) throw new System.ArgumentNullException("key");
			using (System.Data.SqlClient.SqlCommand cmd = CreateDeleteObjectCommand(key))
			{
				await base.ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Deletes by rirID alone; the row version is not sent.
		/// </summary>
		const string DeleteObjectQuery = @"DELETE FROM [dbo].[RelayIPRange] WHERE [rirID] = @prirID";

		private static SqlCommand CreateDeleteObjectCommand(RelayIPRangeKey key)
		{
			System.Data.SqlClient.SqlCommand cmd = null;
			try
			{
				cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(DeleteObjectQuery);
				cmd.CommandType = System.Data.CommandType.Text;
				cmd.Parameters.Add("@prirID", System.Data.SqlDbType.Int).Value = key.RirID;
				return cmd;
			}
			catch (System.Exception)
			{
				if (null != cmd) cmd.Dispose();
				throw;
			}
		}

		internal async System.Threading.Tasks.Task<System.Collections.Generic.IList<RelayIPRangeAccessor>> SelectAllAsync(System.Threading.CancellationToken cancellationToken)
		{
			using (System.Data.SqlClient.SqlCommand cmd = CreateSelectAllCommand())
			{
				// PopulateListAsync fills one accessor per row returned by SelectAllQuery, which
				// lists the same columns as _keyNames plus _columnNames.
				return await base.PopulateListAsync<RelayIPRangeAccessor>(cmd, cancellationToken).ConfigureAwait(false);
			}
		}

		const string SelectAllQuery = @"SELECT [rirID], [rirIPLow], [rirIPHigh], [primaryServerId], [backupServerId], [version] FROM [dbo].[RelayIPRange]";

		private static SqlCommand CreateSelectAllCommand()
		{
			System.Data.SqlClient.SqlCommand cmd = null;
			try
			{
				cmd = MELRERO.Data.DbAccessLayer.DbCommandFactory.Create(SelectAllQuery);
				cmd.CommandType = System.Data.CommandType.Text;
				return cmd;
			}
			catch (System.Exception)
			{
				if (null != cmd) cmd.Dispose();
				throw;
			}
		}

	}
}
