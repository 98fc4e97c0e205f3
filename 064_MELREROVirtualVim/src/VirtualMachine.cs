/*
 * Wraps one virtual machine object from the VMware.Vim library, together with the inventory model
 * that produced it, and turns its raw data and operations into this library's types and
 * exceptions. The constructor and RefreshFromServer both go through SetMachineProperties, which
 * replaces the cached VIM object, drops the cached host and rebuilds the disk-path and
 * network-card lists. Most property getters build a fresh wrapper from whatever VIM object is
 * current on each read. The power, shutdown, suspend and restart methods call the VIM object
 * directly and turn VimException faults into VirtualMachineOperationException codes, and some of
 * them fall back to other operations. The two guest file methods build name/password
 * authentication from a Credential and go through the client's guest file manager. Two instances
 * are equal when they share a managed-object reference value, or the same inventory path when no
 * VIM object is held, compared ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.Versioning;
using System.Security;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Virtual.Vim.Properties;
using VMware.Vim;
using Task = System.Threading.Tasks.Task;

namespace MELRERO.Virtual.Vim
{
        /// <summary>
        /// The debugger shows the private inventory path beside the name, because the name comes
        /// from the VIM object and can be null.
        /// </summary>
        [DebuggerDisplay("Name = {Name}, InventoryPath = {_inventoryPath}")]
        public sealed class VirtualMachine : IEquatable<VirtualMachine>
        {
                /// <summary>
                /// Set once in the constructor. It labels trace messages, and Equals and
                /// GetHashCode use it as the identity when no VIM object is held.
                /// </summary>
                private readonly string _inventoryPath;
                /// <summary>
                /// The model supplies the VIM client, the host, machine and task lookups, and
                /// WaitForTask. It is also passed on to Tools and SnapshotTree.
                /// </summary>
                private readonly VirtualInventoryModel _model;
                /// <summary>
                /// Stored exactly as the constructor receives it and only read back through
                /// ServerVersion; no code here compares against it.
                /// </summary>
                private readonly Version _serverVersion;
                /// <summary>
                /// Set only from outside through DatacenterName and passed to the host lookup. Set
                /// it before HostSystem is first read, because the lookup result is cached after
                /// that.
                /// </summary>
                private string _datacenterName;
                /// <summary>
                /// Rebuilt on each SetMachineProperties call, so it reflects the VIM object as of
                /// construction or the last refresh, not the live server.
                /// </summary>
                private EthernetCardCollection _ethernetCards;
                /// <summary>
                /// Lazy cache for HostSystem. SetMachineProperties clears it so that a refreshed
                /// machine, which may have moved host, is looked up again.
                /// </summary>
                private HostSystem _hostSystem;
                /// <summary>
                /// The current VIM view of the machine. RefreshFromServer replaces it, and every
                /// getter and operation reads whichever object is current at the time.
                /// </summary>
                private VMware.Vim.VirtualMachine _machine;
                /// <summary>
                /// File names of the machine's file-backed virtual disks, derived by FindPaths
                /// whenever the machine properties are set.
                /// </summary>
                private IReadOnlyList<string> _vmdkPaths;

                /// <summary>
                /// The model is assigned before SetMachineProperties fills _machine, _vmdkPaths and
                /// _ethernetCards. A machine with no Config still constructs and gets empty path
                /// and card lists.
                /// </summary>
                internal VirtualMachine(VirtualInventoryModel model, VMware.Vim.VirtualMachine machine, string inventoryPath, Version serverVersion)
                {
                        _model = model;
                        _inventoryPath = inventoryPath;
                        SetMachineProperties(machine);
                        _serverVersion = serverVersion;
                }

                /// <summary>
                /// Returns a new wrapper on each read, and null when the VIM object carries no
                /// configuration. IsValidForOperations relies on that null.
                /// </summary>
                public Config Config
                {
                        get { return _machine.Config != null ? new Config(_machine.Config) : null; }
                }

                /// <summary>
                /// Changing this value does not clear an already cached HostSystem. The new name
                /// only takes effect at the next lookup, which happens after a refresh or while the
                /// cache is still empty.
                /// </summary>
                public string DatacenterName
                {
                        get { return _datacenterName; }
                        set { _datacenterName = value; }
                }

                /// <summary>
                /// Returns the list built at the last SetMachineProperties call; reading it never
                /// queries the server.
                /// </summary>
                public EthernetCardCollection EthernetCards
                {
                        get { return _ethernetCards; }
                }

                /// <summary>
                /// Null when the VIM object has no guest information; otherwise a new Guest wrapper
                /// on each read.
                /// </summary>
                public Guest Guest
                {
                        get { return _machine.Guest != null ? new Guest(_machine.Guest) : null; }
                }

                /// <summary>
                /// Reading this can trigger the lazy host lookup. It gives an empty string instead
                /// of null when no host is found, because it is embedded in every
                /// VirtualMachineOperationException thrown here.
                /// </summary>
                public string HostName
                {
                        get { return HostSystem != null ? HostSystem.Name : string.Empty; }
                }

                /// <summary>
                /// Uses the cache-or-compute pattern. If FindHostSystem returns null, nothing is
                /// cached, so every later read repeats the lookup until one succeeds.
                /// </summary>
                public HostSystem HostSystem
                {
                        get { return _hostSystem ?? (_hostSystem = FindHostSystem()); }
                }

                /// <summary>
                /// Expects Config to be present. A null or empty UUID string gives null; any other
                /// string goes through the Guid constructor, which throws FormatException if the
                /// text is not a GUID.
                /// </summary>
                public Guid? InstanceUuid
                {
                        get
                        {
                                return !string.IsNullOrEmpty(_machine.Config.InstanceUuid)
                                               ? (Guid?)new Guid(_machine.Config.InstanceUuid)
                                               : null;
                        }
                }

                public string InventoryPath
                {
                        get { return _inventoryPath; }
                }

                /// <summary>
                /// Follows the same empty-string-on-missing-host rule as HostName and also triggers
                /// the host lookup.
                /// </summary>
                public string InventoryServerName
                {
                        get { return HostSystem != null ? HostSystem.InventoryServerName : string.Empty; }
                }

                public Version ServerVersion
                {
                        get { return _serverVersion; }
                }

                /// <summary>
                /// Can be null on a partially retrieved VIM object; IsValidForOperations treats
                /// that case as unusable.
                /// </summary>
                public string Name
                {
                        get { return _machine.Name; }
                }

                /// <summary>
                /// Expects Runtime to be non-null; call IsValidForOperations first if that is not
                /// certain.
                /// </summary>
                public VMPowerState PowerState
                {
                        get
                        {
                                // Maps the three VIM power states one to one, for example
                                // poweredOn becomes PoweredOn.
                                switch (_machine.Runtime.PowerState)
                                {
                                        case VirtualMachinePowerState.poweredOff:
                                                return VMPowerState.PoweredOff;
                                        case VirtualMachinePowerState.poweredOn:
                                                return VMPowerState.PoweredOn;
                                        case VirtualMachinePowerState.suspended:
                                                return VMPowerState.Suspended;
                                        // Any other or future VIM value becomes Unknown instead of
                                        // throwing. WaitForPoweredOffAsync treats Unknown as not
                                        // powered on.
                                        default:
                                                return VMPowerState.Unknown;
                                }
                        }
                }

                /// <summary>
                /// Null when the VIM object has no summary; otherwise a new wrapper on each read.
                /// </summary>
                public Summary Summary
                {
                        get { return _machine.Summary != null ? new Summary(_machine.Summary) : null; }
                }

                /// <summary>
                /// Requires Config, but passes Guest through even when it is null. A new Tools
                /// object is built on each read, so ToolsNotInstalledAndRunning builds several of
                /// them in one call.
                /// </summary>
                public Tools Tools
                {
                        get
                        {
                                return _machine.Config != null
                                               ? new Tools(_machine.Config, _machine.Guest, _model)
                                               : null;
                        }
                }

                /// <summary>
                /// Reads Config directly, so it expects a configured machine.
                /// </summary>
                public string Version
                {
                        get { return _machine.Config.Version; }
                }

                /// <summary>
                /// Null when the VIM object has no runtime information. IsValidForOperations checks
                /// this before power operations are used.
                /// </summary>
                public VirtualRuntime VirtualRuntime
                {
                        get { return _machine.Runtime != null ? new VirtualRuntime(_machine.Runtime) : null; }
                }

                /// <summary>
                /// Holds the array from FindPaths, which is empty rather than null when there is no
                /// hardware list.
                /// </summary>
                public IReadOnlyList<string> VmdkPaths
                {
                        get { return _vmdkPaths; }
                }

                /// <summary>
                /// Normalizes the credential into VIM name/password authentication, asks the guest
                /// file manager for a transfer URL, then downloads that URL to a local path with
                /// WebClient. Errors from the VIM call or the download propagate unchanged.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine, ResourceScope.Process)]
                public void CopyFileFromGuest(string guestPath, string destinationPath, Credential credential)
                {
                        // All three arguments are checked before any server call, so a bad
                        // argument never starts a transfer.
                        Argument.NotNullOrEmpty(guestPath, "guestPath");
                        Argument.NotNullOrEmpty(destinationPath, "destinationPath");
                        Argument.NotNull(credential, "credential");

                        string userName;
                        WindowsAccount windowsAccount;
                        // A user name that WindowsAccount can parse is rewritten in its Default
                        // format; anything it cannot parse is passed through exactly as given.
                        userName = WindowsAccount.TryParse(credential.UserName,
                                                                                     out windowsAccount)
                                           ? windowsAccount.FormatAccountName(AccountFormat.Default)
                                           : credential.UserName;

                        // Strips a leading local-machine prefix, so ".\admin" becomes "admin". The
                        // check runs after the reformatting above, so it also catches a prefix
                        // that the formatting produced.
                        if (userName.StartsWith(@".\", StringComparison.OrdinalIgnoreCase))
                        {
                                userName = userName.Substring(2);
                        }

                        string passwordString;
                        // The secure password data becomes a SecureString only for the duration of
                        // the using block. The clear-text string copied from it outlives the
                        // block, because the VIM authentication object needs a plain string.
                        using (SecureString secureString = SecureStringExtensions.FromSecureData(credential.Password))
                        {
                                passwordString = new string(secureString.ToClearTextCharArray());
                        }

                        // InteractiveSession is false, so the guest operation runs with the given
                        // credentials outside an interactive logon session.
                        var auth = new NamePasswordAuthentication
                        {
                                Username = userName,
                                Password =
                                        passwordString,
                                InteractiveSession =
                                        false
                        };

                        // Only starts the transfer on the server side. The returned information
                        // holds the URL that the download below must fetch.
                        FileTransferInformation transferInformation =
                                _model.VimClient.FindGuestFileManager()
                                        .InitiateFileTransferFromGuest(_machine.MoRef, auth, guestPath);

                        using (var client = new WebClient())
                        {
                                string uri = transferInformation.Url;
                                if (uri.Contains("://*"))
                                {
                                        uri = uri.Replace("://*", "://" + _model.VimClient.ServerName);
                                        Trace.Out().Verbose("Replaced '*' - {0} into {1}",
                                                      transferInformation.Url,
                                                      uri);
                                }
                                else
                                {
                                        Trace.Out().Verbose("Status file download uri - {0}",
                                                      transferInformation.Url);
                                }
                                // The download itself goes over plain HTTP(S) through WebClient,
                                // outside the VIM session, so network failures surface as
                                // WebException.
                                client.DownloadFile(uri, destinationPath);
                        }
                }

                /// <summary>
                /// Builds the same name/password authentication as CopyFileFromGuest and asks the
                /// guest file manager to delete the path inside the guest. It has no ".\" stripping
                /// step, so the user name goes through after the WindowsAccount reformatting only.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine, ResourceScope.Process)]
                public void DeleteFileInGuest(string guestPath, Credential credential)
                {
                        Argument.NotNullOrEmpty(guestPath, "guestPath");
                        Argument.NotNull(credential, "credential");

                        string userName;
                        WindowsAccount windowsAccount;
                        userName = WindowsAccount.TryParse(credential.UserName,
                                                                                     out windowsAccount)
                                           ? windowsAccount.FormatAccountName(AccountFormat.Default)
                                           : credential.UserName;

                        // As in CopyFileFromGuest, the SecureString is disposed at the end of the
                        // block, but the clear-text copy remains for the authentication object.
                        string passwordString;
                        using (SecureString secureString = SecureStringExtensions.FromSecureData(credential.Password))
                        {
                                passwordString = new string(secureString.ToClearTextCharArray());
                        }

                        var auth = new NamePasswordAuthentication
                        {
                                Username = userName,
                                Password =
                                        passwordString,
                                InteractiveSession =
                                        false
                        };

                        // Deletes in a single server call with no local file involved; a failing
                        // VIM call propagates as thrown.
                        _model.VimClient.FindGuestFileManager()
                                .DeleteFileInGuest(_machine.MoRef, auth, guestPath);
                }

                /// <summary>
                /// Delegates to the model, passing the current VIM object. The returned list holds
                /// raw VMware.Vim task objects.
                /// </summary>
                [CLSCompliant(false)]
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public IList<VMware.Vim.Task> GetActiveTasks()
                {
                        return _model.FindRunningOrQueuedTasks(_machine);
                }

                /// <summary>
                /// The thumbprint comes from the shared VIM client connection, so every machine
                /// from the same model returns the same value.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public byte[] GetCertificateThumbprint()
                {
                        return _model.VimClient.GetCertificateThumbprint();
                }

                /// <summary>
                /// Optionally re-fetches the machine first. That refresh also rebuilds the disk and
                /// network-card lists and clears the cached host, not just the snapshot data.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public SnapshotTree GetSnapshotTree(bool refreshFromServer)
                {
                        if (refreshFromServer)
                        {
                                RefreshFromServer();
                        }

                        // A machine without snapshot information gets a tree built from an empty
                        // root list rather than null, so callers can walk the result without a
                        // null check.
                        return _machine.Snapshot != null
                                       ? new SnapshotTree(_machine.Snapshot.RootSnapshotList, _model)
                                       : new SnapshotTree(new VirtualMachineSnapshotTree[0], _model);
                }

                /// <summary>
                /// Checks Name, then Config, then VirtualRuntime, logs the first one that is
                /// missing against the inventory path and returns false. The Config and
                /// VirtualRuntime checks each build a throwaway wrapper.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public bool IsValidForOperations()
                {
                        // Check for invalid state.
                        if (Name == null)
                        {
                                Trace.Out().Information("No Name for '{0}'.", _inventoryPath);
                                return false;
                        }
                        if (Config == null)
                        {
                                Trace.Out().Information("No Config for '{0}'.", _inventoryPath);
                                return false;
                        }
                        if (VirtualRuntime == null)
                        {
                                Trace.Out().Information("No VirtualRuntime for '{0}'.", _inventoryPath);
                                return false;
                        }

                        return true;
                }

                /// <summary>
                /// Reads HostSystem.Host, so it triggers the host lookup and expects it to find a
                /// host. The conversion itself is done by the model.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void MarkAsVirtualMachine()
                {
                        _model.MarkAsVirtualMachine(HostSystem.Host, _machine);
                }

                /// <summary>
                /// Calls the VIM method directly with no fault translation, so any VimException
                /// reaches the caller unchanged.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void MarkAsVirtualTemplate()
                {
                        _machine.MarkAsTemplate();
                }

                /// <summary>
                ///   Issues a power off request to this virtual machine asynchronously.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void PowerOff()
                {
                        // Only starts the power-off task and discards the returned task reference.
                        // Errors raised while starting the task are translated here; failures of
                        // the task itself are not observed.
                        try
                        {
                                _machine.PowerOffVM_Task();
                        }
                        catch (VimException ex)
                        {
                                Trace.Out().Error(ex, Resources.ErrorPowerOff);

                                // An InvalidPowerState fault reporting poweredOff gets the fixed
                                // code -21 and the already-off message. Every other VimException
                                // gets a code from VimErrorCodes.MapErrorCode. Both paths wrap the
                                // original exception.
                                var powerState = ex.MethodFault as InvalidPowerState;
                                if (powerState != null && powerState.ExistingState == VirtualMachinePowerState.poweredOff)
                                {
                                        throw new VirtualMachineOperationException(-21,
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                Resources.ErrorMachineAlreadyOff,
                                                                                                                ex);
                                }
                                throw new VirtualMachineOperationException(VimErrorCodes.MapErrorCode(ex),
                                                                                                        HostName,
                                                                                                        _machine.Name,
                                                                                                        Resources.ErrorPowerOff,
                                                                                                        ex);
                        }
                }

                /// <summary>
                ///   Issues a power on request to this virtual machine asynchronously.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void PowerOn()
                {
                        // Uses the strict form, so a machine that is already on raises code -22
                        // instead of being ignored.
                        PowerOn(false);
                }

                /// <summary>
                ///   Issues a power on request to this virtual machine asynchronously.
                /// </summary>
                /// <param name="ignorePoweredOnMachine">
                ///   Ignore trying to power on machines that already powered on. This is helpful for
                ///   machines which required multiple Power On attempts.
                /// </param>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void PowerOn(bool ignorePoweredOnMachine)
                {
                        try
                        {
                                // Passes the host the runtime currently reports, so the machine
                                // starts where it is registered. This expects Runtime to be
                                // non-null.
                                _machine.PowerOnVM(_machine.Runtime.Host);
                        }
                        catch (VimException ex)
                        {
                                // Only an InvalidPowerState fault whose existing state is
                                // poweredOn takes this branch. With ignorePoweredOnMachine the
                                // method logs and returns normally; otherwise it throws -22.
                                var powerState = ex.MethodFault as InvalidPowerState;
                                if (powerState != null && powerState.ExistingState == VirtualMachinePowerState.poweredOn)
                                {
                                        if (ignorePoweredOnMachine)
                                        {
                                                Trace.Out().Information("'{0}': VM is already powered on.",
                                                                                  Name);
                                                return;
                                        }
                                        throw new VirtualMachineOperationException(-22,
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                Resources.ErrorMachineAlreadyOn,
                                                                                                                ex);
                                }

                                // NotSupported is logged as a warning but still falls through to
                                // the general throw below; it is not suppressed.
                                if (ex.MethodFault is NotSupported)
                                {
                                        Trace.Out().Warning("'{0}': {1}", Name, ex.MethodFault.FaultMessage);
                                }

                                // The general case keeps the VIM exception's own message instead
                                // of a resource string, so the server's fault text reaches the
                                // caller.
                                throw new VirtualMachineOperationException(VimErrorCodes.MapErrorCode(ex),
                                                                                                        HostName,
                                                                                                        _machine.Name,
                                                                                                        ex.Message,
                                                                                                        ex);
                        }
                }

                /// <summary>
                /// Refresh's this object from the server.
                /// </summary>
                public void RefreshFromServer()
                {
                        // The model re-fetches the machine from the server using the current VIM
                        // object. SetMachineProperties then swaps it in and rebuilds every derived
                        // field.
                        VMware.Vim.VirtualMachine machine = _model.FindMachine(_machine);
                        SetMachineProperties(machine);
                }

                /// <summary>
                ///   Resets the virtual machine even if the machine is already powered off.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void Reset()
                {
                        // NotEnoughLicenses gives only a warning. Any other VimException is logged
                        // and not rethrown, so callers, including Restart's fallback, see no
                        // exception from a VIM fault. Non-VIM exceptions still propagate.
                        try
                        {
                                _machine.ResetVM();
                        }
                        catch (VimException ex)
                        {
                                if (ex.MethodFault is NotEnoughLicenses)
                                {
                                        Trace.Out().Warning(
                                                "'{0}': there are not enough licenses to reset this virtual machine.",
                                                Name);
                                        return;
                                }
                                Trace.Out().Error(ex, "Hard reset failed.");
                        }
                }

                /// <summary>
                ///   Initiates a soft reset of the guest operating system.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void Restart()
                {
                        try
                        {
                                // A guest reboot goes through the guest tools. The branches below
                                // run in order and the first type match wins, so a fault that
                                // matches several of these types takes the earliest branch.
                                _machine.RebootGuest();
                        }
                        catch (VimException ex)
                        {
                                // An InvalidPowerState fault is only logged, so Restart returns
                                // normally when the machine is not in a state that allows a
                                // reboot.
                                if (ex.MethodFault is InvalidPowerState)
                                {
                                        Trace.Out().Warning("'{0}': invalid powers state.", Name);
                                }
                                else if (ex.MethodFault is InvalidState)
                                {
                                        // InvalidState, RuntimeFault and TaskInProgress get the
                                        // fixed codes -10, -11 and -12. All three reuse the
                                        // already-on message resource.
                                        throw new VirtualMachineOperationException(-10,
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                Resources.ErrorMachineAlreadyOn,
                                                                                                                ex);
                                }
                                else if (ex.MethodFault is RuntimeFault)
                                {
                                        throw new VirtualMachineOperationException(-11,
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                Resources.ErrorMachineAlreadyOn,
                                                                                                                ex);
                                }
                                else if (ex.MethodFault is TaskInProgress)
                                {
                                        throw new VirtualMachineOperationException(-12,
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                Resources.ErrorMachineAlreadyOn,
                                                                                                                ex);
                                }
                                else if (ex.MethodFault is ToolsUnavailable)
                                {
                                        // Without tools, the method falls back to a hard Reset,
                                        // which logs rather than throws on VIM faults. A fault
                                        // that matches none of the branches ends Restart with no
                                        // log and no exception.
                                        Trace.Out().Warning(
                                                "'{0}': tools are unavailable, attempting a hard restart instead.",
                                                Name);
                                        Reset();
                                }
                        }
                }

                /// <summary>
                ///   Initiates a guest OS shutdown asynchronously.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public Task ShutdownGuestAsync()
                {
                        // Starts the shutdown without waiting for the machine to power off.
                        return ShutdownGuestAsync(false);
                }

                /// <summary>
                ///   Initiates a guest OS shutdown asynchronously.
                /// </summary>
                /// <param name="wait"> Wait for the system to be shutdown. </param>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public async Task ShutdownGuestAsync(bool wait)
                {
                        // The VIM calls in this try block run synchronously before the first
                        // await. Only the optional wait at the end is asynchronous.
                        try
                        {
                                // When the tools are installed but not running, the method powers
                                // off instead of shutting down. PowerOff throws
                                // VirtualMachineOperationException, not VimException, so its
                                // errors skip the catch below and reach the caller.
                                if (ToolsNotInstalledAndRunning())
                                {
                                        Trace.Out().Information("'{0}': tools not installed, initiating a power off instead.",
                                                          Name);
                                        PowerOff();
                                }
                                else
                                {
                                        Trace.Out().Information("'{0}': initiating shutdown.", Name);
                                        // Asks the guest tools to shut down the guest OS. The
                                        // catch below depends on this being the VIM call that
                                        // fails.
                                        _machine.ShutdownGuest();
                                }
                        }
                        catch (VimException ex)
                        {
                                Trace.Out().Error(ex, Resources.ErrorShutdown);

                                // InvalidPowerState reporting poweredOn throws -23. Any other
                                // existing state, such as an already powered-off machine, returns
                                // at once, and that return also skips the optional wait.
                                var invalidPowerState = ex.MethodFault as InvalidPowerState;
                                if (invalidPowerState != null)
                                {
                                        if (invalidPowerState.ExistingState == VirtualMachinePowerState.poweredOn)
                                        {
                                                throw new VirtualMachineOperationException(-23,
                                                                                                                        HostName,
                                                                                                                        _machine.Name,
                                                                                                                        Resources
                                                                                                                                .ErrorPowerOffInvalidState,
                                                                                                                        ex);
                                        }
                                        return;
                                }
                                else if (ex.MethodFault is InvalidState)
                                {
                                        // InvalidState and TaskInProgress keep the mapped code and
                                        // the server message, while RuntimeFault gets the fixed
                                        // code -24 and the not-supported resource message.
                                        throw new VirtualMachineOperationException(VimErrorCodes.MapErrorCode(ex),
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                ex.Message,
                                                                                                                ex);
                                }
                                else if (ex.MethodFault is RuntimeFault)
                                {
                                        throw new VirtualMachineOperationException(-24,
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                Resources
                                                                                                                        .ErrorPowerOffNotSupported,
                                                                                                                ex);
                                }
                                else if (ex.MethodFault is TaskInProgress)
                                {
                                        throw new VirtualMachineOperationException(VimErrorCodes.MapErrorCode(ex),
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                ex.Message,
                                                                                                                ex);
                                }
                                else if (ex.MethodFault is ToolsUnavailable)
                                {
                                        // Without tools, the method falls back to PowerOff. Faults
                                        // that match no branch are logged above and then fall
                                        // through to the optional wait.
                                        Trace.Out().Warning(
                                                "'{0}': tools are unavailable, attempting a power off instead.",
                                                Name);
                                        PowerOff();
                                }
                        }

                        // With wait set, the method polls for up to 300 seconds. A timeout only
                        // logs a warning, and the task still completes successfully.
                        if (wait && !await WaitForPoweredOffAsync(TimeSpan.FromSeconds(300)).ConfigureAwait(false))
                        {
                                Trace.Out().Warning(
                                        "'{0}': wait for VM to shutdown taking longer than expected.",
                                        Name);
                        }
                }

                /// <summary>
                ///   Takes a snapshot of this virtual machine.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void Snapshot(string name, string description)
                {
                        // The two false values go to CreateSnapshot's memory and quiesce
                        // arguments, so guest memory is not captured and the guest file system is
                        // not quiesced.
                        _machine.CreateSnapshot(name, description, false, false);
                }

                /// <summary>
                ///   Suspends this virtual machine.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public Task SuspendGuestAsync()
                {
                        // Starts the suspend without waiting for the state change.
                        return SuspendGuestAsync(false);
                }

                /// <summary>
                ///   Suspends this virtual machine.
                /// </summary>
                /// <param name="wait">
                ///   Wait for the system to be suspended.
                /// </param>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public async Task SuspendGuestAsync(bool wait)
                {
                        try
                        {
                                // Only starts the suspend task and discards its reference. Like
                                // the other operations, its fault checks run in order and the
                                // first match wins.
                                _machine.SuspendVM_Task();
                        }
                        catch (VimException ex)
                        {
                                // Unlike ShutdownGuestAsync, every InvalidPowerState fault throws
                                // here, whatever the existing state, using the mapped code and the
                                // invalid-state resource message.
                                if (ex.MethodFault is InvalidPowerState)
                                {
                                        throw new VirtualMachineOperationException(
                                                VimErrorCodes.MapErrorCode(ex),
                                                HostName,
                                                _machine.Name,
                                                Resources.ErrorPowerOffInvalidState,
                                                ex);
                                }
                                if (ex.MethodFault is InvalidState)
                                {
                                        throw new VirtualMachineOperationException(
                                                VimErrorCodes.MapErrorCode(ex),
                                                HostName,
                                                _machine.Name,
                                                ex.Message,
                                                ex);
                                }
                                if (ex.MethodFault is RuntimeFault)
                                {
                                        throw new VirtualMachineOperationException(VimErrorCodes.MapErrorCode(ex),
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                Resources
                                                                                                                        .ErrorPowerOffNotSupported,
                                                                                                                ex);
                                }
                                if (ex.MethodFault is TaskInProgress)
                                {
                                        throw new VirtualMachineOperationException(VimErrorCodes.MapErrorCode(ex),
                                                                                                                HostName,
                                                                                                                _machine.Name,
                                                                                                                ex.Message,
                                                                                                                ex);
                                }
                                // Without tools, the method falls back to PowerOff, whose
                                // VirtualMachineOperationException propagates. Faults matching no
                                // branch are ignored silently and fall through to the wait.
                                if (ex.MethodFault is ToolsUnavailable)
                                {
                                        Trace.Out().Warning(
                                                "'{0}': tools are unavailable, attempting a power off instead.",
                                                Name);
                                        PowerOff();
                                }
                        }

                        if (wait)
                        {
                                // WaitForPoweredOffAsync succeeds for any state other than
                                // PoweredOn, so Suspended counts as done. A timeout is logged at
                                // Information level rather than Warning.
                                if (!await WaitForPoweredOffAsync(TimeSpan.FromSeconds(300)).ConfigureAwait(false))
                                {
                                        Trace.Out().Information(
                                                "'{0}': wait for VM to suspend taking longer than expected.",
                                                Name);
                                }
                        }
                }

                /// <summary>
                ///   Upgrades VMware Tools on the virtual machine.
                /// </summary>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public void UpgradeTools(bool powerOn)
                {
                        // Uses the strict PowerOn, so asking to power on a machine that is already
                        // running throws -22 before the upgrade is attempted.
                        if (powerOn)
                        {
                                PowerOn();
                        }

                        // Check the tools version to see if it really needs to update. 
                        if (Tools.Version > 0)
                        {
                                // No installer options are passed, and the call blocks on
                                // WaitForTask until the server reports the task finished. The
                                // cached Tools data is not refreshed afterwards.
                                ManagedObjectReference task = _machine.UpgradeTools_Task(null);
                                _model.WaitForTask(task);
                        }
                }

                /// <summary>
                /// Is this machine as the other provided.
                /// </summary>
                /// <param name="obj">The object to compare this machine against.</param>
                public override bool Equals(object obj)
                {
                        // The as-cast turns any non-VirtualMachine, including null, into null,
                        // which the typed overload answers with false.
                        return Equals(obj as VirtualMachine);
                }

                /// <summary>
                /// Gets the hash code for this virtual machine.
                /// </summary>
                public override int GetHashCode()
                {
                        // Matches the identity used by Equals: the reference value hashed ignoring
                        // case, or the inventory path when no VIM object is held. Two equal
                        // instances therefore hash alike.
                        if (_machine == null)
                        {
                                return StringComparer.OrdinalIgnoreCase.GetHashCode(_inventoryPath);
                        }
                        return StringComparer.OrdinalIgnoreCase.GetHashCode(_machine.MoRef.Value);
                }

                /// <summary>
                /// Indicates whether the current object is equal to another object of the same type.
                /// </summary>
                /// <param name="other">An object to compare with this object.</param>
                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                public bool Equals(VirtualMachine other)
                {
                        // The same instance is equal without touching either VIM object.
                        if (ReferenceEquals(this, other))
                        {
                                return true;
                        }
                        if (other == null)
                        {
                                return false;
                        }

                        // When this instance holds a VIM object, only the managed-object reference
                        // values are compared. For example, "vm-42" and "VM-42" are equal even if
                        // the inventory paths differ.
                        if (_machine != null)
                        {
                                return string.Equals(_machine.MoRef.Value, other._machine.MoRef.Value,
                                                     StringComparison.OrdinalIgnoreCase);
                        }

                        // Without a VIM object, the inventory paths decide equality, compared
                        // ordinally ignoring case.
                        return string.Equals(_inventoryPath, other._inventoryPath, StringComparison.OrdinalIgnoreCase);
                }

                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine, ResourceScope.Process)]
                internal void ReconfigureVM(VirtualMachineConfigSpec spec)
                {
                        // Blocks until the reconfiguration task finishes. The cached disk paths,
                        // cards and host are not rebuilt here; call RefreshFromServer to see the
                        // new configuration.
                        ManagedObjectReference task = _machine.ReconfigVM_Task(spec);
                        _model.WaitForTask(task);
                }

                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                private EthernetCardCollection FindEthernetCards()
                {
                        // Called from SetMachineProperties. A missing Config gives an empty
                        // collection and an Information log instead of an exception.
                        var ethernetCards = new EthernetCardCollection();
                        if (_machine.Config == null)
                        {
                                Trace.Out().Information("No Config for '{0}'.", _machine.Name);
                                return ethernetCards;
                        }

                        // OfType keeps every device that is a VirtualEthernetCard or a subclass of
                        // it, skipping disks, controllers and other devices. Each card is wrapped
                        // with this machine as its owner.
                        foreach (VirtualEthernetCard card in _machine.Config.Hardware.Device.OfType<VirtualEthernetCard>()
                                )
                        {
                                ethernetCards.Add(new EthernetCard(card, this));
                        }

                        return ethernetCards;
                }

                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                private HostSystem FindHostSystem()
                {
                        // Passes the current datacenter name, which may still be null if
                        // DatacenterName was never set. HostSystem caches whatever this returns,
                        // unless it is null.
                        return _model.FindHostSystem(_machine, _datacenterName);
                }

                private IReadOnlyList<string> FindPaths()
                {
                        // Any missing link among Config, Hardware and the device list yields an
                        // empty array, so VmdkPaths is never null.
                        if (_machine.Config?.Hardware?.Device == null)
                        {
                                return Array.Empty<string>();
                        }

                        // Keeps only disks whose backing is a VirtualDeviceFileBackingInfo and
                        // takes its file name. For example, two disks where only one has a file
                        // backing named "[ds1] vm/vm.vmdk" give a one-element list with that name.
                        return _machine.Config.Hardware.Device
                                .OfType<VirtualDisk>().Select(disk => disk.Backing as VirtualDeviceFileBackingInfo)
                                .Where(backing => backing != null)
                                .Select(b => b.FileName).ToArray();
                }

                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                private void SetMachineProperties(VMware.Vim.VirtualMachine machine)
                {
                        // _machine must be assigned first, because FindPaths and FindEthernetCards
                        // read it. Clearing _hostSystem makes the next HostSystem read look up the
                        // host for the new object.
                        _machine = machine;
                        _hostSystem = null;
                        _vmdkPaths = FindPaths();
                        _ethernetCards = FindEthernetCards();
                }

                [ResourceExposure(ResourceScope.None)]
                [ResourceConsumption(ResourceScope.Machine)]
                private bool ToolsNotInstalledAndRunning()
                {
                        // Returns true only when Tools exists, its version status is not
                        // NotInstalled, and the tools report not running. A machine without tools,
                        // or with tools not installed, returns false, so ShutdownGuestAsync still
                        // tries a guest shutdown.
                        if (Tools == null)
                        {
                                Trace.Out().Verbose("Tools is null for '{0}'.", _machine.Name);
                                return false;
                        }

                        if (Tools.VersionStatus == ToolsVersionStatus.NotInstalled)
                        {
                                Trace.Out().Verbose("Tools.VersionStatus is '{0}' for '{1}'.", Tools.VersionStatus,
                                              _machine.Name);
                                return false;
                        }

                        // Each Tools read here builds a new Tools object from the current Config
                        // and Guest.
                        return Tools.ToolsRunningStatus() == ToolsRunningStatus.GuestToolsNotRunning;
                }

                /// <summary>
                /// Refreshes from the server and checks the power state every five seconds until
                /// the state is anything but PoweredOn or maxWait elapses. With 300 seconds that is
                /// about 60 polls. Each poll replaces the cached VIM object and rebuilds the
                /// derived lists.
                /// </summary>
                private async Task<bool> WaitForPoweredOffAsync(TimeSpan maxWait)
                {
                        DateTime startTime = DateTime.Now;
                        while (DateTime.Now - startTime < maxWait)
                        {
                                // The refresh must come before the check, because PowerState only
                                // reads the cached VIM object.
                                RefreshFromServer();
                                if (PowerState != VMPowerState.PoweredOn)
                                {
                                        return true;
                                }
                                await Task.Delay(5000).ConfigureAwait(false);
                        }

                        // After the deadline, the answer comes from the state fetched by the last
                        // poll, without another refresh.
                        return PowerState != VMPowerState.PoweredOn;
                }
        }
}
