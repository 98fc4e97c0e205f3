/*
 * Supplies the runtime license string assigned to each IPWorks component.
 */
namespace MELRERO.Net.Ssh
{
    internal static class IPWorksLicense
    {
        internal const string Value = "<IPWORKS_RUNTIME_LICENSE>";
    }
}
