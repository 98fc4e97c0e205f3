/*
 * An operation of kind Operation.Connected that carries the ConnectionContext passed to its
 * constructor; the field is readonly, so the context cannot be replaced later.
 */
using ValroTro.Aom.Transactions;

namespace ValroTro.Aom.BranchManagement.ApplicationOperations
{
	[System.Serializable()]
	public class ConnectedOperation : OperationBase
	{
		public readonly ConnectionContext ConnectionContext;
		public ConnectedOperation(ConnectionContext context)
			: base(Operation.Connected)
		{
			ConnectionContext = context;
		}
	}
}
