using System;

using MELRERO.Data.Protect.Results;

namespace MELRERO.Data.Protect.Resolution
{
    /// <summary>
    /// Represents a discovery from a resolution operation in relation to a <see cref="ScanResult"/>.
    /// </summary>
    internal sealed class ResolutionResultModel : IEquatable<ResolutionResultModel>
    {
        /// <summary>
        /// The encapsulated discovery.
        /// </summary>
        private readonly ResolutionResult _resolutionResult;

        /// <summary>
        /// A reference to the resolution operation.
        /// </summary>
        private readonly ScanResult _scanResult;

        /// <summary>
        /// A resolution discovery in relation to its resolution operation.
        /// </summary>
        /// <param name="scanResult">A reference to the result model for the resolution scan operation.</param>
        /// <param name="resolutionResult">A resolution discovery.</param>
        internal ResolutionResultModel(ScanResult scanResult, ResolutionResult resolutionResult)
        {
            // Both references are kept as given and are not checked here; the batch validates them
            // before building a model.
            _resolutionResult = resolutionResult;
            _scanResult = scanResult;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="System.Object"/>.
        /// </summary>
        /// <param name="other">The <see cref="System.Object"/> to compare with the current <see cref="System.Object"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="System.Object"/>; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ResolutionResultModel other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Identity rests only on the discovery's Uid, so two models wrapping different objects
            // with the same Uid count as one key in the batch dictionaries, and the scan they
            // point at plays no part.
            return _resolutionResult.Uid == other._resolutionResult.Uid;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="System.Object"/>.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to the current
        /// <see cref="System.Object"/>; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ResolutionResultModel);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Must hash the same Uid that Equals compares, or dictionary lookups keyed by this
            // model would miss entries that Equals treats as equal.
            return _resolutionResult.Uid.GetHashCode();
        }

        /// <summary>
        /// Gets the encapsulated discovery after preparing it for inserting into the database.
        /// </summary>
        /// <returns>The <see cref="ResolutionResult"/>.</returns>
        internal ResolutionResult PrepareForInsert()
        {
            // Stamps the scan's Id onto the discovery, so the scan must already have been saved
            // and given its Id before this runs.
            _resolutionResult.PrepareForInsert(_scanResult.Id);
            return _resolutionResult;
        }

        /// <summary>
        /// Gets the resolution operation associated with this discovery.
        /// </summary>
        internal ScanResult ScanResult => _scanResult;
    }
}
