/*
 * Checks that one .vmx file can be seen, first with the given credential and then as the current
 * process. It publishes a VMwareWorkstationMachine carrying whichever credential worked.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;
using System.IO;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Core.Security;
using MELRERO.Engines;
using MELRERO.Data.Services.Machines;

public sealed class ResolvableVMwareWorkstation : ResolvableEntity
{
  private readonly ConnectionMethod _connectionMethod;

  public ResolvableVMwareWorkstation(String name, ConnectionMethod connectionMethod, Credential? credential, PropertyBag? extendedProperties = null)
    : base(name, credential, extendedProperties)
  {
    this._connectionMethod = connectionMethod;
  }

  public ConnectionMethod ConnectionMethod => this._connectionMethod;

  public override Task ResolveAsync(Resolver resolver, IExcluder? excluder)
  {
    Argument.NotNull(resolver, nameof(resolver));

    Credential? credential = this.Credential;
    ResolutionException? exception = null;

    // At most two passes run. For example, a file hidden under the credential but visible to the
    // process yields a machine with a null credential and no error. If both fail, the error is
    // UnableToOpenVmxFile and the credential is null.
    while (!NetworkCredentials.RunAs(credential, () => File.Exists(this.Name)))
    {
      // If we don't have permissiona and we weren't trying to run
      // as a different user, something is wrong
      if (credential == null)
      {
        exception = VMwareResolutionExceptionFactory.CreateUnableToOpenVmxFile(this.Name);
        break;
      }

      // Try again but this time as ourselves
      credential = null;
    }

    resolver.PublishResult(new VMwareWorkstationResolutionResult(new VMwareWorkstationMachine(this.Name, this._connectionMethod, credential, this.ExtendedProperties), exception));

    // The check runs synchronously, so an already completed task is returned.
    return Task.FromResult<Object?>(null);
  }
}
