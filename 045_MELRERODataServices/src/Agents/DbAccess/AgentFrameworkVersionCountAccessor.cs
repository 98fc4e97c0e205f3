namespace MELRERO.Data.Services.Agents.DbAccess
{
  using System;
  using System.CodeDom.Compiler;
  using System.Data;
  using System.Data.SqlClient;
  using global::MELRERO.Data.DbAccessLayer;

  [GeneratedCode("DbalGenerator", "2.19.34521.0")]
  internal sealed class AgentFrameworkVersionCountAccessor : ReadOnlyAccessorBase
  {
    internal DataCapsule _data;

    private const int CountColumnIndex = 0;

    private const int FrameworkVersionColumnIndex = 1;

    public AgentFrameworkVersionCountAccessor()
    {
    }

    internal int Count
    {
      get
      {
        return this._data.Count.Value;
      }
    }
        
    internal string FrameworkVersion
    {
      get
      {
        return this._data.FrameworkVersion;
      }
    }

    protected override void Bind(SqlDataReader reader)
    {
      if (reader == null)
      {
        throw new ArgumentNullException("reader");
      }

      this._data.Count = reader.GetInt32(CountColumnIndex);
      this._data.FrameworkVersion = reader.GetString(FrameworkVersionColumnIndex);
    }

    internal struct DataCapsule
    {
      internal int? Count;

      internal string FrameworkVersion;
    }
  }
}
