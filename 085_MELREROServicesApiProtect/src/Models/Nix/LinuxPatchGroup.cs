using System;
using System.Collections.Generic;
using MELRERO.Data.Protect.Nix;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	/// <summary>
	///     Represents a Linux patch group.
	/// </summary>
	public sealed class LinuxPatchGroup : IValidatableObject
	{
		readonly int _id;
		readonly Links _links;

		string _name;

		string _path;

		public LinuxPatchGroup()
		{
		}

		/// <summary>
		/// Used only for output; the public parameterless constructor serves request binding, where
		/// Id and Links stay at their defaults.
		/// </summary>
		internal LinuxPatchGroup(int id, string name, string path, Links links)
		{
			_id = id;

			_name = name;

			_path = path;

			_links = links;
		}

		/// <summary>
		/// The internal id of the patch group.
		/// </summary>
		public int Id
		{
			get { return _id; }
		}

		/// <summary>
		/// Links to related resources.
		/// </summary>
		public Links Links
		{
			get { return _links; }
		}

		/// <summary>
		/// The name of the patch group.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// The file system path for the patch directory.
		/// </summary>
		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		/// <summary>
		/// Validates the linux patch group data.
		/// </summary>
		/// <param name="validationContext">The validation context.</param>
		/// <returns>A list of all validation errors; empty if validation passes.</returns>
		public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			var errors = new List<ValidationResult>();

			// Only this error names the member "Name", so binding can attach it to that field.
			if (String.IsNullOrWhiteSpace(_name))
				errors.Add(
					new ValidationResult(
						String.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "Name"),
						new[] {"Name"}));

			// A name is limited to 255 characters here, compared with 100 for deployment
			// configurations. A path is limited to 500.
			if ((_name?.Length ?? 0) > 255)
				errors.Add(
					new ValidationResult(
						// ReSharper disable once LocalizableElement // not a UI string
						String.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Name", _name, 255)));

			if ((_path?.Length ?? 0) > 500)
				errors.Add(
					new ValidationResult(
						// ReSharper disable once LocalizableElement // not a UI string
						String.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Path", _path, 500)));

			return errors;
		}

		internal static LinuxPatchGroup ToLinuxPatchGroup(PatchGroup linuxPatchGroup, ApiController controller)
		{
			return new LinuxPatchGroup(linuxPatchGroup.Id, linuxPatchGroup.Name, linuxPatchGroup.Path,
				BuildLinks(linuxPatchGroup.Id, controller));
		}

		internal static Results<LinuxPatchGroup> ToResults(IReadOnlyList<PatchGroup> linuxPatchGroups,
			ApiController controller)
		{
			// An empty input yields the shared empty array.
			if (linuxPatchGroups.Count == 0)
				return Results.Create(Array.Empty<LinuxPatchGroup>());

			return
				Results.Create(
					linuxPatchGroups.Select(patchGroup => ToLinuxPatchGroup(patchGroup, controller)).ToArray());
		}

		/// <summary>
		/// Adds self, patches and usedby links; the route names must match the registered routes.
		/// </summary>
		static Links BuildLinks(int id, ApiController controller)
		{
			var linkSelfHref = controller.Url.Link("v1.0_LinuxPatchGroups_Id", new { id });
			var linkSelf = new Link(linkSelfHref);
			var linkPatchesHref = controller.Url.Link("v1.0_LinuxPatchGroups_Patches", new { id });
			var linkPatches = new Link(linkPatchesHref);
			var linkUsedByHref = controller.Url.Link("v1.0_LinuxPatchGroups_UsedBy", new { id });
			var linkUsedBy = new Link(linkUsedByHref);
			return new Links
			{
				{"self", linkSelf},
				{"patches", linkPatches},
				{"usedby", linkUsedBy}
			};
		}
	}
}
