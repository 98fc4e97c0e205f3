/*
 * Resolves a directory of VMware Workstation machines. GetVmxFilesInDirectory lists every .vmx
 * file beneath the directory, falling back from the container credential to the current process on
 * access errors. Each file is then resolved as a ResolvableVMwareWorkstation with the credential
 * that succeeded. Listing failures and an empty directory are published as container results.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Engines;
using MELRERO.Data.Services.Machines;

public sealed class ResolvableVMwareWorkstationDirectory : ContainerResolvableEntity
{
  private readonly ConnectionMethod _connectionMethod;
  private readonly String _directory;

  public ResolvableVMwareWorkstationDirectory(String name, String directory, ConnectionMethod connectionMethod, Credential? containerCredential, PropertyBag? extendedProperties)
    : base(name, null, containerCredential, connectionMethod, extendedProperties)
  {
    Argument.NotNullOrEmpty(directory, nameof(directory));

    this._connectionMethod = connectionMethod;
    this._directory = directory;
  }

  public String Directory => this._directory;

  public override async Task ResolveAsync(Resolver resolver, IExcluder? excluder)
  {
    Argument.NotNull(resolver, nameof(resolver));

    Credential? credential = this.ContainerCredential;
    // Passed by ref because a fallback during listing sets it to null, and the machines below must
    // use the credential that worked.
    String[]? fileArray = this.GetVmxFilesInDirectory(resolver, ref credential);

    // Null means a failure result was already published.
    if (fileArray == null)
    {
      return;
    }

    if (fileArray.Length == 0)
    {
      Trace.Out().Error("Empty container '{0}'.", this._directory);
      resolver.PublishResult(new ContainerResolutionResult(this.ExtendedProperties, ResolutionResultCode.ContainerEmpty));

      return;
    }

    // Files are resolved one after another, not in parallel.
    foreach (ResolvableVMwareWorkstation machine in fileArray.Select(file => new ResolvableVMwareWorkstation(file, this._connectionMethod, credential, this.ExtendedProperties)))
      await machine.ResolveAsync(resolver, excluder).ConfigureAwait(false);
  }

  /// <summary>
  /// Returns the matching paths, or null after publishing a failure. An access error gets one retry
  /// as the current process when a credential was in use. Any other error, or a second denial, is
  /// logged and published with its result code.
  /// </summary>
  private String[]? GetVmxFilesInDirectory(Resolver resolver, ref Credential? credential)
  {
    while (true)
    {
      Exception error;
      ResolutionResultCode resultCode;
      Boolean deniedAccess = false;

      try
      {
        // The extension is checked again because a three-letter pattern such as *.vmx also matches
        // longer extensions like .vmxf in Directory.EnumerateFiles.
        return NetworkCredentials.RunAs(credential, () => System.IO.Directory.EnumerateFiles(this._directory, "*.vmx", SearchOption.AllDirectories)
          .Where(file => String.Equals(Path.GetExtension(file), ".vmx", StringComparison.OrdinalIgnoreCase)).ToArray());
      }
      catch (UnauthorizedAccessException exception)
      {
        error = exception;
        resultCode = ResolutionResultCode.AccessDenied;
        deniedAccess = true;
      }
      catch (SecurityException exception)
      {
        error = exception;
        resultCode = ResolutionResultCode.AccessDenied;
        deniedAccess = true;
      }
      catch (ArgumentException exception)
      {
        error = exception;
        resultCode = ResolutionResultCode.PathInvalid;
      }
      catch (DirectoryNotFoundException exception)
      {
        error = exception;
        resultCode = ResolutionResultCode.PathInvalid;
      }
      catch (PathTooLongException exception)
      {
        error = exception;
        resultCode = ResolutionResultCode.PathInvalid;
      }
      catch (IOException exception)
      {
        // DirectoryNotFoundException and PathTooLongException derive from IOException, so they
        // must stay caught above this clause to keep the PathInvalid code.
        error = exception;

        // This one HResult is reported as ContainerMissing and, like an access error, earns a
        // retry as the current process.
        if (exception.HResult == -2147023570)
        {
          resultCode = ResolutionResultCode.ContainerMissing;
          deniedAccess = true;
        }
        else
        {
          resultCode = ResolutionResultCode.PathInvalid;
        }
      }

      if ((credential == null) || !deniedAccess)
      {
        Trace.Out().Error(error, this._directory);
        resolver.PublishResult(new ContainerResolutionResult(this.ExtendedProperties, resultCode));

        return null;
      }

      credential = null;
    }
  }
}
