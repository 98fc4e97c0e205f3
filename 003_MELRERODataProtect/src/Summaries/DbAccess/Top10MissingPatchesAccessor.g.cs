namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'Top10MissingPatches' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class Top10MissingPatchesAccessor : ReadOnlyAccessorBase
    {
        
        internal Top10MissingPatchesAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the NotificationName column.
        /// </summary>
        private const int NotificationNameColumnIndex = 0;
        
        /// <summary>
        /// Ordinal for the MissingOccurrences column.
        /// </summary>
        private const int MissingOccurrencesColumnIndex = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="Top10MissingPatchesAccessor"/> class.
        /// </summary>
        public Top10MissingPatchesAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="Top10MissingPatchesAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal string NotificationName;
            
            internal int? MissingOccurrences;
        }

        #region Properties

        internal string NotificationName
        {
            get { return _data.NotificationName; }
        }

        internal int MissingOccurrences
        {
            get { return _data.MissingOccurrences.Value; }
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
            _data.NotificationName = reader.GetString(NotificationNameColumnIndex);
            _data.MissingOccurrences = reader.GetInt32(MissingOccurrencesColumnIndex);
        }
        #endregion
    }
}
