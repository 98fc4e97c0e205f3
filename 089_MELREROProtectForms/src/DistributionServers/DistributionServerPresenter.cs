/*
 * Presents distribution servers and their IP ranges to the forms. It holds a loaded model of
 * servers and ranges plus the console download-source settings, and routes deletions, lookups and
 * combo-box filling through them. An instance comes only from CreateAsync, which returns null when
 * no model loads. ReloadDataAsync later swaps the model, while the download locations stay as
 * loaded at creation. Deletes go to the database controller first, then to the in-memory model,
 * then raise policy-change notices.
 */
using DevExpress.XtraEditors;
using Microsoft.Win32;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Core.Net.Http;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Credentials;
using MELRERO.Licensing;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.DistributionServers
{
    internal sealed class DistributionServerPresenter
    {
        private readonly ConsoleDownloadLocations _locations;

        /// <summary>
        /// TestWebConnectionAsync returns this code when the request throws a WebException.
        /// </summary>
        internal const short StatusUnverifiedFile = 4;

        /// <summary>
        /// Not readonly because ReloadDataAsync replaces it, possibly with null, which callers can
        /// detect through IsModelNull.
        /// </summary>
        private DistributionServerModel _model;

        private DistributionServerPresenter(DistributionServerModel model,
            ConsoleDownloadLocations locations)
        {
            _model = model;
            _locations = locations;
        }

        internal bool IsModelNull => _model is null;

        internal void AddRange(IPRange range)
        {
            _model.Add(range);
        }

        /// <summary>
        /// Loads the server model with credentials, then the download locations. When the model is
        /// null it returns null without loading locations, so callers must check the result before
        /// use.
        /// </summary>
        internal static async Task<DistributionServerPresenter> CreateAsync(CancellationToken cancellationToken)
        {
            var model = await UI.Controllers.Configuration.DistributionServerController.SelectDistributionServerModelWithCredentialsAsync(cancellationToken)
                .ConfigureAwait(false);
            if (model is null)
            {
                return null;
            }

            var locations = await ConsoleOptionsController.LoadDownloadLocationsAsync(cancellationToken)
                .ConfigureAwait(false);

            return new DistributionServerPresenter(model, locations);
        }

        /// <summary>
        /// Removes a range in the database, then from the model, then notifies every policy that
        /// downloads by distribution-server CIDR. The UI context is kept after the await because a
        /// prompt may already have run and the model is updated next.
        /// </summary>
        internal async Task DeleteIPRangeAsync(IWin32Window owner, IPRange ipRange, CancellationToken cancellationToken)
        {
            var affectedPolicies = PolicyController.SelectPoliciesByDownloadOption(DataEngineDownloadOption.DistributionServerCidr)
                                    .ToList();

            // The last remaining range cannot be deleted while any policy uses the CIDR download
            // option. With one range and two such policies, the user is informed and nothing is
            // removed. With two ranges, deletion proceeds.
            if (_model.IPRanges.Count == 1 && affectedPolicies.Count >= 1)
            {
                UserPrompt.InformPolicyActionNotAllowed(owner, FormResources.IPRange, FormResources.DeleteIPRange, FormResources.IPRangeMustExist, affectedPolicies);
                return;
            }

            await UI.Controllers.Configuration.DistributionServerController.RemoveIpRangeAsync(ipRange, cancellationToken)
                .ConfigureAwait(true);

            _model.Remove(ipRange);

            UpdateAffectedAgentPoliciesByIPRange();
        }

        /// <summary>
        /// Runs three guards in order: policies that use the server, use as a patch or definition
        /// download source, then a confirmation prompt. Each guard shows its own message and makes
        /// the method return false. The server leaves the model only after the database removal
        /// succeeds. On a conflict or in-use exception it logs, shows an error and returns false,
        /// leaving the model as it was. Other exceptions propagate.
        /// </summary>
        internal async Task<bool> DeleteServerAsync(IWin32Window owner, DistributionServer server,
            CancellationToken cancellationToken)
        {
            if (await IsDistributionServerUsedByAtLeastOnePolicyAsync(owner, server, cancellationToken)
                .ConfigureAwait(true))
            {
                return false;
            }

            if (IsDistributionServerUsedAsDownloadSource(owner, server))
            {
                return false;
            }

            if (UserCanceledDeletePrompt(owner, server))
            {
                return false;
            }

            try
            {
                await UI.Controllers.Configuration.DistributionServerController.RemoveAsync(server, cancellationToken)
                    .ConfigureAwait(true);
                RemoveServer(server);
                await UpdateAffectedAgentPoliciesAsync(server, cancellationToken)
                    .ConfigureAwait(true);
                return true;
            }
            catch (Exception ex) when (ex is StatementConflictException || ex is EntityInUseException)
            {
                Trace.Out().Warning("{0}", ex);
                STMessageBox.ShowError(owner,
                    string.Format(CultureInfo.CurrentCulture, FormResources.UnableToDeleteDistributionServer, server.Name),
                    FormResources.DeleteServerCaption);
                return false;
            }
        }

        internal DistributionServer FindServerById(int id)
        {
            return _model.Servers.FirstOrDefault(
                server => id == server.Id);
        }

        /// <summary>
        /// Name matching ignores case by ordinal rules. Like FindServerById, it returns the first
        /// match or null.
        /// </summary>
        internal DistributionServer FindServerByName(string serverName)
        {
            return _model.Servers.FirstOrDefault(
                server => string.Equals(server.Name, serverName, StringComparison.OrdinalIgnoreCase));
        }

        internal static DistributionServer GetSelectedDistributionServer(STComboBox cboDistroServers)
        {
            // Yields null when nothing is selected or when the selection is not a server item,
            // such as the "None" entry that PopulateDistributionServers can insert.
            return (cboDistroServers.SelectedItem as DistributionServerItem)?.Data;
        }

        internal bool IsDistributionServerADownloadSource(int serverId)
        {
            return ConsoleOptionsController.IsDistributionServerADownloadSource(_locations, serverId);
        }

        /// <summary>
        /// Uses the download locations loaded at creation. A server counts as a source only when
        /// that source's option is DistributionServer and its server id matches. The warning text
        /// names both sources or just the one in use. Returns true after warning, meaning deletion
        /// must stop.
        /// </summary>
        internal bool IsDistributionServerUsedAsDownloadSource(IWin32Window owner, DistributionServer server)
        {
            var isUsedByPatches = false;
            var isUsedByDefinitions = false;

            if (_locations.PatchesDownloadSourceOption == DownloadSourceOption.DistributionServer &&
                _locations.PatchesDistributionServerId == server.Id)
            {
                isUsedByPatches = true;
            }
            if (_locations.DefinitionsDownloadSourceOption == DownloadSourceOption.DistributionServer &&
                _locations.DefinitionsDistributionServerId == server.Id)
            {
                isUsedByDefinitions = true;
            }

            if (isUsedByDefinitions || isUsedByPatches)
            {
                var sb = new StringBuilder();
                if (isUsedByDefinitions && isUsedByPatches)
                {
                    sb.AppendFormat(CultureInfo.CurrentCulture, FormResources.DistroServerXIsUsedByBothSources_1, server.Name)
                        .AppendLine()
                        .AppendLine();
                    sb.Append(FormResources.MustReconfigureTheseSources);
                }
                else if (isUsedByDefinitions)
                {
                    sb.AppendFormat(CultureInfo.CurrentCulture, FormResources.DistroServerXIsDefinitionSource_1, server.Name)
                        .AppendLine()
                        .AppendLine();
                    sb.Append(FormResources.MustReconfigureThisSource);
                }
                else
                {
                    sb.AppendFormat(CultureInfo.CurrentCulture, FormResources.DistroServerXIsPatchSource_1, server.Name)
                        .AppendLine()
                        .AppendLine();
                    sb.Append(FormResources.MustReconfigureThisSource);
                }

                STMessageBox.ShowWarning(owner, sb.ToString(), FormResources.DeleteServerCaption);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows an error and returns true when any policy references the server. The policy names
        /// are sorted with the logical comparer and joined with commas for the message.
        /// </summary>
        internal static async Task<bool> IsDistributionServerUsedByAtLeastOnePolicyAsync(IWin32Window owner, DistributionServer server, CancellationToken cancellationToken)
        {
            var policies = await PolicyController.SelectPoliciesByDistributionServerAsync(new[] { server.Id }, cancellationToken)
                .ConfigureAwait(true);
            if (policies.Count == 0)
            {
                return false;
            }

            var orderedPolicies = policies.OrderBy(p => p.Name, LogicalStringComparer.Default)
                .ToArray();
            var message = string.Format(CultureInfo.CurrentCulture,
                FormResources.DeleteAgentComponentMessage_3,
                FormResources.DistributionServerLowercase,
                orderedPolicies.JoinNonNull(", "), Environment.NewLine);
            var caption = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteAgentComponentErrorTitle_1,
                FormResources.DistributionServer);
            STMessageBox.ShowError(owner, message, caption);
            return true;
        }

        internal static bool IsValidUncPath(string uncSource)
        {
            // An absolute URI that is a UNC share, such as \\server\share, passes. A local path
            // like C:\folder parses as an absolute file URI but is not UNC, so it fails.
            return Uri.TryCreate(uncSource, UriKind.Absolute, out var uri) && uri.IsUnc;
        }

        internal static bool IsValidUrl(string urlSource)
        {
            if (!Uri.TryCreate(urlSource, UriKind.Absolute, out var uri))
            {
                return false;
            }
            var scheme = uri.Scheme.ToUpperInvariant();
            return scheme == "HTTP" ||
                    scheme == "HTTPS";
        }

        internal static void PopulateDistributionServers(STComboBox comboBox, bool includeNoneItem,
            IReadOnlyCollection<DistributionServer> servers)
        {
            // Remembers the current server id before refilling, or -1 when nothing or a non-server
            // item is selected.
            var selectedServerId = (comboBox.SelectedItem as DistributionServerItem)?.Id ?? -1;

            comboBox.Fill(servers.Select(ds => new DistributionServerItem(ds))
                .OrderBy(d => d.Name.EscapeAmpersand(), LogicalStringComparer.Default)
                .ToList());

            // The "None" entry goes first and is selected, so the combo has a defined selection
            // even when no server was chosen before.
            if (includeNoneItem)
            {
                comboBox.Insert(0, FormResources.NoItem);
                comboBox.SelectedIndex = 0;
            }

            // Restores the earlier server. If it no longer exists, SelectDistributionServer clears
            // the selection, including the "None" entry just selected.
            if (selectedServerId > 0)
            {
                SelectDistributionServer(comboBox, selectedServerId);
            }

            // ItemCount includes the "None" entry, so with includeNoneItem the combo stays enabled
            // even with no servers.
            comboBox.Enabled = comboBox.ItemCount > 0;
        }

        /// <summary>
        /// Replaces the model with whatever loads, including null. The download locations are not
        /// reloaded.
        /// </summary>
        internal async Task ReloadDataAsync(CancellationToken cancellationToken)
        {
            var model = await UI.Controllers.Configuration.DistributionServerController.SelectDistributionServerModelWithCredentialsAsync(cancellationToken)
                .ConfigureAwait(false);
            _model = model;
        }

        internal void RemoveServer(DistributionServer server)
        {
            _model.Remove(server);
        }

        /// <summary>
        /// Loads scheduled syncs and all servers concurrently. It returns the servers that have no
        /// scheduled sync, because each sync's EntityId is read as a server id. With servers 1, 2
        /// and 3 and one sync whose EntityId is "2", servers 1 and 3 are returned. An EntityId that
        /// is not an integer makes int.Parse throw.
        /// </summary>
        internal static async Task<IReadOnlyList<DistributionServer>> SelectAllServersAvailableAsDownloadSourcesAsync(CancellationToken cancellationToken)
        {
            var loadSyncs = SynchronizationServiceController.FindScheduledSyncsAsync(StateEventAggregator.Default)
                .AddOnFaulted(StateEventAggregator.Default);
            var loadServers = UI.Controllers.Configuration.DistributionServerController.FindAllServersAsync(cancellationToken);

            await Task.WhenAll(loadSyncs, loadServers).ConfigureAwait(false);

            var scheduledTaskItemModel = loadSyncs.Result;
            var servers = loadServers.Result;
            var scheduledSyncs = await scheduledTaskItemModel.SelectSyncsAsync(StateEventAggregator.Default, cancellationToken).ConfigureAwait(false);

            var syncsByDistributionServerId = scheduledSyncs.Select(s => int.Parse(s.EntityId, NumberStyles.Integer, NumberFormatInfo.InvariantInfo))
                .ToHashSet();

            return servers.Where(s => !syncsByDistributionServerId.Contains(s.Id))
                .ToArray();
        }

        /// <summary>
        /// Selects the first item with the given id. When none matches, index -1 leaves the combo
        /// with no selection.
        /// </summary>
        internal static void SelectDistributionServer(STComboBox comboBox, int serverId)
        {
            foreach (var server in comboBox.SelectItems<DistributionServerItem>().Where(server => server.Id == serverId))
            {
                comboBox.SelectedItem = server;
                return;
            }
            comboBox.SelectedIndex = -1;
        }

        internal IReadOnlyCollection<DistributionServerIPRangeItem> SelectIPRangesForView()
        {
            // Each range row receives the model's full server list along with its range.
            var collection = _model.IPRanges.Select(range => new DistributionServerIPRangeItem(range, _model.Servers));
            return collection.ToArray();
        }

        internal IReadOnlyList<DistributionServer> SelectOnlySyncServers(IEnumerable<DistributionServerItem> selectedServers)
        {
            // Keeps selected servers that are synchronized and are not the patch or definition
            // download source in the loaded locations.
            return selectedServers.Where(server => server.IsSynchronized && !IsDistributionServerADownloadSource(server.Id))
                .Select(s => s.Data)
                .ToArray();
        }

        internal IReadOnlyList<DistributionServer> SelectServers()
        {
            return _model.Servers.ToArray();
        }

        internal IReadOnlyList<DistributionServerItem> SelectServersForView()
        {
            var servers = _model.Servers.Select(server => new DistributionServerItem(server));
            return servers.ToArray();
        }

        /// <summary>
        /// The report is modal and is disposed when it closes. It lists the given servers against
        /// the deployment download path.
        /// </summary>
        internal static void ShowFileFileStatusReport(IWin32Window owner, DeploymentOptions options, IReadOnlyCollection<DistributionServer> servers)
        {
            using (var form = new FileStatusReport(options.DownloadPath, servers))
            {
                form.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Returns a code and message pair: (0, empty) for a success status, (status code, reason
        /// phrase) otherwise, for example (401, "Unauthorized"), (HResult, message) for
        /// HttpRequestException, and (StatusUnverifiedFile, message) for WebException. Other
        /// exceptions reach the caller.
        /// </summary>
        internal static async Task<Tuple<int, string>> TestWebConnectionAsync(Uri remoteLocation, WindowsCredentials testCredentials)
        {
            var errorMessage = string.Empty;
            int errorCode;
            try
            {
                CredentialCache credentialCache = null;
                if (testCredentials != null)
                {
                    NetworkCredential networkCredential;

                    // The plain password from the secure data is held only inside this using
                    // block, which lasts only as long as building the credential.
                    using (var password = testCredentials.Password.FromSecureData())
                    {
                        networkCredential = new NetworkCredential(testCredentials.UserName, password, testCredentials.Domain);
                    }

                    // The same credential is registered for Negotiate, Digest and Basic on the
                    // tested URI, so the handler can answer whichever of these schemes the server
                    // asks for.
                    credentialCache = new CredentialCache
                    {
                        { remoteLocation, "Negotiate", networkCredential },
                        { remoteLocation, "Digest", networkCredential },
                        { remoteLocation, "Basic", networkCredential }
                    };
                }

                using (var handler = new HttpClientHandler())
                {
                    handler.CheckCertificateRevocationList = true;
                    if (credentialCache != null)
                    {
                        handler.Credentials = credentialCache;
                    }

                    // The client is told not to dispose the handler, because the enclosing using
                    // already owns and disposes it.
                    using (var client = new HttpClient(handler, false))
                    {
                        client.AddUserAgent();
                        try
                        {
                            using (var response = await client.GetAsync(remoteLocation)
                                .ConfigureAwait(false))
                            {
                                if (response.IsSuccessStatusCode)
                                {
                                    return Tuple.Create(0, errorMessage);
                                }

                                // Reached only for a non-success status. errorCode is always
                                // assigned before the final return, either here or in the
                                // WebException handler.
                                errorCode = (int)response.StatusCode;
                                errorMessage = response.ReasonPhrase;
                            }
                        }
                        catch (HttpRequestException hre)
                        {
                            return Tuple.Create(hre.HResult, hre.Message);
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                errorCode = StatusUnverifiedFile;
                errorMessage = ex.Message;
            }
            return Tuple.Create(errorCode, errorMessage);
        }

        internal bool TryGetRangeById(int rangeId, out IPRange ipRange)
        {
            ipRange = _model.IPRanges.FirstOrDefault(x => x.Id == rangeId);
            return ipRange is not null;
        }

        /// <summary>
        /// Notifies every policy that still references the server id so it is saved and updated.
        /// </summary>
        internal static async Task UpdateAffectedAgentPoliciesAsync(DistributionServer server, CancellationToken cancellationToken)
        {
            var affectedPolicies = await MELRERO.UI.Controllers.PolicyController.SelectPoliciesByDistributionServerAsync(new[] { server.Id }, cancellationToken)
                .ConfigureAwait(false);
            PolicyChangePresenter.Notify(affectedPolicies, PolicyComponentSaveOption.SaveAndUpdatePolicy);
        }

        /// <summary>
        /// Any change to the range list affects every policy that downloads by distribution-server
        /// CIDR, so all of them are notified.
        /// </summary>
        private static void UpdateAffectedAgentPoliciesByIPRange()
        {
            var policies = MELRERO.UI.Controllers.PolicyController.SelectPoliciesByDownloadOption(DataEngineDownloadOption.DistributionServerCidr);
            PolicyChangePresenter.Notify(policies, PolicyComponentSaveOption.SaveAndUpdatePolicy);
        }

        private static bool UserCanceledDeletePrompt(IWin32Window owner, DistributionServer server)
        {
            var caption = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteItemPrompt_2,
                FormResources.DistributionServer, server.Name).Trim();
            var result = STMessageBox.ShowDeleteQuestion(owner, caption, FormResources.Delete);
            // Only No or Cancel count as cancelling. Any other dialog result lets the deletion go
            // ahead.
            return result == DialogResult.No || result == DialogResult.Cancel;
        }
    }
}
