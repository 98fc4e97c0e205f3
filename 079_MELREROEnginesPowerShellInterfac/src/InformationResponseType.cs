namespace MELRERO.Engines.PowerShell.Interfaces
{
    /// <summary>
    /// The numbers <see cref="IPowerShellCallback.GetInformation"/> answers to a yes/no request
    /// such as <see cref="InformationRequestType.IsPrivilegedRun"/>.
    /// </summary>
    public static class InformationResponseType
    {
        public const int False = 0;
        public const int True = 1;
    }
}
