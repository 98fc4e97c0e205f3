/*
 * Request body model for replacing a Linux patch scan configuration. After the base validation it
 * adds an error when Filter is null, so a replacement must carry a filter.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	public sealed class LinuxPatchScanConfigurationPut : LinuxPatchScanConfiguration
	{
		public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			var errors = base.Validate(validationContext).ToList();

			if (Filter == null)
			{
				errors.Add(new ValidationResult(Resources.EmptyLinuxPatchScanConfigurationPut));
			}

			return errors;
		}
	}
}
