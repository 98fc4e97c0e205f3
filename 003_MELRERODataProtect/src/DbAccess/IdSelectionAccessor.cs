#pragma warning disable 1591

namespace MELRERO.Data.Protect.DbAccess {
    
    /// <summary>
    /// There are no comments for IdSelectionAccessor in the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class IdSelectionAccessor : global::MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase {
        
        /// <summary>
        /// Single int column at ordinal 0; a NULL value throws when binding.
        /// </summary>
        private const int IdColumnIndex = 0;
        
        internal DataCapsule _data;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public IdSelectionAccessor() {
        }
        
        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        internal int Id {
            get {
                return _data.Id.Value;
            }
        }
        
        /// <summary>
        /// Transfers SqlDataReader data into an instance of this class
        /// </summary>
        /// <param name="reader">A data reader with cursor in a valid position</param>
        protected override void Bind(global::System.Data.SqlClient.SqlDataReader reader) {
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            _data.Id = reader.GetInt32(IdColumnIndex);
        }

        internal struct DataCapsule {
            internal global::System.Nullable<int> Id;
        }
    }
}

#pragma warning restore 1591
