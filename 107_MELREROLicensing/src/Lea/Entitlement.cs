/*
 * Value types for licence data: what was bought, what this console holds, how many seats to take,
 * and a sorting of held licences by failure. The Combine methods merge two records of one product.
 * CategorizedLicenseResults splits a list by server status and local expiry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Licensing.Lea
{
    /// <summary>What a customer bought of one product: total seats, seats taken and expiry.</summary>
    public sealed class Entitlement
    {
        public Entitlement(string name, int totalSeatCount, int consumedSeatCount, DateTime expirationDate)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            TotalSeatCount = totalSeatCount;
            ConsumedSeatCount = consumedSeatCount;
            ExpirationDate = expirationDate;
        }

        public string Name { get; }

        public int TotalSeatCount { get; }

        public int ConsumedSeatCount { get; }

        /// <summary>
        /// Never negative: 10 total seats and 12 consumed give 0.
        /// </summary>
        public int AvailableSeatCount => Math.Max(0, TotalSeatCount - ConsumedSeatCount);

        public DateTime ExpirationDate { get; }

        /// <summary>
        /// MaxValue marks a licence that never expires, so IsExpired then stays false.
        /// </summary>
        public bool IsPerpetual => ExpirationDate == DateTime.MaxValue;

        /// <summary>
        /// Compared against the current UTC time, so an expiry equal to now already counts as
        /// expired.
        /// </summary>
        public bool IsExpired => !IsPerpetual && ExpirationDate <= DateTime.UtcNow;

        /// <summary>Two entitlements of the same product as one: seats add up, the later expiry counts.</summary>
        public static Entitlement Combine(string name, Entitlement first, Entitlement second)
        {
            // When one side is null the other is returned as it is, keeping its own name; when
            // both are null the result is null.
            if (first == null)
                return second;
            if (second == null)
                return first;
            // For example, 10 and 5 seats with 3 and 2 used give 15 total and 5 used, expiring at
            // the later of the two dates.
            return new Entitlement(name, first.TotalSeatCount + second.TotalSeatCount, first.ConsumedSeatCount + second.ConsumedSeatCount,
                first.ExpirationDate > second.ExpirationDate ? first.ExpirationDate : second.ExpirationDate);
        }
    }

    /// <summary>Seats this console holds of one product, with what the server said about them.</summary>
    public sealed class ConsumedLicense
    {
        public ConsumedLicense(string name, int seatCount, DateTime expirationDate, ServerLicenseStatus statusFromServer)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            SeatCount = seatCount;
            ExpirationDate = expirationDate;
            StatusFromServer = statusFromServer;
        }

        public string Name { get; }

        public int SeatCount { get; }

        public DateTime ExpirationDate { get; }

        public ServerLicenseStatus StatusFromServer { get; }

        /// <summary>
        /// Unlike Entitlement, no expiry value here means the licence never expires.
        /// </summary>
        public bool IsExpired => ExpirationDate <= DateTime.UtcNow;

        /// <summary>
        /// Zero seats and a MinValue expiry, so IsExpired is true at once.
        /// </summary>
        public static ConsumedLicense CreateEmpty(string name, ServerLicenseStatus status) => new ConsumedLicense(name, 0, DateTime.MinValue, status);

        /// <summary>Two licences of the same product as one; seats add up only for licences the server sent.</summary>
        public static ConsumedLicense Combine(string name, ConsumedLicense first, ConsumedLicense second)
        {
            if (first == null)
                return second;
            if (second == null)
                return first;
            bool firstOk = first.StatusFromServer == ServerLicenseStatus.Received;
            bool secondOk = second.StatusFromServer == ServerLicenseStatus.Received;
            // When only one of the two was received from the server, that one is returned
            // unchanged and the other is dropped.
            if (firstOk != secondOk)
                return firstOk ? first : second;
            // Otherwise seats add up and the earlier expiry is kept, the opposite of
            // Entitlement.Combine; the status is taken from the first.
            return new ConsumedLicense(name, first.SeatCount + second.SeatCount,
                first.ExpirationDate < second.ExpirationDate ? first.ExpirationDate : second.ExpirationDate, first.StatusFromServer);
        }
    }

    /// <summary>How many seats to take of one entitlement; -1 takes all there are.</summary>
    public sealed class SeatConsumptionRule
    {
        public SeatConsumptionRule(string entitlementName, int seatsToConsume)
        {
            EntitlementName = entitlementName ?? throw new ArgumentNullException(nameof(entitlementName));
            SeatsToConsume = seatsToConsume;
        }

        public string EntitlementName { get; }

        public int SeatsToConsume { get; }
    }

    /// <summary>Licences sorted by what went wrong with them.</summary>
    public sealed class CategorizedLicenseResults
    {
        public CategorizedLicenseResults(IEnumerable<ConsumedLicense> licenses)
        {
            // A null list becomes empty, and the input is copied once so every list below works
            // from the same snapshot.
            AllLicenses = (licenses ?? Enumerable.Empty<ConsumedLicense>()).ToArray();
            // A licence counts as expired if the server said so, or if it was received but its own
            // date has passed.
            ExpiredLicenses = AllLicenses.Where(l => l.StatusFromServer == ServerLicenseStatus.Expired
                || (l.StatusFromServer == ServerLicenseStatus.Received && l.IsExpired)).ToArray();
            InsufficientSeatsLicenses = AllLicenses.Where(l => l.StatusFromServer == ServerLicenseStatus.InsufficientSeats).ToArray();
            IncompatibleProductLicenses = AllLicenses.Where(l => l.StatusFromServer == ServerLicenseStatus.IncompatibleProduct
                || l.StatusFromServer == ServerLicenseStatus.ErrorLeaMissingBaseSku).ToArray();
            // Collects every licence that is neither Received nor Valid and that no other list
            // took; Except compares by reference here and also drops repeated instances.
            OtherErrorLicenses = AllLicenses.Where(l => l.StatusFromServer != ServerLicenseStatus.Received && l.StatusFromServer != ServerLicenseStatus.Valid)
                .Except(ExpiredLicenses).Except(InsufficientSeatsLicenses).Except(IncompatibleProductLicenses).ToArray();
        }

        public IReadOnlyList<ConsumedLicense> AllLicenses { get; }

        public IReadOnlyList<ConsumedLicense> ExpiredLicenses { get; }

        public IReadOnlyList<ConsumedLicense> InsufficientSeatsLicenses { get; }

        public IReadOnlyList<ConsumedLicense> IncompatibleProductLicenses { get; }

        public IReadOnlyList<ConsumedLicense> OtherErrorLicenses { get; }

        /// <summary>
        /// The four lists are filled by separate status tests, so a licence object falls in at most
        /// one of them.
        /// </summary>
        public int BadLicensesCount => ExpiredLicenses.Count + InsufficientSeatsLicenses.Count + IncompatibleProductLicenses.Count + OtherErrorLicenses.Count;
    }
}
