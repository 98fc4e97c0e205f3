/*
 * Builds auditing Configuration objects through the branch-manager interface. Each
 * ManufactureInstance overload creates a Configuration and passes it to InitializeDataStructure.
 * That method registers the object with a new Manager under the name "Configuration". It then
 * fills a separate throwaway Configuration through DefaultConfigurationSetup and parses that
 * object's XML into the target. The overloads that take XML or a reader parse the caller's input
 * only after this step, so defaults are always loaded first and caller input is applied on top.
 */
namespace AM.ObjectModel.DataStructureManagers
{
    using System.Collections.Generic;
    using System.IO;
    using ValroTro.Aom;
    using ValroTro.Aom.BranchManagement;
    using ValroTro.Aom.Transactions;
    using Common.Auditing;
	

    /// <summary>
    /// Manager for Auditing Configuration<see cref="AuditingConfigurationManager"/>
    /// <seealso cref="ValroTro.Aom.BranchManagement.IBranchManager"/>
    /// </summary>
    public class AuditingConfigurationManager : IBranchManager
    {
        /// <summary>
        /// Manufactures the instance
        /// </summary>
        /// <returns>Instance of <see cref="Common.Auditing.Configuration"/></returns>
        AomObjectBase IBranchManager.ManufactureInstance()
        {
            // With no input to parse, the returned object carries only the defaults that
            // InitializeDataStructure loaded.
            Configuration theObject = Configuration.ManufactureInstance();
            InitializeDataStructure(theObject);
            return theObject;
        }

        /// <summary>
        /// Manufacture instance from the specified xml
        /// </summary>
        /// <param name="xml">The xml.</param>
        /// <param name="validatorResult">The validator result.</param>
        /// <returns><see cref="Common.Auditing.Configuration"/> instance</returns>
        AomObjectBase IBranchManager.ManufactureInstance(string xml, out ValidatorResult validatorResult)
        {
            validatorResult = null;
            Configuration theObject = Configuration.ManufactureInstance();
            // Runs before the caller's XML is parsed: InitializeDataStructure parses the default
            // configuration's XML into the same object, and the caller's values must win over it.
            InitializeDataStructure(theObject);
            // This result covers only the caller's XML; InitializeDataStructure discards the
            // result of parsing the default XML.
            validatorResult = theObject.ParseXml(xml);
            return theObject;
        }

        /// <summary>
        /// Manufactures the instance with xml.
        /// </summary>
        /// <param name="xml">The xml.</param>
        /// <returns><see cref="Common.Auditing.Configuration"/> instance</returns>
        AomObjectBase IBranchManager.ManufactureInstance(string xml)
        {
            ValidatorResult validatorResult = null;
            Configuration theObject = Configuration.ManufactureInstance();
            // The sequence matches the out-parameter overload, but callers of this overload
            // receive no validation result.
            InitializeDataStructure(theObject);
            validatorResult = theObject.ParseXml(xml);
            return theObject;
        }

        /// <summary>
        /// Manufactures the instance from specified xmlreader.
        /// </summary>
        /// <param name="xmlReader">The xml reader.</param>
        /// <param name="validatorResult">The validator result.</param>
        /// <returns><see cref="Common.Auditing.Configuration"/> Instance</returns>
        AomObjectBase IBranchManager.ManufactureInstance(System.Xml.XmlTextReader xmlReader, out ValidatorResult validatorResult)
        {
            validatorResult = null;
            Configuration theObject = Configuration.ManufactureInstance();
            InitializeDataStructure(theObject);
            // The reader is consumed only after the defaults are in place; its read position is
            // whatever ParseXml leaves it at.
            validatorResult = theObject.ParseXml(xmlReader);
            return theObject;
        }

        /// <summary>
        /// Initializes the data structure<see cref="AuditingConfigurationManager.InitializeDataStructure"/>
        /// </summary>
        /// <param name="theObject">The object.</param>
        protected void InitializeDataStructure(AomObjectBase theObject)
        {
            // Every overload here passes a Configuration. Any other type would make
            // theConfiguration null, and the ParseXml call at the end would then throw a
            // NullReferenceException.
            Configuration theConfiguration = theObject as Configuration;

            // The Manager is local to this method; it is used only for the Initialize call, under
            // the name "Configuration".
            Manager theManager = new Manager();
            {
                ReferenceResolvers theResolvers = new ReferenceResolvers();

                // The dictionary is passed empty, so no business-logic handlers are registered
                // through this manager.
                Dictionary<string, Manager.onExecuteBusinessLogic> executeBusinessLogicEvents = new Dictionary<string, Manager.onExecuteBusinessLogic>();
                theManager.Initialize("Configuration", theObject, executeBusinessLogicEvents, theResolvers);
            }
            // This second instance is never registered with a Manager. Only its Xml is read, so
            // the defaults reach the target through the same ParseXml path as caller input.
            Configuration defaultObject = Configuration.ManufactureInstance();
            DefaultConfigurationSetup(defaultObject);
            // Runs before any XML given to ManufactureInstance is parsed, so the caller's values
            // are applied over the defaults.
            theConfiguration.ParseXml(defaultObject.Xml);
        }

        /// <summary>
        /// Defaults the configuration setup<see cref="AuditingConfigurationManager.DefaultConfigurationSetup"/>
        /// </summary>
        /// <param name="theObject">The object.</param>
        protected void DefaultConfigurationSetup(AomObjectBase theObject)
        {
            // The log file's extension follows LocalFileLogFormat as it stands on this fresh
            // instance. Csv keeps ".csv"; any other value makes Path.ChangeExtension swap it for
            // ".xml", giving a name ending "ApplicationControlEvents_%COMPUTERNAME%.xml". The
            // %SYSTEMDRIVE% and %COMPUTERNAME% tokens are stored unexpanded here.
            Configuration theConfiguration = theObject as Configuration;

            // Set Defaults

            theConfiguration.LocalFileLogName = Path.ChangeExtension("%SYSTEMDRIVE%\\QuameniaLogs\\Auditing\\ApplicationControlEvents_%COMPUTERNAME%.csv", theConfiguration.LocalFileLogFormat == LogFileFormatType.Csv ? ".csv" : ".xml");

            // Set Default Events Selected..

            EventIdentifier newItem = null;

            // Each default event gets its own new EventIdentifier. The newItem variable is reused,
            // but the list holds separate objects. Twenty-four IDs are added in total.
            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9000;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9002;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9003;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9006;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9009;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9010;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9012;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9013;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9017;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9018;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9019;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9020;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9022;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9023;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9024;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9096;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9097;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9098;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9099;
            theConfiguration.EventsToRaise.Add(newItem);

            // From here the IDs are no longer ascending (9053, 9054, 9051, 9052, 9056).
            // EventsToRaise keeps insertion order, and the shown code does not sort it.
            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9053;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9054;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9051;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            newItem.EventID = 9052;
            theConfiguration.EventsToRaise.Add(newItem);

            newItem = EventIdentifier.ManufactureInstance();
            // This is the last default event. This method does not check for duplicate IDs, so
            // editing the default set means adding or removing a whole three-line block.
            newItem.EventID = 9056;
            theConfiguration.EventsToRaise.Add(newItem);
        }
	}
}
