namespace MELRERO.Data.Protect.Patches.DbAccess
{
    using MELRERO.Data.DbAccessLayer;

    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Microsoft.SqlServer.Server;

    /// <summary>
    /// Provides data access services for the LinkPatchProduct table.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    public sealed class LinkPatchProductAccessor : AccessorBase
    {
        internal DataCapsule _data;
        private const int NumberOfColumns = 9;
        private const int PspplIDColumnIndex = 0;
        private const int PspplspplIDColumnIndex = 1;
        private const int PspplpatchIDColumnIndex = 2;
        private const int PspplAnnotationColumnIndex = 3;
        private const int PspplMSSeverityColumnIndex = 4;
        private const int PspplCalvavexCommentColumnIndex = 5;
        private const int CatalogPatchIdColumnIndex = 6;
        private const int PatchUidColumnIndex = 7;
        private const int LastRevisedOnColumnIndex = 8;

        /// <summary>
        ///   Maximum number of characters of PspplAnnotation.
        /// </summary>
        public const int PspplAnnotationLength = 4000;

        /// <summary>
        ///   Maximum number of characters of PspplCalvavexComment.
        /// </summary>
        public const int PspplCalvavexCommentLength = 4000;

        /// <summary>
        ///   Maximum number of characters of CatalogPatchId.
        /// </summary>
        public const int CatalogPatchIdLength = 200;

        
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkPatchProductAccessor"> class.
        /// </summary>
        public LinkPatchProductAccessor() : base(NumberOfColumns)
        {
        }

        /// <summary>
        /// PspplID.
        /// </summary>
        public int PspplID
        {
            get { return _data.PspplID.Value; }
            set { _data.PspplID = value; }
        }

        /// <summary>
        /// PspplspplID.
        /// </summary>
        public int PspplspplID
        {
            get { return _data.PspplspplID.Value; }
            set
            {
                _data.PspplspplID = value;
                SetFieldModified(PspplspplIDColumnIndex);
            }
        }

        /// <summary>
        /// PspplpatchID.
        /// </summary>
        public int PspplpatchID
        {
            get { return _data.PspplpatchID.Value; }
            set
            {
                _data.PspplpatchID = value;
                SetFieldModified(PspplpatchIDColumnIndex);
            }
        }

        /// <summary>
        /// PspplAnnotation.
        /// </summary>
        public string PspplAnnotation
        {
            get { return _data.PspplAnnotation; }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(value, "pspplAnnotation", 4000);
                _data.PspplAnnotation = value;
                SetFieldModified(PspplAnnotationColumnIndex);
            }
        }

        /// <summary>
        /// PspplMSSeverity.
        /// </summary>
        public byte? PspplMSSeverity
        {
            get { return _data.PspplMSSeverity; }
            set
            {
                _data.PspplMSSeverity = value;
                SetFieldModified(PspplMSSeverityColumnIndex);
            }
        }

