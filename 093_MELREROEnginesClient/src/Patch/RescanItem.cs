/*
 * Identifies one item to scan again on a machine: bulletin, product, KB, service pack, instance
 * and deployed service pack name, plus the scan item id. The class is Serializable, so
 * serialization writes all of its fields, and RescanMachine holds a list of these items.
 */
using System;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Patch
{
	[Serializable]
	public sealed class RescanItem
	{
		public RescanItem ( string bulletinId, long scanItemId, string deployedServicePackName, string instanceName, string productName, string kb, string servicePackName )
		{
			#region Argument Assertions

			// Four strings must be non-empty. The instance name and the deployed service pack name
			// may be null or empty, and the long scan item id is not checked.
			Argument.NotNullOrEmpty ( bulletinId, "bulletinId" );
			Argument.NotNullOrEmpty ( productName, "productName" );
			Argument.NotNullOrEmpty ( kb, "kb" );
			Argument.NotNullOrEmpty ( servicePackName, "servicePackName" );

			#endregion

			_bulletinId = bulletinId;
			_scanItemId = scanItemId;
			_deployedServicePackName = deployedServicePackName;
			_instanceName = instanceName;
			_productName = productName;
			_kb = kb;
			_servicePackName = servicePackName;
		}

		public string BulletinId
		{ get { return _bulletinId; } }

		public string DeployedServicePackName
		{ get { return _deployedServicePackName; } }

		public string InstanceName
		{ get { return _instanceName; } }

		public string ProductName
		{ get { return _productName; } }

		public string KB
		{ get { return _kb; } }

		public long ScanItemId
		{ get { return _scanItemId; } }

		public string ServicePackName
		{ get { return _servicePackName; } }

		private readonly string _bulletinId;
		private readonly string _deployedServicePackName;
		private readonly string _instanceName;
		private readonly string _productName;
		private readonly string _kb;
		private readonly long _scanItemId;
		private readonly string _servicePackName;
	}
}
