/*
 * Reads and writes per-console service settings, each keyed by the console's Guid, with each Find
 * method able to yield null. There are Update overloads for cloud support, PKI, email and
 * environment settings. Importer settings have a Find method but no Update overload here.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace MELRERO.Data.Services.Configuration
{
	public interface IServiceConfigurationRepository : IRepository
	{
		Task<CloudSupportSettings?> FindCloudSupportSettingsAsync(Guid consoleId, CancellationToken cancellationToken);

		Task<EmailSettings?> FindEmailSettingsAsync(Guid consoleId, CancellationToken cancellationToken);

		Task<EnvironmentSettings?> FindEnvironmentSettingsAsync(Guid consoleId, CancellationToken cancellationToken);

		Task<ImporterSettings?> FindImporterSettingsAsync(Guid consoleId, CancellationToken cancellationToken);

		Task<PkiSettings?> FindPkiSettingsAsync(Guid consoleId, CancellationToken cancellationToken);

		Task UpdateAsync(Guid consoleId, CloudSupportSettings settings, CancellationToken cancellationToken);

		Task UpdateAsync(Guid consoleId, PkiSettings settings, CancellationToken cancellationToken);

		Task UpdateAsync(Guid consoleId, EmailSettings settings, CancellationToken cancellationToken);

		Task UpdateAsync(Guid consoleId, EnvironmentSettings settings, CancellationToken cancellationToken);
	}
}
