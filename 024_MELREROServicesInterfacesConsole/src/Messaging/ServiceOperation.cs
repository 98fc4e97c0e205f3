/*
 * Plain enum with no data-contract attributes, None first at zero.
 */
namespace MELRERO.Services.Interfaces.Console.Messaging
{
	public enum ServiceOperation
	{
	    None,		
		FailedStart,
		FailedWrite,
		FailedRead,
		Get,
		Save,
		SnapshotMaintenanceGet,
		NotFound,
		Exited,
		Disabled
	}
}
