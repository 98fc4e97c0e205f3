namespace MELRERO.Data.Protect.Scans.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using Microsoft.SqlServer.Server;

    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Definition of the ScanMachineDomain Accessor
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ScanMachineDomainAccessor : ReadOnlyAccessorBase
    {
        /// <summary>
        /// Data for the accessor instance
        /// </summary>
        internal DataCapsule _data;

        /// <summary>
        /// Column Ordinal value for the Name column
        /// </summary>
        private const int NameColumnIndex = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScanMachineDomainAccessor"/> class.
        /// </summary>
        public ScanMachineDomainAccessor()
            : base()
        {
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        internal string Name
        {
            get
            {
                return _data.Name;
            }
        }

        /// <summary>
        /// Binds data from reader, to the private "_data" members.
        /// </summary>
        /// <param name="reader">An initialized SqlDataReader. Base classes are responsible for the database access and creation of the
        /// reader.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            _data.Name = reader.IsDBNull(0) ? null : reader.GetString(0);
        }

        /// <summary>
        /// Definition of the Data capsule.
        /// </summary>
        internal struct DataCapsule
        {
            /// <summary>
            /// Data storage for Name.
            /// </summary>
            internal string Name;
        }
    }
}
