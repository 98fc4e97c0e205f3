/*
 * Flag set describing problems with a console certificate. Each base value is its own bit, so one
 * status can hold several, for example Expired | NotFound = 12.
 */
using System;

namespace MELRERO.CA
{
    [Flags]
    public enum ConsoleCertificateStates
    {
        None                = 0,
        InvalidHashAlgorithm= 1,
        ExpirationImminent  = 2,
        Expired             = 4,
        NotFound            = 8,
        MissingConsoleName  = 16,
        NotIssuedLocally    = 32,
        InvalidValidPeriod  = 64,
        InvalidKeyLength    = 128,
        // The console's names for the same states (089 ConsoleStateExaminer).
        Unspecified         = None,
        /// <summary>
        /// Each alias reuses a base value, so both names test the same bit, and ToString may print
        /// either name for it.
        /// </summary>
        IsExpiringSoon      = ExpirationImminent,
        IsExpired           = Expired,
        ConsoleNotFound     = NotFound,
        NameMissingFromSubject = MissingConsoleName,
        IsIssuedNonLocally  = NotIssuedLocally,
    }
}
