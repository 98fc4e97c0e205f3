/*
 * Static helpers that parse and rebuild dot-separated object paths whose segments may be indexed
 * items written as Item("key") or Item(3). ConvertToPatternPath replaces each item key with a
 * wildcard. SplitPath breaks a path into a list in which each item adds two entries, "Item" and
 * its key, and JoinPath turns such a list back into a path. The two "most generic" methods return
 * the longest leading part two paths share: one compares raw dot segments, the other compares
 * SplitPath components, so quoted keys that contain dots stay whole. Every method is static and no
 * state is shared.
 */
using System;
using System.Collections.Generic;

namespace ValroTro.Aom.Transactions
{
    public class AomPathParser
    {
        /// <summary>
        /// Consumes the path one segment at a time. Example: A.Item("k.1").B first emits "A", then
        /// the quoted branch skips past the closing quote and bracket, and finally "B" is added,
        /// giving A.Item("*").B.
        /// </summary>
        public static string ConvertToPatternPath(string path)
        {
            // An empty path gives an empty pattern without entering the loop.
            if (path == "") return "";

            string origPath = path;
            string patternPath = "";
            do
            {
                string[] stringSeperators = new[] { "." };
                string[] split = origPath.Split(stringSeperators, System.StringSplitOptions.None);
                if (split.Length == 0)
                    break;

                // Requires more than five characters, so a bare "Item(" segment is copied as a
                // plain name, and reading index 5 below stays in range.
                if (split[0].Length > 5 && split[0].Substring(0, 5) == "Item(")
                {
                    // A quoted key may contain dots, so this branch scans the remaining string for
                    // the closing quote and bracket instead of relying on the dot split.
                    if (split[0][5] == '"')
                    {
                        int index = origPath.IndexOf("\")");
                        // Moves past the quote and bracket. In Item("k.1").B the closing quote is
                        // at 9, so index becomes 11, which points at the following dot.
                        index += 2;

                        patternPath += "Item(\"*\")";
                        if (index >= origPath.Length)
                            origPath = "";
                        else
                        {
                            // Steps over the character after the bracket, taken to be the
                            // separator, so the rest starts at the next segment ("B" at 12 in the
                            // example above).
                            index++;
                            if (index >= origPath.Length)
                                origPath = "";
                            else
                                origPath = origPath.Substring(index, origPath.Length - index);
                        }
                    }
                    else
                    {
                        // An unquoted key is read from the dot split, so it ends at the first dot.
                        patternPath += "Item(*)";
                        origPath = string.Join(".", split, 1, split.Length - 1);
                    }
                    
                }
                else
                {
                    patternPath += split[0];
                    origPath = string.Join(".", split, 1, split.Length - 1);
                }

                // The separator is only added when more input remains, so the result never ends
                // with a dot.
                if (origPath == "") break;
                patternPath += ".";
            } while (true);

            return patternPath;
        }

        /// <summary>
        /// Compares plain dot segments with case-sensitive equality. Example: A.B.C and A.B.D give
        /// A.B. An Item("x.y") key is split at its dot like any other segment.
        /// </summary>
        public static string DetermineMostGenericPatternPath(string firstPath, string secondPath)
        {
            string[] stringSeperators = new[] { "." };
            string[] firstPathSplit = firstPath.Split(stringSeperators, System.StringSplitOptions.None);
            string[] secondPathSplit = secondPath.Split(stringSeperators, System.StringSplitOptions.None);

            string buildPath = "";

            for (int i = 0; i < firstPathSplit.Length; ++i)
            {
                // The second path ran out first, so the prefix built so far is the answer.
                if (i == secondPathSplit.Length)
                {
                    //We've reached the secondPath... it's as far as we get.
                    return buildPath;
                }
                else if (firstPathSplit[i] != secondPathSplit[i])
                {
                    //This is where the paths diverge, so return what we have.
                    return buildPath;
                }
                else
                {
                    if (buildPath.Length > 0)
                        buildPath += ".";

                    buildPath += firstPathSplit[i];
                }
            }

            return buildPath;
        }

