using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Stores a collection of <see cref="IExcluder"/> exclusion criteria.
  /// </summary>
  public sealed class Excluder : IExcluder
  {
    private readonly List<IExcluder> _excluders;

    /// <summary>
    /// Initializes a new instance of the <see cref="Excluder"/> class.
    /// </summary>
    /// <param name="excludedEntities">The excluded entities collection.</param>
    public Excluder(IEnumerable<IExcluder> excludedEntities)
    {
      // A null sequence means no exclusion rules, and then every check returns false.
      _excluders = excludedEntities == null ? new List<IExcluder>() : excludedEntities.ToList();
    }

    /// <summary>
    /// Gets the <see cref="IExcluder"/> exclusion criteria.
    /// </summary>
    public IEnumerable<IExcluder> Excluders
    {
      get { return _excluders; }
    }

    /// <summary>
    /// Determines whether the specified machine should be excluded.
    /// </summary>
    /// <param name="machineName">The name of the machine to verify.</param>
    /// <returns>If the machine should be excluded or not.</returns>
    public Boolean ExcludeMachine(String machineName)
    {
      // An empty name never matches, and the individual excluders are not consulted for it.
      if (String.IsNullOrEmpty(machineName))
      {
        // cannot determine exclusion for empty machine name.
        return false;
      }

      // A machine is excluded as soon as any single excluder matches, in list order.
      foreach (var excluder in _excluders)
      {
        if (excluder.ExcludeMachine(machineName))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Determines whether the specified domain should be excluded.
    /// </summary>
    /// <param name="domainName">The name of the domain to verify.</param>
    /// <returns>If the domain should be excluded or not.</returns>
    public Boolean ExcludeDomain(String domainName)
    {
      if (String.IsNullOrEmpty(domainName))
      {
        // cannot determine exclusion for empty domain name.
        return false;
      }

      foreach (var excluder in _excluders)
      {
        if (excluder.ExcludeDomain(domainName))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Determines whether the specified IP address should be excluded.
    /// </summary>
    /// <param name="address">The IP address to verify.</param>
    /// <returns>If the IP address should be excluded or not.</returns>
    public Boolean ExcludeIPAddress(IPAddress address)
    {
      if (address == null)
      {
        // cannot determine exclusion for null IP addresses.
        return false;
      }

      foreach (var excluder in _excluders)
      {
        if (excluder.ExcludeIPAddress(address))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Determines whether the specified real machine should be excluded.
    /// </summary>
    /// <param name="machine">The real machine to verify.</param>
    /// <returns>If the real machine should be excluded or not.</returns>
    public Boolean ExcludeRealMachine(RealMachine machine)
    {
      if (machine == null)
      {
        return false;
      }

      // For each excluder, name, domain, whole-machine and address checks run in turn; the first
      // match across all excluders wins.
      foreach (var excluder in _excluders)
      {
        if (!String.IsNullOrEmpty(machine.MachineName) && excluder.ExcludeMachine(machine.MachineName))
        {
          return true;
        }

        if (!String.IsNullOrEmpty(machine.DomainName) && excluder.ExcludeDomain(machine.DomainName))
        {
          return true;
        }

        if (excluder.ExcludeRealMachine(machine))
        {
          return true;
        }

        // Null entries in the address list are skipped rather than passed to the excluders.
        foreach (var address in machine.Addresses)
        {
          if (address != null && excluder.ExcludeIPAddress(address))
          {
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Determines whether the specified real machine should be filtered (dropped) for reasons other than exclusion.
    /// </summary>
    /// <param name="machine">The real machine to verify.</param>
    /// <returns>If the real machine should be filtered or not.</returns>
    public Boolean FilterRealMachine(RealMachine machine)
    {
      // Unlike the exclude checks, the machine is passed on even when it is null.
      foreach (var excluder in _excluders)
      {
        if (excluder.FilterRealMachine(machine))
        {
          return true;
        }
      }

      return false;
    }
  }
}
