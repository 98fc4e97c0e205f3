namespace MELRERO.Data.Protect.Scans.DbAccess
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    using Microsoft.SqlServer.Server;

    using MELRERO.Data.DbAccessLayer;

    /// <summary>
    /// Definition of the PatchProductFilter Accessor
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchProductFilterAccessor : MutableAccessorBase
    {
        /// <summary>
        /// Data for the accessor instance
        /// </summary>
        internal DataCapsule _data;

        /// <summary>
        /// Number of columns that will be seen in a SqlDataReader result set.
        /// </summary>
        private const int NumberOfColumns = 5;

        /// <summary>
        /// Column Ordinal value for the Id column
        /// </summary>
        private const int IdColumnIndex = 0;

        /// <summary>
        /// Column Ordinal value for the ScanTemplateId column
        /// </summary>
        private const int ScanTemplateIdColumnIndex = 1;

        /// <summary>
        /// Column Ordinal value for the CatalogId column
        /// </summary>
        private const int CatalogIdColumnIndex = 2;

        /// <summary>
        /// Column Ordinal value for the Type column
        /// </summary>
        private const int TypeColumnIndex = 3;

        /// <summary>
        /// Column Ordinal value for the IsIncluded column
        /// </summary>
        private const int IsIncludedColumnIndex = 4;

        private static SqlMetaData[] _metadata = new SqlMetaData[]
        {
                new SqlMetaData("id", SqlDbType.Int),
                new SqlMetaData("scanTemplateId", SqlDbType.Int),
                new SqlMetaData("catalogId", SqlDbType.Int),
                new SqlMetaData("type", SqlDbType.TinyInt),
                new SqlMetaData("isIncluded", SqlDbType.Bit),
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchProductFilterAccessor"/> class.
        /// </summary>
        public PatchProductFilterAccessor()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the Id to the value stored in the _data structure.
        /// </summary>
        internal int Id
        {
            get
            {
                return _data.Id.Value;
            }

            set
            {
                _data.Id = value;
            }
        }

        /// <summary>
        /// Gets or sets the ScanTemplateId to the value stored in the _data structure.
        /// </summary>
        internal int ScanTemplateId
        {
            get
            {
                return _data.ScanTemplateId.Value;
            }

            set
            {
                _data.ScanTemplateId = value;
            }
        }

        /// <summary>
        /// Gets or sets the CatalogId to the value stored in the _data structure.
        /// </summary>
        internal int CatalogId
        {
            get
            {
                return _data.CatalogId.Value;
            }

            set
            {
                _data.CatalogId = value;
            }
        }

        /// <summary>
        /// Gets or sets the Type to the value stored in the _data structure.
        /// </summary>
        internal byte Type
        {
            get
            {
                return _data.Type.Value;
            }

            set
            {
                _data.Type = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsIncluded to the value stored in the _data structure.
        /// </summary>
        internal bool IsIncluded
        {
            get
            {
                return _data.IsIncluded.Value;
            }

            set
            {
                _data.IsIncluded = value;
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

            _data.Id = reader.GetInt32(0);
            _data.ScanTemplateId = reader.GetInt32(1);
            _data.CatalogId = reader.GetInt32(2);
            _data.Type = reader.GetByte(3);
            _data.IsIncluded = reader.GetBoolean(4);
        }

        /// <summary>
        /// Checks that the non-nullable columns from the reader are not DB NULL.
        /// </summary>
        /// <returns>An list of the null fields.</returns>
        protected override string[] ValidateNullFields()
        {
            var problemFields = new List<string>();

            if (_data.ScanTemplateId == null)
            {
                problemFields.Add("scanTemplateId");
            }

            if (_data.CatalogId == null)
            {
                problemFields.Add("catalogId");
            }

            if (_data.Type == null)
            {
                problemFields.Add("type");
            }

            if (_data.IsIncluded == null)
            {
                problemFields.Add("isIncluded");
            }

            return problemFields.ToArray();
        }

        internal SqlDataRecord ToSqlDataRecord()
        {
            var record = new SqlDataRecord(_metadata);

            // Id is an identity column. If it has a valid value, set it.
            if (_data.Id.HasValue)
            {
                record.SetInt32(0, _data.Id.Value);
            }

            record.SetInt32(1, _data.ScanTemplateId.Value);
            record.SetInt32(2, _data.CatalogId.Value);
            record.SetByte(3, _data.Type.Value);
            record.SetBoolean(4, _data.IsIncluded.Value);

            return record;
        }

        /// <summary>
        /// Definition of the Data capsule.
        /// </summary>
        internal struct DataCapsule
        {
            /// <summary>
            /// Data storage for Id.
            /// </summary>
            internal int? Id;

            /// <summary>
            /// Data storage for ScanTemplateId.
            /// </summary>
            internal int? ScanTemplateId;

            /// <summary>
            /// Data storage for CatalogId.
            /// </summary>
            internal int? CatalogId;

            /// <summary>
            /// Data storage for Type.
            /// </summary>
            internal byte? Type;

            /// <summary>
            /// Data storage for IsIncluded.
            /// </summary>
            internal bool? IsIncluded;
        }
    }
}
