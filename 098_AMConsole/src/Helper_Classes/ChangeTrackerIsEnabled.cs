/*
 * Records which boolean attributes switch other attributes of AOM schema classes on or off, so the
 * change tracker can tell when a changed attribute has no effect. A static table keyed by schema
 * class name is built on first use and holds one EnabledInfo per switch attribute. IsDisabled
 * first finds the nearest object that exists for a path, then walks its Owner chain up to a
 * Manager. At each object it asks every info for that class whether the named attribute is
 * governed by a switch that is currently false. Each info either governs listed or name-prefixed
 * fields, the whole object, or nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;

namespace AMConsole.Helper_Classes
{
    /// <summary>
    /// This class tracks in a single place which attributes control the other attributes of an object and therefore
    /// can be used to determine when a particular attribute which has been changed is actually set or not due to the current
    /// state of the IsEnabled flag (or list etc)
    /// </summary>
    public static class ChangeTrackerIsEnabled
    {
        /// <summary>
        /// ClassName and EnabledAttributeName are set by the table builder after construction, not
        /// by the subclasses' constructors.
        /// </summary>
        private abstract class EnabledInfo
        {
            public string ClassName { get; set; }
            public string EnabledAttributeName { get; set; }

            /// <summary>
            /// A switch on an object that cannot be found counts as enabled; the attribute is cast
            /// directly to bool.
            /// </summary>
            protected bool IsEnabled(string objectPath, AomObjectBase root)
            {
                AomObjectBase enabledObject = ChangeTracker.GetObjectAtPath(objectPath, root);
                if (enabledObject == null)
                {
                    return true;
                }

                return (bool)enabledObject.QueryAttribute(EnabledAttributeName);
            }

            internal abstract bool IsFieldControlledAndDisabled(string attributeOrEnumName, string objectPath, AomObjectBase root);
        }

        private class EnablesFields : EnabledInfo
        {
            public EnablesFields(bool controlsAnyFieldStartingWithSameName, params string[] controlledFields)
            {
                this.ControlsAnyFieldStartingWithSameName = controlsAnyFieldStartingWithSameName;
                this.ControlledFields = controlledFields;
            }

            public string[] ControlledFields { get; private set; }
            public bool ControlsAnyFieldStartingWithSameName { get; private set; }

            /// <summary>
            /// With the prefix flag set, "Enabled" is cut off the switch name, and any attribute
            /// starting with the rest is governed. For example, "VendorNameEnabled" governs
            /// "VendorName" and the switch itself. Names in ControlledFields match exactly whether
            /// or not the prefix matches.
            /// </summary>
            internal override bool IsFieldControlledAndDisabled(string attributeOrEnumName, string objectPath, AomObjectBase root)
            {
                if (!ControlsAnyFieldStartingWithSameName || !attributeOrEnumName.StartsWith(this.EnabledAttributeName.Substring(0, this.EnabledAttributeName.Length - "Enabled".Length), StringComparison.Ordinal))
                {
                    if (!ControlledFields.Contains(attributeOrEnumName))
                    {
                        //field is not controlled
                        return false;
                    }
                }

                return !IsEnabled(objectPath, root);
            }
        }

        /// <summary>
        /// Registered so HasEnabledInfo knows the switch, but the switch turns off no other
        /// attribute.
        /// </summary>
        private class EnablesNothing : EnabledInfo
        {
            internal override bool IsFieldControlledAndDisabled(string attributeOrEnumName, string objectPath, AomObjectBase root)
            {
                return false;
            }
        }

        /// <summary>
        /// A false switch disables every attribute of the object, whatever name is asked about.
        /// </summary>
        private class EnablesObject : EnabledInfo
        {
            internal override bool IsFieldControlledAndDisabled(string attributeOrEnumName, string objectPath, AomObjectBase root)
            {
                return !IsEnabled(objectPath, root);
            }
        }

        static private Dictionary<string, List<EnabledInfo>> enabledInfos;
        static private Dictionary<string, List<EnabledInfo>> EnabledInfos
        {
            get
            {
                if (enabledInfos == null)
                {
                    enabledInfos = new Dictionary<string, List<EnabledInfo>>();

                    // Rows are (schema class, switch attribute, info). A class may appear on
                    // several rows; AM.DefaultRules, for instance, has four switches.
                    var tl = new TupleList3<string, string, EnabledInfo>();

                    tl.Add("AM.FileMetadata", "ProductVersionMaximumEnabled", new EnablesFields(true));
                    tl.Add("AM.FileMetadata", "ProductVersionMinimumEnabled", new EnablesFields(true));
                    tl.Add("AM.FileMetadata", "FileVersionMaximumEnabled", new EnablesFields(true));
                    tl.Add("AM.FileMetadata", "FileVersionMinimumEnabled", new EnablesFields(true));
                    tl.Add("AM.FileMetadata", "VendorNameEnabled", new EnablesFields(true, "VendorName", "VerifyTrustEnabled", "VerifyTrustEnforceExpiryDate", "VerifyTrustErrorIgnoreFlags"));
                    tl.Add("AM.FileMetadata", "VerifyTrustEnabled", new EnablesFields(true, "VerifyTrustEnforceExpiryDate", "VerifyTrustErrorIgnoreFlags"));
                    tl.Add("AM.FileMetadata", "ProductNameEnabled", new EnablesFields(true));
                    tl.Add("AM.FileMetadata", "CompanyNameEnabled", new EnablesFields(true));
                    tl.Add("AM.FileMetadata", "FileDescriptionEnabled", new EnablesFields(true));
                    tl.Add("AM.ArchivingSettings", "ArchivingEnabled", new EnablesObject());
                    tl.Add("AM.ArchivingSettings", "AnonymousEnabled", new EnablesNothing());
                    tl.Add("AM.ArchivingSettings", "ArchiveLessThanEnabled", new EnablesFields(true));
                    tl.Add("AM.MessageSettings", "ANACMessageBoxEnabled", new EnablesFields(true, "ANACMessageFrequency", "ANACMessageDelayBetweenMessageBoxes"));
                    tl.Add("AM.AuditEventFiltering", "Enabled", new EnablesObject());
                    tl.Add("AM.DefaultRules", "ApplicationAccessEnabled", new EnablesNothing());
                    tl.Add("AM.DefaultRules", "ANACEnabled", new EnablesNothing());
                    tl.Add("AM.DefaultRules", "URMEnabled", new EnablesNothing());
                    tl.Add("AM.SelfElevationRules", "SelfElevationEnabled", new EnablesObject());
                    tl.Add("AM.ApplicationTerminationSettings", "Enabled", new EnablesObject());
                    tl.Add("AM.UrlFilter", "Enabled", new EnablesObject());
                    tl.Add("AM.PDMConfigurationInfo", "RightsDiscoveryEnabled", new EnablesObject());
                    tl.Add("AM.PDMConfigurationInfo", "MachineFiltersEnabled", new EnablesNothing());
                    tl.Add("AM.ConfigurationInfo", "ChangeTrackingEnabled", new EnablesNothing());
                    tl.Add("AM.PolicyChangeRequestRuleSettings", "EmailRequestsEnabled", new EnablesNothing());
                    tl.Add("AM.PolicyChangeRequestRuleSettings", "ImmediateRequestsEnabled", new EnablesNothing());
                    tl.Add("AM.PolicyChangeRequestRuleSettings", "AllowLinkFromAccessDenied", new EnablesNothing());
                    tl.Add("AM.PolicyChangeRequestRuleSettings", "ShowContextMenuItem", new EnablesNothing());
                    tl.Add("AM.PolicyChangeRequestRuleSettings", "ShowDesktopIcon", new EnablesNothing());
                    tl.Add("AM.DefaultRules", "URLRedirectionEnabled", new EnablesNothing());
                    tl.Add("AM.RuleItem", "Enabled", new EnablesNothing());

                    // Groups the rows by class and stamps each class and switch name onto its info
                    // instance.
                    foreach (var t in tl)
                    {
                        if (!enabledInfos.ContainsKey(t.Item1))
                        {
                            enabledInfos[t.Item1] = new List<EnabledInfo>();
                        }

                        t.Item3.ClassName = t.Item1;
                        t.Item3.EnabledAttributeName = t.Item2;
                        enabledInfos[t.Item1].Add(t.Item3);
                    }
                }
                return enabledInfos;
            }
        }
        
        /// <summary>
        /// className must be a key in the table, or the indexer throws KeyNotFoundException. Switch
        /// names are unique within each class, which SingleOrDefault needs in order not to throw.
        /// </summary>
        public static bool HasEnabledInfo(string className, string memberName)
        {
            return EnabledInfos[className].SingleOrDefault(x => x.EnabledAttributeName == memberName) != null;
        }

        /// <summary>
        /// Returns true only when some owner of the object, or the object itself, has a governing
        /// switch that is false.
        /// </summary>
        public static bool IsDisabled(string attributeOrEnumName, string objectPath, AomObjectBase afterRoot)
        {
            AomObjectBase afterObject = ChangeTracker.GetObjectAtPath(objectPath, afterRoot);

            List<string> pathElements;
            AomPathParser.SplitPath(objectPath, out pathElements);

            // When the path does not resolve, for example for a removed object, the last segment
            // is trimmed and the path tried again. If re-splitting the shorter path still gives as
            // many segments, two are trimmed instead. Trimming stops once two or fewer segments
            // remain.
            while (afterObject == null && pathElements.Count > 2)
            {
                int length = pathElements.Count;

                //Search up the chain of ancestors table first, then the key (value) itself
                objectPath = AomPathParser.JoinPath(pathElements, ".", length - 1);

                AomPathParser.SplitPath(objectPath, out pathElements);

                if (pathElements.Count == length)
                {
                    objectPath = AomPathParser.JoinPath(pathElements, ".", length - 2);
                    AomPathParser.SplitPath(objectPath, out pathElements);
                }
                afterObject = ChangeTracker.GetObjectAtPath(objectPath, afterRoot);
            }

            while (afterObject != null && !(afterObject is Manager))
            {
                List<EnabledInfo> infos;
                if (EnabledInfos.TryGetValue(afterObject.AomSchemaClassName, out infos))
                {
                    foreach (var info in infos)
                    {
                        // Passes the ancestor's own path, so the switch is read from that ancestor
                        // in the after tree; the first disabled match ends the search.
                        if (info.IsFieldControlledAndDisabled(attributeOrEnumName, afterObject.QueryPath(), afterRoot))
                        {
                            return true;
                        }
                    }
                }

                afterObject = afterObject.Owner;
            }

            return false;
        }
    }
}
