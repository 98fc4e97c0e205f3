/*
 * Reports one installed bundle from a hypervisor scan: the bulletin and bundle identifiers and
 * whether the install succeeded.
 */
namespace MELRERO.Engines.ResultEntities.HypervisorPatch
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/HypervisorPatch",
        Name = @"InstalledBundle")]
    public sealed class InstalledBundleDto
    {
        private string _bulletinId;
        private string _bundleId;
        /// <summary>
        /// Defaults to false, so a result whose flag was never set reads as a failed install.
        /// </summary>
        private bool _success;

        [DataMember]
        public string BulletinId
        {
            get => this._bulletinId;
            set => this._bulletinId = value;
        }

        [DataMember]
        public string BundleId
        {
            get => this._bundleId;
            set => this._bundleId = value;
        }

        [DataMember]
        public bool Success
        {
            get => _success;
            set => _success = value;
        }
    }
}
