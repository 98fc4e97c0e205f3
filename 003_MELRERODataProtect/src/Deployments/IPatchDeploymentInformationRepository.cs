/*
 * Declares many reads of patch deployment information, each taking a CredentialUser alongside its
 * keys: a deployment Guid, machine ids, a patch product id, a scan id, or link deployment scan
 * item ids. Service pack and uninstall queries get their own method groups.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.Deployments
{
    public interface IPatchDeploymentInformationRepository : IRepository
    {
        Task<IReadOnlyList<PatchDeploymentInformation>> FindByDeploymentIdAsync(System.Guid patchDeploymentId, CredentialUser credentialUser, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeploymentInformation>> FindByMachineIdsAsync(IReadOnlyCollection<int> machineIds, CredentialUser credentialUser, CancellationToken cancellationToken);
        /// <summary>
        /// The FindByMachineIds family adds filters by name (patch product id, scan id, or both),
        /// all over the same int machine id collection.
        /// </summary>
        Task<IReadOnlyList<PatchDeploymentInformation>> FindByMachineIdsPatchProductIdAsync(IReadOnlyCollection<int> machineIds, int patchProductId, CredentialUser credentialUser, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeploymentInformation>> FindByMachineIdsPatchProductIdScanIdAsync(IReadOnlyCollection<int> machineIds, int patchProductId, int scanId, CredentialUser credentialUser, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeploymentInformation>> FindByMachineIdsScanIdAsync(IReadOnlyCollection<int> machineIds, int scanId, CredentialUser credentialUser, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeploymentInformation>> FindByScanIdAsync(int scanId, CredentialUser credentialUser, CancellationToken cancellationToken);
        /// <summary>
        /// Link deployment scan item ids are longs, unlike the int machine ids elsewhere.
        /// </summary>
        Task<IReadOnlyList<PatchDeploymentInformation>> FindFromLinkDeploymentScanItemsAsync(IReadOnlyCollection<long> linkDeploymentScanItemIds, CredentialUser credentialUser, CancellationToken cancellationToken);

        /// <summary>
        /// The two service pack overloads differ only by the scanId parameter; both take scan and
        /// target patch product ids plus product and service pack names.
        /// </summary>
        Task<IReadOnlyList<PatchDeploymentInformation>> FindServicePackAsync(IReadOnlyCollection<int> machineIds, int scanId, int scanPatchProductId, int targetPatchProductId, string productName, string servicePackName, CredentialUser credentialUser, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeploymentInformation>> FindServicePackAsync(IReadOnlyCollection<int> machineIds, int scanPatchProductId, int targetPatchProductId, string productName, string servicePackName, CredentialUser credentialUser, CancellationToken cancellationToken);

        Task<IReadOnlyList<PatchDeploymentInformation>> FindUninstallAsync(System.Guid patchDeploymentId, CredentialUser credentialUser, CancellationToken cancellationToken);
        /// <summary>
        /// This overload and FindUninstallFromLinkDeploymentScanItemsAsync take the same parameter
        /// list and differ only in name.
        /// </summary>
        Task<IReadOnlyList<PatchDeploymentInformation>> FindUninstallAsync(IReadOnlyCollection<long> linkDeploymentScanItemIds, CredentialUser credentialUser, CancellationToken cancellationToken);
        Task<IReadOnlyList<PatchDeploymentInformation>> FindUninstallFromLinkDeploymentScanItemsAsync(IReadOnlyCollection<long> linkDeploymentScanItemIds, CredentialUser credentialUser, CancellationToken cancellationToken);
    }
}
