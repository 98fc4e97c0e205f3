namespace MELRERO.Data.Protect.Patches.DbAccess
{
    #region Using Directives
    using System;
    using System.CodeDom.Compiler;
    using System.Data;
    using System.Data.SqlClient;

    using MELRERO.Data.DbAccessLayer;
    #endregion

    /// <summary>
    /// A generated class that accesses a row from a SELECT statement or stored procedure.
    /// </summary>
    [GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class PatchDetailAccessor : ReadOnlyAccessorBase
    {
        #region Publics

        #region Constructors

        /// <summary>
        /// Initializes this accessor.
        /// </summary>
        public PatchDetailAccessor()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The strongly typed table columns.
        /// </summary>
        #region Table Column Accessors

        /// <summary>
        /// Gets Kb.
        /// </summary>
        internal string Kb
        {
            get { return this._data.Kb; }
        }

        /// <summary>
        /// Gets BulletinId.
        /// </summary>
        internal string BulletinId
        {
            get { return this._data.BulletinId; }
        }

        /// <summary>
        /// Gets PatchId.
        /// </summary>
        internal int PatchId
        {
            get { return this._data.PatchId.Value; }
        }

        /// <summary>
        /// Gets PatchType.
        /// </summary>
        internal Nullable<int> PatchType
        {
            get { return this._data.PatchType; }
        }

        /// <summary>
        /// Gets IsServicePack.
        /// </summary>
        internal bool IsServicePack
        {
            get { return this._data.IsServicePack.Value; }
        }

        /// <summary>
        /// Gets IavaId.
        /// </summary>
        internal string IavaId
        {
            get { return this._data.IavaId; }
        }

        /// <summary>
        /// Gets VendorSeverity.
        /// </summary>
        internal Nullable<byte> VendorSeverity
        {
            get { return this._data.VendorSeverity; }
        }

        /// <summary>
        /// Gets ProductLevelId.
        /// </summary>
        internal int ProductLevelId
        {
            get { return this._data.ProductLevelId.Value; }
        }

        /// <summary>
        /// Gets ProductName.
        /// </summary>
        internal string ProductName
        {
            get { return this._data.ProductName; }
        }

        /// <summary>
        /// Gets ProductUid.
        /// </summary>
        internal Nullable<Guid> ProductUid
        {
            get { return this._data.ProductUid; }
        }

        /// <summary>
        /// Gets ServicePackOrdinal.
        /// </summary>
        internal Nullable<int> ServicePackOrdinal
        {
            get { return this._data.ServicePackOrdinal; }
        }

        /// <summary>
        /// Gets ServicePackName.
        /// </summary>
        internal string ServicePackName
        {
            get { return this._data.ServicePackName; }
        }

        /// <summary>
        /// Gets Comment.
        /// </summary>
        internal string Comment
        {
            get { return this._data.Comment; }
        }

        /// <summary>
        /// Gets CalvavexComment.
        /// </summary>
        internal string CalvavexComment
        {
            get { return this._data.CalvavexComment; }
        }

        /// <summary>
        /// Gets PspplID.
        /// </summary>
        internal int PspplID
        {
            get { return this._data.PspplID.Value; }
        }

        /// <summary>
        /// Gets IsCustom.
        /// </summary>
        internal bool IsCustom
        {
            get { return this._data.IsCustom.Value; }
        }

        /// <summary>
        /// Gets PatchUid.
        /// </summary>
        internal Nullable<Guid> PatchUid
        {
            get { return this._data.PatchUid; }
        }

        /// <summary>
        /// Gets LastRevisedOn.
        /// </summary>
        internal Nullable<DateTime> LastRevisedOn
        {
            get { return this._data.LastRevisedOn; }
        }

        #endregion

        #endregion

        #endregion

        #region Protecteds

        /// <summary>
        /// Binds the current row.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            this._data.Kb = reader.GetString(KbColumnIndex);
            this._data.BulletinId = reader.GetString(BulletinIdColumnIndex);
            this._data.PatchId = reader.GetInt32(PatchIdColumnIndex);
            this._data.PatchType = (reader.IsDBNull(PatchTypeColumnIndex) ? (Nullable<int>)null : reader.GetInt32(PatchTypeColumnIndex));
            this._data.IsServicePack = reader.GetBoolean(IsServicePackColumnIndex);
            this._data.IavaId = (reader.IsDBNull(IavaIdColumnIndex) ? null : reader.GetString(IavaIdColumnIndex));
            this._data.VendorSeverity = (reader.IsDBNull(VendorSeverityColumnIndex) ? (Nullable<byte>)null : reader.GetByte(VendorSeverityColumnIndex));
            this._data.ProductLevelId = reader.GetInt32(ProductLevelIdColumnIndex);
            this._data.ProductName = reader.GetString(ProductNameColumnIndex);
            this._data.ProductUid = (reader.IsDBNull(ProductUidColumnIndex) ? (Nullable<Guid>)null : reader.GetGuid(ProductUidColumnIndex));
            this._data.ServicePackOrdinal = (reader.IsDBNull(ServicePackOrdinalColumnIndex) ? (Nullable<int>)null : reader.GetInt32(ServicePackOrdinalColumnIndex));
            this._data.ServicePackName = reader.GetString(ServicePackNameColumnIndex);
            this._data.Comment = (reader.IsDBNull(CommentColumnIndex) ? null : reader.GetString(CommentColumnIndex));
            this._data.CalvavexComment = (reader.IsDBNull(CalvavexCommentColumnIndex) ? null : reader.GetString(CalvavexCommentColumnIndex));
            this._data.PspplID = reader.GetInt32(PspplIDColumnIndex);
            this._data.IsCustom = reader.GetBoolean(IsCustomColumnIndex);
            this._data.PatchUid = (reader.IsDBNull(PatchUidColumnIndex) ? (Nullable<Guid>)null : reader.GetGuid(PatchUidColumnIndex));
            this._data.LastRevisedOn = (reader.IsDBNull(LastRevisedOnColumnIndex) ? (Nullable<DateTime>)null : reader.GetDateTime(LastRevisedOnColumnIndex));
        }

        #endregion

        #region Privates

        #region Columns

        /// <summary>
        /// Kb column.
        /// </summary>
        private const int KbColumnIndex = 0;

        /// <summary>
        /// BulletinId column.
        /// </summary>
        private const int BulletinIdColumnIndex = 1;

        /// <summary>
        /// PatchId column.
        /// </summary>
        private const int PatchIdColumnIndex = 2;

        /// <summary>
        /// PatchType column.
        /// </summary>
        private const int PatchTypeColumnIndex = 3;

        /// <summary>
        /// IsServicePack column.
        /// </summary>
        private const int IsServicePackColumnIndex = 4;

        /// <summary>
        /// IavaId column.
        /// </summary>
        private const int IavaIdColumnIndex = 5;

        /// <summary>
        /// VendorSeverity column.
        /// </summary>
        private const int VendorSeverityColumnIndex = 6;

        /// <summary>
        /// ProductLevelId column.
        /// </summary>
        private const int ProductLevelIdColumnIndex = 7;

        /// <summary>
        /// ProductName column.
        /// </summary>
        private const int ProductNameColumnIndex = 8;

        /// <summary>
        /// ProductUid column.
        /// </summary>
        private const int ProductUidColumnIndex = 9;

        /// <summary>
        /// ServicePackOrdinal column.
        /// </summary>
        private const int ServicePackOrdinalColumnIndex = 10;

        /// <summary>
        /// ServicePackName column.
        /// </summary>
        private const int ServicePackNameColumnIndex = 11;

        /// <summary>
        /// Comment column.
        /// </summary>
        private const int CommentColumnIndex = 12;

        /// <summary>
        /// CalvavexComment column.
        /// </summary>
        private const int CalvavexCommentColumnIndex = 13;

        /// <summary>
        /// PspplID column.
        /// </summary>
        private const int PspplIDColumnIndex = 14;

        /// <summary>
        /// IsCustom column.
        /// </summary>
        private const int IsCustomColumnIndex = 15;

        /// <summary>
        /// PatchUid column.
        /// </summary>
        private const int PatchUidColumnIndex = 16;

        /// <summary>
        /// LastRevisedOn column.
        /// </summary>
        private const int LastRevisedOnColumnIndex = 17;

        #endregion

        #endregion

        #region Internals

        /// <summary>
        /// The storage.
        /// </summary>
        internal PatchDetailAccessor.DataCapsule _data;

        /// <summary>
        /// Data.
        /// </summary>
        internal struct DataCapsule
        {
            internal string Kb;

            internal string BulletinId;

            internal Nullable<int> PatchId;

            internal Nullable<int> PatchType;

            internal Nullable<bool> IsServicePack;

            internal string IavaId;

            internal Nullable<byte> VendorSeverity;

            internal Nullable<int> ProductLevelId;

            internal string ProductName;

            internal Nullable<Guid> ProductUid;

            internal Nullable<int> ServicePackOrdinal;

            internal string ServicePackName;

            internal string Comment;

            internal string CalvavexComment;

            internal Nullable<int> PspplID;

            internal Nullable<bool> IsCustom;

            internal Nullable<Guid> PatchUid;

            internal Nullable<DateTime> LastRevisedOn;
        }

        #endregion
    }
}
