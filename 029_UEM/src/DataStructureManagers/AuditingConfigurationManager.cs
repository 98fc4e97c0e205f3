using System.IO;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom.Transactions;
using Common.Auditing;


namespace UEM.DataStructureManagers
{
    using Configuration = Common.Auditing.Configuration;

    public class AuditingConfigurationManager : IBranchManager
    {
        AomObjectBase IBranchManager.ManufactureInstance()
        {
            // A blank configuration still gets resolvers and defaults, so every factory overload
            // returns an object in the same state.
            Configuration theObject = Configuration.ManufactureInstance();
            InitializeDataStructure( theObject );

            return theObject;
        }

        AomObjectBase IBranchManager.ManufactureInstance(string xml, out ValidatorResult validatorResult)
        {
            // Stays null until ParseXml returns. If ParseXml throws, the out value is never
            // assigned past null.
            validatorResult = null;

            // Create an empty configuration manufactured from factory.
            Configuration theObject = Configuration.ManufactureInstance();

            // Runs before the caller's XML is parsed: InitializeDataStructure parses the default
            // configuration's XML into the same object, and the caller's values must win over it.
            InitializeDataStructure( theObject );

            // Now parse the xml into the already setup object registrants
            validatorResult = theObject.ParseXml( xml );

            // Cast the return value back to a level it was currently at.
            return theObject;
        }

        AomObjectBase IBranchManager.ManufactureInstance(string xml)
        {
            // The validator result is kept only in a local, so callers of this overload never see
            // parse errors.
            ValidatorResult validatorResult = null;

            // Create an empty configuration manufactured from factory. No calling code will receive any parsing errors.
            Configuration theObject = Configuration.ManufactureInstance();

            InitializeDataStructure( theObject );

            // Now parse the xml into the already setup object registrants
            validatorResult = theObject.ParseXml( xml );

            // Cast the return value back to a level it was currently at.
            return theObject;
        }

        AomObjectBase IBranchManager.ManufactureInstance(XmlTextReader xmlReader, out ValidatorResult validatorResult)
        {
            validatorResult = null;

            Configuration theObject = Configuration.ManufactureInstance();

            InitializeDataStructure( theObject );

            validatorResult = theObject.ParseXml( xmlReader );

            return theObject;
        }

        /// <summary>
        /// Attaches a transaction manager with empty business-rule and resolver maps, then overlays
        /// the default configuration. The cast throws InvalidCastException for anything other than
        /// an auditing Configuration.
        /// </summary>
        protected void InitializeDataStructure(AomObjectBase theObject)
        {
            // Cast this to the correct type
            Configuration configObj = (Configuration)theObject;

            // Now set up the registrant components
            Manager configObjTransactionManager = new Manager();

            ReferenceResolvers refResolvers = new ReferenceResolvers();
            System.Collections.Generic.Dictionary<string, Manager.onExecuteBusinessLogic> busRuleOnExecBusLogic =
                new System.Collections.Generic.Dictionary<string, Manager.onExecuteBusinessLogic>();

            // The manager must be attached before the ParseXml call below so that the parsed
            // values pass through it.
            configObjTransactionManager.Initialize( "Configuration", theObject, busRuleOnExecBusLogic, refResolvers, null, null );

            // Code in a no parsing errors type version, so that the default set up doesn't cause problems
            // in the calling code
            Configuration defaultConfig = Configuration.ManufactureInstance();
            // The defaults are built on a separate instance and only its XML is copied across, so
            // the target is changed by one parse step.
            DefaultConfigurationSetup( defaultConfig );
            configObj.ParseXml( defaultConfig.Xml );
        }

        /// <summary>
        /// Only the local log path is set. Its extension follows the format: CSV gives ".csv", and
        /// any other format gives ".xml". For example, XML format turns
        /// "...EnvironmentManagerEvents_%COMPUTERNAME%.csv" into
        /// "...EnvironmentManagerEvents_%COMPUTERNAME%.xml".
        /// </summary>
        protected void DefaultConfigurationSetup(AomObjectBase theObject)
        {
            Configuration configObj = (Configuration)theObject;

            // Now set the local log file name to be the same as the extension as given in the format
            configObj.LocalFileLogName = System.IO.Path.ChangeExtension(
                "%SYSTEMDRIVE%\\ValroTroLogs\\Auditing\\EnvironmentManagerEvents_%COMPUTERNAME%.csv",
                (configObj.LocalFileLogFormat == LogFileFormatType.Csv) ? ".csv" : ".xml");
        }
    }
}
