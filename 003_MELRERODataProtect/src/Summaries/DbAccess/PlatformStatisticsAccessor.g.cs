namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'AgentVsAgentless' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class AgentVsAgentlessAccessor : ReadOnlyAccessorBase
    {
        
        internal AgentVsAgentlessAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the AgentCount column.
        /// </summary>
        private const int AgentCountColumnIndex = 0;
        
        /// <summary>
        /// Ordinal for the AgentlessCount column.
        /// </summary>
        private const int AgentlessCountColumnIndex = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentVsAgentlessAccessor"/> class.
        /// </summary>
        public AgentVsAgentlessAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="AgentVsAgentlessAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal int? AgentCount;
            
            internal int? AgentlessCount;
        }

        #region Properties

        internal int AgentCount
        {
            get { return _data.AgentCount.Value; }
        }

        internal int AgentlessCount
        {
            get { return _data.AgentlessCount.Value; }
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
            _data.AgentCount = reader.GetInt32(AgentCountColumnIndex);
            _data.AgentlessCount = reader.GetInt32(AgentlessCountColumnIndex);
        }
        #endregion
    }
}
