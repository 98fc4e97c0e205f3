/*
 * Checks a port list typed into the established-connection page, such as "80,443,1000-2000" or
 * "8?". An empty string counts as valid, and a list containing a double quote is rejected. The
 * public method first checks that only digits, '?', '*', '-' and ',' appear. It then checks each
 * comma-separated entry as a single port or as a range.
 */
using System;
using System.Text.RegularExpressions;

namespace EMConditions.Client.Controllers
{
    internal static class NetworkConnectionPortValidator
    {
        /// <summary>
        /// Ports and both ends of a range must fall within 0..65535 inclusive.
        /// </summary>
        private static readonly int MaxPort = 65535;
        private static readonly int MinPort = 0;

        public static bool IsValidPortString(string ports)
        {
            bool valid = true;

            // An empty string skips every check, so it stays valid.
            if (ports.Length > 0)
            {
                string regexPattern = @"([0-9?*\-,]+)";

                //  quote characters aren't allowed.
                valid = !ports.Contains("\"");

                if (valid)
                    valid = IsValidPortString(ports, regexPattern);

                if (valid)
                {
                    // Each entry is checked on its own. A trailing comma, as in "80,", leaves an
                    // empty entry, which fails the conversion.
                    string[] portArray = ports.Split(',');
                    foreach (string port in portArray)
                    {
                        //  Treat port ranges specially.
                        if (port.Contains("-"))
                        {
                            string[] range = port.Split('-');
                            // "1-2-3" splits into three parts and is rejected. "-5" gives an empty
                            // start, which fails the conversion.
                            valid = range.Length == 2;
                            if (valid)
                            {
                                try
                                {
                                    // Convert Pattern matching characters to zeroes
                                    string start = range[0];
                                    // Wildcards count as zero for the range test, so "8?" is
                                    // checked as 80 and "6553*" as 65530.
                                    start = start.Replace('?', '0');
                                    start = start.Replace('*', '0');

                                    string end = range[1];
                                    end = end.Replace('?', '0');
                                    end = end.Replace('*', '0');


                                    int start_port = Convert.ToInt32(start);
                                    int end_port = Convert.ToInt32(end);
                                    valid = (start_port >= MinPort && start_port <= MaxPort);
                                    valid &= (end_port >= MinPort && end_port <= MaxPort);
                                    // The range must be strictly increasing, so "80-80" and
                                    // "2000-1000" both fail.
                                    valid &= start_port < end_port;
                                }
                                catch (Exception)
                                {
                                    // Empty or too-long numbers, for example "99999999999", make
                                    // Convert.ToInt32 throw, and this marks the list invalid.
                                    valid = false;
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // convert Pattern matching character to zeroes
                                string port_number = port;
                                port_number = port_number.Replace('?', '0');
                                port_number = port_number.Replace('*', '0');

                                //  This value should be in the range 
                                int i = Convert.ToInt32(port_number);
                                valid = (i >= MinPort && i <= MaxPort);
                            }
                            catch (Exception)
                            {
                                valid = false;
                            }
                        }
                        // Checking stops at the first bad entry, so one failure makes the whole
                        // list invalid.
                        if (!valid)
                            break;
                    }
                }
            }

            return valid;
        }

        private static bool IsValidPortString(string path, string regexPattern)
        {
            bool valid = Regex.IsMatch(path, regexPattern);
            if (valid)
                valid = Regex.Match(path, regexPattern).Value.CompareTo(path) == 0;

            return valid;
        }
    }
}
