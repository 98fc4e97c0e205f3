/*
 * Rewrites a change-tracker path (an object path plus an optional attribute or enum name) into the
 * form the console shows, and reports whether the change counts as handled. Process builds one
 * instance per call. InternalProcess then tries a fixed chain of rule methods, and the first one
 * that returns true wins; each rule may rewrite ProcessedPath and set handled. Most rules walk up
 * the Owner chain from the target object and stop at null or a Manager. The static
 * ProcessAccessTimes and ProcessArchiveFolders turn differences under those members into
 * TrackingChange entries, and GetKeyForArrayElement and GetValueForArrayElement supply the labels
 * for array items.
 */
using System;
using System.Linq;
using AM.Utilities;
using Common.Auditing;
using System.Collections.Generic;
using System.Globalization;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using AM;
using AM.ObjectModel;
using AMConsole.Utilities;
using ValroTro.Aom.Generic;
using Configuration = Common.Auditing.Configuration;

namespace AMConsole.Helper_Classes
{
    /// <summary>
    /// This class was created to enable processing of attributes of objects that are custom to amConsole that are deeped nested within AOM objects.
    /// One example of this is the Archive Folders attribute which is of type string[], while amConsole treats it as an AomAray which contains ArchiveFolder 
    /// objects. This class takes a path and converts this to an amConsole custom string that can be used by the ChangeTracker class to create a nicer looking
    /// description of the changes that are taking place
    /// </summary>
    class ChangeTrackerCustomProcessor
    {
        /// <summary>
        /// Object path exactly as the caller passed it, without the element name.
        /// </summary>
        private readonly string Path;
        /// <summary>
        /// Attribute or enum name, which may be null; the rules append it again after they rewrite
        /// the object part of the path.
        /// </summary>
        private readonly string Element;
        /// <summary>
        /// Object the path refers to; Process resolves it from Path and Root when the caller passes
        /// null, and the rules walk its Owner chain.
        /// </summary>
        private readonly AomObjectBase Object;
        /// <summary>
        /// Root of the object tree; ProcessAuditing only acts when this is an auditing
        /// Configuration.
        /// </summary>
        private readonly AomObjectBase Root;
        /// <summary>
        /// Read only by ProcessUserRightsPrivilege, which ignores every change unless this is true.
        /// </summary>
        private readonly bool FindingChildChangesForAnAdd;
        /// <summary>
        /// Starts false and is returned by Process; ProcessAccessTimes adds a tracking change only
        /// when it is false, so true means the change gets no entry of its own.
        /// </summary>
        private bool handled;
        /// <summary>
        /// Working result, first set to Path plus ".Element" and then possibly replaced by a rule.
        /// </summary>
        private string ProcessedPath;
        private EventDescriptionDictionary eventDescriptionDictionary;

        /// <summary>
        /// Loaded on first use and cached in the field. The XML is looked for next to the executing
        /// assembly first. If it is not there, the code climbs the directory tree to a folder named
        /// "AM" and uses ProductData\Source\Publish under that folder's parent; for example,
        /// bin\Debug inside C:\x\AM leads to C:\x\ProductData\Source\Publish.
        /// </summary>
        private EventDescriptionDictionary EventDescriptionDictionary
        {
            get
            {
                if (this.eventDescriptionDictionary != null)
                {
                    return this.eventDescriptionDictionary;
                }

                this.eventDescriptionDictionary = EventDescriptionDictionary.ManufactureInstance();

                string currentDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string sourceFile = currentDirectory + "\\AM.Auditing.Descriptions.g.xml";
                if (!System.IO.File.Exists(sourceFile))
                {
                    System.IO.DirectoryInfo currentDirInfo = new System.IO.DirectoryInfo(currentDirectory);
                    // Stops at the first ancestor named "AM", or at the filesystem root when no
                    // such folder exists.
                    while (currentDirInfo.Name != "AM" && currentDirInfo.Parent != null)
                    {
                        currentDirInfo = currentDirInfo.Parent;
                    }

                    // When no "AM" folder was found, sourceFile keeps the assembly-folder path,
                    // and File.OpenText raises its file-not-found error.
                    if (currentDirInfo.Name == "AM")
                    {
                        sourceFile = System.IO.Path.Combine(currentDirInfo.Parent.FullName, @"ProductData\Source\Publish\AM.Auditing.Descriptions.g.xml");
                    }
                }

                string xml = string.Empty;

                using (System.IO.StreamReader tr = System.IO.File.OpenText(sourceFile))
                {
                    xml = tr.ReadToEnd();
                }

                // The whole file is read into memory first and then handed to the dictionary's own
                // parser.
                this.eventDescriptionDictionary.ParseXml(xml);
                return this.eventDescriptionDictionary;
            }
        }

