/*
 * Flags for conditions of a root authority certificate. Each value is a distinct bit, so they
 * combine, for example Expired | NotLocal = 36.
 */
using System;

namespace MELRERO.CA
{
    [Flags]
    public enum RootCertificateStates
    {
        None                = 0,
        InvalidHashAlgorithm= 1,
        ExpirationImminent  = 2,
        Expired             = 4,
        NotFound            = 8,
        ReissuePending      = 16,
        NotLocal            = 32,
        InvalidValidPeriod  = 64,
        InvalidKeyLength    = 128,
        SubAuthority        = 256,
    }
}
