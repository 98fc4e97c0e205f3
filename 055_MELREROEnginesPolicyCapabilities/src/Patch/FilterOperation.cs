/*
 * Tells whether a scan covers the selected items, skips them, or covers all.
 */
namespace MELRERO.Engines.Policy.Capabilities.Patch {
    public enum FilterOperation {
        ScanSelected = 0,
        SkipSelected = 1,
        ScanAll = 2,
    }
}
