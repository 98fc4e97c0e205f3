namespace MELRERO.Data.Protect.Patches
{
	public enum PatchCategory
	{
		/// <summary>
		/// The values from 1 up are powers of two, but the enum has no Flags attribute and
		/// MicrosoftSecurityPatches is 0, so that member cannot be tested as a bit.
		/// </summary>
		Unknown						= -1,
		MicrosoftSecurityPatches	= 0,   /* Microsoft Security Patches. */
		SecurityPatches				= 1,   /* Security Patches as determined by the vendor. */
		SoftwareDistribution		= 2,   /* The spkg is flagged as software distribution, usually OS/2 */
		SecurityTools				= 4,   /* Tools that are used for detecting security vulnerabilities */
		NonSecurityPatches			= 8,   /* Patches that are non-security in nature. */
		/// <summary>
		/// NotUsed is 16 and sits between the categories in use; it is still a valid value.
		/// </summary>
		NotUsed						= 16,  /* Category not used.  Can only be changed by a core datavision sp */
		CustomActions				= 32   /* Categorized as a certified custom action */,
		C3rdParty,
		ManageabilityTools,
		Misc,
		RolledUpSecurity,
		ServicePack,
		// The names the console's forms use.
		DeploymentAgentOnly = 38,
		Driver = 39,
		DriverUpdates = 40,
		NonSecurity = NonSecurityPatches,
		Security = SecurityPatches,
		None = 41,
		ServiceRelease = 42,
		SoftwarePackages = 43,
		// The name the web API's scan templates use for certified custom actions.
		UserAction = CustomActions,
		// The names the business objects use.
		Domino = 44,
		Java = 45,
	}
}
