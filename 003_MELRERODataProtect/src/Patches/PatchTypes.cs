using MELRERO.Engines.Policy.Capabilities.Patch;
using ItemType = MELRERO.Data.Protect.Patches.ItemType;

namespace MELRERO.Data.Protect.Patches
{
	/// <summary>
	/// Defines methods to convert patch related application data between database representations and 
	/// strongly-typed programmic constructs.
	/// </summary>
	public static class PatchTypes
	{
		/// <summary>
		/// Maps an item type from a database column to a <see cref="ItemType">strongly-typed representation</see>.
		/// </summary>
		/// <param name="databaseItemType">The database column value representing an item type.</param>
		/// <param name="isServicePack">True if the item is a service pack, otherwise false.</param>
		/// <returns>An <see cref="ItemType"/> equivalent to the database value of
		/// <paramref name="databaseItemType"/>.</returns>
		public static ItemType MapItemType(byte? databaseItemType, bool isServicePack)
		{
			if (databaseItemType == null)
			{
				return ItemType.Invalid;
			}
			
			switch (databaseItemType.Value)
			{
				case 0:	
					// was always set to missing service pack from rules even on patches... <sigh>
					return isServicePack
						? ItemType.MissingServicePack
						: ItemType.Warning;
					
				case 1: return ItemType.Note;
				case 2: return ItemType.Informational;
				case 3: return ItemType.FoundPatch;
				case 4: return ItemType.MissingPatch;
				case 5: return ItemType.InstalledPatch;
				// Null and any unrecognised value map to Invalid instead of throwing.
				default: return ItemType.Invalid;
			}
		}
		
		/// <summary>
		/// Maps the severity from a database column to a <see cref="PatchSeverity">strongly-typed 
		/// representation</see>.
		/// </summary>
		/// <param name="databaseSeverity">The database column value representing the severity.</param>
		/// <returns>An <see cref="PatchSeverity"/> equivalent to the database value of <paramref name="databaseSeverity"/>.
		///  </returns>
		public static PatchSeverity MapSeverity(int? databaseSeverity)
		{
			var severity = PatchSeverity.NotSet;

			if (databaseSeverity != null)
			{
				switch (databaseSeverity)
				{
					case 1:
						severity = PatchSeverity.Low;
						break;
					case 2:
						severity = PatchSeverity.Moderate;
						break;
					case 3:
						severity = PatchSeverity.Important;
						break;
					case 4:
						severity = PatchSeverity.Critical;
						break;
					// Null, 0 and any value outside 1 to 4 all map to NotSet.
					default:
						severity = PatchSeverity.NotSet;
						break;
				}
			}

			return severity;
		}
	}
}
