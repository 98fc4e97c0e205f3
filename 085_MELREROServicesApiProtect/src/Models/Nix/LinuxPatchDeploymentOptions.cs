/*
 * Holds the deployment options of a Linux patch deployment configuration and checks them for
 * consistency. The filter type decides which other fields are allowed: ByGroup needs patch group
 * ids and an explicit-version choice, while All forbids both. The internal constructor derives the
 * filter type from the ids it receives, and the property setters take client values as they come.
 * Validate appends any conflicts to a list supplied by the owning configuration's validation.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	public sealed class LinuxPatchDeploymentOptions
	{
		#region Fields

		DeploymentGroupSelection _deploymentFilterType;

		int[] _patchGroupIds;

		bool? _shouldDeployOnlyExplicitVersion;

		bool _shouldPostDeployReboot;

		#endregion

		#region Constructors

		internal LinuxPatchDeploymentOptions()
		{
		}

		/// <summary>
		/// A null or empty id array yields All with ShouldDeployOnlyExplicitVersion set to null,
		/// discarding the passed flag. For example, ids {3, 7} yield ByGroup and keep the flag.
		/// </summary>
		internal LinuxPatchDeploymentOptions(
			bool shouldPostDeployReboot,
			int[] patchGroupIds,
			bool shouldDeployOnlyExplicitVersion)
		{
			_shouldPostDeployReboot = shouldPostDeployReboot;

			if ((patchGroupIds != null) && (patchGroupIds.Length != 0))
				_patchGroupIds = patchGroupIds;

			if ((patchGroupIds == null) || (patchGroupIds.Length == 0))
			{
				_deploymentFilterType = DeploymentGroupSelection.All;
				_shouldDeployOnlyExplicitVersion = null;
			}
			else
			{
				_deploymentFilterType = DeploymentGroupSelection.ByGroup;
				_shouldDeployOnlyExplicitVersion = shouldDeployOnlyExplicitVersion;
			}
		}

		#endregion

		#region Properties

		[JsonConverter(typeof(StringEnumConverter))]
		public DeploymentGroupSelection DeploymentFilterType
		{
			get { return _deploymentFilterType; }
			set { _deploymentFilterType = value; }
		}

		/// <summary>
		/// Empty arrays are turned into null on both set and get. Clients never see an empty list,
		/// and PatchGroupIdsIsNullOrEmpty covers both cases.
		/// </summary>
		public int[] PatchGroupIds
		{
			get
			{
				if (PatchGroupIdsIsNullOrEmpty)
					return null;

				return _patchGroupIds;
			}
			set
			{
				if ((value != null) && (value.Length != 0))
					_patchGroupIds = value;
				else
					_patchGroupIds = null;
			}
		}

		internal bool PatchGroupIdsIsNullOrEmpty
		{
			get { return (_patchGroupIds == null) || (_patchGroupIds.Length == 0); }
		}

		public bool? ShouldDeployOnlyExplicitVersion
		{
			get { return _shouldDeployOnlyExplicitVersion; }
			set { _shouldDeployOnlyExplicitVersion = value; }
		}

		public bool ShouldPostDeployReboot
		{
			get { return _shouldPostDeployReboot; }
			set { _shouldPostDeployReboot = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds one message per broken rule without clearing the list, so results from other checks
		/// in the same list are kept.
		/// </summary>
		internal void Validate(List<ValidationResult> errors)
		{
			if (_deploymentFilterType == DeploymentGroupSelection.ByGroup && PatchGroupIdsIsNullOrEmpty)
				errors.Add(
					new ValidationResult(
						string.Format(
							CultureInfo.CurrentCulture,
							Resources.MustBeSpecified_2,
							"PatchGroupIds",
							"ByGroup")));

			if (_deploymentFilterType == DeploymentGroupSelection.All && !PatchGroupIdsIsNullOrEmpty)
				errors.Add(
					new ValidationResult(
						string.Format(
							CultureInfo.CurrentCulture,
							Resources.CannotBeSpecified_3,
							"PatchGroupIds",
							"DeploymentFilterType",
							"All")));

			// This check and the next one together reject any non-null
			// ShouldDeployOnlyExplicitVersion under All, whether true or false. Only null passes.
			if (_deploymentFilterType == DeploymentGroupSelection.All &&
			    _shouldDeployOnlyExplicitVersion.GetValueOrDefault() == true && _shouldDeployOnlyExplicitVersion.HasValue)
				errors.Add(
					new ValidationResult(
						string.Format(
							CultureInfo.CurrentCulture,
							Resources.CannotBeSpecified_3,
							"PatchGroupIds",
							"ShouldDeployOnlyExplicitVersion",
							"TrueString")));

			if (_deploymentFilterType == DeploymentGroupSelection.All &&
			    _shouldDeployOnlyExplicitVersion.GetValueOrDefault() == false &&
			    _shouldDeployOnlyExplicitVersion.HasValue)
				errors.Add(
					new ValidationResult(
						string.Format(
							CultureInfo.CurrentCulture,
							Resources.CannotBeSpecified_3,
							"PatchGroupIds",
							"ShouldDeployOnlyExplicitVersion",
							"FalseString")));

			// Under ByGroup the flag must be set to either true or false.
			if (_deploymentFilterType == DeploymentGroupSelection.ByGroup &&
			    !_shouldDeployOnlyExplicitVersion.HasValue)
				errors.Add(
					new ValidationResult(
						string.Format(
							CultureInfo.CurrentCulture,
							Resources.MustBeSpecified_2,
							"ShouldDeployOnlyExplicitVersion",
							"ByGroup")));
		}
		#endregion
	}
}
