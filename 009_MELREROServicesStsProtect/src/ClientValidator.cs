/*
 * Decides whether a site may be issued a token for the requested scope. When it may, builds a
 * client carrying site and role claims. Agents are limited to the agent_support scope, and
 * consoles to scopes beginning with "agent.". The credential check itself is delegated to
 * SiteUserNamePasswordValidator, built from the certificate store and the skew given at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.AgentSupport.OpenIdServer;
using MELRERO.AgentSupport.Token;
using Site = MELRERO.Engines.Site;

namespace MELRERO.Services.Sts.Protect
{
	internal sealed class ClientValidator : IClientValidator
	{
		private readonly SiteUserNamePasswordValidator _validator;

		internal ClientValidator(ICertificateStore certificateStore, TimeSpan maxCertificatePasswordSkew)
		{
			_validator = new SiteUserNamePasswordValidator(certificateStore, maxCertificatePasswordSkew);
		}

		public async Task<ClientValidationResult> ValidateAsync(Site userName, string password, string scope, CancellationToken cancellationToken)
		{
			if (userName.IsAgent())
			{
				// A wrong scope is reported as Invalid before any credential check runs.
				if (scope != "agent_support") return new ClientValidationResult(ClientValidationStatus.Invalid);
				if (await _validator.ValidateAsync(userName, password, cancellationToken).ConfigureAwait(false))
					return new ClientValidationResult(new Client(userName.Identifier, new List<Claim>
					{
						new Claim("st_site", userName.Uri.OriginalString),
						new Claim("st_role", "agent")
					}));
			}
			else if (userName.IsConsole())
			{
				if (!scope.StartsWith("agent.", StringComparison.Ordinal)) return new ClientValidationResult(ClientValidationStatus.Invalid);
				if (await _validator.ValidateAsync(userName, password, cancellationToken).ConfigureAwait(false))
					return new ClientValidationResult(new Client(userName.Identifier, new List<Claim>
					{
						new Claim("st_site", userName.Uri.OriginalString),
						new Claim("st_role", "console")
					}));
			}

			// This result is reached when the credential check fails or when the site is neither
			// an agent nor a console. Both cases return Error rather than Invalid.
			return new ClientValidationResult(ClientValidationStatus.Error);
		}
	}
}
