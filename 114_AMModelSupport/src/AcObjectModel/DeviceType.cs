namespace AcObjectModel
{
    /// <summary>
    /// Which end of a session a device rule matches: the computer itself, the device connecting to
    /// it (a remote session client), or either.
    /// </summary>
    public enum DeviceType
    {
        Computer,
        ConnectingDevice,
        ComputerOrConnectingDevice,
    }
}
