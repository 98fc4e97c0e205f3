#pragma warning disable 1591

namespace MELRERO.Data.Protect.DbAccess {
    
    /// <summary>
    /// There are no comments for NCharSelectionAccessor in the schema.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class NCharSelectionAccessor : global::MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase {
        /// <summary>
        /// Name is read with GetString, so a NULL in column 0 throws when binding.
        /// </summary>
        internal DataCapsule _data;
        
        private const int NameColumnIndex = 0;
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public NCharSelectionAccessor() {
        }
        
        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        internal string Name {
            get {
                return _data.Name;
            }
        }
        
        /// <summary>
        /// Binds a single string column at ordinal 0.
        /// </summary>
        protected override void Bind(global::System.Data.SqlClient.SqlDataReader reader) {
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            _data.Name = reader.GetString(NameColumnIndex);
        }

        internal struct DataCapsule {
            internal string Name;
        }
    }
}

#pragma warning restore 1591
