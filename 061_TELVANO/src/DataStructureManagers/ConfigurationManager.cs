/*
 * Builds Configuration objects for IBranchManager callers. Each explicit interface method forwards
 * to a private overload, which creates the object through Configuration's factory and may parse
 * XML from a reader or a string. It then hands the object to InitializeDataStructure, which wires
 * it to a new Manager before it is returned. Parse validation results go back through the out
 * parameter when the overload has one.
 */
namespace TELVANO.DataStructureManagers
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	
	using ValroTro.Aom;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.BranchManagement;
	
	
	/// <summary>
	/// Holds no state of its own, so every call builds and initializes an independent object.
	/// </summary>
	public class ConfigurationManager : IBranchManager
	{
	
		
		private AomObjectBase ManufactureInstance(XmlTextReader xmlReader, out ValidatorResult validatorResult)
		{
			validatorResult=null;			
			Configuration objConfiguration = Configuration.ManufactureInstance();
		
			// Whatever the validator reports, initialization still runs and the object is
			// returned.
			validatorResult = objConfiguration.ParseXml(xmlReader);

			// Add in required classes and initialize
			InitializeDataStructure(objConfiguration);
			return objConfiguration;
		}
		
		private AomObjectBase ManufactureInstance(string xml)
		{
			Configuration objConfiguration = Configuration.ManufactureInstance();
		
			// The result of ParseXml is not kept, so callers of this overload get no validation
			// result.
			objConfiguration.ParseXml(xml);
			
			// Add in required classes and initialize
			InitializeDataStructure(objConfiguration);
			return objConfiguration;
		}
		
		private AomObjectBase ManufactureInstance(string xml, out ValidatorResult validatorResult)
		{
			validatorResult=null;
			Configuration objConfiguration = Configuration.ManufactureInstance();
		
			validatorResult = objConfiguration.ParseXml(xml);

			// Add in required classes and initialize
			InitializeDataStructure(objConfiguration);
			return objConfiguration;
		}
		
		private AomObjectBase ManufactureInstance()
		{
			Configuration objConfiguration = Configuration.ManufactureInstance();
			
			// Add in required classes and initialize
			InitializeDataStructure(objConfiguration);
			return objConfiguration;
		}
		
		
		#region Methods for initializing the data structure
		/// <summary>
		/// Each call creates its own Manager and ReferenceResolvers. The validation delegate is
		/// keyed by the schema class name "Configuration", matching the root name passed to
		/// Initialize.
		/// </summary>
		protected void InitializeDataStructure(AomObjectBase theObject)
        {
            Manager manager = new Manager();
            ReferenceResolvers resolvers = new ReferenceResolvers();
			// Initialise Validation on Type
            Dictionary<string, Manager.onExecuteBusinessLogic> validationMethods  = new Dictionary<string, Manager.onExecuteBusinessLogic>();
			// The registered handler has an empty body, so it adds no business-rule violations.
			validationMethods["Configuration"] = new Manager.onExecuteBusinessLogic(Validate_Configuration);

			manager.Initialize("Configuration", theObject, validationMethods, resolvers,null,null);
		}
		#endregion
		
		// Declare validation handlers
		#region Really, any validation here is not implemented
		protected void Validate_Configuration(Manager transactionManager,string path,BusinessRuleViolations violations)
        {
        }
		#endregion

		#region IBranchManager Members 
		/// <summary>
		/// These are explicit interface implementations, reachable only through an IBranchManager
		/// reference.
		/// </summary>
		AomObjectBase IBranchManager.ManufactureInstance(XmlTextReader xmlReader,out ValidatorResult validatorResult)
		{
			return ManufactureInstance(xmlReader,out validatorResult);
		}

		AomObjectBase IBranchManager.ManufactureInstance(string xml)
		{
			return ManufactureInstance(xml);
		}
		
		AomObjectBase IBranchManager.ManufactureInstance(string xml,out ValidatorResult validatorResult)
		{
			return ManufactureInstance(xml,out validatorResult);
		}

		AomObjectBase IBranchManager.ManufactureInstance()
		{
			return ManufactureInstance();
		}
		#endregion 
	}
}