        /// <summary>
        /// Private, so Process is the only way in; each call gets fresh handled and ProcessedPath
        /// values.
        /// </summary>
        private ChangeTrackerCustomProcessor(string path, string element, AomObjectBase obj, AomObjectBase root, bool findingChangesForAnAdd)
        {
            this.Path = path;
            this.Element = element;
            this.Object = obj;
            this.Root = root;
            this.FindingChildChangesForAnAdd = findingChangesForAnAdd;
        }

        /// <summary>
        /// Determines if the given path is a custom AM path and if so creates a path that better reflects what has changed and where. 
        /// </summary>
        /// <param name="path">path to inspect</param>
        /// <param name="element">attribute or enum to inspect (optional)</param>
        /// <param name="obj">The aom object that the path refers to</param>
        /// <param name="root">the root of the aom object</param>
        /// <param name="findingChangesForAnAdd">A flag to indicated if an add is occurring </param>
        /// <param name="result">The resulting path</param>
        /// <returns>A boolean to determine if it was handled</returns>
        public static bool Process(string path, string element, AomObjectBase obj, AomObjectBase root, bool findingChangesForAnAdd, out string result)
        {
            // Callers may pass null for obj; the object is then resolved from the path against the
            // root.
            if (obj == null)
                obj = ChangeTracker.GetObjectAtPath(path, root);

            ChangeTrackerCustomProcessor processor = new ChangeTrackerCustomProcessor(path, element, obj, root, findingChangesForAnAdd);

            processor.InternalProcess();

            result = processor.ProcessedPath;

            return processor.handled;
        }

        /// <summary>
        /// If the given path is an Access Times path then this method will convert the outstanding difference into a tracking change and add it to the results
        /// </summary>
        /// <param name="changeTracker">The change tracker calling the method</param>
        /// <param name="differencePath">The difference path that was passed through to the AomFindDifferences method</param>
        /// <param name="beforeRoot">The beforeRoot as passed into the AomFindDifferences method</param>
        /// <param name="afterRoot">The afterRoot as passed into the AomFindDifferences method</param>
        /// <param name="findingChildChangesForAnAdd">findingChildChangesForAnAdd as passed into the AomFindDifferences method</param>
        /// <param name="seenAccessTimes">A dictionary containing the access times that have already been processed for the corresponding path seen. This method
        /// should only add one tracking change for a given path to ensure that if multiple children are marked as added</param>
        /// <param name="results">The results containing the discoved tracking changes</param>
        /// <returns>A boolean indicating whether or not the given difference path should be treated as an Access Times object</returns>
        public static bool ProcessAccessTimes(ChangeTracker changeTracker, string differencePath, AomObjectBase beforeRoot, AomObjectBase afterRoot, bool findingChildChangesForAnAdd, Dictionary<string, string> seenAccessTimes, List<TrackingChange> results)
        {
            // Finds the first "AccessTimes" segment; for segments [A, B, AccessTimes, Days],
            // parentPath is "A.B", the object that owns the AccessTimes.
            List<string> pathElements = TrackingChange.SplitPath(differencePath);
            int index = pathElements.IndexOf("AccessTimes");
            if (index == -1)
            {
                return false;
            }

            string parentPath = string.Join(".", pathElements.Take(index));
            string after;
            // Several child differences under one AccessTimes produce a single tracking change.
            // Later ones find the key here and return true without adding anything. Only the key
            // matters: the stored value is null, because a failed TryGetValue leaves after at its
            // default.
            if (seenAccessTimes.TryGetValue(parentPath, out after))
            {
                return true;
            }

            seenAccessTimes.Add(parentPath, after);

            // Looked up in the after tree. The key is already recorded at this point, so when the
            // object is missing the first call returns false and later calls for the same parent
            // return true.
            AomObjectBase objectWithAccessTimes = ChangeTracker.GetObjectAtPath(parentPath, afterRoot);
            if (objectWithAccessTimes == null)
            {
                return false;
            }

            // before holds the short string of the after tree's AccessTimes, or "None" when that
            // object is null.
            string before;
            if (objectWithAccessTimes.IsObjectNull("AccessTimes"))
            {
                before = "None";
            }
            else
            {
                before = AccessTimesHelpers.ToShortString((AccessTimes)objectWithAccessTimes.QueryObject("AccessTimes"));
            }
            
            string accessTimesBefore = null;
            string beforeId;
            // Maps the after object's identifier to its identifier in the before tree.
            // accessTimesBefore stays null when there is no mapping, when the before object is
            // missing, or when its AccessTimes is null.
            if (changeTracker.TryGetAfterIdToBeforeId(objectWithAccessTimes.AomObjectIdentifier, out beforeId))
            {
                AomObjectBase beforeObjectWithAccessTimes = ChangeTracker.GetObjectWithId(beforeRoot, beforeId);
                if (beforeObjectWithAccessTimes != null && !beforeObjectWithAccessTimes.IsObjectNull("AccessTimes"))
                {
                    accessTimesBefore = AccessTimesHelpers.ToShortString((AccessTimes)beforeObjectWithAccessTimes.QueryObject("AccessTimes"));
                }
            }

            // The change is flagged as disabled when the owner's ApplyAccessTimes attribute is
            // false; the cast expects that attribute to be a bool.
            bool disabled = !(bool)objectWithAccessTimes.QueryAttribute("ApplyAccessTimes");

            string path;
            // Process is given "AccessTimes" as the element, so path becomes
            // parentPath.AccessTimes or a rule's rewrite of it. A change is recorded only when no
            // rule marked the path as handled.
            if (!ChangeTrackerCustomProcessor.Process(parentPath, "AccessTimes", objectWithAccessTimes, afterRoot, findingChildChangesForAnAdd, out path))
            {
                TrackingChange change = TrackingChange.MakeChangeOrSet(findingChildChangesForAnAdd, path, before, accessTimesBefore, disabled);
                results.Add(change);
            }

            // Returns true even when Process handled the path, so the caller still treats this
            // difference as an access-times one.
            return true;
        }

