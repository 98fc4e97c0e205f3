#pragma warning disable 1573

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
   using System;
   using System.CodeDom.Compiler;
   using System.Collections.Generic;
   using System.Data;
   using System.Data.SqlClient;
   using System.Runtime.CompilerServices;
   using System.Threading;
   using System.Threading.Tasks;
   using MELRERO.Data.DbAccessLayer;


   [GeneratedCode("DbalGenerator", "2.19.34467.0")]
   internal sealed class EventViewerViewPersistManager : PersistManagerBase
   {
      private const string SelectObjectQuery = "SELECT [Id], [Name], [CustomTimeBegin], [CustomTimeEnd], [EventTypeIds], [Category], [SummaryOnly], [FixedTimePeriod], [MachineName], [UserName], [GridLayoutDataBlob], [Version] FROM [ApplicationControl].[EventViewerView] WHERE [Id] = @pId";
      private const string DeleteObjectQuery = "DELETE FROM [ApplicationControl].[EventViewerView] WHERE [Id] = @pId";
      private const string InsertOrUpdateQuery = "[ApplicationControl].[EventViewerView_InsertOrUpdate]";
      private const string SelectAllQuery = "SELECT [Id], [Name], [CustomTimeBegin], [CustomTimeEnd], [EventTypeIds], [Category], [SummaryOnly], [FixedTimePeriod], [MachineName], [UserName], [GridLayoutDataBlob], [Version] FROM [ApplicationControl].[EventViewerView]";
      private const string SelectByNameQuery = "SELECT [Id], [Name], [CustomTimeBegin], [CustomTimeEnd], [EventTypeIds], [Category], [SummaryOnly], [FixedTimePeriod], [MachineName], [UserName], [GridLayoutDataBlob], [Version] FROM [ApplicationControl].[EventViewerView] WHERE [Name] = @pName";


      internal EventViewerViewPersistManager(Connection connection)
         : base(connection)
      {
      }

      #region Object retrieval/modification
      internal async Task<EventViewerViewAccessor> SelectObjectAsync(EventViewerViewKey key, CancellationToken cancellationToken)
      {
         if (key == null)
         {
            throw new ArgumentNullException("key");
         }

         using (SqlCommand cmd = CreateSelectObjectCommand(key))
         {
            return await PopulateObjectAsync<EventViewerViewAccessor>(cmd, cancellationToken).ConfigureAwait(false);
         }
      }

      internal async Task DeleteObjectAsync(EventViewerViewKey key, CancellationToken cancellationToken)
      {
         if (key == null)
         {
            throw new ArgumentNullException("key");
         }

         using (SqlCommand cmd = CreateDeleteObjectCommand(key))
         {
            await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
         }
      }

      private static SqlCommand CreateSelectObjectCommand(EventViewerViewKey key)
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(SelectObjectQuery);
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add("@pId", SqlDbType.Int).Value = key.Id;

            return cmd;
         }
         catch (Exception)
         {
            if (cmd != null)
            {
               cmd.Dispose();
            }
            throw;
         }
      }

      private static SqlCommand CreateDeleteObjectCommand(EventViewerViewKey key)
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(DeleteObjectQuery);
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add("@pId", SqlDbType.Int).Value = key.Id;

            return cmd;
         }
         catch (Exception)
         {
            if (cmd != null)
            {
               cmd.Dispose();
            }
            throw;
         }
      }

      internal async Task<Tuple<EventViewerViewAccessor, bool /*staleData*/, bool /*noRowsAffected*/>> InsertOrUpdateAsync(EventViewerViewAccessor accessor, CancellationToken cancellationToken)
      {
         if (accessor == null)
         {
            throw new ArgumentNullException("accessor");
         }

         PrepareInsert(accessor);

         using (SqlCommand cmd = CreateInsertOrUpdateCommand(accessor))
         {
            await ExecuteNonQueryAsync(cmd, true, cancellationToken).ConfigureAwait(false);
            accessor._data.Id = (int)cmd.Parameters["@pId"].Value;
            accessor._data.Version = cmd.Parameters["@pVersion"].Value is DBNull ? null : (byte[])cmd.Parameters["@pVersion"].Value;

            bool staleData = (bool)cmd.Parameters["@pStaleData"].Value;
            bool noRowsAffected = (bool)cmd.Parameters["@pNoRowsAffected"].Value;

            return Tuple.Create(accessor, staleData, noRowsAffected);
         }
      }
      #endregion

      #region Collection retrieval
      internal async Task<IList<EventViewerViewAccessor>> SelectAllAsync(CancellationToken cancellationToken)
      {
         using (SqlCommand cmd = CreateSelectAllCommand())
         {
            return await PopulateListAsync<EventViewerViewAccessor>(cmd, cancellationToken).ConfigureAwait(false);
         }
      }

      internal async Task<EventViewerViewAccessor> SelectByNameAsync(string name, CancellationToken cancellationToken)
      {
         Validation.ValidateParameter(name, "name", 255);

         using (SqlCommand cmd = CreateSelectByNameCommand(name))
         {
            return await PopulateObjectAsync<EventViewerViewAccessor>(cmd, cancellationToken).ConfigureAwait(false);
         }
      }
      #endregion

      #region SqlCommand
      private static SqlCommand CreateInsertOrUpdateCommand(EventViewerViewAccessor accessor)
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(InsertOrUpdateQuery);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add(new SqlParameter("@pId", SqlDbType.Int) { Direction = ParameterDirection.InputOutput }).Value = accessor._data.Id;
            cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = accessor._data.Name;
            cmd.Parameters.Add("@pCustomTimeBegin", SqlDbType.DateTime2).Value = accessor._data.CustomTimeBegin ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pCustomTimeEnd", SqlDbType.DateTime2).Value = accessor._data.CustomTimeEnd ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pEventTypeIds", SqlDbType.NVarChar, -1).Value = accessor._data.EventTypeIds;
            cmd.Parameters.Add("@pCategory", SqlDbType.TinyInt).Value = accessor._data.Category;
            cmd.Parameters.Add("@pSummaryOnly", SqlDbType.Bit).Value = accessor._data.SummaryOnly;
            cmd.Parameters.Add("@pFixedTimePeriod", SqlDbType.TinyInt).Value = accessor._data.FixedTimePeriod;
            cmd.Parameters.Add("@pMachineName", SqlDbType.NVarChar, 255).Value = accessor._data.MachineName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pUserName", SqlDbType.NVarChar, 255).Value = accessor._data.UserName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pGridLayoutDataBlob", SqlDbType.VarBinary, -1).Value = accessor._data.GridLayoutDataBlob ?? (object)DBNull.Value;
            cmd.Parameters.Add(new SqlParameter("@pVersion", SqlDbType.Timestamp) { Direction = ParameterDirection.InputOutput }).Value = accessor._data.Version ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pStaleData", SqlDbType.Bit).Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@pNoRowsAffected", SqlDbType.Bit).Direction = ParameterDirection.Output;

            return cmd;
         }
         catch (Exception)
         {
            if (cmd != null)
            {
               cmd.Dispose();
            }
            throw;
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
            if (cmd != null)
            {
               cmd.Dispose();
            }
            throw;
         }
      }

      private static SqlCommand CreateSelectByNameCommand(string name)
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(SelectByNameQuery);
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Add("@pName", SqlDbType.NVarChar, 255).Value = name;

            return cmd;
         }
         catch (Exception)
         {
            if (cmd != null)
            {
               cmd.Dispose();
            }
            throw;
         }
      }
      #endregion
   }
}
