/*
 * Turns change data into readable history log lines. Statement templates come from a shared cached
 * resource manager, keyed by an id and a HistoryStatement name. Template text holds tokens such as
 * $(Name) or $(OldName); a regex finds them, they are resolved against a list of ChangeSet
 * entries, and plain string replacement puts the values in. When a lookup or a substitution fails,
 * the exception is caught and Resources.DefaultLogStatement is returned instead. The resource
 * manager is set up through InitLogStatementManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UEM;
using ChangeTracking.Properties;

namespace ChangeTracking.HistoryLogging
{
    public static class LogStatementManager
    {
        /// <summary>
        /// Flushes log statements from memory.
        /// </summary>
        public static void FlushLogResources()
        {
            CachedLogResourceManager.GlobalInstance.ClearLogResources();
        }
        /// <summary>
        /// Returns the raw template with its tokens not yet replaced; any failure during the lookup
        /// falls back to the default statement.
        /// </summary>
        public static string GetStatement(string id, HistoryStatement statement)
        {
            try
            {
                return CachedLogResourceManager.GlobalInstance.GetResourceObject(id).GetResource(statement.ToString());
            }catch
            {
                return Resources.DefaultLogStatement;
            }
        }

        /// <summary>
        /// Returns the log statement for the given id, with its tokens replaced by the values of the change set.
        /// </summary>
        public static string GetStatement(string id, HistoryStatement statement, ChangeSet map)
        {
            return GetStatement(id, statement, new List<ChangeSet> { map });
        }

        public static string GetStatement(string id, HistoryStatement statement, IEnumerable<ChangeSet> map)
        {
            try
            {
                // The inner call returns the raw template. The outer call resolves to the private
                // overload that takes a template and change sets, and that overload fills in the
                // tokens.
                return GetStatement(GetStatement(id, statement), map);
            }catch
            {
                return Resources.DefaultLogStatement;
            }
        }

        public static string GetStatement(string id, HistoryStatement statement, IDictionary<string,string> map)
        {
            // Each dictionary entry becomes an added ChangeSet, so a key K supplies its value to a
            // $(K) token and to a $(NewK) token.
            return GetStatement(id, statement, map.Select(item => new ChangeSet { Name = item.Key, NewValue = item.Value, Operation = Operation.ValueAdded }).ToList());
        }

        public static IEnumerable<string> GetStatements(string id, HistoryStatement statement, IEnumerable<ChangeSet> map)
        {
            try
            {
                var resources = CachedLogResourceManager.GlobalInstance.GetResourceObject(id);
                // If the resource defines per-property statements for this statement type, one
                // line is produced for each changed entry; otherwise one line from the generic
                // Properties template covers the whole map.
                if (resources.PropertiesPresent((statement)))
                {
                    // Unchanged entries are skipped and empty templates are dropped, but every
                    // template's tokens are filled from the full map, not only from its own entry.
                    // ToList runs the query inside the try, so failures are caught here rather
                    // than when the caller enumerates the result.
                    return map.Where(element => element.Operation != Operation.ValueNotChanged)
                        .Select(changeSet => resources.GetResource(statement.ToString(), changeSet))
                        .Where(baseStatement => !String.IsNullOrEmpty(baseStatement))
                        .Select(baseStatement => GetStatement(baseStatement, map)).ToList();
                }
                return new List<string>{GetStatement(resources.GetResource(HistoryStatement.Properties.ToString()), map)};
            }
            catch
            {
                return new List<string> { Resources.DefaultLogStatement };
            }
        }

        public static void InitLogStatementManager()
        {
            // Points the shared resource manager at a LogResources folder in the executable's
            // startup directory, using LogStatements as the resource name.
            CachedLogResourceManager.InitResourceManager(Path.Combine(System.Windows.Forms.Application.StartupPath, "LogResources"), "LogStatements");
        }

        private static Dictionary<string,string> FindTokenValues(IEnumerable<string> tokens, IEnumerable<ChangeSet> valuesMap)
        {
            var valuesDictionary = new Dictionary<string, string>();
            foreach(string token in tokens.Distinct())
            {
                // Strips the two-character "$(" prefix and the ")" suffix: "$(OldName)" becomes
                // "OldName", which matches an entry named "Name" whose OldValue is not null.
                string actualToken = token.Substring(2, token.Length - 3); 
                // $(collection) expands to one sentence per changed entry, and $(list) to the
                // names of all entries; any other token is matched case-insensitively against
                // entry names.
                if(actualToken.Equals("collection",StringComparison.InvariantCultureIgnoreCase))
                {
                    valuesDictionary.Add(token, GetCollectionString(valuesMap));
                }
                if (actualToken.Equals("list", StringComparison.InvariantCultureIgnoreCase))
                {
                    valuesDictionary.Add(token, GetListString(valuesMap));
                }
                else
                {
                    // A bare name yields that entry's NewValue. The Old and New prefixes select
                    // OldValue or NewValue, and only when that value is not null.
                    var valueSet = valuesMap.FirstOrDefault(item => item.Name.Equals(actualToken, StringComparison.InvariantCultureIgnoreCase));
                    if (valueSet != null){
                        valuesDictionary.Add(token, valueSet.NewValue);}

                    valueSet = valuesMap.FirstOrDefault(item => (item.OldValue != null &&
                                                                  String.Format("Old{0}", item.Name).Equals(actualToken, StringComparison.InvariantCultureIgnoreCase)));

                    if (valueSet != null){
                        // Adding a token twice throws, so each distinct token is looked up only
                        // once.
                        valuesDictionary.Add(token, valueSet.OldValue);}

                    valueSet = valuesMap.FirstOrDefault(item => (item.NewValue != null &&
                                                                  String.Format("New{0}", item.Name).Equals(actualToken, StringComparison.InvariantCultureIgnoreCase)));
                    if (valueSet != null)
                    {
                        valuesDictionary.Add(token, valueSet.NewValue);
                    }
                }
            }
            return valuesDictionary;
        }

        private static string GetCollectionString(IEnumerable<ChangeSet> valuesMap)
        {
            var stringBuilder = new StringBuilder();
            foreach(var changeSet in valuesMap)
            {
                // Unchanged entries add neither text nor a separator.
                if (changeSet.Operation != Operation.ValueNotChanged)
                {
                    // Each entry gets its own token map; the display name comes from the resource
                    // manager's name map rather than from the raw property name.
                    var stringTokenMap = new Dictionary<string, string>
                    {
                        {"$(Name)", CachedLogResourceManager.GlobalInstance.GetMapEntry(changeSet.Name)},
                        {"$(OldValue)", changeSet.OldValue},
                        {"$(NewValue)", changeSet.NewValue}
                    };

                    // The switch picks set, edit or delete wording from the
                    // GenericActionCollection resource.
                    switch (changeSet.Operation)
                    {
                        case Operation.ValueAdded:
                            stringBuilder.Append(GetFormattedString(GetStatement("GenericActionCollection", HistoryStatement.SetPropertyStatement), stringTokenMap));
                            break;
                        case Operation.ValueModified:
                            stringBuilder.Append(GetFormattedString(GetStatement("GenericActionCollection", HistoryStatement.EditPropertyStatement), stringTokenMap));
                            break;
                        case Operation.ValueDeleted:
                            stringBuilder.Append(GetFormattedString(GetStatement("GenericActionCollection", HistoryStatement.DeletePropertyStatement), stringTokenMap));
                            break;
                    }
                    stringBuilder.Append(", ");
                }
            }
            // Trim drops the trailing space and Trim(',') the final comma: two entries give "A, B,
            // ", then "A, B,", then "A, B". Empty input yields an empty string.
            return stringBuilder.ToString().Trim().Trim(new char[] { ',' });
        }

        private static String GetFormattedString(string baseStatement, Dictionary<string, string> tokenMap)
        {
            // Replaces one key at a time, working on the running result; a token that has no value
            // in the map stays in the text as written.
            return tokenMap.Keys.Aggregate(baseStatement, (current, token) => current.Replace(token, tokenMap[token]));
        }
        
        private static string GetListString(IEnumerable<ChangeSet> valuesMap)
        {
            var stringBuilder = new StringBuilder();
            // Unlike GetCollectionString, this also lists unchanged entries.
            foreach (var changeSet in valuesMap)
            {
                stringBuilder.Append(changeSet.Name);
                stringBuilder.Append(", ");
            }
            return stringBuilder.ToString().Trim().Trim(new char[]{','});
        }

        private static string GetStatement(string baseStatement, IEnumerable<ChangeSet> map)
        {
            try
            {
                // Any failure while resolving or replacing tokens returns the default statement.
                var tokenMap = FindTokenValues(GetStringTokens(baseStatement), map);
                return GetFormattedString(baseStatement, tokenMap);
            }
            catch
            {
                return Resources.DefaultLogStatement;
            }
        }

        private static IEnumerable<string> GetStringTokens(string baseStatement)
        {
            // Matches "$(" followed by non-whitespace characters up to the last ")" before
            // whitespace, so two tokens written with no space between them come out as one match.
            var regExGen = new Regex(@"[[\$][\(]\S*[\)]]*");
            return regExGen.Matches(baseStatement).Cast<Match>().Select(m => m.Value).ToList();
        }
     }
}
