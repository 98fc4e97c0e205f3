/*
 * Holds one named asset value: its declared type, a short position index and the values themselves
 * as an untyped array.
 */
namespace MELRERO.Engines.ResultEntities.Asset
{
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Asset",
        Name = @"AssetValue")]
    public sealed class AssetValueDto
    {
        private AssetTypeDto _assetType;
        private string _name;
        private short _orderIndex;
        /// <summary>
        /// Elements are typed object, so the serializer writes each element's runtime type beside
        /// it; any element type beyond the primitives must be a type the serializer knows.
        /// </summary>
        private object[] _valueList;

        [DataMember]
        public AssetTypeDto AssetType
        {
            get => this._assetType;
            set => this._assetType = value;
        }

        [DataMember]
        public string Name
        {
            get => this._name;
            set => this._name = value;
        }

        [DataMember]
        public short OrderIndex
        {
            get => this._orderIndex;
            set => this._orderIndex = value;
        }

        [DataMember]
        public object[] ValueList
        {
            get => _valueList;
            set => _valueList = value;
        }
    }
}
