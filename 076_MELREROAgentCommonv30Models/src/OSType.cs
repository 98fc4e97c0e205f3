/*
 * Operating system families; Unknown is 0, so it is the default.
 */
namespace MELRERO.AgentCommon.v30.Models
{
    public enum OSType
    {
        Unknown,
        Aix,

        Hpux,

        Linux,

        Mac,

        Solaris,

        Windows,
    }
}
