/*
 * A thin async layer over the distribution server and IP range repositories. Each repository call
 * is wrapped in ThreadingExtensions.RunOnDefaultAsync. For add-or-update, the entity's IsNew flag
 * picks between AddAsync and UpdateAsync. Models that carry credentials are loaded with the
 * service certificate taken from a CredentialController. GetPatchFileStatusReportAsync turns a
 * facade sync result into a PatchFileStatusReport that lists downloaded patch files, non-identical
 * files per server and per-server sync errors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Protect;
using MELRERO.Deployment.Protect.DistributionServer;
using MELRERO.UI.Controllers.Credentials;


namespace MELRERO.UI.Controllers.Configuration
{
    public static class DistributionServerController
    {
        public static Task AddOrUpdateAsync(DistributionServer server, CancellationToken cancellationToken)
        {
            Argument.NotNull(server, nameof(server));
            // The repository calls inside get CancellationToken.None, so the caller's token
            // reaches RunOnDefaultAsync only; the IP range methods instead pass the caller's token
            // to the repository.
            return ThreadingExtensions.RunOnDefaultAsync(async () =>
            {
                IDistributionServerRepository distributionServerRepository = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>();
                if (server.IsNew)
                {
                    await distributionServerRepository.AddAsync(server, CancellationToken.None).ConfigureAwait(false);
                }
                else
                {
                    await distributionServerRepository.UpdateAsync(server, CancellationToken.None).ConfigureAwait(false);
                }
            }, cancellationToken);
        }

        /// <summary>
        /// The range is not null-checked here; IsNew alone decides between AddAsync and
        /// UpdateAsync.
        /// </summary>
        public static Task AddOrUpdateIpRangeAsync(IPRange range, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                IIPRangeRepository ipRangeRepository = RepositoryFactory.Current.CreateInstance<IIPRangeRepository>();
                if (range.IsNew)
                {
                    return ipRangeRepository.AddAsync(range, cancellationToken);
                }
                else
                {
                    return ipRangeRepository.UpdateAsync(range, cancellationToken);
                }
            }, cancellationToken);
        }

        public static Task<IReadOnlyList<DistributionServer>> FindAllServersAsync(CancellationToken cancellationToken)
        {
            // The token reaches FindAsync only; RunOnDefaultAsync is called without it, unlike the
            // other wrapped calls here.
            return ThreadingExtensions.RunOnDefaultAsync(() => { return RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>().FindAsync(cancellationToken); });
        }

        public static async Task<PatchFileStatusReport> GetPatchFileStatusReportAsync(string downloadPath, IReadOnlyCollection<DistributionServer> targetServers, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(downloadPath, nameof(downloadPath));
            Argument.NotNull(targetServers, nameof(targetServers));
            // Both arguments are checked before the facade call; an empty downloadPath is rejected
            // as well as a null one.
            var result = await DistributionServerFacade.GetPatchFileReportAsync(downloadPath, targetServers, cancellationToken).ConfigureAwait(false);
            return ParseResult(result);
        }

        public static Task RemoveAsync(DistributionServer server, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                IDistributionServerRepository distributionServerRepository = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>();
                return distributionServerRepository.RemoveAsync(server, cancellationToken);
            }, cancellationToken);
        }

        public static Task RemoveIpRangeAsync(IPRange ipRange, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                IIPRangeRepository ipRangeRepository = RepositoryFactory.Current.CreateInstance<IIPRangeRepository>();
                return ipRangeRepository.RemoveAsync(ipRange, cancellationToken);
            }, cancellationToken);
        }

        public static Task<DistributionServerModel> SelectAllServerDataAsync(CancellationToken cancellationToken = default)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>().FindModelAsync(cancellationToken), cancellationToken);
        }

        public static Task<DistributionServerModel> SelectDistributionServerModelWithCredentialsAsync(CancellationToken cancellationToken)
        {
            // The credential controller is created on the calling thread; only the certificate
            // lookup and the model query run inside the wrapped work.
            var credentialController = CredentialController.Create();
            return ThreadingExtensions.RunOnDefaultAsync(() =>
            {
                var usingCert = credentialController.UserCertificateManagerAdapter.GetForService();
                var repo = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>();
                return repo.FindModelAsync(usingCert, cancellationToken);
            }, cancellationToken);
        }

        public static string UriToPath(Uri clientUri)
        {
            return clientUri == null ? string.Empty : (clientUri.IsUnc ? clientUri.LocalPath : clientUri.AbsoluteUri);
        }

        internal static async Task<IReadOnlyList<DistributionServer>> SelectAllServerDataWithCredentialsAsync(CancellationToken cancellationToken)
        {
            var model = await SelectDistributionServerModelWithCredentialsAsync(cancellationToken).ConfigureAwait(false);
            // A null model is reported as the product failing to reach the console service, with
            // the application name in the message.
            if (model is null)
            {
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ProductCannotCommunicateWithConsoleServiceWarning_1, PropertiesController.GetApplicationName()));
            }

            return model.Servers;
        }

        private static PatchFileStatusReport ParseResult(DistributionServerSyncInformation ds)
        {
            var result = new PatchFileStatusReport();
            // Every file name referenced in the download path is recorded first, whatever happens
            // to the servers.
            foreach (var p in ds.ReferencedFileNames)
            {
                result.AddPatchInDownloadPath(p);
            }

            foreach (var item in ds.ReferencedDistributionServers)
            {
                var servername = item.DistributionServer.Name;
                // A server with any sync error gets only that error recorded and no file list.
                if (item.SyncError == SyncError.NoError)
                {
                    var statusList = new List<Tuple<DistributionFileStatus, string>>();
                    // Identical files are dropped, and every remaining file across all of the
                    // server's directories becomes one (status, name) tuple. For example, two
                    // directories that each hold one identical and one missing file yield two
                    // tuples.
                    foreach (var ddi in item.DistributionServerDirectoryInformation.Select(info => info.DistributionFileInfo.Where(missingOrUpdated => missingOrUpdated.DistributionFileStatus != DistributionFileStatus.Identical)))
                    {
                        statusList.AddRange(ddi.Select(b => Tuple.Create(b.DistributionFileStatus, b.Name)));
                    }

                    result.AddServerAndFiles(servername, statusList);
                }
                else
                {
                    result.AddServerError(servername, item.SyncError);
                }
            }

            return result;
        }
    }
}
