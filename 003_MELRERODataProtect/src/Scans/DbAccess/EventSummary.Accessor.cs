using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Scans.DbAccess
{
    /// <summary>
    /// This is an accessor class to perform operations on a specific object (e.g. for database views).
    /// This class contains accessor methods/properties for each column in the row of a database.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class EventSummaryAccessor : ReadOnlyAccessorBase
    {
        /// <summary>
        /// The internal storage
        /// </summary>
        internal DataCapsule _data;

        /// <summary>
        /// Values are retrieved from these indexes in a SqlDataReader.
        /// </summary>
        private const int ItemTypeColumnIndex = 0;
        private const int ApplicationTypeColumnIndex = 1;
        private const int ScanIDColumnIndex = 2;
        private const int ScanDateColumnIndex = 3;
        private const int ScanUserColumnIndex = 4;
        private const int ScanNameColumnIndex = 5;
        private const int SourceTypeColumnIndex = 6;
        private const int MachinesColumnIndex = 7;
        private const int ExportedOnColumnIndex = 8;
        private const int IsExportCompleteColumnIndex = 9;

        /// <summary>
        /// Default initializing constructor
        /// </summary>
        public EventSummaryAccessor()
            : base()
        {
        }

        /// <summary>
        /// Gets the value for ItemType.
        /// </summary>
        internal int ItemType
        {
            get { return _data.ItemType.Value; }
        }

        /// <summary>
        /// Gets the value for ApplicationType.
        /// </summary>
        internal byte ApplicationType
        {
            get { return _data.ApplicationType.Value; }
        }

        /// <summary>
        /// Gets the value for ScanID.
        /// </summary>
        internal int ScanID
        {
            get { return _data.ScanID.Value; }
        }

        /// <summary>
        /// Gets the value for ScanDate.
        /// </summary>
        internal DateTime ScanDate
        {
            get { return _data.ScanDate.Value; }
        }

        /// <summary>
        /// Gets the value for ScanUser.
        /// </summary>
        internal string ScanUser
        {
            get { return _data.ScanUser; }
        }

        /// <summary>
        /// Gets the value for ScanName.
        /// </summary>
        internal string ScanName
        {
            get { return _data.ScanName; }
        }

        /// <summary>
        /// Gets the value for SourceType.
		/// SourceType allows null reference.
        /// </summary>
        internal byte? SourceType
        {
            get { return _data.SourceType; }
        }

        /// <summary>
        /// Gets the value for Machines.
        /// </summary>
        internal int Machines
        {
            get { return _data.Machines.Value; }
        }

        /// <summary>
        /// Gets the value for ExportedOn.
		/// ExportedOn allows null reference.
        /// </summary>
        internal DateTime? ExportedOn
        {
            get { return _data.ExportedOn; }
        }

        /// <summary>
        /// Gets the value for IsExportComplete.
        /// </summary>
        internal bool IsExportComplete
        {
            get { return _data.IsExportComplete.Value; }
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

			_data.ItemType = reader.GetInt32(ItemTypeColumnIndex);
			_data.ApplicationType = reader.GetByte(ApplicationTypeColumnIndex);
			_data.ScanID = reader.GetInt32(ScanIDColumnIndex);
			_data.ScanDate = reader.GetDateTime(ScanDateColumnIndex);
			_data.ScanUser = reader.IsDBNull(ScanUserColumnIndex) ? null : reader.GetString(ScanUserColumnIndex);
			_data.ScanName = reader.IsDBNull(ScanNameColumnIndex) ? null : reader.GetString(ScanNameColumnIndex);
			_data.SourceType = reader.IsDBNull(SourceTypeColumnIndex) ? (byte?)null : reader.GetByte(SourceTypeColumnIndex);
			_data.Machines = reader.GetInt32(MachinesColumnIndex);
			_data.ExportedOn = reader.IsDBNull(ExportedOnColumnIndex) ? (DateTime?)null : reader.GetDateTime(ExportedOnColumnIndex);
			_data.IsExportComplete = reader.GetBoolean(IsExportCompleteColumnIndex);
		}

        /// <summary>
        /// The data store. These are populated after every read operation based on what column values are brought in.
        /// Every property in this class uses this data structure for its functions.
        /// </summary>
        internal struct DataCapsule
        {
            internal int? ItemType;
            internal byte? ApplicationType;
            internal int? ScanID;
            internal DateTime? ScanDate;
            internal string ScanUser;
            internal string ScanName;
            internal byte? SourceType;
            internal int? Machines;
            internal DateTime? ExportedOn;
            internal bool? IsExportComplete;
        }
    }
}
