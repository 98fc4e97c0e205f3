/*
 * Runs a scheduled scan by starting MELRERO.TaskHost.exe from the current directory, passing the
 * command line in a temporary file, and recording the outcome in an operation log. The credential
 * is looked up by the SID passed as credentialEntityId. When there is no credential, or when
 * running interactively, Process.Start is used. Otherwise the user is logged on as a batch logon,
 * their profile is loaded, and the process is created as that user. Any failure, including a
 * nonzero exit code, completes the log entry as Failed and is rethrown. Success returns 0.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Logging;

namespace MELRERO.Services.Scheduler
{
	public static class TaskHost
	{
		public static async Task<int> RunAsync(string credentialEntityId, string commandLine, CancellationToken cancellationToken)
		{
			OperationLogTracker tracker = await OperationLogTracker.CreateAsync(Properties.Resources.ScheduledScan, OperationType.ScheduledScan).ConfigureAwait(false);

			try
			{
				Credential? credential = await FindCredentialAsync(credentialEntityId, cancellationToken).ConfigureAwait(false);
				using (var response = new MELRERO.Core.TemporaryFile(null))
				{
					File.WriteAllText(response.FilePath, commandLine);

					// The only argument is the quoted temp-file path prefixed with @, so the
					// command line travels in the file rather than on the process command line.
					var startInfo = new ProcessStartInfo(Path.Combine(Environment.CurrentDirectory, "MELRERO.TaskHost.exe"), "\"@" + response.FilePath + "\"")
					{
						CreateNoWindow = true,
						LoadUserProfile = true,
						UseShellExecute = false,
						WindowStyle = ProcessWindowStyle.Hidden,
						WorkingDirectory = Environment.CurrentDirectory
					};
					// The password is converted once and disposed after the process ends. It is
					// null when no credential was found.
					using (var pwd = credential?.Password.FromSecureData())
					{
						if (credential is not null)
						{
							var account = WindowsAccount.Parse(credential.UserName);
							startInfo.UserName = account.UserName;
							// A user name without a domain is given ".", the local machine.
							startInfo.Domain = account.Domain ?? ".";
							startInfo.Password = pwd;
						}

						if (Environment.UserInteractive || credential is null)
						{
							Trace.Out().Information("Using Process.Start.");

							using (var p = Process.Start(startInfo))
							{
								// Cancellation ends the wait with an exception, which the catch
								// below records as a failure.
								await p.WaitForExitAsync(cancellationToken).ConfigureAwait(false);

								if (p.ExitCode != 0)
								{
									throw new InvalidOperationException($"The helper process exited with code '{p.ExitCode}'.");
								}
							}
						}
						else
						{
							Trace.Out().Information("Using ProcessExtensions.CreateProcessAsUser.");

							WindowsAccount account = WindowsAccount.Parse(credential.UserName);
							// The using scopes keep the logon identity and the loaded profile
							// alive until the child has exited.
							using (WindowsIdentity identity = WindowsIdentityExtensions.LogOnUser(account.UserName, account.Domain ?? ".", credential.Password, LogOnType.LOGON32_LOGON_BATCH))
							using (UserProfile.Load(identity))
							using (var p = ProcessExtensions.CreateProcessAsUser(identity, startInfo))
							{
								Trace.Out().Information("Started a new process, id: {0}.", p.ProcessId);
								await p.WaitForExitAsync(cancellationToken).ConfigureAwait(false);

								Trace.Out().Information("Process '{0}' exited with code '{1}'.", p.ProcessId, p.GetExitCode());

								if (p.GetExitCode() != 0)
								{
									throw new InvalidOperationException($"The helper process exited with code '{p.GetExitCode()}'.");
								}
							}
						}
					}
				}
			}
			catch (Exception x)
			{
				// The log entry is completed with the exception message before rethrowing, so the
				// caller still sees the original exception.
				await tracker.CompleteAsync(OperationStatus.Failed, x.Message).ConfigureAwait(false);
				throw;
			}

			await tracker.CompleteAsync().ConfigureAwait(false);

			return 0;
		}

		/// <summary>
		/// A null or empty id means no credential is used. Otherwise the id must be a valid SID
		/// string, since SecurityIdentifier throws on anything else. The lookup key combines the
		/// current user context, the ConsoleScheduler usage and that SID.
		/// </summary>
		private static async Task<Credential?> FindCredentialAsync(string credentialEntityId, CancellationToken cancellationToken)
		{
			if (string.IsNullOrEmpty(credentialEntityId))
			{
				return null;
			}

			var sid = new System.Security.Principal.SecurityIdentifier(credentialEntityId);

			ICredentialFacade credentialFacade = CredentialFacade.Create();
			var key = CredentialUsageKey.Create(((ICredentialUserContext)credentialFacade.UserCertificateManagerAdapter).GetCurrent(), UserCredentialUsageType.ConsoleScheduler, sid);
			return (await credentialFacade.FindAsync(key, cancellationToken).ConfigureAwait(false))?.ToCredential();
		}
	}
}
