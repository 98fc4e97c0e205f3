/*
 * Holds a fixed catalogue of named engineering settings and answers lookups against it. Each
 * setting is mapped to a delegate that fetches its description. The constructor builds the
 * catalogue once, and some entries are added only when the matching FeatureVisibility flag is on
 * at that moment. A later change to a flag therefore does not affect an existing instance. Callers
 * can look up a description, test whether a name exists, or list every setting not already present
 * among given EngineeringKey items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AM;
using AM.Utilities;

namespace AMConsole.Helper_Classes
{
    /// <summary>
    /// Name and description pair that Settings produces for each catalogue entry left after
    /// filtering.
    /// </summary>
    internal class CustomSettingsDetails
    {
        public string Description
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }

    internal class CustomSettings
    { 
        /// <summary>
        /// Keys are setting names compared with the default case-sensitive string comparer. Values
        /// are delegates, so each description is read only when asked for, not when the catalogue
        /// is built.
        /// </summary>
        private readonly Dictionary<string, Func<string>> _customSettings;
        
        /// <summary>
        /// Builds the whole catalogue in one pass; FeatureVisibility is read here and nowhere else
        /// in this class.
        /// </summary>
        public CustomSettings()
        {
            _customSettings = new Dictionary<string, Func<string>>();
            // Dictionary.Add throws ArgumentException on a duplicate key, so each name must appear
            // only once across all the branches below, including the feature-gated ones.
            _customSettings.Add("ADComputerGroupMembershipTimeoutSecs", () => CustomSettingDescriptions.ADComputerGroupMembershipTimeoutSecs);

            _customSettings.Add("ADQueriesEnabled", () => CustomSettingDescriptions.ADQueriesEnabled);

            _customSettings.Add("AlternateTOCheck", () => CustomSettingDescriptions.AlternateTOCheck);

            _customSettings.Add("AMFileSystemFilterFailSafe", () => CustomSettingDescriptions.AMFileSystemFilterFailSafe);

            _customSettings.Add("AppHookDelayLoad", () => CustomSettingDescriptions.AppHookDelayLoad);

            _customSettings.Add("AppHookEx", () => CustomSettingDescriptions.AppHookEx);

            _customSettings.Add("AppInitDllPosition", () => CustomSettingDescriptions.AppInitDllPosition);

            _customSettings.Add("AssumeActiveSetupDespiteCitrix", () => CustomSettingDescriptions.AssumeActiveSetupDespiteCitrix);

            _customSettings.Add("BrowserAppStorePort", () => CustomSettingDescriptions.BrowserAppStorePort);

            _customSettings.Add("BrowserCommsPort", () => CustomSettingDescriptions.BrowserCommsPort);

            _customSettings.Add("BrowserExtensionInstallHive", () => CustomSettingDescriptions.BrowserExtensionInstallHive);

            _customSettings.Add("BrowserHookEx", () => CustomSettingDescriptions.BrowserHookEx);

            _customSettings.Add("BrowserNavigateEx", () => CustomSettingDescriptions.BrowserNavigateEx);

            _customSettings.Add("ComputerOUThrottle", () => CustomSettingDescriptions.ComputerOUThrottle);

            _customSettings.Add("DFSLinkMatching", () => CustomSettingDescriptions.DFSLinkMatching);

            _customSettings.Add("DirectHookNames", () => CustomSettingDescriptions.DirectHookNames);

            _customSettings.Add("DisableAppV5AppCheck", () => CustomSettingDescriptions.DisableAppV5AppCheck);

            // Entries inside these feature checks exist only if the flag is true when this
            // constructor runs. Otherwise SettingExists returns false and SettingDescription
            // returns an empty string for them.
            if (FeatureVisibility.CustomRulesEnabled)
            {
                _customSettings.Add("DisableCustomRulesPreCheck", () => CustomSettingDescriptions.DisableCustomRulesPreCheck);

                _customSettings.Add("EnableCustomRulesDllChecking", () => CustomSettingDescriptions.EnableCustomRulesDllChecking);
            }

            _customSettings.Add("DisableSESecondDesktop", () => CustomSettingDescriptions.DisableSESecondDesktop);
            
            _customSettings.Add("DoNotWalkTree", () => CustomSettingDescriptions.DoNotWalkTree);

            _customSettings.Add("DriverHookEx", () => CustomSettingDescriptions.DriverHookEx);

            _customSettings.Add("EnableScriptPreCheck", () => CustomSettingDescriptions.EnableScriptPreCheck);

            _customSettings.Add("EnableSignatureOptimization", () => CustomSettingDescriptions.EnableSignatureOptimization);

            _customSettings.Add("ExplicitShellProgram", () => CustomSettingDescriptions.ExplicitShellProgram);

            _customSettings.Add("ExProcessNames", () => CustomSettingDescriptions.ExProcessNames);

            _customSettings.Add("ExtendedAuditInfo", () => CustomSettingDescriptions.ExtendedAuditInfo);

            _customSettings.Add("ForestRootDNQuery", () => CustomSettingDescriptions.ForestRootDNQuery);

            _customSettings.Add("ImageHijackDetectionInclude", () => CustomSettingDescriptions.ImageHijackDetectionInclude);

            if (FeatureVisibility.ANACEnabled)
            {
                _customSettings.Add("DisableDNSLookup", () => CustomSettingDescriptions.DisableDNSLookup);

                _customSettings.Add("MultipleHostsSameIP", () => CustomSettingDescriptions.MultipleHostsSameIP);

                _customSettings.Add("NetEnableRevDNS", () => CustomSettingDescriptions.NetEnableRevDNS);

                _customSettings.Add("NetEnableRevDNSList", () => CustomSettingDescriptions.NetEnableRevDNSList);

                _customSettings.Add("RevDNSList", () => CustomSettingDescriptions.RevDNSList);
            }

            _customSettings.Add("OwnershipChange", () => CustomSettingDescriptions.OwnershipChange);

            if (FeatureVisibility.PolicyChangeRequestEnabled)
            {
                _customSettings.Add("PCRRetainOnNewConfig", () => CustomSettingDescriptions.PCRRetainOnNewConfig);
            }

            _customSettings.Add("RemoveDFSCheckOne", () => CustomSettingDescriptions.RemoveDFSCheckOne);

            _customSettings.Add("SECancelButtonText", () => CustomSettingDescriptions.SECancelButtonText);
            
            _customSettings.Add("SelfElevatePropertiesEnabled", () =>CustomSettingDescriptions.SelfElevatePropertiesEnabled);

            _customSettings.Add("SelfElevatePropertiesMenuText", () => CustomSettingDescriptions.SelfElevatePropertiesMenuText);

            _customSettings.Add("SEOkButtonText", () => CustomSettingDescriptions.SEOkButtonText);
            
            _customSettings.Add("ShowMessageForBlockedDLLs", () => CustomSettingDescriptions.ShowMessageForBlockedDLLs);

            if (FeatureVisibility.TrustedVendorsRulesNodeEnabled)
            {
                _customSettings.Add("TVChecking", () => CustomSettingDescriptions.TVChecking);
            }

            _customSettings.Add("UrlRedirectionSecPolicy", () => CustomSettingDescriptions.UrlRedirectionSecPolicy);

            _customSettings.Add("UrmForceMediumIntegrityLevel", () => CustomSettingDescriptions.UrmForceMediumIntegrityLevel);

            _customSettings.Add("UrmHookEx", () => CustomSettingDescriptions.UrmHookEx);

            _customSettings.Add("UrmPauseConsoleExit", () => CustomSettingDescriptions.UrmPauseConsoleExit);

            _customSettings.Add("UrmSecPolicy", () => CustomSettingDescriptions.UrmSecPolicy);

            _customSettings.Add("UseLegacyDrivers", () => CustomSettingDescriptions.UseLegacyDrivers);
        }

        /// <summary>
        /// Returns the description for a known name, or an empty string when the name is absent or
        /// its delegate is null. A null settingName makes TryGetValue throw ArgumentNullException.
        /// </summary>
        public string SettingDescription(string settingName)
        {
            if (_customSettings.TryGetValue(settingName, out var settingFunc))
            {
                if (settingFunc == null)
                {
                    return string.Empty;
                }

                return settingFunc();
            }

            return string.Empty;
        }

        public IEnumerable<CustomSettingsDetails> Settings(IEnumerable<EngineeringKey> exceptSettings)
        {
            // Builds a set of the names to exclude, so each catalogue entry is tested in constant
            // time; duplicate names in exceptSettings collapse into one. The set constructor
            // enumerates eagerly, so a null exceptSettings throws here rather than later.
            var exceptSettingsIds = new HashSet<string>(exceptSettings.Select(x => x.Name));
            // The query is lazy: descriptions are fetched and details objects created only as the
            // result is enumerated, and each enumeration creates new objects. With exceptSettings
            // holding only DoNotWalkTree, every other catalogue name is returned with its
            // description. Matching is case-sensitive, so a key named donotwalktree would not
            // exclude it.
            return this._customSettings.Where(x => exceptSettingsIds.Contains(x.Key) == false).Select(x => new CustomSettingsDetails { Name = x.Key, Description = x.Value() });
        }

        /// <summary>
        /// Tests only the catalogue built by the constructor, so gated names count only if their
        /// feature was on at that time.
        /// </summary>
        public bool SettingExists(string keyName)
        {
            return _customSettings.ContainsKey(keyName);
        }
    }
}
