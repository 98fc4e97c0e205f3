/*
 * Builds machine result DTOs from what machine resolution found. The private core turns a real
 * machine, which may be null, into a Machine record and wraps it in a result with a fresh id, end
 * time and error; the resolution overload starts from that and, when MapVirtualMachine yields a
 * virtual machine, attaches it and replaces the online machine type. The error overload is the
 * core with the end time set to now.
 */
using System;
using System.Net;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Engines.Workflow
{
    internal static partial class MachineResultAdapter<TMachineResult>
        where TMachineResult : MachineResult, new()
    {
        /// <summary>
        /// A result for the machine a resolution found: an online system, or the hosted or
        /// workstation virtual machine the resolution names, ended at the given time.
        /// </summary>
        internal static TMachineResult CreateDto(MachineResolutionResult result, DateTime ended, EngineError error)
        {
            TMachineResult machineResult = CreateDto(result.Machine, ended, error);
            // Null means the resolution found no virtual machine, and the result keeps the
            // OnlineSystem type set by the core.
            VirtualMachine virtualMachine = MapVirtualMachine(result);
            if (virtualMachine != null)
            {
                machineResult.Machine.VirtualMachine = virtualMachine;
                var serverResult = result as MELRERO.Engines.MachineResolver.VMware.VMwareServerResolutionResult;
                // Any resolution other than a VMware server one gives OfflineImage; a server
                // resolution gives OfflineHostedTemplate when its hosted machine is a template and
                // OfflineHostedImage otherwise.
                machineResult.Machine.MachineType = serverResult == null
                    ? MachineType.OfflineImage
                    : serverResult.HostedMachine.IsTemplate ? MachineType.OfflineHostedTemplate : MachineType.OfflineHostedImage;
            }

            return machineResult;
        }

        /// <summary>
        /// An error result for the real machine, which may be null when there is none, ended now.
        /// </summary>
        internal static TMachineResult CreateDto(RealMachine realMachine, int errorCode, string message)
        {
            return CreateDto(realMachine, DateTime.UtcNow, new EngineError(errorCode, message));
        }

        private static TMachineResult CreateDto(RealMachine realMachine, DateTime ended, EngineError error)
        {
            // FirstDiscovered is always the moment of creation, and MachineType starts as
            // OnlineSystem; only the resolution overload changes it.
            var machine = new Machine
            {
                FirstDiscovered = DateTime.UtcNow,
                MachineType = MachineType.OnlineSystem
            };

            if (realMachine != null)
            {
                IPAddress address = realMachine.IPAddress;
                // IPAddress.None and IPv6None mean no address.
                machine.Address = address == null || address.Equals(IPAddress.None) || address.Equals(IPAddress.IPv6None) ? null : address.GetAddressBytes();
                machine.ConnectionMethod = realMachine.ConnectionMethod;
                machine.DnsName = realMachine.FullyQualifiedDomainName;
                machine.NetBiosDomain = realMachine.DomainName;
                // With no machine name, the name or address the machine was reached by is used
                // instead.
                machine.NetBiosName = realMachine.MachineName ?? realMachine.NameOrAddress;
                // Without a platform, machine.Platform stays unset.
                if (realMachine.Platform != null)
                {
                    machine.Platform = new MELRERO.Engines.ResultEntities.Platform
                    {
                        Architecture = (byte)realMachine.Platform.Architecture,
                        OSType = (byte)realMachine.Platform.OSType,
                        Distribution = realMachine.Platform.Distribution,
                        PlatformVersion = realMachine.Platform.Version
                    };
                }
            }

            // Each call makes a new Id, so two results for the same machine never share one; with
            // no real machine, ServerTypeMask is null.
            return new TMachineResult
            {
                Id = Guid.NewGuid(),
                Ended = ended,
                Error = error,
                Machine = machine,
                ServerTypeMask = realMachine == null ? (int?)null : (int)realMachine.ServerTypes
            };
        }
    }
}
