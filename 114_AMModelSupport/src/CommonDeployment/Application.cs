using ValroTro.Aom.BranchManagement;
using Common.Deployment.DataStructureManagers;

namespace Common.Deployment
{
	/// <summary>
	/// Contains all objects a deployment package holds: the manifest, made by its manager. The
	/// package builder and reader find the parts through this class.
	/// </summary>
	public class Application
	{
		/// <summary>
		/// The manifest made by the manager in the constructor, so it carries the manager's
		/// transaction manager.
		/// </summary>
		public readonly Manifest Container;
		public readonly IBranchManager ContainerManager;

		public Application()
		{
			ContainerManager = new ManifestManager();
			Container = ContainerManager.ManufactureInstance() as Manifest;
		}
	}
}
