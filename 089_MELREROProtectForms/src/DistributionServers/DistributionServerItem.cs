/*
 * Wraps a DistributionServer as a display row for lists and combo boxes. The constructor works out
 * every shown value once: the two paths, and a key image plus credential name for each of the
 * synchronize and client credentials. Later changes to the wrapped server are not reflected in
 * these values. Id and UniqueId let keyed controls find a row by the server's id.
 */
using DevExpress.Utils.Svg;
using MELRERO.Core;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.DistributionServers
{
    internal sealed class DistributionServerItem : IKeyedType<int>
    {
        private readonly string _clientPath;
        private readonly DistributionServer _data;
        private readonly string _displayText;
        private readonly string _synchronizePath;

        /// <summary>
        /// These defaults, a gray key and the "None" text, remain for a credential unless the
        /// constructor finds the server has that credential.
        /// </summary>
        private readonly SvgImage _clientCredentialImage = SvgImages.KeyGray;
        private readonly string _clientCredentialName = FormResources.None;
        private readonly SvgImage _synchronizeCredentialImage = SvgImages.KeyGray;
        private readonly string _synchronizeCredentialName = FormResources.None;

        internal DistributionServerItem(DistributionServer data)
        {
            _data = data;
            _displayText = _data.Name;
            // Both addresses are turned from URIs into path text here, once, so the grid's getters
            // do no conversion.
            _synchronizePath = UI.Controllers.Configuration.DistributionServerController.UriToPath(_data.SynchronizePath);
            _clientPath = UI.Controllers.Configuration.DistributionServerController.UriToPath(_data.ClientAddress);

            // When a credential exists, its image becomes the normal key and its name is shown.
            // Synchronize and client credentials are checked separately, so a server can show one
            // key gray and the other not.
            if (_data.HasSynchronizeCredentials)
            {
                _synchronizeCredentialImage = SvgImages.Key;
                _synchronizeCredentialName = SynchronizeCredential.Name;
            }

            if (_data.HasClientCredentials)
            {
                _clientCredentialImage = SvgImages.Key;
                _clientCredentialName = _data.ClientCredential.Name;
            }
        }

        public string AutoSync => _data.AutoSync.ToYesNo();

        public SvgImage ClientCredentialImage => _clientCredentialImage;

        public string ClientCredentialName => _clientCredentialName;

        public string ClientPath => _clientPath;

        public DistributionServer Data => _data;

        public int Id => _data.Id;

        public bool IsSynchronized => _data.IsSynchronized;

        public string Name => _data.Name;

        public EnvelopedCmsUserCredential SynchronizeCredential => _data.SynchronizeCredential;

        public SvgImage SynchronizeCredentialImage => _synchronizeCredentialImage;

        public string SynchronizeCredentialName => _synchronizeCredentialName;

        public string SynchronizePath => _synchronizePath;

        /// <summary>
        /// Combo boxes show this text. It is the server name as it was when the item was built, not
        /// the current value of Name.
        /// </summary>
        public override string ToString()
        {
            return _displayText;
        }

        #region IKeyedType< int > Members

        /// <summary>
        /// The keyed-type contract uses the server id as the unique key, so two items wrapping the
        /// same server count as the same key.
        /// </summary>
        public int UniqueId => Id;

        #endregion IKeyedType< int > Members
    }
}
