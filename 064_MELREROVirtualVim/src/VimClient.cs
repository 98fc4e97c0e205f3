namespace MELRERO.Virtual.Vim
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Core.Net.Http;
    using MELRERO.Core.Security;
    using MELRERO.Core.Win32;
    using VMware.Vim;
    using Task = System.Threading.Tasks.Task;

    /// <summary>
    /// Holds one server session, so ConnectAsync must complete before Title, Version, the Find
    /// methods and CreatePropertyCollector, which throw a not-connected error while the SDK's
    /// ServiceContent is null.
    /// </summary>
    public sealed class VimClient : IDisposable
    {
        /// <summary>
        /// Used twice during connect: as a NetworkCredential for the certificate probe and as user
        /// name plus clear-text password for the SDK login.
        /// </summary>
        private readonly Credential _credential;
        private readonly string _serverName;
        private readonly string _serviceUrl;
        /// <summary>
        /// Bytes the server certificate's hash must equal element by element, with the same length;
        /// the constructor rejects null.
        /// </summary>
        private readonly byte[] _userAcceptedCertificateThumbprint;
        private readonly VMware.Vim.VimClient _vimClient;
        /// <summary>
        /// Port for both the probe request and the SDK URL; a configured value below 1 becomes 443.
        /// </summary>
        private readonly int _webServicePort;
        /// <summary>
        /// Written only by SetServerType after a successful login; before that it holds the enum's
        /// default value.
        /// </summary>
        private VirtualServerType _serverType;
        /// <summary>
        /// Cache filled by FindVirtualCenter the first time the instance-name setting is found; it
        /// stays null while the setting is missing.
        /// </summary>
        private VirtualCenter _virtualCenter;

        public VimClient(
            string serverName,
            int webServicePort,
            Credential credential,
            byte[] userAcceptedCertificateThumbprint,
            TimeSpan webServiceTimeout)
        {
            // Both checks run before any field is assigned, so a bad argument leaves no half-built
            // object.
            Argument.NotNullOrEmpty(serverName, "serverName");
            Argument.NotNull(credential, "credential");

            // A missing thumbprint is refused here and not at connect time, because ConnectAsync
            // has nothing to compare the server certificate against.
            if (userAcceptedCertificateThumbprint == null)
            {
                Trace.Out().Error("User validate SSL thumbprint must be specified.");
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.InvalidCertificateThumbprint,
                    serverName,
                    Vim.Properties.Resources.UninitializedCertificateThumbprint);
            }

            this._serverName = serverName;
            // For example, a webServicePort of 0 or -5 gives 443, while 8443 is kept as is.
            this._webServicePort = webServicePort < 1 ? 443 : webServicePort;
            this._credential = credential;
            this._serviceUrl = string.Format(
                CultureInfo.InvariantCulture, "https://{0}:{1}/sdk", serverName, this._webServicePort);

            this._vimClient = new VimClientImpl();
            this._userAcceptedCertificateThumbprint = userAcceptedCertificateThumbprint;
            try
            {
                // The SDK timeout is in whole milliseconds, so a 90-second TimeSpan becomes 90000.
                // Convert.ToInt32 rounds fractional milliseconds to the nearest integer.
                this._vimClient.ServiceTimeout = Convert.ToInt32(
                    webServiceTimeout.TotalMilliseconds, CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                // A timeout too large for an int, such as TimeSpan.MaxValue, throws
                // OverflowException in the conversion and is clamped to int.MaxValue.
                this._vimClient.ServiceTimeout = int.MaxValue;
            }
        }

        public Credential Credential
        {
            get
            {
                return this._credential;
            }
        }

        public string ServerName
        {
            get
            {
                return this._serverName;
            }
        }

        /// <summary>
        /// Null until a connection exists; the members below use that null as their not-connected
        /// test.
        /// </summary>
        internal ServiceContent ServiceContent
        {
            get
            {
                return this._vimClient.ServiceContent;
            }
        }

        public string Title
        {
            get
            {
                // Reads the product name from the connected server's AboutInfo, so it is only
                // available after ConnectAsync.
                if (this._vimClient.ServiceContent == null)
                {
                    throw new VirtualServerConnectionException(
                        VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
                }

                return this._vimClient.ServiceContent.About.Name;
            }
        }

        public string Version
        {
            get
            {
                if (this._vimClient.ServiceContent == null)
                {
                    throw new VirtualServerConnectionException(
                        VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
                }

                return this._vimClient.ServiceContent.About.Version;
            }
        }

        /// <summary>
        /// Reflects the last SetServerType result, which only a successful login in ConnectAsync
        /// produces.
        /// </summary>
        public VirtualServerType VirtualServerType
        {
            get
            {
                return this._serverType;
            }
        }

        public int WebServicePort
        {
            get
            {
                return this._webServicePort;
            }
        }

        /// <summary>
        /// Runs three ordered stages: certificate check and SDK connect, user-name normalisation,
        /// then login and server-type detection. Each stage turns its failures into a
        /// VirtualServerConnectionException with its own error code.
        /// </summary>
        public async Task ConnectAsync(CancellationToken cancellationToken)
        {
            try
            {
                Trace.Out().Verbose("Connecting to Vim VimClient at '{0}'.", this._serverName);

                // The probe and the hash comparison come before Connect, so no SDK session is
                // opened to a server whose certificate the caller has not accepted.
                using (var certificate = await GetCertificateAsync(this._serverName, this.Credential, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false))
                {
                    // GetCertHash returns the certificate's hash bytes, and SequenceEqual needs
                    // the same length and the same byte at every position. If the probe captured
                    // no certificate and still returned, the call on null raises
                    // NullReferenceException, handled below.
                    if (!certificate.GetCertHash().SequenceEqual(this._userAcceptedCertificateThumbprint))
                    {
                        Trace.Out().Error("SSL certificate thumbprint validation failed.");
                        throw new VirtualServerConnectionException(
                            VirtualServerErrorCode.InvalidCertificateThumbprint,
                            this._serverName,
                            Vim.Properties.Resources.InvalidCertificateThumbprint);
                    }
                }

                // The token is only checked here and in the probe; the synchronous Connect and
                // Login calls below cannot be cancelled.
                cancellationToken.ThrowIfCancellationRequested();
                this._vimClient.Connect(this._serviceUrl);
                Trace.Out().Verbose("Connected to Vim VimClient at '{0}'.", this._serverName);
            }
            catch (Exception ex) when (ex is WebException || ex is UriFormatException || ex is HttpRequestException)
            {
                Trace.Out().Error(ex);
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.HostCommunicationError, this._serverName, ex.Message, ex);
            }
            catch (InvalidOperationException ex)
            {
                Trace.Out().Error(ex);
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.HostCommunicationError, this._serverName, ex.Message, ex);
            }
            catch (VimException ex)
            {
                Trace.Out().Error(ex);
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.HostCommunicationError, this._serverName, ex.Message);
            }
            catch (NullReferenceException ex)
            {
                Trace.Out().Error(ex);
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.HostCommunicationError,
                    this._serverName,
                    string.Format(CultureInfo.CurrentCulture, Vim.Properties.Resources.CouldNotConnectTo_1, this._serverName),
                    ex);
            }

            // The stored user name is parsed as a Windows account and reformatted as user name
            // with domain before login; a name that cannot be parsed stops the connect with
            // SpecifiedUserAccountInvalid.
            string userName;
            try
            {
                userName = WindowsAccount.Parse(this._credential.UserName)
                    .FormatAccountName(AccountFormat.UserNameAndDomain);
            }
            catch (FormatException ex)
            {
                Trace.Out().Error(ex, "VMware server '{0}'.", this._serverName);
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.SpecifiedUserAccountInvalid, this._serverName, ex.Message, ex);
            }

            string password;
            // The SDK login takes a plain string, so the protected password is unpacked to clear
            // text inside the using block.
            using (var secureData = this._credential.Password.FromSecureData())
            {
                password = new string(secureData.ToClearTextCharArray());
            }

            try
            {
                Trace.Out().Verbose("Attempting logon of '{0}'.", this._serviceUrl);
                // Runs against the URL already connected above. SetServerType reads About only
                // once the login has succeeded, so a failed login leaves the server type
                // unchanged.
                this._vimClient.Login(this._serviceUrl, userName, password);
                this.SetServerType(this._vimClient.ServiceContent.About);
            }
            catch (VimException ex)
            {
                Trace.Out().Error(ex, "VMware server '{0}'.", this._serverName);
                // VimErrorCodes.MapErrorCode chooses the error code from the SDK fault, so a login
                // fault can carry a more specific code than HostCommunicationError.
                throw new VirtualServerConnectionException(VimErrorCodes.MapErrorCode(ex), this._serverName, ex.Message);
            }
            catch (WebException ex)
            {
                Trace.Out().Error(ex, "VMware server '{0}'", this._serverName);
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.ConnectionFailed, this._serverName, ex.Message, ex);
            }
        }

        /// <summary>
        /// Calls the SDK only when a session looks open, so calling it before ConnectAsync, or from
        /// Dispose, is a no-op.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (this._vimClient.ServiceContent != null)
                {
                    this._vimClient.Disconnect();
                    Trace.Out().Verbose("Disconnected from '{0}'.", this._serviceUrl);
                }
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is VimException)
            {
                // These two exception types are logged as warnings and swallowed; any other
                // exception still propagates.
                Trace.Out().Warning("{0}", ex);
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "Item is checked.")]
        public IList<Cluster> FindClusters(VirtualInventoryModel model)
        {
            Argument.NotNull(model, "model");

            if (this._vimClient.ServiceContent == null)
            {
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
            }

            try
            {
                // The null filter and property arguments return every matching entity. A null
                // result from the SDK becomes an empty list, so callers never receive null.
                return this._vimClient.FindEntityViews(
                    typeof(ClusterComputeResource), this._vimClient.ServiceContent.RootFolder, null, null)?
                    .Select(view => new Cluster(model, (ClusterComputeResource)view, this))
                    .ToList() ?? new List<Cluster>(0);
            }
            catch (WebException ex)
            {
                // Web and SDK faults are wrapped alike as FindEntityError with the generic
                // retrieval message and the cause as inner exception.
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
            catch (VimException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "Item is checked.")]
        public IList<Datacenter> FindDatacenters(VirtualInventoryModel model)
        {
            if (this._vimClient.ServiceContent == null)
            {
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
            }

            try
            {
                return this._vimClient.FindEntityViews(
                    typeof(VMware.Vim.Datacenter), this._vimClient.ServiceContent.RootFolder, null, null)?
                    .Select(datacenter => new Datacenter((VMware.Vim.Datacenter)datacenter, model))
                    .ToList() ?? new List<Datacenter>(0);
            }
            catch (WebException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
            catch (VimException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
        }

        /// <summary>
        /// Returns every folder under the root, wrapped in the library's Folder type; no model is
        /// needed for these wrappers.
        /// </summary>
        public IList<Folder> FindFolders()
        {
            if (this._vimClient.ServiceContent == null)
            {
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
            }

            try
            {
                return this._vimClient.FindEntityViews(
                    typeof(VMware.Vim.Folder), this._vimClient.ServiceContent.RootFolder, null, null)?
                    .Select(datacenter => new Folder((VMware.Vim.Folder)datacenter))
                    .ToList() ?? new List<Folder>(0);
            }
            catch (WebException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
            catch (VimException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
        }

        [CLSCompliant(false)]
        public IList<VMware.Vim.HostSystem> FindHostSystemsFromRoot()
        {
            if (this._vimClient.ServiceContent == null)
            {
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
            }

            try
            {
                return this._vimClient.FindEntityViews(
                    typeof(VMware.Vim.HostSystem), this._vimClient.ServiceContent.RootFolder, null, null)?
                    .OfType<VMware.Vim.HostSystem>()
                    .ToList() ?? new List<VMware.Vim.HostSystem>(0);
            }
            catch (WebException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
            catch (VimException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
        }

        /// <summary>
        /// Returns the cached VirtualCenter when present, and the connection check only runs while
        /// nothing is cached. A server without the "VirtualCenter.InstanceName" setting yields
        /// null, and each later call asks the server again.
        /// </summary>
        public VirtualCenter FindVirtualCenter()
        {
            if (this._virtualCenter == null)
            {
                if (this._vimClient.ServiceContent == null)
                {
                    throw new VirtualServerConnectionException(
                        VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
                }

                // Loads the OptionManager view from the service content's Setting reference to
                // read the server's advanced settings.
                var optionManager = (OptionManager)this._vimClient.GetView(this._vimClient.ServiceContent.Setting, null);
                // A null Setting array and a missing key both end with setting as null, and then
                // nothing is cached.
                var setting = optionManager.Setting?.FirstOrDefault(s => s.Key == "VirtualCenter.InstanceName");
                if (setting != null)
                {
                    // The instance UUID text is parsed into a Guid, and the setting value is
                    // converted to text with the invariant culture.
                    this._virtualCenter = new VirtualCenter(
                        this,
                        System.Guid.Parse(this.ServiceContent.About.InstanceUuid),
                        Convert.ToString(setting.Value, CultureInfo.InvariantCulture));
                }
            }

            return this._virtualCenter;
        }

        [CLSCompliant(false)]
        public IList<VMware.Vim.VirtualMachine> FindVirtualMachinesFromRoot()
        {
            if (this._vimClient.ServiceContent == null)
            {
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
            }

            try
            {
                return this._vimClient.FindEntityViews(
                    typeof(VMware.Vim.VirtualMachine), this._vimClient.ServiceContent.RootFolder, null, null)?
                    .OfType<VMware.Vim.VirtualMachine>()
                    .ToList() ?? new List<VMware.Vim.VirtualMachine>(0);
            }
            catch (WebException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
            catch (VimException ex)
            {
                throw new VimClientException(
                    VirtualServerErrorCode.FindEntityError,
                    this._serverName,
                    Vim.Properties.Resources.ErrorRetrievingDataFromVirtualServer,
                    ex);
            }
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "Item is checked.")]
        public VirtualMachine FindVmByInventoryPath(string inventoryPath, VirtualInventoryModel model)
        {
            Argument.NotNull(model, "model");

            try
            {
                if (this._vimClient.ServiceContent == null)
                {
                    throw new VirtualMachineRetrievalException(
                        VirtualServerErrorCode.NotConnected,
                        this._serverName,
                        inventoryPath,
                        Vim.Properties.Resources.ServerMustBeConnected);
                }

                // The SearchIndex view is built on the managed reference that the service content
                // provides.
                var searchIndex = new SearchIndex(this._vimClient, this._vimClient.ServiceContent.SearchIndex);
                var found = searchIndex.FindByInventoryPath(inventoryPath);
                if (found == null)
                {
                    throw new VirtualMachineRetrievalException(
                        VirtualServerErrorCode.NotConnected,
                        this._serverName,
                        inventoryPath,
                        string.Format(CultureInfo.CurrentCulture, Vim.Properties.Resources.NotFound_1, inventoryPath));
                }

                // Loads the full view for the found reference; the "as" cast in FindMachine gives
                // null for a folder or host, so the method returns null.
                var tempVm = this.FindMachine(found);
                // An unparsable or null model version leaves server null rather than throwing; for
                // example, "6.7" parses to major 6, minor 7.
                System.Version.TryParse(model.Version, out System.Version server);
                return tempVm == null ? null : new VirtualMachine(model, tempVm, inventoryPath, server);
            }
            catch (WebException ex)
            {
                Trace.Out().Error(ex, "VMware server '{0}', inventory path '{1}'.", this._serverName, inventoryPath);
                throw new VirtualMachineRetrievalException(
                    VirtualServerErrorCode.GeneralError, this._serverName, inventoryPath, ex.Message, ex);
            }
            catch (VimException ex)
            {
                Trace.Out().Error(ex, "VMware server '{0}', inventory path '{1}'.", this._serverName, inventoryPath);
                throw new VirtualMachineRetrievalException(
                    VimErrorCodes.MapErrorCode(ex), this._serverName, inventoryPath, ex.Message);
            }
        }

        /// <summary>
        /// Returns the array the constructor stored, the same instance, so changes by the caller
        /// affect later connects.
        /// </summary>
        public byte[] GetCertificateThumbprint()
        {
            return this._userAcceptedCertificateThumbprint;
        }

        /// <summary>
        /// Dispose only disconnects; the SDK client object itself is not released here.
        /// </summary>
        public void Dispose()
        {
            this.Disconnect();
        }

        /// <summary>
        /// Builds a PropertyCollector wrapper on the session's collector reference, for
        /// RetrieveProperty and other internal callers.
        /// </summary>
        internal PropertyCollector CreatePropertyCollector()
        {
            if (this._vimClient.ServiceContent == null)
            {
                throw new VirtualServerConnectionException(
                    VirtualServerErrorCode.NotConnected, this._serverName, Vim.Properties.Resources.ServerMustBeConnected);
            }

            return new PropertyCollector(this._vimClient, this._vimClient.ServiceContent.PropertyCollector);
        }

        /// <summary>
        /// UpdateViewData loads the guest operations manager's properties, which fills in the
        /// FileManager reference used to build the returned GuestFileManager.
        /// </summary>
        internal GuestFileManager FindGuestFileManager()
        {
            var guestOperationsManager = new GuestOperationsManager(
                this._vimClient, this._vimClient.ServiceContent.GuestOperationsManager);
            guestOperationsManager.UpdateViewData();
            return new GuestFileManager(this._vimClient, guestOperationsManager.FileManager);
        }
        /// <summary>
        /// Fetches a fresh view by the machine's MoRef; the result is null if the reference does
        /// not resolve to a virtual machine.
        /// </summary>
        internal VMware.Vim.VirtualMachine FindMachine(VMware.Vim.VirtualMachine machine)
        {
            return this._vimClient.GetView(machine.MoRef, null) as VMware.Vim.VirtualMachine;
        }

        /// <summary>
        /// Same lookup as the overload above, starting from a bare managed object reference.
        /// </summary>
        internal VMware.Vim.VirtualMachine FindMachine(ManagedObjectReference moRef)
        {
            return this._vimClient.GetView(moRef, null) as VMware.Vim.VirtualMachine;
        }

        /// <summary>
        /// Loads the snapshot view; a reference of another type gives null.
        /// </summary>
        internal VirtualMachineSnapshot FindSnapshot(ManagedObjectReference snapshot)
        {
            return this._vimClient.GetView(snapshot, null) as VirtualMachineSnapshot;
        }

        /// <summary>
        /// Reads one property of one managed object through a one-shot property retrieve. For a VM
        /// reference and path "runtime.powerState", the spec asks for that single path on the
        /// object itself.
        /// </summary>
        internal object RetrieveProperty(ManagedObjectReference moRef, string path)
        {
            var filterSpec = new PropertyFilterSpec
            {
                PropSet = new[]
                {
                    new PropertySpec
                    {
                        // The property spec uses the object's own type, so the path must be valid
                        // for that managed object type.
                        Type = moRef.Type,
                        PathSet = new[] { path }
                    }
                },
                ObjectSet = new[]
                {
                    new ObjectSpec()
                    {
                        // Skip false includes the starting object itself in the results, which is
                        // the object whose property is wanted.
                        Skip = false,
                        Obj = moRef
                    }
                }
            };

            var pc = this.CreatePropertyCollector();
            // RetrieveProperties takes the spec array directly, so no filter is registered on
            // the collector for the one-shot retrieve.
            var objectContents = pc.RetrieveProperties(new[] {filterSpec});
            // With a single object and a single path, the value sits in the first content's first
            // property; an empty result gives null.
            if (objectContents.Length != 0)
            {
                return objectContents[0].PropSet[0].Val;
            }

            return null;
        }

        /// <summary>
        /// Delegates to the SDK, which blocks the calling thread until the task referenced
        /// finishes.
        /// </summary>
        internal void WaitForTask(ManagedObjectReference taskReference)
        {
            this._vimClient.WaitForTask(taskReference);
        }

        /// <summary>
        /// Captures the server's TLS certificate by sending an HTTPS HEAD request that is
        /// deliberately refused during the handshake. The caller owns and disposes the returned
        /// certificate.
        /// </summary>
        private async Task<X509Certificate2> GetCertificateAsync(string dnsEntry, Credential credential, CancellationToken cancellationToken)
        {
            // The password is passed as a SecureString, disposed when the using block ends.
            NetworkCredential networkCredential;
            using (var secureString = credential.Password.FromSecureData())
            {
                networkCredential = new NetworkCredential(credential.UserName, secureString);
            }

            X509Certificate2 certificate = null;
            using (var handler = new WebRequestHandler())
            {
                handler.Credentials = networkCredential;
                // Copies the presented certificate into the closure variable, then returns false
                // so the handshake is rejected. The request therefore fails, and no HTTP exchange
                // happens with an unchecked server.
                handler.ServerCertificateValidationCallback = (sender, serverCertificate, chain, sslPolicyErrors) =>
                {
                    certificate = new X509Certificate2(serverCertificate);
                    return false;
                };

                // The client is told not to dispose the handler, which the enclosing using already
                // disposes.
                using (var client = new HttpClient(handler, false))
                {
                    client.AddUserAgent();
                    // The probe URI has a scheme, host and the configured web service port,
                    // and no path.
                    using (var headMessage = new HttpRequestMessage { Method = HttpMethod.Head, RequestUri = new UriBuilder { Scheme = Uri.UriSchemeHttps, Host = dnsEntry, Port = this._webServicePort }.Uri })
                    {
                        try
                        {
                            // The response, if one arrives, is disposed without being read; only
                            // the certificate matters.
                            using (var result = await client.SendAsync(headMessage, cancellationToken).ConfigureAwait(continueOnCapturedContext: false))
                            {
                            }
                        }
                        catch (HttpRequestException) when (certificate != null)
                        {
                        }
                    }
                }
            }

            return certificate;
        }

        /// <summary>
        /// Classifies the server from its AboutInfo; null information gives Unknown.
        /// </summary>
        private void SetServerType(AboutInfo serverInfo)
        {
            if (serverInfo == null)
            {
                this._serverType = VirtualServerType.Unknown;
                return;
            }

            // The vCenter test runs first, so AboutInfo matching both this and the host test is
            // classed as vCenter. All comparisons ignore case.
            if (string.Equals(serverInfo.ApiType, "VirtualCenter", StringComparison.OrdinalIgnoreCase)
                || string.Equals(serverInfo.ProductLineId, "vpx", StringComparison.OrdinalIgnoreCase))
            {
                this._serverType = VirtualServerType.VMwareVirtualCenter;
                return;
            }

            // Any of the host-agent API type or the "esx" and "embeddedEsx" product lines marks a
            // standalone ESX host. For example, ApiType "HostAgent" with ProductLineId
            // "embeddedEsx" fails the first test and matches here.
            if (string.Equals(serverInfo.ApiType, "HostAgent", StringComparison.OrdinalIgnoreCase)
                || string.Equals(serverInfo.ProductLineId, "esx", StringComparison.OrdinalIgnoreCase)
                || string.Equals(serverInfo.ProductLineId, "embeddedEsx", StringComparison.OrdinalIgnoreCase))
            {
                this._serverType = VirtualServerType.VMwareEsx;
                return;
            }

            // Any other combination, such as an unrecognised API type with an unrecognised product
            // line, ends as Unknown.
            this._serverType = VirtualServerType.Unknown;
        }
    }
}
