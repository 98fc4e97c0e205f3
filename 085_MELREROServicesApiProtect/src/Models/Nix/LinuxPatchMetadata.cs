using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Nix;


namespace MELRERO.Services.Api.Protect.Models.Nix
{
	/// <summary>Provides details about a Linux patch.</summary>
	public sealed class LinuxPatchMetadata
	{
		private readonly IReadOnlyList<string> _cves;
		private readonly DateTime _issuedDate;
		private readonly Links _links;
		private readonly IReadOnlyList<string> _notifications;
		private readonly NixPatch _patch;
		private readonly DistributionPatchCatalog _patchCatalog;
		private readonly IReadOnlyList<string> _platformEditions;
		private readonly string _replacedBy;
		private readonly DateTime? _revisedDate;

		internal LinuxPatchMetadata(NixPatch patch, string replacedBy, IReadOnlyList<string> platformEditions, DistributionPatchCatalog patchCatalog, Links links)
		{
			// Notifications must not be empty: First() below throws InvalidOperationException when
			// there are none.
			IReadOnlyCollection<Notification> notifications = patchCatalog.FindNotificationsIdsByPatchId(patch.Id);
			string[] cves = patchCatalog.FindCvesByPatchId(patch.Id).Select(cve => cve.CveId).ToArray();

			_patch = patch;
			_patchCatalog = patchCatalog;
			_replacedBy = replacedBy;
			_links = links;
			// The ascending order picks the earliest Posted date as the issued date.
			_issuedDate = notifications.OrderBy(notification => notification.Posted).First().Posted;
			// The descending order picks the latest Revised value; for a nullable value this is
			// null only if no notification has one.
			_revisedDate = notifications.OrderByDescending(notification => notification.Revised).First().Revised;
			// Empty lists become null.
			_platformEditions = platformEditions.Count == 0 ? null : platformEditions;
			_cves = cves.Length == 0 ? null : cves;
			_notifications = notifications.Count == 0 ? null : notifications.Select(notification => notification.Name).ToArray();
		}

		/// <summary>Gets a list of CVEs mapped to the patch.</summary>
		/// <value>A list of CVEs mapped to the patch.</value>
		/// <example>CVE-2013-1775</example>
		public IReadOnlyList<string> Cves
		{
			get
			{
				return _cves;
			}
		}

		/// <summary>Gets the supported Red Hat distribution, which the Linux patch can be installed on.</summary>
		/// <value>The supported Red Hat distribution, which the Red Hat OVAL patch can be installed on.</value>
		[JsonConverter(typeof(StringEnumConverter))]
		public Distribution Distribution
		{
			get
			{
				return (Distribution)_patchCatalog.Distribution;
			}
		}

		/// <summary>Gets the date when the Linux patch was issued.</summary>
		/// <value>The date when the Linux patch was issued.</value>
		public DateTime IssuedDate
		{
			get
			{
				return _issuedDate;
			}
		}

		/// <summary>Gets the links associated with the resource.</summary>
		/// <value>The dictionary of link relationship names and values.</value>
		/// <example>
		/// (self) http://servername/MELRERO.Api/api/v1.0/linux/patches/891f8f58-ad26-4913-971a-d59be002a7db
		/// </example>
		public Links Links
		{
			get
			{
				return _links;
			}
		}

		/// <summary>Gets the Linux patch title.</summary>
		/// <value>The Linux patch title.</value>
		public string Name
		{
			get
			{
				return _patch.Name;
			}
		}

		/// <summary>Gets a list of Red Hat patch notifications mapped to the Linux patch.</summary>
		/// <value>A list of Red Hat patch notifications mapped to the Linux patch.</value>
		/// <example>
		/// RHSA-2016:0055-03
		/// </example>
		public IReadOnlyList<string> Notifications
		{
			get
			{
				return _notifications;
			}
		}

		/// <summary>Gets the Linux patch packages.</summary>
		/// <value>The Linux patch packages.</value>
		/// <example>
		/// java-1.3.2-ibm
		/// </example>
		public IReadOnlyList<Package> Packages
		{
			get
			{
				return _patch.PatchPackages;
			}
		}

		/// <summary>Gets the unique ID of the Linux patch.</summary>
		/// <value>The unique ID of the Linux patch.</value>
		/// <example>
		/// 5a17707b-39ad-435e-a758-0b20bfbcb2bb
		/// </example>
		public Guid PatchId
		{
			get
			{
				return _patch.Id;
			}
		}

