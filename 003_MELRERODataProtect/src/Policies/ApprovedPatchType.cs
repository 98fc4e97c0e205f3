namespace MELRERO.Data.Protect.Policies
{
	/// <summary>
	/// Identifies the types of ApprovedPatchParts that a policy can use<br />
	/// </summary>
	public enum ApprovedPatchType
	{
		/// <summary>None (or a user is in the process of creating a new ApprovedPatchPart)<br /></summary>
		None		= 0,
		/// <summary>* Will use ALL earliest supported Microsoft Windows patches<br /></summary>
		AllPatches	= 1,
		/// <summary>Will use all *supported* patches assigned to the specified patch group<br />
		/// Thus if the user has approved these:<br />
		/// KBxxx (microsoft supported)<br />
		/// KByyy (not microsoft supported)<br />
		/// And the paxkage has the following optional supported patches:<br />
		/// KBxxx <br />
		/// KBzzz<br />
		/// the only patch that will be deployed *if it is missing* is the KBxxx patch (and we will be ignoring KBzzz)<br /></summary>
		PatchGroupOnly = 2,
		/// <summary>Will use all supported patches in the patch group + any vendor critical patches for the KBs assigned to the policy.<br />
		/// For example if the user has approved the following KBs
		/// KBxxx (microsoft supported)<br />
		/// KByyy (not vendor supported)<br />
		/// And the package signs states:
		/// KBxxx is vendor critical -- deploy this <br />
		/// KBzzz is vendor supported (but not acceptable to the user for deployment) -- ignore this <br />
		/// But the patch group that has been assigned to the policy contains KBzzz<br />
		/// Then bot KBxxx and KBzzz will be deployed <br /></summary>
		PatchGroupPlusVendorCritical = 3,
		// The names the console's forms use.
		AllMissing = 4,
		PatchGroup = 5,
		PatchGroupAndAllCritical = 6,
		// The names the agent policy uses.
		MicrosoftCriticalPatch = 7,
		AllCriticalPatch = 8,
	}
}
