using System;
using System.Xml;

using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.Agent.Client.Protect.Command
{
    /// <summary>
    /// Defines the entries and their state for an engine to be returned to the caller.
    /// </summary>
    public class EngineStatus
    {
        #region Fields
        private readonly DateTime? _dataSourceDate;
        private readonly Version _dataSourceVersion;
        private readonly string _error;
        #endregion

        #region EngineStatus
        /// <summary>
        /// Initializes a new instance of the <see cref="EngineStatus"/> class.
        /// </summary>
        /// <param name="dataSourceVersion">The version of the data source.</param>
        /// <param name="dataSourceDate">The data source's release date.</param>
        /// <param name="error">An error that occurred.</param>
        public EngineStatus(Version dataSourceVersion, DateTime? dataSourceDate, string error)
        {
            // The public constructor requires a version, but the XML constructor can leave the
            // version null.
            Argument.NotNull(dataSourceVersion, nameof(dataSourceVersion));

            _dataSourceDate = dataSourceDate;
            _dataSourceVersion = dataSourceVersion;
            _error = error;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EngineStatus"/> class.
        /// </summary>
        /// <param name="reader">The xml reader that is currently positioned on a engine element.</param>
        internal EngineStatus(XmlReader reader)
        {
            _error = reader.GetOptionalAttributeAsString("error");
            // When an error is reported, the date and version are left null even if those
            // attributes exist.
            if (Error == null)
            {
                string date = reader.GetOptionalAttributeAsString("dataSourceDate");
                // Empty strings are treated the same as absent attributes.
                if (!string.IsNullOrEmpty(date))
                {
                    _dataSourceDate = XmlConvert.ToDateTime(date, XmlDateTimeSerializationMode.RoundtripKind);
                }

                string version = reader.GetOptionalAttributeAsString("dataSourceVersion");
                if (!string.IsNullOrEmpty(version))
                {
                    _dataSourceVersion = Version.Parse(version);
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the data source's release date.
        /// </summary>
        public DateTime? DataSourceDate
        {
            get { return _dataSourceDate; }
        }

        /// <summary>
        /// Gets the version of the data source.
        /// </summary>
        public Version DataSourceVersion
        {
            get { return _dataSourceVersion; }
        }

        /// <summary>
        /// Gets an error that occurred.
        /// </summary>
        public string Error
        {
            get { return _error; }
        }
        #endregion
    }
}
