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
    }
}
