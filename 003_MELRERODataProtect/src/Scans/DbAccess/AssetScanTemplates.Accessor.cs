using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Scans.DbAccess
{
    /// <summary>
    /// This is an accessor class to perform operations on a specific object.
    /// This class contains accessor methods/properties for each column in the row of a database.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class AssetScanTemplatesAccessor : AccessorBase
    {
        /// <summary>
        /// The internal storage
        /// </summary>
        internal DataCapsule _data;

        /// <summary>
        /// Values are retrieved from these indexes in a SqlDataReader.
        /// </summary>
        private const int NumberOfColumns = 9;
        private const int IdColumnIndex = 0;
        private const int NameColumnIndex = 1;
        private const int DescriptionColumnIndex = 2;
        private const int CreatorNameColumnIndex = 3;
        private const int SoftwareScanColumnIndex = 4;
        private const int HardwareScanColumnIndex = 5;
        private const int ScanAllHardwareColumnIndex = 6;
        private const int PartIdColumnIndex = 7;
        private const int VersionColumnIndex = 8;

        /// <summary>
        /// Constant field for inputs of variable unicode characters.
        /// </summary>
        internal const int NameLength = 255;
        internal const int DescriptionLength = 255;
        internal const int CreatorNameLength = 256;

        /// <summary>
        /// Default initializing constructor
        /// </summary>
        public AssetScanTemplatesAccessor()
            : base(NumberOfColumns)
        {
        }

        /// <summary>
        /// Gets/sets the value for Id.
        /// </summary>
        internal int Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        /// <summary>
        /// Gets/sets the value for Name.
        /// </summary>
        internal string Name
        {
            get { return _data.Name; }
			set
            {
                Validation.ValidateParameter(value, "name", NameLength);
                _data.Name = value;
				SetFieldModified(NameColumnIndex);
            }
        }

        /// <summary>
        /// Gets/sets the value for Description.
		/// Description allows null reference.
        /// </summary>
        internal string Description
        {
            get { return _data.Description; }
			set
            {
				Validation.ValidateNullableParameter(value, "description", DescriptionLength);
                _data.Description = value;
				SetFieldModified(DescriptionColumnIndex);
            }
        }

        /// <summary>
        /// Gets/sets the value for CreatorName.
        /// </summary>
        internal string CreatorName
        {
            get { return _data.CreatorName; }
			set
            {
                Validation.ValidateParameter(value, "creatorName", CreatorNameLength);
                _data.CreatorName = value;
				SetFieldModified(CreatorNameColumnIndex);
            }
        }

        /// <summary>
        /// Gets/sets the value for SoftwareScan.
        /// </summary>
        internal bool SoftwareScan
        {
            get { return _data.SoftwareScan.Value; }
            set
            {
                _data.SoftwareScan = value;
				SetFieldModified(SoftwareScanColumnIndex);
            }
        }

        /// <summary>
        /// Gets/sets the value for HardwareScan.
        /// </summary>
        internal bool HardwareScan
        {
            get { return _data.HardwareScan.Value; }
            set
            {
                _data.HardwareScan = value;
				SetFieldModified(HardwareScanColumnIndex);
            }
        }

        /// <summary>
        /// Gets/sets the value for ScanAllHardware.
        /// </summary>
        internal bool ScanAllHardware
        {
            get { return _data.ScanAllHardware.Value; }
            set
            {
                _data.ScanAllHardware = value;
				SetFieldModified(ScanAllHardwareColumnIndex);
            }
        }

        /// <summary>
        /// Gets/sets the value for PartId.
        /// </summary>
        internal Guid PartId
        {
            get { return _data.PartId.Value; }
            set
            {
                _data.PartId = value;
				SetFieldModified(PartIdColumnIndex);
            }
        }

        /// <summary>
        /// Gets/sets the value for Version.
        /// </summary>
        internal byte[] Version
        {
            get { return _data.Version; }
            set { _data.Version = value; }
        }

        /// <summary>
        /// Returns the modified status for Name.
        /// </summary>
        internal bool IsNameModified()
        {
            return GetFieldModified(NameColumnIndex);
        }

        /// <summary>
        /// Returns the modified status for Description.
        /// </summary>
        internal bool IsDescriptionModified()
        {
            return GetFieldModified(DescriptionColumnIndex);
        }

        /// <summary>
        /// Returns the modified status for CreatorName.
        /// </summary>
        internal bool IsCreatorNameModified()
        {
            return GetFieldModified(CreatorNameColumnIndex);
        }

        /// <summary>
        /// Returns the modified status for SoftwareScan.
        /// </summary>
        internal bool IsSoftwareScanModified()
        {
            return GetFieldModified(SoftwareScanColumnIndex);
        }

        /// <summary>
        /// Returns the modified status for HardwareScan.
        /// </summary>
        internal bool IsHardwareScanModified()
        {
            return GetFieldModified(HardwareScanColumnIndex);
        }

        /// <summary>
        /// Returns the modified status for ScanAllHardware.
        /// </summary>
        internal bool IsScanAllHardwareModified()
        {
            return GetFieldModified(ScanAllHardwareColumnIndex);
        }

        /// <summary>
        /// Returns the modified status for PartId.
        /// </summary>
        internal bool IsPartIdModified()
        {
            return GetFieldModified(PartIdColumnIndex);
        }

		/// <summary>
		/// Assigns the column values for a specific row into the accessor properties,
		/// using the DataReader instance passed.
		/// </summary>
		/// <param name="reader">An open, valid DataReader instance.</param>
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.Description = reader.IsDBNull(DescriptionColumnIndex) ? null : reader.GetString(DescriptionColumnIndex);
			_data.CreatorName = reader.GetString(CreatorNameColumnIndex);
			_data.SoftwareScan = reader.GetBoolean(SoftwareScanColumnIndex);
			_data.HardwareScan = reader.GetBoolean(HardwareScanColumnIndex);
			_data.ScanAllHardware = reader.GetBoolean(ScanAllHardwareColumnIndex);
			_data.PartId = reader.GetGuid(PartIdColumnIndex);
			_data.Version = (Byte [])reader.GetValue(VersionColumnIndex);
		}

        /// <summary>
        /// If any Mandatory fields are left unspecified, this method returns an array containing the database column names.
        /// </summary>
        /// <returns>An empty array indicates that all mandatory fields are populated and no exception will be thrown.
        /// The returned array should be checked to determine what validations have failed.</returns>
        protected override string[] ValidateNullFields()
        {
            List<string> lst = new List<string>();

            if (_data.Name == null)
                lst.Add("name");
            if (_data.CreatorName == null)
                lst.Add("creatorName");
            if (_data.SoftwareScan == null)
                lst.Add("softwareScan");
            if (_data.HardwareScan == null)
                lst.Add("hardwareScan");
            if (_data.ScanAllHardware == null)
                lst.Add("scanAllHardware");
            if (_data.PartId == null)
                lst.Add("partId");
            return lst.ToArray();
        }

        /// <summary>
        /// The data store. These are populated after every read operation based on what column values are brought in.
        /// Every property in this class uses this data structure for its functions.
        /// </summary>
        internal struct DataCapsule
        {
            internal int? Id;
            internal string Name;
            internal string Description;
            internal string CreatorName;
            internal bool? SoftwareScan;
            internal bool? HardwareScan;
            internal bool? ScanAllHardware;
            internal Guid? PartId;
            internal byte[] Version;
        }
    }
}
