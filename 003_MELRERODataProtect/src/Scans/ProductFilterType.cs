namespace MELRERO.Data.Protect.Scans
{
    public enum ProductFilterType
    {
        /// <summary>
        /// None is implicitly 0, ahead of Vendor = 1.
        /// </summary>
        None,
        Vendor = 1,
        Family = 2,
        Version = 3,
        Product = 4,
        // The names the web API uses.
        VendorName = Vendor,
        FamilyName = Family,
        ProductName = Product,
        // The names the business objects use, in the order the scan engine takes the lists
        // (families, products, vendors, versions).
        NATIVE_WUA = Family,
        THIRD_PARTY = Product,
        FEATURED = Vendor,
        MICROSOFT_OTHER = Version,
    }
}
