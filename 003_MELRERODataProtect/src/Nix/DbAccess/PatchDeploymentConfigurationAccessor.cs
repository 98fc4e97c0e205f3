using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Nix.DbAccess
{
    /// <summary>
    /// Describes how to access fields and classify columns for the Nix.PatchDeploymentConfiguration object.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDeploymentConfigurationAccessor : AccessorBase
    {
        #region Member fields and constructor
        internal DataCapsule _data;

        private const int NumberOfColumns = 10;

        private const int IdColumnIndex = 0;
        private const int NameColumnIndex = 1;
        private const int DescriptionColumnIndex = 2;
        private const int CreatedByColumnIndex = 3;
        private const int PathColumnIndex = 4;
        private const int IsSystemColumnIndex = 5;
        private const int PartIdColumnIndex = 6;
        private const int DeployOnlyExplicitVersionColumnIndex = 7;
        private const int PostDeployRebootColumnIndex = 8;
        private const int VersionColumnIndex = 9;

        internal const int NameLength = 100;
        internal const int DescriptionLength = 255;
        internal const int CreatedByLength = 256;
        internal const int PathLength = 500;

        /// <summary>
        /// Constructor
        /// </summary>
        public PatchDeploymentConfigurationAccessor() : base(NumberOfColumns)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the contents of the Id field in the capsule.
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
        /// Gets or sets the contents of the Name field in the capsule.
        /// </summary>
        internal string Name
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
        /// Gets or sets the contents of the Description field in the capsule.
        /// </summary>
        internal string Description
        {
            get
            {
                return _data.Description;
            }

            set
            {
                Validation.ValidateNullableParameter(value, "Description", DescriptionLength);
                _data.Description = value;
                SetFieldModified(DescriptionColumnIndex);
            }
        }

        /// <summary>
        /// Gets or sets the contents of the CreatedBy field in the capsule.
        /// </summary>
        internal string CreatedBy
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
        /// Gets or sets the contents of the Path field in the capsule.
        /// </summary>
        internal string Path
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
        /// Gets or sets the contents of the IsSystem field in the capsule.
        /// </summary>
        internal bool IsSystem
        {
            get
            {
                return _data.IsSystem.Value;
            }

            set
            {
                _data.IsSystem = value;
                SetFieldModified(IsSystemColumnIndex);
            }
        }

        /// <summary>
        /// Gets or sets the contents of the PartId field in the capsule.
        /// </summary>
        internal Guid PartId
        {
            get
            {
                return _data.PartId.Value;
            }

            set
            {
                _data.PartId = value;
                SetFieldModified(PartIdColumnIndex);
            }
        }

        /// <summary>
        /// Gets or sets the contents of the DeployOnlyExplicitVersion field in the capsule.
        /// </summary>
        internal bool DeployOnlyExplicitVersion
        {
            get
            {
                return _data.DeployOnlyExplicitVersion.Value;
            }

            set
            {
                _data.DeployOnlyExplicitVersion = value;
                SetFieldModified(DeployOnlyExplicitVersionColumnIndex);
            }
        }

        /// <summary>
        /// Gets or sets the contents of the PostDeployReboot field in the capsule.
        /// </summary>
        internal bool PostDeployReboot
        {
            get
            {
                return _data.PostDeployReboot.Value;
            }

            set
            {
                _data.PostDeployReboot = value;
                SetFieldModified(PostDeployRebootColumnIndex);
            }
        }

        /// <summary>
        /// Gets or sets the contents of the Version field in the capsule.
        /// </summary>
        internal byte[] Version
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

        /// <summary>
        /// Returns whether the Name field has been modified since it was last persisted.
        /// </summary>
        /// <returns>Whether the Name field has been modified since it was last persisted.</returns>
        internal bool IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }

        /// <summary>
        /// Returns whether the Description field has been modified since it was last persisted.
        /// </summary>
        /// <returns>Whether the Description field has been modified since it was last persisted.</returns>
        internal bool IsDescriptionModified()
        {
            return GetFieldModified(DescriptionColumnIndex);
        }

        /// <summary>
        /// Returns whether the CreatedBy field has been modified since it was last persisted.
        /// </summary>
        /// <returns>Whether the CreatedBy field has been modified since it was last persisted.</returns>
        internal bool IsCreatedByModified()
        {
            return GetFieldModified(CreatedByColumnIndex);
        }

        /// <summary>
        /// Returns whether the Path field has been modified since it was last persisted.
        /// </summary>
        /// <returns>Whether the Path field has been modified since it was last persisted.</returns>
        internal bool IsPathModified()
        {
            return GetFieldModified(PathColumnIndex);
        }

        /// <summary>
        /// Returns whether the IsSystem field has been modified since it was last persisted.
        /// </summary>
        /// <returns>Whether the IsSystem field has been modified since it was last persisted.</returns>
        internal bool IsIsSystemModified()
        {
            return GetFieldModified(IsSystemColumnIndex);
        }

        /// <summary>
        /// Returns whether the PartId field has been modified since it was last persisted.
        /// </summary>
        /// <returns>Whether the PartId field has been modified since it was last persisted.</returns>
        internal bool IsPartIdModified()
        {
            return GetFieldModified(PartIdColumnIndex);
        }

        /// <summary>
        /// Returns whether the DeployOnlyExplicitVersion field has been modified since it was last persisted.
        /// </summary>
        /// <returns>Whether the DeployOnlyExplicitVersion field has been modified since it was last persisted.</returns>
        internal bool IsDeployOnlyExplicitVersionModified()
        {
            return GetFieldModified(DeployOnlyExplicitVersionColumnIndex);
        }

        /// <summary>
        /// Returns whether the PostDeployReboot field has been modified since it was last persisted.
        /// </summary>
        /// <returns>Whether the PostDeployReboot field has been modified since it was last persisted.</returns>
        internal bool IsPostDeployRebootModified()
        {
            return GetFieldModified(PostDeployRebootColumnIndex);
        }
        #endregion 

        #region Private methods
        /// <summary>
        /// Binds the values read while iterating over a sqlDataReader to a specific capsule,
        /// which gets loaded into the accessor instance.
        /// </summary>
        protected override void Bind(SqlDataReader reader)
        {
            if (null == reader)
                throw new ArgumentNullException("reader");

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.Description = reader.IsDBNull(DescriptionColumnIndex) ? null : reader.GetString(DescriptionColumnIndex);
            _data.CreatedBy = reader.GetString(CreatedByColumnIndex);
            _data.Path = reader.IsDBNull(PathColumnIndex) ? null : reader.GetString(PathColumnIndex);
            _data.IsSystem = reader.GetBoolean(IsSystemColumnIndex);
            _data.PartId = reader.GetGuid(PartIdColumnIndex);
            _data.DeployOnlyExplicitVersion = reader.GetBoolean(DeployOnlyExplicitVersionColumnIndex);
            _data.PostDeployReboot = reader.GetBoolean(PostDeployRebootColumnIndex);
            _data.Version = (byte[])reader.GetValue(VersionColumnIndex);
        }

        /// <summary>
        /// Lists all fields with null values which are not set to be nullable in the database layer. 
        /// </summary>
        protected override string[] ValidateNullFields()
        {
            List<string> list = new List<string>();

            if (null == _data.Name) list.Add("Name"); 
            if (null == _data.CreatedBy) list.Add("CreatedBy"); 
            if (!(_data.IsSystem.HasValue)) list.Add("IsSystem"); 
            if (!(_data.PartId.HasValue)) list.Add("PartId"); 
            if (!(_data.DeployOnlyExplicitVersion.HasValue)) list.Add("DeployOnlyExplicitVersion"); 
            if (!(_data.PostDeployReboot.HasValue)) list.Add("PostDeployReboot"); 

            return list.ToArray();
        }
        #endregion
        #region Internal structures
        internal struct DataCapsule {
            internal Nullable<System.Int32> Id;
            internal string Name;
            internal string Description;
            internal string CreatedBy;
            internal string Path;
            internal Nullable<System.Boolean> IsSystem;
            internal Nullable<System.Guid> PartId;
            internal Nullable<System.Boolean> DeployOnlyExplicitVersion;
            internal Nullable<System.Boolean> PostDeployReboot;
            internal byte[] Version;
        } // struct DataCapsule
        #endregion
    }
}
