using MELRERO.Core;
using MELRERO.Core.DirectoryServices;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines.MachineResolver;
using System.Collections.Generic;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Everything about an organizational unit we need to pass around to import it.
    /// </summary>
    public sealed class OrganizationalUnit
    {
        /// <summary>
        /// Credential and IncludeChildUnits stay at their defaults (null and false) unless the
        /// public constructor is used.
        /// </summary>
        private readonly UserCredential _credential;
        private readonly string _escapedDistinguishedName;
        private readonly string _escapedName;
        private readonly bool _includeChildUnits;
        private readonly IReadOnlyList<ResolvableMachine> _memberMachines;

        /// <summary>
        /// This constructor is called when the organization unit has undergone conversion from a domain when importing.
        /// </summary>
        internal OrganizationalUnit(string escapedName, string escapedDistinguishedName, IReadOnlyList<ResolvableMachine> memberMachines)
            : this(escapedName, escapedDistinguishedName)
        {
            // Only this constructor sets member machines. In every other form MemberMachines is
            // null.
            _memberMachines = memberMachines;
        }

        /// <summary>
        /// This constructor is called when we are loading an exported order (via Export/Import or CID via Provisioning).
        /// </summary>
        public OrganizationalUnit(string escapedName, string escapedDistinguishedName, UserCredential credential, bool includeChildUnits, bool autoEscapeBackslash)
            : this(escapedName, escapedDistinguishedName, autoEscapeBackslash)
        {
            _credential = credential;
            _includeChildUnits = includeChildUnits;
        }

        /// <summary>
        /// This constructor is called when importing the Selectable Organizational Unit.
        /// </summary>
        internal OrganizationalUnit(string escapedName, string escapedDistinguishedName)
            : this(escapedName, escapedDistinguishedName, autoEscapeBackslash: true)
        {
        }

        private OrganizationalUnit(string escapedName, string escapedDistinguishedName, bool autoEscapeBackslash)
        {
            // Only the distinguished name is required. The escaped name may be null.
            Argument.NotNull(escapedDistinguishedName, nameof(escapedDistinguishedName));
            _escapedName = escapedName;
            // Each "/" becomes "\/". For example, "OU=A/B" becomes "OU=A\/B". Passing a name that
            // is already escaped with autoEscapeBackslash true escapes the slashes again.
            _escapedDistinguishedName = autoEscapeBackslash ? escapedDistinguishedName.Replace("/", "\\/") : escapedDistinguishedName;
        }

        /// <summary>
        /// Gets the credential that will be used to access the organizational unit.
        /// </summary>
        public UserCredential Credential => _credential;

        public string EscapedDistinguishedName => _escapedDistinguishedName;

        public string EscapedName => _escapedName;

        /// <summary>
        /// Gets a component value indicating whether the organizational unit is being imported as a root domain.
        /// </summary>
        public bool IncludeChildUnits => _includeChildUnits;

        public IReadOnlyList<ResolvableMachine> MemberMachines => _memberMachines;

        /// <summary>
        /// Replaces the escaped name text inside the distinguished name with its unescaped form.
        /// Every occurrence of that text is replaced, not only the first.
        /// </summary>
        public string UnescapedDistinguishedName => _escapedDistinguishedName.Replace(EscapedName, UnescapedName);

        public string UnescapedName => DistinguishedName.Unescape(_escapedName);

        public override string ToString()
        {
            return UnescapedDistinguishedName;
        }
    }
}
