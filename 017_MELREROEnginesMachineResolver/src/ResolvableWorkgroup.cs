/*
 * Enumerates the network resources of the named workgroup and turns each entry into a
 * ResolvableMachine that carries this container's credential, connection method and extended
 * properties. Win32 failures are rethrown as enumerate errors naming the workgroup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
    public sealed class ResolvableWorkgroup : ResolvableMachineContainer
    {
        public ResolvableWorkgroup(string name, Credential credential, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : base(name, credential, null, connectionMethod, extendedProperties)
        {
        }

        public override IReadOnlyList<ResolvableEntity> ResolveContainer(Resolver resolver, IExcluder excluder)
        {
            try
            {
                return
                    WNet.EnumerateResources(this.Name)
                        .Select(entity => new ResolvableMachine(entity.TrimStart('\\'), this.Credential, this.ConnectionMethod, this.ExtendedProperties))
                        .ToArray();
            }
            catch (Win32Exception win32Ex)
            {
                throw ResolutionExceptionFactory.CreateFailedToEnumerate(this.Name, win32Ex);
            }
        }
    }
}