        /// <summary>
        /// Any "ArchiveFolders" segment hands the whole array comparison to the change tracker,
        /// which adds its results to the list; other paths return false untouched.
        /// </summary>
        public static bool ProcessArchiveFolders(ChangeTracker changeTracker, string differencePath, AomObjectBase beforeRoot, IAomArray afterArray, List<TrackingChange> results)
        {
            List<string> pathElements = TrackingChange.SplitPath(differencePath);
            int index = pathElements.IndexOf("ArchiveFolders");
            if (index == -1)
            {
                return false;
            }

            changeTracker.ArrayDifferencesToTrackingChanges(differencePath, afterArray, beforeRoot, results);
            return true;
        }

        /// <summary>
        /// Gives the label used inside Item("...") for an array element: an EngineeringKey's Name,
        /// an ArchiveFolder's Path, or else the object identifier. EngineeringKey is checked first.
        /// </summary>
        internal static string GetKeyForArrayElement(AomObjectBase element)
        {
            EngineeringKey key;
            if(element.TryCast<EngineeringKey>(out key))
            {
                return key.Name;
            }

            ArchiveFolder folder;
            if(element.TryCast<ArchiveFolder>(out folder))
            {
                return folder.Path;
            }

            return element.AomObjectIdentifier;
        }

        /// <summary>
        /// Only EngineeringKey elements have a value to show; every other type yields null.
        /// </summary>
        internal static string GetValueForArrayElement(AomObjectBase element)
        {
            EngineeringKey key;
            if (element.TryCast<EngineeringKey>(out key))
            {
                return key.Value;
            }
            return null;
        }

        #region Private Methods

        /// <summary>
        /// The &amp;&amp; chain stops at the first rule that returns true, so order matters.
        /// ProcessAuditing always returns true under an auditing Configuration root, so no later
        /// rule runs there. ProcessMessageSettings and ProcessWebsites read the combined string
        /// from the first steps; for example, Path "X.Y" with Element "Z" gives "X.Y.Z".
        /// </summary>
        private void InternalProcess()
        {
            ProcessedPath = Path;

            if (Element != null)
            {
                ProcessedPath += "." + Element;
            }

            if (!ProcessAuditing() && !ProcessMetaData() && !ProcessUserRightsPrivilege() && !ProcessWellKnownControlPanelApplet() && !ProcessTrustedVendors() && !ProcessArrays() && !ProcessMessageSettings() && !ProcessDevices() && !ProcessWebsites())
            {
                handled = false;
            }
        }

