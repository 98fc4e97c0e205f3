/*
 * Wraps a ConsoleIdentityAccessor so callers see a console's numeric Id, Uid, Name and
 * Description, with Name and Description writable through to the accessor that
 * DbConsoleIdentityRepository saves. A new identity comes from the public constructor; identities
 * read from the database come through Bind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Protect.Console.DbAccess;

namespace MELRERO.Data.Protect.Console
{
    public sealed class ConsoleIdentity
    {
        private readonly ConsoleIdentityAccessor _accessor;

        private ConsoleIdentity(ConsoleIdentityAccessor accessor)
        {
            _accessor = accessor;
        }

        public ConsoleIdentity(Guid uid, string name, string description)
        {
            // The uid is passed to Argument.NotEmpty and the name to Argument.NotNull; description
            // gets no check and may be null.
            Argument.NotEmpty(uid, nameof(uid));
            Argument.NotNull(name, nameof(name));

            // An identity built here has ConsoleID -1, since no database row has supplied one;
            // only identities bound from stored accessors carry a stored Id.
            _accessor = new ConsoleIdentityAccessor
            {
                ConsoleID = -1,
                ConsoleUID = uid,
                ConsoleName = name,
                ConsoleDesc = description
            };
        }

        internal ConsoleIdentityAccessor Accessor
        {
            get { return _accessor; }
        }

        public string Description
        {
            get { return _accessor.ConsoleDesc; }
            set { _accessor.ConsoleDesc = value; }
        }

        public int Id
        {
            get { return _accessor.ConsoleID; }
        }

        public string Name
        {
            get { return _accessor.ConsoleName; }
            set { _accessor.ConsoleName = value; }
        }

        public Guid Uid
        {
            get { return _accessor.ConsoleUID; }
        }

        /// <summary>
        /// Null in, null out, so a missing row becomes a null identity.
        /// </summary>
        internal static ConsoleIdentity Bind(ConsoleIdentityAccessor accessor)
        {
            return accessor == null ? null : new ConsoleIdentity(accessor);
        }

        internal static ConsoleIdentity[] Bind(IList<ConsoleIdentityAccessor> accessors)
        {
            // Wraps every element, so an empty list gives an empty array.
            return accessors.Select(accessor => new ConsoleIdentity(accessor)).ToArray();
        }
    }
}
