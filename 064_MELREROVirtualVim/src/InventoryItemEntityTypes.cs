using System;

namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Flagged enumeration of Inventory Item Entity Types.
	/// </summary>
	[Flags]
	public enum InventoryItemEntityTypes
	{
		/// <summary>
		/// Cluster
		/// </summary>
		Cluster = 1,

		/// <summary>
		/// Datacenter
		/// </summary>
		Datacenter = 2,

		/// <summary>
		/// Folder
		/// </summary>
		Folder = 4,

		/// <summary>
		/// ESX Host
		/// </summary>
		Hypervisor = 8,

		/// <summary>
		/// VCenter server
		/// </summary>
		VCenter = 16,

		/// <summary>
		/// Virtual Machine
		/// </summary>
		VirtualMachine = 32,

		/// <summary>
		/// Base Metal Agent
		/// </summary>
		StandaloneHostAgent = 64,

		/// <summary>
		/// None of the above
		/// </summary>
		None = 128
	}
}
