using System;

using MELRERO.Agent.Common;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>Container item for a cloud console.</summary>
    /// <seealso cref="ST.BusinessObjects.UniqueObject"/>
    public sealed class CloudConsoleItem : UniqueObject
    {
        private readonly RegisteredConsole _console;
        private readonly DateTime? _lastSync;
        private readonly long _usagePercent;

        /// <summary>Creates a new cloud console item.</summary>
        /// <param name="console">Source item.</param>
        internal CloudConsoleItem(RegisteredConsole console)
        {
            _console = console;
            // The value is truncated by integer division; for example 37 of 200 gives 3700 / 200 =
            // 18. A MaxStorageAllowed of 0 throws DivideByZeroException, and console is
            // dereferenced here with no null check.
            _usagePercent = console.CurrentStorageUsage * 100 / console.MaxStorageAllowed;
            DateTime? v = _console.ConsoleInformation.LastSynchronizedOn;
            // A console that has never synchronized keeps a null LastSync.
            _lastSync = v?.ToLocalTime();
        }

        /// <summary>Gets the identifier of this console.</summary>
        public Guid ConsoleId => _console.ConsoleInformation.ConsoleId.ConsoleId;

        /// <summary>Gets the name of this console.</summary>
        public string ConsoleName => _console.ConsoleInformation.FriendlyName;
        
        /// <summary>Gets the version of this console.</summary>
        public Version ConsoleVersion => _console.ConsoleInformation.Version;
        
        /// <summary>Gets the number of agents registered with this console.</summary>
        public long InUseCount => _console.RegisteredAgents;

        /// <summary>Gets the last date/time that the console synchronized (local time).</summary>
        public DateTime? LastSync => _lastSync;
        
        /// <summary>Gets the number of provisional agents of this console.</summary>
        public long ProvisionalCount => _console.ProvisionalAgents;
        
        /// <summary>Gets the percentage of usage of this console.</summary>
        public long UsagePercent => _usagePercent;
    }
}
