namespace MELRERO.Data.Services.Configuration
{
    using System;
    using MELRERO.Core;

    /// <summary>
    /// Represents configuration settings that are related to the PKI system.
    /// </summary>
    public sealed class PkiSettings
    {
        private const string RenewRootCertAttachmentUid = "Pki.RenewRootCertificateAttachmentUid";
        private const string RootCertCommittedOn = "Pki.RootCertificateCommittedOn";

        private Guid _renewRootCertAttachmentUid;
        private DateTime _rootCertificateCommittedOn;

        /// <summary>
        /// Initializes a new instance of the <see cref="PkiSettings"/> class.
        /// </summary>
        public PkiSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PkiSettings"/> from the specified properties.
        /// </summary>
        /// <param name="properties">A <see cref="PropertyBag"/> containing properties used for initialization.</param>
        public PkiSettings( PropertyBag properties )
        {
            // Missing keys load as Guid.Empty and DateTime.MinValue, the same values ToPropertyBag
            // treats as unset.
            Argument.NotNull( properties, "properties" );

            _renewRootCertAttachmentUid = properties.SelectValue( RenewRootCertAttachmentUid, Guid.Empty );
            _rootCertificateCommittedOn = properties.SelectValue( RootCertCommittedOn, DateTime.MinValue );
        }

        /// <summary>
        /// Gets or sets the attachment UID for a file to be committed into an Attachment.
        /// </summary>
        public Guid RenewRootCertificateAttachmentUid
        {
            get { return _renewRootCertAttachmentUid; }
            set { _renewRootCertAttachmentUid = value; }
        }

        /// <summary>
        /// Gets or sets when the root certificate was committed.
        /// </summary>
        public DateTime RootCertificateCommittedOn
        {
            get { return _rootCertificateCommittedOn; }
            set { _rootCertificateCommittedOn = value; }
        }

        /// <summary>
        /// Returns a new <see cref="MELRERO.Core.PropertyBag"/> that represents the current property set.
        /// </summary>
        public PropertyBag ToPropertyBag()
        {
            PropertyBag result = new PropertyBag();

            // Guid.Empty marks no pending attachment and is not stored.
            if ( _renewRootCertAttachmentUid != Guid.Empty )
            {
                result.AddOrUpdate( RenewRootCertAttachmentUid, _renewRootCertAttachmentUid );
            }

            // DateTime.MinValue marks "never committed"; the comparison ignores Kind, so any
            // MinValue is omitted.
            if ( _rootCertificateCommittedOn != DateTime.MinValue )
            {
                result.AddOrUpdate( RootCertCommittedOn, _rootCertificateCommittedOn );
            }

            return result;
        }
    }
}
