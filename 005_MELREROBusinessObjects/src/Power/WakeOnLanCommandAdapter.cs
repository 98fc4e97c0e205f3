/*
 * Builds a Wake-on-LAN command for a set of managed machines. Network interface rows for all
 * machine ids are loaded in one repository query. Machines with no rows are passed on by id and
 * name only. The others become machines carrying one wake specification per valid IPv4 or IPv6
 * address. Rows whose machine id was not requested are logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Engines.Client.Power;

namespace MELRERO.BusinessObjects.Power {
	public static class WakeOnLanCommandAdapter {
		public static async Task<WakeOnLanCommand> CreateWakeOnLanCommandAsync(
			IEnumerable<MachineSummary> machineSummaries,
			Uri receiverUri) {
			Argument.NotNullOrEmpty(machineSummaries, nameof(machineSummaries));
			Argument.NotNull(receiverUri, nameof(receiverUri));
			var machines =
				machineSummaries.ToDictionary(m => m.ManagedMachineId);
			var networkInformation =
				await RepositoryFactory
					.Current
					.CreateInstance<INetworkInterfaceRepository>()
					.FindAsync(
						machines.Keys,
						System.Threading.CancellationToken.None)
					.ConfigureAwait(false);
			// G1. Create WakeOnLanMachine params for machines with no associated NetworkInformation.
			var networkInformationMachineIds =
				new HashSet<Int32>(
					networkInformation.Select(m => m.ManagedMachineId));
			// These machines have no interface rows at all, so they get only an id and a name and
			// no wake specifications.
			var missingNetworkInformation = machines
				.Where(m => !networkInformationMachineIds.Contains(m.Key))
				.Select(m => m.Value)
				.ToList()
				.Select(missing => new WakeOnLanMachine(missing.ManagedMachineId, missing.MachineName))
				.ToArray();
			// G2. Create WakeOnLanMachine params for machines with associated NetworkInformation.
			var machinesWithNetworkInformation =
				new List<WakeOnLanMachine>();
			var groups = networkInformation.GroupBy(ni => ni.ManagedMachineId);
			foreach (var group in groups) {
				if (machines.TryGetValue(group.Key, out var machine)) {
					var createWakeOnLanMachineParam =
						CreateWakeOnLanMachineParam(machine, group);
					machinesWithNetworkInformation.Add(createWakeOnLanMachineParam);
				}
				else {
					// Only reached if the repository returns a row for an id that was not
					// requested.
					Trace.Out().Warning("Managed machine with id '{0}' was not bound to this instance, skipping.", group.Key);
				}
			}
			// G3. Take the union of the 2.
			var wakeOnLanCommand =
				new WakeOnLanCommand(
					missingNetworkInformation,
					machinesWithNetworkInformation.ToArray(),
					receiverUri);
			return wakeOnLanCommand;
		}

		/// <summary>
		/// Appends up to two specifications for one interface: an IPv4 entry when both address and
		/// mask are present and valid, and an IPv6 entry when an IPv6 address is present and valid.
		/// </summary>
		private static void ConvertNetworkInformationToWakeOnLanSpecification(
			ICollection<WakeOnLanSpecification> wakeOnLanSpecification,
			NetworkInterface networkInterface) {
			var macAddress = new System.Net.NetworkInformation.PhysicalAddress(networkInterface.MacAddress);
			if (networkInterface.Ipv4Address.HasValue) {
				if (networkInterface.Ipv4SubnetMask.HasValue) {
					// The stored address is a host-order integer, and swapping it to network order
					// before taking its bytes yields the octets; for example, 0xC0A80001 on a
					// little-endian host becomes bytes C0 A8 00 01, which is 192.168.0.1.
					var ipv4Address =
						new System.Net.IPAddress(
							BitConverter.GetBytes(
								IPAddress.HostToNetworkOrder(
									networkInterface.Ipv4Address.Value)));
					var ipv4SubnetMask =
						new System.Net.IPAddress(
							BitConverter.GetBytes(
								IPAddress.HostToNetworkOrder(
									networkInterface.Ipv4SubnetMask.Value)));
					if (WakeOnLanSpecification.IsValid(
						ipv4Address,
						ipv4SubnetMask,
						macAddress)) {
						wakeOnLanSpecification.Add(
							new WakeOnLanSpecification(ipv4Address, ipv4SubnetMask, macAddress));
					}
					else {
						Trace.Out().Error("Invalid WOL info: ipv4Address: {0}, ipv4SubnetMask: {1}, macAddress: {2}", ipv4Address, ipv4SubnetMask, macAddress);
					}
				}
			}
			if (networkInterface.Ipv6Address == null) {
				return;
			}
			var ipV6Address =
				new IPAddress(networkInterface.Ipv6Address);
			// A 4-byte array would produce an IPv4 address, so the family check keeps only genuine
			// 16-byte IPv6 addresses, which are validated without a mask.
			if (ipV6Address.AddressFamily == AddressFamily.InterNetworkV6
				&& WakeOnLanSpecification.IsValid(
					ipV6Address,
					null,
					macAddress)) {
				wakeOnLanSpecification.Add(
					new WakeOnLanSpecification(ipV6Address, null, macAddress));
			}
		}

		/// <summary>
		/// A machine whose interfaces all fail validation still gets an entry, with an empty
		/// specification list.
		/// </summary>
		private static WakeOnLanMachine CreateWakeOnLanMachineParam(
			MachineSummary machineSummary,
			IEnumerable<NetworkInterface> networkInterfacesOnASingleMachine) {
			var machineOctetsList =
				new List<WakeOnLanSpecification>();
			foreach (var networkInterface in networkInterfacesOnASingleMachine) {
				ConvertNetworkInformationToWakeOnLanSpecification(
					machineOctetsList,
					networkInterface);
			}
			return new WakeOnLanMachine(
				machineSummary.ManagedMachineId,
				machineSummary.MachineName,
				(MELRERO.Engines.ResultEntities.MachineType)machineSummary.MachineType,
				machineSummary.IPAddress,
				machineOctetsList);
		}
	}
}
