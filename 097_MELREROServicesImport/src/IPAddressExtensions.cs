/*
 * Treats an address as routable unless it is IPv6 link-local or loopback.
 */
using System.Net;

namespace MELRERO.Services.Import
{
	internal static class IPAddressExtensions
	{
		internal static bool IsRoutable(this IPAddress ip) => !ip.IsIPv6LinkLocal && !IPAddress.IsLoopback(ip);
	}
}
