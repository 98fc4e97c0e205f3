/*
 * Loads the custom patch files named in a configuration file and merges their bulletins, products,
 * patches and download data into a WindowsPatchCatalog. ReadAllCustomPatchEntries loads each
 * enabled file and skips any file whose load fails with one of the logged exception types.
 * AddCustomPatchesToCatalogData then runs four passes in a fixed order: locations and detection
 * tests, detectable products, bulletins with their patches, and deployment data. The first pass
 * writes the new location and test IDs back onto the registry and file checks, and CreatePatch
 * reads those IDs later. Custom products are added before the passes that look products up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.CustomPatch.Data.Properties;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Engines;

namespace MELRERO.CustomPatch.Data
{
	/// <summary>Provides methods to read and parse custom patch data into a <see cref="WindowsPatchCatalog"/>.</summary>
	public static partial class CustomPatchFileReader
	{
		/// <summary>
		/// Returns null instead of throwing for the five caught exception types, after logging the
		/// error; any other exception propagates to the caller.
		/// </summary>
		private static CustomPatchFile LoadCustomPatchFile(string customFile, WindowsPatchCatalogModelWrapper model)
		{
			try
			{
				return CustomPatchFile.LoadFromFile(customFile, model, true);
			}
			catch (ArgumentException ae)
			{
				Trace.Out().Error(ae);
			}
			catch (FormatException fe)
			{
				Trace.Out().Error(fe);
			}
			catch (InvalidDataException ide)
			{
				Trace.Out().Error(ide);
			}
			catch (IOException ie)
			{
				Trace.Out().Error(ie);
			}
			catch (System.ComponentModel.Win32Exception w32)
			{
				Trace.Out().Error(w32);
			}

			return null;
		}

		/// <summary>
		/// Processes all custom patch files and adds the corresponding bulletins, products, service packs and patches 
		/// to the given <see cref="WindowsPatchCatalog"/>.
		/// </summary>
		public static void AddCustomPatchesToCatalogData(WindowsPatchCatalog model, IReadOnlyCollection<CustomPatchFile> customPatchFiles)
		{
			Argument.NotNull(model, "model");
			Argument.NotNull(customPatchFiles, "customPatchFiles");

			// An empty set adds nothing to the catalog.
			if (customPatchFiles.Count == 0)
			{
				return;
			}

			// The order matters: CreatePatch reads the IDs that CreateLocationsAndDetections
			// assigns, and the later passes look up the products added here.
			CreateLocationsAndDetections(model, customPatchFiles);
			CreateDetectableProducts(model, customPatchFiles);
			CreateBulletins(model, customPatchFiles);

			CreatePatchDeploymentInformation(model, customPatchFiles);
		}

		/// <summary>
		/// Adds each file's custom bulletins to the catalog, then builds every patch of the file
		/// under its bulletin. A patch with no listed products applies to every operating system
		/// of the catalog, which is only looked up when such a patch is met.
		/// </summary>
		private static void CreateBulletins(WindowsPatchCatalog model, IEnumerable<CustomPatchFile> customPatchFiles)
		{
			// One Lazy is shared by all files, so the operating system list is built at most once,
			// and only if some patch lists no products. It is a snapshot taken at first use.
			var allOperatingSystems = new Lazy<IReadOnlyList<ProductWithServicePacks>>(
					() => model.DetectableProductsWithServicePacks.Where(product => product.IsOperatingSystem).ToArray());

			foreach (var patchFile in customPatchFiles)
			{
				// Kept per file and case-insensitive, so a patch finds bulletins from its own file
				// first. A repeated ID in the same file replaces the earlier entry here, but both
				// bulletins are still passed to AddBulletin.
				var bulletins = new Dictionary<string, Bulletin>(StringComparer.OrdinalIgnoreCase);
				foreach (var customBulletin in patchFile.Bulletins)
				{
					var bulletin = new Bulletin(customBulletin.Name, customBulletin.Title, customBulletin.Summary, true)
					{
						Posted = customBulletin.DatePosted
					};

					bulletins[bulletin.BulletinId] = bulletin;
					model.BulletinPatchData.AddBulletin(bulletin);
				}

				foreach (var customPatch in patchFile.Patches)
				{
					CreatePatch(model, bulletins, customPatch, allOperatingSystems, patchFile.LastModifiedTime);
				}
			}
		}

		private static void CreatePatchDeploymentInformation(WindowsPatchCatalog model, IEnumerable<CustomPatchFile> customPatchFiles)
		{
			foreach (var patchFile in customPatchFiles)
			{
				foreach (var customPatch in patchFile.Patches)
				{
					var fileName = customPatch.BaseFileName;
					// One download descriptor per language, all sharing the patch's size and the
					// custom patch URI id.
					var downloads = customPatch.Languages
							.Select(language =>
									new PatchDownloadDescriptor(
										language.LanguageId,
										Stubs.CustomPatchUriId,
										customPatch.FileSizeBytes)
							)
							.ToArray();

					var updateDownload = UpdateDownload.Create(model.Deployment, fileName, downloads);

					// A patch without listed products gets no service pack associations here,
					// unlike CreatePatch, which falls back to every operating system.
					if (customPatch.AffectedProductsAndServicePacks.Length > 0)
					{
						foreach (var customProduct in customPatch.AffectedProductsAndServicePacks)
						{
							var product = model.FindProduct(customProduct.ProductUid);
							// First throws InvalidOperationException if the product has no service
							// pack with the listed Uid.
							var servicePack = product.ServicePacks.First(sp => sp.Uid == customProduct.ServicePackUid);
							model.AssociateServicePack(updateDownload, product.Uid, servicePack);
						}
					}

					model.AddCustomPatchDeploymentInformation(
							customPatch.PatchId,
							new PackagingDataPatch(updateDownload));
				}
			}
		}

		private static void CreatePatch(
				WindowsPatchCatalog model,
				IReadOnlyDictionary<string, Bulletin> bulletins,
				UserGeneratedPatch customPatch,
				Lazy<IReadOnlyList<ProductWithServicePacks>> allOperatingSystems,
				DateTime lastModifiedOn)
		{
			var bulletin = FindBulletin(model, bulletins, customPatch);

			// Updated takes the file's last-modified time, and the patch type's Bit value is cast
			// directly to KnownPatchType.
			var patch = new PatchMetadata(
					customPatch.PatchId,
					bulletin,
					customPatch.KB,
					customPatch.Severity.Id,
					customPatch.PatchName,
					(KnownPatchType)customPatch.PatchType.Bit) { Updated = lastModifiedOn };

			AddProductAndServicePack(model, customPatch, allOperatingSystems, patch);

			// FileChangeId and LocationId are the values assigned by CreateLocationsAndDetections.
			// A MustExist check maps to true in the first flag.
			foreach (var custFile in customPatch.FilesChecks)
			{
				patch.AddFileTest(
						new AssessmentFile(
								custFile.FileChangeId,
								custFile.FileName,
								custFile.LocationId,
								custFile.Location),
						custFile.CheckType == FileCheckType.MustExist,
						false,
						custFile.Version);
			}

			foreach (var custReg in customPatch.RegistryChecks)
			{
				// RegTestId also comes from CreateLocationsAndDetections; without that earlier
				// pass it would not be set to a new catalog ID.
				patch.AddRegistryKey(custReg.RegTestId);
			}

			// The patch is attached to its bulletin and then registered as a custom patch in the
			// catalog.
			bulletin.AddOrUpdatePatch(patch);

			model.AddCustomPatch(patch);
		}

		private static void AddProductAndServicePack(
				WindowsPatchCatalog model,
				UserGeneratedPatch customPatch,
				Lazy<IReadOnlyList<ProductWithServicePacks>> allOperatingSystems,
				PatchMetadata patchMetadata)
		{
			// No listed products means the patch affects every service pack of every operating
			// system in the catalog.
			if (customPatch.AffectedProductsAndServicePacks.Length == 0)
			{
				foreach (var product in allOperatingSystems.Value)
				{
					var servicePacks = new List<Guid>();
					foreach (var servicePack in product.ServicePacks)
					{
						servicePacks.Add(servicePack.Uid);
						model.BulletinPatchData.AddAffectedServicePack(patchMetadata, product.Uid, servicePack.Uid);
					}

					var affectedProduct = new MELRERO.Data.CatalogData.Assessment.AffectedProduct(product.Uid, servicePacks);

					patchMetadata.AddAffectedProduct(affectedProduct);
				}
			}
			else
			{
				var productSpPairs = new List<Tuple<Guid, Guid>>();
				foreach (var pair in customPatch.AffectedProductsAndServicePacks)
				{
					model.BulletinPatchData.AddAffectedServicePack(patchMetadata, pair.ProductUid, pair.ServicePackUid);
					productSpPairs.Add(Tuple.Create(pair.ProductUid, pair.ServicePackUid));
				}

				// Groups service packs under their product in order of first appearance. For
				// example, the pairs (P1,S1), (P1,S2), (P2,S3) give AffectedProduct(P1,[S1,S2])
				// and AffectedProduct(P2,[S3]).
				var products = productSpPairs.GroupBy(productLevel => productLevel.Item1, productLevel => productLevel.Item2)
						.Select(productSpGroup => new MELRERO.Data.CatalogData.Assessment.AffectedProduct(productSpGroup.Key, productSpGroup.AsReadOnlyCollection()));

				foreach (var product in products)
				{
					patchMetadata.AddAffectedProduct(product);
				}
			}
		}

		/// <summary>Loads all custom patches and returns the patches along with product and bulletin details.</summary>
		public static CustomPatchFile[] ReadAllCustomPatchEntries(
				string customPatchConfigFilePath,
				WindowsPatchCatalogModelWrapper model)
		{
			// A null or empty path returns an empty array before the model is checked.
			if (string.IsNullOrEmpty(customPatchConfigFilePath))
			{
				return Array.Empty<CustomPatchFile>();
			}

			Argument.NotNull(model, "model");

			var collection = new CustomFileCollection(customPatchConfigFilePath);

			// Only enabled entries are loaded, and files that failed to load (null) are dropped.
			return collection
					.SelectAllEnabledFiles()
					.Select(customFile => LoadCustomPatchFile(customFile, model))
					.Where(file => file != null)
					.ToArray();
		}

		private static void CreateDetectableProducts(WindowsPatchCatalog model, IEnumerable<CustomPatchFile> customPatchFiles)
		{
			foreach (var customPatchFile in customPatchFiles)
			{
				foreach (var item in customPatchFile.Products)
				{
					var name = item.Name;

					// Both timestamps come from the file's last-modified time, and the product
					// gets no architectures.
					var product = new ProductWithServicePacks(
							item.ProductUid,
							name,
							true,
							default,
							default,
							default,
							default,
							default,
							false,
							customPatchFile.LastModifiedTime,
							customPatchFile.LastModifiedTime,
							Array.Empty<Architecture>());

					// Each custom product gets exactly one service pack named "Gold", with the
					// item's ServicePackUid. It is registered both on the product and in the
					// catalog.
					var servicePack = new ServicePackEntity(
							item.ServicePackUid,
							"Gold",
							1,
							default,
							default);

					product.Associate(servicePack);

					model.AddDetectableProduct(product);
					model.AddServicePack(item.ServicePackUid, servicePack);
				}
			}
		}

		private static void CreateLocationsAndDetections(WindowsPatchCatalog model, IEnumerable<CustomPatchFile> customPatchFiles)
		{
			// For the tests and locations IDs, get the last ID in the corresponding dictionaries so that the IDs of the
			// custom patches don't overlap any existing detection tests or locations.
			int regTestId = model.FindMaxRegistryTestId();
			int regLocationId = model.FindMaxRegistryLocationId();
			int fileTestId = model.FindMaxFileTestId();
			int fileLocationId = model.FindMaxFileTestLocationId();

			foreach (var custPatchFile in customPatchFiles)
			{
				foreach (var custPatch in custPatchFile.Patches)
				{
					foreach (var custRegTest in custPatch.RegistryChecks)
					{
						// IDs keep counting up across all patches and files, and each check gets
						// its own location even when keys repeat. For example, if the maximum
						// location ID is 40 and the maximum test ID is 100, two registry checks
						// get locations 41 and 42 and tests 101 and 102.
						regLocationId++;
						custRegTest.LocationId = regLocationId;
						model.AddRegistryLocation(regLocationId, custRegTest.Key);
					}

					// A second loop is used because each test refers to the LocationId that the
					// loop above assigned.
					foreach (var custRegTest in custPatch.RegistryChecks)
					{
						regTestId++;
						custRegTest.RegTestId = regTestId;
						var name = custRegTest.Value;
						var data = custRegTest.Data;
						var regLocId = custRegTest.LocationId;

						model.AddRegistryDetails(
							custRegTest.RegTestId, new RegistryDetails(name, regTestId, data, regLocId));
					}

					foreach (var custFileTest in custPatch.FilesChecks)
					{
						fileLocationId++;
						custFileTest.LocationId = fileLocationId;
						model.AddFileLocation(fileLocationId, custFileTest.Location);
					}

					foreach (var custFileTest in custPatch.FilesChecks)
					{
						fileTestId++;
						custFileTest.FileChangeId = fileTestId;
						var fileName = custFileTest.FileName;
						var fileLocId = custFileTest.LocationId;

						model.AddFileById(fileTestId, fileName, fileLocId);
					}
				}
			}

		}

		private static Bulletin FindBulletin(
			ICatalogPatchModel model,
			IReadOnlyDictionary<string, Bulletin> bulletins,
			UserGeneratedPatch customPatch)
		{
			// Looks in the current file's bulletins first and falls back to the catalog. If
			// neither has the bulletin, an InvalidOperationException is thrown, which stops
			// CreateBulletins partway through.
			if (!bulletins.TryGetValue(customPatch.Bulletin, out var bulletin))
			{
				bulletin = model.FindBulletin(customPatch.Bulletin);
			}

			if (bulletin == null)
			{
				throw new InvalidOperationException(
						string.Format(CultureInfo.CurrentCulture, Resources.BulletinNotFound_1, customPatch.Bulletin));
			}

			return bulletin;
		}
	}
}
