/*
 * Common data for assembly-level step declarations. Id orders the steps and picks their group, as
 * SqlResourceManager filters them: 11 to 100 for database creation, above 100 for upgrades. From
 * and To bound the versions an upgrade step covers, and Cost adds to the progress total.
 */
using System;

namespace MELRERO.Data.SchemaInstaller
{
    internal abstract class SqlResourceAttribute : Attribute
    {
        private readonly int _cost;
        private readonly Version _from;
        private readonly int _id;
        private readonly int _messageId;
        private readonly Version _to;

        protected SqlResourceAttribute(int id, string from, string to, int cost, int messageId)
        {
            _cost = cost;
            _id = id;
            _messageId = messageId;
            // Parsed once here, so a malformed version string throws when the attributes are
            // loaded through GetCustomAttributes.
            _from = Version.Parse(from);
            _to = Version.Parse(to);
        }

        protected SqlResourceAttribute(int id, string from, string to, int cost) : this(id, from, to, cost, -1)
        {
        }

        internal int Cost
        {
            get { return _cost; }
        }

        internal Version From
        {
            get { return _from; }
        }

        internal int Id
        {
            get { return _id; }
        }

        internal int MessageId
        {
            get { return _messageId; }
        }

        internal Version To
        {
            get { return _to; }
        }
    }
}
