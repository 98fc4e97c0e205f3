/*
 * Sets up the top-level branch application and offers a GUID formatting helper. The constructor
 * creates a configuration manager, manufactures the Configuration from that manager, raises a
 * change notice for it, then calls Initialize.
 */
namespace TELVANO {

	/// <summary>Top level branch application.</summary>
	public class Application : ValroTro.Aom.BranchManagement.Application {
		#region Construction
		public Application() {
			// The manager must exist before Configuration is manufactured from it, and Initialize
			// runs only once Configuration is set.
			ConfigurationManager = new DataStructureManagers.ConfigurationManager();
			Configuration = ConfigurationManager.ManufactureInstance() as Configuration;
			OnPropertyChanged("Configuration");
			Initialize();
		}
		#endregion
		#region Public Static Method
		/// <summary>
		/// Guid.ToByteArray stores the first three groups little-endian, so bytes are read back in
		/// reverse within them. For example, "00000001-0002-0003-0405-060708090a0b" yields
		/// "0x0000001,0x002,0x003,0x4,0x5,0x6,0x7,0x8,0x9,0xA,0xB", because "X" drops leading
		/// zeros.
		/// </summary>
		public static string GuidStringToGuidStructure(string s)
		{
			System.Guid gd  = new System.Guid(s);
			System.Byte[] b = gd.ToByteArray();
			System.Text.StringBuilder sb = new System.Text.StringBuilder(0x40);
			sb.AppendFormat("0x{0:X}", b.GetValue(3));
			sb.AppendFormat("{0:X2}", b.GetValue(2));
			sb.AppendFormat("{0:X2}", b.GetValue(1));
			sb.AppendFormat("{0:X2},0x", b.GetValue(0));
			sb.AppendFormat("{0:X}", b.GetValue(5));
			sb.AppendFormat("{0:X2},0x", b.GetValue(4));
			sb.AppendFormat("{0:X}", b.GetValue(7));
			sb.AppendFormat("{0:X2},0x", b.GetValue(6));
			sb.AppendFormat("{0:X},0x", b.GetValue(8));
			sb.AppendFormat("{0:X},0x", b.GetValue(9));
			sb.AppendFormat("{0:X},0x", b.GetValue(10));
			sb.AppendFormat("{0:X},0x", b.GetValue(11));
			sb.AppendFormat("{0:X},0x", b.GetValue(12));
			sb.AppendFormat("{0:X},0x", b.GetValue(13));
			sb.AppendFormat("{0:X},0x", b.GetValue(14));
			sb.AppendFormat("{0:X}", b.GetValue(15));
			return sb.ToString();
		}
		#endregion
		#region Schema Level Fields

		#region Configuration
		[ValroTro.Aom.BranchManagement.Attributes.AomConsumerBranchAttribute(AomSchemaClassName = "TELVANO.Configuration")]
		public readonly Configuration Configuration;
		public readonly ValroTro.Aom.BranchManagement.IBranchManager ConfigurationManager;
		#endregion

		#endregion
	}
}
