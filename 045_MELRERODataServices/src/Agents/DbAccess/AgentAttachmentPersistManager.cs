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

  [GeneratedCode("DbalGenerator", "2.19.34467.0")]
  internal sealed class AgentAttachmentPersistManager : PersistManagerBase
  {
    private const string AcknowledgeByAttachmentUidsQuery = "" +
        "UPDATE agentAttachment SET agentAttachment.[acknowledged] = 1 " +
        "FROM [dbo].[AgentAttachment] AS agentAttachment " +
        "INNER JOIN [dbo].[Agent] AS agent ON agentAttachment.[agentId] = agent.[id] " +
        "INNER JOIN @puids AS selection ON selection.[Uid] = agentAttachment.[attachmentUid] " +
        "WHERE agent.[AgentId] = @pagentId;";

    private const string InsertAgentAttachmentAndAttachmentQuery = "" +
        "DECLARE @candidateAttachment AS [dbo].[IdSelection]; " +

        "INSERT INTO [dbo].[Attachment] ( [uid], [type], [attachmentBlob], [created] ) " +
        "OUTPUT inserted.[id] INTO @candidateAttachment " +
        "VALUES ( @puid, @pattachmentType, @pattachmentBlob, @pcreated ); " +

        "DECLARE @attachmentId INT SET @attachmentId = (SELECT [Id] FROM @candidateAttachment); " +
       
        "INSERT INTO [dbo].[AgentAttachment] ( [agentId], [attachmentUid], [acknowledged] ) " +
        "SELECT agent.[id], @puid, 0 FROM [dbo].[Agent] AS agent " +
        "INNER JOIN @pagentIdentities AS candidateAgents ON agent.[agentId] = candidateAgents.[blob];";
        
    private const string InsertOrUpdateAgentAttachmentQuery = "" +
        "DECLARE @id AS INT; " +

        "SELECT @id = attachment.[id] " +
        "FROM [dbo].[AgentAttachment] AS attachment " +
        "INNER JOIN [dbo].[Agent] AS agent ON agent.[id] = attachment.[agentId] " +
        "WHERE agent.[agentId] = @pagentId AND attachment.[attachmentUid] = @pattachmentUid; " +
        
        "IF (@id IS NULL) " +
        "BEGIN " +
        "DECLARE @agentId INT; " +
        "SELECT @agentId = [id] FROM [dbo].[Agent] WHERE [agentId] = @pagentId; " +
        "INSERT INTO [dbo].[AgentAttachment] ( [agentId], [attachmentUid], [acknowledged] ) VALUES ( @agentId, @pattachmentUid, 0 ); " +
        "END " +
        
        "ELSE " +
        "BEGIN " +
        "UPDATE agentAttachemnt SET [acknowledged] = 0 FROM [dbo].[AgentAttachment] AS agentAttachemnt WHERE agentAttachemnt.[id] = @id; " +
        "END";

    private const string SelectAllByTypeAndAcknowledgedQuery = "" +
        "SELECT DISTINCT agentAttachment.[id], agent.[agentId], agentAttachment.[attachmentUid], agentAttachment.[acknowledged] " +
        "FROM [dbo].[AgentAttachment] AS agentAttachment " +
        "INNER JOIN [dbo].[Agent] AS agent ON agentAttachment.[agentId] = agent.[id] " +
        "INNER JOIN [dbo].[Attachment] AS attachment ON agentAttachment.[attachmentUid] = attachment.[uid] " +
        "INNER JOIN @ptypes AS attachmentTypes ON attachmentTypes.[Id] = attachment.[type] " +
        "WHERE agent.[consoleUID] = @pconsoleUid AND agentAttachment.[acknowledged] = @packnowledged; " +

        "SELECT DISTINCT attachment.[id], attachment.[uid], attachment.[type], attachment.[attachmentBlob], attachment.[created] " +
        "FROM [dbo].[Attachment] AS attachment " +
        "INNER JOIN [dbo].[AgentAttachment] AS agentAttachment ON attachment.[uid] = agentAttachment.[attachmentUid] " +
        "INNER JOIN [dbo].[Agent] AS agent ON agentAttachment.[agentId] = agent.[id] " +
        "INNER JOIN @ptypes AS attachmentTypes ON attachmentTypes.[Id] = attachment.[type] " +
        "WHERE agent.[consoleUID] = @pconsoleUid AND agentAttachment.[acknowledged] = @packnowledged;";

    private const string SelectAllByAcknowledgedQuery = "" +
        "SELECT DISTINCT agentAttachment.[id], agent.[agentId], agentAttachment.[attachmentUid], agentAttachment.[acknowledged] " +
        "FROM [dbo].[AgentAttachment] AS agentAttachment " +
        "INNER JOIN [dbo].[Agent] AS agent ON agentAttachment.[agentId] = agent.[id] " +
        "WHERE agentAttachment.[acknowledged] = @packnowledged; " +

        "SELECT DISTINCT attachment.[id], attachment.[uid], attachment.[type], attachment.[attachmentBlob], attachment.[created] " +
        "FROM [dbo].[Attachment] AS attachment " +
        "INNER JOIN [dbo].[AgentAttachment] AS agentAttachment ON attachment.[uid] = agentAttachment.[attachmentUid] " +
        "WHERE agentAttachment.[acknowledged] = @packnowledged;";

    internal AgentAttachmentPersistManager(Connection connection)
      : base(connection)
    {
    }

    internal async Task AcknowledgeByAttachmentUidsAsync(byte[] agentId, UidCollection uids, CancellationToken cancellationToken)
    {
      if (uids == null)
      {
        throw new ArgumentNullException("uids");
      }

      Validation.ValidateParameter(agentId, "agentId", AgentAttachmentAccessor.AgentIdLength);

      using (var cmd = CreateAcknowledgeByAttachmentUidsCommand(agentId, uids))
      {
        await this.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
      }
    }

    internal async Task InsertAgentAttachmentAndAttachmentAsync(VarBinaryCollection agentIdentities, Guid uid, byte[] attachmentBlob, DateTime created, int attachmentType, CancellationToken cancellationToken)
    {
      if (agentIdentities == null)
      {
        throw new ArgumentNullException("agentIdentities");
      }

      using (var cmd = CreateInsertAgentAttachmentAndAttachmentCommand(agentIdentities, uid, attachmentBlob, created, attachmentType))
      {
        await this.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
      }
    }

    internal async Task InsertOrUpdateAgentAttachmentAsync(byte[] agentId, Guid attachmentUid, CancellationToken cancellationToken)
    {
      Validation.ValidateParameter(agentId, "agentId", AgentAttachmentAccessor.AgentIdLength);

      using (var cmd = CreateInsertOrUpdateAgentAttachmentCommand(agentId, attachmentUid))
      {
        await this.ExecuteNonQueryAsync(cmd, false, cancellationToken).ConfigureAwait(false);
      }
    }

    internal async Task<Tuple<IList<AgentAttachmentAccessor>, IList<AttachmentAccessor>>>SelectAllByTypeAndAcknowledgedAsync(Guid consoleUid, IdCollection types, bool acknowledged, CancellationToken cancellationToken)
    {
      if (types == null)
      {
        throw new ArgumentNullException("types");
      }

      using (var cmd = CreateSelectAllByTypeAndAcknowledgedCommand(consoleUid, types, acknowledged))
      {
        return await this.PopulateMultipleResultListAsync<AgentAttachmentAccessor, AttachmentAccessor>(cmd, cancellationToken).ConfigureAwait(false);
      }
    }

    private static SqlCommand CreateAcknowledgeByAttachmentUidsCommand(byte[] agentId, UidCollection uids)
    {
      SqlCommand cmd = null;
      try
      {
        cmd = DbCommandFactory.Create(AcknowledgeByAttachmentUidsQuery);

        cmd.CommandType = CommandType.Text;

        cmd.Parameters.Add("@pagentId", SqlDbType.Binary, AgentAttachmentAccessor.AgentIdLength).Value = agentId;
                
        var param = cmd.Parameters.Add(new SqlParameter("@puids", SqlDbType.Structured) { TypeName = "[dbo].[UidSelection]" });
        param.Value = uids;
        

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

    private static SqlCommand CreateInsertAgentAttachmentAndAttachmentCommand(VarBinaryCollection agentIdentities, Guid uid, byte[] attachmentBlob, DateTime created, int attachmentType)
    {
      SqlCommand cmd = null;
      try
      {
        cmd = DbCommandFactory.Create(InsertAgentAttachmentAndAttachmentQuery);

        cmd.CommandType = CommandType.Text;

        var param = cmd.Parameters.Add(new SqlParameter("@pagentIdentities", SqlDbType.Structured) { TypeName = "[dbo].[VarBinarySelection]" });
        param.Value = agentIdentities;
        
        cmd.Parameters.Add("@puid", SqlDbType.UniqueIdentifier).Value = uid;
        cmd.Parameters.Add("@pattachmentBlob", SqlDbType.VarBinary, -1).Value = attachmentBlob;
        cmd.Parameters.Add("@pcreated", SqlDbType.DateTime).Value = created;
        cmd.Parameters.Add("@pattachmentType", SqlDbType.Int).Value = attachmentType;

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

    private static SqlCommand CreateInsertOrUpdateAgentAttachmentCommand(byte[] agentId, Guid attachmentUid)
    {
      SqlCommand cmd = null;
      try
      {
        cmd = DbCommandFactory.Create(InsertOrUpdateAgentAttachmentQuery);

        cmd.CommandType = CommandType.Text;

        cmd.Parameters.Add("@pagentId", SqlDbType.Binary, AgentAttachmentAccessor.AgentIdLength).Value = agentId;
        cmd.Parameters.Add("@pattachmentUid", SqlDbType.UniqueIdentifier).Value = attachmentUid;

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

    internal async Task<Tuple<IList<AgentAttachmentAccessor>, IList<AttachmentAccessor>>> SelectAllByAcknowledgedAsync(bool acknowledged, CancellationToken cancellationToken)
    {
      using (var cmd = DbCommandFactory.Create(SelectAllByAcknowledgedQuery))
      {
        cmd.CommandType = CommandType.Text;
        cmd.Parameters.Add("@packnowledged", SqlDbType.Bit).Value = acknowledged;
        return await this.PopulateMultipleResultListAsync<AgentAttachmentAccessor, AttachmentAccessor>(cmd, cancellationToken).ConfigureAwait(false);
      }
    }

    private static SqlCommand CreateSelectAllByTypeAndAcknowledgedCommand(Guid consoleUid, IdCollection types, bool acknowledged)
    {
      SqlCommand cmd = null;
      try
      {
        cmd = DbCommandFactory.Create(SelectAllByTypeAndAcknowledgedQuery);

        cmd.CommandType = CommandType.Text;

        cmd.Parameters.Add("@pconsoleUid", SqlDbType.UniqueIdentifier).Value = consoleUid;
                
        var param = cmd.Parameters.Add(new SqlParameter("@ptypes", SqlDbType.Structured) { TypeName = "[dbo].[IdSelection]" });
        param.Value = types;
        
        cmd.Parameters.Add("@packnowledged", SqlDbType.Bit).Value = acknowledged;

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
