using System;

namespace MELRERO.AgentManagement.v30.Models
{
    /// <summary>
    /// A policy's identity and version together with its opaque contents.
    /// </summary>
    public sealed class AgentPolicy
    {
        #region Fields

        private byte[] _blob;
        private Guid _id;
        private string _name;
        private uint _version;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the blob.
        /// </summary>
        /// <value>The blob.</value>
        public byte[] Blob
        {
            // Opaque bytes; the array is stored by reference, so later edits to it change this
            // policy.
            get { return _blob; }

            set { _blob = value; }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public Guid Id
        {
            get { return _id; }

            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _name; }

            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        [CLSCompliant(false)]
        public uint Version
        {
            // uint, so versions never go below zero; the attribute is needed because uint is not
            // CLS-compliant.
            get { return _version; }

            set { _version = value; }
        }

        #endregion Properties
    }
}
