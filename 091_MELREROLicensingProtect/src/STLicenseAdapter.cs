/*
 * Converts a License into a UniversalLicense by reading capabilities by numeric id through three
 * helpers, each of which falls back to a default when the capability is absent. Dates default to
 * DateTime.MaxValue, numbers to 0 and flags to false with a logged warning, so a sparse licence
 * still yields a fully populated object.
 */
using System;
using MELRERO.Licensing.Client;
using MELRERO.Licensing.Common;

namespace MELRERO.Licensing.Protect
{
	internal static class STLicenseAdapter
	{
		private const int ApplicationControlAvailability				= 196609;
		private const int ApplicationControlExpirationId				= 196610;
		private const int HF_DEPLOY_MAXIMUM_SEATS						= 16973829;
		private const int HF_KM_LINK_TO_IAVA							= 17170444;
		private const int HF_MAX_SERVERS								= 83951618;
		internal const int HF_MISC_XML_PARSING_TIMEOUT					= 17301508;
		private const int HF_MISC_LEASE_TIMEOUT							= 17301509;
		private const int HF_MISC_LICENSE_LEVEL							= 17301506;
		private const int HF_MISC_LICENSE_TIMEOUT						= 17301507;
		internal const int HF_SCAN_MAXIMUM_HOSTS						= 16842754;
		private const int InternalKey									= 2114453509;

		internal static UniversalLicense ToUniversalLicense(License license)
		{
			var xmlParsingDate	= GetDate(license, HF_MISC_XML_PARSING_TIMEOUT);
			var licenseTimeout	= GetDate(license, HF_MISC_LICENSE_TIMEOUT);
			// Only the calendar dates are compared. If both capabilities are missing, both dates
			// are MaxValue and the licence counts as a trial.
			var isTrial			= xmlParsingDate.Date == licenseTimeout.Date;

			// A licence-level value of 0, including a missing one, marks the licence unregistered;
			// the lease timeout is read as a whole number of days.
			var result =
				new UniversalLicense(
					license.ActivationKey,
					IsEnabled(license, ApplicationControlAvailability),
					GetDate(license, ApplicationControlExpirationId),
					xmlParsingDate,
					GetNumericCapability(license, HF_DEPLOY_MAXIMUM_SEATS),
					IsEnabled(license, HF_KM_LINK_TO_IAVA),
					IsEnabled(license, InternalKey),
					isTrial,
					GetNumericCapability(license, HF_MISC_LICENSE_LEVEL) == 0,
					GetNumericCapability(license, HF_MAX_SERVERS),
					UniversalLicense.UnknownOrganizationId,
					GetNumericCapability(license, HF_SCAN_MAXIMUM_HOSTS),
					TimeSpan.FromDays(GetNumericCapability(license, HF_MISC_LEASE_TIMEOUT)),
					licenseTimeout
				);

			return result;
		}

		private static DateTime GetDate(License license, int featureIndex)
		{
			var capability	= license.FindCapability(featureIndex);

			// FindCapability returns null when the capability is absent, so ?? supplies the
			// default instead.
			var result		= capability?.ValueAsTimeout() ?? DateTime.MaxValue;
			return result;
		}

		private static int GetNumericCapability(License license, int capabilityId)
		{
			var capability	= license.FindCapability(capabilityId);

			var result		= capability?.ValueAsNumeric() ?? 0;
			return result;
		}

		private static bool IsEnabled(License license, int capabilityId)
		{
			var capability	= license.FindCapability(capabilityId);

			if (capability == null)
			{
				Trace.Out().Warning("No capability for {0}", capabilityId);
				return false;
			}

			// Only an exact Available counts as enabled; any other availability value gives false.
			var result		= (capability.Value.ValueAsAvailabilityType() == AvailabilityType.Available);
			return result;
		}
	}
}
