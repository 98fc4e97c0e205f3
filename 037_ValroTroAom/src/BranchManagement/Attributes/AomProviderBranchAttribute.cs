/*
 * Marks a field as a provider branch with an agent-side name and a schema class;
 * AllowDownloadOnInitialConnect is true unless the usage sets it false.
 */
using System;

namespace ValroTro.Aom.BranchManagement.Attributes
{
	public class AomProviderBranchAttribute : Attribute
	{
		public string BranchNameOnAgent;
		public string AomSchemaClassName;
		public bool AllowDownloadOnInitialConnect;

		public AomProviderBranchAttribute() :
			base()
		{
			AllowDownloadOnInitialConnect = true;
		}
	}
}
