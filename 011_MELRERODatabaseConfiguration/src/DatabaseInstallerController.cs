/*
 * Runs one database install (create, update or link, chosen by the shared InstallerConfiguration's
 * InstallType) and re-raises the installer's progress, title and step events from this controller,
 * so a UI binds to one object. The constructor writes the console id, license thumbprint and fully
 * qualified host name onto that shared context before any install starts. InstallInternalAsync
 * picks the localized texts, ExecuteInstallAsync refuses to overwrite an existing database and
 * then runs AttemptInstallAsync, and SetInstallerErrorState logs a failure, stores it and raises
 * Error. Once the task ends, callers read CompletedSuccessfully, InstallerException and the
 * service-account flags; the static CommitAsync saves connection settings separately.
 */
#region Using Directives
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Data.SchemaInstaller;
using MELRERO.DatabaseConfiguration.Properties;
using MELRERO.Licensing.Protect;
#endregion

namespace MELRERO.DatabaseConfiguration
{
	internal sealed class DatabaseInstallerController
	{
		#region Private Fields
		readonly InstallerConfiguration _context;
		readonly DatabaseState _databaseState;

		/// <summary>
		/// Set to true only after an install that was not cancelled; nothing here clears it again.
		/// </summary>
		bool _completedSuccessfully;
		/// <summary>
		/// This flag and the next are copied from the installer in a finally block, so they hold
		/// the last attempt's values even when it threw.
		/// </summary>
		bool _createMachineAccountLogOnFailure;
		bool _hasServiceAccountSqlError;
		/// <summary>
		/// Holds the exception recorded by SetInstallerErrorState, or null when none was recorded.
		/// </summary>
		Exception _installException;
		#endregion

		#region Events
		/// <summary>
		/// Item1 is a title and Item2 is a message; raised for a duplicate database name and for
		/// each recorded failure.
		/// </summary>
		internal event EventHandler<GenericEventArgs<string, string>> Error;
		internal event EventHandler<GenericEventArgs<int>> InstallProgress;
		internal event EventHandler<GenericEventArgs<string>> ProgressMessageChanged;
		internal event EventHandler<GenericEventArgs<string>> TitleChanged;
		internal event EventHandler<GenericEventArgs<int>> TotalStepsChanged;
		#endregion

		#region Initialization
		internal DatabaseInstallerController(InstallerConfiguration context, DatabaseState databaseState, string newConsoleId, byte[] licenseThumbprint)
		{
			_context = context;
			_databaseState = databaseState;

			// A null or empty id keeps the environment's console id; any other value must parse as
			// a Guid, or the constructor throws FormatException.
			_context.ConsoleId = !String.IsNullOrEmpty(newConsoleId) ?
				new Guid(newConsoleId) :
				STEnvironment.ConsoleId;

			_context.SetLicenseThumbprint(licenseThumbprint);
			_context.HostName = EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsFullyQualified);
		}
		#endregion

		#region Properties
		internal bool CompletedSuccessfully
		{
			get { return _completedSuccessfully; }
		}
		internal bool CreateMachineAccountLogOnFailure
		{
			get { return _createMachineAccountLogOnFailure; }
		}
		internal bool HasServiceAccountSqlError
		{
			get { return _hasServiceAccountSqlError; }
		}
		internal Exception InstallerException
		{
			get { return _installException; }
		}

		/// <summary>
		/// True only for Windows authentication against a data source that is not local; for
		/// example ".\SQLEXPRESS" or "(local)" gives false whatever the mode.
		/// </summary>
		internal bool IsRemoteDatabaseWithIntegratedServiceAuthentication
		{
			get
			{
				if (_context.ServiceAuthenticationMode != Data.SchemaInstaller.SqlPrincipals.AuthenticationMode.IntegratedWindows)
				{
					return false;
				}

				SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(_context.ServiceConnectionString);

				return IsWellKnownLocalInstance(builder.DataSource) == false;
			}
		}
		/// <summary>
		/// True when an update failed while running a SQL script; a create or link failure never
		/// counts.
		/// </summary>
		internal bool IsSupportContactUpdateException
		{
			get
			{
				return _context.InstallType == InstallType.Update &&
					_installException is SqlScriptExecutionException;
			}
		}
		#endregion

