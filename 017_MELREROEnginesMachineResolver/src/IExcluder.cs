/*
 * Yes-or-no checks on a machine name, domain, IP address or resolved machine; Resolver counts
 * exclude and filter answers separately.
 */
using System.Net;

namespace MELRERO.Engines.MachineResolver
{
    public interface IExcluder
    {
        bool ExcludeMachine(string machineName);

        bool ExcludeDomain(string domainName);

        bool ExcludeIPAddress(IPAddress address);

        bool ExcludeRealMachine(RealMachine machine);

        bool FilterRealMachine(RealMachine machine);
    }
}
