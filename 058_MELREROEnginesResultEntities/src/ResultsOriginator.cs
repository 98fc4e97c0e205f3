namespace MELRERO.Engines.ResultEntities
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// An entity used to identify origin of a <see cref="ResultBatch{ResolutionResultDto}" />.
    /// </summary>
    [DataContract(Namespace = "http://schemas.calvavex.com/Engines/ResultEntites")]
    public sealed class ResultsOriginator
    {
        private string _contextUser;

        private ExtendedProperty[] _extendedProperties;

        private Uri _uri;

        /// <summary>
        /// Returns or sets the username context associated with the <see cref="ResultBatch{ResolutionResultDto}" />.
        /// </summary>
        [DataMember]
        public string ContextUser
        {
            get { return this._contextUser; }
            set
            {
                this._contextUser = value;
            }
        }

        /// <summary>
        /// Returns or sets a collection of <see cref="ExtendedProperty" />s for the <see cref="Result{TypeEntityResult}" />.
        /// </summary>
        [DataMember]
        public ExtendedProperty[] ExtendedProperties
        {
            get { return this._extendedProperties; }
            set
            {
                this._extendedProperties = value;
            }
        }

        /// <summary>
        /// Returns or sets the URI for the site.
        /// </summary>
        [DataMember]
        public string Uri
        {
            // Returns null when read before any set, because _uri starts out
            // null.
            get { return this._uri == null ? null : this._uri.ToString(); }
            set
            {
                // A relative or malformed string throws UriFormatException, and null throws
                // ArgumentNullException.
                var uri = new Uri(value);
                if (uri.Scheme != "st.site")
                {
                    throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Invalid URI scheme '{0}'", uri.Scheme));
                }

                this._uri = uri;
            }
        }
    }
}