		#region Static Methods
		internal static Task CommitAsync(string userSqlConnection, string serviceSqlConnection, TimeSpan commandTimeout)
		{
			// Settings have to commit after InstallDatabase because the install DAL operates according to the applied settings.
			ConfigurationManager.Save(userSqlConnection, serviceSqlConnection, commandTimeout);

			// Deployment application relies on the Create Console/Database activation and seat distribution to a clean database.
			return ApplyActivationToDeploymentsAsync();
		}
		/// <summary>
		/// A state that supports Create maps to Create; otherwise an out-of-date schema maps to
		/// Update, and a current one maps to Link.
		/// </summary>
		internal static InstallType ConvertToSchemaInstallerInstallType(DatabaseState connectionState)
		{
			if (connectionState.SupportedInstallType == BusinessObjects.InstallType.Create)
			{
				return InstallType.Create;
			}

			if (connectionState.IsLatestVersion == false)
			{
				return InstallType.Update;
			}

			return InstallType.Link;
		}

		/// <summary>
		/// Performs a no-throw database install.
		/// </summary>
		internal async Task InstallAsync(CancellationToken cancellationToken)
		{
			// Every exception is caught here, including critical ones, and the completion is left
			// to the caller.
			try
			{
				await InstallInternalAsync(cancellationToken)

					.ConfigureAwait(false);
			}
			catch (Exception exp)
			{
				// When an inner exception exists, it is the one logged, stored and shown in place
				// of its wrapper.
				SetInstallerErrorState(exp.InnerException ?? exp);
			}
		}

