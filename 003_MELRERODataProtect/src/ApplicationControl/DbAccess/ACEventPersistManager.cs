#pragma warning disable 1573

namespace MELRERO.Data.Protect.ApplicationControl.DbAccess
{
   using System;
   using System.Collections.Generic;
   using System.CodeDom.Compiler;
   using System.Data;
   using System.Data.SqlClient;
   using System.Linq;
   using System.Runtime.CompilerServices;
   using System.Threading;
   using System.Threading.Tasks;
   using Microsoft.SqlServer.Server;
   using MELRERO.Data.DbAccessLayer;
   using MELRERO.Data.Services.Machines.DbAccess;


   [GeneratedCode("DbalGenerator", "2.19.34506.0")]
   internal sealed class ACEventPersistManager : PersistManagerBase
   {
      private const string BulkInsertQuery = "[ApplicationControl].[ACEvent_Insert]";
      private const string DeleteACEventInfoHistoricalQuery = "[Services].[ACEventDeleteHistorical]";
      private const string SelectByMachineNameUserNameRaisedOnEventIdsQuery = "[ApplicationControl].[ACEvent_SelectByMachineNameUserNameRaisedOnEventIds]";

      internal ACEventPersistManager(Connection connection)
         : base(connection)
      {
      }

      #region Stored procedure execution
      internal async Task BulkInsertAsync(IEnumerable<ACEventAccessor> acEvents, IEnumerable<ManagedMachinesAccessor> machines, CancellationToken cancellationToken)
      {
         if (acEvents == null)
         {
            throw new ArgumentNullException("acEvents");
         }

         if (machines == null)
         {
            throw new ArgumentNullException("machines");
         }

         using (SqlCommand cmd = CreateBulkInsertCommand(acEvents, machines))
         {
            await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
         }
      }

      internal async Task<(int Deleted, int FailedToDelete)> DeleteACEventInfoHistoricalAsync(DateTime? cutOffDate, int? eventsToKeep, CancellationToken cancellationToken)
      {
         using (SqlCommand cmd = CreateDeleteACEventInfoHistoricalCommand(cutOffDate, eventsToKeep))
         {
            await ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
            int pDeleted = (int)cmd.Parameters["@pDeleted"].Value;
            int pFailedToDelete = (int)cmd.Parameters["@pFailedToDelete"].Value;
            return (pDeleted, pFailedToDelete);
         }
      }

      internal async Task<IList<ACEventAccessor>> SelectByMachineNameUserNameRaisedOnEventIdsAsync(string machineName, string userName, DateTime from, DateTime to, IdCollection eventIds, CancellationToken cancellationToken)
      {
         if (eventIds == null)
         {
            throw new ArgumentNullException("eventIds");
         }

         Validation.ValidateNullableParameter(machineName, "machineName", 256);
         Validation.ValidateNullableParameter(userName, "userName", 256);

         using (SqlCommand cmd = CreateSelectByMachineNameUserNameRaisedOnEventIdsCommand(machineName, userName, from, to, eventIds))
         {
            return await PopulateListAsync<ACEventAccessor>(cmd, cancellationToken).ConfigureAwait(false);
         }
      }
      #endregion

      #region SQLCommand
      private static SqlCommand CreateBulkInsertCommand(IEnumerable<ACEventAccessor> acEvents, IEnumerable<ManagedMachinesAccessor> machines)
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(BulkInsertQuery);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlParameter pACEvents = cmd.Parameters.Add(new SqlParameter("@pacEvents", SqlDbType.Structured) { TypeName = "[ApplicationControl].[ACEvent]" });
            pACEvents.Value = acEvents.Any() ? acEvents.Select(acc => acc.ToSqlDataRecord()) : null;
            SqlParameter pMachines = cmd.Parameters.Add(new SqlParameter("@pMachines", SqlDbType.Structured) { TypeName = "[dbo].[ManagedMachine]" });
            pMachines.Value = machines.Select(acc => acc.ToSqlDataRecord());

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

      private static SqlCommand CreateDeleteACEventInfoHistoricalCommand(DateTime? cutOffDate, int? eventsToKeep)
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(DeleteACEventInfoHistoricalQuery);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@pCutOffDate", SqlDbType.DateTime2).Value = cutOffDate ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pEventsToKeep", SqlDbType.Int).Value = eventsToKeep ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pDeleted", SqlDbType.Int).Direction = ParameterDirection.Output;
            cmd.Parameters.Add("@pFailedToDelete", SqlDbType.Int).Direction = ParameterDirection.Output;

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

      private static SqlCommand CreateSelectByMachineNameUserNameRaisedOnEventIdsCommand(string machineName, string userName, DateTime from, DateTime to, IdCollection eventIds)
      {
         SqlCommand cmd = null;
         try
         {
            cmd = DbCommandFactory.Create(SelectByMachineNameUserNameRaisedOnEventIdsQuery);
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@pMachineName", SqlDbType.NVarChar, 256).Value = machineName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pUserName", SqlDbType.NVarChar, 256).Value = userName ?? (object)DBNull.Value;
            cmd.Parameters.Add("@pFrom", SqlDbType.DateTime2).Value = from;
            cmd.Parameters.Add("@pTo", SqlDbType.DateTime2).Value = to;
            SqlParameter pEventIds = cmd.Parameters.Add(new SqlParameter("@pEventIds", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" });
            pEventIds.Value = eventIds;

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
