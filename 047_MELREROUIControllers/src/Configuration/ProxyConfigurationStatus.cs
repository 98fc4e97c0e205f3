/*
 * Four proxy configuration outcomes, numbered from zero in declaration order.
 */
namespace MELRERO.UI.Controllers.Configuration
{
    public enum ProxyConfigurationStatus
    {
        NotNeeded,
        Configured,
        ConfigurationFailed,
        Misconfigured
    }
}
