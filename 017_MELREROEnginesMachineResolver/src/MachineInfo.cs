using System;
using System.Diagnostics.CodeAnalysis;
using ServerFilterTypes = MELRERO.Data.Protect.Machines.ServerFilterTypes;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Represents the description of a machine.
  /// </summary>
  internal sealed class MachineInfo
  {
    private readonly NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_BASIC _dsInfo;
    private readonly String _hostname;
    private readonly Boolean _hostnameSecurityError;
    private readonly String _netBiosName;
    private readonly Version _osVersion;
    private readonly ServerFilterTypes _serverTypes;

    /// <summary>
    /// Initializes a new instance of the <see cref="MachineInfo"/> class.
    /// </summary>
    /// <param name="netBiosName">The NetBios name.</param>
    /// <param name="hostname">The DNS host name.</param>
    /// <param name="dsInfo">The filled-out DSROLE_PRIMARY_DOMAIN_INFO_BASIC struct.</param>
    /// <param name="serverTypes">Domain server filter-based server types.</param>
    /// <param name="osVersion">The version of the machine's operating system.</param>
    /// <param name="hostnameSecurityError">
    /// If there was a security error while attempting to retrieve the full DNS hostname of the machine.
    /// </param>
    internal MachineInfo(String netBiosName, String hostname, NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_BASIC dsInfo, ServerFilterTypes serverTypes, Version osVersion, Boolean hostnameSecurityError)
    {
      _netBiosName = netBiosName;
      _hostname = hostname;
      _dsInfo = dsInfo;
      _serverTypes = serverTypes;
      _osVersion = osVersion;
      _hostnameSecurityError = hostnameSecurityError;
    }

    /// <summary>
    /// Gets the DsInfo.
    /// </summary>
    /// <value>The Ds info.</value>
    internal NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_BASIC DsInfo
    {
      [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "StyleCop in Jenkins fails if this becomes a static. NEVER TRUST STYLECOP.")]
      get
      {
        return _dsInfo;
      }
    }

    /// <summary>
    /// Gets the hostname.
    /// </summary>
    /// <value>The hostname.</value>
    internal String Hostname
    {
      get { return _hostname; }
    }

    /// <summary>
    /// Gets a value indicating whether host name security error.
    /// </summary>
    /// <value><c>true</c> if there was a security problem attempting to retrieve the host name; otherwise, <c>false</c>.</value>
    internal Boolean HostNameSecurityError
    {
      get { return _hostnameSecurityError; }
    }

    /// <summary>
    /// Gets the Netbios name.
    /// </summary>
    /// <value>The net bios name.</value>
    internal String NetBiosName
    {
      get { return _netBiosName; }
    }

    /// <summary>
    /// Gets the version of the OS the machine is running.
    /// </summary>
    /// <value>The OS version.</value>
    internal Version OSVersion
    {
      get { return _osVersion; }
    }

    /// <summary>
    /// Gets the server types.
    /// </summary>
    /// <value>The type of the server.</value>
    internal ServerFilterTypes ServerTypes
    {
      get { return _serverTypes; }
    }
  }
}
