#pragma warning disable 1591

namespace MELRERO.Data.Protect.Machines.DbAccess {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.CodeDom.Compiler;
    using System.Security.Permissions;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using Microsoft.SqlServer.Server;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Services;

    
    [GeneratedCode("DbalGenerator", "2.19.34521.0")]
    internal sealed class DiscoveryFilterAccessor : AccessorBase {
        
        #region Properties

        internal int Id {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }
        internal string Name {
            get { return _data.Name; }
            set {
                Validation.ValidateNullableParameter(value, "name", NameLength);
                _data.Name = value;
                SetFieldModified(NameColumnIndex);
            }
        }
        internal int Type {
            get { return _data.Type.Value; }
            set {
                _data.Type = value;
                SetFieldModified(TypeColumnIndex);
            }
        }
        internal int DiscoveryGroupId {
            get { return _data.DiscoveryGroupId.Value; }
            set {
                _data.DiscoveryGroupId = value;
                SetFieldModified(DiscoveryGroupIdColumnIndex);
            }
        }
        internal int? ChildDiscoveryGroupId {
            get { return _data.ChildDiscoveryGroupId; }
            set {
                _data.ChildDiscoveryGroupId = value;
                SetFieldModified(ChildDiscoveryGroupIdColumnIndex);
            }
        }
        internal int? WebServicesPort {
            get { return _data.WebServicesPort; }
            set {
                _data.WebServicesPort = value;
                SetFieldModified(WebServicesPortColumnIndex);
            }
        }
        internal bool IncludeChildOU {
            get { return _data.IncludeChildOU.Value; }
            set {
                _data.IncludeChildOU = value;
                SetFieldModified(IncludeChildOUColumnIndex);
            }
        }
        internal bool IsExcluded {
            get { return _data.IsExcluded.Value; }
            set {
                _data.IsExcluded = value;
                SetFieldModified(IsExcludedColumnIndex);
            }
        }
        internal byte[] Version {
            get { return _data.Version; }
            set { _data.Version = value; }
        }
        internal string Note {
            get { return _data.Note; }
            set {
                Validation.ValidateNullableParameter(value, "note", NoteLength);
                _data.Note = value;
                SetFieldModified(NoteColumnIndex);
            }
        }
        
        internal bool IsNameModified() {
            return GetFieldModified(NameColumnIndex);
        }
        
        internal bool IsTypeModified() {
            return GetFieldModified(TypeColumnIndex);
        }
        
        internal bool IsDiscoveryGroupIdModified() {
            return GetFieldModified(DiscoveryGroupIdColumnIndex);
        }
        
        internal bool IsChildDiscoveryGroupIdModified() {
            return GetFieldModified(ChildDiscoveryGroupIdColumnIndex);
        }
        
        internal bool IsWebServicesPortModified() {
            return GetFieldModified(WebServicesPortColumnIndex);
        }
        
        internal bool IsIncludeChildOUModified() {
            return GetFieldModified(IncludeChildOUColumnIndex);
        }
        
        internal bool IsIsExcludedModified() {
            return GetFieldModified(IsExcludedColumnIndex);
        }
        
        internal bool IsNoteModified() {
            return GetFieldModified(NoteColumnIndex);
        }

        #endregion
        #region Methods

        protected override void Bind(SqlDataReader reader) {
            if (reader == null)
                throw new ArgumentNullException("reader");
            _data.Id = reader.GetInt32((int)IdColumnIndex);
            _data.Name = reader.IsDBNull((int)NameColumnIndex) ? null : reader.GetString((int)NameColumnIndex);
            _data.Type = reader.GetInt32((int)TypeColumnIndex);
            _data.DiscoveryGroupId = reader.GetInt32((int)DiscoveryGroupIdColumnIndex);
            _data.ChildDiscoveryGroupId = reader.IsDBNull((int)ChildDiscoveryGroupIdColumnIndex) ? (int?)null : reader.GetInt32((int)ChildDiscoveryGroupIdColumnIndex);
            _data.WebServicesPort = reader.IsDBNull((int)WebServicesPortColumnIndex) ? (int?)null : reader.GetInt32((int)WebServicesPortColumnIndex);
            _data.IncludeChildOU = reader.GetBoolean((int)IncludeChildOUColumnIndex);
            _data.IsExcluded = reader.GetBoolean((int)IsExcludedColumnIndex);
            _data.Version = (byte[])reader.GetValue((int)VersionColumnIndex);
            _data.Note = reader.IsDBNull((int)NoteColumnIndex) ? null : reader.GetString((int)NoteColumnIndex);
        }
        
