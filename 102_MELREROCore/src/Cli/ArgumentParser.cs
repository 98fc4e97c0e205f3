namespace MELRERO.Core.Cli {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Parses command line arguments against option definitions when constructed, running each
    /// option's handler in command line order. Rules:
    /// <list type="bullet">
    /// <item>An option is "-name" or "/name"; names match the definitions ignoring case.</item>
    /// <item>An option with a value takes it inline ("-name:value" or "-name=value") or else from
    /// the next argument, whatever that argument looks like ("-name value").</item>
    /// <item>An integer value is parsed with the invariant culture.</item>
    /// <item>An unknown option, an argument that is no option, a missing value, a value given to
    /// an option without one, or a value that is no integer is an error: it is recorded in
    /// <see cref="ArgumentMessages"/>, its handler is not run, and parsing goes on with the next
    /// argument.</item>
    /// <item>Exceptions thrown by handlers are not caught.</item>
    /// </list>
    /// </summary>
    public sealed class ArgumentParser {

        private readonly List<String> _messages = new List<String>();

        /// <summary>Parses all the arguments.</summary>
        public ArgumentParser(Argument[] definitions, String[] args)
            : this(definitions, args, 0) {
        }

        /// <summary>Parses the arguments from <paramref name="startIndex"/> on.</summary>
        public ArgumentParser(Argument[] definitions, String[] args, Int32 startIndex) {
            Core.Argument.NotNull(definitions, nameof(definitions));
            Core.Argument.NotNull(args, nameof(args));
            Core.Argument.Nonnegative(startIndex, nameof(startIndex));

            Parse(definitions, args, startIndex);
        }

        /// <summary>True when any argument was in error.</summary>
        public Boolean ArgumentErrorsFound {
            get { return _messages.Count != 0; }
        }

        /// <summary>The error messages, one a line; empty when there is none.</summary>
        public String ArgumentMessages {
            get { return String.Join(Environment.NewLine, _messages); }
        }

        private void Parse(Argument[] definitions, String[] args, Int32 startIndex) {
            for (Int32 index = startIndex; index < args.Length; index++) {
                String arg = args[index];

                if (String.IsNullOrEmpty(arg) || (arg[0] != '-' && arg[0] != '/') || arg.Length == 1) {
                    AddMessage("Unexpected argument '{0}'.", arg);
                    continue;
                }

                String name = arg.Substring(1);
                String value = null;
                Int32 separator = name.IndexOfAny(new[] { ':', '=' });

                if (separator >= 0) {
                    value = name.Substring(separator + 1);
                    name = name.Substring(0, separator);
                }

                Argument definition = definitions.FirstOrDefault(candidate => candidate != null && String.Equals(candidate.Name, name, StringComparison.OrdinalIgnoreCase));

                if (definition == null) {
                    AddMessage("Unknown option '{0}'.", arg);
                    continue;
                }

                if (!definition.TakesValue) {
                    if (value != null) {
                        AddMessage("Option '{0}' does not take a value.", name);
                        continue;
                    }

                    definition.Invoke();
                    continue;
                }

                if (value == null) {
                    if (index + 1 >= args.Length) {
                        AddMessage("Option '{0}' requires a value.", name);
                        continue;
                    }

                    value = args[++index];
                }

                if (definition.TakesInteger) {
                    Int32 number;

                    if (!Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)) {
                        AddMessage("Option '{0}' requires an integer value, not '{1}'.", name, value);
                        continue;
                    }

                    definition.Invoke(number);
                }
                else {
                    definition.Invoke(value);
                }
            }
        }

        private void AddMessage(String format, params Object[] args) {
            _messages.Add(String.Format(CultureInfo.CurrentCulture, format, args));
        }
    }
}
