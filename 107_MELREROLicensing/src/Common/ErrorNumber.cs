namespace MELRERO.Licensing.Common
{
    /// <summary>The outcome of a licensing operation, as the activation service and the client report it.</summary>
    public enum ErrorNumber
    {
        Success = 0,
        NoError = Success,
        Unknown,
        WebTimedOut,
        InvalidKeyCode,
        InvalidRequestKey,
        InvalidPublicKeyFormat,
        InvalidLicenseContainer,
        InvalidActContainer,
        InvalidOrNonActivatedKey,
        KeyMissing,
        NoActivationsAvailable,
        IncompatibleProductLicense,
        IncompatibleFeatureSetSku,
        MissingBaseSkuLicense,
        DecFailure,
        DecInsufficientLicense,
        RegistryKeyNull,
        Invalid,
        ValidationError,
    }

    /// <summary>What the licence server said about a licence or an entitlement.</summary>
    public enum LicenseOperationStatus
    {
        GettingEntitlement,
        GetEntitlementInformationCalling,
        GetEntitlementInformationReceived,
        GotEntitlement,
        ConsumingLicense,
        CallingILicConsumeService,
        ReceivedILicConsumeServiceResponse,
        ConsumedLicense,
    }

    /// <summary>Whether a licensed capability may be used.</summary>
    public enum AvailabilityType
    {
        Unavailable = 0,
        Available = 1,
    }

    /// <summary>The kind of product an activation is for.</summary>
    public enum ProductClass
    {
        Consoles,
        Agents,
    }
}