        /// <summary>
        /// Example: A.Item("k.1").B gives ["A", "Item", "\"k.1\"", "B"], and A.Item(3) gives ["A",
        /// "Item", "3"]. An empty path leaves the list empty.
        /// </summary>
        public static void SplitPath(string path, out List<string> pathComponents)
        {
            pathComponents = new List<string>();

            if (path == "")
                return;

            string origPath = path;
            do
            {
                string[] stringSeperators = new[] { "." };
                string[] split = origPath.Split(stringSeperators, System.StringSplitOptions.None);
                if (split.Length == 0)
                    break;
                
                if (split[0].Length > 5 && split[0].Substring(0, 5) == "Item(")
                {
                    int eol = 0;
                    int openquote = 0;
                    if (split[0][5] == '"')
                    {
                        
                        openquote = origPath.IndexOf("\"");
                        eol = origPath.IndexOf("\")");
                        // Keeps both quote marks in the key, so JoinPath and
                        // DetermineMostGenericPath can still tell a quoted key from a numeric one.
                        String ID = origPath.Substring(openquote, eol - openquote + 1);
                        int index = origPath.IndexOf("\")");
                        index += 2;
                        if (index >= origPath.Length)
                            origPath = "";
                        else
                        {
                            index++;
                            if (index >= origPath.Length)
                                origPath = "";
                            else
                                origPath = origPath.Substring(index, origPath.Length - index);
                        }
                        pathComponents.Add("Item");
                        pathComponents.Add(ID);
                    
                    }
                    else
                    {
                        pathComponents.Add("Item");
                        // Takes the text between "Item(" and the first ")" of the segment.
                        pathComponents.Add(split[0].Substring(5, (split[0].IndexOf(")") - 5)));
                        origPath = string.Join(".", split, 1, split.Length - 1);
                    }
                }
                else
                {
                    pathComponents.Add(split[0]);
                    origPath = string.Join(".", split, 1, split.Length - 1);
                }

                if (origPath == "")
                    break;
            } while (true);
        }

        public static string JoinPath(List<string> pathComponents, string separator)
        {
            return JoinPath(pathComponents, separator, pathComponents.Count);
        }

        /// <summary>
        /// The count is a number of list entries, not segments. An "Item" entry also uses the entry
        /// after it.
        /// </summary>
        public static string JoinPath(List<string> pathComponents, string separator, int count)
        {
            string newPath = "";
            string seper = "";

            for (int i = 0; i < count; ++i)
            {
                // Matching ignores case, so a segment named "item" is also treated as an item and
                // consumes the next entry as its key.
                if (pathComponents[i].ToUpper().CompareTo("ITEM") == 0)
                {
                    if (pathComponents[i + 1].Contains("\""))
                    {
                        // Removes every quote from the key and then wraps it in exactly one pair
                        // again. Example: ["A","Item","\"k\""] with "." gives A.Item("k").
                        string ID = pathComponents[i + 1].Replace("\"", "");
                        newPath += seper + "Item(\"" + ID + "\")";
                    }
                    else
                    {
                        newPath += seper + "Item(" + pathComponents[i + 1] + ")";
                    }
                    // Skips the key entry that was just written.
                    ++i;
                    seper = separator;
                }
                else
                {
                    newPath += seper + pathComponents[i];
                    seper = separator;
                }
            }

            return newPath;
        }

        /// <summary>
        /// Works on SplitPath components so quoted keys containing dots are compared whole.
        /// Example: A.Item("k").B and A.Item("K").C give A.Item("k").
        /// </summary>
        public static string DetermineMostGenericPath(string firstPath, string secondPath)
        {
            List<string> firstSplit;
            SplitPath(firstPath, out firstSplit);

            List<string> secondSplit;
            SplitPath(secondPath, out secondSplit);

            string buildPath = "";

            for (int i = 0; i < firstSplit.Count; ++i)
            {
                if (i == secondSplit.Count)
                {
                    //We've reached the secondPath... it's as far as we get.
                    return buildPath;
                }
                else if (firstSplit[i] != secondSplit[i])
                {
                    //This is where the paths diverge, so return what we have.
                    return buildPath;
                }
                else if (firstSplit[i].ToUpper() == "ITEM")
                {
                    ++i;
                    if (i < firstSplit.Count && i < secondSplit.Count)
                    {
                        // Item keys are compared without case. When they match, the key from the
                        // first path is used.
                        if (firstSplit[i].ToUpper().CompareTo(secondSplit[i].ToUpper()) != 0)
                        {
                            return buildPath;
                        }
                        if (buildPath.Length > 0)
                        {
                            buildPath += ".";
                        }
                        // The key keeps any quotes from SplitPath, so the item is rebuilt in its
                        // original quoted or numeric form.
                        buildPath += "Item(" + firstSplit[i] + ")";
                    }
                    else
                    {
                        // Returns the shared prefix when either list has no key entry after
                        // "Item".
                        return buildPath;
                    }
                }
                else
                {
                    if (buildPath.Length > 0)
                        buildPath += ".";

                    buildPath += firstSplit[i];
                }
            }

            return buildPath;
        }
    }
}
