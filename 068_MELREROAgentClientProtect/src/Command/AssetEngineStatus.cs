using System;
using System.Xml;

using MELRERO.Core.Xml;

namespace MELRERO.Agent.Client.Protect.Command
{
    /// <summary>
    /// Defines the status of the asset engine.
    /// </summary>
    public sealed class AssetEngineStatus : EngineStatus
    {
        #region Fields
        private readonly DateTime? _dpdReleaseDate;
        private readonly Version _dpdVersion;
        #endregion

        #region AssetEngineStatus
        /// <summary>
        /// Initializes a new instance of the <see cref="AssetEngineStatus"/> class.
        /// </summary>
        /// <param name="dataSourceVersion">The version of the data source.</param>
        /// <param name="dataSourceDate">The data source's release date.</param>
        /// <param name="error">An error that occurred.</param>
        /// <param name="dpdReleaseDate">The DPD release date.</param>
        /// <param name="dpdVersion">The DPD version.</param>
        public AssetEngineStatus(Version dataSourceVersion, DateTime? dataSourceDate, string error, DateTime dpdReleaseDate, Version dpdVersion)
            : base(dataSourceVersion, dataSourceDate, error)
        {
            // The non-nullable date is always stored here, while the XML constructor leaves the
            // date null when the attribute is absent.
            _dpdReleaseDate = dpdReleaseDate;
            _dpdVersion = dpdVersion;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetEngineStatus"/> class.
        /// </summary>
        /// <param name="reader">The xml reader that is currently positioned on a engine element.</param>
        internal AssetEngineStatus(XmlReader reader)
            : base(reader)
        {
            // DPD values are read even when an error attribute is present, unlike the base data
            // source values.
            string date = reader.GetOptionalAttributeAsString("dpdDate");
            if (!string.IsNullOrEmpty(date))
            {
                // A date that cannot be parsed throws FormatException, and CreateEngineStatus then
                // returns null.
                _dpdReleaseDate = XmlConvert.ToDateTime(date, XmlDateTimeSerializationMode.RoundtripKind);
            }

            string version = reader.GetOptionalAttributeAsString("dpdVersion");
            if (!string.IsNullOrEmpty(version))
            {
                // A version string that cannot be parsed throws here, and CreateEngineStatus then
                // returns null.
                _dpdVersion = new Version(version);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the DPD release date.
        /// </summary>
        public DateTime? DpdReleaseDate
        {
            get { return _dpdReleaseDate; }
        }

        /// <summary>
        /// Gets the DPD version.
        /// </summary>
        public Version DpdVersion
        {
            get { return _dpdVersion; }
        }
        #endregion
    }
}
