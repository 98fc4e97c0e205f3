/*
 * Sends one telemetry event per added user credential usage, carrying the access type and usage
 * type as text.
 */
using System.Collections.Generic;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Services.Api.Protect
{
	internal static class TelemetryForUserCredentialUsage
	{
		public static void NewUsage(UserCredentialUsageType usageType, UserCredentialAccessType accessType)
		{
			// Each enum is stored by its name through ToString, so renaming an enum member changes
			// the value sent.
			var data = new Dictionary<string, string>
			{
				["credentialUserType"] = accessType.ToString(),
				["credentialType"] = usageType.ToString()
			};

			TelemetryTracker.AddEvent("action.userCredential.usageAdded", data);
		}
	}
}
