namespace MELRERO.Data.Services.Agents.DbAccess
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using global::MELRERO.Data.DbAccessLayer;

  [GeneratedCode("DbalGenerator", "2.19.34506.0")]
  internal sealed class AgentPushInstallAccessor : MutableAccessorBase
  {
    internal DataCapsule _data;

    private const int NumberOfColumns = 10;

    private const int IdColumnIndex = 0;

    private const int AssignedPolicyIdColumnIndex = 1;

    private const int CookieColumnIndex = 2;

    private const int ExpirationDateColumnIndex = 3;

    private const int LastModifiedColumnIndex = 4;

    private const int MachineIdColumnIndex = 5;

    private const int StatusColumnIndex = 6;

    private const int CreatedColumnIndex = 7;

    private const int MachineNameColumnIndex = 8;

    private const int AdditionalPropertiesColumnIndex = 9;

    internal const int MachineNameLength = 255;

    public AgentPushInstallAccessor()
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

    internal Guid? AssignedPolicyId
    {
      get
      {
        return this._data.AssignedPolicyId;
      }

      set
      {
        this._data.AssignedPolicyId = value;
      }
    }

    internal Guid Cookie
    {
      get
      {
        return this._data.Cookie.Value;
      }

      set
      {
        this._data.Cookie = value;
      }
    }

    internal DateTime? ExpirationDate
    {
      get
      {
        return this._data.ExpirationDate;
      }

      set
      {
        this._data.ExpirationDate = Normalize(value);
      }
    }

    internal DateTime LastModified
    {
      get
      {
        return this._data.LastModified.Value;
      }

      set
      {
        this._data.LastModified = Normalize(value);
      }
    }

    internal int? MachineId
    {
      get
      {
        return this._data.MachineId;
      }

      set
      {
        this._data.MachineId = value;
      }
    }

    internal short Status
    {
      get
      {
        return this._data.Status.Value;
      }

      set
      {
        this._data.Status = value;
      }
    }

    internal DateTime Created
    {
      get
      {
        return this._data.Created.Value;
      }

      set
      {
        this._data.Created = Normalize(value);
      }
    }

    internal string MachineName
    {
      get
      {
        return this._data.MachineName;
      }

      set
      {
        Validation.ValidateParameter(value, "machineName", MachineNameLength);
        this._data.MachineName = value;
      }
    }

    internal string AdditionalProperties
    {
      get
      {
        return this._data.AdditionalProperties;
      }

      set
      {
        this._data.AdditionalProperties = value;
      }
    }

    protected override void Bind(SqlDataReader reader)
    {
      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }

      this._data.Id = reader.GetInt32(IdColumnIndex);
      this._data.AssignedPolicyId = reader.IsDBNull(AssignedPolicyIdColumnIndex) ? (Guid?)null : (Guid?)reader.GetGuid(AssignedPolicyIdColumnIndex);
      this._data.Cookie = reader.GetGuid(CookieColumnIndex);
      this._data.ExpirationDate = reader.IsDBNull(ExpirationDateColumnIndex) ? (DateTime?)null : (DateTime?)reader.GetDateTime(ExpirationDateColumnIndex);
      this._data.LastModified = reader.GetDateTime(LastModifiedColumnIndex);
      this._data.MachineId = reader.IsDBNull(MachineIdColumnIndex) ? (int?)null : (int?)reader.GetInt32(MachineIdColumnIndex);
      this._data.Status = reader.GetInt16(StatusColumnIndex);
      this._data.Created = reader.GetDateTime(CreatedColumnIndex);
      this._data.MachineName = reader.GetString(MachineNameColumnIndex);
      this._data.AdditionalProperties = reader.IsDBNull(AdditionalPropertiesColumnIndex) ? null : reader.GetString(AdditionalPropertiesColumnIndex);
    }

    protected override string[] ValidateNullFields()
    {
      List<string> nullFields = new List<string>();

      if (this._data.Cookie == null)
      {
        nullFields.Add("cookie");
      }

      if (this._data.LastModified == null)
      {
        nullFields.Add("lastModified");
      }

      if (this._data.Status == null)
      {
        nullFields.Add("status");
      }

      if (this._data.Created == null)
      {
        nullFields.Add("created");
      }

      if (this._data.MachineName == null)
      {
        nullFields.Add("machineName");
      }

      return nullFields.ToArray();
    }

    internal struct DataCapsule
    {
      internal int? Id;

      internal Guid? AssignedPolicyId;

      internal Guid? Cookie;

      internal DateTime? ExpirationDate;

      internal DateTime? LastModified;

      internal int? MachineId;

      internal short? Status;

      internal DateTime? Created;

      internal string MachineName;

      internal string AdditionalProperties;
    }
  }
}
