/*
 * Reads patch-scan result XML into a PatchResultDto. A NotScanned element becomes an engine error.
 * An InstalledProducts element yields an operating-system product first, then sibling products,
 * each with Bulletin children and optional registry install history. One forward-only XmlReader is
 * threaded through every helper, and each helper leaves it where the caller's sibling loop expects
 * it, so the call order is fixed. PatchStatusMessages turns fixed scanner sentences into status
 * values. SoftwareInventoryParser separately reads location, product and data elements into
 * SoftwareDto records, trimming and capping the text fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.Protect.Results;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Asset;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import.Serializers
{
	internal static class PatchResultXmlSerializer
	{
		/// <summary>
		/// The reader must sit on the result's first element, which is either NotScanned or
		/// InstalledProducts. Machine must be non-null because the language and operating-system
		/// fields are written onto it.
		/// </summary>
		internal static void ParseResult(XmlReader reader, PatchResultDto result)
		{
			Argument.NotNull(reader, "reader");
			Argument.NotNull(result, "result");
			Argument.NotNull(result.Machine, "Machine");

			if (reader.LocalName.Equals("NotScanned", StringComparison.Ordinal)) {
				string reason = reader.GetAttributeAsString("Reason");
				string message = string.Empty;
				int resultNumber;
				// A purely numeric Reason becomes the error code with an empty message. Any other
				// text is kept as the message, and its code comes from an "Error: N" fragment, or
				// is -1 when there is none. For example, "Access denied Error: 5" gives code 5 and
				// keeps the full text as the message.
				if (!Int32.TryParse(reason, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out resultNumber)) {
					message = reason;
					Match match = _errorNumberFilter.Match(reason);
					resultNumber = match.Success ? Int32.Parse(match.Groups["number"].Value, NumberFormatInfo.InvariantInfo) : -1;
				}
				result.Error = new EngineError(resultNumber, message);
				return;
			}

			if (!reader.LocalName.Equals("InstalledProducts", StringComparison.Ordinal)) {
				throw new InvalidDataException(Resources.MissingInstalledProductsElement);
			}

			var assessedOs = ParseAssessedOperatingSystem(reader);
			// The operating system has to carry a real language, because every other product with
			// no LangID inherits it as the machine language.
			if (!assessedOs.AssessedProductLevelDto.Language.HasValue || assessedOs.AssessedProductLevelDto.Language.Value == 0) {
				throw new InvalidDataException(Resources.UnableToDetermineOSLcid);
			}
			result.Machine.LanguageLcid = assessedOs.AssessedProductLevelDto.Language.Value;
			result.Machine.OperatingSystemName = assessedOs.AssessedProductLevelDto.Name;
			result.Machine.OperatingSystemServicePackLevel = assessedOs.AssessedProductLevelDto.CurrentProductLevel.Name;

			// ParseAssessedOperatingSystem has already moved the reader to the next Product
			// sibling, or past the last one.
			var assessedProducts = ParseAssessedProducts(reader, result.Machine.LanguageLcid);

			// The operating system is added after the other products. When it is marked Ignore, it
			// is left out of the list, but its name and language have still been copied onto
			// Machine.
			if (!assessedOs.Ignore) {
				assessedProducts.Add(assessedOs.AssessedProductLevelDto);
			}

			result.AssessedProducts = assessedProducts.ToArray();
		}

		/// <summary>
		/// This synthetic row stands in for a product that listed no bulletins and has no newer
		/// service-pack warning, so the product still shows one entry.
		/// </summary>
		private static DetectedPatchDto CreateAllPatchesAppliedInformational(AssessedProductLevelDto assessedProduct)
		{
			return new DetectedPatchDto {
				BulletinId = assessedProduct.Name,
				QNumber = assessedProduct.CurrentProductLevel.Name, //SKB3215: this is the service pack name when no patches are listed for a product
				IsCustom = assessedProduct.IsCustom,
				StatusMessage = PatchStatusMessageDto.AllHotfixesApplied,
				EvidenceRule = EvidenceRuleDto.NotSpecified,
				Name = assessedProduct.CurrentProductLevel.Name,
				PatchUid = assessedProduct.CurrentProductLevel.Uid
			};
		}

		/// <summary>
		/// Matching is exact and case-sensitive. An empty string counts as Information. A null or
		/// unknown value matches no case and throws ArgumentOutOfRangeException.
		/// </summary>
		private static InstallStateDto MapInstallStatus(string installStatus)
		{
			switch (installStatus) {
				case "Warning":
					return InstallStateDto.Warning;
				case "Note":
					return InstallStateDto.Note;
				case "Information":
				case "Informational":
				case "NoTestsDone":
				case "":
					return InstallStateDto.Information;
				case "Installed":
					return InstallStateDto.Installed;
				case "Missing":
					return InstallStateDto.Missing;
				case "EffectivelyInstalled":
				case "Not Missing":
					return InstallStateDto.EffectivelyInstalled;
			}

			throw new ArgumentOutOfRangeException("installStatus", installStatus, Resources.InvalidInstallStatus);
		}

		/// <summary>
		/// The reader must be on InstalledProducts, and the first Product descendant is taken as
		/// the operating system. Afterwards the reader is moved to the next Product sibling, so
		/// that ParseAssessedProducts starts there.
		/// </summary>
		private static AssessedProductLevel ParseAssessedOperatingSystem(XmlReader reader)
		{
			if (!reader.ReadToDescendant("Product")) {
				throw new InvalidDataException(Resources.MissingProductNode);
			}

			// A language of 0 here makes a missing or zero LangID fall back to 0. The caller then
			// rejects the operating system when its language is unset or 0.
			bool ignore = reader.GetOptionalAttributeAsBoolean("Ignore").GetValueOrDefault();
			// This puts the reader back on the Product element in case the attribute read left it
			// on an attribute node, so parsing and sibling moves start from the element.
			reader.MoveToElement();

			var assessedProduct = ParseAssessedProduct(reader, 0);
			assessedProduct.IsOperatingSystem = true;

			reader.ReadToNextSibling("Product");
			return new AssessedProductLevel(ignore, assessedProduct);
		}

		private static AssessedProductLevelDto ParseAssessedProduct(XmlReader reader, int machineLanguageLcid)
		{
			var product = new AssessedProductLevelDto();

			// A product with Custom set to 1 takes its Uid from the ProductUid attribute, and
			// Guid.Parse throws if that text is malformed. Other products derive the Uid from
			// ProductXMLID, or get null when that attribute is absent.
			bool isCustom = reader.GetOptionalAttributeAsInt32("Custom") == 1;
			product.IsCustom = isCustom;

			var productXmlId = reader.GetOptionalAttributeAsInt32("ProductXMLID");
			Guid? productXmlUid = productXmlId == null ? null : (Guid?)PatchIdentifierExtensions.CreateUid(productXmlId.Value);
			product.Uid = isCustom ? Guid.Parse(reader.GetAttributeAsString("ProductUid")) : productXmlUid;

			var langAttrValue = reader.GetOptionalAttributeAsString("LangID");
			int productLangId = 0;
			// LangID is hexadecimal, so "409" gives 1033. A nonzero value that parses is used as
			// is. A missing or zero value falls back to the machine language. A value that fails
			// to parse falls back too, because TryParse has set productLangId to 0 and the else
			// branch sees that.
			if (!string.IsNullOrEmpty(langAttrValue) && Int32.TryParse(langAttrValue, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out productLangId) && productLangId != 0) {
				product.Language = productLangId;
			} else if (productLangId == 0) {
				product.Language = machineLanguageLcid;
			}

			// A missing product name or service-pack name becomes "Unknown" and a warning is
			// logged, so later code never sees an empty name.
			product.Name = reader.GetOptionalAttributeAsString("ProductName");
			if (string.IsNullOrEmpty(product.Name)) {
				product.Name = "Unknown";
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\Services\\MELRERO.Services.Import\\Serializers\\PatchResultXmlSerializer.cs", 195).Warning("Failed to determine product name.");
			}

			var serviceLevel = new ServicePackDto();
			var servicePackXmlId = reader.GetOptionalAttributeAsInt32("SPXMLID");
			Guid? servicePackXmlUid = servicePackXmlId == null ? null : (Guid?)PatchIdentifierExtensions.CreateServicePackUid(servicePackXmlId.Value);
			serviceLevel.Uid = isCustom ? Guid.Parse(reader.GetAttributeAsString("SPUid")) : servicePackXmlUid;
			serviceLevel.Name = reader.GetOptionalAttributeAsString("SPName");
			if (string.IsNullOrEmpty(serviceLevel.Name)) {
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\Services\\MELRERO.Services.Import\\Serializers\\PatchResultXmlSerializer.cs", 212).Warning("Failed to determine service pack name for product '{0}'.", new object[] { product.Name });
				serviceLevel.Name = "Unknown";
			}

			serviceLevel.Ordinal = reader.GetOptionalAttributeAsInt32("Ordinal");

			product.CurrentProductLevel = serviceLevel;

			// WarnAboutSP defaults to true. A latest level is recorded only when both
			// LatestServicePackName and LatestOrdinal are present and the warning is not turned
			// off. For example, WarnAboutSP="false" leaves LatestProductLevel null, so a product
			// with no bulletins then gets the all-applied row.
			var warnAboutSp = reader.GetOptionalAttributeAsBoolean("WarnAboutSP") ?? true;
			var latestOrdinal = reader.GetOptionalAttributeAsInt32("LatestOrdinal");
			var latestSpName = reader.GetOptionalAttributeAsString("LatestServicePackName");
			if (latestSpName != null && latestOrdinal != null && warnAboutSp) {
				product.LatestProductLevel = new ServicePackDto {
					Name = latestSpName,
					Ordinal = latestOrdinal
				};
			}

			product.Instance = reader.GetOptionalAttributeAsString("Instance");

			var detectedPatches = new List<DetectedPatchDto>();

			// This descends into the Bulletin children. When there are none, IsOnElement fails and
			// the loop is skipped. Each parsed bulletin leaves the reader where ReadToNextSibling
			// can find the next one.
			reader.MoveToElement();
			reader.ReadToDescendant("Bulletin");

			while (reader.IsOnElement("Bulletin")) {
				detectedPatches.Add(ParseDetectedPatch(reader, product));

				reader.ReadToNextSibling("Bulletin");
			}

			// The all-applied row is added only when there are no bulletins and no pending
			// service-pack upgrade.
			if (detectedPatches.Count == 0 && product.LatestProductLevel == null) {
				detectedPatches.Add(CreateAllPatchesAppliedInformational(product));
			}

			product.DetectedPatches = detectedPatches.ToArray();

			return product;
		}

		/// <summary>
		/// The loop runs while the reader is on a Product, and it stops once ReadToNextSibling
		/// finds no further Product. Ignored products are stepped over without reading their
		/// bulletins.
		/// </summary>
		private static List<AssessedProductLevelDto> ParseAssessedProducts(XmlReader reader, int machineLanguageLcid)
		{
			var list = new List<AssessedProductLevelDto>();

			while (reader.IsOnElement("Product")) {
				bool ignore = reader.GetOptionalAttributeAsBoolean("Ignore").GetValueOrDefault();

				reader.MoveToElement();

				if (!ignore) {
					list.Add(ParseAssessedProduct(reader, machineLanguageLcid));
				}

				reader.ReadToNextSibling("Product");
			}

			return list;
		}

		/// <summary>
		/// Information rows take their identity from the product and its current service pack
		/// instead of from the Bulletin attributes. Every other state reads the bulletin's own
		/// attributes.
		/// </summary>
		private static DetectedPatchDto ParseDetectedPatch(XmlReader reader, AssessedProductLevelDto assessedProduct)
		{
			var detectedPatch = new DetectedPatchDto();

			detectedPatch.State = MapInstallStatus(reader.GetAttributeAsString("InstallState"));

			//SKB3215
			if (detectedPatch.State == InstallStateDto.Information) {
				detectedPatch.BulletinId = assessedProduct.Name;
				detectedPatch.QNumber = assessedProduct.CurrentProductLevel.Name; //SKB3215: Offline results that have been re-hydrated have the service pack name in this property.  We cannot trust the bulletin id or product name.
				detectedPatch.Name = assessedProduct.CurrentProductLevel.Name; //SKB3215: Online results that have been re-hydrated have the service pack in this property
				detectedPatch.PatchUid = assessedProduct.CurrentProductLevel.Uid;
			} else {
				detectedPatch.BulletinId = reader.GetAttributeAsString("ID");
				detectedPatch.QNumber = reader.GetAttributeAsString("QNumber");
				detectedPatch.Name = reader.GetAttributeAsString("PatchName");

				var patchUidStr = reader.GetAttributeAsString("PatchUid");
				if (patchUidStr != null) detectedPatch.PatchUid = Guid.Parse(patchUidStr);
				detectedPatch.IsCustom = reader.GetOptionalAttributeAsBoolean("Custom").GetValueOrDefault();
				detectedPatch.DetectionScriptMessage = reader.GetOptionalAttributeAsString("Script");
				// A missing FiletestMode becomes NotSpecified. Any present number is cast to
				// EvidenceRuleDto as it stands.
				detectedPatch.EvidenceRule = (EvidenceRuleDto)(reader.GetOptionalAttributeAsInt32("FiletestMode") ?? (int)EvidenceRuleDto.NotSpecified);
				detectedPatch.File = reader.GetOptionalAttributeAsString("File");
				detectedPatch.RegistryValue = reader.GetOptionalAttributeAsString("RegistryKey");
				detectedPatch.ActualVersion = reader.GetOptionalAttributeAsString("VersionFound");
				detectedPatch.ExpectedVersion = reader.GetOptionalAttributeAsString("VersionNeeded");
			}

			// A recognised scanner sentence becomes a status value, and Note is left unset. Any
			// other text is kept in Note, with the status set to None.
			string note = reader.GetOptionalAttributeAsString("Note");
			var statusMessage = PatchStatusMessages.MapWellKnownMessage(note);

			detectedPatch.StatusMessage = statusMessage;
			if (statusMessage == PatchStatusMessageDto.None) detectedPatch.Note = note;

			// The reader must be back on the Bulletin element before the install-history helper
			// looks for descendants.
			reader.MoveToElement();

			ParseInstallHistory(reader, detectedPatch);

			return detectedPatch;
		}

		/// <summary>
		/// A later Calvavex InstallDate overwrites a System one. The reader is left one node past
		/// the ScannedRegistryInfo subtree.
		/// </summary>
		private static void ParseInstallHistory(XmlReader reader, DetectedPatchDto detectedPatch)
		{
			// When there is no ScannedRegistryInfo, the method returns and InstalledOn is left
			// unset.
			if (!reader.ReadToDescendant("ScannedRegistryInfo")) {
				return;
			}

			string installDate = null;
			// The subtree reader keeps every read inside ScannedRegistryInfo. Disposing it leaves
			// the outer reader at the end of that element.
			using (XmlReader subtree = reader.ReadSubtree()) {
				subtree.MoveToContent();
				subtree.Read(); // Move Beyond <ScannedRegistryInfo>

				subtree.MoveToContent();
				if (subtree.LocalName.Equals("System", StringComparison.Ordinal)) {
					if (subtree.ReadToDescendant("InstallDate")) {
						installDate = subtree.ReadString();
					}

					// Stepping past a non-empty System element lets the Calvavex check below see
					// the node that follows it.
					if (!subtree.IsEmptyElement) {
						subtree.Read();
						subtree.MoveToContent();
					}
				}

				if (subtree.LocalName.Equals("Calvavex", StringComparison.Ordinal) || subtree.ReadToFollowing("Calvavex")) {
					if (subtree.ReadToDescendant("InstallDate")) {
						installDate = subtree.ReadString();
					}
				}

				// We don't care about the sibling ""ScannedRegistryInfo"" or other data listed in the details.xml,
				// but we could parse it here....
			}

			// Move ahead to the end of the current active node
			reader.Read();
			reader.MoveToContent();

			// A missing or empty date leaves InstalledOn unchanged.
			if (string.IsNullOrEmpty(installDate))
				return;

			DateTime installedOn;
			// The date is parsed with invariant formatting and shifted to UTC. Text that will not
			// parse is logged, and InstalledOn stays unset.
			if (DateTime.TryParse(installDate, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AdjustToUniversal, out installedOn)) {
				detectedPatch.InstalledOn = installedOn;
			} else {
				Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\Services\\MELRERO.Services.Import\\Serializers\\PatchResultXmlSerializer.cs", 389).Warning("Ignoring, invalid 'InstallDate' for patch '{0}', date string: {1}", new object[] { detectedPatch.QNumber, installDate });
			}
		}

		/// <summary>
		/// The match is case-insensitive and allows optional whitespace after the colon. For
		/// example, "scan failed, error:53" yields the number 53.
		/// </summary>
		private static readonly Regex _errorNumberFilter = new Regex(@"Error\:\s*(?<number>\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
	}

	internal static class PatchStatusMessages
	{
		private const string _allHotFixesApplied = "All necessary hotfixes have been applied.";
		private const string _noSecurityFixesAvailable = "There are no security hotfixes available for this product.";
		private const string _unableToDetermineStatus = "Unable to determine patch status.  No file or registry tests available.  See SKB3215.";

		/// <summary>
		/// Only exact ordinal matches count, including the double space in the third sentence. Any
		/// other text, even one with a trailing space, maps to None.
		/// </summary>
		internal static PatchStatusMessageDto MapWellKnownMessage(string patchScannerNote)
		{
			if (string.IsNullOrEmpty(patchScannerNote))
				return PatchStatusMessageDto.None;

			if (string.Equals(patchScannerNote, _allHotFixesApplied, StringComparison.Ordinal))
				return PatchStatusMessageDto.AllHotfixesApplied;

			if (string.Equals(patchScannerNote, _noSecurityFixesAvailable, StringComparison.Ordinal))
				return PatchStatusMessageDto.NoSecurityFixesAvailable;

			if (string.Equals(patchScannerNote, _unableToDetermineStatus, StringComparison.Ordinal))
				return PatchStatusMessageDto.UnableToDetermineStatus;

			return PatchStatusMessageDto.None;
		}
	}

	internal static class SoftwareInventoryParser
	{
		/// <summary>
		/// These are character caps applied through Chop after trimming.
		/// </summary>
		private const int DisplayVersionLength = 64;
		private const int NameLength = 255;
		private const int PublisherLength = 128;

		/// <summary>
		/// The whole document is read forward, location by location. Within each location, every
		/// product element is turned into one SoftwareDto.
		/// </summary>
		internal static List<SoftwareDto> Parse(XmlReader reader)
		{
			var softwareAssets = new List<SoftwareDto>();

			// Each location's product list is read. A location with no product is skipped, and
			// the scan goes on with the next location.
			while (reader.ReadToFollowing("location")) {
				if (!reader.ReadToDescendant("product"))
					continue;

				// The product's name attribute becomes ProductCode. A product with no data
				// children is skipped, and the loop advances to the next product sibling.
				for (; reader.NodeType == XmlNodeType.Element && reader.Name == "product"; reader.ReadToNextSibling("product")) {
					SoftwareDto software = new SoftwareDto();
					software.ProductCode = reader.GetAttribute("name");
					if (!reader.ReadToDescendant("data")) {
						continue;
					}

					var nameValuePairs = new Dictionary<string, string>();
					do {
						string lname = reader.GetAttributeAsString("id");
						string lValue = reader.GetAttributeAsString("val");
						// The dictionary keys are the data ids. If a product repeats an id,
						// Dictionary.Add throws ArgumentException and the whole parse stops.
						nameValuePairs.Add(lname, lValue);
					} while (reader.ReadToNextSibling("data"));

					BindSoftwareTitleProperties(software, nameValuePairs);

					// Products that fail IsCompleteDefinition after binding are dropped, so the
					// date, language and size are parsed only for products that are kept.
					if (!software.IsCompleteDefinition) {
						continue;
					}

					string rawData;
					if (nameValuePairs.TryGetValue("InstallDate", out rawData)) {
						software.InstallDate = ParseSoftwareDate(rawData);
					}

					if (nameValuePairs.TryGetValue("Language", out rawData)) {
						software.Language = ParseSoftwareAssetLanguage(rawData);
					}

					int estSize;
					// A missing or non-integer EstimatedSize leaves the field at its default.
					if (nameValuePairs.TryGetValue("EstimatedSize", out rawData) && Int32.TryParse(rawData, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out estSize)) {
						software.EstimatedSize = estSize;
					}

					softwareAssets.Add(software);
				}
			}

			return softwareAssets;
		}

		/// <summary>
		/// Only keys that are present are copied. Text is trimmed before it is capped, so leading
		/// and trailing spaces do not use up the limit.
		/// </summary>
		private static void BindSoftwareTitleProperties(SoftwareDto softwareAsset, IDictionary<string, string> nameValuePairs)
		{
			string rawData;
			if (nameValuePairs.TryGetValue("DisplayName", out rawData)) {
				softwareAsset.Name = rawData.Trim().Chop(NameLength);
			}

			if (nameValuePairs.TryGetValue("DisplayVersion", out rawData)) {
				softwareAsset.DisplayVersion = rawData.Trim().Chop(DisplayVersionLength);
			}

			if (nameValuePairs.TryGetValue("Publisher", out rawData)) {
				softwareAsset.Publisher = rawData.Trim().Chop(PublisherLength);
			}

			int msiVersion;
			if (nameValuePairs.TryGetValue("InstallVersion", out rawData) && Int32.TryParse(rawData, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out msiVersion)) {
				softwareAsset.MsiVersionNumber = msiVersion;
			}
		}

		/// <summary>
		/// For example, "1033" resolves to a known culture and returns 1033. Zero, negative or
		/// non-numeric text returns null, and so does an unknown LCID, whose lookup exception is
		/// logged.
		/// </summary>
		private static int? ParseSoftwareAssetLanguage(string rawLanguage)
		{
			int numericLcid;
			// the language value is actually the numeric lcid value.  create a culture from this value and set the language value using this culture     
			if (Int32.TryParse(rawLanguage, NumberStyles.Integer, CultureInfo.InvariantCulture, out numericLcid) && numericLcid > 0) {
				try {
					var culture = CultureInfo.GetCultureInfo(numericLcid);
					return culture.LCID;
				} catch (ArgumentException ae) {
					Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\Services\\MELRERO.Services.Import\\Serializers\\SoftwareInventoryParser.cs", 146).Warning(ae.Message);
				}
			}

			return null;
		}

		/// <summary>
		/// Only exact eight-digit year-month-day text is accepted. Separators, a time part or an
		/// impossible date give null, and the result has an unspecified DateTimeKind.
		/// </summary>
		private static DateTime? ParseSoftwareDate(string value)
		{
			DateTime installDate;
			if (DateTime.TryParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out installDate))
				return installDate;

			return null;
		}
	}
}
