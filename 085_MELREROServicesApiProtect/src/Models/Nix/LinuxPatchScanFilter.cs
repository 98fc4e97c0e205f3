using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PatchType = MELRERO.Engines.Policy.Capabilities.LinuxPatch.PatchType;
using PatchSeverity = MELRERO.Engines.Policy.Capabilities.Patch.PatchSeverity;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	/// <summary>Provides details about what to install during a patch installation.</summary>
	public sealed class LinuxPatchScanFilter
	{
		private int[] _patchGroupIds;
		private PatchTypeSeverities _patchTypeSeverities;

		public LinuxPatchScanFilter()
		{
			_patchTypeSeverities = PatchTypeSeverities.None;
		}

		internal LinuxPatchScanFilter(
			IReadOnlyCollection<PatchType> patchTypes, 
			IReadOnlyCollection<PatchSeverity> patchSeverities, 
			int[] patchGroupIds)
		{
			// An empty group array leaves the field null, so PatchGroupIds reads back as null
			// rather than an empty array.
			if (patchGroupIds.Length > 0)
			{
				_patchGroupIds = patchGroupIds;
			}
			_patchTypeSeverities = SetUpTypesAndSeverities(patchTypes, patchSeverities);
		}

		/// <summary>Gets or sets the group(s) of Linux patches to install.</summary>
		/// <value>The group(s) of Linux patches to install.</value>
		public int[] PatchGroupIds
		{
			get
			{
				return !PatchGroupIdsIsNullOrEmpty ? _patchGroupIds : null;
			}
			set
			{
				// Empty arrays are stored as null so that null and empty mean the same thing to
				// Validate and to JSON output.
				_patchGroupIds = value != null && value.Length > 0 ? value : null;
			}
		}

		internal bool PatchGroupIdsIsNullOrEmpty => _patchGroupIds == null || _patchGroupIds.Length == 0;

		/// <summary>Gets or sets the Red Hat OVAL patch severities and types to install.</summary>
		/// <value>The Red Hat OVAL patch severities and types to install.</value>
		[JsonConverter(typeof(StringEnumConverter))]
		public PatchTypeSeverities PatchTypeSeverities
		{
			get
			{
				return _patchTypeSeverities;
			}
			set
			{
				_patchTypeSeverities = value;
			}
		}

		internal void Validate(List<ValidationResult> errors)
		{
			// A filter must select at least one type/severity or one patch group; a None mask with
			// no groups fails validation.
			if (_patchTypeSeverities == PatchTypeSeverities.None && PatchGroupIdsIsNullOrEmpty)
			{
				errors.Add(new ValidationResult(Resources.PatchTypesGroupsSpecified));
			}
		}

		private static PatchTypeSeverities SetUpTypesAndSeverities(IReadOnlyCollection<PatchType> types, IReadOnlyCollection<PatchSeverity> severities)
		{
			IReadOnlyCollection<PatchTypeSeverities> array = PatchTypeSeveritiesExtensions.JoinTypesAndSeverities(types, severities);
			// With no joined values the mask stays None; otherwise the values are ORed, e.g.
			// BugFix plus Enhancement gives both flags set.
			return array.Count != 0 ? PatchTypeSeveritiesExtensions.CollectionToMask(array) : PatchTypeSeverities.None;
		}
	}
}
