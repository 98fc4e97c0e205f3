/*
 * Lookups over the deployment side of a catalog. Patches, service packs and packaging data are
 * found by uid, URLs by numeric id, and file-name suffixes and languages by culture.
 * ProductWithServicePacks uses FindServicePack to turn a service-pack ordinal into a deployable
 * download.
 */
using System;
using System.Collections.Generic;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.PatchPackaging;

namespace MELRERO.Data.CatalogData
{
    public interface IDeploymentCatalogModel
    {
        IReadOnlyDictionary<int, ContentLanguage> SupportedLanguages { get; }

        IReadOnlyDictionary<ContentCultureInfo, ContentLanguage> CultureInfoToCalvavexLanguages { get; }

        string FindFileNameSuffix(ContentCultureInfo culture);

        PackagingDataPatch FindPackagingInformation(Guid patchUid);

        DeploymentPatch FindPatch(Guid patchUid);

        DeploymentServicePack FindServicePack(Guid servicePackUid);

        Uri FindUrl(int urlId);

        Boolean IsPatch(String baseFileName);

        IReadOnlyCollection<DeploymentServicePack> SelectAllDeployableServicePacks();
    }
}
