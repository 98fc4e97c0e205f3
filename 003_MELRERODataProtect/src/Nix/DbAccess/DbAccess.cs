#pragma warning disable 1591

namespace MELRERO.Data.Protect.Nix.DbAccess {
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;
  using System.Text;
  using Microsoft.SqlServer.Server;
  using MELRERO.Data.DbAccessLayer;

  /// <summary>
  /// Data class for PatchScanConfiguration persist manager.
  /// </summary>
  [GeneratedCode("DbalGenerator", "2.19.34467.0")]
  internal sealed class PatchScanConfigurationKey : KeyBase {
    private readonly Int32 _id;

    internal PatchScanConfigurationKey(Int32 id) {
      _id = id;
    }

    internal Int32 Id { get { return _id; } }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override String ToString() {
      return String.Format(CultureInfo.InvariantCulture, @"Id='{0}'", _id);
    }
  }

  [GeneratedCode("DbalGenerator", "2.19.34467.0")]
  internal sealed class PatchScanConfigurationAccessor : AccessorBase {
    internal DataCapsule _data;
    private const Int32 NumberOfColumns = 10;

    #region Column Indexes
    private const Int32 IdColumnIndex = 0;
    private const Int32 NameColumnIndex = 1;
    private const Int32 DescriptionColumnIndex = 2;
    private const Int32 CreatedByColumnIndex = 3;
    private const Int32 PathColumnIndex = 4;
    private const Int32 IsSystemColumnIndex = 5;
    private const Int32 PartIdColumnIndex = 6;
    private const Int32 PatchTypesColumnIndex = 7;
    private const Int32 SecurityPatchSeveritiesColumnIndex = 8;
    private const Int32 VersionColumnIndex = 9;
    internal const Int32 NameLength = 100;
    internal const Int32 DescriptionLength = 255;
    internal const Int32 CreatedByLength = 256;
    internal const Int32 PathLength = 500;
    #endregion

    /// <summary>
    /// Constructor for PatchScanConfiguration.
    /// </summary>
    public PatchScanConfigurationAccessor()
      : base(NumberOfColumns) {
    }

    #region Properties

    internal Int32 Id { get { return _data.Id.Value; } set { _data.Id = value; } }

