using System;
using System.Collections;
using System.Collections.Generic;

namespace AM.Dialogs
{
    /// <summary>
    /// This class handles replacing any portion of a string with an env variable
    /// This needs to handle ambiguous env variables such as HOMEDRIVE = "c:". In windows 
    /// if "c:" is replaced by %HOMEDRIVE% then a path will be expended to HOMEDRIVE+"c:\windows" (i.e. c:c:\windows)
    /// we need to stop that happening. Get around it by gathering all env variable paths, sorting them on
    /// length of the path and replacing paths by length.
    /// </summary>
    public class ReplaceEnvironmentVariablesHelper
    {
        private readonly ArrayList orderedEnvVarList;

        public ReplaceEnvironmentVariablesHelper()
        {
            // Only values holding a backslash are kept, apart from SYSTEMDRIVE. The home variables
            // are excluded so that a drive such as "c:" is not swapped for a user variable.
            orderedEnvVarList = new ArrayList();

            foreach (DictionaryEntry envVar in System.Environment.GetEnvironmentVariables())
            {
                string key = envVar.Key as string;
                var value = envVar.Value as string;

                if (value != null && value.Contains(@"\"))
                {
                    if (key != null && (!key.Equals("HOMEDRIVE", StringComparison.OrdinalIgnoreCase) &&
                                        !key.Equals("HOMESHARE", StringComparison.OrdinalIgnoreCase) &&
                                        !key.Equals("HOMEPATH", StringComparison.OrdinalIgnoreCase) && 1 != value.Length))
                    {
                        orderedEnvVarList.Add(new CEnvVarItem(key, value));
                    }
                }
                else
                {
                    if (key != null && key.Equals("SYSTEMDRIVE", StringComparison.OrdinalIgnoreCase))
                    {
                        orderedEnvVarList.Add(new CEnvVarItem(key, value));
                    }
                }
            }

            //Sort list based on ValueLength (biggest first)
            orderedEnvVarList.Sort(new CEnvListSorter());
        }

        /// <summary>
        /// Returns true only when expansion changed the text, ignoring case; unknown variables stay
        /// as they are.
        /// </summary>
        public static bool ExpandEnvironmentVariableToPath(string strOriginal, out string strExpanded)
        {
            var bExpanded = false;
            strExpanded = strOriginal;
            // expand path
            strExpanded = Environment.ExpandEnvironmentVariables(strOriginal);
            if (!strExpanded.Equals(strOriginal, StringComparison.OrdinalIgnoreCase))
            {
                bExpanded = true;
            }
            return bExpanded;
        }

        public bool ReplacePathWithEnvironmentVariable(string strOriginal, out string strReplaced)
        {
            var bExpanded = false;
            strReplaced = strOriginal;

            foreach (CEnvVarItem envVarItem in orderedEnvVarList)
            {
                var strValue = envVarItem.EnvVarValue;
                var strEnvVar = "%" + envVarItem.EnvVarName + "%";

                // Only the first occurrence of each value is replaced, and later variables are
                // matched against the text already rewritten.
                var nIndex = strReplaced.IndexOf(strValue, StringComparison.CurrentCultureIgnoreCase);
                if (nIndex != -1)
                {
                    // work out which part is the value
                    // replace that part
                    strReplaced = strReplaced.Remove(nIndex, strValue.Length);
                    strReplaced = strReplaced.Insert(nIndex, strEnvVar);
                    bExpanded = true;
                }
            }
            return bExpanded;
        }
    }

    public class CEnvListSorter : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            var thisV = x as CEnvVarItem;
            var newV = y as CEnvVarItem;

            // Subtracting y from x sorts by descending length: 10 before 3.
            return ((newV.ValueLength) - (thisV.ValueLength));
        }

        #endregion IComparer Members
    }

    public class CEnvVarItem
    {
        //hash key is fully resolved value for sorting purposes.
        private int m_nValueLength;
        private string m_strEnvVarName;
        private string m_strEnvVarValue;

        /// <summary>
        /// The parameterless constructor leaves the name and value null and the length 0.
        /// </summary>
        public CEnvVarItem() { }

        public CEnvVarItem(string strEnvVar, string strValue)
        {
            m_strEnvVarName = strEnvVar;
            m_strEnvVarValue = strValue;
            m_nValueLength = strValue.Length;
        }

        public string EnvVarName
        {
            get { return m_strEnvVarName; }
            set { m_strEnvVarName = value; }
        }

        public string EnvVarValue
        {
            get { return m_strEnvVarValue; }
            set { m_strEnvVarValue = value; }
        }

        public int ValueLength
        {
            get { return m_nValueLength; }
            set { m_nValueLength = value; }
        }
    }
}
