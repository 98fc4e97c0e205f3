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
  [GeneratedCode("DbalGenerator", "2.19.34467.0")]
  internal sealed class DetectedPatchAccessor : MutableAccessorBase
  {
    #region Fields

    internal DataCapsule _data;

    private const int NumberOfColumns = 5;
    /// <summary>
    /// Defines the index of the DetectedPatch_Id column.
    /// </summary>
    private const int IdColumnIndex = 0;
    /// <summary>
    /// Defines the index of the InstallState column.
    /// </summary>
    private const int InstallStateColumnIndex = 1;
    /// <summary>
    /// Defines the index of the Language column.
    /// </summary>
    private const int LanguageColumnIndex = 2;
    /// <summary>
    /// Defines the index of the Patch_Id column.
    /// </summary>
    private const int PatchIdColumnIndex = 3;
    /// <summary>
    /// Defines the index of the ScanMachine_Id column.
    /// </summary>
    private const int ScanMachineIdColumnIndex = 4;

    #endregion

    #region Constructors

    public DetectedPatchAccessor()
    {
    }

    #endregion
    
    #region Properties

    internal long Id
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
    /// The DetectedPatch installation state.
    /// </summary>
    internal byte InstallState
    {
        get
        {
            return _data.InstallState.Value;
        }
        set
        {
            _data.InstallState = value;
        }
    }

    /// <summary>
    /// The DetectedPatch language ID.
    /// </summary>
    internal int? Language
    {
        get
        {
            return _data.Language;
        }
        set
        {
            _data.Language = value;
        }
    }

    /// <summary>
    /// The Patch ID.
    /// </summary>
    internal Guid PatchId
    {
        get
        {
            return _data.PatchId.Value;
        }
        set
        {
            _data.PatchId = value;
        }
    }

    /// <summary>
    /// The ScanMachine ID.
    /// </summary>
    internal int ScanMachineId
    {
        get
        {
            return _data.ScanMachineId.Value;
        }
        set
        {
            _data.ScanMachineId = value;
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Initializes an instance of DetectedPatchAccessor
    /// with the provided data reader.
    /// </summary>
    /// <param name="reader">The reader to initialize with.</param>
    protected override void Bind(SqlDataReader reader)
    {
        if (reader == null)
            throw new ArgumentNullException("reader");

        _data.Id = reader.GetInt64(IdColumnIndex);
        _data.InstallState = reader.GetByte(InstallStateColumnIndex);
        _data.Language = reader.IsDBNull(LanguageColumnIndex) ? (Int32?)null : reader.GetInt32(LanguageColumnIndex);
        _data.PatchId = reader.GetGuid(PatchIdColumnIndex);
        _data.ScanMachineId = reader.GetInt32(ScanMachineIdColumnIndex);
    }

    /// <summary>
    /// Checks whether not null columns do not have any null value.
    /// </summary>
    /// <returns>Empty array if all not null fields do not have null value otherwise an array
    /// with the names of fields (columns) that have null values.</returns>
    protected override string[] ValidateNullFields()
    {
        List<string> nullFields = new List<String>();

        if (false == _data.InstallState.HasValue)
            nullFields.Add("InstallState");

        if (false == _data.PatchId.HasValue)
            nullFields.Add("PatchId");

        if (false == _data.ScanMachineId.HasValue)
            nullFields.Add("ScanMachineId");
            return nullFields.ToArray();
    }

        /// <summary>
        /// Structure holding field values of the accessor.
        /// </summary>
        internal struct DataCapsule
        {
                /// <summary>
                /// The ID of the DetectedPatch.
                /// </summary>
                internal Int64? Id;
                /// <summary>
                /// The DetectedPatch installation state.
                /// </summary>
                internal byte? InstallState;
                /// <summary>
                /// The DetectedPatch language ID.
                /// </summary>
                internal Int32? Language;
                /// <summary>
                /// The Patch ID.
                /// </summary>
                internal Guid? PatchId;
                /// <summary>
                /// The ScanMachine ID.
                /// </summary>
                internal Int32? ScanMachineId;
        }

    #endregion
    #region SqlDataRecord creation

    /// <summary>
    /// The SqlMetaData array used to create SqlDataRecords.
    /// </summary>
    private static SqlMetaData[] _metadata = { 
        new SqlMetaData("Id", SqlDbType.BigInt),
        new SqlMetaData("InstallState", SqlDbType.TinyInt),
        new SqlMetaData("Language", SqlDbType.Int),
        new SqlMetaData("PatchId", SqlDbType.UniqueIdentifier),
        new SqlMetaData("ScanMachineId", SqlDbType.Int) };

    /// <summary>
    /// Converts an accessor to a SqlDataRecord used for TVP purposes.
    /// </summary>
    /// <returns>A SqlDataRecord equvalent of the accessor.</returns>
    internal SqlDataRecord ToSqlDataRecord()
    {
        var dataRecord = new SqlDataRecord(_metadata);
        if (_data.Id.HasValue)
            dataRecord.SetInt64(0, _data.Id.Value);

        dataRecord.SetByte(1, _data.InstallState.Value);

        if (_data.Language.HasValue)
            dataRecord.SetInt32(2, _data.Language.Value);

        dataRecord.SetGuid(3, _data.PatchId.Value);

        dataRecord.SetInt32(4, _data.ScanMachineId.Value);

        return dataRecord;
    }
    #endregion
  } // End class.
} // End namespace.
