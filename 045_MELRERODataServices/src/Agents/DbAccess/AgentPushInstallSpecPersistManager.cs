namespace MELRERO.Data.Services.Agents.DbAccess
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;
  using global::MELRERO.Data.DbAccessLayer;

  [GeneratedCode("DbalGenerator", "2.19.34506.0")]
  internal sealed class AgentPushInstallSpecPersistManager : PersistManagerBase
  {
    private const string InsertAndResetStatusQuery = "[dbo].[AgentPushInstall_InsertAndResetStatus]";

    internal AgentPushInstallSpecPersistManager(Connection connection)
      : base(connection)
    {
    }

    internal async Task<IList<AgentPushInstallSpecAccessor>> InsertAndResetStatusAsync(IEnumerable<AgentPushInstallSpecAccessor> pushInstallSpec, Guid assignedPolicyId, DateTime expiresOn, DateTime createdOn, short initialStatus, CancellationToken cancellationToken)
    {
      if (pushInstallSpec == null)
      {
        throw new ArgumentNullException("pushInstallSpec");
      }

      using (var cmd = CreateInsertAndResetStatusCommand(pushInstallSpec, assignedPolicyId, expiresOn, createdOn, initialStatus))
      {
        return await this.PopulateListAsync<AgentPushInstallSpecAccessor>(cmd, cancellationToken).ConfigureAwait(false);
      }
    }

    private static SqlCommand CreateInsertAndResetStatusCommand(IEnumerable<AgentPushInstallSpecAccessor> pushInstallSpec, Guid assignedPolicyId, DateTime expiresOn, DateTime createdOn, short initialStatus)
    {
      SqlCommand cmd = null;
      try
      {
        cmd = DbCommandFactory.Create(InsertAndResetStatusQuery);

        cmd.CommandType = CommandType.StoredProcedure;

        SqlParameter param = cmd.Parameters.Add(new SqlParameter("@pPushInstallSpec", SqlDbType.Structured) { TypeName = "[dbo].[AgentPushInstallSpec]" });
        param.Value = pushInstallSpec.Select(acc => acc.ToSqlDataRecord());
        
        cmd.Parameters.Add("@pAssignedPolicyId", SqlDbType.UniqueIdentifier).Value = assignedPolicyId;
        cmd.Parameters.Add("@pExpiresOn", SqlDbType.DateTime).Value = expiresOn;
        cmd.Parameters.Add("@pCreatedOn", SqlDbType.DateTime).Value = createdOn;
        cmd.Parameters.Add("@pInitialStatus", SqlDbType.SmallInt).Value = initialStatus;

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
