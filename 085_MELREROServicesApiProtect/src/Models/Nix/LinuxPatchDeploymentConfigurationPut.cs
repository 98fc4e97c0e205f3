/*
 * Request body model for replacing a Linux patch deployment configuration. It runs the base
 * validation and then requires Options, which the base check skips when Options is null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models.Nix
{
	public sealed class LinuxPatchDeploymentConfigurationPut : LinuxPatchDeploymentConfiguration
	{
		public override IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			var errors = base.Validate(validationContext).ToList();

			if (Options == null)
				errors.Add(new ValidationResult(Resources.EmptyLinuxPatchDeploymentConfigurationPut));

			return errors;
		}
	}
}
