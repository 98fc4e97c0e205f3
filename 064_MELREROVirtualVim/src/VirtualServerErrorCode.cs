namespace MELRERO.Virtual.Vim
{
    /// <summary>
    /// The codes a <see cref="VirtualServerConnectionException"/> or a
    /// <see cref="VirtualMachineRetrievalException"/> carries, taken from the same numbering as
    /// <see cref="VimErrorCodes"/>, so that a caller can handle both alike.
    /// </summary>
    public static class VirtualServerErrorCode
    {
        public const int GeneralError = VimErrorCodes.Unknown;
        public const int HostCommunicationError = VimErrorCodes.HostNotAvailable;
        public const int ConnectionFailed = VimErrorCodes.HostNotAvailable;
        public const int SpecifiedUserAccountInvalid = VimErrorCodes.InvalidUserNameFormat;
        public const int NotConnected = VimErrorCodes.HostNotConnected;
        public const int FindEntityError = VimErrorCodes.ItemNotFound;
        public const int InvalidCertificateThumbprint = VimErrorCodes.InvalidCertificateThumbprint;
    }
}
