/*
 * Records which result document was imported and which saved entity it belongs to, then writes
 * those records through the result import/export repository. Callers first attach a scan machine,
 * a deployment or a resolution result, and those entities must already carry saved ids before
 * SaveAsync runs, because PrepareForInsert reads their ids at that point. The document type picks
 * the path: NixDeploymentLog needs a resolution result, and every other type needs a scan machine
 * and may carry a deployment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.Resolution;
using MELRERO.Data.Services;
using MELRERO.Data.Services.ImportExport;

namespace MELRERO.Data.Protect.Results
{
    public sealed class ImportAudit
    {
        private readonly Guid _documentId;
        private PatchDeployment _deployment;
        private ResultDocumentType _documentType;
        private Nix.PatchDeployment _nixPatchDeployment;
        private ResolutionResult _resolutionResult;
        private ScanMachine _scanMachine;

        internal ImportAudit(Guid documentId, ResultDocumentType documentType)
        {
            _documentId = documentId;
            _documentType = documentType;
        }

        public Guid DocumentId => _documentId;

        public ResultDocumentType DocumentType => _documentType;

        /// <summary>
        /// Attaching a deployment overwrites the document type given at construction, so the later
        /// type check follows the last association made.
        /// </summary>
        internal void AssociateDeployment(PatchDeployment deployment)
        {
            _documentType = ResultDocumentType.PatchingDeploymentResult;
            _deployment = deployment;
        }

        internal void AssociateDeployment(Nix.PatchDeployment deployment)
        {
            _documentType = ResultDocumentType.NixPatchDeploymentResult;
            _nixPatchDeployment = deployment;
        }

        internal void AssociateResolutionResult(ResolutionResult resolutionResult)
        {
            _resolutionResult = resolutionResult;
        }

        internal void AssociateScanMachine(ScanMachine scanMachine)
        {
            _scanMachine = scanMachine;
        }

        internal static Task SaveAsync(Connection connection, IEnumerable<ImportAudit> importAudits,
                                       CancellationToken cancellationToken)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IResultImportExportRepository>(connection);
            // Select is lazy, so PrepareForInsert, with its checks and its UtcNow stamp, runs as
            // the repository enumerates, and a missing or unsaved entity throws from inside
            // AddAsync.
            return repository.AddAsync(importAudits.Select(audit => audit.PrepareForInsert()), cancellationToken);
        }

        private ResultImportExport PrepareForInsert()
        {
            if (_documentType == ResultDocumentType.NixDeploymentLog)
            {
                return PrepareForInsertResolutionResults();
            }

            return PrepareForInsertScans();
        }

        private ResultImportExport PrepareForInsertResolutionResults()
        {
            // A null result or an id of -1 counts as not yet saved and stops the insert.
            if (_resolutionResult == null || _resolutionResult.Id == -1)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                                                                  Resources.EntityMustBePersisted_1,
                                                                  "ResolutionResult"));
            }

            var devCtrlResult = new ResultImportExport(_documentId, _documentType, _resolutionResult.Id,
                                                       DateTime.UtcNow);

            return devCtrlResult;
        }

        private ResultImportExport PrepareForInsertScans()
        {
            if (_scanMachine == null || _scanMachine.Id == -1)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                                                                  Resources.EntityMustBePersisted_1,
                                                                  "ScanMachine"));
            }

            // The Windows deployment wins if both are set; with neither, deploymentId is null and
            // the row is written without a deployment.
            int? deploymentId = _deployment?.Id ?? _nixPatchDeployment?.Id;

            // A lifted comparison with null is false, so only a deployment whose id is negative,
            // such as -1, throws here.
            if (deploymentId < 0)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                                                                  Resources.EntityMustBePersisted_1,
                                                                  "PatchDeployment"));
            }

            return new ResultImportExport(_documentId, _documentType, _scanMachine.Id, deploymentId, DateTime.UtcNow);
        }
    }
}
