/*
 * Lists the top-level network names and turns each one into a domain or workgroup container for
 * later resolution. Names that the excluder rejects are skipped. For each remaining name, a domain
 * controller lookup decides the type: success yields a domain, and any error yields a workgroup.
 * If the listing itself fails, the Win32 error is wrapped in a resolution failure that names this
 * container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// The entire network.
    /// </summary>
    public sealed class ResolvableEntireNetwork : ResolvableMachineContainer
    {
        /// <summary>
        /// The name of the entire network.
        /// </summary>
        public const string EntireNetwork = "EntireNetwork";

        public ResolvableEntireNetwork(Credential credential,
            ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : base(EntireNetwork, credential, null, connectionMethod, extendedProperties)
        {
        }

        /// <inheritdoc/>
        public override IReadOnlyList<ResolvableEntity> ResolveContainer(Resolver resolver, IExcluder excluder)
        {
            List<ResolvableEntity> resolvables = new List<ResolvableEntity>();
            IList<string> domains;
            try
            {
                // A null argument enumerates from the network root, giving domain and workgroup
                // names rather than machines.
                domains = WNet.EnumerateResources(null);
            }
            catch (Win32Exception ex)
            {
                throw ResolutionExceptionFactory.CreateFailedToEnumerate(Name, ex);
            }

            foreach (string candidate in domains)
            {
                if (excluder is null || !excluder.ExcludeDomain(candidate))
                {
                    SafeNetApiBufferHandle bufferHandle;
                    uint dwRet = NativeMethods.DsGetDcName(
                        null,
                        candidate,
                        IntPtr.Zero,
                        null,
                        0,
                        out bufferHandle);

                    // The handle is disposed on both the success and the error path.
                    using (bufferHandle)
                    {
                        // Any nonzero code, not only a non-domain-name error, makes the name a
                        // workgroup.
                        if (dwRet != NativeMethods.NO_ERROR)
                        {
                            // We have a workgroup, not a domain.
                            resolvables.Add(new ResolvableWorkgroup(candidate, Credential, ConnectionMethod, ExtendedProperties));
                        }
                        else
                        {
                            NativeMethods.DOMAIN_CONTROLLER_INFO info = bufferHandle.ToStructure<NativeMethods.DOMAIN_CONTROLLER_INFO>();
                            // Uses the domain name reported by the controller lookup, not the
                            // enumerated string. The domain gets no container credential and has
                            // browse-list mode off.
                            resolvables.Add(new ResolvableDomain(info.DomainName, Credential, null, false, ConnectionMethod, ExtendedProperties));
                        }
                    }
                }
            }
            return resolvables;
        }
    }
}
