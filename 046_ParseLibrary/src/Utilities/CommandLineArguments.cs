/*
 * Turns a command line into one enum command plus a dictionary of /name=value or /name:value
 * switches. Parse finds where the real arguments start, reads the command from the first of them,
 * then scans the rest for switches. Keys are stored lower-cased, and Get, GetOrDefault and Has
 * lower-case the name too, so lookups ignore case.
 */
namespace ParseLibrary.Utilities
{
    using System;
    using System.Collections.Generic;

    public class CommandLineArguments<SelectedCommand>
        where SelectedCommand : struct
    {
        public SelectedCommand Command { get; set; }
        /// <summary>
        /// Throws KeyNotFoundException when the switch was not given; use Has or GetOrDefault for
        /// optional switches.
        /// </summary>
        public string Get(string argName) => this.Values[argName.ToLower()];

        public string GetOrDefault(string argName, string defaultValue)
        {
            if (this.Has(argName))
            {
                return this.Values[argName.ToLower()];
            }
            else
            {
                return defaultValue;
            }

        }

        public bool Has(string argName) => this.Values.ContainsKey(argName.ToLower());

        public Dictionary<string, string> Values { get; set; }

        public static CommandLineArguments<SelectedCommand> Parse(string[] argTexts, bool dumpArgs = false)
        {
            var result = new CommandLineArguments<SelectedCommand>();
            result.Values = new Dictionary<string, string>();

            if (dumpArgs)
            {
                Console.WriteLine("Arguments:");

                for (int i = 0; i < argTexts.Length; ++i)
                {
                    string argText = argTexts[i];
                    Console.WriteLine(i + ": " + argText);
                }
            }

            // Skips everything up to and including an argument ending in "ParseTools.exe", so a
            // command line that repeats the executable path still starts at the command. Without
            // such an argument, parsing starts at index 0.
            int index = 0;
            bool foundParseTools = false;
            for (; index < argTexts.Length; ++index)
            {
                string argText = argTexts[index];
                if (argText.EndsWith("ParseTools.exe"))
                {
                    ++index;
                    foundParseTools = true;
                    break;
                }
            }

            if (!foundParseTools)
            {
                index = 0;
            }

            // Parses the enum without regard to case, and Enum.TryParse also accepts numeric
            // strings. An argument that names no member raises ArgumentException.
            if (!Enum.TryParse<SelectedCommand>(argTexts[index], true, out SelectedCommand command))
            {
                throw new ArgumentException("Valid command not found.");
            }

            result.Command = command;

            ++index;

            for (; index < argTexts.Length; ++index)
            {
                string argText = argTexts[index];

                // Arguments not starting with "/" are ignored, as are switches with no '=' or ':'
                // after the slash.
                if (argText.StartsWith("/"))
                {
                    int equalIndex = argText.IndexOf('=', 1);
                    int colonIndex = argText.IndexOf(':', 1);

                    // The earlier of '=' and ':' wins. "/Out:C:\x=y" splits at the first colon,
                    // giving key "out" and value "C:\x=y", so values may themselves contain either
                    // character.
                    int split = -1;
                    if (equalIndex != -1)
                    {
                        if (colonIndex == -1)
                        {
                            split = equalIndex;
                        }
                        else
                        {
                            split = Math.Min(equalIndex, colonIndex);
                        }
                    }
                    else
                    {
                        split = colonIndex;
                    }

                    if (split != -1)
                    {
                        // The key is lower-cased and the value kept verbatim; a repeated switch
                        // name makes Dictionary.Add throw ArgumentException.
                        result.Values.Add(argText.Substring(1, split - 1).ToLower(), argText.Substring(split + 1));
                    }
                }
            }

            return result;
        }
    }
}
