using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data.Protect.Nix;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	/// <summary>Details about a Linux patch scan configuration.</summary>
	public class LinuxPatchScanConfiguration : IValidatableObject
	{
		private readonly string _createdBy;
		private readonly Guid _id;
		private readonly bool _isSystem;
		private readonly Links _links;

		private string _description;
		private LinuxPatchScanFilter _filter;
		private string _name;
		private string _path;

		internal LinuxPatchScanConfiguration()
		{
		}

		/// <summary>
		/// Used only by ToModel, which supplies the links and the whitelisted group IDs; the name
		/// is localized here when read from storage.
		/// </summary>
		private LinuxPatchScanConfiguration(PatchScanConfiguration scanConfiguration, Links links, int[] patchGroupIds)
		{
			_createdBy = scanConfiguration.Creator;
			_description = scanConfiguration.Description;
			_id = scanConfiguration.Uid;
			_links = links;
			_name = scanConfiguration.Name.ToLocalizedLinuxPatchScanTemplateName();
			_path = scanConfiguration.Path;
			_filter = new LinuxPatchScanFilter(scanConfiguration.PatchTypes, scanConfiguration.SecuritySeverities, patchGroupIds);
			_isSystem = scanConfiguration.IsSystem;
		}

		/// <summary>Gets the account name of who created the Linux patch scan configuration.</summary>
		/// <value>The account name of who created the Linux patch scan configuration.</value>
		public string CreatedBy
		{
			get
			{
				return _createdBy;
			}
		}

		/// <summary>Gets or sets the Linux patch scan configuration description.</summary>
		/// <value>The Linux patch scan configuration description.</value>
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		/// <summary>Gets or sets the Linux patch scan configuration filters.</summary>
		/// <value>The Linux patch scan configuration filters.</value>
		public LinuxPatchScanFilter Filter
		{
			get
			{
				return _filter;
			}
			set 
			{
				_filter = value;
			}
		}

		/// <summary>Gets the unique ID of the Linux patch scan configuration.</summary>
		/// <value>The unique ID of the Linux patch scan configuration.</value>
		public Guid Id
		{
			get
			{
				return _id;
			}
		}
		
		/// <summary>Gets a value indicating whether the Linux patch scan configuration is a built-in Linux patch scan configuration.</summary>
		/// <value>
		/// true if the Linux patch scan configuration is a built-in Linux patch scan configuration,
		/// otherwise false.
		/// </value>
		public bool IsSystem
		{
			get
			{
				return _isSystem;
			}
		}

		/// <summary>Gets the links associated with the resource.</summary>
		/// <value>The dictionary of link relationship names and values.</value>
		/// <example>
		/// (v1.0_Linux_Scan_Configuration_Id) http://servername/MELRERO.Api/api/v1.0/linux/scanconfigurations/cfae4518-b602-4e70-95a0-d25acad5b4c5
		/// (v1.0_Linux_Scan_Configuration_UsedBy) http://servername/MELRERO.Api/api/v1.0/linux/scanconfigurations/cfae4518-b602-4e70-95a0-d25acad5b4c5/usedby
		/// </example>
		public Links Links
		{
			get
			{
				return _links;
			}
		}

		/// <summary>Gets or sets the Linux patch scan configuration name.</summary>
		/// <value>The Linux patch scan configuration name.</value>
		public string Name
		{
			get
			{
				return _name;
			}
			set 
			{
				_name = value;
			}
		}

		/// <summary>Gets or sets the path of the Linux patch scan configuration.</summary>
		/// <value>The path of the Linux patch scan configuration.</value>
		public string Path
		{
			get
			{
				return _path;
			}
			set
			{
				_path = value;
			}
		}

		/// <summary>Determines whether the specified object is valid using the provided validation content.</summary>
		/// <param name="validationContext">The validation content.</param>
		/// <returns>
		/// <para>A collection of <see cref="ValidationResult"/> instances indicating the errors related to the context.</para>
		/// <para>If the resource is valid then the method returns an empty collection.</para>
		/// </returns>
		/// <remarks>When inheriting from this class, be sure to call the base class's Validate method in your derived class.</remarks>
		public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			List<ValidationResult> errors = new List<ValidationResult>();

			// A missing filter adds no error here; only a filter that is present is checked for
			// having types or groups.
			_filter?.Validate(errors);

			if (String.IsNullOrWhiteSpace(_name))
			{
				errors.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "Name")));
			}

			// Null is treated as length zero, so a null name is reported once by the whitespace
			// check and not again here.
			if ((_name?.Length ?? 0) > 100)
			{
				errors.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Name", _name, 100)));
			}

			// Limits are 100 for Name, 255 for Description and 500 for Path; each breach adds its
			// own error and checking continues.
			if ((_description?.Length ?? 0) > 255)
			{
				errors.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Description", _description, 255)));
			}

			if ((_path?.Length ?? 0) > 500)
			{
				errors.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Path", _path, 500)));
			}

			return errors;
		}

		internal static LinuxPatchScanConfiguration ToModel(PatchScanConfiguration configuration, ApiController controller)
		{
			return new LinuxPatchScanConfiguration(
				configuration, BuildLinks(configuration, controller),
				configuration.SelectWhitelistPatchGroups().Select(group => group.Id).ToArray());
		}

		internal static Results<LinuxPatchScanConfiguration> ToResults(IReadOnlyList<PatchScanConfiguration> configurations, ApiController controller)
		{
			// An empty input gives a result with an empty array rather than null items.
			return configurations.Count == 0
				? Results.Create(Array.Empty<LinuxPatchScanConfiguration>())
				: Results.Create(configurations.Select(configuration => ToModel(configuration, controller)).ToArray());
		}

		private static Links BuildLinks(PatchScanConfiguration configuration, ApiController controller)
		{
			// Both links use the configuration's Uid as the route id, so they always point at the
			// same resource.
			Link selfLink = new Link(controller.Url.Link("v1.0_Linux_Scan_Configuration_Id", new {id = configuration.Uid}));
			Link usedByLink = new Link(controller.Url.Link("v1.0_Linux_Scan_Configuration_UsedBy", new {id = configuration.Uid }));

			return new Links
				   {
					   {"self", selfLink},
					   {"usedby", usedByLink}
				   };
		}
	}
}
