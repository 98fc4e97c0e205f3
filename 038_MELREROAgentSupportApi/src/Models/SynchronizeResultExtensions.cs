/*
 * Converts a state-layer SynchronizeResult into the AgentSynchronizeResult sent to agents. Each
 * attachment and each encrypted credential is translated into its wire model, and the remaining
 * fields are copied. The LINQ projections in the top-level ToModel call the two element
 * converters, and each converter rejects null input through Argument.NotNull.
 */
using System.Linq;

using MELRERO.AgentCommon.v30.Models;
using MELRERO.Core;

namespace MELRERO.AgentSupport.Api.Models
{
	public static class SynchronizeResultExtensions
	{
		public static AgentSynchronizeResult ToModel(this MELRERO.AgentSupport.State.SynchronizeResult toTranslate)
		{
			Argument.NotNull(toTranslate, "toTranslate");

			// A null collection maps to null, not to an empty array. A null element inside either
			// collection makes its converter throw partway through the projection.
			return new AgentSynchronizeResult
			{
				Attachments = toTranslate.Attachments == null
					? (Attachment[]) null
					: toTranslate.Attachments.Select(a => a.ToModel()).ToArray(),
				Credentials = toTranslate.Credentials == null
					? (EncryptedCredentials[])null
					: toTranslate.Credentials.Select(c => c.ToModel()).ToArray(),
				CredentialsSerialNumber = toTranslate.CredentialsSerialNumber,
				LatestPolicy = toTranslate.LatestPolicy,
				LatestServiceCertificate = toTranslate.LatestServiceCertificate,
				License = toTranslate.License,
				LicenseSerialNumber = toTranslate.LicenseSerialNumber,
				PolicyAssignmentSerialNumber = toTranslate.PolicyAssignmentSerialNumber,
				Uninstall = toTranslate.Uninstall,
			};
		}

		public static Attachment ToModel(this MELRERO.Agent.Common.Attachment toTranslate)
		{
			Argument.NotNull(toTranslate, "toTranslate");

			// The attachment type enum is sent as its integer value, so renumbering that enum
			// changes what agents receive.
			return new Attachment
			{
				AttachmentType = (int)toTranslate.AttachmentType,
				Created = toTranslate.Created,
				Data = toTranslate.Data,
				Id = toTranslate.Id,
			};
		}

		private static EncryptedCredentials ToModel(this MELRERO.Engines.Crypto.EncryptedCredentials toTranslate)
		{
			Argument.NotNull(toTranslate, "toTranslate");

			// The encrypted parts and IVs are read through getter methods and passed on as
			// returned; nothing is decrypted here.
			return new EncryptedCredentials
			{
				EncryptedKey = toTranslate.GetEncryptedKey(),
				EncryptedPassword = toTranslate.GetEncryptedPassword(),
				EncryptedUserName = toTranslate.GetEncryptedUserName(),
				EntityId = toTranslate.Id,
				PasswordIV = toTranslate.GetPasswordIV(),
				UserNameIV = toTranslate.GetUserNameIV()
			};
		}
	}
}
