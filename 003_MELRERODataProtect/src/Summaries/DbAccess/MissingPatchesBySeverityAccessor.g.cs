namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'MissingPatchesBySeverity' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class MissingPatchesBySeverityAccessor : ReadOnlyAccessorBase
    {
        
        internal MissingPatchesBySeverityAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the Severity column.
        /// </summary>
        private const int SeverityColumnIndex = 0;
        
        /// <summary>
        /// Ordinal for the MissingPatches column.
        /// </summary>
        private const int MissingPatchesColumnIndex = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingPatchesBySeverityAccessor"/> class.
        /// </summary>
        public MissingPatchesBySeverityAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="MissingPatchesBySeverityAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal byte? Severity;
            
            internal int? MissingPatches;
        }

        #region Properties

        internal byte Severity
        {
            get { return _data.Severity.Value; }
        }

        internal int MissingPatches
        {
            get { return _data.MissingPatches.Value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Binds data from the database into this accessor.
        /// </summary>
        /// <param name="reader">
        /// The reader to read from.
        /// </param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Set the values for retrieved props
            _data.Severity = reader.GetByte(SeverityColumnIndex);
            _data.MissingPatches = reader.GetInt32(MissingPatchesColumnIndex);
        }
        #endregion
    }
}
