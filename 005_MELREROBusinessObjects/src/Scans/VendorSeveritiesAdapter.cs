using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines.Policy.Capabilities.Patch;

namespace MELRERO.BusinessObjects.Scans {
	/// <summary>
	/// Adapts a source from which inclusion of vendor severities can be derived 
	/// to a type that was part of the respective implementation of the Anti-Threat Management.
	/// </summary>
	/// <remarks>
	///	This is just a temporary solution, so that we do not depend upon previous implementations
	///	and are able to extend the implementation of the domain object `PatchScanTemplate`
	///	without imposing breaking changes.
	/// </remarks>
	public static class VendorSeveritiesAdapter
	{
		/// <summary>
		/// Uses all combinations of severities and categories to create a flat collection that states, whether each combination should be scanned for.
		/// </summary>
		/// <param name="securityPatchSeverities">Severities that will be present in the result value with Security category and are scanned for.</param>
		/// <param name="nonSecurityPatchSeverities">Severities that will be present in the result value with NonSecurity category and are scanned for.</param>
		/// <param name="includeSoftwareDistribution">The includeSoftwareDistribution flag that will be present in the result value with SoftwareDistribution category and is scanned for.</param>
		/// <param name="patchTypeMask">
		/// The mask contributes to the output as follows:
		/// Driver flag is scanned for, if <c>(patchTypeMask &amp; 4) == 4</c>.
		/// Service pack flag is scanned for, if <c>(patchTypeMask &amp; 32) == 32</c>.
		/// All other parts of the <paramref name="patchTypeMask"/> are not allowed.
		/// </param>
		/// <returns>
		/// A collection of all categories, its severities and the corresponding flag stating, whether this combination should be scanned for.
		/// </returns>
		public static IReadOnlyList<ScanForVendorSeverity> BuildForWindows(
			IReadOnlyCollection<PatchSeverity> securityPatchSeverities,
			IReadOnlyCollection<PatchSeverity> nonSecurityPatchSeverities,
			bool includeSoftwareDistribution,
			short patchTypeMask) {
			Argument.NotNull(securityPatchSeverities, nameof(securityPatchSeverities));
			Argument.NotNull(nonSecurityPatchSeverities, nameof(nonSecurityPatchSeverities));

			// A set is used so a severity listed twice, or added again by a later step, yields one
			// entry.
			var mappings = new HashSet<ScanForVendorSeverity>();
			foreach (var severity in securityPatchSeverities) {
				SetScanFor(
					PatchCategory.Security,
					severity,
					true,
					mappings);
			}

			foreach (var severity in nonSecurityPatchSeverities) {
				SetScanFor(
					PatchCategory.NonSecurity,
					severity,
					true,
					mappings);
			}

			// Software distribution, service pack and driver entries are set after the severity
			// lists, so a false flag there removes every severity of that category from the set.
			SetAllLevels(PatchCategory.SoftwareDistribution, includeSoftwareDistribution, mappings);
			// Bit 32 of the mask selects service packs; for a mask of 36, both the service pack
			// and driver checks are true.
			var scanForService = (patchTypeMask & 32) == 32;
			SetAllLevels(PatchCategory.ServicePack, scanForService, mappings);
			var scanForDriver = (patchTypeMask & 4) == 4;
			SetAllLevels(PatchCategory.Driver, scanForDriver, mappings);

			return mappings.ToArray();
		}

		/// <summary>
		/// Creates an instance from the provided <see cref="PatchScanTemplate"/>.
		/// </summary>
		/// <param name="template">Template to be adapted.</param>
		/// <returns>New instance.</returns>
		public static IReadOnlyList<ScanForVendorSeverity> BuildFromScanTemplate(PatchScanTemplate template) {
			Argument.NotNull(template, nameof(template));

			// A filter of None means nothing is scanned for, so an empty list is returned and the
			// template's lists are never read.
			var result = template.PatchesFilter != FilterType.None
				? BuildForWindows(
					template.SecurityPatches,
					template.NonSecurityPatches,
					template.SoftwareDistribution,
					template.PatchTypeMask)
				: Array.Empty<ScanForVendorSeverity>();

			return result;
		}

		private static void SetAllLevels(
			PatchCategory patchType,
			bool scanFor,
			ISet<ScanForVendorSeverity> mappings) {
			// Every value the enum defines is covered, so a newly added severity is included
			// without changes here.
			foreach (PatchSeverity severity in Enum.GetValues(typeof(PatchSeverity))) {
				SetScanFor(patchType, severity, scanFor, mappings);
			}
		}

		private static void SetScanFor(
			PatchCategory patchType,
			PatchSeverity severity,
			bool value,
			ISet<ScanForVendorSeverity> mappings) {
			// The category is passed as its integer value; add and remove depend on the type's
			// equality for a category and severity pair.
			var item = new ScanForVendorSeverity((int)patchType, severity);
			if (value) {
				mappings.Add(item);
			}
			else {
				mappings.Remove(item);
			}
		}
	}
}
