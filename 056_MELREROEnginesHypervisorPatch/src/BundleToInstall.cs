/*
 * Records one bundle chosen for installation, keyed by bulletin id, bundle id and download URL,
 * with a Success flag that callers can change after construction.
 */
namespace MELRERO.Engines.HypervisorPatch
{
    public sealed class BundleToInstall
    {
        private readonly string _bulletinId;
        private readonly string _bundleId;
        private readonly string _bundleUrl;
        private bool _success;

        public BundleToInstall(string bulletinId, string bundleId, string bundleUrl)
        {
            _bulletinId = bulletinId;
            _bundleId = bundleId;
            _bundleUrl = bundleUrl;
            // Success starts true, so a bundle counts as successful until something sets it to
            // false.
            _success = true;
        }

        public string BulletinId
        {
            get { return _bulletinId; }
        }

        public string BundleId
        {
            get { return _bundleId; }
        }

        public string BundleUrl
        {
            get { return _bundleUrl; }
        }

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
    }
}
