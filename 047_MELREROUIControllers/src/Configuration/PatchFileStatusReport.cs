/*
 * Collects the results of comparing patch files across distribution servers and turns them into a
 * plain-text report. Callers in the same assembly fill it through three methods: AddServerError
 * for servers that could not be checked, AddServerAndFiles for servers that were compared, and
 * AddPatchInDownloadPath for file names found in a console download path. ToFormattedString then
 * writes up to three sections in a fixed order: connection errors, out-of-sync servers with their
 * file differences, and fully synchronized servers. The two ToLocalizedString overloads turn the
 * enum values into localized text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Protect;
using Resources = MELRERO.UI.Controllers.Properties.Resources;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>
    /// This class can report but cannot be used to check or change things.
    /// </summary>
    public sealed class PatchFileStatusReport
    {
        /// <summary>
        /// Indent unit for report lines: server entries get one unit, and file entries get two
        /// units plus a space.
        /// </summary>
        const string FourSpaces = "    ";

        /// <summary>
        /// The comparison ignores case, so "KB1.exe" and "kb1.exe" count as one entry; the set
        /// holds names only.
        /// </summary>
        readonly HashSet<string> _downloadPathFileNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Any problems are recorded here.
        /// </summary>
        readonly List<Tuple<string, SyncError>> _errors = new List<Tuple<string, SyncError>>();

        /// <summary>
        /// Distribution Servers that are up to date are recorded here.
        /// </summary>
        readonly List<string> _fullySynchronizedServers = new List<string>();

        /// <summary>
        /// Any Distribution Servers that have out of date changes are recorded here. If none, then all are up to date.
        /// </summary>
        readonly EditableLookup<string, Tuple<DistributionFileStatus, string>> _serverFileStatuses = new EditableLookup<string, Tuple<DistributionFileStatus, string>>();

        /// <summary>
        /// A section with no entries is skipped entirely, heading included, so a report with
        /// nothing recorded returns an empty string.
        /// </summary>
        public string ToFormattedString()
        {
            var formattedString = new StringBuilder();

            if (_errors.Count > 0)
            {
                formattedString.AppendLine(Resources.FailedDistributionServersConnect);
                formattedString.AppendLine();
                foreach (var serverError in _errors)
                {
                    // Each line shows the localized error first, then the server name, for example
                    // four spaces, the CannotConnectToMachine text, a colon and "SRV01".
                    formattedString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}: {2}", FourSpaces, ToLocalizedString(serverError.Item2), serverError.Item1);
                    formattedString.AppendLine();
                }
                // Two blank lines separate this section from the next one.
                formattedString.AppendLine();
                formattedString.AppendLine();
            }

            if (_serverFileStatuses.Count > 0)
            {
                formattedString.AppendLine(Resources.DistributionServersOutOfSync);
                formattedString.AppendLine();
                foreach (var serverName in _serverFileStatuses.Keys)
                {
                    IReadOnlyCollection<Tuple<DistributionFileStatus, string>> fileStatuses;
                    // Each key from Keys is looked up again to get that server's grouped file
                    // statuses.
                    if (_serverFileStatuses.TryGetValue(serverName, out fileStatuses))
                    {
                        formattedString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}", FourSpaces, serverName);
                        formattedString.AppendLine();
                        foreach (var fileStatus in fileStatuses)
                        {
                            // "{0}{0} {1}: {2}" puts nine spaces of indent under the server line,
                            // followed by the localized status and the file name.
                            formattedString.AppendFormat(CultureInfo.CurrentCulture, "{0}{0} {1}: {2}", FourSpaces, ToLocalizedString(fileStatus.Item1), fileStatus.Item2);
                            formattedString.AppendLine();
                        }
                    }
                }
                formattedString.AppendLine();
                formattedString.AppendLine();
            }

            if (_fullySynchronizedServers.Count > 0)
            {
                formattedString.AppendLine(Resources.DistributionServersCompletelySynchronized);
                formattedString.AppendLine();
                foreach (var serverName in _fullySynchronizedServers)
                {
                    formattedString.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}", FourSpaces, serverName);
                    formattedString.AppendLine();
                }
            }

            return formattedString.ToString();
        }

        /// <summary>
        /// Records the name of a file found in a console download path.
        /// </summary>
        /// <remarks>Since no path is stored, the only criteria must be the name of the file.</remarks>
        internal void AddPatchInDownloadPath(string fileName)
        {
            Argument.NotNull(fileName, "fileName");

            _downloadPathFileNames.Add(fileName);
        }

        /// <summary>
        /// A server without file differences is recorded as fully synchronized.
        /// </summary>
        internal void AddServerAndFiles(string distributionServerName, IReadOnlyCollection<Tuple<DistributionFileStatus, string>> fileDifferencesOnADistributionServer)
        {
            Argument.NotNull(distributionServerName, "distributionServerName");
            Argument.NotNull(fileDifferencesOnADistributionServer, "fileDifferencesOnADistributionServer");

            // An empty differences collection marks the server as fully synchronized and adds
            // nothing to the out-of-sync lookup.
            if (fileDifferencesOnADistributionServer.Count == 0)
            {
                _fullySynchronizedServers.Add(distributionServerName);
                return;
            }

            foreach (var status in fileDifferencesOnADistributionServer)
            {
                // Each difference is added under the same server key, so one server can hold many
                // file entries.
                _serverFileStatuses.Add(distributionServerName, status);
            }
        }

        internal void AddServerError(string distributionServerName, SyncError syncError)
        {
            Argument.NotNull(distributionServerName, "distributionServerName");

            // Errors are kept in the order of the calls, and duplicates are not merged.
            _errors.Add(Tuple.Create(distributionServerName, syncError));
        }

        /// <summary>
        /// Any value not listed in the switch falls back to Resources.Unknown.
        /// </summary>
        static string ToLocalizedString(DistributionFileStatus value)
        {
            switch (value)
            {
                case DistributionFileStatus.FileHashOrLengthDiffers:
                    return Resources.DatesDoNotMatch;
                case DistributionFileStatus.Missing:
                    return Resources.Missing;
                case DistributionFileStatus.UpToDate:
                    return Resources.TheSame;
                case DistributionFileStatus.LengthDiffers:
                    return Resources.FileLengthDifferent;
                default:
                    return Resources.Unknown;
            }
        }

        /// <summary>
        /// SyncError.None maps to its own text, and any value not listed falls back to
        /// Resources.Unknown.
        /// </summary>
        static string ToLocalizedString(SyncError value)
        {
            switch (value)
            {
                case SyncError.InvalidMachinePath:
                    return Resources.PathDoesNotExist;
                case SyncError.CannotConnectToMachine:
                    return Resources.CannotConnectToMachine;
                case SyncError.MachineNameIsUnreadable:
                    return Resources.MachineNameIsUnreadable;
                case SyncError.None:
                    return Resources.None;
                case SyncError.InvalidPath:
                    return Resources.InvalidPath;
                case SyncError.PathTooLong:
                    return Resources.PathTooLong;
                case SyncError.NetworkNameNotFound:
                    return Resources.NetworkNameNotFound;
                case SyncError.DirectoryNotFound:
                    return Resources.DirectoryNotFound;
                default:
                    return Resources.Unknown;
            }
        }
    }
}
