namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'PatchPlatformStatistics' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchPlatformStatisticsAccessor : ReadOnlyAccessorBase
    {
        
        internal PatchPlatformStatisticsAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the OSType column.
        /// </summary>
        private const int OSTypeColumnIndex = 0;
        
        /// <summary>
        /// Ordinal for the AgentPatchAssessmentCount column.
        /// </summary>
        private const int AgentPatchAssessmentCountColumnIndex = 1;
        
        /// <summary>
        /// Ordinal for the AgentlessPatchAssessmentCount column.
        /// </summary>
        private const int AgentlessPatchAssessmentCountColumnIndex = 2;
        
        /// <summary>
        /// Ordinal for the UnmanagedCount column.
        /// </summary>
        private const int UnmanagedCountColumnIndex = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchPlatformStatisticsAccessor"/> class.
        /// </summary>
        public PatchPlatformStatisticsAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="PatchPlatformStatisticsAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal byte? OSType;
            
            internal int? AgentPatchAssessmentCount;
            
            internal int? AgentlessPatchAssessmentCount;
            
            internal int? UnmanagedCount;
        }

        #region Properties

        internal byte OSType
        {
            get { return _data.OSType.Value; }
        }

        internal int AgentPatchAssessmentCount
        {
            get { return _data.AgentPatchAssessmentCount.Value; }
        }

        internal int AgentlessPatchAssessmentCount
        {
            get { return _data.AgentlessPatchAssessmentCount.Value; }
        }

        internal int UnmanagedCount
        {
            get { return _data.UnmanagedCount.Value; }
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
            _data.OSType = reader.GetByte(OSTypeColumnIndex);
            _data.AgentPatchAssessmentCount = reader.GetInt32(AgentPatchAssessmentCountColumnIndex);
            _data.AgentlessPatchAssessmentCount = reader.GetInt32(AgentlessPatchAssessmentCountColumnIndex);
            _data.UnmanagedCount = reader.GetInt32(UnmanagedCountColumnIndex);
        }
        #endregion
    }
}