    internal String Name { get { return _data.Name; } set { Validation.ValidateParameter(value, "Name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); } }

    internal String Description { get { return _data.Description; } set { Validation.ValidateNullableParameter(value, "Description", DescriptionLength); _data.Description = value; SetFieldModified(DescriptionColumnIndex); } }

    internal String CreatedBy { get { return _data.CreatedBy; } set { Validation.ValidateParameter(value, "CreatedBy", CreatedByLength); _data.CreatedBy = value; SetFieldModified(CreatedByColumnIndex); } }

    internal String Path { get { return _data.Path; } set { Validation.ValidateNullableParameter(value, "Path", PathLength); _data.Path = value; SetFieldModified(PathColumnIndex); } }

    internal Boolean IsSystem { get { return _data.IsSystem.Value; } set { _data.IsSystem = value; SetFieldModified(IsSystemColumnIndex); } }

    internal Guid PartId { get { return _data.PartId.Value; } set { _data.PartId = value; SetFieldModified(PartIdColumnIndex); } }

    internal Byte PatchTypes { get { return _data.PatchTypes.Value; } set { _data.PatchTypes = value; SetFieldModified(PatchTypesColumnIndex); } }

    internal Byte SecurityPatchSeverities { get { return _data.SecurityPatchSeverities.Value; } set { _data.SecurityPatchSeverities = value; SetFieldModified(SecurityPatchSeveritiesColumnIndex); } }

    internal Byte[] Version { get { return _data.Version; } set { _data.Version = value; } }
    #endregion

    #region IsModifiedMethods
    /// <summary>
    /// Indicates whether object's Name is modified after this object is created or not.
    /// </summary>
    internal Boolean IsNameModified() {
      return GetFieldModified(NameColumnIndex);
    }

    /// <summary>
    /// Indicates whether object's Description is modified after this object is created or not.
    /// </summary>
    internal Boolean IsDescriptionModified() {
      return GetFieldModified(DescriptionColumnIndex);
    }

    /// <summary>
    /// Indicates whether object's CreatedBy is modified after this object is created or not.
    /// </summary>
    internal Boolean IsCreatedByModified() {
      return GetFieldModified(CreatedByColumnIndex);
    }

    /// <summary>
    /// Indicates whether object's Path is modified after this object is created or not.
    /// </summary>
    internal Boolean IsPathModified() {
      return GetFieldModified(PathColumnIndex);
    }

    /// <summary>
    /// Indicates whether object's IsSystem is modified after this object is created or not.
    /// </summary>
    internal Boolean IsIsSystemModified() {
      return GetFieldModified(IsSystemColumnIndex);
    }

    /// <summary>
    /// Indicates whether object's PartId is modified after this object is created or not.
    /// </summary>
    internal Boolean IsPartIdModified() {
      return GetFieldModified(PartIdColumnIndex);
    }

    /// <summary>
    /// Indicates whether object's PatchTypes is modified after this object is created or not.
    /// </summary>
    internal Boolean IsPatchTypesModified() {
      return GetFieldModified(PatchTypesColumnIndex);
    }

    /// <summary>
    /// Indicates whether object's SecurityPatchSeverities is modified after this object is created or not.
    /// </summary>
    internal Boolean IsSecurityPatchSeveritiesModified() {
      return GetFieldModified(SecurityPatchSeveritiesColumnIndex);
    }
    #endregion

    /// <summary>
    /// Binds data to the accessor.
    /// </summary>
    /// <param name="reader">An instance of SqlDataReader.</param>
    protected override void Bind(System.Data.SqlClient.SqlDataReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      _data.Id = reader.GetInt32(IdColumnIndex);
      _data.Name = reader.GetString(NameColumnIndex);
      _data.Description = reader.IsDBNull(DescriptionColumnIndex) ? null : reader.GetString(DescriptionColumnIndex);
      _data.CreatedBy = reader.GetString(CreatedByColumnIndex);
      _data.Path = reader.IsDBNull(PathColumnIndex) ? null : reader.GetString(PathColumnIndex);
      _data.IsSystem = reader.GetBoolean(IsSystemColumnIndex);
      _data.PartId = reader.GetGuid(PartIdColumnIndex);
      _data.PatchTypes = reader.GetByte(PatchTypesColumnIndex);
      _data.SecurityPatchSeverities = reader.GetByte(SecurityPatchSeveritiesColumnIndex);
      _data.Version = (Byte[])reader.GetValue(VersionColumnIndex);
    }
    /// <summary>
    /// Identify null fields in the accessor.
    /// </summary>
    protected override String[] ValidateNullFields() {
      List<String> nullFields = new List<String>();

      if (_data.Name == null) { nullFields.Add("Name"); }
      if (_data.CreatedBy == null) { nullFields.Add("CreatedBy"); }
      if (_data.IsSystem == null) { nullFields.Add("IsSystem"); }
      if (_data.PartId == null) { nullFields.Add("PartId"); }
      if (_data.PatchTypes == null) { nullFields.Add("PatchTypes"); }
      if (_data.SecurityPatchSeverities == null) { nullFields.Add("SecurityPatchSeverities"); }

      return nullFields.ToArray();
    }
    /// <summary>
    /// Storage capsule for accessor data.
    /// </summary>
    internal struct DataCapsule {
      #pragma warning disable 1591
      internal Int32? Id;
      internal String Name;
      internal String Description;
      internal String CreatedBy;
      internal String Path;
      internal Boolean? IsSystem;
      internal Guid? PartId;
      internal Byte? PatchTypes;
      internal Byte? SecurityPatchSeverities;
      internal Byte[] Version;
    } // End struct
  } // End of dba accessor class
} // MELRERO.Data.Protect.Nix.DbAccess