		/// <summary>
		/// Only the part before the first backslash is checked: ".\SQLEXPRESS" splits to "." and
		/// returns true. An empty string gives no parts, so server stays empty and the result is
		/// false.
		/// </summary>
		internal static bool IsWellKnownLocalInstance(string sqlInstance)
		{
			string[] parts = sqlInstance.Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
			string server = (parts.Length >= 1) ? parts[0] : sqlInstance;

			// Special case: No server was provided.
			if (String.IsNullOrEmpty(server))
			{
				return false;
			}

			// Special cases: Well-known server names
			if (String.Equals(server, ".", StringComparison.OrdinalIgnoreCase) ||
				String.Equals(server, "(local)", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}

			return server.IsLocalMachine();
		}

		/// <summary>
		/// Performs a database install, reporting non-critical errors through the completion callback.
		/// </summary>
		internal async Task StartInstallationAsync(Action onInstallComplete, CancellationToken cancellationToken)
		{
			try
			{
				await InstallInternalAsync(cancellationToken)

					.ConfigureAwait(false);
			}
			catch (Exception exp)
			{
				// Critical exceptions propagate without the callback; any other is recorded, and
				// onInstallComplete still runs.
				if (exp.IsCritical())
				{
					throw;
				}

				OnError(exp, onInstallComplete);

				return;
			}

			onInstallComplete();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Does nothing when no license identifier exists; a failure is only logged, so CommitAsync
		/// does not fail after the settings were saved.
		/// </summary>
		static async Task ApplyActivationToDeploymentsAsync()
		{
			if (Licensing.Protect.Licensing.Identifier == null)
			{
				return;
			}

			try
			{
				await DeploymentSeats.ApplyLicenseAsync(CancellationToken.None)

					.ConfigureAwait(true);
			}
			catch(Exception exp)
			{
				Trace.Out().Error
				(
					exp,

					"Non-fatal error: Failed to apply the license activation to deployments. A license activation may be required for new patch deployments."
				);
			}
		}

		/// <summary>
		/// The forwarding handlers stay attached only for this one install; the finally detaches
		/// them even when InstallAsync throws.
		/// </summary>
		async Task AttemptInstallAsync(InstallerConfiguration installerContext, CancellationToken cancellationToken)
		{
			DatabaseInstaller installer = new DatabaseInstaller(installerContext);

			installer.InstallProgress += OnInstallProgress;
			installer.ProgressMessageChanged += OnProgressMessageChanged;
			installer.TitleChanged += OnTitleChanged;
			installer.TotalStepsChanged += OnTotalStepsChanged;

			try
			{
				await installer.InstallAsync(cancellationToken)

					.ConfigureAwait(false);
			}
			finally
			{
				_createMachineAccountLogOnFailure = installer.CreateMachineAccountLogOnFailure;
				_hasServiceAccountSqlError = installer.HasServiceAccountSqlError;

				installer.InstallProgress -= OnInstallProgress;
				installer.ProgressMessageChanged -= OnProgressMessageChanged;
				installer.TitleChanged -= OnTitleChanged;
				installer.TotalStepsChanged -= OnTotalStepsChanged;
			}
		}

		async Task ExecuteInstallAsync(string initialTitle, string startMessage, string completionMessage, string completionTitle, CancellationToken cancellationToken)
		{
			using (Trace.Out().Operation())
			{
				try
				{
					// Create without DropExistingDatabase on an existing database stops before any
					// install: Error is raised, and _installException stays null and
					// _completedSuccessfully false.
					if
					(
						_databaseState.IsExistingDatabase &&
						(_context.InstallType == InstallType.Create) && (_context.DropExistingDatabase == false)
					)
					{
						Error?.Invoke
						(
							this,

							GenericEventArgs.Create
							(
								Resources.DatabaseInstallationFailed,

								Resources.DuplicateDatabaseName
							)
						);

						return;
					}

					TitleChanged?.Invoke(this, GenericEventArgs.Create(initialTitle));
					ProgressMessageChanged?.Invoke(this, GenericEventArgs.Create(startMessage));

					await AttemptInstallAsync(_context, cancellationToken)

						.ConfigureAwait(false);

					// When cancelled, no completion texts are shown and the install is not marked
					// successful.
					if (cancellationToken.IsCancellationRequested == false)
					{
						// Total and progress are both set to 100, so the bar reads full whatever
						// step count the installer reported.
						TotalStepsChanged?.Invoke(this, GenericEventArgs.Create(100));
						ProgressMessageChanged?.Invoke(this, GenericEventArgs.Create(completionMessage));
						InstallProgress?.Invoke(this, GenericEventArgs.Create(100));
						TitleChanged?.Invoke(this, GenericEventArgs.Create(completionTitle));

						_completedSuccessfully = true;
					}
				}
				catch (SqlScriptExecutionException exp)
				{
					SetInstallerErrorState(exp);

					return;
				}
				catch (SchemaInstallerException exp)
				{
					SetInstallerErrorState(exp);

					return;
				}
			}
		}
		/// <summary>
		/// For an InstallType outside these three cases, all four texts stay empty and the install
		/// still runs.
		/// </summary>
		Task InstallInternalAsync(CancellationToken cancellationToken)
		{
			string initialTitle = String.Empty;
			string message = String.Empty;
			string completionTitle = String.Empty;
			string completionMessage = String.Empty;

			switch (_context.InstallType)
			{
				case InstallType.Create:
				{
					initialTitle = Resources.CreatingDatabaseTitle;
					message = Resources.CreatingDatabaseMessage;
					completionTitle = Resources.CreatingDatabaseCompletionTitle;
					completionMessage = String.Format
					(
						CultureInfo.CurrentCulture,

						Resources.CreatingDatabaseCompletionMessage_1,

						_context.DatabaseName
					);

					break;
				}

				case InstallType.Link:
				{
					initialTitle = Resources.LinkingConsoleTitle;
					message = Resources.LinkingConsoleMessage;
					completionTitle = Resources.LinkingConsoleCompletionTitle;
					completionMessage = Resources.LinkingConsoleCompletionMessage;

					break;
				}

				case InstallType.Update:
				{
					initialTitle = Resources.UpgradingDatabaseTitle;
					message = Resources.UpgradingDatabaseMessage;
					completionTitle = Resources.UpgradingDatabaseCompletionTitle;
					completionMessage = String.Format
					(
						CultureInfo.CurrentCulture,

						Resources.UpgradingDatabaseCompletionMessage_1,

						_context.DatabaseName
					);

					break;
				}
			}

			return ExecuteInstallAsync(initialTitle, message, completionMessage, completionTitle, cancellationToken);
		}

		/// <summary>
		/// The error is stored before the callback runs, so the callback already sees
		/// InstallerException.
		/// </summary>
		void OnError(Exception error, Action onInstallComplete)
		{
			SetInstallerErrorState(error);

			onInstallComplete();
		}
		/// <summary>
		/// This handler and the three after it re-raise the installer's event with this controller
		/// as sender and the same arguments.
		/// </summary>
		void OnInstallProgress(object sender, GenericEventArgs<int> e)
		{
			InstallProgress?.Invoke(this, e);
		}
		void OnProgressMessageChanged(object sender, GenericEventArgs<string> e)
		{
			ProgressMessageChanged?.Invoke(this, e);
		}
		void OnTitleChanged(object sender, GenericEventArgs<string> e)
		{
			TitleChanged?.Invoke(this, e);
		}
		void OnTotalStepsChanged(object sender, GenericEventArgs<int> e)
		{
			TotalStepsChanged?.Invoke(this, e);
		}
		/// <summary>
		/// The log line names the install type, and Error carries the exception's message under the
		/// generic failure title.
		/// </summary>
		void SetInstallerErrorState(Exception exp)
		{
			Trace.Out().Error("Database '{0}' error: {1}.", _context.InstallType, exp.Message);

			_installException = exp;

			Error?.Invoke
			(
				this,

				GenericEventArgs.Create
				(
					Resources.DatabaseInstallationFailed,

					exp.Message
				)
			);
		}
		#endregion
	}
}
