/*
 * Kinds of connection manager: None (zero), Dcom or Pipe.
 */
namespace ValroTro.Aom.BranchManagement
{
	public enum ConnectionManagerType
	{
		None = 0,
		Dcom,
		Pipe,
	}
}
