/*
 * Turns the loaded configuration into three telemetry events, one each for execution control,
 * privilege management and browser control, each paired with a string-to-string property bag.
 * GetTelemetry builds the bags through local functions that read the wrapped application's
 * configuration when they are called, so the values reflect the model as it is when GetTelemetry
 * runs. Privilege counts come from GetRules, which lazily walks the group, user, device, scripted
 * and process rule collections in that order, and each count starts a fresh walk. Numbers are
 * formatted with the invariant culture so they read the same on any locale.
 */
using AM;
using ValroTro.Aom.Generic;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace AMConsole
{
    /// <summary>
    /// Holds only a reference to the application object model and caches no results, so every
    /// GetTelemetry call recomputes every count.
    /// </summary>
    internal sealed class ACTelemetry
    {
        /// <summary>
        /// The object model whose Configuration supplies every reported value; this class only
        /// reads it.
        /// </summary>
        private readonly AM.ObjectModel.Application m_application;

        public ACTelemetry(AM.ObjectModel.Application application)
        {
            m_application = application;
        }

        /// <summary>
        /// Generate the Telemetry based upon the configuration/application object model.
        /// </summary>
        /// <param name="configId">The Id of the configuration being serialized.</param>
        /// <returns>Collection containing the list of event names and properties.</returns>
        public IReadOnlyList<(string eventName, IDictionary<string, string> properties)> GetTelemetry(int configId)
        {
            // Execution-control bag: the enabled flag and configuration id shared by all three
            // events, plus the engineering key count, whether application termination is on, the
            // default signature algorithm as its numeric enum value, and counts of library groups
            // and of each of the five rule collections.
            IDictionary<string, string> createExeControlFeaturePropertyBag(bool isEnabled)
            {
                return new Dictionary<string, string>() {
                                                            { "enabled", isEnabled.ToString() },
                                                            { "configuration", configId.ToString(CultureInfo.InvariantCulture) },
                                                            { "engineering", m_application.Configuration.EngineeringKeys.Count.ToString(CultureInfo.InvariantCulture)},
                                                            { "appterm", m_application.Configuration.ApplicationTerminationSettings.Enabled.ToString(CultureInfo.InvariantCulture) },
                                                            { "hashtype", ((int)m_application.Configuration.DefaultRules.SignatureAlgorithmDefault).ToString() },
                                                            { "rulecollection", m_application.Configuration.ApplicationGroups.Count().ToString(CultureInfo.InvariantCulture) },
                                                            { "grouprules", m_application.Configuration.GroupRules.Count().ToString(CultureInfo.InvariantCulture) },
                                                            { "userrules", m_application.Configuration.UserRules.Count().ToString(CultureInfo.InvariantCulture) },
                                                            { "devicerules", m_application.Configuration.DeviceRules.Count().ToString(CultureInfo.InvariantCulture) },
                                                            { "scriptedrules", m_application.Configuration.ScriptedRules.Count().ToString(CultureInfo.InvariantCulture) },
                                                            { "processrules", m_application.Configuration.ProcessRules.Count().ToString(CultureInfo.InvariantCulture) }
                                                        };
            }

            IDictionary<string, string> createPrivilegeFeaturePropertyBag(bool isEnabled)
            {
                // Each uninstall, service and event-log entry sums, across every rule from
                // GetRules, the items whose policy equals the built-in value. For example, 1
                // restricted uninstall control in a group rule and 2 in a user rule give "3". With
                // no rules every sum is 0.
                return new Dictionary<string, string>() {
                                                            { "enabled", isEnabled.ToString() },
                                                            { "configuration", configId.ToString(CultureInfo.InvariantCulture) },
                                                            { "restricteduninstallctrl", GetRules().Select(x => x.UserRightsRules.URMUninstallControls.Count(y => y.Policy == ControlPanelURMPolicy.BuiltinRestrict)).Sum().ToString(CultureInfo.InvariantCulture) },
                                                            { "elevateduninstallctrl", GetRules().Select(x => x.UserRightsRules.URMUninstallControls.Count(y => y.Policy == ControlPanelURMPolicy.BuiltinElevate)).Sum().ToString(CultureInfo.InvariantCulture) },
                                                            { "restrictedsvcctrl", GetRules().Select(x => x.UserRightsRules.URMServiceControls.Count(y => y.Policy == ControlPanelURMPolicy.BuiltinRestrict)).Sum().ToString(CultureInfo.InvariantCulture) },
                                                            { "elevatedsvcctrl", GetRules().Select(x => x.UserRightsRules.URMServiceControls.Count(y => y.Policy == ControlPanelURMPolicy.BuiltinElevate)).Sum().ToString(CultureInfo.InvariantCulture) },
                                                            { "restrictedeventlog", GetRules().Select(x => x.UserRightsRules.URMEventlogControls.Count(y => y.Policy == ControlPanelURMPolicy.BuiltinRestrict)).Sum().ToString(CultureInfo.InvariantCulture) },
                                                            { "elevatedeventlog", GetRules().Select(x => x.UserRightsRules.URMEventlogControls.Count(y => y.Policy == ControlPanelURMPolicy.BuiltinElevate)).Sum().ToString(CultureInfo.InvariantCulture) },
                                                            { "restrictedprocessterm", CountProcessTermination(ControlPanelURMPolicy.BuiltinRestrict) },
                                                            { "elevatedprocessterm", CountProcessTermination(ControlPanelURMPolicy.BuiltinElevate) },
                                                            { "restrictedapplications", CountPrivilegeMgmtApps(URMPolicyType.BuiltInRestrictAdmin) },
                                                            { "elevatedapplications", CountPrivilegeMgmtApps(URMPolicyType.BuiltInElevateAdmin) }
                                                        };
            }

            // Browser control reports only its enabled flag and the configuration id.
            IDictionary<string, string> createFeaturePropertyBag(bool isEnabled)
            {
                return new Dictionary<string, string>() {
                                                            { "enabled", isEnabled.ToString() },
                                                            { "configuration", configId.ToString(CultureInfo.InvariantCulture) }
                                                        };
            }


            // The array order fixes the event order the caller sees. Each bag is built eagerly
            // here, so an exception while reading the configuration surfaces from GetTelemetry
            // itself.
            return new (string eventName, IDictionary<string, string> properties)[] {
                                                                ("policy.ac.execontrol", createExeControlFeaturePropertyBag(m_application.Configuration.DefaultRules.ApplicationAccessEnabled)),
                                                                ("policy.ac.privilegemgmt", createPrivilegeFeaturePropertyBag(m_application.Configuration.DefaultRules.URMEnabled)),
                                                                ("policy.ac.browsercontrol", createFeaturePropertyBag(m_application.Configuration.DefaultRules.URLRedirectionEnabled))
            };
        }

        /// <summary>
        /// Yields rules one at a time without building a list. Because it is an iterator, each
        /// enumeration re-reads the collections, so every count expression makes its own pass.
        /// </summary>
        private IEnumerable<AM.Rule> GetRules()
        {
            foreach (var group in m_application.Configuration.GroupRules)
            {
                yield return group;
            }
            foreach (var user in m_application.Configuration.UserRules)
            {
                yield return user;
            }
            foreach (var device in m_application.Configuration.DeviceRules)
            {
                yield return device;
            }
            foreach (var script in m_application.Configuration.ScriptedRules)
            {
                yield return script;
            }
            foreach (var process in m_application.Configuration.ProcessRules)
            {
                yield return process;
            }
        }

        /// <summary>
        /// Totals the file, folder and signature privilege items whose policy object has the given
        /// policy type over all rules, then formats the sum. For example, 2 matching files, 1
        /// folder and 0 signatures give "3".
        /// </summary>
        private string CountPrivilegeMgmtApps(URMPolicyType policy)
        {
            return (GetRules().Select(x => x.UserRightsRules.URMFiles.Count(y => y.Policy.PolicyObject.PolicyType == policy)).Sum() +
                   GetRules().Select(x => x.UserRightsRules.URMFolders.Count(y => y.Policy.PolicyObject.PolicyType == policy)).Sum() +
                   GetRules().Select(x => x.UserRightsRules.URMSignatures.Count(y => y.Policy.PolicyObject.PolicyType == policy)).Sum()).ToString(CultureInfo.InvariantCulture);
        }

        private string CountProcessTermination(ControlPanelURMPolicy policy)
        {
            // Adds matching process-termination files and folders across all rules. Unlike
            // CountPrivilegeMgmtApps, it compares each item's Policy directly with the
            // control-panel policy value.
            return (GetRules().Select(x => x.UserRightsRules.URMProcessTerminationFiles.Count(y => y.Policy == policy)).Sum() +
                   GetRules().Select(x => x.UserRightsRules.URMProcessTerminationFolders.Count(y => y.Policy == policy)).Sum()).ToString(CultureInfo.InvariantCulture);
        }
    }

}
