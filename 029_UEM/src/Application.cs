			/*
			 * Starts the UEM application by registering UEM subclass types for three node types,
			 * then creating managers for the console configuration and auditing branches and
			 * taking a root object from each. The hooks are set first, so any of those types
			 * manufactured afterwards, including while the roots are built, use the subclasses.
			 */
			using System.Reflection;
using System.Xml.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom;
using ValroTro.Aom.BranchManagement.Attributes;
using ValroTro.Aom.Packaging;

namespace UEM {
    public class Application : ValroTro.Aom.BranchManagement.Application {
		/// <summary>
		/// Bound to the agent branch ConsoleConfiguration with the UEM.Configuration schema class.
		/// It is assigned once, in the constructor.
		/// </summary>
		[AomConsumerBranch(BranchNameOnAgent="ConsoleConfiguration", AomSchemaClassName = "UEM.Configuration")]
		[AomUnit(HashBehavior = HashBehaviorType.None)]
	
		public readonly Configuration Configuration;
        public readonly IBranchManager ConfigurationManager;
		[AomConsumerBranch(BranchNameOnAgent="Auditing", AomSchemaClassName = "Common.Auditing.Configuration")]
		[AomUnit(HashBehavior = HashBehaviorType.None)]
	
		public readonly Common.Auditing.Configuration Auditing;
        public readonly IBranchManager AuditingManager;
        public Application() : base() {
            ComputerEvents.SubClassAssembly = Assembly.GetAssembly(typeof(UEM.Application));
            ComputerEvents.SubClassName = "UEM.ComputerEventsSubClass";
            UserEvents.SubClassAssembly = Assembly.GetAssembly(typeof(UEM.Application));
            UserEvents.SubClassName = "UEM.UserEventsSubClass";
            ReusableLibrary.SubClassAssembly = Assembly.GetAssembly(typeof(UEM.Application));
            ReusableLibrary.SubClassName = "UEM.ReusableLibrarySubClass";
            ConfigurationManager = new DataStructureManagers.ConfigurationManager();
            AuditingManager = new DataStructureManagers.AuditingConfigurationManager();
            // The as casts leave a field null if a manager returns an object of another type.
            Configuration = ConfigurationManager.ManufactureInstance() as Configuration;
            Auditing = AuditingManager.ManufactureInstance() as Common.Auditing.Configuration;
        }
    }/* Application */
}
