/*
 * Adapts the anonymous registration calls to RegistrationService. It validates the bound query or
 * request, converts it to the service's types, awaits the service and hands back the result. The
 * route constants combine in the controller's attributes into
 * v3.0/agentsupport/registration/policies/bycookie for the policy lookup and
 * v3.0/agentsupport/registration/bycookie for registration. A missing cookie raises
 * ArgumentException, which the controller turns into 400.
 */
using MELRERO.Agent.Common;
using MELRERO.AgentSupport.Api.Models;
using MELRERO.AgentSupport.Registration;
using MELRERO.Core;
using System;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.AgentSupport.Api
{
    public sealed class RegistrationProtocolProvider
    {
        public const string FindPoliciesByCookieRoute = "policies/bycookie";
        public const string RegisterAgentWithCookieRoute = "bycookie";
        public const string RegistrationRoutePrefix = "v3.0/agentsupport/registration";
        private readonly RegistrationService _service;

        public RegistrationProtocolProvider(RegistrationService service)
        {
            Argument.NotNull(service, nameof(service));

            _service = service;
        }

        public async Task<FindPoliciesResult> FindPoliciesByCookieAsync(FindPoliciesQuery query, CancellationToken cancellationToken)
        {
            Argument.NotNull(query, nameof(query));

            // Only a null cookie is rejected here, and any other value goes to the service as it
            // is.
            if (query.AuthorizationCookie == null)
            {
                throw new ArgumentException(Properties.Resources.InvalidAuthorizationCookie);
            }

            // The plain query fields become a FindPoliciesRequest with the agent id wrapped in
            // AgentIdentity, and the service result is returned unchanged.
            var request = new FindPoliciesRequest(
                new AgentIdentity(query.AgentId),
                query.AuthorizationCookie,
                query.HostName,
                query.DnsDomain,
                query.Fqdn,
                query.NetBiosDomain);

            var response = await _service.FindPoliciesAsync(request, cancellationToken).ConfigureAwait(true);

            return response;
        }

        public async Task<RegisterAgentResult> RegisterAgentWithCookieAsync(RegisterAgentRequest request, CancellationToken cancellationToken)
        {
            Argument.NotNull(request, nameof(request));

            var entity = request.ToEntity();
            // The REST api cannot obtain the ip address from the remote connection. See https://docs.microsoft.com/en-us/aspnet/web-api/overview/advanced/sending-html-form-data-part-2
            var ipAddress = IPAddress.None;
            var response = await _service.RegisterCookieAsync(entity, ipAddress, cancellationToken).ConfigureAwait(true);
            // The service result is mapped to the API model before it reaches the controller.
            var model = response.ToModel();

            return model;
        }
    }
}
