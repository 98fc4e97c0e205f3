using System;
using System.Linq;
using System.Web.Http;
using MELRERO.Data.Protect.Nix;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	/// <summary>Provides details about a Linux patch, which belongs to a patch group.</summary>
	public sealed class LinuxDraroRo
	{
		private readonly Links _links;
		private readonly Guid _patchId;

		internal LinuxDraroRo(Guid patchId, Links links)
		{
			_patchId = patchId;
			_links = links;
		}

		/// <summary>Gets the links associated with the resource.</summary>
		/// <value>The dictionary of link relationship names and values.</value>
		/// <example>
		/// (patchMetaData) http://servername/MELRERO.Api/api/v1.0/linux/patches/beeb76f8-14fd-42b9-bd01-1eece5b755c5
		/// (self) http://servername/MELRERO.Api/api/v1.0/linux/patchgroups/1/patches/beeb76f8-14fd-42b9-bd01-1eece5b755c5
		/// </example>
		public Links Links
		{
			get
			{
				return _links;
			}
		}

		/// <summary>Gets the ID of a Linux patch, which belongs to a patch group.</summary>
		/// <value>The ID of a Linux patch, which belongs to a patch group.</value>
		public Guid PatchId
		{
			get
			{
				return _patchId;
			}
		}

		internal static Results<LinuxDraroRo> ToResults(MELRERO.Data.Protect.Nix.PatchGroup patchGroup, ApiController controller)
		{
			// Each patch in the group gets its own link pair; an empty group gives an empty
			// result.
			LinuxDraroRo[] items = patchGroup.PatchIds.Select(patchId => new LinuxDraroRo(patchId, BuildLinks(patchId, patchGroup.Id, controller))).ToArray();
			return Results.Create<LinuxDraroRo>(items);
		}

		private static Links BuildLinks(Guid patchId, int groupId, ApiController controller)
		{
			string metaDataUrl = controller.Url.Link("v1.0_LinuxPatchMetadata_Id", new { id = patchId });
			// The self link is nested under the group, while the metadata link addresses the patch
			// on its own.
			string selfUrl = controller.Url.Link("v1.0_LinuxPatchGroups_Patches_Id", new { groupId = groupId, patchId = patchId });

			return new Links
				   {
					   {"patchMetaData", new Link(metaDataUrl)},
					   {"self", new Link(selfUrl)}
				   };
		}
	}
}
