/*
 * Records a configuration tree's state when the tracker is built and later lists, as readable
 * TrackingChange entries, how the live tree differs from that record. The constructor keeps the
 * passed object as the changing side and a Clone of it as the before side, then walks both trees
 * in parallel so each before object id is paired with its after id and the reverse. GetChanges
 * runs the library Comparer over the two roots, drops records that only restate a default, and
 * turns each remaining record into adds, deletes, sets and array changes, with custom processors
 * handling special paths. A final pass merges an Add and a Delete of the same paired object into
 * one Rename and diffs their contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using System.Globalization;
using System.IO;
using System.Linq;
using AM;
using AM.Dialogs;
using AM.Language;
using AM.Utilities;
using ValroTro.Aom;
using ValroTro.Aom.Comparison;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using Directives = ValroTro.Aom.Comparison.Directives;
using File = System.IO.File;
using Comparer = ValroTro.Aom.Comparison.Comparer;

namespace AMConsole.Helper_Classes
{
    /// <summary>
    /// The id maps are filled once, in the constructor, so objects created in the live tree
    /// afterwards have no entry in them and read as new.
    /// </summary>
    public class ChangeTracker
    {
        #region Fields (4) 

        /// <summary>
        /// Maps the id of an object in the live tree to the id of its twin in the snapshot, filled
        /// from the same walk as beforeIdToAfterId.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, string> afterIdToBeforeId;

        /// <summary>
        /// Maps each snapshot object id to the id of its twin in the live tree; used to match array
        /// elements and to find Add and Delete pairs that name the same object.
        /// </summary>
        [NotNull]
        private readonly Dictionary<string, string> beforeIdToAfterId;

        /// <summary>
        /// The caller's configuration, which goes on being edited; it is the after side of every
        /// comparison.
        /// </summary>
        [NotNull]
        private readonly AomObjectBase changingConfiguration;

        /// <summary>
        /// The Clone taken at construction, used as the before side of every comparison.
        /// </summary>
        [NotNull]
        private readonly AomObjectBase originalConfiguration;

        #endregion Fields 

        #region Constructors (1) 

        public ChangeTracker([NotNull] AomObjectBase configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            this.changingConfiguration = configuration;
            // The clone has to exist before the id walk below, which pairs each of its objects
            // with the matching object in the live tree.
            this.originalConfiguration = configuration.Clone();

            this.beforeIdToAfterId = new Dictionary<string, string>();
            this.afterIdToBeforeId = new Dictionary<string, string>();
            // This walk steps through both trees in lockstep, so it relies on the clone having the
            // same shape as the source at this moment.
            GenerateAomObjectBeforeIdToAfterIdDictionary(this.originalConfiguration, this.changingConfiguration, this.beforeIdToAfterId, this.afterIdToBeforeId);
        }

        #endregion Constructors 

        #region Methods (20) 



        // Public Methods (3) 

        public static bool CompareFilesForChanges(string filePathOne, string filePathTwo)
        {
            // Stays false when either file is missing, so a missing file never counts as a change.
            bool returnValue = false;
            if (File.Exists(filePathOne) && File.Exists(filePathTwo))
            {
                string signatureFileOne = SignatureGeneratorHelpers.CalculateHash(filePathOne, SignatureAlgorithm.SHA256);
                string signatureFileTwo = SignatureGeneratorHelpers.CalculateHash(filePathTwo, SignatureAlgorithm.SHA256);
                // Ordinal comparison of the two SHA256 hash strings; any difference in content
                // yields true.
                if (!string.Equals(signatureFileOne, signatureFileTwo, StringComparison.Ordinal))
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        [NotNull]
        public static string SplitWords([NotNull] string input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // Inserts a space before each upper-case letter except the first, so "NetworkShare"
            // becomes "Network Share" and "ABC" becomes "A B C".
            var returnValue = string.Empty;

            // Hash algorithm names are returned whole, as splitting would give "S H A256".
            if (input.Equals("SHA1", StringComparison.Ordinal) || input.Equals("SHA256", StringComparison.Ordinal))
            {
                return input;
            }

            for (int currentCharIndex = 0; currentCharIndex < input.Length; currentCharIndex++)
            {
                var currentChar = input[currentCharIndex];

                if (currentCharIndex != 0 && char.IsUpper(currentChar))
                {
                    returnValue += " ";
                }

                returnValue += currentChar;
            }

            return returnValue;
        }

        [NotNull]
        public IList<TrackingChange> GetChanges()
        {
            // Each call diffs the whole snapshot against the live tree again, so the result
            // reflects the live state at the time of the call.
            return this.CalculateTrackingChanges(this.originalConfiguration, this.changingConfiguration, false);
        }

        // Internal Methods (6) 

        [NotNull]
        internal static AomObjectBase GetObjectAtPath([NotNull] string path, [NotNull] AomObjectBase from)
        {
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }

            if (path == null)
            {
                throw new ArgumentNullException("path");
            }


            // Turns an absolute path into one relative to from, or climbs to an owner when the
            // path names an ancestor. For the unowned root the prefix is "Configuration.", so
            // "Configuration.GroupRules" becomes "GroupRules".
            string fromPath;
            if (from.AomSchemaClassName == "AM.Configuration" && !from.IsOwned)
            {
                fromPath = "Configuration.";
            }
            else
            {
                fromPath = from.QueryPath();
            }

            if (path.StartsWith(fromPath, StringComparison.Ordinal))
            {
                path = path.Substring(fromPath.Length);
                // Strips the dot left over when fromPath has none at its end, e.g. from at
                // "Configuration.GroupRules" and path "Configuration.GroupRules.Item(\"x\")"
                // leaves "Item(\"x\")".
                if (path.StartsWith(".", StringComparison.Ordinal))
                {
                    path = path.Substring(1);
                }
            }
            else
            {
                // A path that is a prefix of from's own path names an ancestor, so the loop climbs
                // Owner links until the query path equals it exactly and returns that owner
                // without calling the walker.
                if (fromPath.StartsWith(path, StringComparison.Ordinal) && !string.IsNullOrEmpty(path))
                {

                    var current = from;
                    while (current.QueryPath() != path)
                    {
                        current = current.Owner;
                    }
                    return current;
                }
            }

            try
            {
                // A lookup the walker rejects with MissingMethodException is reported as null,
                // which callers treat as "not present in this tree".
                return AomWalker.GetObjectAtPath(path, from, false);
            }
            catch (MissingMethodException)
            {
                return null;
            }
        }

        [CanBeNull]
        internal static AomObjectBase GetObjectWithId([NotNull] AomObjectBase from, [NotNull] string id)
        {
            // Depth first: the object itself, then each non-null child object in schema order,
            // then, for collections, each element; the first match wins and null means no object
            // in the subtree has the id.
            if (from.AomObjectIdentifier == id)
            {
                return from;
            }

            var defn = from.AomSchemaDefinition.GetStaticSchema().Classes[from.AomSchemaClassName];

            foreach (var child in defn.AllObjects)
            {
                var childDefn = child.Value;

                if (from.IsObjectNull(childDefn.Name))
                {
                    continue;
                }

                var childValue = from.QueryObject(childDefn.Name);
                var searchResult = GetObjectWithId(childValue, id);

                if (searchResult != null)
                {
                    return searchResult;
                }
            }

            if (defn.IsCollection || defn.IsKeyedCollection)
            {
                foreach (AomObjectBase obj in (System.Collections.IEnumerable)from)
                {
                    var searchResult = GetObjectWithId(obj, id);

                    if (searchResult != null)
                    {
                        return searchResult;
                    }
                }
            }

            return null;
        }

        [NotNull]
        internal static string StripConfigurationFromPath([NotNull] string path)
        {
            // "Configuration.GroupRules" becomes "GroupRules", the bare root name becomes empty,
            // and any other path is returned unchanged.
            if (path.StartsWith("Configuration.", StringComparison.Ordinal))
            {
                return path.Substring("Configuration.".Length);
            }

            if (path == "Configuration")
            {
                return string.Empty;
            }

            return path;
        }

        internal void ArrayDifferencesToTrackingChanges([NotNull] string path, [NotNull] IAomArray array, [NotNull] AomObjectBase beforeRoot, [NotNull] List<TrackingChange> results)
        {
            // The before array is found at the same path under the before root; if it is absent
            // there, only the additions pass below runs.
            var beforeArray = (IAomArray)GetObjectAtPath(path, beforeRoot);
            if (beforeArray != null)
            {
                for (int index = 0; index < beforeArray.Count; index++)
                {
                    var beforeElement = (AomObjectBase)beforeArray.GetAt(index);

                    // Invoked at once; finds the element of the after array whose id the id map
                    // pairs with this before element, or null if that element is gone.
                    var equivalentAfterElement = new Func<AomObjectBase>(() =>
                                                                         {
                                                                             var desiredId = this.beforeIdToAfterId[beforeElement.AomObjectIdentifier];

                                                                             for (int childIndex = 0; childIndex < array.Count; childIndex++)
                                                                             {
                                                                                 var potentialMatch = (AomObjectBase)array.GetAt(childIndex);
                                                                                 if (desiredId == potentialMatch.AomObjectIdentifier)
                                                                                 {
                                                                                     return potentialMatch;
                                                                                 }
                                                                             }

                                                                             return null;
                                                                         })();

                    if (equivalentAfterElement == null)
                    {
                        // Delete paths take the element key in the form path.Item("key"), matching
                        // the form the comparer uses for keyed items.
                        var key = ChangeTrackerCustomProcessor.GetKeyForArrayElement(beforeElement);
                        var deleted = TrackingChange.MakeDelete(beforeElement, path + ".Item(\"" + key + "\")", key, false);
                        results.Add(deleted);
                    }
                    else
                    {
                        // Surviving elements are diffed in full, so changes inside an element
                        // appear as ordinary set or change entries.
                        var childDifferences = this.CalculateTrackingChanges(beforeElement, equivalentAfterElement, false);
                        results.AddRange(childDifferences);
                    }
                }
            }

            for (int index = 0; index < array.Count; index++)
            {
                var child = (AomObjectBase)array.GetAt(index);

                // An element with no snapshot id counts as new; besides the Add it gets a set
                // entry on the array path whose text reads "key --> Value: value", since these
                // arrays hold values rather than objects with named fields.
                if (!this.ExistedBefore(child))
                {
                    var key = ChangeTrackerCustomProcessor.GetKeyForArrayElement(child);
                    var value = ChangeTrackerCustomProcessor.GetValueForArrayElement(child);

                    var changeTracking = TrackingChange.MakeAdd(child, path + ".Item(\"" + key + "\")", false);
                    results.Add(changeTracking);

                    changeTracking = TrackingChange.MakeChangeOrSet(true, path, key + " --> Value: " + value, string.Empty, false);
                    results.Add(changeTracking);
                }
            }
        }

        internal bool ExistedBefore([NotNull] AomObjectBase obj)
        {
            string dummy;
            // Only whether the id has a pair matters; the paired id is discarded.
            return this.TryGetAfterIdToBeforeId(obj.AomObjectIdentifier, out dummy);
        }

        internal bool TryGetAfterIdToBeforeId([NotNull] string afterId, out string beforeId)
        {
            return this.afterIdToBeforeId.TryGetValue(afterId, out beforeId);
        }

        [NotNull]
        private static List<ChangedRecordBase> Compare(AomObjectBase before, AomObjectBase after)
        {
            // Shared by GetChanges, by the per-element diffs and by the diffs of renamed and added
            // objects, so every comparison uses the same directives and filtering.
            var results = new List<ChangedRecordBase>();

            var directives = new Directives();
            // Registers, for each array path, the property the comparer uses to identify its
            // elements: "Path" for archive folders and "StartHour" for each day's time ranges. The
            // nested loops add 7 days × 6 rule types × 3 access kinds = 126 entries, with
            // Item("*") standing for any item at that level.
            directives.ArrayPathPropertyName.Add("Configuration.ArchivingSettings.ArchiveFolders", "Path");
            var dayList = new[] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
            foreach (var day in dayList)
            {
                var ruleTypeList = new[] { "GroupRules", "UserRules", "DeviceRules", "CustomRules", "ScriptedRules", "ProcessRules" };
                foreach (var ruleType in ruleTypeList)
                {
                    var accessTypeList = new[] { "AccessibleFolders", "AccessibleFiles", "AccessibleSignatures" };
                    foreach (var accessType in accessTypeList)
                    {
                        directives.ArrayPathPropertyName.Add("Configuration." + ruleType + ".Item(\"*\")." + accessType + ".Item(\"*\").AccessTimes." + day + "TimeRangeCollection", "StartHour");
                    }
                }
            }

            // After is passed first, so in every record the Left values are the new state and the
            // Right values the old one; the rest of the class reads them that way.
            Comparer.Compare(after, before, directives, results);

            // Drops a changed attribute or enum record when the old side is null and the new value
            // equals the custom default for its path, or the reported old value when there is
            // none. For example, a SelfElevationRules.Filtermode that was unset and is now
            // AllowAllExcept yields no change.
            results.RemoveAll(delegate (ChangedRecordBase d)
                              {
                                  ChangedAttributeRecord changedAttributeRecord;
                                  if (d.TryCast(out changedAttributeRecord))
                                  {
                                      var itemPath = changedAttributeRecord.Path + "." + changedAttributeRecord.AttributeName;
                                      if (changedAttributeRecord.RightIsNull)
                                      {
                                          if (changedAttributeRecord.LeftValue.Equals(GetCustomDefaultValue(itemPath) ?? changedAttributeRecord.RightValue))
                                          {
                                              return true;
                                          }
                                      }
                                  }
                                  else
                                  {
                                      ChangedEnumRecord changedEnumRecord;
                                      if (d.TryCast(out changedEnumRecord))
                                      {
                                          var itemPath = changedEnumRecord.Path + "." + changedEnumRecord.EnumName;
                                          if (changedEnumRecord.RightIsNull)
                                          {
                                              if (changedEnumRecord.LeftValue.Equals(GetCustomDefaultValue(itemPath) ?? changedEnumRecord.RightValue))
                                              {
                                                  return true;
                                              }
                                          }
                                      }
                                  }

                                  return false;
                              });

            return results;
        }

        private static void GenerateAomObjectBeforeIdToAfterIdDictionary(AomObjectBase before, AomObjectBase after, Dictionary<string, string> beforeToAfter, Dictionary<string, string> afterToBefore)
        {
            // Both maps are written before recursing, so every object reached is paired, including
            // the roots themselves.
            beforeToAfter[before.AomObjectIdentifier] = after.AomObjectIdentifier;
            afterToBefore[after.AomObjectIdentifier] = before.AomObjectIdentifier;

            var defn = before.AomSchemaDefinition.GetStaticSchema().Classes[before.AomSchemaClassName];

            foreach (var child in defn.AllObjects)
            {
                var childDefn = child.Value;

                // Only the before side is tested for a null child; the clone and the source are
                // taken to agree on which children exist.
                if (before.IsObjectNull(childDefn.Name))
                {
                    continue;
                }

                var childBefore = before.QueryObject(childDefn.Name);
                var childAfter = after.QueryObject(childDefn.Name);

                GenerateAomObjectBeforeIdToAfterIdDictionary(childBefore, childAfter, beforeToAfter, afterToBefore);
            }

            if (defn.IsCollection || defn.IsKeyedCollection)
            {
                // Collection elements are paired by position, the nth before element with the nth
                // after element.
                var beforeEnum = ((IEnumerable)before).GetEnumerator();
                var afterEnum = ((IEnumerable)after).GetEnumerator();

                while (beforeEnum.MoveNext())
                {
                    afterEnum.MoveNext();

                    GenerateAomObjectBeforeIdToAfterIdDictionary((AomObjectBase)beforeEnum.Current, (AomObjectBase)afterEnum.Current, beforeToAfter, afterToBefore);
                }
            }
        }

        private static object GetCustomDefaultValue(string path)
        {
            // Only one path has a custom default; every other path returns null so callers fall
            // back to the value the comparer reported.
            if (path.EndsWith("SelfElevationRules.Filtermode", StringComparison.Ordinal))
            {
                return SelfElevationFilterMode.AllowAllExcept;
            }

            return null;
        }

        private static bool IsKey(string attribOrEnumName, string objectPath, AomObjectBase root)
        {
            // The object is looked up in the after root, so attributes of objects that exist only
            // in the snapshot are never treated as keys.
            var processObject = GetObjectAtPath(objectPath, root);

            // Skip items not currently present in the after configuration.
            if (processObject == null)
            {
                return false;
            }

            // The root and objects owned by a Manager have no owning collection, so none of their
            // attributes can be its key.
            if (processObject.Owner == null || processObject.Owner is Manager)
            {
                return false;
            }

            // An attribute counts as a key when its name equals the Key declared in the schema of
            // the object's owner, i.e. the name the owning keyed collection indexes it by.
            var ownerClassDefinition = processObject.AomSchemaDefinition.GetStaticSchema().Classes[processObject.Owner.AomSchemaClassName];
            return ownerClassDefinition.Key == attribOrEnumName;
        }

        [CanBeNull]
        private static string OldValueToString(bool findingChildChangesForAnAdd, string path, bool isNull, object value)
        {
            string rightValue;
            if (findingChildChangesForAnAdd)
            {
                // If our root is an add then we will just have [Element Added] as we cannot compare to the blank config.
                rightValue = null;
            }
            else
            {
                if (isNull)
                {
                    // An unset old value is shown as its custom default when one exists, so it
                    // reads like the value the setting had in effect.
                    var customValue = GetCustomDefaultValue(path);
                    rightValue = ValueToString(customValue ?? value);
                }
                else
                {
                    rightValue = ValueToString(value);
                }
            }

            return rightValue;
        }

        [NotNull]
        private static string ValueToString([CanBeNull] object value)
        {
            if (value is bool)
            {
                // Booleans show as the localised yes and no phrases rather than True and False.
                return ((bool)value) ? Phrase.ConfigReportYes : Phrase.ConfigReportNo;
            }

            if (value is Enum)
            {
                // These enum names get fixed wording; any other enum member is split into words,
                // e.g. AllowAllExcept gives "Allow All Except".
                if (value.ToString() == "UNCPath")
                {
                    return "Network Share";
                }

                if (value.ToString() == "IPAddress")
                {
                    return "IP Address";
                }

                if (value.ToString() == "Include")
                {
                    return "Only check files with listed extensions";
                }

                if (value.ToString() == "Exclude")
                {
                    return "Exclude files with listed extensions";
                }

                if (value.ToString() == "OU")
                {
                    return "Organizational Unit";
                }

                return SplitWords(value.ToString());
            }

            return value.ToString();
        }

        [NotNull]
        private List<TrackingChange> CalculateTrackingChanges([NotNull] AomObjectBase before, [NotNull] AomObjectBase after, bool findingChildChangesForAnAdd)
        {
            var differences = Compare(before, after);
            // One access-times dictionary is shared by every difference of this comparison and
            // handed to ProcessAccessTimes; nested comparisons start with their own.
            var accessTimesThatShouldBeSkipped = new Dictionary<string, string>();
            var changes = new List<TrackingChange>();
            foreach (var difference in differences)
            {
                changes.AddRange(this.DifferenceToTrackingChanges(difference, before, after, findingChildChangesForAnAdd, accessTimesThatShouldBeSkipped));
            }

            // Renames are merged only after all differences are converted, since an Add and its
            // matching Delete can come from different records.
            ConvertAddDeletePairsIntoRenames(changes);

            return changes;
        }

        private void ConvertAddDeletePairsIntoRenames(List<TrackingChange> changes)
        {
            bool found;

            do
            {
                found = false;
                // Pairs an Add with a Delete whose before id maps to the added object's id, i.e.
                // the same object under a new key. For example, renaming rule "A" to "B" appears
                // first as Delete Item("A") and Add Item("B"), and ends as one Rename from A to B.
                foreach (var add in changes.Where(c => c.ChangeType == TrackingChangeType.Add))
                {
                    var delete = changes.FirstOrDefault(x => x.ChangeType == TrackingChangeType.Delete && this.beforeIdToAfterId[x.BeforeId] == add.AfterId);

                    if (delete != null)
                    {
                        found = true;

                        // The Add becomes the Rename, taking the Delete's key text as its old
                        // value.
                        changes.Remove(delete);

                        add.ChangeType = TrackingChangeType.Rename;
                        add.SetOldValue(delete.GetNewValue());

                        // The child entries listed under the Add compared the object with a blank
                        // default; they are dropped and replaced by a real diff between the
                        // deleted and added versions, placed right after the Rename.
                        changes.RemoveAll(c => add.ChildChangesOfAddedObject.Contains(c));
                        add.ChildChangesOfAddedObject.Clear();

                        var subChanges = this.CalculateTrackingChanges(delete.BeforeObject, add.AfterObject, false);
                        changes.InsertRange(changes.IndexOf(add) + 1, subChanges);

                        // Each pass starts the search again, and the loop ends on the first pass
                        // that finds no pair.
                        break; // We need to break as the changes list has changed.
                    }
                }
            }
            while (found);
        }

        [NotNull]
        private List<TrackingChange> DifferenceToTrackingChanges([NotNull] ChangedRecordBase difference, [NotNull] AomObjectBase beforeRoot, [NotNull] AomObjectBase afterRoot, bool findingChildChangesForAnAdd, [NotNull] Dictionary<string, string> seenAccessTimes)
        {
            var retVal = new List<TrackingChange>();

            ChangedAttributeRecord changedAttributeRecord;
            ChangedEnumRecord changedEnumRecord;
            AddedMapElementRecord addedMapElementRecord;
            DeletedMapElementRecord deletedMapElementRecord;
            ChangedObjectRecord changedObjectRecord;
            ArrayChangedRecord arrayChangedRecord;
            ArraySkippedRecord arraySkippedRecord;
            if (difference.TryCast(out changedAttributeRecord))
            {
                // Key attributes of collection elements are left out; a key change shows instead
                // through add, delete or rename handling.
                if (IsKey(changedAttributeRecord.AttributeName, difference.Path, afterRoot))
                {
                    // The sub config name should not be tracked, instead this is tracked in the add/delete or rename
                    return retVal;
                }

                string leftValStr = string.Empty;
                string rightValStr = string.Empty;

                // Shared key values are never shown; only the new side gets a fixed marker and the
                // old side stays empty.
                if (string.Compare(changedAttributeRecord.AttributeName, "SharedKey", true, CultureInfo.CurrentCulture) == 0)
                {
                    leftValStr = "<Key modified>";
                }
                else if (string.Compare(changedAttributeRecord.AttributeName, "MatchingCondition", true, CultureInfo.CurrentCulture) == 0)
                {
                    // Matching conditions hold expression XML, so both sides are shown in readable
                    // form; a blank result leaves that side as an empty string.
                    string leftValueString = this.ProcessUEMExpression(changedAttributeRecord.LeftValue as string);
                    if (!string.IsNullOrEmpty(leftValueString) && !string.IsNullOrWhiteSpace(leftValueString))
                    {
                        leftValStr = leftValueString;
                    }

                    string rightValueString = this.ProcessUEMExpression(changedAttributeRecord.RightValue as string);
                    if (!string.IsNullOrEmpty(rightValueString) && !string.IsNullOrWhiteSpace(rightValueString))
                    {
                        rightValStr = rightValueString;
                    }
                }
                else
                {
                    leftValStr = ValueToString(changedAttributeRecord.LeftValue);
                    rightValStr = OldValueToString(findingChildChangesForAnAdd, changedAttributeRecord.Path + "." + changedAttributeRecord.AttributeName, changedAttributeRecord.RightIsNull, changedAttributeRecord.RightValue);
                }

                string path;
                // Process returns true when it has handled the record itself; otherwise it returns
                // the path to show through path.
                if (ChangeTrackerCustomProcessor.Process(difference.Path, changedAttributeRecord.AttributeName, null, afterRoot, findingChildChangesForAnAdd, out path) == false)
                {
                    bool ruleIsDisabled = ChangeTrackerIsEnabled.IsDisabled(changedAttributeRecord.AttributeName, difference.Path, afterRoot);
                    // Paths containing SHA1Hash are shown with Hash in its place.
                    var tracking = TrackingChange.MakeChangeOrSet(findingChildChangesForAnAdd, path.Replace("SHA1Hash", "Hash"), leftValStr, rightValStr, ruleIsDisabled);
                    retVal.Add(tracking);
                }
            }
            else if (difference.TryCast(out changedEnumRecord))
            {
                if (IsKey(changedEnumRecord.EnumName, difference.Path, afterRoot))
                {
                    // The sub config name should not be tracked, instead this is tracked in the add/delete or rename
                    return retVal;
                }

                string path;
                if (!ChangeTrackerCustomProcessor.Process(difference.Path, changedEnumRecord.EnumName, null, afterRoot, findingChildChangesForAnAdd, out path))
                {
                    var leftValStr = ValueToString(changedEnumRecord.LeftValue);
                    var rightValStr = OldValueToString(findingChildChangesForAnAdd, changedEnumRecord.Path + "." + changedEnumRecord.EnumName, changedEnumRecord.RightIsNull, changedEnumRecord.RightValue);
                    bool ruleIsDisabled = ChangeTrackerIsEnabled.IsDisabled(changedEnumRecord.EnumName, difference.Path, afterRoot);
                    var tracking = TrackingChange.MakeChangeOrSet(findingChildChangesForAnAdd, path, leftValStr, rightValStr, ruleIsDisabled);
                    retVal.Add(tracking);
                }
            }
            else if (difference.TryCast(out addedMapElementRecord))
            {
                string path;
                if (!ChangeTrackerCustomProcessor.Process(addedMapElementRecord.ObjectPath, null, addedMapElementRecord.NewObject, afterRoot, findingChildChangesForAnAdd, out path))
                {
                    bool ruleIsDisabled = ChangeTrackerIsEnabled.IsDisabled(addedMapElementRecord.ObjectPath, difference.Path, afterRoot);
                    var adding = TrackingChange.MakeAdd(addedMapElementRecord.NewObject, path, ruleIsDisabled);
                    retVal.Add(adding);

                    // Determine what the values for all the things inside this addition are, by comparing a fake generated item
                    // with all default values to the actual item.
                    var dummyXml = "<" + addedMapElementRecord.NewObject.AomSchemaClassName + " ClassName=\"" + addedMapElementRecord.NewObject.AomSchemaClassName + "\"/>";
                    var generatedDefaultValues = addedMapElementRecord.NewObject.AomSchemaDefinition.InstantiateObject(addedMapElementRecord.NewObject.AomSchemaClassName, dummyXml, true);
                    // Passing true marks these as children of an add, which leaves their old
                    // values null.
                    var childChanges = this.CalculateTrackingChanges(generatedDefaultValues, addedMapElementRecord.NewObject, true);
                    foreach (var child in childChanges)
                    {
                        // Child entries go both into the list and under the Add, so a later rename
                        // merge can find and remove them.
                        adding.ChildChangesOfAddedObject.Add(child);
                    }

                    retVal.AddRange(childChanges);
                }
            }
            else if (difference.TryCast(out deletedMapElementRecord))
            {
                string path;
                if (!ChangeTrackerCustomProcessor.Process(deletedMapElementRecord.ObjectPath, null, deletedMapElementRecord.DeletedObject, afterRoot, findingChildChangesForAnAdd, out path))
                {
                    // The disabled check falls back to the object path when the record has no
                    // collection path.
                    bool ruleIsDisabled = ChangeTrackerIsEnabled.IsDisabled(deletedMapElementRecord.ObjectPath, string.IsNullOrEmpty(deletedMapElementRecord.CollectionPath) ? deletedMapElementRecord.ObjectPath : deletedMapElementRecord.CollectionPath, afterRoot);
                    var deleting = TrackingChange.MakeDelete(deletedMapElementRecord.DeletedObject, path, deletedMapElementRecord.Key.ToString(), ruleIsDisabled);
                    retVal.Add(deleting);
                }
            }
            else if (difference.TryCast(out arraySkippedRecord))
            {
                // This occurs when using a custom Directives.ArrayPathPropertyName key, for arrays
                // that do not contain objects.
                // In those cases one element in the array will be noted as skipped so that it is
                // not erroneously identified as deleted.
                // Below we detect this and call ArrayDifferencesToTrackingChanges to fix it.

                if (!string.IsNullOrEmpty(difference.Path))
                {
                    // Records with an empty path produce nothing.
                    this.ArrayDifferencesToTrackingChanges(arraySkippedRecord.Path, arraySkippedRecord.Array, beforeRoot, retVal);
                }
            }
            else if (difference.TryCast(out arrayChangedRecord))
            {
                // Access-time arrays go to their own processor first; any other changed array is
                // passed to the archive-folder processor.
                if (ChangeTrackerCustomProcessor.ProcessAccessTimes(this, difference.Path, beforeRoot, afterRoot, findingChildChangesForAnAdd, seenAccessTimes, retVal))
                {
                    // Handled by the custom processor.
                    return retVal;
                }

                // Archive folders are an odd one out as they're stored as a flat list, with the path as a property (to look as if they're a tree hierarchy).
                ChangeTrackerCustomProcessor.ProcessArchiveFolders(this, difference.Path, beforeRoot, arrayChangedRecord.Array, retVal);
            }
            else if (difference is ArrayElementRecord)
            {
                // do nothing
            }
            else if (difference.TryCast(out changedObjectRecord))
            {
                // The access-times processor is tried first here as well, on the path of the
                // changed child object.
                if (ChangeTrackerCustomProcessor.ProcessAccessTimes(this, difference.Path + "." + changedObjectRecord.Name, beforeRoot, afterRoot, findingChildChangesForAnAdd, seenAccessTimes, retVal))
                {
                    // Handled by the custom processor.
                    return retVal;
                }

                // Left is the new side, so this case is an array-valued child that is now null but
                // existed before; each element it held is reported as a Delete with its key.
                if (changedObjectRecord.LeftIsNull && !changedObjectRecord.RightIsNull)
                {
                    // Apply a user friendly name to each entry removed from an IAomArray
                    // (other than an AM.TimeRangeCollection).
                    if (!(changedObjectRecord.RightValue is TimeRangeCollection) &&
                        changedObjectRecord.RightValue.TryCast(out IAomArray tempObject))
                    {
                        for (int index = 0; index < tempObject.Count; index++)
                        {
                            var deleted = (AomObjectBase)tempObject.GetAt(index);
                            var removal = TrackingChange.MakeDelete(deleted, ((AomObjectBase)tempObject).QueryPath() + ".Item(\"" + ChangeTrackerCustomProcessor.GetKeyForArrayElement(deleted) + "\")", ChangeTrackerCustomProcessor.GetKeyForArrayElement(deleted), false);
                            retVal.Add(removal);
                        }
                    }
                }
                else if ((changedObjectRecord.LeftIsNull && changedObjectRecord.RightIsNull) || (!changedObjectRecord.LeftIsNull && !changedObjectRecord.RightIsNull))
                {
                    // We can just ignore this, the sub objects will be expanded into things.
                }
            }
            else
            {
                // Any record type not handled above stops the conversion with an exception rather
                // than being dropped.
                throw new NotImplementedException("Unhandled diff type");
            }

            return retVal;
        }

        private string ProcessUEMExpression(string input)
        {
            // Gives the branch name when it has one; otherwise one line per top-level action,
            // joined by "OR ", each followed by its nested actions on "AND " lines. For actions A
            // (with child B) and C the text is "A\r\nAND B\r\nOR C".
            string ret = string.Empty;
            try
            {
                var branch = UEM.Branch.ManufactureInstance();
                branch.ParseXml(input);
                ret = branch.Name;
                if (string.IsNullOrEmpty(ret))
                {
                    var first = true;
                    foreach (UEM.Action action in branch.Actions)
                    {
                        if (!first)
                        {
                            ret += "\r\n";
                            ret += "OR ";
                        }

                        ret += action.Name;
                        first = false;
                        ret += this.RecurseActions(action);
                    }
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        private string RecurseActions(UEM.Action action)
        {
            string ret = string.Empty;
            // Every descendant gets its own "AND " line whatever its depth, in depth-first order,
            // so nesting is shown only by sequence.
            foreach (UEM.Action child in action.Actions)
            {
                ret += "\r\n";
                ret += "AND ";
                ret += child.Name;
                ret += this.RecurseActions(child);
            }

            return ret;
        }

        #endregion Methods
    }
}
