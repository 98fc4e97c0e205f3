/*
 * Wraps the PowerShell Authenticode cmdlets: reading the signature of a file, and signing a file
 * with a certificate from the current user's personal store. Each command runs as a script string
 * in a fresh runspace of its own, and values placed inside single-quoted literals have their
 * quotes doubled.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using MELRERO.Core;

namespace MELRERO.Engines.PowerShell
{
    public static class ScriptSigning
    {
        public static ScriptSignatureInfo GetSignatureInfo(string scriptInput, bool isFileName)
        {
            return new ScriptSignatureInfo(scriptInput, isFileName);
        }

        public static bool SignBySubject(string fileName, string matchCondition, out string statusMessage)
        {
            return SignInternal("Subject", fileName, matchCondition, out statusMessage);
        }

        public static bool SignByThumbprint(string fileName, string thumbprint, out string statusMessage)
        {
            return SignInternal("Thumbprint", fileName, thumbprint, out statusMessage);
        }

        /// <summary>
        /// -LiteralPath makes wildcard characters in the file name count as plain characters.
        /// </summary>
        internal static Signature GetSignature(string fileName)
        {
            return RunGetSignatureCommand(string.Format(CultureInfo.InvariantCulture,
                @"Get-AuthenticodeSignature -LiteralPath '{0}'", EscapeSingleQuotes(fileName)));
        }

        /// <summary>
        /// Inside a PowerShell single-quoted string, a quote is written as two quotes, so
        /// O'Brien.ps1 becomes O''Brien.ps1.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Expects exactly one output object. Zero or several objects, or an object that is not a
        /// Signature, give null.
        /// </summary>
        private static Signature RunGetSignatureCommand(string command)
        {
            using (Runspace runspace = RunspaceFactory.CreateRunspace())
            {
                using (System.Management.Automation.PowerShell powerShell
                    = System.Management.Automation.PowerShell.Create())
                {
                    Trace.Out().Verbose("opening runspace for '{0}'", command);
                    runspace.Open();
                    powerShell.Runspace = runspace;
                    powerShell.AddScript(command);

                    Collection<PSObject> results;
                    using (Trace.Out().Operation("invoking " + command))
                    {
                        results = powerShell.Invoke();
                    }
                    if (results.Count == 1)
                    {
                        return results[0].BaseObject as Signature;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Picks the first code-signing certificate in CurrentUser\My whose Subject or Thumbprint
        /// property matches matchCondition as a case-insensitive regular expression. It signs the
        /// file with that certificate and a timestamp, and it succeeds only when the returned
        /// signature is Valid.
        /// </summary>
        private static bool SignInternal(string matchField, string fileName, string matchCondition,
            out string statusMessage)
        {
            // In the format string, {{ and }} produce literal braces for the Where-Object script
            // block. matchField is inserted without escaping, and it only ever gets the values
            // Subject or Thumbprint.
            Signature result = RunGetSignatureCommand(String.Format(CultureInfo.InvariantCulture,
                @"Set-AuthenticodeSignature -FilePath '{0}' -TimestampServer '{1}' -Certificate @(Get-ChildItem cert:\CurrentUser\My -codesigning | Where-Object {{$_.{2} -match '{3}'}})[0]",
                    EscapeSingleQuotes(fileName), "http://timestamp.verisign.com/scripts/timestamp.dll", matchField, EscapeSingleQuotes(matchCondition)));

            if (result != null)
            {
                statusMessage = result.StatusMessage;
                return result.Status == SignatureStatus.Valid;
            }

            // Reached when the command produced no single Signature, for example because no
            // matching certificate was found.
            statusMessage = Properties.Resources.FailedToSignTheScript;
            return false;
        }
    }
}
