using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// Reference to a result held elsewhere, with a digest for checking its contents.
    /// </summary>
    public sealed class ResultRef
    {
        #region Fields

        private byte[] _digest;
        private string _digestAlgorithm;
        private Guid _uid;
        private Uri _uri;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the digest.
        /// </summary>
        /// <value>The digest.</value>
        public byte[] Digest
        {
            // Digest and DigestAlgorithm belong together; nothing checks the name or the digest
            // length.
            get { return _digest; }

            set { _digest = value; }
        }

        /// <summary>
        /// Gets or sets the digest algorithm.
        /// </summary>
        /// <value>The digest algorithm.</value>
        public string DigestAlgorithm
        {
            get { return _digestAlgorithm; }

            set { _digestAlgorithm = value; }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Uid
        {
            get { return _uid; }

            set { _uid = value; }
        }

        /// <summary>
        /// Gets or sets the URI.
        /// </summary>
        /// <value>The URI.</value>
        public Uri Uri
        {
            get { return _uri; }

            set { _uri = value; }
        }

        #endregion Properties
    }
}
