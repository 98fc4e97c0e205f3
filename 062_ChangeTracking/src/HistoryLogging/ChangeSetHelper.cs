/*
 * Builds ChangeSet lists that describe how the values of an object differ between an old and a new
 * version. The reflection overload looks only at properties carrying exactly one
 * TrackChangeAttribute, names each entry after that attribute's friendly name and marks it added
 * when there is no old object. The dictionary overload sorts keys into unchanged, modified,
 * deleted and added groups. For UEM actions, each Action is first flattened into a string map by
 * GetPropertiesMap and then diffed. RunAs user collections are handed to ListComparer instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ChangeTracking.Model;
using UEM;
using Action = UEM.Action;

namespace ChangeTracking.HistoryLogging
{
    public static class ChangeSetHelper
    {
        /// <summary>
        /// Display names that replace Action-Name when the real name is moved to Action-Name-Long.
        /// </summary>
        private static readonly Dictionary<string, string> IDToActionName = new Dictionary<string, string>
                                                                            {
                                                                                { "UEM.Action.ADMXPolicies"
                                                                                  , "ADMX Action"
                                                                                      },
                                                                                {
                                                                                    "UEM.Action.ADMPolicies",
                                                                                    "ADM Action"
                                                                                      },
                                                                            };

        /// <summary>
        /// Identifiers whose name is always moved to Action-Name-Long, whatever its length.
        /// </summary>
        private static readonly IEnumerable<string> MoveNameToDescriptionForActions = new[]
                                                                                      {
                                                                                          "UEM.Action.ADMXPolicies"
                                                                                          ,
                                                                                          "UEM.Action.ADMPolicies"
                                                                                      };


        public static IEnumerable<ChangeSet> GetChangeSetMap(object oldObjectData, object newObjectData)
        {
            // The query is deferred, so reflection and GetValue run again on every enumeration.
            var changeSet = from prop in newObjectData.GetType().GetProperties()
                            where prop.GetCustomAttributes(typeof(TrackChangeAttribute), false).Count() == 1

                            select new ChangeSet
                            {
                                Name = prop.GetCustomAttributes(typeof(TrackChangeAttribute), false).FirstOrDefault().ToString(),
                                NewValue = prop.GetValue(newObjectData, null).ToString(),
                                OldValue = oldObjectData != null && prop.GetValue(oldObjectData, null) != null ? prop.GetValue(oldObjectData, null).ToString() : string.Empty,
                                Operation = oldObjectData == null
                                                           ? Operation.ValueAdded
                                                           : Operation.ValueModified
                            };
            return changeSet;

        }
        public static IEnumerable<ChangeSet> GetChangeSetMap(IDictionary<string, string> oldValues, IDictionary<string, string> newValues)
        {
            // Values are compared ignoring case in the current culture. Example: old {A:"x",
            // B:"y"} and new {A:"X", C:"z"} yield A ValueNotChanged, B ValueDeleted and C
            // ValueAdded. A new key whose value is null or empty is left out.
            var returnValue = (
                from item in oldValues
                where newValues.ContainsKey(item.Key) && string.Equals(newValues[item.Key], item.Value, System.StringComparison.CurrentCultureIgnoreCase)
                select new ChangeSet
                {
                    Name = item.Key,
                    OldValue = item.Value,
                    NewValue = newValues[item.Key],
                    Operation = Operation.ValueNotChanged

                }).ToList().Union
                (
                    from item in oldValues
                    where newValues.ContainsKey(item.Key) && !string.Equals(newValues[item.Key], item.Value, System.StringComparison.CurrentCultureIgnoreCase)
                    select new ChangeSet
                    {
                        Name = item.Key,
                        OldValue = item.Value,
                        NewValue = newValues[item.Key],
                        Operation = Operation.ValueModified
                    }).ToList().Union
                (
                    from item in oldValues
                    where !newValues.ContainsKey(item.Key)
                    select new ChangeSet
                    {
                        Name = item.Key,
                        OldValue = item.Value,
                        Operation = Operation.ValueDeleted
                    }).ToList().Union
                (
                    from item in newValues
                    where !oldValues.ContainsKey(item.Key) && !string.IsNullOrEmpty(newValues[item.Key])
                    select new ChangeSet
                    {
                        Name = item.Key,
                        NewValue = item.Value,
                        Operation = Operation.ValueAdded
                    }).ToList().ToArray();

            // Whichever group Action-Name-Long fell into, its entry is reported as ValueAdded.
            var nameChangeSet = returnValue.FirstOrDefault(c => c.Name == "Action-Name-Long");
            if (nameChangeSet != null)
            {
                 nameChangeSet.Operation = Operation.ValueAdded;
            }

            return returnValue;
        }

        public static IEnumerable<ChangeSet> GetDifferencesMapForAction(Action oldAction, Action newAction)
        {
            var oldvalues = new Dictionary<string, string>();
            // With no old action the old map stays empty, so every new key with a value becomes
            // ValueAdded.
            if (oldAction != null)
            {
                oldvalues = GetPropertiesMap(oldAction);
            }
            var newvalue = GetPropertiesMap(newAction);
            return GetChangeSetMap(oldvalues, newvalue);
        }

        public static IEnumerable<string> GetRunAsLibraryLogStatements(RunAsUserCollection oldCollection, RunAsUserCollection newCollection)
        {
            // RunAsUserComparer pairs items by FriendlyName and writes the statements.
            var listComparer = new ListComparer<RunAsUserItem>(oldCollection.ToList(), newCollection.ToList(), new RunAsUserComparer());
            return listComparer.GetLogStatements();
        }

        private static string CreateNameFromId(string identifier)
        {
            // "UEM.Action.Foo" gives "Foo"; with no dot LastIndexOf returns -1, and the whole
            // string is returned.
            return identifier.Substring(identifier.LastIndexOf(".") + 1);
        }

        private static Dictionary<string, string> GetPropertiesMap(Action action)
        {
            // These four keys go in first, and MapPropities never overwrites a key, so an action
            // property with the same name cannot replace them.
            var map = new Dictionary<string, string>
                      {
                              {"EvaluateOnce", action.IsCached.ToString()},
                              {"Action-Description", action.Description.Text},
                              {"Notes", action.Notes.Text},
                              {"Action-Name", action.Name},
                      };

            // Only top-level properties and their direct children are read; when a name repeats,
            // the first value seen wins.
            foreach (ActionProperty actionProperty in action.ActionProperties)
            {
                MapPropities(map, actionProperty);

                foreach (ActionProperty subActionProperty in actionProperty.ActionProperties)
                {
                    MapPropities(map, subActionProperty);
                }
            }

            // A non-empty description always replaces the name.
            if (!string.IsNullOrEmpty(map["Action-Description"])) //We use the description to name "UEM.Action.ADMx" policy objects.
            {
                map["Action-Name"] = map["Action-Description"];
            }

            // The name actually used is kept under Action-Name-Long. Example: identifier
            // "UEM.Action.ADMXPolicies" becomes "ADMX Action"; an unlisted "X.Y.Run" with a
            // 301-character name becomes "Run".
            if (map["Action-Name"].Length > 300 || MoveNameToDescriptionForActions.Contains(action.Identifier))
            {
                map["Action-Name-Long"] = map["Action-Name"];
                string value;
                IDToActionName.TryGetValue(action.Identifier, out value);
                map["Action-Name"] = value ?? CreateNameFromId(action.Identifier);
            }

            return map;
        }



        private static void MapPropities(Dictionary<string, string> map, ActionProperty property)
        {
            if (!map.ContainsKey(property.Name))
            {
                map.Add(property.Name, property.Value);
            }
        }
   }
}
