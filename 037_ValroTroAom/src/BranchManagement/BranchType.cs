namespace ValroTro.Aom.BranchManagement
{
	public enum BranchType
	{
		/// <summary>
		/// None is the default. Application assigns only Consumer and Provider.
		/// </summary>
		None = 0,
		/// <summary>This is a Root level branch. This means that all local and referential data matches the object on the Agent exactly.
		/// </summary>
		Root,
		/// <summary>
		/// This is a Consumer branch. This means that all data is retrieved and downloaded from the Agent.
		/// </summary>
		Consumer,
		/// <summary>
		/// This is a Provider branch. This means that all data is uploaded from this application to the Agent.
		/// </summary>
		Provider,
	}
}
