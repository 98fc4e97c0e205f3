/*
 * Finds every string in a configuration that contains a search text, ignoring case under the
 * current culture, and returns each hit as a SearchResult. Search clears the state and then runs
 * fixed passes over the configuration: rule names first, then device hosts, script excerpts,
 * process rule items and application groups, and last each rule's allowed, prohibited,
 * user-rights, self-elevation and URL redirection items. Every pass reports through CheckItem,
 * which combines a SearchInfo context with the shared _topObject set by the enclosing loop.
 * Because results are appended as found, the call order in Search fixes the order of the returned
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AM.Utilities;
using ValroTro.Aom.Generic;

namespace AM.Dialogs.Helper_Classes
{
    internal sealed class SearchConfigurationWorker
    {
        /// <summary>
        /// Receives the matches; Search swaps in a new list on each call, so a list returned
        /// earlier is not extended by later searches.
        /// </summary>
        private List<SearchResult> _searchResults;
        /// <summary>
        /// The text that CheckItem and the script excerpt look for; set at the start of each
        /// Search.
        /// </summary>
        private string _searchText;
        /// <summary>
        /// The top-level object being walked: a rule, device rule, process rule or application
        /// group. Each outer loop assigns it before checking, and CheckItem copies it into every
        /// result. It is not reset, so after Search it still holds the last object visited.
        /// </summary>
        internal object _topObject;


        /// <summary>
        /// An empty searchText matches every non-empty string, because IndexOf of an empty string
        /// returns 0. Configuration and its rule dictionaries are read directly, so they must be
        /// non-null.
        /// </summary>
        internal IList<SearchResult> Search(string searchText, Configuration configuration)
        {
            // A fresh list keeps results from an earlier call out of this one.
            _searchResults = new List<SearchResult>();
            _searchText = searchText;

            //Configuration RuleSets Name
            SearchRuleSetNames(RuleSetType.GroupRules, configuration.GroupRules);
            SearchRuleSetNames(RuleSetType.UserRules, configuration.UserRules);
            SearchRuleSetNames(RuleSetType.DeviceRules, configuration.DeviceRules);
            SearchRuleSetNames(RuleSetType.CustomRules, configuration.CustomRules);
            SearchRuleSetNames(RuleSetType.ScriptedRules, configuration.ScriptedRules);
            SearchRuleSetNames(RuleSetType.ProcessRules, configuration.ProcessRules);

            //these need to happen before SearchRuleSets to preserve the order of search results
            SearchDeviceRuleDevices(configuration.DeviceRules);
            SearchScriptedRuleScripts(configuration.ScriptedRules);
            SearchProcessRuleProcesses(configuration.ProcessRules);
            SearchRuleCollections(configuration.ApplicationGroups);

            // The per-rule item passes run last, so their hits follow all name, device, script,
            // process and group hits.
            SearchRuleSet(RuleSetType.GroupRules, configuration.GroupRules);
            SearchRuleSet(RuleSetType.UserRules, configuration.UserRules);
            SearchRuleSet(RuleSetType.DeviceRules, configuration.DeviceRules);
            SearchRuleSet(RuleSetType.CustomRules, configuration.CustomRules);
            SearchRuleSet(RuleSetType.ScriptedRules, configuration.ScriptedRules);
            SearchRuleSet(RuleSetType.ProcessRules, configuration.ProcessRules);

            // The caller receives the worker's own list, typed as IList.
            return _searchResults;
        }

        /// <summary>
        /// The context copied into each result. ItemBaseEnum and ItemObject are settable because
        /// one instance is shared by every item in a category: each item helper overwrites them
        /// before checking, so a result records the values current when CheckItem runs.
        /// </summary>
        private sealed class SearchInfo
        {
            internal SearchInfo(string ruleName, RuleSetType ruleSetType, ItemRootType itemRootType)
            {
                RuleSetEnum = ruleSetType;
                RuleName = ruleName;
                ItemRootEnum = itemRootType;
                // Starts at NA, and helpers that never set it leave it there. Rule names, device
                // hosts, scripts, URL redirections, control panel applets and an application
                // group's own Path and Description are therefore recorded as NA.
                ItemBaseEnum = ItemBaseType.NA;
            }

            internal ItemBaseType ItemBaseEnum { get; set; }

            internal ItemRootType ItemRootEnum { get; }

            internal string RuleName { get; }

            internal RuleSetType RuleSetEnum { get; }

            internal object ItemObject { get; set; }
        }


        /// <summary>
        /// Skips null or empty strings, then tests for a case-insensitive substring. For example,
        /// "C:\Tools\Notepad.exe" searched for "notepad" gives IndexOf 9, so a result is added.
        /// Each matching field adds its own result, so one item whose path and description both
        /// match yields two.
        /// </summary>
        private void CheckItem(string item, SearchInfo searchInfo)
        {
            if (!string.IsNullOrEmpty(item) && item.IndexOf(_searchText, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                _searchResults.Add(new SearchResult(searchInfo.RuleName, searchInfo.RuleSetEnum, searchInfo.ItemRootEnum, searchInfo.ItemBaseEnum, item, _topObject, searchInfo.ItemObject));
            }
        }

        /// <summary>
        /// One SearchInfo, rooted at AllowedItems, serves all six kinds of allowed item for the
        /// rule; ToList snapshots each collection before ForEach walks it.
        /// </summary>
        private void SearchAccessibleItems(Rule rule, RuleSetType ruleSetType)
        {
            SearchInfo searchInfo = new SearchInfo(rule.Name, ruleSetType, ItemRootType.AllowedItems);
            rule.AccessibleFiles.ToList().ForEach(item => SearchFileItem(item, searchInfo));
            rule.AccessibleFolders.ToList().ForEach(item => SearchFolderItem(item, searchInfo));
            rule.AccessibleDrives.ToList().ForEach(item => SearchDriveItem(item, searchInfo));
            rule.AccessibleNetworkConnections.ToList().ForEach(item => SearchNetworkItem(item, searchInfo));
            rule.AccessibleSignatures.ToList().ForEach(item => SearchHashItem(item, searchInfo));
            rule.AccessibleApplicationGroups.ToList().ForEach(item => SearchGroupReference(item, searchInfo));
        }

        /// <summary>
        /// Only entries whose Application is a WellKnownControlPanelApplet are checked, and only on
        /// the applet's Description. The result's ItemObject is the rule item, not the applet.
        /// </summary>
        private void SearchControlPanelApplet(URMRuleItem item, SearchInfo searchInfo)
        {
            if (item.Application is WellKnownControlPanelApplet controlPanelApplet)
            {
                searchInfo.ItemObject = item;
                CheckItem(controlPanelApplet.Description, searchInfo);
            }
        }

        /// <summary>
        /// Only each device's Host is tested. A new SearchInfo per device keeps each result tied to
        /// its own device, while _topObject stays the owning device rule.
        /// </summary>
        private void SearchDeviceRuleDevices(DeviceRuleDictionary deviceRules)
        {
            foreach (DeviceRule deviceRule in deviceRules)
            {
                _topObject = deviceRule;
                foreach (Device device in deviceRule.Devices)
                {
                    SearchInfo searchInfo = new SearchInfo(deviceRule.Name, RuleSetType.DeviceRules, ItemRootType.DeviceRuleDevice);
                    searchInfo.ItemObject = device;
                    CheckItem(device.Host, searchInfo);
                }
            }
        }

        /// <summary>
        /// Both the drive path and its description are tested, so a drive can yield up to two
        /// results.
        /// </summary>
        private void SearchDriveItem(Drive item, SearchInfo searchInfo)
        {
            searchInfo.ItemObject = item;
            searchInfo.ItemBaseEnum = ItemBaseType.Drive;
            CheckItem(item.Path, searchInfo);
            CheckItem(item.Description, searchInfo);
        }

        /// <summary>
        /// A null item, including an element that failed the caller's `as` cast, is skipped; only
        /// LogName is tested.
        /// </summary>
        private void SearchEventLogControlItem(EventlogControl item, SearchInfo searchInfo)
        {
            if (item != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.EventLogControl;
                CheckItem(item.LogName, searchInfo);
            }
        }

        /// <summary>
        /// Path, Arguments and Description are tested, then the file's metadata, all under the same
        /// File context.
        /// </summary>
        private void SearchFileItem(File item, SearchInfo searchInfo)
        {
            searchInfo.ItemObject = item;
            searchInfo.ItemBaseEnum = ItemBaseType.File;
            CheckItem(item.Path, searchInfo);
            CheckItem(item.Arguments, searchInfo);
            CheckItem(item.Description, searchInfo);
            SearchMetadata(item.Metadata, searchInfo);
        }

        private void SearchFolderItem(Folder item, SearchInfo searchInfo)
        {
            searchInfo.ItemObject = item;
            searchInfo.ItemBaseEnum = ItemBaseType.Folder;
            CheckItem(item.Path, searchInfo);
            CheckItem(item.Description, searchInfo);
            SearchMetadata(item.Metadata, searchInfo);
        }

        /// <summary>
        /// A null reference is skipped; only the referenced group name is tested.
        /// </summary>
        private void SearchGroupReference(ApplicationGroupReference item, SearchInfo searchInfo)
        {
            if (item != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.RuleCollectionReference;
                CheckItem(item.Group, searchInfo);
            }
        }

        /// <summary>
        /// Entries whose Application is not an ApplicationGroupReference are skipped. ItemObject
        /// records the rule item that wraps the reference.
        /// </summary>
        private void SearchGroupReferenceInUserRightsRule(URMRuleItem ruleItemPolicy, SearchInfo searchInfo)
        {
            ApplicationGroupReference groupReference = ruleItemPolicy.Application as ApplicationGroupReference;
            if (groupReference != null)
            {
                searchInfo.ItemObject = ruleItemPolicy;
                searchInfo.ItemBaseEnum = ItemBaseType.RuleCollectionReference;
                CheckItem(groupReference.Group, searchInfo);
            }
        }

        /// <summary>
        /// SHA1Hash is tested as text too, so a fragment of a hash can match.
        /// </summary>
        private void SearchHashItem(SignatureFile item, SearchInfo searchInfo)
        {
            searchInfo.ItemObject = item;
            searchInfo.ItemBaseEnum = ItemBaseType.Hash;
            CheckItem(item.Path, searchInfo);
            CheckItem(item.Arguments, searchInfo);
            CheckItem(item.Description, searchInfo);
            CheckItem(item.SHA1Hash, searchInfo);
        }

        /// <summary>
        /// Null metadata adds nothing; otherwise eight fields are tested, with the version bounds
        /// compared as plain strings.
        /// </summary>
        private void SearchMetadata(FileMetadata metadata, SearchInfo searchInfo)
        {
            if (metadata == null)
            {
                return;
            }

            CheckItem(metadata.ProductName, searchInfo);
            CheckItem(metadata.VendorName, searchInfo);
            CheckItem(metadata.CompanyName, searchInfo);
            CheckItem(metadata.FileDescription, searchInfo);
            CheckItem(metadata.FileVersionMinimum, searchInfo);
            CheckItem(metadata.FileVersionMaximum, searchInfo);
            CheckItem(metadata.ProductVersionMinimum, searchInfo);
            CheckItem(metadata.ProductVersionMaximum, searchInfo);
        }

        private void SearchNetworkItem(NetworkConnection item, SearchInfo searchInfo)
        {
            // Network items are searched only when both feature flags are on; otherwise matches in
            // them are silently dropped.
            if (FeatureVisibility.ANACEnabled && FeatureVisibility.NetworkItemsEnabled)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.NetworkConnection;
                CheckItem(item.Address, searchInfo);
                CheckItem(item.Port, searchInfo);
                CheckItem(item.Description, searchInfo);
                CheckItem(item.Path, searchInfo);
            }
        }

        /// <summary>
        /// _topObject is set per process rule, and one SearchInfo rooted at ProcessRuleProcess is
        /// shared by all four process item collections.
        /// </summary>
        private void SearchProcessRuleProcesses(ProcessRuleDictionary processRules)
        {
            foreach (ProcessRule processRule in processRules)
            {
                _topObject = processRule;
                SearchInfo searchInfo = new SearchInfo(processRule.Name, RuleSetType.ProcessRules, ItemRootType.ProcessRuleProcess);

                processRule.FileProcessItems.ToList().ForEach(item => SearchFileItem(item, searchInfo));
                processRule.FolderProcessItems.ToList().ForEach(item => SearchFolderItem(item, searchInfo));
                processRule.SignatureProcessItems.ToList().ForEach(item => SearchHashItem(item, searchInfo));
                processRule.ApplicationGroupProcessItems.ToList().ForEach(item => SearchGroupReference(item, searchInfo));
            }
        }

        /// <summary>
        /// A null control, or a control whose Process is not a File, is skipped. ItemObject records
        /// the control, not the file.
        /// </summary>
        private void SearchProcessTerminationFile(ProcessTerminationControl item, SearchInfo searchInfo)
        {
            File fileToCheck = item?.Process as File;
            if (fileToCheck != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.ProcessTerminationFile;
                CheckItem(fileToCheck.Path, searchInfo);
                CheckItem(fileToCheck.Description, searchInfo);
                SearchMetadata(fileToCheck.Metadata, searchInfo);
            }
        }

        /// <summary>
        /// This follows the same pattern as the file case, for processes that are Folders.
        /// </summary>
        private void SearchProcessTerminationFolder(ProcessTerminationControl item, SearchInfo searchInfo)
        {
            Folder folderToCheck = item?.Process as Folder;
            if (folderToCheck != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.ProcessTerminationFolder;
                CheckItem(folderToCheck.Path, searchInfo);
                CheckItem(folderToCheck.Description, searchInfo);
                SearchMetadata(folderToCheck.Metadata, searchInfo);
            }
        }

        /// <summary>
        /// This mirrors SearchAccessibleItems but is rooted at ProhibitedItems and reads the
        /// Prohibited collections.
        /// </summary>
        private void SearchProhibitedItems(Rule rule, RuleSetType ruleSetType)
        {
            SearchInfo searchInfo = new SearchInfo(rule.Name, ruleSetType, ItemRootType.ProhibitedItems);
            rule.ProhibitedFiles.ToList().ForEach(fileItem => SearchFileItem(fileItem, searchInfo));
            rule.ProhibitedFolders.ToList().ForEach(item => SearchFolderItem(item, searchInfo));
            rule.ProhibitedDrives.ToList().ForEach(item => SearchDriveItem(item, searchInfo));
            rule.ProhibitedNetworkConnections.ToList().ForEach(item => SearchNetworkItem(item, searchInfo));
            rule.ProhibitedSignatures.ToList().ForEach(item => SearchHashItem(
                item, searchInfo));
            rule.ProhibitedApplicationGroups.ToList().ForEach(item => SearchGroupReference(item, searchInfo));
        }

        /// <summary>
        /// Each group's Path is also used as the rule name in its SearchInfo. The group's own Path
        /// and Description are tested first, while ItemObject is still the group and ItemBaseEnum
        /// is NA. The item helpers then overwrite both values.
        /// </summary>
        private void SearchRuleCollections(ApplicationGroupDictionary applicationGroups)
        {
            foreach (ApplicationGroup ruleCollection in applicationGroups)
            {
                _topObject = ruleCollection;
                SearchInfo searchInfo = new SearchInfo(ruleCollection.Path, RuleSetType.RuleCollection, ItemRootType.RuleCollectionItem);
                searchInfo.ItemObject = ruleCollection;

                CheckItem(ruleCollection.Path, searchInfo);
                CheckItem(ruleCollection.Description, searchInfo);

                ruleCollection.Files.ToList().ForEach(item => SearchFileItem(item, searchInfo));
                ruleCollection.Folders.ToList().ForEach(item => SearchFolderItem(item, searchInfo));
                ruleCollection.Drives.ToList().ForEach(item => SearchDriveItem(item, searchInfo));
                ruleCollection.SignatureFiles.ToList().ForEach(item => SearchHashItem(item, searchInfo));
                ruleCollection.NetworkConnections.ToList().ForEach(item => SearchNetworkItem(item, searchInfo));
            }
        }

        /// <summary>
        /// Iterating the map yields rules of type T, which must derive from Rule. The five per-rule
        /// passes run in a fixed order that sets the order of results within each rule.
        /// </summary>
        private void SearchRuleSet<T>(RuleSetType ruleSetType, AomMap<string, T> ruleSet) where T: Rule
        {
            foreach (T rule in ruleSet)
            {
                // Set here because none of the helpers below assigns _topObject.
                _topObject = rule;
                SearchAccessibleItems(rule, ruleSetType);
                SearchProhibitedItems(rule, ruleSetType);
                SearchUserRightsRules(rule.Name, rule.UserRightsRules, ruleSetType);
                SearchSelfElevationItems(rule.Name, rule.SelfElevationRules, ruleSetType);
                SearchURLRedirections(rule.Name, rule.URLRedirectionURLs, ruleSetType);
            }
        }

        /// <summary>
        /// Each redirection is tested on its path, custom redirection URL and description;
        /// ItemBaseEnum stays NA.
        /// </summary>
        private void SearchURLRedirections(string ruleName, URLRedirectionDictionary urlRules, RuleSetType ruleSetType)
        {
            SearchInfo searchInfo = new SearchInfo(ruleName, ruleSetType, ItemRootType.UrlRedirection);
            urlRules.ToList().ForEach(item => SearchURLRedirectionURL(item, searchInfo));
        }

        /// <summary>
        /// One SearchInfo rooted at SelfElevationItems covers self-elevation files, folders,
        /// signatures and group references.
        /// </summary>
        private void SearchSelfElevationItems(string ruleName, SelfElevationRules seRules, RuleSetType ruleSetType)
        {
            SearchInfo searchInfo = new SearchInfo(ruleName, ruleSetType, ItemRootType.SelfElevationItems);
            seRules.SelfElevationFiles.ToList().ForEach(item => SearchFileItem(item, searchInfo));
            seRules.SelfElevationFolders.ToList().ForEach(item => SearchFolderItem(item, searchInfo));
            seRules.SelfElevationSignatures.ToList().ForEach(item => SearchHashItem(item, searchInfo));
            seRules.SelfElevationGroups.ToList().ForEach(item => SearchGroupReference(item, searchInfo));
        }

        /// <summary>
        /// Only the rule's name is tested. These passes run first in Search, so name hits lead the
        /// result list.
        /// </summary>
        private void SearchRuleSetNames<T>(RuleSetType ruleSetType, AomMap<string, T> ruleSet) where T : Rule
        {
            foreach (Rule rule in ruleSet)
            {
                _topObject = rule;
                SearchInfo searchInfo = new SearchInfo(rule.Name, ruleSetType, ItemRootType.RuleSetName);
                CheckItem(rule.Name, searchInfo);
            }
        }

        /// <summary>
        /// Instead of the whole script, the text passed to CheckItem is a short window around the
        /// first match.
        /// </summary>
        private void SearchScriptedRuleScripts(ScriptedRuleDictionary scriptedRules)
        {
            foreach (ScriptedRule scriptedRule in scriptedRules)
            {
                _topObject = scriptedRule;
                SearchInfo searchInfo = new SearchInfo(scriptedRule.Name, RuleSetType.ScriptedRules, ItemRootType.ScriptedRuleScript);
                //extract a useful context from the Script
                string itemSource = scriptedRule.Script;
                // The same culture-aware, case-insensitive comparison as CheckItem, so a window is
                // cut only when CheckItem will also find the text; without a match, the untouched
                // script is checked and adds nothing.
                int searchTextPosition = itemSource.IndexOf(_searchText, StringComparison.CurrentCultureIgnoreCase);
                if (searchTextPosition >= 0)
                {
                    // The window runs from 20 characters before the match to 40 after its end,
                    // clipped to the script. Example: a match at 5, a search length of 4 and a
                    // script of 100 characters give start max(-15, 0) = 0 and end min(49, 100) =
                    // 49, a 49-character excerpt.
                    int itemStart = Math.Max(searchTextPosition - 20, 0);
                    int itemEnd = Math.Min(searchTextPosition + _searchText.Length + 40, itemSource.Length);
                    itemSource = itemSource.Substring(itemStart, itemEnd - itemStart);
                    // Each CRLF becomes two spaces, so the excerpt holds no CRLF line breaks.
                    itemSource = itemSource.Replace("\r\n", "  ");
                }
                CheckItem(itemSource, searchInfo);
            }
        }

        /// <summary>
        /// A null item is skipped; both the display name and the service name are tested.
        /// </summary>
        private void SearchServiceControlItem(ServiceControl item, SearchInfo searchInfo)
        {
            if (item != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.ServiceControl;
                CheckItem(item.ServiceDisplayName, searchInfo);
                CheckItem(item.ServiceName, searchInfo);
            }
        }

        /// <summary>
        /// A null item is skipped; display name, publisher and version are each tested.
        /// </summary>
        private void SearchUninstallControlItem(UninstallControl item, SearchInfo searchInfo)
        {
            if (item != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.UninstallControl;
                CheckItem(item.DisplayName, searchInfo);
                CheckItem(item.Publisher, searchInfo);
                CheckItem(item.Version, searchInfo);
            }
        }

        private void SearchURLRedirectionURL(URLRedirectionItem item, SearchInfo searchInfo)
        {
            searchInfo.ItemObject = item;
            CheckItem(item.Path, searchInfo);
            CheckItem(item.CustomRedirectionUrl, searchInfo);
            CheckItem(item.Description, searchInfo);
        }

        /// <summary>
        /// Only policies whose Application is a File are checked; ItemObject is the policy item,
        /// not the file.
        /// </summary>
        private void SearchURMApplicationFileItem(URMRuleItemPolicy item, SearchInfo searchInfo)
        {
            File fileItem = item.Application as File;
            if (fileItem != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.File;
                CheckItem(fileItem.Path, searchInfo);
                CheckItem(fileItem.Arguments, searchInfo);
                CheckItem(fileItem.Description, searchInfo);
                SearchMetadata(fileItem.Metadata, searchInfo);
            }
        }

        /// <summary>
        /// This is the Folder counterpart of the file case; there are no Arguments to test.
        /// </summary>
        private void SearchURMApplicationFolderItem(URMRuleItemPolicy item, SearchInfo searchInfo)
        {
            Folder folderItem = item.Application as Folder;
            if (folderItem != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.Folder;
                CheckItem(folderItem.Path, searchInfo);
                CheckItem(folderItem.Description, searchInfo);
                SearchMetadata(folderItem.Metadata, searchInfo);
            }
        }

        /// <summary>
        /// This is the SignatureFile counterpart, and it also tests SHA1Hash.
        /// </summary>
        private void SearchURMApplicationHashItem(URMRuleItemPolicy item, SearchInfo searchInfo)
        {
            SignatureFile signatureItem = item.Application as SignatureFile;
            if (signatureItem != null)
            {
                searchInfo.ItemObject = item;
                searchInfo.ItemBaseEnum = ItemBaseType.Hash;
                CheckItem(signatureItem.Path, searchInfo);
                CheckItem(signatureItem.Arguments, searchInfo);
                CheckItem(signatureItem.Description, searchInfo);
                CheckItem(signatureItem.SHA1Hash, searchInfo);
            }
        }

        /// <summary>
        /// Three SearchInfo contexts split the user-rights items: URMApplications for files,
        /// folders, signatures and group references, URMComponents for control panel applets, and
        /// SystemControlItems for the five control kinds.
        /// </summary>
        private void SearchUserRightsRules(string ruleName, URMRules urmRules, RuleSetType ruleSetType)
        {
            SearchInfo searchInfo = new SearchInfo(ruleName, ruleSetType, ItemRootType.URMApplications);
            urmRules.URMFiles.ToList().ForEach(item => SearchURMApplicationFileItem(item, searchInfo));
            urmRules.URMFolders.ToList().ForEach(item => SearchURMApplicationFolderItem(item, searchInfo));
            urmRules.URMSignatures.ToList().ForEach(item => SearchURMApplicationHashItem(item, searchInfo));
            urmRules.URMApplicationGroups.ToList().ForEach(item => SearchGroupReferenceInUserRightsRule(item, searchInfo));

            searchInfo = new SearchInfo(ruleName, ruleSetType, ItemRootType.URMComponents);
            urmRules.URMWellKnownControlPanelApplets.ToList().ForEach(item => SearchControlPanelApplet(item, searchInfo));

            searchInfo = new SearchInfo(ruleName, ruleSetType, ItemRootType.SystemControlItems);
            // Each element is cast with `as`, so an element of another type reaches the helper as
            // null and is skipped there.
            urmRules.URMEventlogControls.ToList().ForEach(item => SearchEventLogControlItem(item as EventlogControl, searchInfo));
            urmRules.URMServiceControls.ToList().ForEach(item => SearchServiceControlItem(item as ServiceControl, searchInfo));
            urmRules.URMUninstallControls.ToList().ForEach(item => SearchUninstallControlItem(item as UninstallControl, searchInfo));
            urmRules.URMProcessTerminationFiles.ToList().ForEach(item => SearchProcessTerminationFile(item as ProcessTerminationControl, searchInfo));
            urmRules.URMProcessTerminationFolders.ToList().ForEach(item => SearchProcessTerminationFolder(item as ProcessTerminationControl, searchInfo));
        }
    }
}
