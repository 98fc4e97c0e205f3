/*
 * Resolves the public key a client site must prove possession of. For an agent, it reads the
 * certificate stored for that agent through the agent repository. For a console, it uses the one
 * local console certificate, which is loaded lazily once and shared statically. Any other kind of
 * site yields null.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Services.Agents;
using MELRERO.Engines;
using Argument = MELRERO.Core.Argument;

namespace MELRERO.Services.Sts.Protect
{
	internal sealed class CertificateStore : ICertificateStore
	{
		internal static X509Certificate2 ConsoleCertificate { get { return _consoleCertificate.Value; } }

		public async Task<PublicKey> FindClientCertificatePublicKeyAsync(Site clientIdentifier, CancellationToken cancellationToken)
		{
			Argument.NotNull(clientIdentifier, nameof(clientIdentifier));

			if (clientIdentifier.IsAgent())
			{
				// The certificate is disposed as soon as its public key is read. If the repository
				// has no certificate for this agent, the method returns null.
				using (var certificate =
					await RepositoryFactory.Current.CreateInstance<IAgentRepository>()
						.FindCertificateAsync(new AgentIdentity(clientIdentifier.Identifier), cancellationToken)
						.ConfigureAwait(false))
				{
					return certificate?.PublicKey;
				}
			}

			if (clientIdentifier.IsConsole())
			{
				// A key is returned only when the identifier equals the configured console id. An
				// identifier that is not a GUID makes Guid.Parse throw.
				return STEnvironment.ConsoleId != Guid.Parse(clientIdentifier.Identifier) ? null : _consoleCertificate.Value.PublicKey;
			}

			return null;
		}

		private static readonly Lazy<X509Certificate2> _consoleCertificate =
			new Lazy<X509Certificate2>(ConsoleCertificateManager.FindConsoleCertificate);
	}
}
