/*
 * Command handlers for a management command line's certificate work: each prints its command name
 * and arguments, usually checks that the caller is in the Administrators role, then hands the work
 * to the certificate managers and authority helpers. Requests and responses move as raw bytes read
 * from or written to files. Root and sub-authority handlers get back a
 * RootCertificateOperationResult that OutputFormat prints, and the accept, select and renew
 * handlers first queue a cloud policy sync. Handlers that replace the console certificate in place
 * stop the console service first and restart it afterwards. The class holds no state of its own,
 * so the handlers can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Console.Client.Policy;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security.Cryptography;
using MELRERO.Data.Protect.Policies;
using MELRERO.Branding;
using MELRERO.Data;
using MELRERO.Management.Cli.Properties;

namespace MELRERO.Management.Cli
{
    using Console = System.Console;
    using CertificateAuthority = MELRERO.BusinessObjects.Security.CertificateAuthority;

    internal static class CertificateOperations
    {
        /// <summary>
        /// Reads the whole response file into memory and passes the bytes straight on. There is no
        /// admin check here, and a missing file surfaces as the exception from File.ReadAllBytes.
        /// </summary>
        internal static void AcceptAgent(string inputFile)
        {
            // Rejects a null or empty path before anything is printed, so the command banner never
            // appears for a bad argument.
            Argument.NotNullOrEmpty(inputFile, nameof(inputFile), Resources.ErrorInvalidInputFile);

            Console.WriteLine(Resources.CommandAcceptAgent);
            OutputFormat.ShowPath(Resources.ArgumentInputFile, inputFile);

            AgentCertificateManager.AcceptAgentCertificateResponse(File.ReadAllBytes(inputFile));
        }

        internal static async Task AcceptConsoleAsync(string inputFile, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(inputFile, nameof(inputFile), Resources.ErrorInvalidInputFile);

            Console.WriteLine(Resources.CommandAcceptConsole);
            OutputFormat.ShowPath(Resources.ArgumentInputFile, inputFile);

            // The check comes after the banner and path are echoed, so a refused user still sees
            // which command was attempted.
            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            // Verify that Data Protect is installed.
            if (string.IsNullOrEmpty(GetProtectInstallPath()))
                throw new InvalidOperationException(Resources.ErrorNoProtect);

            // Accept the console certificate.
            await ConsoleCertificateConfiguration.AcceptConsoleCertificateAsync(File.ReadAllBytes(inputFile), cancellationToken).ConfigureAwait(false);
            // Runs only after the new certificate has been accepted, so the environment is updated
            // from the accepted certificate.
            ConsoleCertificateConfiguration.UpdateEnvironment();

            // Marking every policy as old comes after the certificate change. The restart prompt
            // is printed last because the running service does not pick up the change until it is
            // restarted.
            await AgentOperations.MarkAllPoliciesAsOldAsync(cancellationToken).ConfigureAwait(false);
            Console.WriteLine(Resources.RestartServicePrompt_1, Branded.ConsoleServiceDisplayName);
        }

        internal static async Task AcceptSubAuthorityAsync(PkiOperationMode mode, string inputFile, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(inputFile, nameof(inputFile), Resources.ErrorInvalidInputFile);

            Console.WriteLine(Resources.CommandAcceptSubAuthority);
            OutputFormat.ShowPath(Resources.ArgumentInputFile, inputFile);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            // The input path is trimmed only here, so the echoed path can show surrounding spaces
            // that are not part of the file opened.
            RootCertificateOperationResult result =
                await PkiCertificateConfiguration.TryAcceptSubAuthorityCertificateAsync(mode, inputFile.Trim(), cancellationToken).ConfigureAwait(false);
            // Queued whatever the result holds. Only an exception from the accept step stops the
            // sync from being queued.
            await QueueCloudUpdateAsync(cancellationToken).ConfigureAwait(false);
            OutputFormat.ShowRootCertificateOperationResult(result, mode, Resources.RenewRootWarningsContinuing, Resources.RenewRootWarningsSkipping);
        }

        internal static async Task CommitPendingRootAsync(PkiOperationMode mode, CancellationToken cancellationToken)
        {
            // The trace operation scope spans the whole command, including the service stop and
            // restart.
            using (IDisposable _ = Trace.Out().Operation())
            {
                Console.WriteLine(Resources.CommandCommitRoot);
                Console.WriteLine(Resources.ArgumentOperationMode_1, mode);

                if (!HasRequiredAdminRights())
                    throw new InvalidOperationException(Resources.NoAdminRights);

                // Capture the effect that this will have on the console service.
                ConsoleServiceManager service = mode != PkiOperationMode.Self ? new ConsoleServiceManager() : null;
                service?.Stop(mode == PkiOperationMode.Test);

                Trace.Out().Information("Attempting to commit the root certificate.");
                RootCertificateOperationResult result =
                    await PkiCertificateConfiguration.TryCommitRootCertificateAsync(mode, cancellationToken).ConfigureAwait(false);
                OutputFormat.ShowRootCertificateOperationResult(result, mode, Resources.CommitRootWarningContinuing, Resources.CommitRootWarningSkipping);

                service?.RestartIfNecessary();
            }
        }

        /// <summary>
        /// Ensures a root (issuing) certificate and a console certificate issued under it both
        /// exist. It either reuses or creates them, or uses a caller-named issuer found by
        /// thumbprint.
        /// </summary>
        internal static async Task ConsoleInstallationAsync(string consoleId,
            string issuingCertificateThumbprint, CancellationToken cancellationToken)
        {
            Console.WriteLine(Resources.CommandConsoleInstallation);
            OutputFormat.ShowId(consoleId);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            // Find or create the issuing certificate.
            X509Certificate2 issuingCertificate = null;
            // The finally block disposes the issuing certificate on every exit path, including the
            // early return when both certificates already exist.
            try
            {
                if (string.IsNullOrEmpty(issuingCertificateThumbprint))
                {
                    try
                    {
                        // Use the existing, preferred certificate, if it has a private key. 
                        issuingCertificate = ConsoleCertificateManager.FindRootCertificate(RootCertificateSelection.Current);
                        // A root that is found with a valid console certificate under it means
                        // nothing else is done. A root found without one is kept, and the console
                        // certificate check below issues a new console certificate from it. The
                        // empty catch treats a missing root the same as a null result: both fall
                        // through and create a new root.
                        if (issuingCertificate != null && ConsoleCertificateManager.ConsoleCertificateInstalled(issuingCertificate.Thumbprint))
                        {
                            WriteAndLog(Resources.ConsoleAndIssuingCertificateAlreadyExist);
                            return;
                        }
                    }
                    catch (ConsoleCertificateNotFoundException)
                    {
                    }

                    if (issuingCertificate == null)
                    {
                        WriteAndLog(Resources.CouldNotFindIssuingCertificate);
                        issuingCertificate = ConsoleCertificateManager.CreateRootCertificate(RootCertificateSelection.Current);
                        WriteAndLog(Resources.NewIssuingCertificateCreated);
                    }
                }
                else
                {
                    // The machine Root store is searched first. The intermediate CA store is
                    // searched only when the Root store has no match, and a miss in both throws.
                    issuingCertificate =
                        CertificateAuthority.FindByThumbprint(issuingCertificateThumbprint, StoreName.Root) ??
                        CertificateAuthority.FindByThumbprint(issuingCertificateThumbprint, StoreName.CertificateAuthority);
                    if (issuingCertificate == null)
                        throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidThumbprint_1, issuingCertificateThumbprint));
                }

                // Find or create the console certificate.
                if (!ConsoleCertificateManager.ConsoleCertificateInstalled(issuingCertificate.Thumbprint))
                {
                    WriteAndLog(Resources.ConsoleCertificateNotFoundOrInvalid);
                    // Builds a request for consoleId, signs it with the chosen issuer and accepts
                    // the response locally, which is the same flow as RequestConsole, IssueConsole
                    // and AcceptConsoleAsync run separately.
                    byte[] consoleCertificateResponse = CertificateAuthority.IssueConsoleCertificate(
                        ConsoleCertificateManager.CreateConsoleCertificateRequest(consoleId), issuingCertificate);
                    await ConsoleCertificateConfiguration.AcceptConsoleCertificateAsync(consoleCertificateResponse, cancellationToken).ConfigureAwait(false);
                    WriteAndLog(Resources.NewConsoleCertificateCreated);
                    ConsoleCertificateConfiguration.UpdateEnvironment();

                    // The policy version is bumped only when a new console certificate was
                    // installed. The already-exists branch leaves the policy repository untouched.
                    await RepositoryFactory.Current.CreateInstance<IPolicyRepository>().UpdateVersionAsync(cancellationToken).ConfigureAwait(false);
                }
                else
                    WriteAndLog(Resources.ConsoleCertificateAlreadyExist);
            }
            finally
            {
                issuingCertificate?.Dispose();
            }
        }

        /// <summary>
        /// Creates a certificate for the calling user. The shown name falls back from principal
        /// name, to domain and user, to the plain user name, and the SID is printed with it.
        /// </summary>
        internal static void CreateUserCertificate()
        {
            string userName;
            Console.WriteLine(Resources.CommandCreateUserCertificate_2,
                EnvironmentExtensions.TryGetUserName(UserNameFormat.UserPrincipalName, out userName) ? userName :
                EnvironmentExtensions.TryGetUserName(UserNameFormat.DomainAndUser, out userName) ? userName : Environment.UserName,
                EnvironmentExtensions.GetUserSid());
            using (UserCertificateManager manager = UserCertificateManager.CreateWritable())
            {
                // The using block is empty: the object from CreateForCurrentUser is disposed at
                // once, and only the side effect of creating it is needed.
                using (manager.CreateForCurrentUser())
                {
                }
            }
        }

        /// <summary>
        /// This handler has no NotNullOrEmpty guard, so a null path fails in Path.GetFullPath with
        /// an ArgumentNullException. Relative paths resolve against the current directory.
        /// </summary>
        internal static void IssueAgent(string inputFile, string outputFile)
        {
            Console.WriteLine(Resources.CommandIssueAgent);
            OutputFormat.ShowPath(Resources.ArgumentInputFile, inputFile);
            OutputFormat.ShowPath(Resources.ArgumentOutputFile, outputFile);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            if (!File.Exists(Path.GetFullPath(inputFile)))
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.InputFileMissingErrorFormat_1, Path.GetFullPath(inputFile)));

            byte[] response = CertificateAuthority.IssueAgentCertificate(File.ReadAllBytes(Path.GetFullPath(inputFile)));
            // File.WriteAllBytes replaces any existing output file without warning.
            File.WriteAllBytes(Path.GetFullPath(outputFile), response);
        }

        /// <summary>
        /// Uses the one-argument IssueConsoleCertificate overload, while ConsoleInstallationAsync
        /// passes an explicit issuing certificate.
        /// </summary>
        internal static void IssueConsole(string inputFile, string outputFile)
        {
            Argument.NotNullOrEmpty(inputFile, nameof(inputFile), Resources.ErrorInvalidInputFile);
            Argument.NotNullOrEmpty(outputFile, nameof(outputFile), Resources.ErrorInvalidOutputFile);

            Console.WriteLine(Resources.CommandIssueConsole);
            OutputFormat.ShowPath(Resources.ArgumentInputFile, inputFile);
            OutputFormat.ShowPath(Resources.ArgumentOutputFile, outputFile);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            if (!File.Exists(Path.GetFullPath(inputFile)))
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.InputFileMissingErrorFormat_1, Path.GetFullPath(inputFile)));

            byte[] response = CertificateAuthority.IssueConsoleCertificate(File.ReadAllBytes(Path.GetFullPath(inputFile)));
            File.WriteAllBytes(Path.GetFullPath(outputFile), response);
        }

        internal static async Task RenewConsoleAsync(CancellationToken cancellationToken)
        {
            Console.WriteLine(Resources.CommandRenewConsole);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            // Renewal is allowed only when the console certificate was issued on this machine.
            // Otherwise the command stops before the service is touched.
            if (!ConsoleCertificateManager.IsConsoleIssuedLocally())
            {
                throw new InvalidOperationException(Resources.RootCertificateManagedExternally);
            }

            ConsoleServiceManager service = new ConsoleServiceManager();

            // The service is stopped before reissuing so it is not running on a certificate that
            // is being replaced. RestartIfNecessary then brings it back.
            service.Stop(false);

            // The existing certificate's DNS names and IP addresses are read and passed to the
            // reissue, so the renewed certificate keeps the same host names.
            X509SubjectAlternativeNameExtension subjectAlternativeName = ConsoleCertificateManager.FindConsoleCertificateSubjectAlternativeNames();
            await ConsoleCertificateConfiguration.ReissueAsync(subjectAlternativeName.DnsNames, subjectAlternativeName.IPAddresses, false, cancellationToken).ConfigureAwait(false);

            service.RestartIfNecessary();
            Console.WriteLine(Resources.CompletedSuccess);
        }

        internal static async Task RenewRootAsync(PkiOperationMode mode, CancellationToken cancellationToken)
        {
            Console.WriteLine(Resources.CommandRenewRoot);
            Console.WriteLine(Resources.ArgumentOperationMode_1, mode);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            // Unlike CommitPendingRootAsync, renewal does not stop or restart the console service.
            RootCertificateOperationResult result = await PkiCertificateConfiguration.TryRenewRootCertificateAsync(mode, cancellationToken).ConfigureAwait(false);
            await QueueCloudUpdateAsync(cancellationToken).ConfigureAwait(false);
            OutputFormat.ShowRootCertificateOperationResult(result, mode, Resources.RenewRootWarningsContinuing, Resources.RenewRootWarningsSkipping);
        }

        /// <summary>
        /// Writes a request file only, with no admin check. The second argument to
        /// CreateAgentCertificateRequest is always null here.
        /// </summary>
        internal static void RequestAgent(string agentId, string outputFile)
        {
            Argument.NotNullOrEmpty(outputFile, nameof(outputFile), Resources.ErrorInvalidOutputFile);

            Console.WriteLine(Resources.CommandCreateAgent);
            OutputFormat.ShowId(agentId);
            OutputFormat.ShowPath(Resources.ArgumentOutputFile, outputFile);

            byte[] request = AgentCertificateManager.CreateAgentCertificateRequest(agentId, null);
            // The path is trimmed only for the write, so the echoed path may differ by surrounding
            // spaces.
            File.WriteAllBytes(outputFile.Trim(), request);
        }

        internal static void RequestConsole(string consoleId, string outputFile, bool reissue)
        {
            Argument.NotNullOrEmpty(outputFile, nameof(outputFile), Resources.ErrorInvalidOutputFile);

            Console.WriteLine(Resources.CommandCreateConsole);
            // In reissue mode the display shows the reissue label in place of the id, though
            // consoleId is still passed to the reissue request.
            OutputFormat.ShowId(reissue ? Resources.ArgumentReissue : consoleId);
            OutputFormat.ShowPath(Resources.ArgumentOutputFile, outputFile);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            // The current certificate's alternative names are looked up even when reissue is
            // false. The plain request does not use them, but a failed lookup still stops the
            // command.
            X509SubjectAlternativeNameExtension subjectAlternativeName = ConsoleCertificateManager.FindConsoleCertificateSubjectAlternativeNames();
            // The trailing true differs from the false that RenewConsoleAsync passes to
            // ReissueAsync, where the reissue happens locally and not through a request file.
            byte[] request = reissue ?
                ConsoleCertificateManager.CreateConsoleCertificateReissueRequest(consoleId, subjectAlternativeName.DnsNames, subjectAlternativeName.IPAddresses, true) :
                ConsoleCertificateManager.CreateConsoleCertificateRequest(consoleId);
            File.WriteAllBytes(outputFile.Trim(), request);
        }

        internal static async Task RequestSubAuthorityAsync(PkiOperationMode mode, string outputFile, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(outputFile, nameof(outputFile), Resources.ErrorInvalidOutputFile);

            Console.WriteLine(Resources.CommandRequestSubAuthority);
            OutputFormat.ShowPath(Resources.ArgumentOutputFile, outputFile);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            // Only produces the request file, so no cloud sync is queued. The sync comes later,
            // when AcceptSubAuthorityAsync or SelectSubAuthorityAsync installs the result.
            RootCertificateOperationResult result =
                await PkiCertificateConfiguration.TryRequestSubAuthorityCertificateAsync(mode, outputFile.Trim(), cancellationToken).ConfigureAwait(false);
            OutputFormat.ShowRootCertificateOperationResult(result, mode, Resources.RenewRootWarningsContinuing, Resources.RenewRootWarningsSkipping);
        }

        internal static async Task SelectSubAuthorityAsync(PkiOperationMode mode, string thumbprint, CancellationToken cancellationToken)
        {
            // No custom message is passed, so the default argument error is used for an empty
            // thumbprint.
            Argument.NotNullOrEmpty(thumbprint, nameof(thumbprint));

            Console.WriteLine(Resources.CommandSelectSubAuthority);
            Console.WriteLine(Resources.ArgumentThumbprint_1, thumbprint);

            if (!HasRequiredAdminRights())
                throw new InvalidOperationException(Resources.NoAdminRights);

            // Searches only the local machine's intermediate CA store, opened read-only, so the
            // store itself is not modified here.
            using (X509Store store = new X509Store(StoreName.CertificateAuthority, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadOnly);

                // validOnly is true, so certificates that fail chain validation are dropped. Those
                // without a private key are then filtered out too, because a sub-authority must be
                // able to sign.
                X509Certificate2[] candidates = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, true).Cast<X509Certificate2>()
                    .Where(c => c.HasPrivateKey).ToArray();

                // Exactly one match is required. Zero or more than one both throw, for example
                // when the same certificate is stored twice with a key.
                if (candidates.Length != 1)
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.NoValidCertificateByThumbprint_1, thumbprint));

                RootCertificateOperationResult result =
                    await PkiCertificateConfiguration.TryAcceptSubAuthorityCertificateAsync(mode, candidates[0], cancellationToken).ConfigureAwait(false);
                await QueueCloudUpdateAsync(cancellationToken).ConfigureAwait(false);
                OutputFormat.ShowRootCertificateOperationResult(result, mode, Resources.RenewRootWarningsContinuing, Resources.RenewRootWarningsSkipping);
            }
        }

        private static string GetProtectInstallPath() => Path.GetDirectoryName(new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath);

        private static bool HasRequiredAdminRights()
        {
            bool hasAdmin;
            // Checks membership of the built-in Administrators role for the current Windows
            // identity, and disposes the identity once the check is done.
            using (WindowsIdentity id = WindowsIdentity.GetCurrent())
            {
                hasAdmin = new WindowsPrincipal(id)
                    .IsInRole(WindowsBuiltInRole.Administrator);
            }

            // On failure the message is printed here as well. The calling handlers then throw with
            // the same resource text.
            if (!hasAdmin)
            {
                Console.WriteLine();
                Console.WriteLine(Resources.NoAdminRights);
            }

            return hasAdmin;
        }

        /// <summary>
        /// Loads the cloud support settings each time. A zero-delay full policy sync is scheduled
        /// only when remote sync is enrolled, and otherwise nothing happens.
        /// </summary>
        private static async Task QueueCloudUpdateAsync(CancellationToken cancellationToken)
        {
            // Queue an update to the cloud.
            var environment = await STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(false);
            if (environment.RemoteSyncEnrolled)
            {
                Trace.Out().Information("Queuing a full policy synchronization to the cloud.");
                await PolicySynchronization.ScheduleFullPolicySyncAsync(TimeSpan.Zero, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Sends the message to the trace log before writing it to the console, so it is logged
        /// even if console output fails.
        /// </summary>
        internal static void WriteAndLog(string message)
        {
            Trace.Out().Information(message);
            Console.WriteLine(message);
        }
    }
}
