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
    internal sealed class ApprovedPatchPartAccessor
        : AccessorBase
    {
        internal DataCapsule _data;

        // Table column indexes, not actual column positions!
        private const    int NumberOfColumns = 6;
        private const    int PartIdColumnIndex = 0;
        private const    int PatchGroupIdColumnIndex = 1;
        private const    int TypeColumnIndex = 2;
        private const    int DownloadWindowMinutesColumnIndex = 3;
        private const    int NameColumnIndex = 4;
        private const    int VersionColumnIndex = 5;


        internal const int NameLength = 255;
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ApprovedPatchPartAccessor()
            : base( NumberOfColumns )
        {
        }


        internal  Guid PartId
        {
            get { return _data.PartId.Value; }
            set { _data.PartId = value; }
        }
        internal  int? PatchGroupId
        {
            get { return _data.PatchGroupId; }
            set { _data.PatchGroupId = value; SetFieldModified( PatchGroupIdColumnIndex ); }
        }
        internal  int Type
        {
            get { return _data.Type.Value; }
            set { _data.Type = value; SetFieldModified( TypeColumnIndex ); }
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

        internal bool IsPatchGroupIdModified()
        {
            return GetFieldModified( PatchGroupIdColumnIndex );
        }
        internal bool IsTypeModified()
        {
            return GetFieldModified( TypeColumnIndex );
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
            _data.PatchGroupId = reader.IsDBNull( PatchGroupIdColumnIndex ) ? (int?) null : reader.GetInt32( PatchGroupIdColumnIndex );
            _data.Type = reader.GetInt32( TypeColumnIndex );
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
            if (!_data.Type.HasValue)
            {
                nullFields.Add( "type" );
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
            internal  int? PatchGroupId;
            internal  int? Type;
            internal  int? DownloadWindowMinutes;
            internal  string Name;
            internal  Guid? Version;
        }
    }
}
#pragma warning restore 1591  // Restore warning on missing comments.
