namespace MELRERO.Engines.ResultEntities.Patch
{
    using System;
    using System.Runtime.Serialization;

    using Properties;

    /// <summary>
    /// This payload represents a summary of assessment data for a given product's level information.
    /// 
    /// 
    /// 
    /// It includes the discovered Product Level Service Pack (if found) and the latest known Product Level Service Pack (if found).
    /// 
    /// A color code property is set to indicate a high level assessment severity of the product's level status.
    /// </summary>
    [DataContract(Name = "AssessedProductLevel", Namespace = "http://schemas.calvavex.com/Engines/ResultEntites/Patch")]
    public sealed class AssessedProductLevelDto
    {
        /// <summary>
        /// DetectedPatches may be null; the deserialization check covers only CurrentProductLevel.
        /// </summary>
        private DetectedPatchDto[] _detectedPatches;

        private string _instance;

        private bool _isCustom;

        private bool _isOperatingSystem;

        /// <summary>
        /// Backs Language. Nullable, so an unknown language is kept separate from LCID 0.
        /// </summary>
        private int? _languageLcid;

        private ServicePackDto _latestServicePack;

        private string _name;

        /// <summary>
        /// Backs CurrentProductLevel. It is the field that ValidateOnDeserialization requires.
        /// </summary>
        private ServicePackDto _servicePack;

        /// <summary>
        /// Nullable, so a product with no known id sends nil rather than Guid.Empty.
        /// </summary>
        private Guid? _uid;

        /// <summary>
        /// Current DSP service pack in 6 digit format as entered into the service pack curator, as string, if available.
        /// 
        /// 
        /// 
        /// Format: nnnnnn
        /// </summary>
        [DataMember]
        public ServicePackDto CurrentProductLevel
        {
            get { return this._servicePack; }
            set { this._servicePack = value; }
        }

        /// <summary>
        /// Collection of compliance check details.
        /// </summary>
        [DataMember]
        public DetectedPatchDto[] DetectedPatches
        {
            get { return this._detectedPatches; }
            set { this._detectedPatches = value; }
        }

        /// <summary>
        /// Instance defined by a specific plugin.
        /// </summary>
        [DataMember]
        public string Instance
        {
            get { return this._instance; }
            set { this._instance = value; }
        }

        /// <summary>
        /// Flag indicating if the product is a custom application.
        /// 
        /// 
        /// 
        /// True if yes; else, false.
        /// </summary>
        [DataMember]
        public bool IsCustom
        {
            get { return this._isCustom; }
            set { this._isCustom = value; }
        }

        /// <summary>
        /// Flag indicating if the product is the operating system.
        /// 
        /// 
        /// 
        /// True if yes; else, false.
        /// </summary>
        [DataMember]
        public bool IsOperatingSystem
        {
            get { return this._isOperatingSystem; }
            set { this._isOperatingSystem = value; }
        }

        /// <summary>
        /// Language of the product if known.
        /// </summary>
        [DataMember]
        public int? Language
        {
            get { return this._languageLcid; }
            set { this._languageLcid = value; }
        }

        /// <summary>
        /// Latest DSP service pack in 6 digit format as entered into the service pack curator, as string, if available.
        /// 
        /// 
        /// 
        /// Format: nnnnnn
        /// </summary>
        [DataMember]
        public ServicePackDto LatestProductLevel
        {
            get { return this._latestServicePack; }
            set { this._latestServicePack = value; }
        }

        /// <summary>
        /// Name of product if known.
        /// 
        /// 
        /// 
        /// In the DSP system, this field represents the Family Title that is linked to a product, such as "Microsoft Office SharePoint Server 2007".
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Unique id of product as a GUID represented in the DSP as a GUID.
        /// 
        /// 
        /// 
        /// In the DSP system, this field represents a Family ID that is linked to a product, such as "B150C7CA-EE47-45D5-8358-334B08CCAE12".
        /// </summary>
        [DataMember]
        public Guid? Uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        /// <summary>
        /// Runs after all members are read, so a payload without CurrentProductLevel is rejected
        /// when it is deserialized.
        /// </summary>
        [OnDeserialized]
        private void ValidateOnDeserialization(StreamingContext ctx)
        {
            // Only deserialization is checked: serializing an instance with a null current level
            // still succeeds, and the resulting payload then fails to read back.
            if (this._servicePack == null)
            {
                throw new SerializationException(Resources.MissingCurrentProductLevel);
            }
        }
    }
}
