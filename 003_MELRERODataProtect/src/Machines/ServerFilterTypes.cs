/*
 * Server role bit flags that combine with bitwise OR. Several names alias the same bit.
 */
using System;

namespace MELRERO.Data.Protect.Machines
{
	[Flags]
	public enum ServerFilterTypes
	{
		Workstation = 1,
		Server = 2,
		SqlServer = 4,
		DomainController = 8,
		PrintServer = 0x200,
		DialInServer = 0x400,
		IisServer = 0x10000000,
		/// <summary>
		/// -1 sets every bit, so All includes any combination of flags.
		/// </summary>
		All = -1,
		// The names the console's forms use.
		None = 0,
		Workstations = Workstation,
		Servers = Server,
		SQL = SqlServer,
		SQLServers = SqlServer,
		DomainControllers = DomainController,
		Printer = PrintServer,
		PrintServers = PrintServer,
	}
}
