/*
 * Prints the command-line tool's console text: fixed banner, usage and completion messages from
 * the resources, echoes of parsed arguments, and the outcome of a root-certificate operation.
 * Every member is static, keeps no state and writes to standard output through Console.
 * ShowRootCertificateOperationResult is the only method with logic: it passes console-level and
 * per-agent warning flags through FormatReason. FormatReason turns a combined
 * RootUpdateWarningReasons value into one localized line per set flag. Console warnings also go to
 * the trace log through Out().
 */
using MELRERO.BusinessObjects.Security;
using MELRERO.Management.Cli.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using static MELRERO.Management.Cli.Trace;

namespace MELRERO.Management.Cli
{
    using Console = System.Console;

    internal static class OutputFormat
    {
        #region Internal methods

        internal static void Banner()
        {
            Console.WriteLine(Resources.Banner);
        }

        internal static void CompleteMessage()
        {
            Console.WriteLine();
            Console.WriteLine(Resources.CompletedSuccess);
        }

        internal static void ShowFileName(string fileName)
        {
            // The resource string is a format string whose single placeholder takes the file name.
            Console.WriteLine(Resources.ArgumentFileNameFormat_1, fileName);
        }

        internal static void ShowId(string id)
        {
            Console.WriteLine(Resources.ArgumentIdFormat_1, id);
        }

        internal static void ShowPath(string header, string path)
        {
            // The path is expanded against the process's current directory, so a relative argument
            // such as "out.xml" is shown as an absolute path.
            Console.WriteLine(Resources.ShowPath_2, header, Path.GetFullPath(path));
        }

        internal static void ShowPolicyName(string policyName)
        {
            Console.WriteLine(Resources.ArgumentPolicyName_1, policyName);
        }

        /// <summary>
        /// Prints console warnings first, then one of the two caller-supplied force messages, then
        /// the per-agent warnings, and last whether the operation ran. The force message is printed
        /// only when at least one warning exists.
        /// </summary>
        internal static void ShowRootCertificateOperationResult(RootCertificateOperationResult result, PkiOperationMode mode, string forceContinueMessage, string forceSkipMessage)
        {
            // Runs even when there are no console warnings, so the "None" text is always printed
            // and logged.
            ConsoleCertificateWarnings(result.ConsoleWarnings);
            bool foundAgentWarnings = result.AgentWarnings.Count > 0;
            // A force message is shown if any agent has a warning or any console flag is set.
            if (foundAgentWarnings || result.ConsoleWarnings != RootUpdateWarningReasons.None)
            {
                // Only ForceAnyway selects the continue message; AskForConfirmation and Test both
                // get the skip message.
                Console.WriteLine((mode == PkiOperationMode.ForceAnyway) ? forceContinueMessage : forceSkipMessage);
            }
            if (foundAgentWarnings)
            {
                AgentCertificateWarnings(result.AgentWarnings);
            }
            // OperationExecuted is set by the operation itself, so the last line reports whether
            // the operation ran, not whether warnings were found.
            Console.WriteLine(result.OperationExecuted ? Resources.ConsoleRootCertificateOperationPerformed : Resources.ConsoleRootCertificateOperationSkipped);
        }

        internal static void UnsupportedUsage()
        {
            Console.WriteLine(Resources.UnsupportedUsage);
        }

        internal static void Usage()
        {
            Console.WriteLine(Resources.Usage);
        }

        #endregion Internal methods

        #region Private methods

        private static void AgentCertificateWarnings(IEnumerable<Tuple<MELRERO.Data.Services.Agents.Agent, RootUpdateWarningReasons>> agentWarnings)
        {
            Console.WriteLine(Resources.AgentCertificateWarningHeader);
            foreach (var item in agentWarnings)
            {
                // Each entry pairs the agent's machine name with its formatted reasons, which may
                // span several lines.
                Console.WriteLine(Resources.AgentCertificateWarningEntry_2, item.Item1.MachineName, FormatReason(item.Item2));
            }
        }

        private static void ConsoleCertificateWarnings(RootUpdateWarningReasons reasons)
        {
            // The same formatted text goes both to the trace log and to the console.
            Out().Information(Resources.ConsoleCertificateWarningReasonsFormat_1, FormatReason(reasons));
            Console.WriteLine(Resources.ConsoleCertificateWarningReasonsFormat_1, FormatReason(reasons));
        }

        private static string FormatReason(RootUpdateWarningReasons reasons)
        {
            // RootUpdateWarningReasons is tested bit by bit, so any combination of flags can be
            // passed in.
            switch (reasons)
            {
                case RootUpdateWarningReasons.None:
                    return Resources.None;

                // Each set flag adds its own message, in the fixed order of these checks. For
                // example, AgentNotSynced | ManagedExternally gives the not-synchronized line
                // followed by the externally-managed line.
                default:
                    var reasonStrings = new List<string>();
                    if ((reasons & RootUpdateWarningReasons.AgentNotSynced) != 0)
                    {
                        reasonStrings.Add(Resources.AgentNotSynchronized);
                    }
                    if ((reasons & RootUpdateWarningReasons.IncompatibleAgentVersion) != 0)
                    {
                        reasonStrings.Add(Resources.IncompatibleAgentVersion);
                    }
                    if ((reasons & RootUpdateWarningReasons.PendingRootCertExists) != 0)
                    {
                        reasonStrings.Add(Resources.AnotherPendingRootCertExists);
                    }
                    if ((reasons & RootUpdateWarningReasons.NoPendingRootCert) != 0)
                    {
                        reasonStrings.Add(Resources.NoPendingRootCertToCommit);
                    }
                    if ((reasons & RootUpdateWarningReasons.ManagedExternally) != 0)
                    {
                        reasonStrings.Add(Resources.RootCertificateManagedExternally);
                    }
                    if ((reasons & RootUpdateWarningReasons.SubAuthorityRequestMissing) != 0)
                    {
                        reasonStrings.Add(Resources.NoSubAuthorityRequest);
                    }
                    if ((reasons & RootUpdateWarningReasons.SubAuthorityCertificateInvalidService) != 0)
                    {
                        reasonStrings.Add(Resources.SubAuthorityCertificateInvalid);
                    }
                    if ((reasons & RootUpdateWarningReasons.SubAuthorityCertificateRequestExistsService) != 0)
                    {
                        reasonStrings.Add(Resources.SubAuthorityRequsetExists);
                    }
                    if ((reasons & RootUpdateWarningReasons.SubAuthorityUpdateIsReverting) != 0)
                    {
                        reasonStrings.Add(Resources.RevertingFromSubAuthorityMode);
                    }
                    if ((reasons & RootUpdateWarningReasons.CandidateSubAuthorityCertificateExpirationImminent) != 0)
                    {
                        reasonStrings.Add(Resources.CandidateSubAuthorityCertificateExpirationImminent);
                    }
                    if ((reasons & RootUpdateWarningReasons.CandidateSubAuthorityCertificateExpired) != 0)
                    {
                        reasonStrings.Add(Resources.CandidateSubAuthorityCertificateExpired);
                    }
                    // Lines are joined with the console's own newline. A nonzero value that sets
                    // none of the flags checked here falls back to the Unknown text.
                    return (reasonStrings.Count != 0) ? string.Join(Console.Out.NewLine, reasonStrings) : Resources.Unknown;
            }
        }

        #endregion Private methods
    }
}
