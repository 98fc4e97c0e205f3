using System;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// View item that exposes a given <see cref="Cve"/> object for viewing.
    /// </summary>
    public sealed class CveRatingItem : UniqueObject
    {
        private readonly Cve _item;
        private readonly Uri _link;

        internal CveRatingItem(Cve item, string cveLinkFormat)
        {
            Argument.NotNull(item, nameof(item));
            // Format must hold the id at placeholder {0}; for example a format ending in "{0}"
            // with id CVE-2020-0001 yields that id at the end of the URL.
            Argument.NotNullOrEmpty(cveLinkFormat, nameof(cveLinkFormat));

            _item = item;
            // Built once, so a malformed result throws UriFormatException when the item is
            // created, not when the link is clicked.
            _link = new Uri(string.Format(System.Globalization.CultureInfo.InvariantCulture, cveLinkFormat, item.CveId));
        }

        /// <summary>
        /// Gets the CVE number.
        /// </summary>
        public string CveId
        {
            get { return _item.CveId; }
        }

        /// <summary>
        /// Gets the CVSS V2 score.
        /// </summary>
        public decimal? CvssV2
        {
            get { return _item.CvssV2; }
        }

        /// <summary>
        /// Gets the CVSS V3 score.
        /// </summary>
        public decimal? CvssV3
        {
            get { return _item.CvssV3; }
        }

        /// <summary>
        /// Gets the URL to the support page for this CVE.
        /// </summary>
        public Uri Link
        {
            get { return _link; }
        }
    }
}
