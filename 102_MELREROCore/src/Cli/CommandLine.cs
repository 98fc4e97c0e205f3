namespace MELRERO.Core.Cli {
    using System;
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// Command line helpers.
    /// </summary>
    public static class CommandLine {

        /// <summary>
        /// Splits a command line into arguments by the Windows rules (CommandLineToArgvW):
        /// whitespace separates arguments outside quotes; a double quote starts or ends a quoted
        /// part; "" inside a quoted part is a literal quote; 2n backslashes before a quote give n
        /// backslashes and the quote acts, 2n+1 give n backslashes and a literal quote; other
        /// backslashes are literal. Null or blank text gives no arguments.
        /// </summary>
        public static String[] ToArgs(String commandLine) {
            var args = new List<String>();

            if (commandLine == null) {
                return args.ToArray();
            }

            var current = new StringBuilder();
            Boolean inQuotes = false;
            Boolean hasArgument = false;
            Int32 i = 0;

            while (i < commandLine.Length) {
                Char c = commandLine[i];

                if (c == '\\') {
                    Int32 backslashes = 0;

                    while (i < commandLine.Length && commandLine[i] == '\\') {
                        backslashes++;
                        i++;
                    }

                    if (i < commandLine.Length && commandLine[i] == '"') {
                        current.Append('\\', backslashes / 2);

                        if (backslashes % 2 == 1) {
                            current.Append('"');
                            i++;
                        }
                    }
                    else {
                        current.Append('\\', backslashes);
                    }

                    hasArgument = true;
                    continue;
                }

                if (c == '"') {
                    if (inQuotes && i + 1 < commandLine.Length && commandLine[i + 1] == '"') {
                        current.Append('"');
                        i += 2;
                    }
                    else {
                        inQuotes = !inQuotes;
                        i++;
                    }

                    hasArgument = true;
                    continue;
                }

                if (!inQuotes && Char.IsWhiteSpace(c)) {
                    if (hasArgument) {
                        args.Add(current.ToString());
                        current.Clear();
                        hasArgument = false;
                    }

                    i++;
                    continue;
                }

                current.Append(c);
                hasArgument = true;
                i++;
            }

            if (hasArgument) {
                args.Add(current.ToString());
            }

            return args.ToArray();
        }
    }
}
