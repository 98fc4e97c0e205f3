/*
 * Holds the non-custom patches and groups the culture ids by patch uid so that declaration code
 * can ask which languages apply to each patch.
 */
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Data.Protect.Patches
{
	/// <summary>Represents information necessary to update declarations for use in declaring update information.</summary>
	public sealed class PatchUpdateModel
	{
		private readonly Patch[] _patches;
		private readonly ILookup<System.Guid, PatchUidCultureId> _patchUidCultureIdLookup;

		internal PatchUpdateModel(IEnumerable<PatchUidCultureId> patchUidCultureIds, IEnumerable<Patch> patches)
		{
			// Several entries can share a uid; the lookup keeps all of them, in input order.
			_patchUidCultureIdLookup = patchUidCultureIds.ToLookup(uid => uid.PatchUid);

			_patches = patches.Where(p => !p.IsCustom).ToArray(); // filter out the custom patches
		}

		public System.Collections.Generic.IReadOnlyList<Patch> Patches => _patches;

		public System.Collections.Generic.IReadOnlyList<int> FindCultureIds(System.Guid patchUid)
		{
			// An unknown uid gives an empty list, and a null LanguageId becomes 0 in the result.
			return _patchUidCultureIdLookup[patchUid].Select(a => a.LanguageId.GetValueOrDefault()).ToArray();
		}
	}
}
