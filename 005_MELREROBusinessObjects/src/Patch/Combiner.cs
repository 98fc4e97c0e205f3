using System.Collections.Generic;

using MELRERO.Core;
using MELRERO.CustomPatch.Data;
using MELRERO.Data.CatalogData;

namespace MELRERO.BusinessObjects.Patch {
	/// <summary>
	/// Responsibility of this class is to keep the rules on how Custom Patch data should be added
	/// to the underlying <see cref="WindowsPatchCatalog"/>.
	/// </summary>
	public static class Combiner {
		/// <summary>
		/// Combines existing patch catalog data with new custom patch data
		/// according to set of rules.
		/// </summary>
		/// <param name="model">Catalog to combine with. It will be modified</param>
		/// <param name="customFiles">Data to combine with. It will not be modified</param>
		/// <returns>The validation errors; if there are any, nothing was combined.</returns>
		public static IReadOnlyList<ValidationError> CombineIfValid(WindowsPatchCatalog model, IReadOnlyCollection<CustomPatchFile> customFiles) {
			Argument.NotNull(model, nameof(model));
			Argument.NotNull(customFiles, nameof(customFiles));

			// Validation is done against the whole catalog before anything is written, so the
			// catalog is changed either completely or not at all.
			var validationErrors = CustomPatchFileValidator.Validate(model, customFiles);
			if (validationErrors.Count != 0) {
				return validationErrors;
			}

			CustomPatchFileReader.AddCustomPatchesToCatalogData(model, customFiles);

			// When this line is reached the list is empty, which tells the caller the patches were
			// added.
			return validationErrors;
		}
	}
}
