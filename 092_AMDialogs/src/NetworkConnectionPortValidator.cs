/*
 * Validates port lists such as "80,443,2001-10000", in which ? and * act as digit wildcards.
 * IsValidPortString first requires the whole text to consist of digits, ?, *, '-' and ','. It then
 * checks each comma-separated item as a single port or a two-part range, stopping at the first
 * failure.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace AM.Dialogs
{
    internal static class NetworkConnectionPortValidator
    {
        /// <summary>
        /// These are inclusive bounds, applied to each single port and to both ends of a range.
        /// </summary>
        private const int MaxPort = 65535;
        private const int MinPort = 0;

        public static bool IsValidPortString(string ports)
        {
            bool val = true;
            // Empty input skips every check and is reported as valid.
            if (ports.Length > 0)
            {
                //Phone and Port numbers
                var regexPattern = @"([0-9?*\-,]+)";

                val = !ports.Contains("\"");
                if (val)
                {
                    val = IsValidPortString(ports, regexPattern);
                }
                if (val)
                {
                    // Check that the port numbers are held between 0 and 65535
                    char[] sep2 = new[] { ',' };
                    // An empty item, as in "80,,90" or from a trailing comma, fails the conversion
                    // below and makes the whole string invalid.
                    var splits = ports.Split(sep2);
                    foreach (var str in splits)
                    {
                        if (str.Contains("-")) // its a range of port numbers
                        {
                            char[] sep = new[] { '-' };
                            var portRange = str.Split(sep);
                            // it contains a '-' but no number or is formed incorrectly report an error
                            if (portRange.Length != 2)
                            {
                                // Text such as "1-2-3" splits into three parts and fails here.
                                val = false;
                            }

                            if (val)
                            {
                                //2001-10000
                                try
                                {
                                    String start = portRange[0];
                                    String end = portRange[1];

                                    // Wildcards count as 0, so "1?-2*" is checked as the range 10
                                    // to 20.
                                    start = start.Replace('?', '0');
                                    start = start.Replace('*', '0');
                                    end = end.Replace('?', '0');
                                    end = end.Replace('*', '0');

                                    int p1 = Convert.ToInt32(start, NumberFormatInfo.InvariantInfo);
                                    int p2 = Convert.ToInt32(end, NumberFormatInfo.InvariantInfo);

                                    val = p1 >= MinPort && !(p1 > MaxPort);
                                    val &= p2 >= MinPort && !(p2 > MaxPort);

                                    // The start must be strictly below the end, so "80-80" and
                                    // "90-80" both fail.
                                    val &= p1 < p2; //Range validation start - end
                                }
                                catch (Exception ex)
                                {
                                    // An empty side, as in "-80", or a number too large for Int32,
                                    // throws during conversion and ends up here.
                                    val = false;
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                // Does not contain a range of numbers, test for valid port number
                                var port = Convert.ToInt32(str.Replace('?', '0').Replace('*', '0'), NumberFormatInfo.InvariantInfo);
                                val = port >= MinPort && !(port > MaxPort);
                            }
                            catch (Exception ex)
                            {
                                val = false;
                            }
                        }

                        if (val == false)
                        {
                            break;
                        }
                    }
                }
            }
            return val;
        }

        private static bool IsValidPortString(string path, string regexPattern)
        {
            var val = Regex.IsMatch(path, regexPattern);
            if (val)
            {
                // The first match must cover the entire input, so a disallowed character anywhere
                // makes the check fail.
                val = Regex.Match(path, regexPattern).Value.Equals(path);
            }
            return val;
        }
    }
}
