/*
 * Picks the address to store for a machine. It uses the scanner-reported address when one is given
 * and is routable, otherwise the machine entity's own address unchecked, otherwise IPAddress.None.
 */
using System;
using System.IO;
using System.Net;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Import
{
	internal static class PreferredAddress
	{
		internal static byte[] DeterminePreferredAddress(Machine machine, string scannerReportedAddress)
		{
			IPAddress reportedAddress = !string.IsNullOrEmpty(scannerReportedAddress) ? IPAddress.Parse(scannerReportedAddress) : null;
			IPAddress machineEntityAddress = machine.Address != null ? new IPAddress(machine.Address) : null;

			IPAddress reportedRoutableAddress = reportedAddress != null && reportedAddress.IsRoutable() ? reportedAddress : (machineEntityAddress ?? IPAddress.None);

			// A machine is rejected as invalid data only when it has neither an address other than
			// None nor a non-blank NetBIOS name.
			if (reportedRoutableAddress.Equals(IPAddress.None) && string.IsNullOrWhiteSpace(machine.NetBiosName))
			{
				throw new InvalidDataException(Properties.Resources.MachineMissingNameAndIPAddress);
			}

			return reportedRoutableAddress.GetAddressBytes();
		}
	}
}
