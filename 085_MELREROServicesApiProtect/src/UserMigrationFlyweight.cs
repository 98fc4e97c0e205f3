using System;
using System.Collections.Concurrent;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Security.Legacy;

namespace MELRERO.Services.Api.Protect
{
	/// <summary>
	/// Implements the once-per-user caching needed for machine-to-user credential
	/// migration.
	/// </summary>
	public sealed partial class UserMigrationFlyweight
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UserMigrationFlyweight"/> class.
		/// </summary>
		/// <param name="migrator">The credential migrator.</param>
		/// <param name="userCertificateManagerAdapter">The user certificate manager adapter.</param>
		/// <param name="windowsIdentity">The Windows identity being migrated.</param>
		public UserMigrationFlyweight
		(
			IMigrator migrator,
			IUserCertificateManagerAdapter userCertificateManagerAdapter,
			WindowsIdentity windowsIdentity
		)
		{
			Argument.NotNull(migrator, nameof(migrator));
			Argument.NotNull(userCertificateManagerAdapter, nameof(userCertificateManagerAdapter));
			Argument.NotNull(windowsIdentity, nameof(windowsIdentity));

			_migrator = migrator;
			_userCertificateManagerAdapter = userCertificateManagerAdapter;
			_windowsIdentity = windowsIdentity;
		}

		/// <summary>
		/// Migrates a user at most once per user SID.
		/// </summary>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A <see cref="Task"/> for the operation.</returns>
		public async Task MigrateUserAsync(CancellationToken cancellationToken)
		{
			// Cached false means the certificate was ensured but migration has not finished, so
			// only true skips the work and a false entry retries migration on the next request.
			if
			(
				_migrated.GetOrAdd
				(
					_windowsIdentity.User,
					sid =>
					{
						EnsureUserCertificate();
						return false;
					}
				)
			)
			{
				return;
			}

			// Migration runs as the user so credentials land in that user's own context, not
			// machine-wide.
			using (var runAsContext = RunAsContext.Create(_windowsIdentity))
			{
				await _migrator.MigrateCredentialsForUserAsync(runAsContext.RunAsIdentity, cancellationToken).ConfigureAwait(false);
			}
			// Reached only when migration did not throw, so a failure leaves false and a later
			// call retries.
			_migrated.TryUpdate(_windowsIdentity.User, true, false);
		}

		/// <summary>
		/// Static so the once-per-user state is shared across all instances, keyed by user SID.
		/// </summary>
		private static readonly ConcurrentDictionary<SecurityIdentifier, bool> _migrated = new ConcurrentDictionary<SecurityIdentifier, bool>();
		private readonly IMigrator _migrator;
		private readonly IUserCertificateManagerAdapter _userCertificateManagerAdapter;
		private readonly WindowsIdentity _windowsIdentity;
	}
}
