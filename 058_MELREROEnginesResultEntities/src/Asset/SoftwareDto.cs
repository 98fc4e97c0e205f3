/*
 * Records one installed software product; the size, install date, language and MSI version fields
 * are nullable, so an unreported value stays null instead of 0 or DateTime.MinValue.
 */
namespace MELRERO.Engines.ResultEntities.Asset
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Asset",
        Name = @"Software")]
    public sealed class SoftwareDto
    {
        private string _displayVersion;
        private long? _estimatedSize;
        private DateTime? _installDate;
        private int? _languageLcid;
        private int? _msiVersionNumber;
        private string _name;
        private string _productCode;
        private string _publisher;

        [DataMember]
        public string DisplayVersion
        {
            get => _displayVersion;
            set => _displayVersion = value;
        }

        [DataMember]
        public long? EstimatedSize
        {
            get => _estimatedSize;
            set => _estimatedSize = value;
        }

        [DataMember]
        public DateTime? InstallDate
        {
            get => _installDate;
            set => _installDate = value;
        }

        /// <summary>
        /// Not a DataMember, so it is computed on each read and never serialized. It is true only
        /// when name, display version and product code are all non-null and non-empty; for example,
        /// Name "A", DisplayVersion "" and ProductCode "B" give false. Publisher and the nullable
        /// fields play no part.
        /// </summary>
        public bool IsCompleteDefinition =>
            !string.IsNullOrEmpty(this._name) && 
            !string.IsNullOrEmpty(this._displayVersion) && 
            !string.IsNullOrEmpty(this._productCode);

        /// <summary>
        /// Serialized as Language while the value lives in _languageLcid; null means no language
        /// was reported.
        /// </summary>
        [DataMember]
        public int? Language
        {
            get => _languageLcid;
            set => _languageLcid = value;
        }

        [DataMember]
        public int? MsiVersionNumber
        {
            get => _msiVersionNumber;
            set => _msiVersionNumber = value;
        }

        [DataMember]
        public string Name
        {
            get => this._name;
            set => this._name = value;
        }

        [DataMember]
        public string ProductCode
        {
            get => this._productCode;
            set => this._productCode = value;
        }

        [DataMember]
        public string Publisher
        {
            get => _publisher;
            set => _publisher = value;
        }
    }
}
