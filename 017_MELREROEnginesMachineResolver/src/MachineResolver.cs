/*
 * Resolves one ResolvableMachine into a RealMachine by probing its candidate IP addresses in
 * order, then publishing at most one result through the Resolver. For each address,
 * TestCurrentAddressAsync tries the Windows ports first and SSH after that. When a port answers,
 * it hands off to ResolveWindowsMachineAsync or ResolveNixMachineAsync. Failures along the way are
 * stored in _firstError instead of being thrown, and that first error is attached to the fallback
 * result when no address yields a machine. _firstError is never reset, so it holds the earliest
 * failure across every address and protocol this instance tries.
 */
using MELRERO.Core;
using MELRERO.Core.Security;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
  [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "This should be refactored into its own file once we move to xplatform.")]
  internal sealed class MachineResolver
  {
    // Some exceptions are preferred to be returned from the resolution code
    // and others with the data returned. So this only returns one API exception,
    // others are stored in _firstError, and returned with the machine result.
    private Exception _firstError;

    /// <summary>
    /// A pruned or excluded machine returns without publishing anything. Every other path ends in
    /// one PublishResult call unless an exception escapes.
    /// </summary>
    internal async Task ResolveAsync(ResolvableMachine machine, Resolver resolver, IExcluder excluder, IResultCreator resultCreator)
    {
      if (resolver.ShouldPrune(machine) || resolver.ShouldExclude(machine, excluder))
      {
        return;
      }

      CandidateIPAddresses addresses;

      // A literal IP address is used directly, with no name resolution.
      if (machine.IsIpAddress)
      {
        addresses = CandidateIPAddresses.Create(machine.Address);
      }
      else
      {
        // This is needed especially on Unix systems, where kerberos verification for sshj seems to be confused by CNAMEs and/or obsolete (expired) A records.
        addresses = await CandidateIPAddresses.CreateAsync(machine.FullyQualifiedDomainName, machine.Name, machine.Address, resolver.CancellationToken).ConfigureAwait(false);

        // A null candidate set means name resolution failed. The machine is published as a network
        // problem under its original name and address, so the caller still receives a result.
        if (addresses == null)
        {
          resolver.PublishResult(excluder, resultCreator, new RealMachine(machine.Name, machine.Address, machine.ExtendedProperties), ResolutionExceptionFactory.Create(ResolutionErrorCode.NetworkProblem));
          return;
        }
      }

      // The first address that produces a RealMachine wins, and the remaining candidates are never
      // probed.
      while (addresses.AddressAvailable)
      {
        var realMachine = await TestCurrentAddressAsync(addresses, machine, resolver).ConfigureAwait(false);

        if (realMachine != null)
        {
          resolver.PublishResult(excluder, resultCreator, realMachine);
          return;
        }

        addresses.SetNextAddress();
      }

      // Reached only when no candidate worked. _firstError is null here only if the loop never
      // ran, because every failed address records an error when none exists yet.
      resolver.PublishResult(excluder, resultCreator, new RealMachine(machine.Name, machine.Address, machine.ExtendedProperties), _firstError);
    }

    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1500:BracesForMultiLineStatementsMustNotShareLine", Justification = "Technically more correct that way.")]
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1513:ClosingCurlyBracketMustBeFollowedByBlankLine", Justification = "Disagreement on what should be the next line. Implementers vs. maintainers.")]
    private async Task<RealMachine> ResolveNixMachineAsync(IPAddress currentAddress, ResolvableMachine machine, Resolver resolver)
    {
      Trace.Out().Verbose("Nix connection timeout in resolver:{0}", resolver.NixConnectionTimeout);

      RealMachine realMachine;
      try
      {
        // Only ResolutionException is caught below. Cancellation and any other failure propagate
        // out of ResolveAsync.
        realMachine = await resolver.RunLimitedAsync(() =>
        {
          return ResolvableNixMachine.ResolveAsync(currentAddress, machine, resolver.NixConnectionTimeout, resolver.CancellationToken);
        }, resolver.CancellationToken).ConfigureAwait(false);
      }
      catch (ResolutionException ex)
      {
        Trace.Out().Warning(@"Name: '{0}' Address: '{1}' Message: '{2}'.", machine.Name, machine.Address, ex.Message);

        // Only the first failure is kept; later errors for other addresses or protocols are only
        // logged.
        if (_firstError == null)
        {
          _firstError = ex;
        }

        realMachine = null;
      }

      return realMachine;
    }

    private async Task<RealMachine> ResolveWindowsMachineAsync(IPAddress address, ResolvableMachine resolvableMachine, Resolver resolver)
    {
      // Cancellation is checked first. OperationCanceledException is excluded from the catch
      // filters below, so it escapes to the caller rather than being recorded as a machine error.
      resolver.ThrowIfCancellationRequested();

      RealMachine realMachine = null;
      Exception error;
      try
      {
        // A fresh Windows resolvable is built for each address, so the probe targets this IP while
        // keeping the original names, credential and properties.
        var machine = new ResolvableWindowsMachine(address, resolvableMachine.Name, resolvableMachine.DomainName, resolvableMachine.FullyQualifiedDomainName, resolvableMachine.ConnectionMethod, resolvableMachine.Credential, resolvableMachine.ExtendedProperties);
        realMachine = await resolver.RunLimitedAsync(() =>
        {
          return machine.ResolveAsync(resolver.CancellationToken);
        }, resolver.CancellationToken).ConfigureAwait(false);

        return realMachine;
      }
      catch (ResolutionException ex)
      {
        error = ex;
      }
      catch (Win32Exception ex)
      {
        error = ex;
      }
      catch (Exception ex) when (!ex.IsCritical() && !(ex is OperationCanceledException))
      {
        // Any other non-critical exception is captured as well; the filter lets critical
        // exceptions and cancellation pass through.
        error = ex;
      }

      Trace.Out().Warning(@"Name: '{0}' Address: '{1}' Message: '{2}'.", resolvableMachine.Name, resolvableMachine.Address, error.Message);

      if (_firstError == null)
      {
        _firstError = error;
      }

      // Still null here, since only a successful run returns early.
      return realMachine;
    }

    private async Task<RealMachine> TestCurrentAddressAsync(CandidateIPAddresses addresses, ResolvableMachine machine, Resolver resolver)
    {
      // Testing a null address is a programming error.
      Trace.Out().Verbose(@"Testing machine '{0}', current address '{1}'.", machine.Name, addresses.CurrentAddress);
      // Records whether any port answered; it only decides whether the verbose message below is
      // written.
      Boolean atLeastOnePortTestSucceeded = false;
      RealMachine realMachine = null;

      // Port 445 is tried first, and a successful connect hands the address to the Windows
      // resolver.
      if ((await addresses.TestCurrentAddressAsync(445, resolver.ConnectionTimeout, resolver.CancellationToken).ConfigureAwait(false)).Succeeded)
      {
        atLeastOnePortTestSucceeded = true;
        realMachine = await ResolveWindowsMachineAsync(addresses.CurrentAddress, machine, resolver).ConfigureAwait(false);
      }
      else if (addresses.CurrentAddress.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6) // Can't test for V6 with 139.
      {
        // Port 139 is probed only over IPv4 and only when 445 did not connect. If 445 connected
        // but Windows resolution failed, 139 is not tried.
        if ((await addresses.TestCurrentAddressAsync(139, resolver.ConnectionTimeout, resolver.CancellationToken).ConfigureAwait(false)).Succeeded)
        {
          atLeastOnePortTestSucceeded = true;
          realMachine = await ResolveWindowsMachineAsync(addresses.CurrentAddress, machine, resolver).ConfigureAwait(false);
        }
      }

      if (realMachine != null)
      {
        return realMachine;
      }

      // Port 22 is probed whenever no Windows machine was produced, including when a Windows port
      // answered but resolution failed.
      if ((await addresses.TestCurrentAddressAsync(22, resolver.ConnectionTimeout, resolver.CancellationToken).ConfigureAwait(false)).Succeeded)
      {
        atLeastOnePortTestSucceeded = true;
        realMachine = await ResolveNixMachineAsync(addresses.CurrentAddress, machine, resolver).ConfigureAwait(false);
      }

      if (realMachine != null)
      {
        return realMachine;
      }

      if (!atLeastOnePortTestSucceeded)
      {
        Trace.Out().Verbose(@"No ports succeeded on name '{0}', current address: '{1}'.", machine.Name, addresses.CurrentAddress);
      }

      // If no earlier step recorded an error, the address refusal state picks one. A refused
      // connection maps to ConnectionRefused; anything else maps to SystemNotFound with a timeout
      // as the inner exception.
      if (_firstError == null)
      {
        _firstError = addresses.ConnectionRefused
          ? ResolutionExceptionFactory.Create(ResolutionErrorCode.ConnectionRefused, new SocketException((int)System.Net.Sockets.SocketError.ConnectionRefused))
          : ResolutionExceptionFactory.Create(ResolutionErrorCode.SystemNotFound, new TimeoutException());
      }

      // A null return makes ResolveAsync advance to the next candidate address.
      return null;
    }
  }
}
