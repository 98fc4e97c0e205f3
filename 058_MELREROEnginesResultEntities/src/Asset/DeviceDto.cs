/*
 * Describes one detected device: a class string, a short instance number and the asset values read
 * from it.
 */
namespace MELRERO.Engines.ResultEntities.Asset
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Asset",
        Name = @"Device")]
    public sealed class DeviceDto
    {
        private string _description;
        private short _instance;
        private AssetValueDto[] _values;

        [DataMember]
        public AssetValueDto[] AssetValues
        {
            get => this._values;
            set => this._values = value;
        }

        /// <summary>
        /// Class reads and writes the _description field; the element name on the wire follows the
        /// property, Class, not the field.
        /// </summary>
        [DataMember]
        public string Class
        {
            get => this._description;
            set => this._description = value;
        }

        [DataMember]
        public short Instance
        {
            get => this._instance;
            set => this._instance = value;
        }
    }
}
