using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;


namespace MELRERO.Services.Api.Protect.Models.Nix
{
	/// <summary>User input detailing the Linux patch IDs, which meta data information is requested.</summary>
	public sealed class LinuxPatchIdInput : IValidatableObject
	{
		internal const ErrorPolicy DefaultErrorPolicy = ErrorPolicy.Throw;

		private ErrorPolicy _errorPolicy;
		private IReadOnlyList<Guid> _patchIds;

		/// <summary>
		/// Matches DefaultErrorPolicy, so a request that omits ErrorPolicy gets Throw.
		/// </summary>
		public LinuxPatchIdInput()
		{
			_errorPolicy = ErrorPolicy.Throw;
		}

		/// <summary>Gets or sets how to handle invalid or non existing patch ID entries.</summary>
		/// <value>How to handle invalid or non existing patch ID entries.</value>
		[JsonConverter(typeof(StringEnumConverter))]
		public ErrorPolicy ErrorPolicy
		{
			get
			{
				return _errorPolicy;
			}
			set
			{
				_errorPolicy = value;
			}
		}
		
		/// <summary>Gets or sets the Linux patch IDs, which meta data information is requested.</summary>
		/// <value>The Linux patch IDs, which meta data information is requested.</value>
		public IReadOnlyList<Guid> PatchIds
		{
			get
			{
				return _patchIds;
			}
			set
			{
				_patchIds = value;
			}
		}

		/// <summary>
		/// Determines whether the specified object is valid using the provided validation content.
		/// </summary>
		/// <param name="validationContext">The validation content.</param>
		/// <returns>
		/// <para>A collection of <see cref="ValidationResult"/> instances indicating the errors related to the context.</para>
		/// <para>If the resource is valid then the method returns an empty collection.</para>
		/// </returns>
		public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			List<ValidationResult> errors = new List<ValidationResult>();

			// A null list is left as null and produces no error.
			if (_patchIds != null)
			{
				// The IDs are joined with commas and parsed back, replacing PatchIds with the
				// parsed result; any parse problems are added to errors.
				_patchIds = Validator.ValidateAndParseGuid(String.Join(",", _patchIds), nameof(PatchIds), errors);
			}

			return errors;
		}
	}
}
