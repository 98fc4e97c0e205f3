/*
 * Tracks pending changes to role assignments in memory so they can be saved in one pass. The list
 * keeps every user that was loaded or added. Deleting a user that is already stored only sets its
 * Delete flag, and the find and listing methods skip flagged users. The internal Select methods
 * hand SecurityRoles.SaveAsync the deleted, new and dirty users to write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data.Protect.Roles;

namespace MELRERO.Licensing.Protect
{
    public sealed class RoleAssignmentState
    {
        private readonly List<RoleUser> _state = new List<RoleUser>();

        public RoleAssignmentState(IEnumerable<RoleUser> users)
        {
            Argument.NotNull(users, nameof(users));

            _state.AddRange(users);
        }

        /// <summary>
        /// There is no duplicate check, so adding the same user twice leaves two entries, and the
        /// find methods return the first.
        /// </summary>
        public void Add(RoleUser user)
        {
            Argument.NotNull(user, nameof(user));

            _state.Add(user);
        }

        public void Delete(RoleUser user)
        {
            Argument.NotNull(user, nameof(user));

            // A new user was never stored, so it is dropped outright and never reaches SelectNew.
            // A stored user is only flagged, to be removed on save.
            if (user.IsNew)
            {
                _state.Remove(user);
            }
            else
            {
                user.Delete = true;
            }
        }

        public RoleUser FindByFullUserName(string fullUserName)
        {
            Argument.NotNull(fullUserName, nameof(fullUserName));

            // The match ignores case. First throws InvalidOperationException when no live user
            // matches, unlike FindUser, which returns null.
            RoleUser roleUser =
                _state
                    .Where(r => r.Delete == false)
                    .First(u => string.Equals(u.FullUserName, fullUserName, StringComparison.OrdinalIgnoreCase));
            return roleUser;
        }

        public RoleUser FindUser(string domain, string userName)
        {
            Argument.NotNull(domain, nameof(domain));
            Argument.NotNull(userName, nameof(userName));

            RoleUser roleUser =
                _state
                    .Where(r => r.Delete == false)
                    .FirstOrDefault(
                        u =>
                            string.Equals(u.Domain, domain, StringComparison.OrdinalIgnoreCase) &&
                            string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
            return roleUser;
        }

        public bool IsAdministratorCountZero()
        {
            // Returns true when no non-deleted administrator remains, including when the list is
            // empty.
            return _state.Any(
                role =>
                    role.Delete == false &&
                    role.Role == Role.Administrator) == false;
        }

        public IReadOnlyList<RoleUser> SelectRoleUsers()
        {
            return _state.Where(r => r.Delete == false).ToArray();
        }

        /// <summary>
        /// These are deferred queries over the live list, so they reflect every change made before
        /// they are enumerated.
        /// </summary>
        internal IEnumerable<RoleUser> SelectDeleted()
        {
            return _state.Where(r => r.Delete);
        }

        internal IEnumerable<RoleUser> SelectNew()
        {
            return _state.Where(r => r.IsNew);
        }

        internal IEnumerable<RoleUser> SelectUpdated()
        {
            return _state.Where(r => r.IsDirty);
        }
    }
}
