namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A product level (service pack): its name, its order among the levels and its id.
    /// </summary>
    [DataContract(Name = "ServicePack", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class ServicePackDto
    {
        private string _name;
        private int? _ordinal;
        private Guid? _uid;

        [DataMember]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        [DataMember]
        public int? Ordinal
        {
            get { return this._ordinal; }
            set { this._ordinal = value; }
        }

        [DataMember]
        public Guid? Uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }
    }
}