		/// <summary>Gets the Red Hat patch type and severity.</summary>
		/// <value>The Red Hat patch type and severity.</value>
		/// <example>
		/// (Security,NotSpecified)
		/// </example>
		[JsonConverter(typeof(StringEnumConverter))]
		public PatchTypeSeverities PatchTypeSeverity
		{
			get
			{
				return PatchTypeSeveritiesExtensions.FromTypeAndSeverity(_patch.PatchType, _patch.Severity);
			}
		}

		/// <summary>Gets a list of the edition names the Linux patch applies to.</summary>
		/// <value>A list of the edition name the Linux patch applies to.</value>
		/// <example>RedHat Enterprise Linux, version 5 server</example>
		public IReadOnlyList<string> PlatformEditions
		{
			get
			{
				return _platformEditions;
			}
		}

		/// <summary>Gets the name of the other Linux patch that replaces this patch.</summary>
		/// <value>The name of the other Linux patch that replaces this patch.</value>
		/// <example>
		/// AMP-PLT-LX-RHEL5-20140723-et
		/// </example>
		public string ReplacedBy
		{
			get
			{
				return _replacedBy;
			}
		}

		/// <summary>Gets a value indicating whether the Linux patch requires a restart.</summary>
		/// <value>true if the Linux patch requires a restart, otherwise false.</value>
		/// <example>
		/// true
		/// </example>
		public bool RequiresReboot
		{
			get
			{
				return _patch.Reboot;
			}
		}

		/// <summary>Gets the last revised date of the Linux patch.</summary>
		/// <value>The last revised date of the Linux patch.</value>
		/// <example>
		/// 2014-07-22T21:00:00-08:00
		/// </example>
		public DateTime? RevisedDate
		{
			get
			{
				return _revisedDate;
			}
		}

		internal static LinuxPatchMetadata CreatePatch(NixPatch patch, DistributionPatchCatalog patchCatalog, bool showReplacedPatches, ApiController controller)
		{
			NixPatch replacedByPatch = null;

			// The replacement lookup runs only on request; otherwise ReplacedBy stays null.
			if (showReplacedPatches)
			{
				replacedByPatch = patchCatalog.FindReplacedBy(patch);
			}

			// Each platform ID is looked up in Platforms; editions are de-duplicated and sorted
			// with LogicalStringComparer, so the order is logical rather than purely ordinal.
			string[] platformEditions = patch.PlatformIds.SelectMany(platformId => patchCatalog.Platforms[platformId])
												.Select(platform => platform)
												.ToList()
												.Select(platform => platform.Edition)
												.Distinct()
												.OrderBy(p => p, LogicalStringComparer.Default)
												.ToArray();

			return new LinuxPatchMetadata(patch, replacedByPatch?.Name, platformEditions, patchCatalog, BuildLinks(patch.Id, controller));
		}

		internal static LinuxPatchMetadata ToModel(NixPatch patch, DistributionPatchCatalog patchCatalog, ApiController controller)
		{
			return CreatePatch(patch, patchCatalog, true, controller);
		}

		internal static Results<LinuxPatchMetadata> ToResult(LinuxPatchMetadataQueryInput query, Guid? nextId, IReadOnlyList<(NixPatch, DistributionPatchCatalog)> patchInfo, ApiController controller)
		{
			if (patchInfo.Count == 0)
			{
				return Results.Create(Array.Empty<LinuxPatchMetadata>());
			}

			LinuxPatchMetadata[] patches = patchInfo
				.Select(info =>
				{
					(NixPatch patch, DistributionPatchCatalog patchCatalog) = info;
					// A null query means replaced patches are not shown.
					return CreatePatch(patch, patchCatalog, query?.ShowReplacedPatches ?? false, controller);
				})
				.ToArray();

			// A next link is produced only when a nextId exists, and it repeats the current
			// query's filters so the following page uses the same criteria.
			if (!nextId.HasValue)
			{
				return Results.Create(patches);
			}

			string nextUrl = controller.Url.Link("v1.0_LinuxPatchMetadata", new
													  {
														  count = query?.Count,
														  nextId = nextId.Value,
														  patchtypeseverity = query?.PatchTypeSeverity,
														  distribution = query?.Distribution,
														  showReplacedPatches = query?.ShowReplacedPatches,
														  errorPolicy = query?.ErrorPolicy
													  });

			return Results.Create(patches, new Links
										   {
											   {"next", new Link(nextUrl)}
										   });
		}

		private static Links BuildLinks(Guid id, ApiController controller)
		{
			string selfUrl = controller.Url.Link("v1.0_LinuxPatchMetadata_Id", new { id });

			return new Links
				   {
					   {"self", new Link(selfUrl)}
				   };
		}
	}
}
