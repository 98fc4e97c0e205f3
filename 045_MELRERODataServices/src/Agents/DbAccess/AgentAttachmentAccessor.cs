namespace MELRERO.Data.Services.Agents.DbAccess
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using global::MELRERO.Data.DbAccessLayer;

  [GeneratedCode("DbalGenerator", "2.19.34467.0")]
  internal sealed class AgentAttachmentAccessor : MutableAccessorBase
  {
    internal DataCapsule _data;

    private const int NumberOfColumns = 4;

    private const int IdColumnIndex = 0;

    private const int AgentIdColumnIndex = 1;

    private const int AttachmentUidColumnIndex = 2;

    private const int AcknowledgedColumnIndex = 3;

    internal const int AgentIdLength = 20;

    public AgentAttachmentAccessor()
    {
    }

    internal int Id
    {
      get
      {
        return this._data.Id.Value;
      }

      set
      {
        this._data.Id = value;
      }
    }

    internal byte[] AgentId
    {
      get
      {
        return this._data.AgentId;
      }

      set
      {
        Validation.ValidateParameter(value, "agentId", AgentIdLength);
        this._data.AgentId = value;
      }
    }

    internal Guid AttachmentUid
    {
      get
      {
        return this._data.AttachmentUid.Value;
      }

      set
      {
        this._data.AttachmentUid = value;
      }
    }

    internal bool Acknowledged
    {
      get
      {
        return this._data.Acknowledged.Value;
      }

      set
      {
        this._data.Acknowledged = value;
      }
    }

    protected override void Bind(SqlDataReader reader)
    {
      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }

      this._data.Id = reader.GetInt32(IdColumnIndex);
      this._data.AgentId = (byte[])reader.GetValue(AgentIdColumnIndex);
      this._data.AttachmentUid = reader.GetGuid(AttachmentUidColumnIndex);
      this._data.Acknowledged = reader.GetBoolean(AcknowledgedColumnIndex);
    }

    protected override string[] ValidateNullFields()
    {
      List<string> nullFields = new List<string>();

      if (this._data.AgentId == null)
      {
        nullFields.Add("agentId");
      }

      if (this._data.AttachmentUid == null)
      {
        nullFields.Add("attachmentUid");
      }

      if (this._data.Acknowledged == null)
      {
        nullFields.Add("acknowledged");
      }

      return nullFields.ToArray();
    }

    internal struct DataCapsule
    {
      internal int? Id;

      internal byte[] AgentId;

      internal Guid? AttachmentUid;

      internal bool? Acknowledged;
    }
  }
}
