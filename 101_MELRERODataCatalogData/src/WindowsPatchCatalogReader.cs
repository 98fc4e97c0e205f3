/*
 * Static readers that pull single parts out of a catalog container: patch types, severities,
 * products, registry data, CVE data, replacement patches, URL resources and vendor certificate
 * policies. Each Async wrapper runs its synchronous parse through Task.Run on a container accessor
 * it opens from the path, and that accessor is disposed when the parse returns. Several parts can
 * therefore load in parallel, each on its own accessor. Parts are read forward-only as XML, and
 * the assessment parts are decoded through EncodedFile first. Some parsers return empty results
 * when their root element is missing; others require it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Properties;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Crypto;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Data.CatalogData
{
	/// <summary>
	/// Extensions that allow reading data from a loaded container.
	/// </summary>
	internal static class WindowsPatchCatalogReader
	{
		private const string CvePatchXmlPath = "/metaData/cvePatches.xml";

		internal static Task<CvePatchCatalog> ParseCveInformationAsync(string windowsPatchDataCatalogPath)
		{
			return Task.Run(() =>
			{
				using VersionedContainerAccessor containerAccessor = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath);
				return CvePatchCatalog.Parse(containerAccessor, CvePatchXmlPath);
			});
		}

		internal static Task<IavaModel> ParseIavaAsync(bool loadIavaData, string windowsPatchDataCatalogPath)
		{
			// With loading disabled, a completed task holding an empty model is returned and the
			// path is never touched.
			return !loadIavaData
				? Task.FromResult(new IavaModel())
				: Task.Run(() => new IavaModel(windowsPatchDataCatalogPath));
		}

		internal static List<PatchType> ParsePatchTypes(VersionedContainerAccessor containerAccessor)
		{
			var types = new List<PatchType>();

			using (Stream stream = containerAccessor.OpenPart("/metaData/patchTypes.xml"))
			using (XmlReader reader = stream.CreateContentOnly())
			{
				reader.ReadToDescendant("patchTypes");
				// The patchTypes root is required here.
				reader.MustBeOnElement("patchTypes");

				reader.ReadToDescendant("type");
				while (reader.IsOnElement("type"))
				{
					types.Add(new PatchType(reader.GetAttributeAsInt32("bit"), reader.GetAttributeAsString("name")));
					reader.ReadToNextSibling("type");
				}
			}

			return types;
		}

		internal static Task<List<PatchType>> ParsePatchTypesAsync(string windowsPatchDataCatalogPath)
		{
			return Task.Run(() =>
			{
				using VersionedContainerAccessor containerAccessor = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath);
				return ParsePatchTypes(containerAccessor);
			});
		}

		internal static Task<ProductPatchCatalog> ParseProductPatchDataAsync(string windowsPatchDataCatalogPath)
		{
			return Task.Run(() =>
			{
				using VersionedContainerAccessor containerAccessor = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath);
				return ProductPatchCatalog.Parse(containerAccessor);
			});
		}

		internal static Task<RegistryPatchCatalog> ParseRegistryPatchDataAsync(string windowsPatchDataCatalogPath)
		{
			return Task.Run(() =>
			{
				using VersionedContainerAccessor containerAccessor = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath);
				return RegistryPatchCatalog.Parse(containerAccessor);
			});
		}

		/// <summary>
		/// Keys come out as Guids built by CreateUid, and patch ids in filteredPatchIds are left
		/// out.
		/// </summary>
		internal static IReadOnlyDictionary<Guid, Guid> ParseReplacementPatches(SecurePackageAccessor containerAccessor, string partPath,
			ISet<int> filteredPatchIds)
		{
			using (var stream = new MemoryStream())
			{
				containerAccessor.ExtractPartContentTo(partPath, stream);
				// The stream must be rewound after extraction; otherwise the reader starts at the
				// end and finds nothing.
				stream.Seek(0, SeekOrigin.Begin);

				using (XmlReader reader = stream.CreateContentOnly())
				{
					return ParseReplacementPatches(reader, filteredPatchIds)
						.ToDictionary(key => key.Item1.CreateUid(), value => value.Item2);
				}
			}
		}

		internal static Dictionary<int, Guid> ParseReplacementPatches(VersionedContainerAccessor containerAccessor)
		{
			using (Stream arrayStream = containerAccessor.OpenPart("/assessment/replacementPatches.obf"))
			using (Stream stream = EncodedFile.GetDecodeStream(arrayStream))
			using (XmlReader reader = stream.CreateContentOnly())
			{
				// An empty filter skips nothing, and the keys stay as integer patch ids.
				return ParseReplacementPatches(reader, new HashSet<int>()).ToDictionary(key => key.Item1, value => value.Item2);
			}
		}

		internal static Task<Dictionary<int, Guid>> ParseReplacementPatchesAsync(string windowsPatchDataCatalogPath)
		{
			return Task.Run(() =>
			{
				using VersionedContainerAccessor containerAccessor = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath);
				return ParseReplacementPatches(containerAccessor);
			});
		}

		internal static List<Severity> ParseSeverities(VersionedContainerAccessor containerAccessor)
		{
			var severities = new List<Severity>();

			using (Stream stream = containerAccessor.OpenPart("/metaData/severities.xml"))
			using (XmlReader reader = stream.CreateContentOnly())
			{
				// When no severities element is found, an empty list is returned instead of an
				// error.
				if (!reader.ReadToNextSibling("severities"))
				{
					return severities;
				}

				reader.ReadToDescendant("severity");
				while (reader.IsOnElement("severity"))
				{
					var id = reader.GetAttributeAsInt32("id");
					var name = reader.GetAttributeAsString("name");
					var description = reader.GetAttributeAsString("description");
					severities.Add(new Severity(id, name, description));
					reader.ReadToNextSibling("severity");
				}
			}

			return severities;
		}

		internal static Task<List<Severity>> ParseSeveritiesAsync(string windowsPatchDataCatalogPath)
		{
			return Task.Run(() =>
			{
				using VersionedContainerAccessor containerAccessor = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath);
				return ParseSeverities(containerAccessor);
			});
		}

		internal static Task<(string cveUrlFormat, string kbUrlFormat)> ParseUrlResourcesAsync(string windowsPatchDataCatalogPath)
		{
			return Task.Run(() =>
			{
				using VersionedContainerAccessor containerAccessor = VersionedContainerAccessor.Create(windowsPatchDataCatalogPath);
				return ParseResources(containerAccessor, "/metaData/resources.xml");
			});
		}

		internal static Dictionary<int, VendorCertificatePolicy> ParseVendorCertificatePolicy(VersionedContainerAccessor container)
		{
			var vendorCertificatePolicies = new Dictionary<int, VendorCertificatePolicy>();

			using (Stream stream = container.OpenPart("/deployment/vendorCertificates.xml"))
			using (XmlReader reader = stream.CreateContentOnly())
			{
				// MoveToContent skips the declaration and similar nodes. A document whose root is
				// not vendorCertificates yields no policies.
				if (reader.MoveToContent() != XmlNodeType.Element || !reader.IsOnElement("vendorCertificates"))
				{
					return vendorCertificatePolicies;
				}

				// This parser moves with plain Read, so each vendor, allowedCertificates and
				// certificate is expected as the very next node returned.
				reader.Read();
				while (reader.IsOnElement("vendor"))
				{
					var vendorId = reader.GetAttributeAsInt32("id");

					// A vendor whose first child is not allowedCertificates throws
					// InvalidOperationException. An unknown rule further on throws
					// CatalogDataException instead.
					if (!reader.Read() || !reader.IsOnElement("allowedCertificates"))
					{
						throw new InvalidOperationException(Resources.InvalidVendorCertificatesDocument);
					}

					var validationRule = reader.GetAttributeAsString("validationRule");
					if (string.Equals(validationRule, "AllOsTrusted", StringComparison.Ordinal))
					{
						vendorCertificatePolicies.Add(vendorId, new VendorCertificatePolicy());
						// For <vendor id="3"><allowedCertificates
						// validationRule="AllOsTrusted"/></vendor>, this Read reaches the vendor
						// end tag, and the Read after the branch reaches the next vendor.
						reader.Read();
					}
					else if (string.Equals(validationRule, "SpecificList", StringComparison.Ordinal))
					{
						List<VendorCertificatePolicy.VendorCertificatePolicyElement> vendorCertificateElements
							= new List<VendorCertificatePolicy.VendorCertificatePolicyElement>();
						reader.Read();
						while (reader.IsOnElement("certificate"))
						{
							var x509FindTypeValue = reader.GetAttributeAsString("field");
							// Any field other than Issuer or Subject throws here.
							X509FindType x509FindType = MapX509FindType(x509FindTypeValue);
							var findValue = reader.GetAttributeAsString("value");
							vendorCertificateElements.Add(new VendorCertificatePolicy.VendorCertificatePolicyElement(x509FindType, findValue));
							reader.Read();
						}

						vendorCertificatePolicies.Add(vendorId, new VendorCertificatePolicy(vendorCertificateElements));
						// Steps past the allowedCertificates end tag onto the vendor end tag; the
						// final Read then moves to the next vendor.
						reader.Read();
					}
					else
					{
						throw new CatalogDataException(Resources.InvalidVendorCertificatesDocument);
					}

					reader.Read();
				}
			}

			return vendorCertificatePolicies;
		}

		/// <summary>
		/// The match is ordinal and case-sensitive, so "issuer" falls to the default and throws.
		/// </summary>
		private static X509FindType MapX509FindType(string value)
		{
			switch (value)
			{
				case "Issuer":
					return X509FindType.FindByIssuerName;
				case "Subject":
					return X509FindType.FindBySubjectName;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, string.Empty);
			}
		}

		private static IReadOnlyList<(int patchId, Guid replacementPatchId)> ParseReplacementPatches(XmlReader reader,
			ISet<int> filteredPatchIds)
		{
			if (!reader.ReadToNextSibling("replacements"))
			{
				return Array.Empty<(int patchId, Guid replacementPatchId)>();
			}

			var replacementPatches = new List<(int patchId, Guid replacementPatchId)>();

			reader.ReadToDescendant("replacedBy");
			while (reader.IsOnElement("replacedBy"))
			{
				int patchId = reader.GetAttributeAsInt32("id");
				reader.MoveToElement();

				// For a filtered id the patch children are never read; moving to the next sibling
				// skips them.
				if (!filteredPatchIds.Contains(patchId))
				{
					int? replacementPatchId = default;

					reader.ReadToDescendant("patch");
					while (reader.IsOnElement("patch"))
					{
						// Only the last patch child is kept. For patches 10, 20 and 30, the
						// replacement becomes 30's Uid.
						replacementPatchId = reader.GetAttributeAsInt32("id");
						reader.ReadToNextSibling("patch");
					}

					// A replacedBy element with no patch child adds no entry.
					if (replacementPatchId.HasValue)
					{
						replacementPatches.Add((patchId, replacementPatchId.Value.CreateUid()));
					}
				}

				reader.ReadToNextSibling("replacedBy");
			}

			return replacementPatches;
		}

		private static (string cveUrlFormat, string kbUrlFormat) ParseResources(VersionedContainerAccessor containerAccessor, string partPath)
		{
			var cveUrlFormat = string.Empty;
			var kbUrlFormat = string.Empty;

			using (Stream stream = containerAccessor.OpenPart(partPath))
			{
				// A missing part is reported with its path in a CatalogDataException.
				if (stream == null)
				{
					throw new CatalogDataException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidCatalogMissing_1, partPath));
				}

				using (XmlReader reader = stream.CreateContentOnly())
				{
					reader.ReadToDescendant("resources");
					reader.MustBeOnElement("resources");

					reader.ReadToDescendant("resource");
					while (reader.IsOnElement("resource"))
					{
						var key = reader.GetAttributeAsString("key");
						var value = reader.GetAttributeAsString("value");
						reader.MoveToElement();

						// Unknown keys are ignored, a repeated key keeps its last value, and an
						// absent key leaves an empty string.
						if (string.Equals(key, "cveUrlFormat", StringComparison.Ordinal))
						{
							cveUrlFormat = value;
						}

						if (string.Equals(key, "kbUrlFormat", StringComparison.Ordinal))
						{
							kbUrlFormat = value;
						}

						reader.ReadToNextSibling("resource");
					}
				}
			}

			return (cveUrlFormat, kbUrlFormat);
		}
	}
}
