/*
 * Levels a product filter can apply at, from vendor to single product; None is zero.
 */
namespace MELRERO.Engines.Policy.Capabilities.Patch {
    public enum ProductFilterType {
        None = 0,
        Vendor = 1,
        Family = 2,
        Version = 3,
        Product = 4,
    }
}
