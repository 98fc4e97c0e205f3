using AM.Language;
using ValroTro.Aom;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AMConsole.Helper_Classes
{
    public enum TrackingChangeType
    {
        Add,
        Delete,
        Rename,
        Change,
        Set
    }

    public class TrackingChange
    {
        /// <summary>
        /// The entries are applied in list order with plain substring Replace, so their order
        /// matters. "URM" comes after the longer "URM..." keys. If it came first, it would turn
        /// "URMFiles" into "[User Rights]Files" before the "URMFiles" entry could match.
        /// </summary>
        private static readonly TupleList2<string, string> replacements = new TupleList2<string, string>
            {
                { "DefaultRules", "Options" },
                { "GroupRules", "Group"},
                { "UserRules", "User" },
                { "DeviceRules", "Device" },
                { "CustomRules", "Custom" },
                { "ScriptedRules", "Script" },
                { "ProcessRules", "Process" },
                { "EngineeringKeys", "Custom Setting" },
                { "Filtermode", "Filter Mode" },
                { "SelfElevationRules", "Self-elevation" },
                { "SelfElevationEnabled", "Enabled"},
                { "SelfElevationFiles", "File"},
                { "SelfElevationFolders", "Folder"},
                { "SelfElevationSignatures", "Signature File"},
                { "SelfElevationGroups", "Group"},
                { "URMEnabled", "User Rights Management Enabled" },
                { "ApplicationAccessEnabled", "Application Access Control Enabled" },
                { "URMPolicies", "User Privilege Policies" },
                { "UserRightsRules", "User Privileges" },
                { "URMRules", "User Privileges" },
                { "URMFiles", "File" },
                { "URMSignatures", "Signature" },
                { "URMFolders", "Folder" },
                { "URMApplicationGroups", "Application Group" },
                { "URMWellKnownControlPanelApplets", "Component" },
                { "URMWebInstallations", "Web Installation" },
                { "URMElevatedHost", "Elevated Website" },
                { "URM", "User Rights" },
                { "ApplyToOpenSave" , "Apply to common dialogs"},
                { "ChangeOwnershipToAdmin" , "Install as trusted owner"},
                { "ANAC", "Application Network Access Control" },
                { "Resource", "Path" },
                { "PDMConfiguration", "Privilege Discovery Mode" },
                { "PDM", "Privilege Discovery Mode" },
                { "RightsDiscoveryEnabled", "Enabled" },
                { "TimeRangeCollection", "" },
                { "OnDemandConfigChangeSettings", "Policy Change Requests" },
                { "OnDemandEnabled", "Enabled" },
                { "URLRedirectionURLs", "URL Redirection" },
                { "SourceURL", "Installer URL" },
                { "IPs", "IPs" },
                { "UrlFilterSettings", "URL Redirection" },
                { "Recursive", "Include subfolders" },
                { "DoExtensionFiltering", "Enable Extension Filtering" },
                { "AnonymousEnabled", "Enable Anonymous Archiving" },
                { "Include sub-OUs", "Include sub-OUs" },
                { "AccessibleFiles", "Allowed Files" },
                { "AccessibleFolders", "Allowed Folders" },
                { "AccessibleSignatures", "Allowed Signature Files" },
                { "AccessibleApplicationGroups", "Allowed Application Groups" },
                { "AccessibleNetworkConnections", "Allowed Network Connections" },
                { "AccessibleWindowsStoreApps", "Allowed Windows Store Apps" },
                { "AccessibleDrives", "Allowed Drives" },
                { "ProhibitedFiles", "Denied Files" },
                { "ProhibitedFolders", "Denied Folders" },
                { "ProhibitedSignatures", "Denied Signature Files" },
                { "ProhibitedApplicationGroups", "Denied Application Groups" },
                { "ProhibitedNetworkConnections", "Denied Network Connections" },
                { "ProhibitedWindowsStoreApps", "Denied Windows Store Apps" },
                { "ProhibitedDrives", "Denied Drives" },
                { "MakeAccessible", "Make Allowed" }
            };

        /// <summary>
        /// Creates and initializes an instance of <see cref="TrackingChange"/> to record the addition of an <see cref="AomObject"/>.
        /// </summary>
        /// <param name="addedObject">The added object.</param>
        /// <param name="path">The path of the addition, which must match the regular expression "Item\("[^]*"\)(\.[^]*)*", i.e. it must refer to an item in a collection.</param>
        /// <param name="disabled">Whether the added object will be disabled when deployed to managed clients.</param>
        /// <returns>The newly created instance of TrackingChange.</returns>
        internal static TrackingChange MakeAdd(AomObjectBase addedObject, string path, bool disabled)
        {
            // Add stores the object as AfterObject. Reading BeforeId on this change dereferences a
            // null BeforeObject.
            return new TrackingChange(path) { ChangeType = TrackingChangeType.Add, AfterObject = addedObject, Disabled = disabled };
        }

        /// <summary>
        /// Creates and initializes an instance of <see cref="TrackingChange"/> to record the changing or setting of an <see cref="AomObject"/> property value.
        /// </summary>
        /// <param name="isSet">Whether this is the setting of a custom setting rather than the changing of a regular property value.</param>
        /// <param name="path">The path of the addition, which must match the regular expression "Item\("[^]*"\)(\.[^]*)*" or "EngineeringKeys", i.e. it must refer to an item in a collection or a custom setting.</param>
        /// <param name="theNewValue">The new value.</param>
        /// <param name="theOldValue">The old value.</param>
        /// <param name="disabled">Whether the change involves or recognises an object that will be disabled when deployed to managed clients.</param>
        /// <returns>The newly created instance of TrackingChange.</returns>
        internal static TrackingChange MakeChangeOrSet(bool isSet, string path, string theNewValue, string theOldValue, bool disabled)
        {
            return new TrackingChange(path) { ChangeType = isSet ? TrackingChangeType.Set : TrackingChangeType.Change, newValue = theNewValue, oldValue = theOldValue, Disabled = disabled };
        }

        /// <summary>
        /// Creates and initializes an instance of <see cref="TrackingChange"/> to record the deletion of an <see cref="AomObject"/>.
        /// </summary>
        /// <param name="deletedObject">The deleted object.</param>
        /// <param name="path">The path of the deletion, which must match the regular expression "Item\("[^]*"\)(\.[^]*)*", i.e. it must refer to an item in a collection. If the object has been renamed, it is the path before renaming.</param>
        /// <param name="key">The key the object had in its containing collection. If the object has been renamed, it is the key before renaming.</param>
        /// <param name="disabled">Whether the deleted object would have been disabled when being deployed to managed clients.</param>
        /// <returns>The newly created instance of TrackingChange.</returns>
        internal static TrackingChange MakeDelete(AomObjectBase deletedObject, string path, string key, bool disabled)
        {
            // For a delete, the old key is kept in newValue, so NewValueText shows the key.
            return new TrackingChange(path) { ChangeType = TrackingChangeType.Delete, BeforeObject = deletedObject, newValue = key, Disabled = disabled};
        }

        /// <summary>
        /// Split a path into its components, keeping path components within a key together (e.g. "Item("516A5D5B-685C-49C3-A4FC-3A54BF6CC392\NormalUser")" stays as one component).
        /// </summary>
        /// <param name="path">The path to split, which should match the regular expression "^(EngineeringKeys|Item\("[^]*"\))(\.[^]*)*$", i.e. a custom setting or an item in a collection.</param>
        /// <returns>The component path elements.</returns>
        internal static List<string> SplitPath(string path)
        {
            // The first alternative keeps a quoted Item("...") whole, so dots inside a key do not
            // split it. For example, A.Item("x.y").B becomes [A, Item("x.y"), B].
            return Regex.Matches(path, @"Item\(""(.*?)""\)|[^\.]+").Cast<Match>().Select(m => m.Value).ToList();
        }

        private readonly List<TrackingChange> childChangesOfAddedObject = new List<TrackingChange>();
        private string newValue;
        private string oldValue;

        private TrackingChange(string path)
        {
            // The stored Path is the input with the configuration prefix taken off by
            // ChangeTracker.
            Path = ChangeTracker.StripConfigurationFromPath(path);
        }

        /// <summary>
        /// Gets the ID of the <see cref="AfterObject"/>.
        /// </summary>
        public string AfterId
        {
            get { return AfterObject.AomObjectIdentifier; }
        }

        /// <summary>
        /// Gets the state of the configuration after the change.
        /// </summary>
        public AomObjectBase AfterObject { get; set; }

        /// <summary>
        /// Gets the ID of <see cref="BeforeObject"/>.
        /// </summary>
        public string BeforeId
        {
            get { return BeforeObject.AomObjectIdentifier; }
        }

        /// <summary>
        /// Gets the state of the configuration before the change.
        /// </summary>
        public AomObjectBase BeforeObject { get; set; }

        /// <summary>
        /// Gets the nature of the change to an <see cref="AomObject"/> property or collection showed by path and value changes.
        /// </summary>
        public TrackingChangeType ChangeType { get; set; }

        /// <summary>
        /// Gets the list of tracking changes recursively contained within a change that represents the addition of an object into a collection.
        /// </summary>
        public System.Collections.Generic.IList<TrackingChange> ChildChangesOfAddedObject
        {
            get
            {
                return childChangesOfAddedObject;
            }
        }

        /// <summary>
        /// Gets the details of the path and value changes as the humanized path followed by ": " and the entire value text.
        /// </summary>
        public string DetailsText
        {
            get
            {
                string text = HumanizedPathText;
                // Delete and Rename show the path only.
                if (ChangeType == TrackingChangeType.Change || ChangeType == TrackingChangeType.Set || ChangeType == TrackingChangeType.Add)
                {
                    if (NewValueText != null)
                    {
                        text += ": " + NewValueText;
                    }
                }
                return text;
            }
        }

        /// <summary>
        /// Gets or sets whether the item or some lower-level item within it in the hierarchy is disabled or was disabled when extracted. Applies only to AddItem and DeleteItem.
        /// </summary>
        public bool Disabled { get; set; }

        /// <summary>
        /// Gets the path of the change humanized to look like language in plural(some times be plural but seem singular) nouns separated by forward slashes wiyh first
        /// letters capitalised, suitable for display to the user.
        /// </summary>
        public string HumanizedPathText
        {
            get
            {
                return HumanizePath(Path);
            }
        }

        /// <summary>
        /// Gets the value (usually as string) after the change through a user-visible property is changed, e.g. the user has moved a slider position.
        /// </summary>
        public string NewValueText
        {
            get
            {
                return HumanizeValueText(newValue);
            }
        }

        /// <summary>
        /// Gets the value (usually as string) before the change through a user-visible property is changed, e.g. the user has moved a slider position.
        /// </summary>
        public string OldValueText
        {
            get
            {
                return HumanizeValueText(oldValue);
            }
        }

        /// <summary>
        /// Gets or sets the path to the data being changed.
        /// </summary>
        /// <value>
        /// The path to the data.
        /// </value>
        public string Path { get; set; }


        /// <summary>
        /// Gets the details of the path and value changes as the humanized path on one line followed by ": " and then, on the same line,
        /// the new value, or, if it contains a newline, the text "(see details)".
        /// </summary>
        public string SummaryText
        {
            get
            {
                string text = HumanizedPathText;
                if (ChangeType == TrackingChangeType.Change || ChangeType == TrackingChangeType.Set || ChangeType == TrackingChangeType.Add)
                {
                    if (NewValueText != null)
                    {
                        // A value that spans several lines is replaced by a pointer to the
                        // details, so the summary stays on one line.
                        if (NewValueText.Contains('\r') || NewValueText.Contains('\n'))
                        {
                            // on separate line
                            text += ": (see details)";
                        }
                        else
                        {
                            // on the same line
                            text += ": " + NewValueText;
                        }
                    }
                }
                return text;
            }
        }

        /// <summary>
        /// Converts a path that could apply to an <see cref="ApplicationCatalog"/> object into a more user-friendly and readable variant.
        /// </summary>
        /// <param name="path">The path to reformat.</param>
        /// <returns>The humanized path.</returns>
        /// <remarks>
        /// <para>
        /// This converts camel-cased path sections e.g. "ThisIsMyString" into "This Is My String", and changes dots into "to-do"-like arrows "-->".
        /// </para>
        /// </remarks>
        public static string HumanizePath(string path)
        {
            if (path == null)
            {
                throw new System.ArgumentNullException("path");
            }

            // Escape markup characters..
            string escapeMark = new string('\u00a3', 1);
            path = path.Replace(escapeMark, escapeMark + escapeMark);
            path = path.Replace("[", escapeMark + "[");
            path = path.Replace("]", escapeMark + "]");

            // Replace .Item("region") with [: region]
            path = ReplaceWithFriendlyText(path);
            path = path.Replace(@".Item(""516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMIN"")",
                ".Item(\"" + (string)Phrase.BuiltinElevate + "\")");
            path = path.Replace(@".Item(""516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMINRESTRICT"")",
               ".Item(\"" + (string)Phrase.BuiltinRestrict + "\")");
            // For example, Rules.Item("Admins") becomes Rules[: Admins]. The region is copied
            // without word splitting, so the key text stays as it is.
            path = Regex.Replace(path, @"\.Item\(""(.*?)""\)", "[: $1]");

            // humanze following syntax
            string result = string.Empty;
            bool isEscaped = false;
            bool isRegion = false;
            bool isFirstLetter = true;
            for (int i = 0; i < path.Length; i++)
            {
                bool isLast = i + 1 == path.Length;
                bool isFirst = i == 0;
                // A space goes in before an uppercase letter that begins a word. That holds when
                // the next character is lowercase or the one before is lowercase. For example,
                // "FilterMode" becomes "Filter Mode", and "URLRedirection" becomes "URL
                // Redirection".
                bool isNextLowerCase = !isLast && char.IsLower(path[i + 1]);
                bool isLastLowerCase = !isFirst && char.IsLower(path[i - 1]);
                if (!isEscaped && path[i] == '\u00a3') // escape character
                {
                    isEscaped = true;
                    isFirstLetter = false; // don't want space after delimiter
                    continue;
                }
                else if (!isEscaped && path[i] == '[') // start of region
                {
                    isRegion = true;
                    // A space goes before a friendly-name region when it follows other text. Key
                    // regions that start with ':' get none.
                    if (!isFirstLetter && !isLast && path[i + 1] != ':')
                        result += " ";
                }
                else if (isRegion)
                {
                    if (!isEscaped && path[i] == ']')
                    {
                        isRegion = false;
                        isFirstLetter = false; // don't want space after ']'
                    }
                    else
                    {
                        result += "" + path[i];
                        isFirstLetter = false;
                    }
                }
                else if (!isFirstLetter
                    && char.IsUpper(path[i])
                    && (isNextLowerCase || isLastLowerCase))
                {
                    result += " ";
                    result += "" + path[i];
                    isFirstLetter = false;
                }
                else if (path[i] == '.') // arrow operator
                {
                    result += " --> ";
                    isFirstLetter = true;
                }
                else
                {
                    result += "" + path[i];
                    // After any character that is not a letter, the next uppercase letter gets no
                    // space.
                    isFirstLetter = !char.IsLetter(path[i]);
                }
                isEscaped = false;
            }
            return result;
        }

        /// <summary>
        /// A summary of the change or changes represented, starting with the humanized path.
        /// </summary>
        /// <returns>The change summary.</returns>
        public override string ToString()
        {
            string text = HumanizedPathText;
            // Change and Set take ": " before the value. The other change types take a space
            // before their marker in parentheses.
            if (ChangeType == TrackingChangeType.Change || ChangeType == TrackingChangeType.Set)
            {
                text += ": ";
            }
            else
            {
                text += " ";
            }
            switch (ChangeType)
            {
                case TrackingChangeType.Add:
                    text += "(added)";
                    break;
                case TrackingChangeType.Delete:
                    text += "(deleted)";
                    break;
                case TrackingChangeType.Rename:
                    text += @"(renamed from: " + OldValueText + ")";
                    break;
                case TrackingChangeType.Change:
                case TrackingChangeType.Set:
                    text += string.IsNullOrEmpty(NewValueText) ? string.Empty : NewValueText;
                    if (!string.IsNullOrEmpty(OldValueText))
                    {
                        text += @" (changed from: " + OldValueText + ")";
                    }
                    break;
            }
            if (Disabled)
            {
                text += " (disabled)";
            }
            return text;
        }

        /// <summary>
        /// Gets the value (usually as string) of this change, that is after the change through a user-visible property is changed, e.g. the user has moved a slider position.
        /// </summary>
        /// <returns>The raw new value, before humanizing.</returns>
        internal string GetNewValue()
        {
            return newValue;
        }

        /// <summary>
        /// Sets the value (usually as string) before the change through a user-visible property is changed, e.g. the user has moved a slider position.
        /// </summary>
        /// <param name="value">The old value.</param>
        internal void SetOldValue(string value)
        {
            oldValue = value;
        }

        private static string HumanizeValueText(string value)
        {
            // Two fixed account keys are shown by their localised names. Any other value is
            // returned unchanged.
            if (value == @"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMIN")
            {
                return (string)Phrase.BuiltinElevate;
            }
            if (value == @"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMINRESTRICT")
            {
                return (string)Phrase.BuiltinRestrict;
            }
            return value;
        }

        /// <summary>
        /// Replace parts of the path as given in <see cref="replacements"/>, e.g. 'UserRules' is replaced with 'User'.
        /// </summary>
        /// <param name="path">The path to apply the replacements to.</param>
        /// <returns>The path with replacements applied.</returns>
        private static string ReplaceWithFriendlyText(string path)
        {
            List<string> components = SplitPath(path);
            for (int i = 0; i < components.Count; i++)
            {
                // Key components are left alone, so a replacement never rewrites text inside a
                // key.
                if (!components[i].StartsWith("Item(\"", System.StringComparison.Ordinal))
                {
                    foreach (var tuple in replacements)
                    {
                        components[i] = components[i].Replace(tuple.Item1, "[" + tuple.Item2 + "]");
                    }
                }
            }
            return string.Join(".", components);
        }
    }

    /// <summary>
    /// The Add overload lets the type be filled with collection initializer syntax, as in { a, b }.
    /// </summary>
    public class TupleList2<T1, T2> : List<System.Tuple<T1, T2>>
    {
        public void Add(T1 arg1, T2 arg2)
        {
            Add(System.Tuple.Create(arg1, arg2));
        }
    }

    public class TupleList3<T1, T2, T3> : List<System.Tuple<T1, T2, T3>>
    {
        public void Add(T1 arg1, T2 arg2, T3 arg3)
        {
            Add(System.Tuple.Create(arg1, arg2, arg3));
        }
    }

    public class TupleList4<T1, T2, T3, T4> : List<System.Tuple<T1, T2, T3, T4>>
    {
        public void Add(T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            Add(System.Tuple.Create(arg1, arg2, arg3, arg4));
        }
    }

    public class TupleList5<T1, T2, T3, T4, T5> : List<System.Tuple<T1, T2, T3, T4, T5>>
    {
        public void Add(T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5)
        {
            Add(System.Tuple.Create(arg1, arg2, arg3, arg4, arg5));
        }
    }
}
