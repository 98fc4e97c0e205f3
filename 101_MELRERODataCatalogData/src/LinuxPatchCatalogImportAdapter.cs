/*
 * Writes a parsed Linux patch catalog to the database and reports progress around the write.
 * PersistModelAsync converts the catalog model into a definition model stamped with the given
 * definition age, reports the start, stores the model through the repository's add-or-update call
 * and then reports completion. Both reports map the model's distribution to its catalog type and
 * carry UpdatedDatabase.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.Properties;

namespace MELRERO.Data.CatalogData
{
    internal sealed class LinuxPatchCatalogImportAdapter
    {
        internal async Task PersistModelAsync(string connectionString, ILinuxCatalogPatchModel model, DefinitionAge definitionAge, CancellationToken cancellationToken)
        {
            var definitionModel = LinuxCatalogDefinitionModel.FromCatalogModel(model, definitionAge);
            OnBeginDatabaseUpdate(model.Distribution);
            var repo = new Nix.DbCatalogUpdateRepository(connectionString);
            await repo.AddOrUpdateAsync(definitionModel, cancellationToken).ConfigureAwait(false);
            // Reached only when the write finishes without throwing, so a failed or cancelled
            // write sends the start message but never the Done one.
            OnEndDatabaseUpdate(model.Distribution);
        }

        private void OnBeginDatabaseUpdate(Distribution distribution)
        {
            _progress?.Report(new CatalogImportEventArgs(CreateImportModel.ToCatalogType(distribution),
                NotificationType.Information, string.Format(CultureInfo.CurrentCulture, Resources.MergingResultsToDb_1,
                    CreateImportModel.ToResource(distribution)), ImportResult.UpdatedDatabase));
        }

        private void OnEndDatabaseUpdate(Distribution distribution)
        {
            _progress?.Report(new CatalogImportEventArgs(CreateImportModel.ToCatalogType(distribution),
                NotificationType.Done, string.Format(CultureInfo.CurrentCulture, Resources.MergingResultsCompleted),
                ImportResult.UpdatedDatabase));
        }

        internal LinuxPatchCatalogImportAdapter(IProgress<CatalogImportEventArgs> progress)
        {
            _progress = progress;
        }

        private readonly IProgress<CatalogImportEventArgs> _progress;
    }
}
