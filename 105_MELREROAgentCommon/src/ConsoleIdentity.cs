/*
 * Console identities with value equality: the base compares console ids, and the company subclass
 * also compares company ids through the EqualsCore hook.
 */
using System;

namespace MELRERO.Agent.Common
{
    /// <summary>Identifies a console by its unique id.</summary>
    public class ConsoleIdentity : IEquatable<ConsoleIdentity>
    {
        private readonly Guid _consoleId;

        public ConsoleIdentity(Guid consoleId)
        {
            if (consoleId == Guid.Empty)
                throw new ArgumentException("The console id must not be empty.", nameof(consoleId));
            _consoleId = consoleId;
        }

        public Guid ConsoleId => _consoleId;

        /// <summary>
        /// Exact type match is checked first, so a base identity never equals a company one with
        /// the same console id, and EqualsCore may cast safely.
        /// </summary>
        public bool Equals(ConsoleIdentity other) => other != null && other.GetType() == GetType() && other._consoleId == _consoleId && EqualsCore(other);

        public override bool Equals(object obj) => Equals(obj as ConsoleIdentity);

        public override int GetHashCode() => _consoleId.GetHashCode();

        public override string ToString() => _consoleId.ToString();

        protected virtual bool EqualsCore(ConsoleIdentity other) => true;
    }

    /// <summary>A console identity qualified by the company that owns the console.</summary>
    public sealed class CompanyConsoleIdentity : ConsoleIdentity
    {
        private readonly Guid _companyId;

        public CompanyConsoleIdentity(Guid companyId, Guid consoleId)
            : base(consoleId)
        {
            // The company id is not checked, so Guid.Empty is accepted here though the console id
            // may not be empty.
            _companyId = companyId;
        }

        public Guid CompanyId => _companyId;

        /// <summary>
        /// The cast holds because Equals has already checked that both objects have the same type.
        /// </summary>
        protected override bool EqualsCore(ConsoleIdentity other) => ((CompanyConsoleIdentity)other)._companyId == _companyId;

        public override int GetHashCode() => base.GetHashCode() ^ _companyId.GetHashCode();

        public override string ToString() => _companyId + "/" + ConsoleId;
    }
}
