/*
 * Serializable per-branch state holding the branch object, its cookie, its agent name and its
 * type; a new instance starts with cookie "0" and type None.
 */
using System;

namespace ValroTro.Aom.BranchManagement
{
	[Serializable()]
	public class ComLiveConnectionManagerBranchState
	{
		public AomObjectBase BranchObject;
		public string BranchCookie;
		public string BranchNameOnAgent;
		public BranchType BranchType;
		

		public ComLiveConnectionManagerBranchState()
		{
			BranchCookie = "0";
			BranchType = BranchType.None;
		}
	}
}
