using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.ServicePacks.DbAccess
{
    /// <summary>
    /// Instances of this class procide more detailed information about products that are contained within service pack
    /// groups. Service pack group product accessors are associated with the service pack group within which they are
    /// contained by the ServicePackGroupId property. Each product is joined to a specific Secure Transport catalog
    /// product through the use of its CatalogProductUid proeprty. Service packs may be selected by a name or ordinal
    /// value which may be specified in the corresponding serice pack name and ordinal properties. Lastly, service pack
    /// accessors can also be configured to always indicate that the the most up to date service pack version should be
    /// installed thrugh the UseLatest property.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
    internal sealed class ServicePackGroupProductAccessor : AccessorBase
    {
        #region Fields

        internal DataCapsule _data;

        private const int NumberOfColumns = 6;
        private const int IdColumnIndex = 0;
        private const int ServicePackGroupIdColumnIndex = 1;
        private const int CatalogProductUidColumnIndex = 2;
        private const int SelectedServicePackOrdinalColumnIndex = 3;
        private const int SelectedServicePackNameColumnIndex = 4;
        private const int UseLatestColumnIndex = 5;

        internal const int SelectedServicePackNameLength = 50;
        #endregion

        #region Constructors

        public ServicePackGroupProductAccessor() : base(NumberOfColumns) { }

        #endregion

        #region Properties

        internal int Id
        {
            get { return _data.Id.Value; }
            set { _data.Id = value; }
        }

        internal int ServicePackGroupId
        {
            get { return _data.ServicePackGroupId.Value; }
            set
            {
                _data.ServicePackGroupId = value;
                SetFieldModified(ServicePackGroupIdColumnIndex);
            }
        }

        internal Guid CatalogProductUid
        {
            get { return _data.CatalogProductUid.Value; }
            set
            {
                _data.CatalogProductUid = value;
                SetFieldModified(CatalogProductUidColumnIndex);
            }
        }

        /// <summary>
        /// Gets or sets the selected service pack level ordinal.
        /// <para />
        /// This ordinal value specifies the ordinal of the service pack within the product level, rather than the
        /// global service pack ordering, where the lower this ordinal value the earlier the service pack is released.
        /// A value of null indicates that no service pack ordinal is selected.
        /// </summary>
        internal byte? SelectedServicePackOrdinal
        {
            get { return _data.SelectedServicePackOrdinal; }
            set
            {
                _data.SelectedServicePackOrdinal = value;
                SetFieldModified(SelectedServicePackOrdinalColumnIndex);
            }
        }

        internal string SelectedServicePackName
        {
            get { return _data.SelectedServicePackName; }
            set
            {
                Validation.ValidateParameter(value, "selectedServicePackName", SelectedServicePackNameLength);

                _data.SelectedServicePackName = value;
                SetFieldModified(SelectedServicePackNameColumnIndex);
            }
        }

        internal bool UseLatest
        {
            get { return _data.UseLatest.Value; }
            set
            {
                _data.UseLatest = value;
                SetFieldModified(UseLatestColumnIndex);
            }
        }

        #endregion

        #region Methods

        internal bool IsServicePackGroupIdModified()
        { return GetFieldModified(ServicePackGroupIdColumnIndex); }

        internal bool IsCatalogProductUidModified()
        { return GetFieldModified(CatalogProductUidColumnIndex); }

        internal bool IsSelectedServicePackOrdinalModified()
        { return GetFieldModified(SelectedServicePackOrdinalColumnIndex); }

        internal bool IsSelectedServicePackNameModified()
        { return GetFieldModified(SelectedServicePackNameColumnIndex); }

        internal bool IsUseLatestModified()
        { return GetFieldModified(UseLatestColumnIndex); }

        protected override void Bind(SqlDataReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            _data.Id = reader.GetInt32(IdColumnIndex);
            _data.ServicePackGroupId = reader.GetInt32(ServicePackGroupIdColumnIndex);
            _data.CatalogProductUid = reader.GetGuid(CatalogProductUidColumnIndex);
            _data.SelectedServicePackOrdinal = reader.IsDBNull(SelectedServicePackOrdinalColumnIndex) ? default(byte?) : reader.GetByte(SelectedServicePackOrdinalColumnIndex);
            _data.SelectedServicePackName = reader.GetString(SelectedServicePackNameColumnIndex);
            _data.UseLatest = reader.GetBoolean(UseLatestColumnIndex);
        }

        protected override string[] ValidateNullFields()
        {
            var fields = new List<string>();

            if (!_data.ServicePackGroupId.HasValue)
                fields.Add("servicePackGroupId");
            if (!_data.CatalogProductUid.HasValue)
                fields.Add("catalogProductUid");
            if (_data.SelectedServicePackName == null)
                fields.Add("selectedServicePackName");
            if (!_data.UseLatest.HasValue)
                fields.Add("useLatest");

            return fields.ToArray();
        }

        #endregion

        #region DataCapsule

        internal struct DataCapsule
        {
            internal int? Id;
            internal int? ServicePackGroupId;
            internal Guid? CatalogProductUid;
            internal byte? SelectedServicePackOrdinal;
            internal string SelectedServicePackName;
            internal bool? UseLatest;
        }

        #endregion
    }
}
