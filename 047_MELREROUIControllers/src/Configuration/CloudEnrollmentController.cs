/*
 * Registers and unregisters this console with the cloud service using a stored user credential,
 * and records each register or unregister attempt in the operation log. Cloud, token and timeout
 * failures are turned into user-facing messages. A controller instance lazily builds one
 * CloudEnrollment from the activation endpoints and its credential, and RegisterAsync and
 * UnregisterAsync share it. A successful registration writes the returned endpoints into fresh
 * cloud support settings and notifies the administration service; unregistering the current
 * console writes default settings the same way. TryReregisterAsync is the static entry point that
 * loads the stored credential and registers only when remote sync is configured.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Cloud.Client;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Security;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Logging;
using MELRERO.Net.Http.OpenId;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Properties;
using ConsoleIdentity = MELRERO.Data.Protect.Console.ConsoleIdentity;

namespace MELRERO.UI.Controllers.Configuration
{
	public sealed class CloudEnrollmentController
	{
		readonly Credential _credential;
		/// <summary>
		/// Built on first use by EnsureEnrollment and then reused for the lifetime of the
		/// controller.
		/// </summary>
		CloudEnrollment _enrollment;

		public CloudEnrollmentController(Credential credential)
		{
			Argument.NotNull(credential, "credential");

			_credential = credential;
		}

		public async Task<IReadOnlyList<CloudConsoleItem>> FindRegisteredConsolesAsync(
			CancellationToken cancellationToken)
		{
			IReadOnlyList<RegisteredConsole> registeredConsoles;

			try
			{
				// Uses its own short-lived CloudEnrollment instead of EnsureEnrollment, so
				// _enrollment stays unset, and failures here are not written to the operation log
				// as they are for register and unregister.
				registeredConsoles = 
					await new CloudEnrollment(STEnvironment.Activation.UserAccountStsUri, 
						STEnvironment.Activation.ConsoleRegistrationUri, _credential)
					.FindRegisteredConsolesAsync(cancellationToken).ConfigureAwait(false);
			}
			catch (AccessTokenException exception)
			{
				// Token failures map to the credential message, while cloud and timeout failures
				// both map to "not available"; any other exception propagates unchanged.
				throw new UserViewableException(Resources.CloudSyncCredentialError, exception);
			}
			catch (CloudClientException exception)
			{
				throw new UserViewableException(Resources.CloudSyncIsNotAvailable, exception);
			}
			catch (TimeoutException exception)
			{
				throw new UserViewableException(Resources.CloudSyncIsNotAvailable, exception);
			}

			return registeredConsoles
				.Select(console => new CloudConsoleItem(console))
				.AsReadOnlyList();
		}

		/// <summary>
		/// Looks up the credential stored for the current user certificate under the
		/// results-export-and-sync usage; TryReregisterAsync treats a null result as "no
		/// credential".
		/// </summary>
		public static Task<EnvelopedCmsUserCredential> LoadCredentialAsync(
			CancellationToken cancellationToken)
		{
			ICredentialController credentialController = CredentialController.Create();

			CredentialUsageKey key = CredentialUsageKey.Create(
				credentialController.UserCertificateManagerAdapter.GetCurrent(),
				UserCredentialUsageType.ResultsExportAndSync);

			return credentialController.FindAsync(key, cancellationToken);
		}

		public async Task RegisterAsync(
			CancellationToken cancellationToken)
		{
			// Must run before anything touches _enrollment below.
			EnsureEnrollment();

			// Selected outside the try block, so a failure here is neither logged nor wrapped.
			ConsoleIdentity consoleIdentity = await ConsoleController.SelectConsoleIdentityAsync(
				cancellationToken).ConfigureAwait(false);
			
			ConsoleRegistration response;

			try
			{
				response = await _enrollment.RegisterConsoleAsync(consoleIdentity,
					STEnvironment.ProductVersion, cancellationToken).ConfigureAwait(false);
			}
			catch (AccessTokenException exception)
			{
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.Register, OperationType.CloudRegistry,
					OperationStatus.Failed, exception.Message).ConfigureAwait(false);

				throw new UserViewableException(Resources.CloudSyncCredentialError, exception);
			}
			catch (UnauthorizedCompanyException)
			{
				// Logged with the fixed resource text rather than the exception message, and the
				// thrown exception carries no inner exception.
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.Register, OperationType.CloudRegistry,
					OperationStatus.Failed, Resources.UnauthorizedConsoleRegisteredToAnotherUser)
					.ConfigureAwait(false);

				throw new UserViewableException(Resources.UnauthorizedConsoleRegisteredToAnotherUser);
			}
			catch (CloudClientException exception)
			{
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.Register, OperationType.CloudRegistry,
					OperationStatus.Failed, exception.Message).ConfigureAwait(false);

				throw new UserViewableException(Resources.CloudSyncIsNotAvailable, exception);
			}
			catch (TimeoutException exception)
			{
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.Register, OperationType.CloudRegistry,
					OperationStatus.Failed, exception.Message).ConfigureAwait(false);

				throw new UserViewableException(Resources.CloudSyncIsNotAvailable, exception);
			}
			catch (Exception exception)
			{
				// Any other failure is still logged as failed, then rethrown with throw; so the
				// original exception and stack trace are kept.
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.Register, OperationType.CloudRegistry,
					OperationStatus.Failed, exception.Message).ConfigureAwait(false);
				throw;
			}

			// Reached only when the cloud call succeeded; saving settings and logging success
			// happen outside the try, so failures there are not logged as a failed registration.
			await CompleteRegistrationAsync(response).ConfigureAwait(false);
		}

		public static async Task TryReregisterAsync(
			CancellationToken cancellationToken)
		{
			// Returns quietly, without error, when remote sync is not configured.
			if (!await EnvironmentSettingsController.IsRemoteSyncConfiguredAsync()
				.ConfigureAwait(false))
			{
				Trace.Out().Information("Sync not configured; not re-registering.");
				return;
			}

			EnvelopedCmsUserCredential envelopedCredential =
				await LoadCredentialAsync(cancellationToken).ConfigureAwait(false);

			if (envelopedCredential == null)
			{
				throw new UserViewableException(Resources.CloudSyncNoCredential);
			}

			// A fresh controller per call, so its enrollment is built from the credential just
			// loaded.
			var controller = new CloudEnrollmentController(envelopedCredential.ToCredential());

			try
			{
				Trace.Out().Information("Sync configured and license enabled; re-registering.");

				await controller.RegisterAsync(cancellationToken).ConfigureAwait(false);
			}
			catch (Exception exception)
			{
				// Every failure from RegisterAsync is rewrapped, including UserViewableExceptions
				// it already threw, using the checker's message when non-empty and the generic
				// registration-failed text otherwise. The missing-credential error above is thrown
				// outside this try and is not rewrapped.
				CheckedExceptionResult e = RecoverableExceptionChecker.Check(exception);
				throw new UserViewableException(
					string.IsNullOrEmpty(e.UserViewableErrorMessage)
						? Resources.CloudRegistrationFailed
						: e.UserViewableErrorMessage, exception);
			}
		}

		/// <summary>
		/// Returns false only when the cloud call reports failure and the console's own credential
		/// can still obtain a token. In every other successful path it runs local cleanup and
		/// returns true.
		/// </summary>
		public async Task<bool> UnregisterAsync(
			string consoleName, Guid consoleId, CancellationToken cancellationToken)
		{
			EnsureEnrollment();

			bool result;
			try
			{
				result = await _enrollment.UnregisterConsoleAsync(consoleId, cancellationToken).ConfigureAwait(false);
			}
			catch (AccessTokenException exception)
			{
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.UnregisterAndDelete, OperationType.CloudRegistry, OperationStatus.Failed,
					exception.Message).ConfigureAwait(false);

				throw new UserViewableException(Resources.CloudSyncCredentialError, exception);
			}
			catch (CloudClientException exception)
			{
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.UnregisterAndDelete, OperationType.CloudRegistry, OperationStatus.Failed,
					exception.Message).ConfigureAwait(false);

				throw new UserViewableException(Resources.CloudSyncIsNotAvailable, exception);
			}
			catch (TimeoutException exception)
			{
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.UnregisterAndDelete, OperationType.CloudRegistry, OperationStatus.Failed,
					exception.Message).ConfigureAwait(false);

				throw new UserViewableException(Resources.CloudSyncIsNotAvailable, exception);
			}
			catch (Exception exception)
			{
				await OperationLogTracker.CreateAndCompleteAsync(
					Resources.UnregisterAndDelete, OperationType.CloudRegistry, OperationStatus.Failed,
					exception.Message).ConfigureAwait(false);

				throw;
			}

			// Example: the cloud returns false and the token probe fails with InvalidClient, so
			// the console counts as no longer registered; cleanup runs and true is returned.
			if (!result)
			{
				if (await IsConsoleRegisteredByAnyUserAsync(cancellationToken).ConfigureAwait(false))
				{
					return false;
				}
			}

			await CompleteUnregistrationAsync(consoleName, consoleId).ConfigureAwait(false);
			return true;
		}

		static async Task CompleteRegistrationAsync(ConsoleRegistration response)
		{
			await SaveRegistrationAsync(response).ConfigureAwait(false);
			await OperationLogTracker.CreateAndCompleteAsync(
				Resources.Register, OperationType.CloudRegistry, OperationStatus.Success,
				Resources.ConsoleIsRegistered).ConfigureAwait(false);
		}

		static async Task CompleteUnregistrationAsync(string consoleName, Guid consoleId)
		{
			// Only unregistering the console this program runs as resets the saved settings;
			// unregistering another console just logs success.
			if (consoleId == STEnvironment.ConsoleId)
			{
				await ResetEnvironmentToDefaultAsync().ConfigureAwait(false);
			}

			string summary = string.Format(System.Globalization.CultureInfo.CurrentCulture,
				Resources.ConsoleIsUnregistered_1, consoleName);

			await OperationLogTracker.CreateAndCompleteAsync(
				Resources.UnregisterAndDelete, OperationType.CloudRegistry, OperationStatus.Success,
				summary).ConfigureAwait(false);
		}

		/// <summary>
		/// Creates the shared enrollment once per controller from the current activation endpoints
		/// and the constructor's credential.
		/// </summary>
		void EnsureEnrollment()
		{
			if (_enrollment != null)
			{
				return;
			}

			_enrollment = new CloudEnrollment(STEnvironment.Activation.UserAccountStsUri,
				STEnvironment.Activation.ConsoleRegistrationUri, _credential);
		}

		/// <summary>
		/// Probes registration by requesting an agent_management token with the console credential
		/// derived from the saved subject key identifier; a granted token means the console is
		/// still registered to some user.
		/// </summary>
		static async Task<bool> IsConsoleRegisteredByAnyUserAsync(CancellationToken cancellationToken)
		{
			try
			{
				var settings = await STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(false);

				ConsoleCredential credentials = ConsoleCredential.Create(settings.CloudAuthenticationSubjectKeyIdentifier);
				await OpenIdClient.RequestAsync(settings.ConsoleCloudSynchronizationStsUri, 
					"agent_management", credentials.UserName, credentials.Password, 
					cancellationToken).ConfigureAwait(false);
				return true;
			}
			catch (AccessTokenException exception)
			{
				// InvalidClient means the console credential is no longer recognised and reads as
				// "not registered"; other token errors become "not available".
				if (exception.Error == AccessTokenError.InvalidClient)
				{
					return false;
				}

				throw new UserViewableException(Resources.CloudSyncIsNotAvailable, exception);
			}
			catch (Exception exception)
			{
				// Critical exceptions propagate as they are; everything else is wrapped.
				if (exception.IsCritical())
				{
					throw;
				}

				throw new UserViewableException(Resources.CloudSyncIsNotAvailable, exception);
			}
		}

		/// <summary>
		/// Passing null makes SaveRegistrationAsync save a default CloudSupportSettings, leaving
		/// RemoteSyncEnrolled at its default.
		/// </summary>
		static Task ResetEnvironmentToDefaultAsync()
		{
			return SaveRegistrationAsync(null);
		}

		static Task SaveAsync(CloudSupportSettings settings)
		{
			return STEnvironment.SaveCloudSupportSettingsAsync(settings, CancellationToken.None);
		}

		static async Task SaveRegistrationAsync(ConsoleRegistration response)
		{
			// Starts from a new settings object each time, so earlier values not set below are
			// replaced by defaults rather than merged.
			var settings = new CloudSupportSettings();

			if (response != null)
			{
				settings.DelegateCompanyId = response.CompanyId;
				settings.AgentResultsUri = response.AgentResultsUri;
				settings.AgentResultsStsUri = response.AgentResultsStsUri;
				settings.AgentSupportUri = response.AgentSupportUri;
				settings.AgentSupportStsUri = response.AgentSupportStsUri;
				// Taken from the local console certificate, not from the response;
				// IsConsoleRegisteredByAnyUserAsync later builds the console credential from this
				// value.
				settings.CloudAuthenticationSubjectKeyIdentifier =
					ConsoleCertificateManager.FindConsoleCertificateSubjectKeyIdentifier();
				settings.ConsoleCloudSynchronizationUri = response.ConsoleCloudSynchronizationUri;
				settings.ConsoleCloudSynchronizationStsUri = response.ConsoleCloudSynchronizationStsUri;
				settings.RemoteSyncEnrolled = true;
			}

			await SaveAsync(settings).ConfigureAwait(false);

			// Notifies only after the save completes, so the service reads the new settings.
			await AdministrationServiceController.StartNotifyConfigurationChangedAsync().ConfigureAwait(false);
		}
	}
}
