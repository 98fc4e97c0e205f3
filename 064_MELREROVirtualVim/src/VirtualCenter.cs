/*
 * Describes one server instance. The UUID and name are fixed at construction, while the product
 * build, name and version are read from the client's ServiceContent on every access. If the About
 * block is missing, those three return null instead of throwing.
 */
using System;

namespace MELRERO.Virtual.Vim
{
    public sealed class VirtualCenter
    {
        private readonly VimClient _client;
        private readonly Guid _instanceUuid;
        private readonly string _name;

        internal VirtualCenter(VimClient client, Guid instanceUuid, string name)
        {
            _client = client;
            _name = name;
            _instanceUuid = instanceUuid;
        }

        public string InstanceName
        {
            get { return _name; }
        }

        public Guid InstanceUuid
        {
            get { return _instanceUuid; }
        }

        public string ProductBuild
        {
            get { return _client.ServiceContent.About?.Build; }
        }

        public string ProductName
        {
            get { return _client.ServiceContent.About?.Name; }
        }

        public string ProductVersion
        {
            get { return _client.ServiceContent.About?.Version; }
        }
    }
}
