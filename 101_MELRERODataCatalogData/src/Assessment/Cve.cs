using System;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using MELRERO.Core;

namespace MELRERO.Data.CatalogData.Assessment
{
    /// <summary>
    /// Represents a CVE
    /// </summary>
    public sealed class Cve : IEquatable<Cve>
    {
        #region Fields

        private readonly string _cveId;
        private readonly decimal? _cvssV2;
        private readonly decimal? _cvssV3;
        private readonly int? _exploitabilityIndex;
        private readonly DateTime _updatedOn;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Cve" /> class.
        /// </summary>
        /// <param name="cveId">The cve id.</param>
        /// <param name="exploitabilityIndex">The exploitability index.</param>
        /// <param name="updatedOn">The updated on.</param>
        /// <param name="cvssV2">The CVSS v2 value.</param>
        /// <param name="cvssV3">The CVSS v3 value.</param>
        public Cve(string cveId, int? exploitabilityIndex, DateTime updatedOn, decimal? cvssV2, decimal? cvssV3)
        {
            // Only the id is required; the scores and index may be null.
            Argument.NotNull(cveId, nameof(cveId));

            _cveId = cveId;
            _exploitabilityIndex = exploitabilityIndex;
            _updatedOn = updatedOn;
            _cvssV2 = cvssV2;
            _cvssV3 = cvssV3;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the cve id.
        /// </summary>
        public string CveId
        {
            get { return _cveId; }
        }

        /// <summary>
        /// Gets the Common Vulnerability Scoring System version 2 score.
        /// </summary>
        public decimal? CvssV2
        {
            get { return _cvssV2; }
        }

        /// <summary>
        /// Gets the Common Vulnerability Scoring System version 3 score.
        /// </summary>
        public decimal? CvssV3
        {
            get { return _cvssV3; }
        }

        /// <summary>
        /// Gets the obsolete exploitability index.
        /// </summary>
        internal int? ExploitabilityIndex
        {
            get { return _exploitabilityIndex; }
        }

        /// <summary>
        /// Gets the date modified.
        /// </summary>
        public DateTime UpdatedOn
        {
            get
            {
                return _updatedOn;
            }
        }
        #endregion

        #region Methods

        /// <inheritdoc />
        [SuppressMessage("csharp square brackets", "SA1119", Justification = "casting")]
        public override bool Equals(object obj) => Equals(obj as Cve);

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes with the same case-insensitive comparer that Equals uses, so the two stay
            // consistent.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_cveId);
        }

        /// <inheritdoc />
        public bool Equals(Cve other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Identity is the id alone, case insensitive; scores and dates play no part.
            return string.Equals(_cveId, other._cveId, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
