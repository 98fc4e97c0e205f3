/*
 * Searches the discovery filters of every machine group and removes selected members from their
 * groups. SetPrecomputedStateAsync loads all groups once and flattens their filters into two
 * cached lists, one of all filters and one of the file-backed filters. SearchAsync then queries
 * those lists three ways and joins the results in order: a field search, a match against IP
 * ranges, and a look inside linked files. A single-slot semaphore makes loading and searching take
 * turns, so a search never sees the lists half rebuilt. TryRemoveAsync maps the chosen results
 * back to their groups, confirms with the user, edits each group and saves it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.SmartFilters;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    internal sealed class SearchMachineGroupPresenter : IDisposable
    {
        /// <summary>
        /// Field names handed unchanged to QuickSearch.FindAsync for the field search.
        /// </summary>
        private readonly IReadOnlyList<string> _memberFields;
        /// <summary>
        /// Capacity of one, so SearchAsync and SetPrecomputedStateAsync never run at the same time.
        /// </summary>
        private SemaphoreSlim _loadGuard = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Starts empty, so GetMachineGroups called before the first load returns an empty lookup.
        /// </summary>
        private IReadOnlyList<MachineGroupDetailsItem> _machineGroupDetails = Array.Empty<MachineGroupDetailsItem>();
        private List<ManagedGroupMember> _flattenedDiscoveryFilters;
        /// <summary>
        /// Subset of _flattenedDiscoveryFilters with a file category, per IsLinkedFile, kept so
        /// searches don't filter the full list each time.
        /// </summary>
        private ManagedGroupMember[] _flattenedLinkedFiles;

        internal SearchMachineGroupPresenter(IReadOnlyList<string> searchFields)
        {
            Argument.NotNull(searchFields, nameof(searchFields));
            // The list is stored as given, not copied.
            _memberFields = searchFields;
        }

        public void Dispose()
        {
            if(_loadGuard != null)
            {
                _loadGuard.Dispose();
                // Set to null so the ?.Release calls in the finally blocks don't throw once
                // disposed.
                _loadGuard = null;
            }
        }

        /// <summary>
        /// Groups each member under the loaded group whose name matches its OwningMachineGroupName,
        /// ignoring case, taking the first match. Members whose group isn't among the loaded groups
        /// are dropped.
        /// </summary>
        internal EditableLookup<MachineGroupDetailsItem, ManagedGroupMember> GetMachineGroups(
            IEnumerable<ManagedGroupMemberItem> members)
        {
            EditableLookup<MachineGroupDetailsItem, ManagedGroupMember> results =
                new EditableLookup<MachineGroupDetailsItem, ManagedGroupMember>();

            foreach (ManagedGroupMemberItem member in members)
            {
                MachineGroupDetailsItem container = _machineGroupDetails
                    .FirstOrDefault(m => 
                        string.Equals(m.Details.ToMachineGroupName(),member.OwningMachineGroupName, StringComparison.OrdinalIgnoreCase));
                if (container != null)
                {
                    results.Add(container,member.Member);
                }
            }
            return results;
        }

        internal async Task<List<ManagedGroupMemberItem>> SearchAsync(string searchText, CancellationToken cancellationToken)
        {
            // ConfigureAwait(true) resumes on the captured context, which keeps the later steps on
            // the calling UI thread.
            await _loadGuard.WaitAsync(cancellationToken).ConfigureAwait(true);
            Trace.Verbose("Searching for: {0} ", searchText);
            try
            {
                List<ManagedGroupMemberItem> results = new List<ManagedGroupMemberItem>();

                // Results are appended in a fixed order: field matches, then IP range matches,
                // then linked-file matches.
                results.AddRange(await SearchTypicalMembersAsync(searchText, cancellationToken).ConfigureAwait(true));
                results.AddRange(await SearchIPAddressAsync(searchText).ConfigureAwait(true));
                results.AddRange(await SearchLinkedFilesAsync(searchText).ConfigureAwait(true));
                return results;
            }
            finally
            {
                _loadGuard?.Release();
            }
        }

        /// <summary>
        /// Must finish before SearchAsync, since the search helpers read the lists built here.
        /// Calling it again replaces every cached list.
        /// </summary>
        internal async Task SetPrecomputedStateAsync(CancellationToken cancellationToken)
        {
            await _loadGuard.WaitAsync(cancellationToken).ConfigureAwait(true);
            Trace.Verbose(nameof(SetPrecomputedStateAsync));
            try
            {
                _machineGroupDetails = await MachineGroupController.FindAllMachineGroupsAsync(cancellationToken).ConfigureAwait(true);
                _flattenedDiscoveryFilters = new List<ManagedGroupMember>();
                foreach (MachineGroupDetailsItem mgd in _machineGroupDetails)
                {
                    // One group can contribute several members here, and members from all groups
                    // end up in a single list.
                    _flattenedDiscoveryFilters.AddRange(MachineGroupPresenter.BuildCombinedDiscoveryFilters(mgd.Details));
                }

                _flattenedLinkedFiles = _flattenedDiscoveryFilters.Where(IsLinkedFile).ToArray();
            }
            finally
            {
                _loadGuard?.Release();
            }
        }

        internal async Task<bool> TryRemoveAsync(IWin32Window owner, IReadOnlyCollection<ManagedGroupMemberItem> selected, CancellationToken cancellationToken)
        {
            // Only members whose group is found become keys, so a selection whose groups are all
            // unknown produces no dialog and returns false.
            EditableLookup<MachineGroupDetailsItem, ManagedGroupMember> selections = GetMachineGroups(selected);

            List<MachineGroupDetailsItem> flattenedList = new List<MachineGroupDetailsItem>();

            foreach (var key in selections.Keys)
            {
                if (selections.TryGetValue(key, out _))
                {
                    flattenedList.Add(key);
                }
            }

            if(flattenedList.Count == 0)
            {
                return false;
            }

            // The count shown is selected.Count, which includes members that matched no group.
            string messageText = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteItems_1, selected.Count);
            DialogResult result = STMessageBox.ShowDeleteQuestion(owner, messageText, FormResources.DeleteMachineGroupMembers);
            if (result != DialogResult.Yes)
            {
                return false;
            }

            foreach (MachineGroupDetailsItem mg in flattenedList)
            {
                if (!selections.TryGetValue(mg, out var selectedChildren))
                {
                    continue;
                }

                // A group that would be left with no discovery filters is neither changed nor
                // saved. A warning is shown and the loop moves on to the next group, leaving this
                // group's Details as they were.
                if (mg.Details.DiscoveryFilterCount <= selectedChildren.OfType<PhysicalSystem>().Select(s => s.Data).Distinct().Count())
                {
                    STMessageBox.ShowWarning(owner,
                        string.Format(CultureInfo.CurrentCulture, FormResources.RemoveMachineGroupMemberWarning_1, mg.Details.ToMachineGroupName()),
                        FormResources.RemoveFromGroupTitle);
                    continue;
                }

                // VirtualSystem members are removed before the discovery filters, and neither
                // removal counts toward the check above.
                mg.Details.RemoveVirtualSystems(
                    selectedChildren.OfType<VirtualSystem>()
                        .Select(s => s.Data)
                        .ToArray());

                mg.Details.RemoveDiscoveryFilters(
                    selectedChildren.OfType<PhysicalSystem>()
                        .Select(s => s.Data)
                        .ToArray());

                // Each group is saved separately, right after it is edited, with the current
                // credential context.
                await MultiUserPresenter.TrySaveAsync(
                        owner,
                        () => mg.Details.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken),
                        FormResources.MachineGroup,
                        mg.Details.ToMachineGroupName())
                    .ConfigureAwait(true);
            }

            // This point is reached only after confirmation with at least one group, so it returns
            // true even if some groups were skipped.
            return flattenedList.Count > 0;
        }

        /// <summary>
        /// Splits every line of the file on commas, trims each part and drops blank parts. The
        /// case-insensitive set removes duplicates, so "host1, HOST1 , ,host2" gives {host1,
        /// host2}. On any of the caught errors, the items gathered so far are still returned.
        /// </summary>
        private static HashSet<string> GetFileItems(string fileName)
        {
            HashSet<string> results = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                fileName.ApplyActionToFileLines(
                    line => results.UnionWith(
                        line.Split(',').Select(s => s.Trim()).Where(s => !string.IsNullOrWhiteSpace(s))));
            }
            catch (ArgumentException)
            {
                Trace.Warning("'{0}' is an invalid filter name - skipping processing.", fileName);
            }
            catch (IOException)
            {
                Trace.Warning("'{0}' is an invalid file path - skipping processing.", fileName);
            }
            catch (SecurityException)
            {
                Trace.Warning("Caller does not have required permissions.'{0}' - skipping processing.", fileName);
            }
            catch (UnauthorizedAccessException)
            {
                Trace.Warning("Access denied '{0}' - skipping processing.", fileName);
            }
            return results;
        }

        /// <summary>
        /// Returns null instead of throwing when the text doesn't parse as an address.
        /// </summary>
        private static IPAddress GetIPAddress(string searchText)
        {
            return IPAddress.TryParse(searchText, out IPAddress searchAddress)
                ? searchAddress
                : null;
        }

        /// <summary>
        /// File entries that don't parse as addresses are dropped silently.
        /// </summary>
        private static IEnumerable<IPAddress> GetIPAddresses(string fileName)
        {
            var hosts = GetFileItems(fileName);
            return hosts.Count == 0
                ? Array.Empty<IPAddress>()
                : hosts.Select(GetIPAddress).Where(item => item != null).ToArray();
        }

        /// <summary>
        /// Only these four categories count as linked files. Every other category is treated as an
        /// inline filter.
        /// </summary>
        private static bool IsLinkedFile(ManagedGroupMember member)
        {
            switch (member.Category)
            {
                case DiscoveryFilterType.MachineNameFile:
                case DiscoveryFilterType.DomainNameFile:
                case DiscoveryFilterType.IPAddressRangeFile:
                case DiscoveryFilterType.IPAddressFile:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks only filters of category IPAddressRange, whose Name holds the range text, and
        /// returns those that contain the typed address.
        /// </summary>
        private IReadOnlyList<ManagedGroupMemberItem> SearchIPAddress(string searchText)
        {
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return Array.Empty<ManagedGroupMemberItem>();
            }

            IPAddress address = GetIPAddress(searchText);
            if (address == null)
            {
                return Array.Empty<ManagedGroupMemberItem>();
            }

            return _flattenedDiscoveryFilters
                .Where(x => x.Category == DiscoveryFilterType.IPAddressRange && IPValidation.InRange(address, x.Name))
                .Select(m => new ManagedGroupMemberItem(m)).ToArray();
        }

        private Task<IReadOnlyList<ManagedGroupMemberItem>> SearchIPAddressAsync(string searchText)
        {
            // Passes the synchronous search to ThreadingExtensions.Run with searchText as its
            // argument.
            return ThreadingExtensions.Run(SearchIPAddress, searchText);
        }

        /// <summary>
        /// Each linked file is read from disk again on every search. The HashSet means each filter
        /// appears at most once in the result.
        /// </summary>
        private IEnumerable<ManagedGroupMemberItem> SearchLinkedFiles(string searchText)
        {
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return Array.Empty<ManagedGroupMemberItem>();
            }

            if (_flattenedLinkedFiles.Length == 0)
            {
                return Array.Empty<ManagedGroupMemberItem>();
            }

            // Null when searchText isn't an address, and it is still passed to the range and
            // address checks below.
            IPAddress searchAddress = GetIPAddress(searchText);
            HashSet<ManagedGroupMember> filteredFiles = new HashSet<ManagedGroupMember>();

            foreach (ManagedGroupMember memberFilter in _flattenedLinkedFiles)
            {
                switch (memberFilter.Category)
                {
                    case DiscoveryFilterType.IPAddressRangeFile:
                        //Each line may have ranges for eg: "8.8.8.8-8.8.8.10, 1.1.1.1-1.1.1.1.10"
                        if (GetFileItems(memberFilter.Name)
                            .Any(range => IPValidation.InRange(searchAddress, range)))
                        {
                            filteredFiles.Add(memberFilter);
                        }

                        break;

                    case DiscoveryFilterType.IPAddressFile:
                    {
                        // Unparseable lines are removed first, so only real addresses are compared
                        // with CompareTo.
                        IEnumerable<IPAddress> hostNames = GetIPAddresses(memberFilter.Name);
                        if (hostNames.Any(ip => ip.CompareTo(searchAddress) == 0))
                        {
                            filteredFiles.Add(memberFilter);
                        }
                    }
                        break;

                    case DiscoveryFilterType.MachineNameFile:
                    case DiscoveryFilterType.DomainNameFile:
                        // Matches by substring in the current culture, ignoring case, so "web"
                        // matches an entry "WebServer01".
                        if (GetFileItems(memberFilter.Name).Any(x => x.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0))
                        {
                            filteredFiles.Add(memberFilter);
                        }

                        break;
                }
            }

            return filteredFiles.Select(m => new ManagedGroupMemberItem(m)).ToArray();
        }

        private Task<IEnumerable<ManagedGroupMemberItem>> SearchLinkedFilesAsync(string searchText)
        {
            return ThreadingExtensions.Run(SearchLinkedFiles, searchText);
        }

        /// <summary>
        /// Blank text returns nothing without calling QuickSearch.
        /// </summary>
        private async Task<IReadOnlyCollection<ManagedGroupMemberItem>> SearchTypicalMembersAsync(string searchText, CancellationToken cancellationToken)
        {
            if (string.IsNullOrWhiteSpace(searchText))
            {
                return Array.Empty<ManagedGroupMemberItem>();
            }

            // ConfigureAwait(false) here, unlike the other awaits, so the projection below may run
            // off the calling context.
            IEnumerable<ManagedGroupMember> results = await QuickSearch.FindAsync(_flattenedDiscoveryFilters, _memberFields, searchText, cancellationToken).ConfigureAwait(false);
            return results.Select(m => new ManagedGroupMemberItem(m)).ToArray();
        }
    }
}
