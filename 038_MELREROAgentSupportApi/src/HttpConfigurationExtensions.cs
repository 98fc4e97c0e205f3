/*
 * Installs the agent-support resolver on a Web API configuration, wrapping whatever resolver was
 * already set so that other services still resolve. All three stores are required, and a null one
 * is rejected before the configuration is touched.
 */
using MELRERO.Agent.Common;
using MELRERO.Core;
using System.Web.Http;

namespace MELRERO.AgentSupport.Api
{
    public static class HttpConfigurationExtensions
    {
        public static void ConfigureAgentSupportDependencies(this HttpConfiguration config, IRegistrationServiceStore registrationStore, ISupportServiceStore stateStore, IResultServiceStore resultServiceStore)
        {
            Argument.NotNull(config, nameof(config));
            Argument.NotNull(registrationStore, nameof(registrationStore));
            Argument.NotNull(stateStore, nameof(stateStore));
            Argument.NotNull(resultServiceStore, nameof(resultServiceStore));

            // Captured before replacement. A resolver assigned after this call would replace the
            // wrapper, and the agent controllers would lose their wiring.
            var inner = config.DependencyResolver;

            config.DependencyResolver = new DependencyResolver(inner, registrationStore, stateStore, resultServiceStore);
        }
    }
}
