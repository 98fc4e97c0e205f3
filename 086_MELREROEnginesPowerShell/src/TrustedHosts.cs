/*
 * Reads and rewrites the local WinRM client TrustedHosts list, which is a comma-separated string,
 * so that a host can be added or removed. Add and Remove hold a machine-wide named mutex, read the
 * current string through Get, edit it in memory with a regex built by FindMachineMatch, and write
 * the whole string back through Set. Get and Set each open their own runspace and first use the
 * WSMan:\localhost path. When that fails and the RunInformation carries both a user name and a
 * password, they connect WSMan to the local fully qualified name through ConnectWsMan and retry
 * there. Read and write failures surface as InvalidOperationException, which Add turns into false
 * and Remove turns into a silent return.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.WSMan.Management;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Engines.PowerShell.Properties;

namespace MELRERO.Engines.PowerShell
{
    /// <summary>
    /// Static class that manages the TrustedHosts of the machine
    /// </summary>
    public static class TrustedHosts
    {
        /// <summary>
        /// Four alternatives each find one whole entry plus exactly one adjacent comma: the first
        /// entry with its trailing comma, a middle entry with its leading comma (the lookahead
        /// leaves the following comma in place), the last entry with its leading comma, or the sole
        /// entry. Removing the match therefore leaves a well-formed list. For example, in "a,b,c"
        /// the entry b matches ",b" at index 1 and removal gives "a,c", while a alone in "a" leaves
        /// "". Entries match whole, so "ab," does not match a search for "a".
        /// </summary>
        private const string PatternFormat = "(^\\s*{0}\\s*,)|(,\\s*{0}\\s*(?=,))|(,\\s*{0}\\s*$)|(^\\s*{0}\\s*$)";
        /// <summary>
        /// The Global\ prefix makes the mutex visible across all sessions on the machine, so every
        /// process using this name serializes its read-modify-write of TrustedHosts.
        /// </summary>
        private const string TrustedHostsUpdatingMutexName = @"Global\stTrustedHostsUpdating";
        
        /// <summary>
        /// Adds a host to trusted hosts if not already there
        /// </summary>
        /// <param name="host">The host to be added</param>
        /// <returns>true if add was successful, false otherwise</returns>
        public static bool AddIfRequired(string host)
        {
            // Null run information means there is no credential retry, so a failed local read or
            // write makes Add return false.
            return Add(host, false, null);
        }

        /// <summary>
        /// Add a host to the trusted list
        /// </summary>
        /// <param name="host">the name or address (IPv4, IPv6) to add</param>
        /// <param name="allowDuplicates">if true allow existing entries to be added again</param>
        /// <param name="runInformation">used if access denied adding the host</param>
        /// <returns>True if added, false if not added</returns>
        internal static bool Add(string host, bool allowDuplicates, RunInformation runInformation)
        {
            // Stays false when the list is "*" or already holds the host, so false covers both
            // "nothing to do" and failure.
            bool rv = false;

            using (Mutex m = new Mutex(false, TrustedHostsUpdatingMutexName))
            {
                // Blocks until the mutex is free; the read and the write below must happen under
                // the same lock, or a concurrent update between them would be overwritten.
                m.WaitOne();

                try
                {
                    string hosts = Get(runInformation);
                    // "*" already trusts every host, so the list is left unchanged instead of
                    // appending a name after the wildcard.
                    if (hosts != "*")
                    {
                        // With allowDuplicates false, an existing whole-entry match skips the
                        // write; with true, the host is appended even when it is already present.
                        if (allowDuplicates || !FindMachineMatch(hosts, host).Success)
                        {
                            StringBuilder value = new StringBuilder(hosts);

                            // Avoids a leading comma on an empty list: "" plus "srv1" gives
                            // "srv1", while "a" plus "srv1" gives "a,srv1".
                            if (!string.IsNullOrEmpty(hosts))
                            {
                                value.Append(',');
                            }

                            value.Append(host);

                            // The full list is written back and replaces the stored value.
                            rv = Set(value.ToString(), runInformation);
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // Get and Set report read and write failures as InvalidOperationException,
                    // which becomes a false result here; the finally block still releases the
                    // mutex.
                    return false;
                }
                catch (Exception ex)
                {
                    // Any other exception is logged and then rethrown unchanged.
                    Trace.Out().Error(ex);
                    throw;
                }
                finally
                {
                    // Runs on every exit path, including the early return and the rethrow. The
                    // mutex was created without initial ownership, so this thread owns it only
                    // through the WaitOne above.
                    m.ReleaseMutex();
                }
            }

            return rv;
        }
        
        /// <summary>
        /// Remove a host from the trusted list
        /// </summary>
        /// <param name="host">the name or address (IPv4, IPv6) to remove</param>
        /// <param name="runInformation">used if Access Denied removing the host</param>
        internal static void Remove(string host, RunInformation runInformation)
        {
            // Uses the same mutex name as Add, so additions and removals never interleave.
            using (Mutex m = new Mutex(false, TrustedHostsUpdatingMutexName))
            {
                m.WaitOne();

                try
                {
                    string hosts = Get(runInformation);
                    // An empty list has nothing to remove, so no write happens.
                    if (!string.IsNullOrEmpty(hosts))
                    {
                        Match match = FindMachineMatch(hosts, host);

                        if (match.Success)
                        {
                            // Drops the entry together with one neighbouring comma, as described
                            // for PatternFormat. Regex.Match returns only the first match, so a
                            // host listed twice keeps its other occurrence.
                            hosts = hosts.Remove(match.Index, match.Length);

                            Set(hosts, runInformation);
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // A read or write failure ends the call with no result and no exception for
                    // the caller.
                    return;
                }
                finally
                {
                    m.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Attempt to connect WSMan to the specified machine
        /// </summary>
        /// <param name="powershell">the powershell object to use for the connection</param>
        /// <param name="runInformation">used for credentials to connect</param>
        /// <param name="server">the machine to connect to</param>
        /// <returns>true if successful, false otherwise</returns>
        private static bool ConnectWsMan(System.Management.Automation.PowerShell powershell, RunInformation runInformation, string server)
        {
            // Read before the try so the warning in the catch can report the port and the SSL
            // choice.
            PortInfo portInfo = runInformation.PortInfo;

            try
            {
                // Builds the credential from the user name and the password unpacked from its
                // protected byte array.
                PSCredential credentials = new PSCredential(runInformation.UserName, runInformation.Password.FromProtectedByteArray());

                // Parameters are passed as name/value pairs, and a null name leaves that slot out.
                // Port 0 therefore omits -Port, and UseSsl false omits the -UseSSL switch; port
                // 5986 with SSL yields -Port 5986 -UseSSL. Negotiate authentication is always
                // requested.
                JalreNix.ExecuteCommand(
                    powershell: powershell,
                    "Connect-WSMan",
                    "ComputerName", server,
                    "Credential", credentials,
                    "Authentication", "Negotiate",
                    portInfo.Port == 0 ? null : "Port",
                    portInfo.Port == 0 ? null : (object)portInfo.Port,
                    portInfo.UseSsl ? "UseSSL" : null,
                    null);
            }
            catch (CmdletInvocationException)
            {
                Trace.Out().Warning("ConnectWsMan", "Failed WSMan connection to {0} on port {1} {2} SSL", server, portInfo.Port, portInfo.UseSsl ? "with" : "without");
                // Only a cmdlet invocation failure becomes false; any other exception propagates
                // to the caller.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Find a match in the TrustedHosts property for the specified host name
        /// </summary>
        /// <param name="trustedHosts">the value of the TrustedHosts property</param>
        /// <param name="host">the host to find a match for</param>
        /// <returns>the Match result from the Regex, if a Match has been found the .Success property will be true</returns>
        private static Match FindMachineMatch(string trustedHosts, string host)
        {
            string pattern = string.Format(CultureInfo.InvariantCulture, PatternFormat, Regex.Escape(host));
            return Regex.Match(trustedHosts, pattern);
        }

        /// <summary>
        /// Gets the trusted hosts value
        /// </summary>
        /// <remarks>
        /// Uses WSManConfigLeafElement in Microsoft.WSMan.Management to get the value of TrustedHosts property
        /// </remarks>
        /// <param name="runInformation">this argument is required to re-try get when access denied</param>
        /// <returns>Value of TrustedHosts property</returns>
        private static string Get(RunInformation runInformation)
        {
            // The fully qualified DNS name is fetched up front because the credential retry
            // connects WSMan to this machine by that name and reads through it.
            string computerName = EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualifiedDnsName);
            // Stays empty when the single result is not a WSManConfigLeafElement, so an unexpected
            // item type reads as an empty list rather than as an error.
            string trustedHosts = string.Empty;

            try
            {
                // Each call opens and disposes its own runspace and PowerShell instance; Get and
                // Set share neither.
                using (Runspace runspace = JalreNix.OpenRunspace(null, null))
                {
                    using (System.Management.Automation.PowerShell powershell = System.Management.Automation.PowerShell.Create())
                    {
                        powershell.Runspace = runspace;

                        Collection<PSObject> wsManConfigProps = JalreNix.ExecuteCommand(
                            powershell,
                            "get-item",
                            "Path", @"WSMan:\localhost\Client\TrustedHosts",
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null,
                            null);

                        // get-item on the TrustedHosts leaf should return exactly one item; any
                        // other count is treated as a failed read.
                        if (wsManConfigProps.Count == 1)
                        {
                            WSManConfigLeafElement element = wsManConfigProps[0].BaseObject as WSManConfigLeafElement;
                            if (element != null)
                            {
                                trustedHosts = element.Value.ToString();
                            }
                        }

                        if (wsManConfigProps.Count != 1)
                        {
                            // The retry needs both a user name and a password; without either, a
                            // failed read goes straight to the error path below.
                            if ((runInformation?.UserName != null) && (runInformation?.Password != null))
                            {
                                Trace.Out().Warning("First attempt to get TrustedHosts failed.");
                                // Moving to the WSMan: drive root lets the relative path
                                // computerName\Client\TrustedHosts resolve against the connection
                                // made next.
                                JalreNix.ExecuteCommand(
                                    powershell,
                                    "set-location",
                                    "Path", "WSMan:",
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null);

                                // If the connection fails, wsManConfigProps keeps its earlier
                                // count and the error path below throws.
                                if (ConnectWsMan(powershell, runInformation, computerName))
                                {
                                    wsManConfigProps = JalreNix.ExecuteCommand(
                                        powershell,
                                        "get-item",
                                        "Path", computerName + @"\Client\TrustedHosts",
                                        null,
                                        null,
                                        null,
                                        null,
                                        null,
                                        null,
                                        null,
                                        null);

                                    if (wsManConfigProps.Count == 1)
                                    {
                                        WSManConfigLeafElement element = wsManConfigProps[0].BaseObject as WSManConfigLeafElement;
                                        if (element != null)
                                        {
                                            trustedHosts = element.Value.ToString();
                                        }
                                    }

                                    // The connection is closed after the read so it does not
                                    // outlive this call.
                                    JalreNix.ExecuteCommand(
                                        powershell,
                                        "Disconnect-WSMan",
                                        "ComputerName", computerName,
                                        null,
                                        null,
                                        null,
                                        null,
                                        null,
                                        null,
                                        null,
                                        null);
                                }
                            }
                        }

                        // Still not exactly one result after any retry, so the first entry of the
                        // session's $error list is logged for detail before throwing.
                        if (wsManConfigProps.Count != 1)
                        {
                            string errMessage = Resources.TrustedHostsError;
                            Trace.Out().Error(errMessage);

                            ArrayList errors = (ArrayList) runspace.SessionStateProxy.GetVariable("error");

                            string errorDetails = JalreNix.GetFirstErrorDisplayResult(errors);
                            Trace.Out().Error(errorDetails);

                            // Add and Remove catch this type and treat it as a failed read.
                            throw new InvalidOperationException(errMessage);
                        }
                    }
                }
            }
            catch (CmdletProviderInvocationException e)
            {
                Trace.Out().Error(e, Resources.TrustedHostsError);
                // Provider failures are logged and converted so that callers see one exception
                // type for read failures; the original exception is not attached.
                throw new InvalidOperationException();
            }

            // Trimmed so that surrounding whitespace does not defeat the "*" comparison or the
            // empty check in the callers.
            return trustedHosts.Trim();
        }

        /// <summary>
        /// Set the trusted hosts value
        /// </summary>
        /// <remarks>
        /// Uses WSManConfigLeafElement in Microsoft.WSMan.Management to set the value of TrustedHosts property
        /// </remarks>
        /// <param name="trustedHosts">the value of the TrustedHosts property</param>
        /// <param name="runInformation">this argument is required to re-try set when access denied</param>
        /// <returns>true if the value was set</returns>
        private static bool Set(string trustedHosts, RunInformation runInformation)
        {
            try
            {
                using (Runspace runspace = JalreNix.OpenRunspace(null, null))
                {
                    using (System.Management.Automation.PowerShell powershell = System.Management.Automation.PowerShell.Create())
                    {
                        powershell.Runspace = runspace;
                        try
                        {
                            // "force" is passed as a switch with no value so set-item does not
                            // stop to prompt for confirmation.
                            JalreNix.ExecuteCommand(
                                powershell,
                                "set-item",
                                "Path", @"WSMan:\localhost\Client\TrustedHosts",
                                "Value", trustedHosts,
                                "force",
                                null,
                                null,
                                null,
                                null,
                                null);
                        }
                        catch (CmdletProviderInvocationException)
                        {
                            // Without both credentials the provider failure is rethrown, and the
                            // outer catch converts it to InvalidOperationException.
                            if (runInformation?.UserName == null || runInformation.Password == null)
                            {
                                throw;
                            }

                            Trace.Out().Warning("First attempt to set TrustedHosts failed.");
                            string computerName = EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualifiedDnsName);

                            JalreNix.ExecuteCommand(
                                powershell,
                                "set-location",
                                "Path", "WSMan:",
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null,
                                null);

                            // The retry writes the same value with the same switch through the
                            // connected machine name, then disconnects.
                            if (ConnectWsMan(powershell, runInformation, computerName))
                            {
                                JalreNix.ExecuteCommand(
                                    powershell,
                                    "set-item",
                                    "Path", computerName + @"\Client\TrustedHosts",
                                    "Value", trustedHosts,
                                    "force",
                                    null,
                                    null,
                                    null,
                                    null,
                                    null);

                                JalreNix.ExecuteCommand(
                                    powershell,
                                    "Disconnect-WSMan",
                                    "ComputerName", computerName,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null,
                                    null);
                            }
                        }
                    }
                }
            }
            catch (CmdletProviderInvocationException e)
            {
                Trace.Out().Error(e, Resources.TrustedHostsError);
                // Unlike Get, this keeps the original exception as the inner exception.
                throw new InvalidOperationException(Resources.TrustedHostsError, e);
            }

            // Reached whenever no exception escaped from either attempt.
            return true;
        }
    }
}
