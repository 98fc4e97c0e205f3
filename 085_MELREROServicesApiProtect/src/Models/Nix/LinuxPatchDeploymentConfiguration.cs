using System;
using System.Collections.Generic;
using MELRERO.Data.Protect.Nix;
using MELRERO.BusinessObjects.Scans;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	/// <summary>
	///     Represents a single Linux patch deployment configuration.
	/// </summary>
	public class LinuxPatchDeploymentConfiguration : IValidatableObject
	{
		#region Fields

		readonly string _createdBy;

		readonly Guid _id;

		readonly bool _isSystem;

		readonly Links _links;

		string _description;

		string _name;

		LinuxPatchDeploymentOptions _options;

		string _path;

		#endregion

		#region Constructors

		public LinuxPatchDeploymentConfiguration()
		{
		}

		/// <summary>
		/// Used only for output. The name is localized for display, and the group ids decide the
		/// filter type in LinuxPatchDeploymentOptions.
		/// </summary>
		LinuxPatchDeploymentConfiguration(
			PatchDeploymentConfiguration deploymentConfiguration,
			Links links,
			int[] patchGroupIds)
		{
			_createdBy = deploymentConfiguration.Creator;
			_description = deploymentConfiguration.Description;
			_id = deploymentConfiguration.Uid;
			_links = links;
			_name = DataLocalizedResources.ToLocalizedLinuxPatchDeployTemplateName(deploymentConfiguration.Name);
			_path = deploymentConfiguration.Path;
			_isSystem = deploymentConfiguration.IsSystem;
			_options = new LinuxPatchDeploymentOptions(
				deploymentConfiguration.PostDeployReboot,
				patchGroupIds,
				deploymentConfiguration.DeployOnlyExplicitVersion);
		}

		#endregion

		#region Properties

		/// <summary>
		///     Gets the user that created the configuration.
		/// </summary>
		public string CreatedBy
		{
			get { return _createdBy; }
		}

		/// <summary>
		///     Gets the description of the deployment configuration.
		/// </summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		///     Gets the id of the deployment configuration.
		/// </summary>
		public Guid Id
		{
			get { return _id; }
		}

		/// <summary>
		///     Gets whether or not the deployment configuration is a system type.
		/// </summary>
		public bool IsSystem
		{
			get { return _isSystem; }
		}

		/// <summary>
		///     Gets links related to the detailed deployment configuration resource.
		/// </summary>
		public Links Links
		{
			get { return _links; }
		}

		/// <summary>
		///     Get the name of the deployment configuration.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		///     Gets the deployment options.
		/// </summary>
		public LinuxPatchDeploymentOptions Options
		{
			get { return _options; }
			set { _options = value; }
		}

		/// <summary>
		///     Gets the path of the deployment configuration.
		/// </summary>
		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		///     Validates the deployment configuration, makes sure all required fields are populed, and that data fields aren't out
		///     of range.
		/// </summary>
		/// <param name="validationContext">A validationcontext.</param>
		/// <returns>A list of errors; empty if none occurred.</returns>
		public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			var errors = new List<ValidationResult>();

			// Null options are skipped here; the PUT subclass is what requires them.
			_options?.Validate(errors);

			// A null or blank name gives the "must be specified" error. A name of 101 or more
			// characters also gives the length error.
			if (String.IsNullOrWhiteSpace(_name))
				errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "Name")));

			// Limits: Name at most 100 characters, Description at most 255, Path at most 500. Null
			// counts as length 0.
			if ((_name?.Length ?? 0) > 100)
				errors.Add(
					new ValidationResult(
						// ReSharper disable once LocalizableElement
						string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Name", _name, 100)));

			if ((_description?.Length ?? 0) > 255)
				errors.Add(
					new ValidationResult(
						// ReSharper disable once LocalizableElement
						string.Format(
							CultureInfo.CurrentCulture,
							Resources.MaximumVarLengthViolation_3,
							"Description",
							_description,
							255)));

			if ((_path?.Length ?? 0) > 500)
				errors.Add(
					new ValidationResult(
						// ReSharper disable once LocalizableElement
						string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Path", _path, 500)));

			return errors;
		}

		/// <summary>
		/// Only whitelist group ids are exported; they make the options ByGroup when there is at
		/// least one.
		/// </summary>
		internal static LinuxPatchDeploymentConfiguration ToModel(
			PatchDeploymentConfiguration configuration,
			ApiController controller)
		{
			return new LinuxPatchDeploymentConfiguration(
				configuration,
				BuildLinks(configuration, controller),
				configuration.SelectWhitelistPatchGroups().Select(group => group.Id).ToArray());
		}

		internal static Results<LinuxPatchDeploymentConfiguration> ToResults(
			IReadOnlyList<PatchDeploymentConfiguration> configurations,
			ApiController controller)
		{
			// An empty input returns the shared empty array instead of allocating a new one.
			if (configurations.Count == 0)
				return Results.Create(Array.Empty<LinuxPatchDeploymentConfiguration>());

			return Results.Create(configurations.Select(configuration => ToModel(configuration, controller)).ToArray());
		}

		/// <summary>
		/// The route names must match the registered routes; Url.Link builds absolute URLs from the
		/// current request.
		/// </summary>
		static Links BuildLinks(PatchDeploymentConfiguration configuration, ApiController controller)
		{
			var linkSelfHref = controller.Url.Link("v1.0_Linux_Deployment_Configuration_Id", new { id = configuration.Uid });
			Link linkSelf = new Link(linkSelfHref);

			var linkUsedByHref = controller.Url.Link("v1.0_Linux_Deployment_Configuration_UsedBy", new { id = configuration.Uid });
			Link linkUsedBy = new Link(linkUsedByHref);

			return new Links
			{
				{"self", linkSelf},
				{"usedby", linkUsedBy}
			};
		}
		#endregion
	}
}
