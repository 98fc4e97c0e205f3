namespace MELRERO.Data.Services.Agents.DbAccess
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Data;
  using System.Data.SqlClient;
  using global::MELRERO.Data.DbAccessLayer;
  using Microsoft.SqlServer.Server;

  [GeneratedCode("DbalGenerator", "2.19.34506.0")]
  internal sealed class AgentPushInstallSpecAccessor : MutableAccessorBase
  {
    internal DataCapsule _data;

    private const int NumberOfColumns = 6;

    private const int UidColumnIndex = 0;

    private const int MachineNameColumnIndex = 1;

    private const int DomainColumnIndex = 2;

    private const int PlatformIdColumnIndex = 3;

    private const int AdditionalPropertiesColumnIndex = 4;

    private const int ConnectionMethodColumnIndex = 5;

    internal const int MachineNameLength = 255;

    internal const int DomainLength = 255;

    public AgentPushInstallSpecAccessor()
    {
    }

    internal Guid Uid
    {
      get
      {
        return this._data.Uid.Value;
      }

      set
      {
        this._data.Uid = value;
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

    internal string Domain
    {
      get
      {
        return this._data.Domain;
      }

      set
      {
        Validation.ValidateNullableParameter(value, "domain", DomainLength);
        this._data.Domain = value;
      }
    }

    internal int PlatformId
    {
      get
      {
        return this._data.PlatformId.Value;
      }

      set
      {
        this._data.PlatformId = value;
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

    internal byte ConnectionMethod
    {
      get
      {
        return this._data.ConnectionMethod.Value;
      }

      set
      {
        this._data.ConnectionMethod = value;
      }
    }

    protected override void Bind(SqlDataReader reader)
    {
      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }

      this._data.Uid = reader.GetGuid(UidColumnIndex);
      this._data.MachineName = reader.GetString(MachineNameColumnIndex);
      this._data.Domain = reader.IsDBNull(DomainColumnIndex) ? null : reader.GetString(DomainColumnIndex);
      this._data.PlatformId = reader.GetInt32(PlatformIdColumnIndex);
      this._data.AdditionalProperties = reader.IsDBNull(AdditionalPropertiesColumnIndex) ? null : reader.GetString(AdditionalPropertiesColumnIndex);
      this._data.ConnectionMethod = reader.GetByte(ConnectionMethodColumnIndex);
    }

    protected override string[] ValidateNullFields()
    {
      List<string> nullFields = new List<string>();

      if (this._data.Uid == null)
      {
        nullFields.Add("uid");
      }

      if (this._data.MachineName == null)
      {
        nullFields.Add("machineName");
      }

      if (this._data.PlatformId == null)
      {
        nullFields.Add("platformId");
      }

      if (this._data.ConnectionMethod == null)
      {
        nullFields.Add("connectionMethod");
      }

      return nullFields.ToArray();
    }

    internal SqlDataRecord ToSqlDataRecord()
    {
      SqlDataRecord record = new SqlDataRecord(_metadata);

      // required field
      record.SetGuid(0, this._data.Uid.Value);
      
      // required field
      record.SetString(1, this._data.MachineName);
      
      // nullable field
      if (this._data.Domain != null)
      {
        record.SetString(2, this._data.Domain);
      }
      
      // required field
      record.SetInt32(3, this._data.PlatformId.Value);
      
      // nullable field
      if (this._data.AdditionalProperties != null)
      {
        record.SetString(4, this._data.AdditionalProperties);
      }
      
      // required field
      record.SetByte(5, this._data.ConnectionMethod.Value);

      return record;
    }

    private static SqlMetaData[] _metadata = new SqlMetaData[] 
    {
      new SqlMetaData("uid", SqlDbType.UniqueIdentifier),
      new SqlMetaData("machineName", SqlDbType.NVarChar, 255),
      new SqlMetaData("domain", SqlDbType.NVarChar, 255),
      new SqlMetaData("platformId", SqlDbType.Int),
      new SqlMetaData("additionalProperties", SqlDbType.NVarChar, -1),
      new SqlMetaData("connectionMethod", SqlDbType.TinyInt),
    };

    internal struct DataCapsule
    {
      internal Guid? Uid; // uniqueidentifier

      internal string MachineName; // nvarchar(255)

      internal string Domain; // nvarchar(255)

      internal int? PlatformId; // int

      internal string AdditionalProperties; // nvarchar(max)

      internal byte? ConnectionMethod; // tinyint
    }
  }
}
