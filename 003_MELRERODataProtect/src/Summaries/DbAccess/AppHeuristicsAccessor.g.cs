namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'Heuristics' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class AppHeuristicsAccessor : ReadOnlyAccessorBase
    {
        
        internal AppHeuristicsAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the ScanCount column.
        /// </summary>
        private const int ScanCountColumnIndex = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppHeuristicsAccessor"/> class.
        /// </summary>
        public AppHeuristicsAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="AppHeuristicsAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal int? ScanCount;
        }

        #region Properties

        internal int ScanCount
        {
            get { return _data.ScanCount.Value; }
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
            _data.ScanCount = reader.GetInt32(ScanCountColumnIndex);
        }
        #endregion
    }
}