        /// <summary>
        /// PspplCalvavexComment.
        /// </summary>
        public string PspplCalvavexComment
        {
            get { return _data.PspplCalvavexComment; }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(value, "pspplCalvavexComment", 4000);
                _data.PspplCalvavexComment = value;
                SetFieldModified(PspplCalvavexCommentColumnIndex);
            }
        }

        /// <summary>
        /// CatalogPatchId.
        /// </summary>
        public byte[] CatalogPatchId
        {
            get { return _data.CatalogPatchId; }
            set
            {
                MELRERO.Data.DbAccessLayer.Validation.ValidateNullableParameter(value, "catalogPatchId", CatalogPatchIdLength);
                _data.CatalogPatchId = value;
                SetFieldModified(CatalogPatchIdColumnIndex);
            }
        }

        /// <summary>
        /// PatchUid.
        /// </summary>
        public Guid? PatchUid
        {
            get { return _data.PatchUid; }
            set
            {
                _data.PatchUid = value;
                SetFieldModified(PatchUidColumnIndex);
            }
        }

        /// <summary>
        /// LastRevisedOn.
        /// </summary>
        public DateTime? LastRevisedOn
        {
            get { return _data.LastRevisedOn; }
            set
            {
                _data.LastRevisedOn = AccessorBase.Normalize(value);
                SetFieldModified(LastRevisedOnColumnIndex);
            }
        }

        internal bool IsPspplspplIDModified()
        {
            return GetFieldModified(PspplspplIDColumnIndex);
        }

        internal bool IsPspplpatchIDModified()
        {
            return GetFieldModified(PspplpatchIDColumnIndex);
        }

        internal bool IsPspplAnnotationModified()
        {
            return GetFieldModified(PspplAnnotationColumnIndex);
        }

        internal bool IsPspplMSSeverityModified()
        {
            return GetFieldModified(PspplMSSeverityColumnIndex);
        }

        internal bool IsPspplCalvavexCommentModified()
        {
            return GetFieldModified(PspplCalvavexCommentColumnIndex);
        }

        internal bool IsCatalogPatchIdModified()
        {
            return GetFieldModified(CatalogPatchIdColumnIndex);
        }

        internal bool IsPatchUidModified()
        {
            return GetFieldModified(PatchUidColumnIndex);
        }

        internal bool IsLastRevisedOnModified()
        {
            return GetFieldModified(LastRevisedOnColumnIndex);
        }

        internal struct DataCapsule
        {
            public Int32? PspplID;
            public Int32? PspplspplID;
            public Int32? PspplpatchID;
            public String PspplAnnotation;
            public Byte? PspplMSSeverity;
            public String PspplCalvavexComment;
            public Byte[] CatalogPatchId;
            public Guid? PatchUid;
            public DateTime? LastRevisedOn;
        }

        /// <summary>
        /// Binds the SqlDataReader column values to the accessor.
        /// </summary>
        /// <param name="reader">The SqlDataReader.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if(reader == null)
                throw new ArgumentNullException("reader");

            _data.PspplID = reader.GetInt32(PspplIDColumnIndex);
            _data.PspplspplID = reader.GetInt32(PspplspplIDColumnIndex);
            _data.PspplpatchID = reader.GetInt32(PspplpatchIDColumnIndex);
            _data.PspplAnnotation = reader.IsDBNull(PspplAnnotationColumnIndex) ? null : reader.GetString(PspplAnnotationColumnIndex);
            _data.PspplMSSeverity = reader.IsDBNull(PspplMSSeverityColumnIndex) ? (byte?) null : reader.GetByte(PspplMSSeverityColumnIndex);
            _data.PspplCalvavexComment = reader.IsDBNull(PspplCalvavexCommentColumnIndex) ? null : reader.GetString(PspplCalvavexCommentColumnIndex);
            _data.CatalogPatchId = reader.IsDBNull(CatalogPatchIdColumnIndex) ? null : (byte[]) reader.GetValue(CatalogPatchIdColumnIndex);
            _data.PatchUid = reader.IsDBNull(PatchUidColumnIndex) ? (Guid?) null : reader.GetGuid(PatchUidColumnIndex);
            _data.LastRevisedOn = reader.IsDBNull(LastRevisedOnColumnIndex) ? (DateTime?) null : reader.GetDateTime(LastRevisedOnColumnIndex);
        }

        /// <summary>
        /// Validates the null fields.
        /// </summary>
        /// <returns>Array of null field names.</returns>
        protected override String[] ValidateNullFields()
        {
            List<String> nullFieldNames = new List<String>();
            if(!_data.PspplspplID.HasValue)
                nullFieldNames.Add("pspplspplID");
            if(!_data.PspplpatchID.HasValue)
                nullFieldNames.Add("pspplpatchID");
            return nullFieldNames.ToArray();
        }


        
        /// <summary>
        /// Creates an <see cref="SqlDataRecord"/> from the <see cref="LinkPatchProductAccessor"/>.
        /// </summary>
        /// <returns><see cref="SqlDataRecord"/> object.</returns>
        public SqlDataRecord ToSqlDataRecord()
        {
            SqlDataRecord record = new SqlDataRecord(_metadata);

            if(_data.PspplID != null)
            {
                record.SetInt32(0, _data.PspplID.Value);
            }
            record.SetInt32(1, _data.PspplspplID.Value);
            record.SetInt32(2, _data.PspplpatchID.Value);
            if(_data.PspplAnnotation != null)
            {
                record.SetString(3, _data.PspplAnnotation);
            }
            if(_data.PspplMSSeverity != null)
            {
                record.SetByte(4, _data.PspplMSSeverity.Value);
            }
            if(_data.PspplCalvavexComment != null)
            {
                record.SetString(5, _data.PspplCalvavexComment);
            }
            if(_data.CatalogPatchId != null)
            {
                record.SetValue(6, _data.CatalogPatchId);
            }
            if(_data.PatchUid != null)
            {
                record.SetGuid(7, _data.PatchUid.Value);
            }
            if(_data.LastRevisedOn != null)
            {
                record.SetDateTime(8, _data.LastRevisedOn.Value);
            }

            return record;
        }

        private static SqlMetaData[] _metadata = new SqlMetaData[9]
        {
            new SqlMetaData("pspplID", SqlDbType.Int),
            new SqlMetaData("pspplspplID", SqlDbType.Int),
            new SqlMetaData("pspplpatchID", SqlDbType.Int),
            new SqlMetaData("pspplAnnotation", SqlDbType.NVarChar, 4000),
            new SqlMetaData("pspplMSSeverity", SqlDbType.TinyInt),
            new SqlMetaData("pspplCalvavexComment", SqlDbType.NVarChar, 4000),
            new SqlMetaData("catalogPatchId", SqlDbType.VarBinary, 200),
            new SqlMetaData("patchUid", SqlDbType.UniqueIdentifier),
            new SqlMetaData("lastRevisedOn", SqlDbType.DateTime),
        };
    }
}
