namespace MELRERO.Data.Protect.Nix.DbAccess
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using MELRERO.Data.DbAccessLayer;
  using System.Data.SqlClient;
  using Microsoft.SqlServer.Server;
  using System.Data;

  /// <summary>
  /// Performs bind of reader to accessor and provides access to columns.
  /// </summary>
  [GeneratedCode("DbalGenerator", "2.19.34521.0")]
  internal sealed class PatchGroupAccessor : AccessorBase
  {
    #region Fields

    internal DataCapsule _data;

    private const int NumberOfColumns = 5;
    /// <summary>
    /// Defines the index of the PatchGroup_Id column.
    /// </summary>
    private const int IdColumnIndex = 0;
    /// <summary>
    /// Defines the index of the Name column.
    /// </summary>
    private const int NameColumnIndex = 1;
    /// <summary>
    /// Defines the index of the CreatedBy column.
    /// </summary>
    private const int CreatedByColumnIndex = 2;
    /// <summary>
    /// Defines the index of the Path column.
    /// </summary>
    private const int PathColumnIndex = 3;
    /// <summary>
    /// Defines the index of the Version column.
    /// </summary>
    private const int VersionColumnIndex = 4;
    internal const int NameLength= 255;
    internal const int CreatedByLength= 256;
    internal const int PathLength= 500;

    #endregion

    #region Constructors

    public PatchGroupAccessor() : base(NumberOfColumns)
    {
    }

    #endregion
    
    #region Properties

    /// <summary>
    /// The PatchGroup ID.
    /// </summary>
    internal Int32 Id
    {
        get
        {
            return _data.Id.Value;
        }
        set
        {
            _data.Id = value;
        }
    }

    /// <summary>
    /// The PatchGroup name.
    /// </summary>
    internal String Name
    {
        get
        {
            return _data.Name;
        }
        set
        {
            Validation.ValidateParameter(value, "Name", NameLength);
            _data.Name = value;
            SetFieldModified(NameColumnIndex);
        }
    }

    /// <summary>
    /// The user PatchAdmin_Id that created this PatchGroup.
    /// </summary>
    internal String CreatedBy
    {
        get
        {
            return _data.CreatedBy;
        }
        set
        {
            Validation.ValidateParameter(value, "CreatedBy", CreatedByLength);
            _data.CreatedBy = value;
            SetFieldModified(CreatedByColumnIndex);
        }
    }

    /// <summary>
    /// Distribution share path containing the software updates.
    /// </summary>
    internal String Path
    {
        get
        {
            return _data.Path;
        }
        set
        {
            Validation.ValidateNullableParameter(value, "Path", PathLength);
            _data.Path = value;
            SetFieldModified(PathColumnIndex);
        }
    }

    /// <summary>
    /// Version of the row.
    /// </summary>
    internal Byte[] Version
    {
        get
        {
            return _data.Version;
        }
        set
        {
            _data.Version = value;
        }
    }

    #endregion

    #region Methods

    internal bool IsNameModified()
    {
      return GetFieldModified(NameColumnIndex); 
    }

    internal bool IsCreatedByModified()
    {
      return GetFieldModified(CreatedByColumnIndex); 
    }

    internal bool IsPathModified()
    {
      return GetFieldModified(PathColumnIndex); 
    }

    /// <summary>
    /// Initializes an instance of PatchGroupAccessor
    /// with the provided data reader.
    /// </summary>
    /// <param name="reader">The reader to initialize with.</param>
    protected override void Bind(SqlDataReader reader)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        _data.Id = reader.GetInt32(IdColumnIndex);
        _data.Name = reader.GetString(NameColumnIndex);
        _data.CreatedBy = reader.GetString(CreatedByColumnIndex);
        _data.Path = reader.IsDBNull(PathColumnIndex) ? null : reader.GetString(PathColumnIndex);
        _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
    }

    /// <summary>
    /// Checks whether not null columns do not have any null value.
    /// </summary>
    /// <returns>Empty array if all not null fields do not have null value otherwise an array
    /// with the names of fields (columns) that have null values.</returns>
    protected override string[] ValidateNullFields()
    {
        List<string> nullFields = new List<String>();

        if (_data.Name == null)
            nullFields.Add("Name");

        if (_data.CreatedBy == null)
            nullFields.Add("CreatedBy");

        return nullFields.ToArray(); 
     }

        /// <summary>
        /// Structure holding field values of the accessor.
        /// </summary>
        internal struct DataCapsule
        {
                /// <summary>
                /// The PatchGroup ID.
                /// </summary>
                internal Int32? Id;
                /// <summary>
                /// The PatchGroup name.
                /// </summary>
                internal String Name;
                /// <summary>
                /// The user PatchAdmin_Id that created this PatchGroup.
                /// </summary>
                internal String CreatedBy;
                /// <summary>
                /// Distribution share path containing the software updates.
                /// </summary>
                internal String Path;
                /// <summary>
                /// Version of the row.
                /// </summary>
                internal Byte[] Version;
        }

    #endregion
    #region SqlDataRecord creation

    /// <summary>
    /// The SqlMetaData array used to create SqlDataRecords.
    /// </summary>
    private static SqlMetaData[] _metadata = { 
        new SqlMetaData("Id", SqlDbType.Int),
        new SqlMetaData("Name", SqlDbType.NVarChar, 255),
        new SqlMetaData("CreatedBy", SqlDbType.NVarChar, 256),
        new SqlMetaData("Path", SqlDbType.NVarChar, 500),
        new SqlMetaData("Version", SqlDbType.VarBinary, 8) };

    /// <summary>
    /// Converts an accessor to a SqlDataRecord used for TVP purposes.
    /// </summary>
    /// <returns>A SqlDataRecord equvalent of the accessor.</returns>
    internal SqlDataRecord ToSqlDataRecord()
    {
        var dataRecord = new SqlDataRecord(_metadata);
        if (_data.Id.HasValue)
            dataRecord.SetInt32(0, _data.Id.Value);

        dataRecord.SetString(1, _data.Name);

        dataRecord.SetString(2, _data.CreatedBy);

        if (_data.Path != null)
            dataRecord.SetString(3, _data.Path);

        dataRecord.SetValue(4, _data.Version);
        
        return dataRecord;
    }
    #endregion
  } // End class.
} // End namespace.