        /// <summary>
        /// Finds the nearest object, starting with Object itself, whose owner is an IAomArray. It
        /// replaces the whole path with arrayPath.Item("key") plus the element, so any segments
        /// below that array item are dropped. handled stays false, so the change is still reported.
        /// </summary>
        private bool ProcessArrays()
        {
            AomObjectBase current = Object;
            while (current != null && !(current is Manager))
            {
                IAomArray array;
                if (current.Owner.TryCast<IAomArray>(out array))
                {
                    ProcessedPath = current.Owner.QueryPath() + @".Item(""" + GetKeyForArrayElement(current) + @""")";

                    if (Element != null)
                    {
                        ProcessedPath += "." + Element;
                    }

                    handled = false;
                    return true;
                }

                current = current.Owner;
            }

            return false;
        }

        /// <summary>
        /// Applies only when Root is the auditing Configuration. For an EventIdentifier with a
        /// known description, the path becomes ownerPath.Item("Name (ID)"), e.g. Item("Foo (12)")
        /// for EventID 12 named Foo, and the element is not appended. A leading "Configuration." is
        /// then swapped for "Auditing.", e.g. "Configuration.Filters.Enabled" becomes
        /// "Auditing.Filters.Enabled".
        /// </summary>
        private bool ProcessAuditing()
        {
            Configuration configuration;
            if (!Root.TryCast<Configuration>(out configuration))
            {
                return false;
            }

            EventIdentifier identifier;
            if (Object.TryCast<EventIdentifier>(out identifier))
            {
                EventDescription description = EventDescriptionDictionary.Item(identifier.EventID);
                if (description != null)
                {
                    ProcessedPath = identifier.Owner.QueryPath() + @".Item(""" + description.ActualName + " (" + identifier.EventID.ToString(CultureInfo.InvariantCulture) + @")"")";
                }
            }

            if (ProcessedPath.StartsWith("Configuration.", System.StringComparison.Ordinal))
            {
                ProcessedPath = ProcessedPath.Substring("Configuration.".Length);
            }

            ProcessedPath = "Auditing." + ProcessedPath;

            return true;
        }

