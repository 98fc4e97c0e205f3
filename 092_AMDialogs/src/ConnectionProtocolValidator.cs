/*
 * Treats a protocol as valid only when it is non-null and non-empty.
 */
namespace AM.Dialogs
{
    public static class ConnectionProtocolValidator
    {
        public static bool IsProtocolValid(string protocol)
        {
            return protocol is null ? false : protocol.Length != 0;
        }
    }
}
