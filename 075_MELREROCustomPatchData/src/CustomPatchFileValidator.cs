/*
 * Validates a set of custom patch files, both against each other and against a Windows patch
 * catalog, and returns one flat list of validation errors. Validate runs three passes. The first
 * checks each file's patches, bulletins and products on their own. The second looks for bulletin
 * names, product names, product ids and service pack ids that repeat across the whole group of
 * files. The third checks whether the files can go into the catalog. The second and third passes
 * share one Indices object, built once from all files. It holds every product and bulletin tagged
 * with its file name, plus the patch references that no custom file defines. The third pass drops
 * the references the catalog resolves and reports the rest, and errors come back in pass order.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.CustomPatch.Data.Properties;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Patch;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// Stateless static class; every call builds its own lists, so concurrent calls share nothing
    /// but their inputs.
    /// </summary>
    public static class CustomPatchFileValidator
    {
        /// <summary>
        /// A patch whose PatchType.Value equals this constant is reported as PatchInvalidType.
        /// </summary>
        private const int InvalidPatchTypeValue = 0;
        
        /// <summary>
        /// The length limits below use a strict greater-than test, so a 255-character comment
        /// passes and a 256-character one fails.
        /// </summary>
        private const int MaxPatchCommentLength = 255;
        private const int MaxPatchNameLength = 255;
        private const int MaxProductNameLength = 255;
        /// <summary>
        /// KB values up to 10 characters pass: "KB12345678" (10) is accepted, "KB123456789" (11) is
        /// reported as an invalid Q number.
        /// </summary>
        private const int MaxQNumberLength = 10;

        /// <summary>
        /// Both arguments are checked before any work is done. An empty sequence returns an empty
        /// array at once, so the catalog is never read in that case. The result is a materialized
        /// array, ordered as entity errors, then group errors, then catalog errors.
        /// </summary>
        public static IReadOnlyList< ValidationError > Validate( WindowsPatchCatalog   windowsPatchData
                                                               , IEnumerable< CustomPatchFile > customPatches )
        {
            Argument.NotNull( windowsPatchData, "windowsPatchData" );
            Argument.NotNull( customPatches   , "customPatches" );

            // The sequence is used as a list here because it is counted and then walked by several
            // passes.
            IReadOnlyList< CustomPatchFile > cpfs = customPatches.AsReadOnlyList();

            if ( cpfs.Count == 0 )
                return Array.Empty<ValidationError>();
            
            // The entity checks use only the files themselves. The indices are built once and
            // shared by the group pass and the catalog pass.
            var entityLevelErrors = ValidateCustomPatchEntities( cpfs );
            var indices = BuildIndices( cpfs );
            var fileGroupErrors =  ValidateCustomPatchFileGroup( indices );
            var collectionInsertabilityErrors = ValidateCollectionInsertability( windowsPatchData, indices );

            // ToArray forces the concatenation, so the caller gets a fixed snapshot rather than a
            // lazy query.
            return entityLevelErrors.Concat(fileGroupErrors)
                .Concat(collectionInsertabilityErrors)
                .ToArray();
        }

        /// <summary>
        /// Flattens every file's products and bulletins into index entries that keep the file's
        /// UserFriendlyFileName, so later errors can name the file. Repeated names or ids are kept
        /// on purpose, because the group checks look for them.
        /// </summary>
        [SuppressMessage( "ReSharper", "UseNegatedPatternInIsExpression" )]
        private static Indices BuildIndices( [NotNull] IReadOnlyCollection< CustomPatchFile > customPatchFiles )
        {
            List< ProductIndex > productIndices = new List< ProductIndex >();
            List< BulletinIndex > bulletinIndices = new List< BulletinIndex >();
                
            foreach ( CustomPatchFile file in customPatchFiles )
            {
                productIndices.AddRange( file.Products.Select(
                    product => new ProductIndex( file.UserFriendlyFileName
                                               , product.Name
                                               , product.ProductUid
                                               , product.ServicePackUid ) ) );

                bulletinIndices.AddRange( file.Bulletins.Select(
                   bulletin => new BulletinIndex( file.UserFriendlyFileName
                                                , bulletin.Name ) ) );
            }

            // Missing references are computed from the lists of all files, so a patch in one file
            // may legally point at a bulletin or product defined in another file.
            var missingPatchReferences = BuildMissingPatchReferences( customPatchFiles
                                                                    , bulletinIndices
                                                                    , productIndices );
            
            return new Indices( productIndices, bulletinIndices, missingPatchReferences );
        }

        /// <summary>
        /// Walks every patch of every file that has a non-empty KB and records each reference that
        /// no custom file satisfies. Patches without a KB are skipped here; the entity pass already
        /// reports them. A bulletin is matched by name, ignoring case. Each affected product is
        /// tested twice on its own: its product id against any entry's ProductId, and its service
        /// pack id against any entry's ServicePackId. One product can therefore yield zero, one or
        /// two references.
        /// </summary>
        private static List<MissingPatchReference> BuildMissingPatchReferences(
             IEnumerable<CustomPatchFile> customPatchFiles
           , IReadOnlyCollection<BulletinIndex> bulletinIndices
           , IReadOnlyCollection<ProductIndex> productIndices )
        {
            var missingPatchReferences = new List< MissingPatchReference >();
                
            foreach ( UserGeneratedPatch patch in customPatchFiles.SelectMany( file=>file.Patches )
                                                                  .Where( patch => !String.IsNullOrEmpty( patch.KB ) ) )
            {
                // Ignoring case means a patch naming "ms-01" is satisfied by a bulletin named
                // "MS-01".
                if ( !bulletinIndices.Any( i => String.Equals( i.BulletinName, patch.Bulletin,
                                                               StringComparison.OrdinalIgnoreCase ) ) )
                {
                    missingPatchReferences.Add( new MissingPatchReference( patch.KB
                                                                         , patch.Bulletin
                                                                         , MissingPatchReference.ReferenceType.BulletinName
                                                                         , patch.ContainingFile.UserFriendlyFileName ) );
                }

                foreach ( var product in patch.AffectedProducts )
                {
                    if ( productIndices.All( i => i.ProductId != product.ProductUid ) )
                    {
                        // Guids are stored as text in the "d" format (32 hex digits with hyphens).
                        // ResolveProductDetectionReferences reads them back with Guid.Parse, so
                        // that format must round-trip.
                        missingPatchReferences.Add( new MissingPatchReference( patch.KB
                            , product.ProductUid
                                     .ToString("d", CultureInfo.InvariantCulture)
                            , MissingPatchReference.ReferenceType.ProductId, patch.ContainingFile.UserFriendlyFileName ) );
                    }

                    if ( productIndices.All( i => i.ServicePackId != product.ServicePackUid ) )
                    {
                        missingPatchReferences.Add( new MissingPatchReference( patch.KB
                            , product.ServicePackUid.ToString("d", CultureInfo.InvariantCulture)
                            , MissingPatchReference.ReferenceType.ServicePackId, patch.ContainingFile.UserFriendlyFileName ) );
                    }
                }
            }

            return missingPatchReferences;
        }

        /// <summary>
        /// Groups all bulletin entries by name, ignoring case. Every member of a group with more
        /// than one entry gets its own error naming its file, so a bulletin defined in two files
        /// gives two errors. A name repeated inside one file counts the same way.
        /// </summary>
        private static void FindGroupBulletinDuplicates( Indices indices, List< ValidationError > errors )
        {
            foreach ( var dup in indices.BulletinIndices
                                        .GroupBy( t => t.BulletinName, StringComparer.OrdinalIgnoreCase )
                                        .Where( g => g.Count() > 1 ) )
            {
                errors.AddRange( dup.Select( item => new ValidationError(
                    ValidationError.DuplicateBulletinsDefinedInGroup,
                    String.Format( CultureInfo.CurrentCulture, Resources.DuplicateBulletinsDefinedInGroup_1, dup.Key )
                    , item.CustomFileName ) ) );
            }
        }

        /// <summary>
        /// Groups product entries by Guid equality of ProductId. Each entry in a repeated group is
        /// reported with its own product name and the shared id.
        /// </summary>
        private static void FindGroupProductIdDuplicates( Indices             indices
                                                        , List< ValidationError > errors )
        {
            foreach ( var dup in indices.ProductIndices
                                        .GroupBy( t => t.ProductId )
                                        .Where( g => g.Count() > 1 ) )
            {
               errors.AddRange( dup.Select( item => new ValidationError( ValidationError.DuplicateProductIdInGroup
                                                                       , String.Format( CultureInfo.CurrentCulture
                                                                                      , Resources.
                                                                                            DuplicateProductIdInGroup_2
                                                                                      , item.ProductName
                                                                                      , dup.Key )
                                                                       , item.CustomFileName ) ) );
            }
        }

        /// <summary>
        /// Product names are compared ignoring case, so "Tool" and "TOOL" in different files are
        /// both reported.
        /// </summary>
        private static void FindGroupProductNameDuplicates(
            Indices indices, List<ValidationError> errors )
        {
            foreach ( var dup in indices.ProductIndices
                                        .GroupBy( t => t.ProductName, StringComparer.OrdinalIgnoreCase )
                                        .Where( g => g.Count() > 1 ) )
            {
                errors.AddRange( dup.Select( item => new ValidationError( ValidationError.DuplicateProductNameInGroup
                                                                         , String.Format( CultureInfo.CurrentCulture
                                                                                        , Resources.
                                                                                            DuplicateProductNameInGroup_1
                                                                                        , dup.Key )
                                                                         , item.CustomFileName ) ) );
            }
        }

        /// <summary>
        /// Service pack ids are grouped on their own, regardless of product id, so two different
        /// products that share a service pack id are both reported.
        /// </summary>
        private static void FindGroupServicePackIdDuplicates(
            Indices indices, List<ValidationError> errors )
        {
            foreach ( var dup in indices.ProductIndices
                                        .GroupBy( t => t.ServicePackId )
                                        .Where( g => g.Count() > 1 ) )
            {
                errors.AddRange( dup.Select( item => new ValidationError(
                    ValidationError.DuplicateServicePackIdInGroup,
                    String.Format( CultureInfo.CurrentCulture, Resources.DuplicateServicePackIdInGroup_2, item.ProductName, dup.Key ),
                    item.CustomFileName ) ) );
            }
        }
        

        /// <summary>
        /// Compares every custom product entry with every product in the catalog's
        /// DetectableProductsWithServicePacks. It returns one pair per entry and clash type. A
        /// HashSet is used because Tuple equality is structural over its items while ProductIndex
        /// uses reference equality. The same entry flagged for the same type by several catalog
        /// products is therefore kept once. The array order follows the set's enumeration.
        /// </summary>
        private static Tuple<ProductIndex, ProductDuplicationType>[] FindProductDuplications(
             [NotNull] ICatalogPatchModel windowsPatchData
           , [NotNull] Indices              indices )
        {
            HashSet< Tuple< ProductIndex, ProductDuplicationType > > productDuplications = 
                new HashSet<Tuple<ProductIndex, ProductDuplicationType>>();

            foreach ( var p in windowsPatchData.DetectableProductsWithServicePacks )
            {
                foreach ( var productIndex in indices.ProductIndices )
                {
                    if ( productIndex.ProductId == p.Uid )
                    {
                        productDuplications.Add( new Tuple<ProductIndex, ProductDuplicationType>(
                                                     productIndex,
                                                     ProductDuplicationType.DuplicateProductId ) );
                    }

                    // A service pack id is tested against the service packs of every catalog
                    // product, not only those of the product whose id matched.
                    foreach ( var servicePack in p.ServicePacks )
                    {
                        if ( productIndex.ServicePackId == servicePack.Uid )
                        {
                            productDuplications.Add( new Tuple<ProductIndex, ProductDuplicationType>( 
                                                         productIndex,
                                                         ProductDuplicationType.DuplicateServicePackId ) );
                        }
                    }
                }
            }

            return productDuplications.ToArray();
        }

        /// <summary>
        /// Removes the ProductId and ServicePackId references whose Guid exists in the catalog and
        /// leaves BulletinName references alone. For each catalog product the matches are collected
        /// first and removed afterwards. Removing from the collection while the lazy Where still
        /// enumerates it would invalidate the enumeration.
        /// </summary>
        private static void ResolveProductDetectionReferences(
            [NotNull] ICatalogPatchModel windowsPatchData,
            [NotNull] ICollection< MissingPatchReference > unresolvedReferences )
        {
             foreach ( var p in windowsPatchData.DetectableProductsWithServicePacks )
             {
                 var resolvedReferences =
                     new List< MissingPatchReference >();

                 // The && short-circuits, so Guid.Parse runs only on references of the
                 // ServicePackId type, whose values are Guid text.
                 foreach ( var reference in unresolvedReferences.Where(
                     reference =>
                     reference.Reference == MissingPatchReference.ReferenceType.ServicePackId 
                     && p.ServicePacks.Any( sp => sp.Uid == Guid.Parse(reference.ReferenceValue)) ) )
                 {
                     resolvedReferences.Add( reference );
                 }

                 foreach ( var reference in unresolvedReferences.Where( reference =>
                                                                             reference.Reference ==
                                                                             MissingPatchReference.ReferenceType
                                                                                                  .ProductId
                                                                             && p.Uid ==
                                                                             Guid.Parse(reference.ReferenceValue) ) )
                 {
                     resolvedReferences.Add( reference );
                 }

                 foreach ( var r in resolvedReferences )
                 {
                     unresolvedReferences.Remove( r );
                 }
             }
        }

        /// <summary>
        /// For each catalog bulletin not flagged IsCustom, this does two things. If any custom file
        /// defines a bulletin with the same id, ignoring case, the id is added to
        /// duplicateBulletins. Every unresolved BulletinName reference to that id is also removed.
        /// Bulletins flagged IsCustom take part in neither step.
        /// </summary>
        private static void ValidateBulletinReferences(
             [NotNull] WindowsPatchCatalog    windowsPatchData
           , [NotNull] Indices              indices
           , [NotNull] ISet< string >       duplicateBulletins
           , [NotNull] ICollection< MissingPatchReference > unresolvedReferences )
        {
            foreach ( var bulletin in windowsPatchData.BulletinPatchData.Bulletins
                                                      .Where( b => !b.IsCustom ) )
            {
                if ( indices.BulletinIndices.Any( b => string.Equals( b.BulletinName, bulletin.BulletinId,
                                                                      StringComparison.OrdinalIgnoreCase ) ) )
                    duplicateBulletins.Add( bulletin.BulletinId );

                var testBulletin = bulletin.BulletinId;

                // ToArray snapshots the matching references before any are removed, so the
                // collection is not changed while it is being enumerated.
                foreach ( var r in unresolvedReferences.Where(
                    r => r.Reference == MissingPatchReference.ReferenceType.BulletinName &&
                         string.Equals( r.ReferenceValue, testBulletin, StringComparison.OrdinalIgnoreCase ) 
                ).ToArray() )
                    unresolvedReferences.Remove( r );
            }
        }

        /// <summary>
        /// Only an empty or null bulletin name is checked. The message quotes the Title, since the
        /// name cannot identify the bulletin.
        /// </summary>
        private static void ValidateBulletins( 
            CustomPatchFile file
            , ICollection< ValidationError > errors )
        {
            foreach ( var bulletin in file.Bulletins.Where( bulletin => String.IsNullOrEmpty( bulletin.Name ) ) )
            {
                errors.Add( new ValidationError(
                                ValidationError.BulletinNameEmpty
                                , String.Format( CultureInfo.CurrentCulture
                                               , Resources.BulletinEmptyName_1
                                               , bulletin.Title ),
                                file.UserFriendlyFileName ) );
            }
        }

        /// <summary>
        /// Works on a copy of the missing references, so the shared Indices stays unchanged.
        /// Bulletin references are resolved first, then product clashes are found, then product
        /// references are resolved. Errors are emitted as bulletin clashes, product clashes, then
        /// the references that are still unresolved. For example, a patch naming bulletin "X" that
        /// neither the files nor the catalog define stays in the list and becomes
        /// UndefinedBulletinReferencedInPatch.
        /// </summary>
        private static List<ValidationError> ValidateCollectionInsertability(
            WindowsPatchCatalog    windowsPatchData,
            Indices                indices )
        {
            List< ValidationError > errors = new List<ValidationError>();
            
            var missingPatchReferences = new List< MissingPatchReference >(indices.MissingPatchReferences);
            // The set ignores case, so catalog ids that differ only in case collapse into one
            // entry. Without that, the loop below would report each custom entry once per variant.
            var duplicateBulletins = new HashSet<string>( StringComparer.OrdinalIgnoreCase );

            ValidateBulletinReferences(windowsPatchData, indices, duplicateBulletins, missingPatchReferences);
            
            var productDuplications = FindProductDuplications( windowsPatchData, indices );

            ResolveProductDetectionReferences( windowsPatchData, missingPatchReferences );

            // Each custom entry with the clashing name gets its own error, so a name defined in
            // two files gives two errors here, on top of the group errors.
            foreach ( var bulletin in duplicateBulletins )
            {
                errors.AddRange( indices.BulletinIndices
                                        .Where( i => String.Equals( i.BulletinName, bulletin
                                                                  , StringComparison.OrdinalIgnoreCase ) )
                                        .Select( index => new ValidationError(
                                                           ValidationError.DuplicateBulletinInPatchDefinitions,
                                                           String.Format
                                                               ( CultureInfo.CurrentCulture
                                                               , Resources.DuplicateBulletinInPatchDefinitions_1
                                                               , index.BulletinName ),
                                                           index.CustomFileName ) ) );   
            }

            // One error per entry and clash type; an entry whose product id and service pack id
            // both exist in the catalog yields two errors.
            foreach ( var dup in productDuplications )
            {
                switch ( dup.Item2 )
                {
                    case ProductDuplicationType.DuplicateProductId:
                    {
                        errors.Add( new ValidationError(
                                        ValidationError.DuplicateProductIdInPatchDefinitions,
                                        String.Format( CultureInfo.CurrentCulture
                                                     , Resources.DuplicateProductIdInPatchDefinitions_1
                                                     , dup.Item1.ProductName ),
                                        dup.Item1.CustomFileName ) );
                        break;
                    }
                    case ProductDuplicationType.DuplicateServicePackId:
                    {
                        errors.Add( new ValidationError(
                                        ValidationError.DuplicateProductServicePackIdInPatchDefinitions,
                                        String.Format( CultureInfo.CurrentCulture
                                                     , Resources.DuplicateProductSPIdInPatchDefinitions_1
                                                     , dup.Item1.ProductName ),
                                        dup.Item1.CustomFileName ) );
                        break;
                    }
                }
            }

            // Each remaining reference yields one error naming the patch KB and the unresolved
            // value; for ids that value is the "d" Guid text.
            foreach ( var r in missingPatchReferences )
            {
                switch ( r.Reference )
                {
                    case MissingPatchReference.ReferenceType.BulletinName:
                    {
                        errors.Add( new ValidationError(
                                        ValidationError.UndefinedBulletinReferencedInPatch
                                        , String.Format( CultureInfo.CurrentCulture
                                                       , Resources.UndefinedBulletinReferenced_2
                                                       , r.KB, r.ReferenceValue )
                                        , r.FileName ) );
                        break;   
                    }
                    case MissingPatchReference.ReferenceType.ProductId:
                    {
                        errors.Add( new ValidationError(
                                        ValidationError.UndefinedProductIdReferencedInPatch
                                        , String.Format( CultureInfo.CurrentCulture
                                                       , Resources.UndefinedProductIdReferenced_2
                                                       , r.KB, r.ReferenceValue )
                                        , r.FileName ) );
                        break;   
                    }
                    case MissingPatchReference.ReferenceType.ServicePackId:
                    {
                        errors.Add( new ValidationError(
                                        ValidationError.UndefinedServicePackIdReferencedInPatch
                                        , String.Format( CultureInfo.CurrentCulture
                                                       , Resources.UndefinedServicePackIdReferenced_2
                                                       , r.KB, r.ReferenceValue )
                                        , r.FileName ) );
                        break;   
                    }
                }
            }

            return errors;
        }

        /// <summary>
        /// Runs the per-file checks on patches, then bulletins, then products, so the errors of one
        /// file stay together in that order.
        /// </summary>
        private static List< ValidationError > ValidateCustomPatchEntities( IEnumerable<CustomPatchFile> customPatchFiles )
        {
            List< ValidationError > errors = new List<ValidationError>();

            foreach ( var file in customPatchFiles )
            {
                ValidatePatchDefinitions( file, errors );
                ValidateBulletins( file, errors );
                ValidateProducts( file, errors );
            }

            return errors;
        }

        /// <summary>
        /// Runs the group checks in a fixed order (product names, product ids, service pack ids,
        /// bulletins), and the error list follows that order.
        /// </summary>
        private static List< ValidationError > ValidateCustomPatchFileGroup( Indices indices )
        {
            var errors = new List<ValidationError>();

            FindGroupProductNameDuplicates( indices, errors );

            FindGroupProductIdDuplicates( indices, errors );

            FindGroupServicePackIdDuplicates( indices, errors );

            FindGroupBulletinDuplicates( indices, errors );

            return errors;
        }

        /// <summary>
        /// Every check is independent, so one patch can collect several errors. A KB that is null
        /// or too long is still passed into the messages as it is.
        /// </summary>
        private static void ValidatePatchDefinitions( CustomPatchFile file
                                                    , ICollection<ValidationError> errors )
        {
            foreach ( var patch in file.Patches )
            {
                // An empty Bulletin is reported here. BuildMissingPatchReferences also sees such a
                // patch if its KB is set.
                if ( String.IsNullOrEmpty( patch.Bulletin ) )
                {
                    errors.Add( new ValidationError( ValidationError.PatchMissingBulletin,
                                                     String.Format( CultureInfo.CurrentCulture,
                                                                    Resources.PatchMissingBulletin_1, patch.KB ),
                                                     file.UserFriendlyFileName ) );
                }

                if ( String.IsNullOrEmpty( patch.KB ) || patch.KB.Length > MaxQNumberLength )
                {
                    errors.Add( new ValidationError( ValidationError.PatchInvalidQNumber,
                                                     String.Format( CultureInfo.CurrentCulture,
                                                                    Resources.PatchInvalidKB_2, patch.KB, patch.Bulletin,
                                                                    MaxQNumberLength ),
                                                     file.UserFriendlyFileName ) );
                }

                // Emptiness is tested on Name, while the length limit below is tested on
                // PatchName. A null PatchName skips the length test.
                if ( String.IsNullOrEmpty( patch.Name ) )
                {
                    errors.Add( new ValidationError( ValidationError.PatchEmptyName,
                                                     String.Format( CultureInfo.CurrentCulture,
                                                                    Resources.PatchEmptyName_2, patch.KB, patch.Bulletin ),
                                                     file.UserFriendlyFileName ) );
                }

                if ( patch.PatchName != null && patch.PatchName.Length > MaxPatchNameLength )
                {
                    errors.Add( new ValidationError( ValidationError.PatchNameTooLong,
                                                     string.Format( CultureInfo.CurrentCulture
                                                                  , Resources.PatchEmptyName_3, patch.KB
                                                                  , patch.Bulletin, MaxPatchNameLength ),
                                                     file.UserFriendlyFileName ) );
                }

                if ( patch.Comment != null && patch.Comment.Length > MaxPatchCommentLength )
                {
                    errors.Add( new ValidationError( ValidationError.PatchCommentTooLong,
                                                     string.Format( CultureInfo.CurrentCulture
                                                                  , Resources.PatchInvalidComment_3, patch.KB
                                                                  , patch.Bulletin, MaxPatchCommentLength ),
                                                     file.UserFriendlyFileName ) );
                }

                // Only the value 0 is rejected; any other PatchType value passes this check.
                if ( patch.PatchType.Value == InvalidPatchTypeValue )
                {
                    errors.Add( new ValidationError( ValidationError.PatchInvalidType,
                                                     String.Format( CultureInfo.CurrentCulture,
                                                                    Resources.PatchInvalidType_2, patch.KB, patch.Bulletin ),
                                                     file.UserFriendlyFileName ) );
                }

                // A patch needs at least one file check or registry check; having either one is
                // enough.
                if ( !patch.FilesChecks.Any() && !patch.RegistryChecks.Any() )
                {
                    errors.Add( new ValidationError( ValidationError.PatchNoDetectionInformation,
                                                     String.Format( CultureInfo.CurrentCulture,
                                                                    Resources.PatchNoDetectionInformation_2, patch.KB,
                                                                    patch.Bulletin ), file.UserFriendlyFileName ) );
                }
            }
        }


        /// <summary>
        /// Empty name and too-long name exclude each other, and a null name gives only the empty
        /// error. The registry-key test runs only when RegCheck is present, so a product gets at
        /// most one detection error.
        /// </summary>
        private static void ValidateProducts( 
            CustomPatchFile file
            , ICollection< ValidationError > errors )
        {
            foreach ( var product in file.Products )
            {
                if ( String.IsNullOrEmpty( product.Name ) )
                {
                    errors.Add( new ValidationError( ValidationError.ProductNameEmpty
                                                   , String.Format( CultureInfo.CurrentCulture
                                                                  , Resources.ProductEmptyName )
                                                   , file.UserFriendlyFileName ) );
                }

                if ( product.Name != null && product.Name.Length > MaxProductNameLength )
                {
                    errors.Add( new ValidationError( ValidationError.ProductNameTooLong
                                                   , String.Format( CultureInfo.CurrentCulture 
                                                                  , Resources.ProductInvalidName_2
                                                                  , product.Name, MaxProductNameLength )
                                                   , file.UserFriendlyFileName ) );
                }

                if ( product.RegCheck == null )
                {
                    errors.Add( new ValidationError( ValidationError.ProductMissingDetectionInformation
                                                   , String.Format( CultureInfo.CurrentCulture
                                                                  , Resources.ProductNoRegCheck_1, product.Name )
                                                   , file.UserFriendlyFileName ) );
                }

                if ( product.RegCheck != null && String.IsNullOrEmpty( product.RegCheck.Key ) )
                {
                    errors.Add( new ValidationError( ValidationError.ProductDetectionInvalidRegistryKey
                                                   , String.Format( CultureInfo.CurrentCulture
                                                                  , Resources.ProductInvalidRegCheckKey_1, product.Name )
                                                   , file.UserFriendlyFileName ) );
                }
            }
        }

        
        /// <summary>
        /// Immutable pair of a file name and a bulletin name. It does not override Equals, so
        /// instances compare by reference.
        /// </summary>
        private sealed class BulletinIndex
        {
            private readonly string _bulletinName;
            private readonly string _customFileName;

            public BulletinIndex( string customFileName, string bulletinName )
            {
                _customFileName = customFileName;
                _bulletinName = bulletinName;
            }

            public string BulletinName
            {
                get { return _bulletinName; }
            }

            public string CustomFileName
            {
                get { return _customFileName; }
            }
        }

        /// <summary>
        /// Calling ToArray in the constructor detaches these arrays from the lists passed in, so
        /// later changes to those lists do not show here. The arrays are exposed only through
        /// read-only interfaces.
        /// </summary>
        private sealed class Indices
        {
            private readonly BulletinIndex[] _bulletinIndices;
            private readonly MissingPatchReference[] _missingPatchReferences;
            private readonly ProductIndex[] _productIndices;

            internal Indices(
                IEnumerable< ProductIndex > productIndices, IEnumerable< BulletinIndex > bulletinIndices,
                IEnumerable< MissingPatchReference > missingPatchReferences )
            {
                _productIndices = productIndices.ToArray();
                _bulletinIndices = bulletinIndices.ToArray();
                _missingPatchReferences = missingPatchReferences.ToArray();
            }

            public IReadOnlyList< BulletinIndex > BulletinIndices
            {
                get { return _bulletinIndices; }
            }

            public IReadOnlyList< MissingPatchReference > MissingPatchReferences
            {
                get { return _missingPatchReferences; }
            }

            public IReadOnlyList< ProductIndex > ProductIndices
            {
                get { return _productIndices; }
            }
        }

        /// <summary>
        /// A patch reference that no custom file satisfies. ReferenceValue holds a bulletin name or
        /// the "d" text of a Guid, depending on Reference.
        /// </summary>
        private sealed class MissingPatchReference
        {
            /// <summary>
            /// Each member selects the message and error code in ValidateCollectionInsertability
            /// and decides whether Guid.Parse may be applied to ReferenceValue.
            /// </summary>
            public enum ReferenceType
            {
                ProductId,
                ServicePackId,
                BulletinName
            }

            private readonly string _fileName;
            private readonly string _kb;
            private readonly ReferenceType _referenceType;
            private readonly string _referenceValue;

            public MissingPatchReference( string kb, string referenceValue, ReferenceType referenceType,
                                          string fileName )
            {
                _kb = kb;
                _referenceValue = referenceValue;
                _referenceType = referenceType;
                _fileName = fileName;
            }

            public string FileName
            {
                get { return _fileName; }
            }

            public string KB
            {
                get { return _kb; }
            }

            public ReferenceType Reference
            {
                get { return _referenceType; }
            }

            public string ReferenceValue
            {
                get { return _referenceValue; }
            }
        }

        /// <summary>
        /// One custom product tagged with its file. ProductId and ServicePackId are compared by
        /// value, while the object itself uses reference equality in the HashSet of
        /// FindProductDuplications.
        /// </summary>
        private sealed class ProductIndex
        {
            private readonly string _customFileName;
            private readonly Guid _productId;
            private readonly string _productName;
            private readonly Guid _servicePackId;

            public ProductIndex( string customFileName, string productName, Guid productId, Guid servicePackId )
            {
                _customFileName = customFileName;
                _productName = productName;
                _productId = productId;
                _servicePackId = servicePackId;
            }

            public string CustomFileName
            {
                get { return _customFileName; }
            }

            public Guid ProductId
            {
                get { return _productId; }
            }

            public string ProductName
            {
                get { return _productName; }
            }

            public Guid ServicePackId
            {
                get { return _servicePackId; }
            }
        }

        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member, and the switch in
        /// ValidateCollectionInsertability has no branch for it.
        /// </summary>
        private enum ProductDuplicationType
        {
            DuplicateProductId   = 1,
            DuplicateServicePackId
        }
    }
}