        protected override string[] ValidateNullFields() {
            List<String> columns = new List<String>();
            if (!_data.Type.HasValue) columns.Add("type");
            if (!_data.DiscoveryGroupId.HasValue) columns.Add("discoveryGroupId");
            if (!_data.IncludeChildOU.HasValue) columns.Add("includeChildOU");
            if (!_data.IsExcluded.HasValue) columns.Add("isExcluded");
            return columns.ToArray();
        }
        
        internal SqlDataRecord ToSqlDataRecord() {
            SqlDataRecord record = new SqlDataRecord(_metadata);
            if (_data.Id.HasValue) {
                record.SetInt32(IdColumnIndex, _data.Id.Value);
            }
            if (_data.Name != null) {
                record.SetString(NameColumnIndex, _data.Name);
            }
            record.SetInt32(TypeColumnIndex, _data.Type.Value);
            record.SetInt32(DiscoveryGroupIdColumnIndex, _data.DiscoveryGroupId.Value);
            if (_data.ChildDiscoveryGroupId.HasValue) {
                record.SetInt32(ChildDiscoveryGroupIdColumnIndex, _data.ChildDiscoveryGroupId.Value);
            }
            if (_data.WebServicesPort.HasValue) {
                record.SetInt32(WebServicesPortColumnIndex, _data.WebServicesPort.Value);
            }
            record.SetBoolean(IncludeChildOUColumnIndex, _data.IncludeChildOU.Value);
            record.SetBoolean(IsExcludedColumnIndex, _data.IsExcluded.Value);
            record.SetValue(VersionColumnIndex, _data.Version);
            if (_data.Note != null) {
                record.SetString(NoteColumnIndex, _data.Note);
            }
            return record;
        }
        #endregion

        #region Constants

        private const int NumberOfColumns = 10;

        private const int IdColumnIndex = 0;
        private const int NameColumnIndex = 1;
        private const int TypeColumnIndex = 2;
        private const int DiscoveryGroupIdColumnIndex = 3;
        private const int ChildDiscoveryGroupIdColumnIndex = 4;
        private const int WebServicesPortColumnIndex = 5;
        private const int IncludeChildOUColumnIndex = 6;
        private const int IsExcludedColumnIndex = 7;
        private const int VersionColumnIndex = 8;
        private const int NoteColumnIndex = 9;

    internal const int NameLength = 4000;
    internal const int NoteLength = 100;

        #endregion    
        #region TVP
        private static SqlMetaData[] _metadata = new SqlMetaData[10] {
            new SqlMetaData("id",SqlDbType.Int),
            new SqlMetaData("name",SqlDbType.NVarChar,4000),
            new SqlMetaData("type",SqlDbType.Int),
            new SqlMetaData("discoveryGroupId",SqlDbType.Int),
            new SqlMetaData("childDiscoveryGroupId",SqlDbType.Int),
            new SqlMetaData("webServicesPort",SqlDbType.Int),
            new SqlMetaData("includeChildOU",SqlDbType.Bit),
            new SqlMetaData("isExcluded",SqlDbType.Bit),
            new SqlMetaData("version",SqlDbType.VarBinary,8),
            new SqlMetaData("note",SqlDbType.NVarChar,100),
        };
        #endregion 

        #region Capsule
        internal DataCapsule _data;
        internal struct DataCapsule {
            internal int? Id;
            internal string Name;
            internal int? Type;
            internal int? DiscoveryGroupId;
            internal int? ChildDiscoveryGroupId;
            internal int? WebServicesPort;
            internal bool? IncludeChildOU;
            internal bool? IsExcluded;
            internal byte[] Version;
            internal string Note;
        }
        #endregion

        public DiscoveryFilterAccessor() : base(NumberOfColumns) {
        }
    }
}
#pragma warning restore 1591
