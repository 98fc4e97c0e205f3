/*
 * Exposes one product entry of a service pack group as a thin view over its accessor. Every
 * property reads from that accessor and every setter writes straight into it, so changes land in
 * the row object that persistence code reaches through Accessor.
 */
using System;
using MELRERO.Data.Protect.ServicePacks.DbAccess;

namespace MELRERO.Data.Protect.ServicePacks
{
    public sealed class ServicePackGroupProduct
    {
        private readonly ServicePackGroupProductAccessor _accessor;

        internal ServicePackGroupProduct(ServicePackGroupProductAccessor accessor)
        {
            _accessor = accessor;
        }

        internal ServicePackGroupProductAccessor Accessor
        {
            get { return _accessor; }
        }

        public Guid CatalogProductUid
        {
            get { return _accessor.CatalogProductUid; }
        }

        /// <summary>
        /// Reports the accessor's own change state, so it reflects setter calls here only as far as
        /// the accessor tracks them.
        /// </summary>
        internal bool IsDirty
        {
            get { return _accessor.IsDirty(); }
        }

        public string SelectedServicePackName
        {
            get { return _accessor.SelectedServicePackName; }
            set { _accessor.SelectedServicePackName = value; }
        }

        public byte? SelectedServicePackOrdinal
        {
            get { return _accessor.SelectedServicePackOrdinal; }
            set { _accessor.SelectedServicePackOrdinal = value; }
        }

        public int ServicePackGroupId
        {
            get { return _accessor.ServicePackGroupId; }
            set { _accessor.ServicePackGroupId = value; }
        }

        public bool UseLatest
        {
            get { return _accessor.UseLatest; }
            set { _accessor.UseLatest = value; }
        }
    }
}
