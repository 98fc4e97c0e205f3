using MELRERO.Core.Security;

namespace MELRERO.Protect.Forms.CalmeRios
{
	/// <summary>
	/// Connection settings for a remote PowerShell session to one machine, edited by the connection
	/// dialog and read when the session command is built. A null Port keeps PowerShell's default.
	/// </summary>
	public sealed class CalmeRioClientConfiguration
	{
		public CalmeRioClientConfiguration(string machineName, int? port, bool useSsl)
		{
			MachineName = machineName;
			Port = port;
			UseSsl = useSsl;
		}

		public bool AddToTrustedHosts { get; set; }

		public Credential Credential { get; set; }

		public string MachineName { get; }

		public int ManagedMachineId { get; set; }

		public int? Port { get; }

		public bool UseSsl { get; }
	}
}
