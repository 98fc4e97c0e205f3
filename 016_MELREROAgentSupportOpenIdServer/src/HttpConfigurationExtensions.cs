using MELRERO.Core;
using System.Web.Http;
using System.Web.Http.Dependencies;

 
namespace MELRERO.AgentSupport.OpenIdServer
{
    /// <summary>
    /// OpenId Connect service settings for ASP.NET WEB API
    /// </summary>
    public static class HttpConfigurationExtensions
    {
        /// <summary>
        /// Returns modified ASP.NET WEB API configuration with OpenId Connect service settings
        /// </summary>
        /// <param name="httpConfiguration">ASP.NET WEB API configuration</param>
        /// <param name="openIdConfiguration">Information about the OpenId Connect service</param>
        /// <param name="clientValidator">OpenId Connect client validation service</param>
        /// <returns>Modified ASP.NET WEB API configuration with added OpenId Connect service settings</returns>
        public static HttpConfiguration ConfigureOpenIdServerDependencies(this HttpConfiguration httpConfiguration, OpenIdConfiguration openIdConfiguration, IClientValidator clientValidator)
        {
            // Only the HTTP configuration is checked here; null settings or validator surface
            // later, when a token request reaches the controller.
            Argument.NotNull(httpConfiguration, nameof(httpConfiguration));

            // The existing resolver is wrapped rather than replaced, so services it already
            // provides keep resolving; calling this twice wraps twice.
            httpConfiguration.DependencyResolver = new DependencyResolver(httpConfiguration.DependencyResolver, openIdConfiguration, clientValidator);
            return httpConfiguration;
        }
    }
}
