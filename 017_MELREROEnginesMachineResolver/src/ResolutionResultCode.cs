namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// These are distinct from ResolutionErrorCode; the same number, such as 5, means different
    /// things in each.
    /// </summary>
    public enum ResolutionResultCode
    {
        Invalid = -1,
        None = 0,
        NativeError = 1,
        InvalidCredential = 2,
        InvalidFile = 3,
        UnauthorizedAccess = 4,
        EmptyContainer = 5,
        UnsupportedContainer = 6,
        InvalidIPFormat = 7,
        VirtualInfoNotFound = 8,
        UnableToConnectToVirtualServer = 9,
        MachineGroupNotFound = 10
    }
}
