#pragma warning disable 1591  // Disable warning on missing comments.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.SqlServer;


namespace MELRERO.Data.Protect.Policies.DbAccess
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class ApprovedServicePackPartAccessor
        : AccessorBase
    {
        internal DataCapsule _data;

        // Table column indexes, not actual column positions!
        private const    int NumberOfColumns = 7;
        private const    int PartIdColumnIndex = 0;
        private const    int ServicePackGroupIdColumnIndex = 1;
        private const    int FlagsColumnIndex = 2;
        private const    int MaxServicePacksPerDayColumnIndex = 3;
        private const    int DownloadWindowMinutesColumnIndex = 4;
        private const    int NameColumnIndex = 5;
        private const    int VersionColumnIndex = 6;


        internal const int NameLength = 255;
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ApprovedServicePackPartAccessor()
            : base( NumberOfColumns )
        {
        }


        internal  Guid PartId
        {
            get { return _data.PartId.Value; }
            set { _data.PartId = value; }
        }
        internal  int? ServicePackGroupId
        {
            get { return _data.ServicePackGroupId; }
            set { _data.ServicePackGroupId = value; SetFieldModified( ServicePackGroupIdColumnIndex ); }
        }
        internal  short Flags
        {
            get { return _data.Flags.Value; }
            set { _data.Flags = value; SetFieldModified( FlagsColumnIndex ); }
        }
        internal  byte MaxServicePacksPerDay
        {
            get { return _data.MaxServicePacksPerDay.Value; }
            set { _data.MaxServicePacksPerDay = value; SetFieldModified( MaxServicePacksPerDayColumnIndex ); }
        }
        internal  int DownloadWindowMinutes
        {
            get { return _data.DownloadWindowMinutes.Value; }
            set { _data.DownloadWindowMinutes = value; SetFieldModified( DownloadWindowMinutesColumnIndex ); }
        }
        internal  string Name
        {
            get { return _data.Name; }
            set { Validation.ValidateParameter( value, "name", NameLength ); _data.Name = value; SetFieldModified( NameColumnIndex ); }
        }
        internal  Guid Version
        {
            get { return _data.Version.Value; }
            set { _data.Version = value; SetFieldModified( VersionColumnIndex ); }
        }

        internal bool IsServicePackGroupIdModified()
        {
            return GetFieldModified( ServicePackGroupIdColumnIndex );
        }
        internal bool IsFlagsModified()
        {
            return GetFieldModified( FlagsColumnIndex );
        }
        internal bool IsMaxServicePacksPerDayModified()
        {
            return GetFieldModified( MaxServicePacksPerDayColumnIndex );
        }
        internal bool IsDownloadWindowMinutesModified()
        {
            return GetFieldModified( DownloadWindowMinutesColumnIndex );
        }
        internal bool IsNameModified()
        {
            return GetFieldModified( NameColumnIndex );
        }
        internal bool IsVersionModified()
        {
            return GetFieldModified( VersionColumnIndex );
        }

        protected override void Bind( SqlDataReader reader )
        {
            if (reader == null)
            {
                throw new ArgumentNullException( "reader" );
            }

            _data.PartId = reader.GetGuid( PartIdColumnIndex );
            _data.ServicePackGroupId = reader.IsDBNull( ServicePackGroupIdColumnIndex ) ? (int?) null : reader.GetInt32( ServicePackGroupIdColumnIndex );
            _data.Flags = reader.GetInt16( FlagsColumnIndex );
            _data.MaxServicePacksPerDay = reader.GetByte( MaxServicePacksPerDayColumnIndex );
            _data.DownloadWindowMinutes = reader.GetInt32( DownloadWindowMinutesColumnIndex );
            _data.Name = reader.GetString( NameColumnIndex );
            _data.Version = reader.GetGuid( VersionColumnIndex );
        }

        protected override string[] ValidateNullFields()
        {
            var nullFields = new List<string>();

            if (!_data.PartId.HasValue)
            {
                nullFields.Add( "partId" );
            }
            if (!_data.Flags.HasValue)
            {
                nullFields.Add( "flags" );
            }
            if (!_data.MaxServicePacksPerDay.HasValue)
            {
                nullFields.Add( "maxServicePacksPerDay" );
            }
            if (!_data.DownloadWindowMinutes.HasValue)
            {
                nullFields.Add( "downloadWindowMinutes" );
            }
            if (_data.Name == null)
            {
                nullFields.Add( "name" );
            }
            if (!_data.Version.HasValue)
            {
                nullFields.Add( "version" );
            }

            return nullFields.ToArray();
        }

        internal struct DataCapsule
        {
            internal  Guid? PartId;
            internal  int? ServicePackGroupId;
            internal  short? Flags;
            internal  byte? MaxServicePacksPerDay;
            internal  int? DownloadWindowMinutes;
            internal  string Name;
            internal  Guid? Version;
        }
    }
}
#pragma warning restore 1591  // Restore warning on missing comments.