        private bool ProcessDevices()
        {
            // This local hides the field of the same name, so this rule never changes the handled
            // field; the result only says whether the path was rewritten.
            bool handled = false;

            AomObjectBase current = Object;

            Device device;
            if (current.TryCast<Device>(out device))
            {
                // Checks only Object itself, not its owners. The element name is matched
                // case-insensitively, and the label depends on NameType; any other NameType leaves
                // the path alone and lets later rules run.
                if (Element != null && String.Compare(Element, "IncludeSubGroups", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (device.NameType == HostNameType.HostName)
                    {
                        ProcessedPath = Path + ".Include subgroups";
                        handled = true;
                    }
                    else if (device.NameType == HostNameType.OU)
                    {
                        ProcessedPath = Path + ".Include sub-OUs";
                        handled = true;
                    }
                }
            }

            return handled;
        }

        /// <summary>
        /// Acts only when "MessageSettings" is the second segment of the combined path. It then
        /// needs CloseApplication, DisplayInitialWarningMessage or TerminateApplication as the
        /// third segment, checked in that priority, and inserts "TimeLimits" before it. For
        /// example, Root.MessageSettings.CloseApplication.Text becomes
        /// Root.MessageSettings.TimeLimits.CloseApplication.Text.
        /// </summary>
        private bool ProcessMessageSettings()
        {
            List<string> elements = TrackingChange.SplitPath(ProcessedPath);
            int messageSettingsIndex = elements.IndexOf("MessageSettings");

            if (messageSettingsIndex != 1)
            {
                return false;
            }

            int closeIndex = elements.IndexOf("CloseApplication");
            int initialWarningMessageIndex = elements.IndexOf("DisplayInitialWarningMessage");
            int terminateIndex = elements.IndexOf("TerminateApplication");
            
            if (closeIndex == -1 && initialWarningMessageIndex == -1 && terminateIndex == -1)
            {
                return false;
            }

            int minIndex = closeIndex;
            if (minIndex == -1)
            {
                minIndex = initialWarningMessageIndex;
            }
            if (minIndex == -1)
            {
                minIndex = terminateIndex;
            }

            if (minIndex != 2)
            {
                return false;
            }

            elements.Insert(2, "TimeLimits");

            ProcessedPath = string.Join(".", elements);
            return true;
        }

        /// <summary>
        /// The first pass looks for the nearest URMRuleItemPolicy whose Application is a FileCustom
        /// or FolderCustom. It ignores the application's own CommandLine or ItemKey change (handled
        /// is true). Otherwise it re-keys the path under the application's grand-owner by
        /// ShortestUniqueKey and keeps the rest of Path after the policy's path. A policy with any
        /// other application type does not stop the walk.
        /// </summary>
        private bool ProcessMetaData()
        {
            AomObjectBase current = Object;
            while (current != null && !(current is Manager))
            {
                URMRuleItemPolicy policy;
                if(current.TryCast<URMRuleItemPolicy>(out policy))
                {
                    FileCustom appFile;
                    if (policy.Application.TryCast<FileCustom>(out appFile))
                    {
                        // Assumes Path begins with the policy's own path; for policy path "M.P"
                        // and Path "M.P.Application.X", postKey is ".Application.X".
                        string postKey = Path.Substring(current.QueryPath().Length);
                        if (Element != null && (postKey + "." + Element) == ".Application.CommandLine")
                        {
                            handled = true;
                            return true;
                        }

                        AomObjectBase map = appFile.Owner.Owner;
                        ProcessedPath = map.QueryPath() + @".Item(""" + appFile.ShortestUniqueKey + @""")" + postKey;

                        if (Element != null)
                        {
                            ProcessedPath += "." + Element;
                        }
                        return true;
                    }

                    FolderCustom appFolder;
                    if (policy.Application.TryCast<FolderCustom>(out appFolder))
                    {
                        string postKey = Path.Substring(current.QueryPath().Length);
                        if (Element != null && (postKey + "." + Element) == ".Application.ItemKey")
                        {
                            handled = true;
                            return true;
                        }

                        AomObjectBase map = appFolder.Owner.Owner;
                        ProcessedPath = map.QueryPath() + @".Item(""" + appFolder.ShortestUniqueKey + @""")" + postKey;

                        if (Element != null)
                        {
                            ProcessedPath += "." + Element;
                        }
                        return true;
                    }
                }

                current = current.Owner;
            }

            // The second pass starts again from Object. It re-keys under the nearest FileCustom or
            // FolderCustom whose Metadata is set and has something enabled, using the item's
            // direct owner as the map. Items with no enabled metadata are passed over and the walk
            // continues upward.
            current = Object;
            while (current != null && !(current is Manager))
            {
                FileCustom file;
                FolderCustom folder;
                if (current.TryCast<FileCustom>(out file))
                {
                    if (!file.IsObjectNull("Metadata") && ((FileMetadataCustom)file.Metadata).IsAnyEnabled)
                    {
                        string postKey = Path.Substring(current.QueryPath().Length);
                        AomObjectBase map = file.Owner;
                        ProcessedPath = map.QueryPath() + @".Item(""" + file.ShortestUniqueKey + @""")" + postKey;

                        if (Element != null)
                        {
                            ProcessedPath += "." + Element;
                        }
                        return true;
                    }
                }
                else if (current.TryCast<FolderCustom>(out folder))
                {
                    if (!folder.IsObjectNull("Metadata") && ((FileMetadataCustom)folder.Metadata).IsAnyEnabled)
                    {
                        string postKey = Path.Substring(current.QueryPath().Length);
                        AomObjectBase map = folder.Owner;
                        ProcessedPath = map.QueryPath() + @".Item(""" + folder.ShortestUniqueKey + @""")" + postKey;

                        if (Element != null)
                        {
                            ProcessedPath += "." + Element;
                        }
                        return true;
                    }
                }

                current = current.Owner;
            }

            return false;
        }

        /// <summary>
        /// The nearest DigitalCertificate re-keys the path by the certificate's Description under
        /// its owner, and any segments below the certificate are dropped.
        /// </summary>
        private bool ProcessTrustedVendors()
        {
            AomObjectBase current = Object;
            while (current != null && !(current is Manager))
            {
                DigitalCertificate cert;
                if (current.TryCast<DigitalCertificate>(out cert))
                {
                    ProcessedPath = current.Owner.QueryPath() + @".Item(""" + cert.Description + @""")";

                    if (Element != null)
                    {
                        ProcessedPath += "." + Element;
                    }

                    //Note: this is to work around AmConsole.Utilities.ChangeTracker.MorphOutputIntoNiceFormat.
                    if (Element == "Description" || Element == "RawCertificateData")
                    {
                        // Description and RawCertificateData changes are marked handled; any other
                        // element is still reported under the new path.
                        handled = true;
                    }
                    else
                    {
                        handled = false;
                    }

                    return true;
                }

                current = current.Owner;
            }

            return false;
        }

        /// <summary>
        /// Runs only while child changes of an add are being collected. The path is never
        /// rewritten; the rule only marks changes as handled. That happens for any URMPrivilege
        /// ancestor whose Action is NoChange, or for the "Privilege" element itself. Otherwise the
        /// walk carries on past the privilege.
        /// </summary>
        private bool ProcessUserRightsPrivilege()
        {
            if (!FindingChildChangesForAnAdd)
            {
                return false;
            }

            AomObjectBase current = Object;
            while (current != null && !(current is Manager))
            {
                URMPrivilege urmPrivilege;
                if (current.TryCast<URMPrivilege>(out urmPrivilege))
                {
                    if (urmPrivilege.Action == URMPrivilegeAction.NoChange)
                    {
                        handled = true;
                        return true;
                    }
                    else
                    {
                        if (Element == "Privilege")
                        {
                            handled = true;
                            return true;
                        }
                    }
                }

                current = current.Owner;
            }

            return false;
        }

        /// <summary>
        /// This method processes URLF web installations and URLF elevated hosts. These items are embedded into the URM Rule Item and therefore 
        /// they would appear as if they were a URM War Item under the current IDE (so for example (no access to do once results in 
        /// URM right rules item with full control added - instead of Web Installation: foobar must be allowed to run once). Thus this method
        /// normalizes the paths to be as they are in the console
        /// </summary>
        /// <returns>whether it has handled the path or not</returns>
        private bool ProcessWebsites()
        {
            AomObjectBase current = Object;

            while (current != null && !(current is Manager))
            {
                // A URMRuleItem counts here only when the combined path mentions
                // URMWebInstallations or URMElevatedHost as a substring anywhere.
                var objectIsAUrmRuleItem = current.TryCast<URMRuleItem>(out _);
                var processingWebInstallation = false;

                if (objectIsAUrmRuleItem)
                {
                    if (ProcessedPath.Contains("URMWebInstallations"))
                    {
                        processingWebInstallation = true;
                    }
                    else if (ProcessedPath.Contains("URMElevatedHost"))
                    {
                        processingWebInstallation = true;
                    }
                }

                var isElevatedHost = current.TryCast<ElevatedHost>(out _);
                var isWebInstallation = current.TryCast(out WebInstallation _);

                if (isElevatedHost || isWebInstallation || processingWebInstallation)
                {
                    // string.Replace removes every ".UserRightsRules." segment, so
                    // "A.UserRightsRules.B" becomes "A.B"; handled stays false so the change is
                    // still listed.
                    ProcessedPath = ProcessedPath.Replace(".UserRightsRules.", ".");
                    handled = false;
                    return true;
                }

                current = current.Owner;
            }

            return false;
        }

        private bool ProcessWellKnownControlPanelApplet()
        {
            // True when the change is to the object itself rather than to one of its attributes.
            bool handle = (Element == null);

            AomObjectBase current = Object;
            while (current != null && !(current is Manager))
            {
                URMRuleItem rule;
                WellKnownControlPanelApplet applet;
                // Applies only to a URMRuleItem whose Application is a
                // WellKnownControlPanelApplet; the path is re-keyed by the applet's Description.
                if (current.TryCast<URMRuleItem>(out rule) && rule.Application.TryCast<WellKnownControlPanelApplet>(out applet))
                {
                    if (handle)
                    {
                        ProcessedPath = current.Owner.QueryPath() + ".Item(\"" + applet.Description + "\")";
                        return true;
                    }

                    // PolicyAction is shown as ".Policy" under the applet item. Any other
                    // attribute change on such a rule falls through to handled = true.
                    if (Element == "PolicyAction")
                    {
                        ProcessedPath = current.Owner.QueryPath() + ".Item(\"" + applet.Description + "\").Policy";
                        return true;
                    }

                    handled = true;
                    return true;
                }

                current = current.Owner;
            }

            return false;
        }

        #endregion
    }
}
