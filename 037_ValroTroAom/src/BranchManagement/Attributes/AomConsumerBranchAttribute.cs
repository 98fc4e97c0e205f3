/*
 * Marks a public Application field as a consumer branch; Application reads the agent name,
 * propagation flag and COM settings from it when it builds its branch list.
 */
using System;

namespace ValroTro.Aom.BranchManagement.Attributes
{
	public class AomConsumerBranchAttribute : Attribute
	{
		public string BranchNameOnAgent;
		public string AomSchemaClassName;
		public bool SupportsAutomaticPropagation;
		public bool IsComBacked;
		public string ComProgramIdentifier;
	}
}
