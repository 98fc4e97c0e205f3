namespace MELRERO.Core.Cli {
    using System;

    /// <summary>
    /// The definition of one command line option: its name and the handler run when the option is
    /// given. The handler's shape decides what the option takes: no value, an integer or a string.
    /// The string a handler returns is the option's result and is not interpreted by the parser.
    /// </summary>
    public sealed class Argument {

        private readonly Func<String> _flagHandler;
        private readonly Func<Int32, String> _intHandler;
        private readonly Func<String, String> _stringHandler;

        /// <summary>An option without a value ("-name").</summary>
        public Argument(String name, Func<String> handler)
            : this(name) {
            Core.Argument.NotNull(handler, nameof(handler));

            _flagHandler = handler;
        }

        /// <summary>An option with an integer value ("-name 5").</summary>
        public Argument(String name, Func<Int32, String> handler)
            : this(name) {
            Core.Argument.NotNull(handler, nameof(handler));

            _intHandler = handler;
        }

        /// <summary>An option with a string value ("-name text").</summary>
        public Argument(String name, Func<String, String> handler)
            : this(name) {
            Core.Argument.NotNull(handler, nameof(handler));

            _stringHandler = handler;
        }

        private Argument(String name) {
            Core.Argument.NotNullOrEmpty(name, nameof(name));

            Name = name;
        }

        /// <summary>The option name, without prefix; matched ignoring case.</summary>
        public String Name { get; }

        /// <summary>True when the option takes a value.</summary>
        public Boolean TakesValue {
            get { return _flagHandler == null; }
        }

        /// <summary>True when the option's value must be an integer.</summary>
        public Boolean TakesInteger {
            get { return _intHandler != null; }
        }

        /// <summary>Runs the handler of an option without a value.</summary>
        internal String Invoke() {
            return _flagHandler();
        }

        /// <summary>Runs the handler with an integer value.</summary>
        internal String Invoke(Int32 value) {
            return _intHandler(value);
        }

        /// <summary>Runs the handler with a string value.</summary>
        internal String Invoke(String value) {
            return _stringHandler(value);
        }
    }
}
