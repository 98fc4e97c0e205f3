namespace MELRERO.Data.Protect.Machines
{
	/// <summary>
	/// Hard coded ManagedGroup_rr_id which are system groups and cannot be modified by users.
	/// There are 5 hardcoded values which are retained for c++ code compatibility.
	/// the "usercreated" value is arbitrarily chosen, it is not in c++
	/// </summary>
	public enum ManagedGroupDefault
	{
		/// <summary>
		/// chosen arbitrarily .. does not appear in c++ and should not exist anywhere in the database for 6.x
		/// </summary>
		UserCreated	= 0,
		/// <summary>
		/// My Machine, mygroup_rr.mymachine is a preconfigured c++ and 7 API machine group used to store the singleton
		/// managed machine record for the current system.
		/// </summary>
		MyMachine = 1,
		/// <summary>
		/// My Domain, mygroup_rr.mydomain is a preconfigured c++ and .NET API machine group which is dynamically
		/// loaded based on its network connectivity environment and contains only machines that are within the same domain
		/// as the current system.
		/// </summary>
		MyDomain = 2,
		/// <summary>
		/// Unused, mygroup_rr.testmachines is a C++ only group and does not apear anywhere else in the 6 or 7 system.
		/// </summary>
		MyTestMachines = 3,
		/// <summary>
		/// Entire Network, mygroup_rr.entire is a preconfigured .NET and c++ API machine group which contains ALL managed machines.
		/// </summary>
		EntireNetwork = 4,
		AgentMachines,
		All,
		AutoDiscovery,
		None,
		// The names the web API uses.
		Workstations = 9,
		Servers = 10,
		DevicesWithMatchingDiscoveryFilter = 11,
		VirtualMachine = 12,
		// The names the console's forms use.
		AllMachines = 13,
		TestingGroup = 14,
		// The names the business objects use.
		DirectConnect = 15,
		LocalDomain = 16,
		Network = 17,
	}
}
