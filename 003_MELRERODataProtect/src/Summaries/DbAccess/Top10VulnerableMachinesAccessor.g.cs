namespace MELRERO.Data.Protect.Summaries.DbAccess
{
    using System.CodeDom.Compiler;
    using System;
    using MELRERO.Data.DbAccessLayer;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    
    
    /// <summary>
    /// Accessor for retrieving data from the 'Top10VulnerableMachines' table.
    /// </summary>
    [GeneratedCodeAttribute("DbalGenerator", "2.19.34467.0")]
    internal sealed class Top10VulnerableMachinesAccessor : ReadOnlyAccessorBase
    {
        
        internal Top10VulnerableMachinesAccessor.DataCapsule _data;
        
        /// <summary>
        /// Ordinal for the SmachName column.
        /// </summary>
        private const int SmachNameColumnIndex = 0;
        
        /// <summary>
        /// Ordinal for the MissingPatches column.
        /// </summary>
        private const int MissingPatchesColumnIndex = 1;
        
        /// <summary>
        /// Ordinal for the MissingServicePacks column.
        /// </summary>
        private const int MissingServicePacksColumnIndex = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="Top10VulnerableMachinesAccessor"/> class.
        /// </summary>
        public Top10VulnerableMachinesAccessor()
            : 
                base()
        {
        }

        /// <summary>
        /// Defines the data necessary for an <see cref="Top10VulnerableMachinesAccessor"/>.
        /// </summary>
        internal struct DataCapsule
        {
            
            internal string SmachName;
            
            internal int? MissingPatches;
            
            internal int? MissingServicePacks;
        }

        #region Properties

        internal string SmachName
        {
            get { return _data.SmachName; }
        }

        internal int MissingPatches
        {
            get { return _data.MissingPatches.Value; }
        }

        internal int MissingServicePacks
        {
            get { return _data.MissingServicePacks.Value; }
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
            _data.SmachName = reader.GetString(SmachNameColumnIndex);
            _data.MissingPatches = reader.GetInt32(MissingPatchesColumnIndex);
            _data.MissingServicePacks = reader.GetInt32(MissingServicePacksColumnIndex);
        }
        #endregion
    }
}
