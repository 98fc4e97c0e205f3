namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'MissingPatchesByAgeRange' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class MissingPatchesByAgeRangeAccessor : ReadOnlyAccessorBase
    {
        
        internal MissingPatchesByAgeRangeAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the RisingRiskCount column.
        /// </summary>
        private const int RisingRiskCountColumnIndex = 0;
        
        /// <summary>
        /// Ordinal for the IncreasingRiskCount column.
        /// </summary>
        private const int IncreasingRiskCountColumnIndex = 1;
        
        /// <summary>
        /// Ordinal for the HighRiskCount column.
        /// </summary>
        private const int HighRiskCountColumnIndex = 2;
        
        /// <summary>
        /// Ordinal for the CriticalRiskCount column.
        /// </summary>
        private const int CriticalRiskCountColumnIndex = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="MissingPatchesByAgeRangeAccessor"/> class.
        /// </summary>
        public MissingPatchesByAgeRangeAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="MissingPatchesByAgeRangeAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal int? RisingRiskCount;
            
            internal int? IncreasingRiskCount;
            
            internal int? HighRiskCount;
            
            internal int? CriticalRiskCount;
        }

        #region Properties

        internal int RisingRiskCount
        {
            get { return _data.RisingRiskCount.Value; }
        }

        internal int IncreasingRiskCount
        {
            get { return _data.IncreasingRiskCount.Value; }
        }

        internal int HighRiskCount
        {
            get { return _data.HighRiskCount.Value; }
        }

        internal int CriticalRiskCount
        {
            get { return _data.CriticalRiskCount.Value; }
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
            _data.RisingRiskCount = reader.GetInt32(RisingRiskCountColumnIndex);
            _data.IncreasingRiskCount = reader.GetInt32(IncreasingRiskCountColumnIndex);
            _data.HighRiskCount = reader.GetInt32(HighRiskCountColumnIndex);
            _data.CriticalRiskCount = reader.GetInt32(CriticalRiskCountColumnIndex);
        }
        #endregion
    }
}
