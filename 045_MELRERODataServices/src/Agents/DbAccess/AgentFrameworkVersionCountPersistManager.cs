namespace MELRERO.Data.Services.Agents.DbAccess
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using System.Threading;
  using System.Threading.Tasks;
  using global::MELRERO.Data.DbAccessLayer;

  [GeneratedCode("DbalGenerator", "2.19.34521.0")]
  internal sealed class AgentFrameworkVersionCountPersistManager : PersistManagerBase
  {
    private const string SelectNumberOfWindowsAgentsWithCheckInsAfterQuery = "" +
        "SET NOCOUNT ON; " +

        "DECLARE @windowsAgentsCheckedInSinceTime TABLE ( " +
        "[Id] INT NOT NULL, " +
        "[FrameworkVersion] NVARCHAR(23) NOT NULL " +
    "); " +

    "INSERT INTO @windowsAgentsCheckedInSinceTime " +
    "SELECT agent.[id], agent.[frameworkVersion] " +
    "FROM [dbo].[Agent] AS agent " +
    "INNER JOIN [dbo].[ManagedMachines] managedMachine ON managedMachine.[mmKey] = agent.[machineId] " +
    "INNER JOIN [dbo].[Platform] platform ON managedMachine.[platformId] = platform.[Id] " +
    "WHERE agent.[lastCheckIn] > @pCheckInAfter " +
       "AND platform.[OSType] = 6 " +
       "AND agent.[frameworkVersion] IS NOT NULL " +
       "AND agent.[consoleUid] = @pConsoleUid" +
    "; " +

    // DO NOT modify the following SQL statement
    "SELECT COUNT(agent.[Id]) AS Count, agent.[FrameworkVersion] " +
    "FROM @windowsAgentsCheckedInSinceTime AS agent " +
    "GROUP BY agent.[FrameworkVersion];";

    internal AgentFrameworkVersionCountPersistManager(Connection connection)
      : base(connection)
    {
    }

    internal async Task<IList<AgentFrameworkVersionCountAccessor>> SelectNumberOfWindowsAgentsWithCheckInsAfterAsync(Guid consoleUid, DateTime checkInAfter, CancellationToken cancellationToken)
    {
      using (var cmd = CreateSelectNumberOfWindowsAgentsWithCheckInsAfterCommand(consoleUid, checkInAfter))
      {
        return await this.PopulateListAsync<AgentFrameworkVersionCountAccessor>(cmd, cancellationToken)
            .ConfigureAwait(false);
      }
    }

    private static SqlCommand CreateSelectNumberOfWindowsAgentsWithCheckInsAfterCommand(Guid consoleUid, DateTime checkInAfter)
    {
      SqlCommand cmd = null;
      try
      {
        cmd = DbCommandFactory.Create(SelectNumberOfWindowsAgentsWithCheckInsAfterQuery);

        cmd.CommandType = CommandType.Text;

        cmd.Parameters.Add("@pConsoleUid", SqlDbType.UniqueIdentifier).Value = consoleUid;
        cmd.Parameters.Add("@pCheckInAfter", SqlDbType.DateTime).Value = checkInAfter;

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
  }
}
