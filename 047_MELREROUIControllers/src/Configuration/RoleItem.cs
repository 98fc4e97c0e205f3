/*
 * Wraps a RoleUser for display, exposing the user name and the role both as its enum value and as
 * text.
 */
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Roles;
using MELRERO.Licensing.Protect;

namespace MELRERO.UI.Controllers.Configuration
{
    public sealed class RoleItem : UniqueObject
    {
        readonly string _role;
        readonly RoleUser _roleUser;

        public RoleItem(RoleUser roleUser)
        {
            Argument.NotNull(roleUser, "roleUser");

            _roleUser = roleUser;
            // The localized role text is computed once here, not on each read of Role.
            _role = SecurityRoles.ToLocalizedString(_roleUser.Role);
        }

        public string Role { get { return _role; } }

        public Role RoleValue { get { return _roleUser.Role; } }

        public string User { get { return _roleUser.FullUserName; } }
    }
}
