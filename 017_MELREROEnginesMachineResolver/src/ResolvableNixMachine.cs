/*
 * Resolves a Unix-like machine over SSH. It runs an embedded discovery script at one address,
 * gathers the script's output through a progress callback, parses KEY=VALUE lines into host name,
 * domain and platform, and builds a RealMachine from them. Each ResolveAsync call creates its own
 * instance, so the response buffer and error flag belong to one resolution. Response fills them
 * while ExecuteCommand runs, and ParseScriptResponse reads them afterwards. A missing credential
 * maps to LogOnFailure, SSH failures and any standard-error output map to UnableToConnect, and
 * parse failures map to GenericResolutionException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Engines.MachineResolver.Properties;
using MELRERO.Net.Ssh;
using MELRERO.Data.Services.Machines;
using ServerFilterTypes = MELRERO.Data.Protect.Machines.ServerFilterTypes;

namespace MELRERO.Engines.MachineResolver
{
    internal sealed class ResolvableNixMachine
    {
        /// <summary>
        /// Upper bound for the RELEASE and VENDOR values. A 101-character value is rejected.
        /// </summary>
        private const int _maxPlatformStringLengths = 100;

        /// <summary>
        /// Keys use the default case-sensitive comparer, so "AMD64" is not found and raises
        /// UnknownArchitecture.
        /// </summary>
        private static readonly Dictionary<string, Architecture> _architectures =
            new Dictionary<string, Architecture>
            {
                {"ppc", Architecture.Power},
                {"amd64", Architecture.X64},
                {"x86_64", Architecture.X64},
                {"sparc", Architecture.Sun}
            };

        /// <summary>
        /// Read once, when the type is first used, and shared by every resolution.
        /// </summary>
        private static readonly string _discoveryCommand = LoadScriptFile();

        /// <summary>
        /// The FAMILY value must match a key exactly. "Linux" fails with UnknownFamily.
        /// </summary>
        private static readonly Dictionary<string, OSType> _families =
            new Dictionary<string, OSType>
            {
                {"linux", OSType.LinuxNix},
                {"hpux", OSType.HPUnix},
                {"aix", OSType.AIX},
                {"mac", OSType.Mac},
                {"sunos", OSType.Solaris}
            };

        internal static async Task<RealMachine> ResolveAsync(IPAddress currentAddress, ResolvableMachine machine, TimeSpan nixConnectionTimeout, CancellationToken cancellationToken)
        {
            // Hands a pending task back to the caller before the blocking SSH command below runs.
            await Task.Yield();

            // Checked before any connection is opened, so a machine without credentials never
            // reaches the network.
            if (machine.Credential == null)
            {
                Trace.Out().Error(@"Credential not set '{0}'", machine.Name);
                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.LogOnFailure, new Win32Exception(5));
            }

            // Per-call instance: it carries the output buffer, error flag and parsed fields for
            // this one resolution.
            var producer = new ResolvableNixMachine();

            using (var sexec = new Sexec(new ConnectionConfiguration(currentAddress.ToString(), machine.Credential)))
            {
                try
                {
                    // The call blocks until the command ends, timeout permitting. Output arrives
                    // through producer.Response, which fills the buffer read below.
                    sexec.ExecuteCommand(_discoveryCommand, nixConnectionTimeout, cancellationToken, new SyncProgress<SexecProgressMessage>(producer.Response));
                }
                catch (SshException e)
                {
                    Trace.Out().Error(@"Failure getting hostname '{0}' - {1} {2}", machine.Name, e.Message, e.InnerException?.Message);
                    throw ResolutionExceptionFactory.Create(ResolutionErrorCode.UnableToConnect);
                }
            }

            // Any standard-error output fails the resolution, even when standard output was
            // complete.
            if (producer._error)
            {
                Trace.Out().Error(@"Failure running script on '{0}'", machine.Name);
                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.UnableToConnect);
            }

            try
            {
                producer.ParseScriptResponse();
            }
            catch (ArgumentException e)
            {
                Trace.Out().Error(@"{0} {1} {2}", machine.Name, e.Message, producer._scriptResponse);
                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.GenericResolutionException, e);
            }

            Trace.Out().Verbose("Machine name: {0}, IP address: {1}, domain: {2}, OS version: {3}.",
                producer._machineName, currentAddress, producer._domain, producer._platform.OSType);

            // The connected address fills the address fields, and the connection method is
            // Unknown. The server types come from -1, which sets every flag bit, so a
            // ServerFilterExcluder removes this machine only when its include flags are zero.
            return new RealMachine(producer._machineName, machine.Credential, currentAddress, currentAddress.ToString(), new [] { currentAddress },
                producer._domain, null, ConnectionMethod.Unknown, unchecked((ServerFilterTypes)(-1)), producer._platform, machine.ExtendedProperties);
        }
        
        private static string LoadScriptFile()
        {
            using (var resourceStream = typeof(ResolvableNixMachine).Assembly.GetManifestResourceStream("MELRERO.Engines.MachineResolver.Properties.protect_agent.sh"))
            using (var streamReader = new StreamReader(resourceStream))
            {
                // The command sent is the script text with " | sh" appended.
                return $"{streamReader.ReadToEnd()} | sh";
            }
        }

        private void ParseScriptResponse()
        {
            var response = _scriptResponse.ToString();

            if (string.IsNullOrWhiteSpace(response))
            {
                throw new ArgumentException(Resources.MissingScriptResponse);
            }

            // Splits the output on '\n' and each line on '='. Lines with no '=' or with several
            // are dropped, and keys and values are trimmed, which also strips '\r'. For example,
            // "HOSTNAME = web1\r" gives key HOSTNAME and value web1. A repeated key makes
            // ToDictionary throw ArgumentException, which ResolveAsync reports as
            // GenericResolutionException.
            var kvps = response.Split('\n')
                .Select(line => line.Split('='))
                .Where(kvp => kvp.Length == 2)
                .ToDictionary(
                    pair => pair[0].Trim(),
                    pair => pair[1].Trim());

            string value;
            // Keys are case-sensitive and are checked in this order, so the first missing key
            // decides the error. An empty value such as "HOSTNAME=" is accepted.
            if (!kvps.TryGetValue("HOSTNAME", out value))
            {
                throw new ArgumentException(Resources.MissingHostname);
            }
            _machineName = value;

            if (!kvps.TryGetValue("DOMAINNAME", out value))
            {
                throw new ArgumentException(Resources.MissingDomainName);
            }
            _domain = value;

            string family;
            if (!kvps.TryGetValue("FAMILY", out family))
            {
                throw new ArgumentException(Resources.MissingFamilyName);
            }

            OSType osType;
            if (!_families.TryGetValue(family, out osType))
            {
                throw new ArgumentException(Resources.UnknownFamily);
            }

            string architecture;
            if (!kvps.TryGetValue("ARCHITECTURE", out architecture))
            {
                throw new ArgumentException(Resources.MissingArchitecture);
            }
            Architecture arch;
            if (!_architectures.TryGetValue(architecture, out arch))
            {
                throw new ArgumentException(Resources.UnknownArchitecture);
            }

            string release;
            if (!kvps.TryGetValue("RELEASE", out release))
            {
                throw new ArgumentException(Resources.MissingRelease);
            }

            // Length checks apply only to RELEASE and VENDOR. The host name and domain are not
            // bounded.
            if (release.Length > _maxPlatformStringLengths)
            {
                throw new ArgumentException(Resources.InvalidRelease);
            }

            string vendor;
            if (!kvps.TryGetValue("VENDOR", out vendor))
            {
                throw new ArgumentException(Resources.MissingVendor);
            }

            if (vendor.Length > _maxPlatformStringLengths)
            {
                throw new ArgumentException(Resources.InvalidVendor);
            }

            _platform = new Platform(osType, arch, vendor, release);
        }

        /// <summary>
        /// Called for each progress message. Progress types other than these two are ignored.
        /// </summary>
        private void Response(SexecProgressMessage message)
        {
            switch (message.ProgressType)
            {
                case SexecProgressType.StandardOut:
                    _scriptResponse.Append(message.Message);
                    break;
                case SexecProgressType.StandardError:
                    // The stderr text is logged but never added to _scriptResponse.
                    _error = true;
                    Trace.Out().Warning(message.Message);
                    break;
            }
        }

        /// <summary>
        /// Collects standard output across messages in arrival order. 128 is only the starting
        /// capacity.
        /// </summary>
        private readonly StringBuilder _scriptResponse = new StringBuilder(128);

        private string _domain;
        private bool _error;
        private string _machineName;
        private Platform _platform;
    }
}
