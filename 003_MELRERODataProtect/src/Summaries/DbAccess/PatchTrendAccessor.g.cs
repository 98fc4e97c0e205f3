namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'PatchTrend' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchTrendAccessor : ReadOnlyAccessorBase
    {
        
        internal PatchTrendAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the AssessedOn column.
        /// </summary>
        private const int AssessedOnColumnIndex = 0;
        
        /// <summary>
        /// Ordinal for the InstalledPatchCount column.
        /// </summary>
        private const int InstalledPatchCountColumnIndex = 1;
        
        /// <summary>
        /// Ordinal for the MissingPatchCount column.
        /// </summary>
        private const int MissingPatchCountColumnIndex = 2;
        
        /// <summary>
        /// Ordinal for the MissingServicePackCount column.
        /// </summary>
        private const int MissingServicePackCountColumnIndex = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchTrendAccessor"/> class.
        /// </summary>
        public PatchTrendAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="PatchTrendAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal DateTime? AssessedOn;
            
            internal int? InstalledPatchCount;
            
            internal int? MissingPatchCount;
            
            internal int? MissingServicePackCount;
        }

        #region Properties

        internal DateTime AssessedOn
        {
            get { return _data.AssessedOn.Value; }
        }

        internal int InstalledPatchCount
        {
            get { return _data.InstalledPatchCount.Value; }
        }

        internal int MissingPatchCount
        {
            get { return _data.MissingPatchCount.Value; }
        }

        internal int MissingServicePackCount
        {
            get { return _data.MissingServicePackCount.Value; }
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
            _data.AssessedOn = reader.GetDateTime(AssessedOnColumnIndex);
            _data.InstalledPatchCount = reader.GetInt32(InstalledPatchCountColumnIndex);
            _data.MissingPatchCount = reader.GetInt32(MissingPatchCountColumnIndex);
            _data.MissingServicePackCount = reader.GetInt32(MissingServicePackCountColumnIndex);
        }
        #endregion
    }
}
