/*
 * Contract for starting a comparison of two named configuration byte arrays.
 */
namespace AM.Controls.ConfigCompare
{
	public interface ICompare
	{
		void BeginCompare(byte[] config1, string config1Name, byte[] config2, string config2Name);
	}
}
