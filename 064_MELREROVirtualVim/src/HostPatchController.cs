namespace MELRERO.Virtual.Vim
{
    using System.Net;
    using System.Text;
    using global::VMware.Vim;
    using MELRERO.Core;
    using MELRERO.Core.Security;

    /// <summary>
    ///     Provides some utility functions around patching ESXi hosts.
    /// </summary>
    public static class HostPatchController
    {
        #region Public Methods

        /// <summary>
        ///     Triggers the installation of select host patches on a particular hypervisor as described by the
        ///     specified parameters.
        /// </summary>
        /// <param name="hostSystem">
        ///     The <see cref="HostSystem"/> to apply the pending patches on; must reference the ESXi host, not the
        ///     the VMware vCenter instance.
        /// </param>
        /// <param name="hostProxy">
        ///     A <see cref="HostProxy"/> describing the proxy through which the host may download the patches.
        /// </param>
        /// <param name="metadataUrls">
        ///     The URLs of the metadata documents that should be downloaded.
        /// </param>
        /// <param name="bundleUrls">
        ///     The URLs of the patch bundles that must be downloaded.
        /// </param>
        /// <returns>
        ///     XML data that was returned from the Vim portion of the operation indicating the Vim server's response;
        ///     could be dumped into a log file or other output item.
        /// </returns>
        #pragma warning disable GCop135 // This function is too high in the SOLID relevance and could use decomposition
        public static string InstallMissingPatches(HostSystem hostSystem, HostProxy hostProxy,
            string[] metadataUrls, string[] bundleUrls)
        #pragma warning restore GCop135 // This function is too high in the SOLID relevance and could use decomposition
        {
            // Only hostSystem is checked; URL arrays and a null hostProxy are passed on as given.
            Argument.NotNull(hostSystem, nameof(hostSystem));

            try {
                global::VMware.Vim.HostPatchManager patchManager = GetPatchManager(hostSystem);
                // The second argument is left null; the ESXi host downloads from the URLs itself,
                // through the proxy if one is given.
                ManagedObjectReference propertyCollectorTask = patchManager.InstallHostPatchV2_Task(metadataUrls, null,
                    bundleUrls, BuildOperationSpec(hostProxy));
                // Blocks until the host task finishes; the task result is expected to be a
                // HostPatchManagerResult.
                HostPatchManagerResult hostPatchManagerResult =
                    (HostPatchManagerResult)hostSystem.Host.Client.WaitForTask(propertyCollectorTask);
                return hostPatchManagerResult.XmlResult;
            } catch (VimException unhandledException) {
                Trace.Out().Error(unhandledException);
                // Vim and web failures both become HostPatchException carrying the host name;
                // other exception types propagate unchanged.
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchOperation, hostSystem.HostName,
                    Properties.Resources.HostPatchInstallInternalError, unhandledException);
            } catch (WebException webException) {
                Trace.Out().Error(webException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchOperation, hostSystem.HostName,
                    Properties.Resources.HostPatchInstallWebError, webException);
            }
        }

        /// <summary>
        ///     Triggers the scanning for patches in particular hypervisor as described by the specified parameters.
        /// </summary>
        /// <param name="hostSystem">
        ///     The <see cref="HostSystem"/> to apply the pending patches on; must reference the ESXi host, not the
        ///     the VMware vCenter instance.
        /// </param>
        /// <param name="hostProxy">
        ///     A <see cref="HostProxy"/> describing the proxy through which the host may download the patches.
        /// </param>
        /// <returns>
        ///     XML data that was returned from the Vim portion of the operation indicating the Vim server's response;
        ///     could be dumped into a log file or other output item.
        /// </returns>
        public static string ScanForInstalledPatches(HostSystem hostSystem, HostProxy hostProxy)
        {
            // Queries what is already installed; it takes no URLs, but the proxy is still passed
            // in the spec.
            Argument.NotNull(hostSystem, nameof(hostSystem));

            try {
                global::VMware.Vim.HostPatchManager patchManager = GetPatchManager(hostSystem);
                // Blocks until the query finishes; failures use the same scan error codes as
                // ScanForMissingPatches.
                ManagedObjectReference propertyCollectorTask =
                    patchManager.QueryHostPatch_Task(BuildOperationSpec(hostProxy));
                HostPatchManagerResult hostPatchManagerResult =
                    (HostPatchManagerResult)hostSystem.Host.Client.WaitForTask(propertyCollectorTask);
                return hostPatchManagerResult.XmlResult;
            } catch (VimException unhandledException) {
                Trace.Out().Error(unhandledException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchScan, hostSystem.HostName,
                    Properties.Resources.HostPatchScanInternalError, unhandledException);
            } catch (WebException webException) {
                Trace.Out().Error(webException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchScan, hostSystem.HostName,
                    Properties.Resources.HostPatchScanWebError, webException);
            }
        }

        /// <summary>
        ///     Scans a particular hypervisor for any applicable host patches for a specified hypervisor as described by
        ///     the specified parameters.
        /// </summary>
        /// <param name="hostSystem">
        ///     The <see cref="HostSystem"/> to apply the pending patches on; must reference the ESXi host, not the
        ///     the VMware vCenter instance.
        /// </param>
        /// <param name="hostProxy">
        ///     A <see cref="HostProxy"/> describing the proxy through which the host may download the patches.
        /// </param>
        /// <param name="metadataUrls">
        ///     The URLs of the metadata documents that should be downloaded.
        /// </param>
        /// <returns>
        ///     XML data that was returned from the Vim portion of the operation indicating the Vim server's response;
        ///     could be dumped into a log file or other output item.
        /// </returns>
        public static string ScanForMissingPatches(HostSystem hostSystem, HostProxy hostProxy, string[] metadataUrls)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));

            try {
                global::VMware.Vim.HostPatchManager patchManager = GetPatchManager(hostSystem);
                // Scans against the given metadata; the second argument is left null.
                ManagedObjectReference propertyCollectorTask =
                    patchManager.ScanHostPatchV2_Task(metadataUrls, null, BuildOperationSpec(hostProxy));
                HostPatchManagerResult hostPatchManagerResult =
                    (HostPatchManagerResult)hostSystem.Host.Client.WaitForTask(propertyCollectorTask);
                return hostPatchManagerResult.XmlResult;
            } catch (VimException unhandledException) {
                Trace.Out().Error(unhandledException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchScan, hostSystem.HostName,
                    Properties.Resources.HostPatchScanInternalError, unhandledException);
            } catch (WebException webException) {
                Trace.Out().Error(webException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchScan, hostSystem.HostName,
                    Properties.Resources.HostPatchScanWebError, webException);
            }
        }

        /// <summary>
        ///     Instructs the specified hypervisor to download the referenced patches per their metadata and <see
        ///     langword="bundle"/> locations and stage them for installation.
        /// </summary>
        /// <param name="hostSystem">
        ///     The <see cref="HostSystem"/> to apply the pending patches on; must reference the ESXi host, not the
        ///     the VMware vCenter instance.
        /// </param>
        /// <param name="hostProxy">
        ///     A <see cref="HostProxy"/> describing the proxy through which the host may download the patches.
        /// </param>
        /// <param name="metadataUrls">
        ///     The URLs of the metadata documents that should be downloaded.
        /// </param>
        /// <param name="bundleUrls">
        ///     The URLs of <see langword="bundle"/> locations that the hypervisor should use to download
        ///     for pending patch operations.
        /// </param>
        /// <returns>
        ///     XML data that was returned from the Vim portion of the operation indicating the Vim server's response;
        ///     could be dumped into a log file or other output item.
        /// </returns>
        public static string StageMissingPatches(HostSystem hostSystem, HostProxy hostProxy, string[] metadataUrls,
            string[] bundleUrls)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));

            try {
                global::VMware.Vim.HostPatchManager patchManager = GetPatchManager(hostSystem);
                // Downloads and stages only; installation needs a separate InstallMissingPatches
                // call.
                ManagedObjectReference propertyCollectorTask = patchManager.StageHostPatch_Task(metadataUrls, null,
                    bundleUrls, BuildOperationSpec(hostProxy));
                HostPatchManagerResult hostPatchManagerResult =
                    (HostPatchManagerResult)hostSystem.Host.Client.WaitForTask(propertyCollectorTask);
                return hostPatchManagerResult.XmlResult;
            } catch (VimException unhandledException) {
                Trace.Out().Error(unhandledException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchStage, hostSystem.HostName,
                    Properties.Resources.HostPatchStageInternalError, unhandledException);
            } catch (WebException webException) {
                Trace.Out().Error(webException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchStage, hostSystem.HostName,
                    Properties.Resources.HostPatchStageWebError, webException);
            }
        }

        /// <summary>
        ///     Triggers the uninstallation of host patches on the specified <paramref name="hostSystem" />.
        /// </summary>
        /// <param name="hostSystem">
        ///     The <see cref="HostSystem"/> to apply the pending patches on; must reference the ESXi host, not the
        ///     the VMware vCenter instance.
        /// </param>
        /// <param name="hostProxy">
        ///     A <see cref="HostProxy"/> describing the proxy through which the host may download the patches.
        /// </param>
        /// <param name="bulletinIds">
        ///     The bulletin IDs of the updates that the <paramref name="hostSystem" /> should be instructed to
        ///     uninstall.
        /// </param>
        /// <returns>
        ///     XML data that was returned from the Vim portion of the operation indicating the Vim server's response;
        ///     could be dumped into a log file or other output item.
        /// </returns>
        public static string UninstallBulletins(HostSystem hostSystem, HostProxy hostProxy, string[] bulletinIds)
        {
            Argument.NotNull(hostSystem, nameof(hostSystem));

            try {
                global::VMware.Vim.HostPatchManager patchManager = GetPatchManager(hostSystem);
                // Works from bulletin IDs, not URLs; the proxy spec is still sent with the
                // request.
                ManagedObjectReference propertyCollectorTask = patchManager.UninstallHostPatch_Task(bulletinIds,
                    BuildOperationSpec(hostProxy));
                HostPatchManagerResult hostPatchManagerResult =
                    (HostPatchManagerResult)hostSystem.Host.Client.WaitForTask(propertyCollectorTask);
                return hostPatchManagerResult.XmlResult;
            } catch (VimException unhandledException) {
                Trace.Out().Error(unhandledException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchUninstallation, hostSystem.HostName,
                    Properties.Resources.HostPatchUninstallInternalError, unhandledException);
            } catch (WebException webException) {
                Trace.Out().Error(webException);
                throw new HostPatchException((int)ErrorCodes.FailedHostPatchUninstallation, hostSystem.HostName,
                    Properties.Resources.HostPatchUninstallWebError, webException);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// With no proxy, an empty spec is returned and the host connects directly.
        /// </summary>
        private static HostPatchManagerPatchManagerOperationSpec BuildOperationSpec(HostProxy hostProxy)
        {
            HostPatchManagerPatchManagerOperationSpec spec = new HostPatchManagerPatchManagerOperationSpec();

            if (hostProxy != null) {
                spec.Port = hostProxy.Port;
                spec.Proxy = hostProxy.ProxyServer;
                // A proxy without a Credential is used without a user name or password; HostProxy
                // allows null.
                if (hostProxy.Credential != null) {
                    spec.UserName = hostProxy.Credential.UserName;

                    // The decrypted bytes are read as UTF-16, and the buffer is wiped by dispose once
                    // the string has been built; the string copy itself stays in memory.
                    using (ZeroMemoryByteArray zeroMemoryByteArray = hostProxy.Credential.Password.Unprotect()) {
                        spec.Password = Encoding.Unicode.GetString(zeroMemoryByteArray.Value);
                    }
                }
            }

            return spec;
        }

        private static global::VMware.Vim.HostPatchManager GetPatchManager(HostSystem hostSystem)
        {
            // A host without a patch manager, or without a config manager, is rejected before any
            // task is started.
            if (hostSystem.Host.ConfigManager?.PatchManager == null) {
                throw new HostPatchException((int)ErrorCodes.FailedInvalidHostState, hostSystem.HostName,
                    Properties.Resources.HostNotInProperState);
            }

            // The patch manager reference is resolved into a view through the host's own client.
            return (global::VMware.Vim.HostPatchManager)hostSystem.Host.Client.GetView(
                hostSystem.Host.ConfigManager.PatchManager, null);
        }

        #endregion
    }
}
