namespace MELRERO.Licensing.Lea
{
    /// <summary>What the licence server answered for a licence request.</summary>
    public enum ServerLicenseStatus
    {
        None = 0,
        Unknown,
        Valid,
        Received,
        FeatureNotAvailable,
        MalformedCredentials,
        AuthFail,
        InvalidLogin = AuthFail,
        LicenseServerUnavailable,
        InsufficientSeats,
        InsufficientLicenseSeats = InsufficientSeats,
        ErrorLeaMissingBaseSku,
        IncompatibleProduct,
        Expired,
    }

    /// <summary>How the console takes seats from its entitlements.</summary>
    public enum LicenseConsumptionType
    {
        ConsumeAll = 0,
        ConsumeSpecifiedSeats = 1,
        Concurrent = 2,
    }
}
