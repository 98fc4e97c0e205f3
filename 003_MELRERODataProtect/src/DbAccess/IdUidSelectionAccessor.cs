#pragma warning disable 1591

namespace MELRERO.Data.Protect.DbAccess {
    
    /// <summary>
    /// There are no comments for IdUidSelectionAccessor in the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class IdUidSelectionAccessor : global::MELRERO.Data.DbAccessLayer.MutableAccessorBase {
        
        /// <summary>
        /// NumberOfColumns and the order in _metadata must match the server's table type column
        /// order, Id then Uid.
        /// </summary>
        private const int NumberOfColumns = 2;
        
        private const int IdColumnIndex = 0;
        
        private const int UidColumnIndex = 1;
        
        /// <summary>
        /// Shared metadata for every record this class builds. The names and SQL types define the
        /// table-valued parameter row that is sent.
        /// </summary>
        private static global::Microsoft.SqlServer.Server.SqlMetaData[] _metadata = {
            new global::Microsoft.SqlServer.Server.SqlMetaData("Id", global::System.Data.SqlDbType.Int),
            new global::Microsoft.SqlServer.Server.SqlMetaData("Uid", global::System.Data.SqlDbType.UniqueIdentifier)};
        
        internal DataCapsule _data;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public IdUidSelectionAccessor() {
        }
        
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        internal int Id {
            get {
                return _data.Id.Value;
            }
            set {
                _data.Id = value;
            }
        }
        
        /// <summary>
        /// There are no comments for Uid in the schema.
        /// </summary>
        internal System.Guid Uid {
            get {
                return _data.Uid.Value;
            }
            set {
                _data.Uid = value;
            }
        }
        
        /// <summary>
        /// Transfers SqlDataReader data into an instance of this class
        /// </summary>
        /// <param name="reader">A data reader with cursor in a valid position</param>
        protected override void Bind(global::System.Data.SqlClient.SqlDataReader reader) {
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.Uid = reader.GetGuid(UidColumnIndex);
        }
        
        /// <summary>
        /// Reports each field that is still unset, so a partly filled row can be rejected before it
        /// is sent.
        /// </summary>
        protected override string[] ValidateNullFields() {
            global::System.Collections.Generic.List<string> nullColumns = new global::System.Collections.Generic.List<string>();
            if ((_data.Id == null)) {
               nullColumns.Add("Id");
            }
            if ((_data.Uid == null)) {
               nullColumns.Add("Uid");
            }
            return nullColumns.ToArray();
        }

        /// <summary>
        /// The casts throw InvalidOperationException if Id or Uid was never set, so set both or
        /// check ValidateNullFields first.
        /// </summary>
        internal global::Microsoft.SqlServer.Server.SqlDataRecord ToSqlDataRecord() {
            global::Microsoft.SqlServer.Server.SqlDataRecord record = new global::Microsoft.SqlServer.Server.SqlDataRecord(_metadata);
            record.SetInt32(0, (int)_data.Id);
            record.SetGuid(1, (global::System.Guid)_data.Uid);
            return record;
        }
        
        internal struct DataCapsule {
            internal global::System.Nullable<int> Id;
            internal global::System.Nullable<System.Guid> Uid;
        }
    }
}

#pragma warning restore 1591
