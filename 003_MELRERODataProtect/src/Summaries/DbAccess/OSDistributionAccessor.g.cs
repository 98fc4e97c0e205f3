namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'OSDistribution' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class OSDistributionAccessor : ReadOnlyAccessorBase
    {
        
        internal OSDistributionAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the Occurrences column.
        /// </summary>
        private const int OccurrencesColumnIndex = 0;
        
        /// <summary>
        /// Ordinal for the Name column.
        /// </summary>
        private const int NameColumnIndex = 1;
        
        /// <summary>
        /// Ordinal for the ProductLevel column.
        /// </summary>
        private const int ProductLevelColumnIndex = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="OSDistributionAccessor"/> class.
        /// </summary>
        public OSDistributionAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="OSDistributionAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal int? Occurrences;
            
            internal string Name;
            
            internal string ProductLevel;
        }

        #region Properties

        internal int Occurrences
        {
            get { return _data.Occurrences.Value; }
        }

        internal string Name
        {
            get { return _data.Name; }
        }

        internal string ProductLevel
        {
            get { return _data.ProductLevel; }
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
            _data.Occurrences = reader.GetInt32(OccurrencesColumnIndex);
            _data.Name = reader.GetString(NameColumnIndex);
            _data.ProductLevel = reader.IsDBNull(ProductLevelColumnIndex) ? null : reader.GetString(ProductLevelColumnIndex);
        }
        #endregion
    }
}
