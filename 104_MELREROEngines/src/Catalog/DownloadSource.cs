using System;

using MELRERO.Core.Security;

namespace MELRERO.Engines.Catalog
{
    /// <summary>
    /// A place files are downloaded from instead of their own address: a custom folder or a
    /// distribution server, with the credential it needs (null for none).
    /// </summary>
    public sealed class DownloadSource
    {
        public DownloadSource(string name, Uri location, Credential credential)
        {
            Name = name;
            Location = location ?? throw new ArgumentNullException(nameof(location));
            Credential = credential;
        }

        public string Name { get; }

        public Uri Location { get; }

        public Credential Credential { get; }
    }
}
