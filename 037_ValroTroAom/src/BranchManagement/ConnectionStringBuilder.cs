using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;


#pragma warning disable 1591 


namespace ValroTro.Aom.BranchManagement
{
    /// <summary>
    /// Class for parsing ConnectionStrings
    /// </summary>
    public class ConnectionStringBuilder
    {
        /// <summary>
        /// Keys are stored upper-cased by the parser. Values keep their original case.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> NameValuePairs;



        public ConnectionStringBuilder()
        {
            this.NameValuePairs = new System.Collections.Generic.Dictionary<string, string>();
        }

        /// <summary>
        /// Parses the connection string, clearing and overwriting all existing values.
        /// </summary>
        /// <param name="strConnectionString">The connection string to parse.</param>
        public void Parse(string strConnectionString)
        {
            // This clears existing values and lets later duplicates win. For example, "a=1|A=2"
            // gives A=2.
            Parse(strConnectionString, true, true);
        }

        /// <summary>
        /// Parses the connection string. Either overwriting all existing values (if 'overwrite' is true), or not overwriting existing values (and throwing an Exception).
        /// </summary>
        /// <param name="strConnectionString">The connection string to parse.</param>
        /// <param name="overwrite">If true, then overwrite options.
        /// If false, then a value that is already specified will throw an exception.</param>
        public void Parse(string strConnectionString, bool overwrite)
        {
            // Existing values are always cleared here, so overwrite only governs duplicates inside
            // the string itself.
            Parse(strConnectionString, true, overwrite);
        }

        /// <summary>
        /// Updates the connectionString dictionary
        /// </summary>
        /// <param name="strConnectionString">The string connection string.</param>
        /// <param name="clear">if set to <c>true</c> clear all existing values.</param>
        /// <param name="overwrite">if set to <c>true</c> overwrite.</param>
        /// <exception cref="ArgumentException">
        /// if<c>overwrite</c> is false and a conflicting vlaue is found.</exception>
        public virtual void Parse(string strConnectionString, bool clear, bool overwrite)
        {

            // Parse and exception on conflicts.
            Dictionary<string, string> o = ConnectionStringBuilder.ParseNameValuePairs(strConnectionString, overwrite);


            // Clear existing values.
            if (clear)
                this.NameValuePairs.Clear();



            // reset the values.
            foreach (KeyValuePair<string, string> kvp in o)
            {
                
                // We can get to here if: 
                // * overwrite is true.
                // * overwrite is false, but the field instance has not been supplied. - i.e. this is the first time this field has been parsed.
                if (this.NameValuePairs.ContainsKey(kvp.Key) && !overwrite)
                {
                    // This is reached only when clear is false and overwrite is false. A name
                    // already held from an earlier Parse then throws.
                    throw new System.ArgumentException("The name '" + kvp.Key + "' appears twice in strConnectionString ('" + strConnectionString + "') and the 'overwrite' parameter is false. ", "strConnectionString");
                }

                // add or overwrite.
                    this.NameValuePairs[kvp.Key] = kvp.Value;

            }
        }


        /// <summary>
        /// Parses a name value strConnectionString.
        /// </summary> 
        /// <param name="strConnectionString">strConnectionString string to parse.</param> 
        /// <returns>A name, value, pair dictionary. Notthrowing unless there is a parsing problem.</returns>
        public static Dictionary<string, string> ParseNameValuePairs(string strConnectionString, bool overwrite)
        {
            // This local dictionary is built first, so a parse error leaves the builder's existing
            // values untouched.
            Dictionary<string, string> nameValuePairs = new Dictionary<string, string>();

            // Remove any null's that the COM runtime might have given us
            string localConnectionString = strConnectionString;
            // A null input is treated as an empty string and yields an empty dictionary.
            if (localConnectionString == null) localConnectionString = "";
            localConnectionString = localConnectionString.Trim();

            string[] separator = new string[] { "|" };
            // Splitting is on '|' only, with no escaping, so a value cannot contain '|'.
            string[] NameValuePairs = localConnectionString.Split(separator[0].ToCharArray());
            foreach (string NameValuePair in NameValuePairs)
            {
                string name;
                string value;

                // Remove trailing/leading white spaces from the string
                string possNameValue = NameValuePair.Trim();

                // Empty string is a valid connection string. We skip white spaces and empty
                // strings.
                if (possNameValue.Length == 0)
                    continue;

                // Only the first '=' splits a pair, so "k=a=b" gives K → "a=b".
                int i = possNameValue.IndexOf('=');
                if (i == -1)
                {
                    // A bare word is a switch. For example, "verbose" gives VERBOSE → "TRUE".
                    name = possNameValue.ToUpper();
                    value = "TRUE"; // because this is assumed to be a switch.
                }
                else
                {
                    // Just an '=' is not allowed. Else we could have a legal case:
                    //	string = "=;a=b" 
                    //	after stop if "=" passed Dictionary.Add throws.
                    if (i == 0)
                        throw new System.ArgumentException("The strConnectionString ('" + strConnectionString + "') is invalid. It must be of the form a=b|c=d|... etc", "strConnectionString");

                    // Extract name and value
                    name = possNameValue.Substring(0, i).ToUpper();
                    // The name is not trimmed before '='. For example, the pair "c =" gives name
                    // "C " (with a trailing space) and value "", since a length of 3 is not
                    // greater than 2+1.
                    value = "";
                    if (possNameValue.Length > name.Length + 1)
                        value = possNameValue.Substring(i + 1);
                }

                // The case-insensitive duplicate check follows from upper-casing, so "a=1|A=2" is
                // a duplicate.
                if (nameValuePairs.ContainsKey(name) && !overwrite)
                {
                    throw new System.ArgumentException("The name '" + name + "' appears twice in strConnectionString ('" + strConnectionString + "') and the 'overwrite' parameter is false. ", "strConnectionString");
                }

                // When overwrite is true, the last occurrence wins.
                nameValuePairs[name] = value;

            }

            return nameValuePairs;

        }




        /// <summary>
        /// Builds the connection string. 
        /// </summary>
        /// <returns>the name value assemblyString string</returns>
        public string ConnectionString
        {
            get
            {
                string s = "";

                // An empty dictionary gives "". Parsing "" gives an empty dictionary again.
                if (NameValuePairs.Count == 0)
                    return s;

                foreach (KeyValuePair<string, string> kvp in NameValuePairs)
                {
                    if (s.Length > 0)
                        s += "|";

                    // Pairs come out in the dictionary's enumeration order, with upper-cased keys.
                    // A parsed switch is written back as "NAME=TRUE".
                    s += kvp.Key + "="+ kvp.Value;
                }

                return s;
            }
        }

    }

}
#pragma warning restore 1591
