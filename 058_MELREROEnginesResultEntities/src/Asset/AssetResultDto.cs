/*
 * Carries one machine's asset scan output as a serializable contract: arrays of detected devices
 * and detected software, added on top of the MachineResult members.
 */
namespace MELRERO.Engines.ResultEntities.Asset
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Asset",
        Name = @"AssetResult")]
    public sealed class AssetResultDto : MachineResult
    {
        /// <summary>
        /// Both arrays start null and stay null until assigned; the data contract serializer writes
        /// a null array as a nil element, not as an empty one.
        /// </summary>
        private DeviceDto[] _devices;
        private SoftwareDto[] _software;

        [DataMember]
        public DeviceDto[] DetectedDevices
        {
            get => this._devices;
            set => this._devices = value;
        }

        [DataMember]
        public SoftwareDto[] DetectedSoftware
        {
            get => _software;
            set => _software = value;
        }
    }
}
