using System;
using System.Collections.Generic;

using MELRERO.Agent.Common;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>Model to pair a list of policies with a console.</summary>
    public sealed class CloudConsolePolicyModel
    {
        /// <summary>
        /// The console and its policy list are kept as passed; the list is the one returned for
        /// that console's id.
        /// </summary>
        private readonly ConsoleInformation _console;
        private readonly IReadOnlyList<PolicySelection> _policies;

        /// <summary>Creates a new model.</summary>
        /// <param name="console">Console with the policies.</param>
        /// <param name="policies">Policies for the console.</param>
        internal CloudConsolePolicyModel(ConsoleInformation console, IReadOnlyList<PolicySelection> policies)
        {
            _console = console;
            _policies = policies;
        }

        /// <summary>Gets the console units for this policy listing.</summary>
        public ConsoleInformation Console => _console;

        /// <summary>Gets the list of policies for the console.</summary>
        public IReadOnlyList<PolicySelection> Policies => _policies;
    }
}
