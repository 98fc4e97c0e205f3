using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom.Transactions;
using UEM;

namespace UEM.DataStructureManagers
{
    public class ConfigurationManager : IBranchManager
    {
        AomObjectBase IBranchManager.ManufactureInstance()
        {
            // The result has the same state as the XML overloads give, minus the parsed content.
            Configuration theObject = Configuration.ManufactureInstance();
            InitializeDataStructure(theObject);

            return theObject;
        }

        AomObjectBase IBranchManager.ManufactureInstance(string xml, out ValidatorResult validatorResult)
        {
            // Assigned from ParseXml, which runs after the defaults are applied.
            validatorResult = null;

            // Create an empty configuration manufactured from factory.
            Configuration theObject = Configuration.ManufactureInstance();

            // Now set up the registrant components. No need to supply any callbacks here because the Xml parsing already does this
            InitializeDataStructure(theObject);

            // Now parse the xml into the already setup object registrants
            validatorResult = theObject.ParseXml(xml);

            // Cast the return value back to a level it was currently at.
            return theObject;
        }

        AomObjectBase IBranchManager.ManufactureInstance(string xml)
        {
            // This overload throws the validator result away, so invalid XML goes unreported.
            ValidatorResult validatorResult = null;

            // Create an empty configuration manufactured from factory.
            //   Drop the parser result on the floor
            Configuration theObject = Configuration.ManufactureInstance();

            // Now set up the registrant components. No need to supply any callbacks here because the Xml parsing already does this
            InitializeDataStructure(theObject);

            // Now parse the xml into the already setup object registrants
            validatorResult = theObject.ParseXml(xml);

            // Cast the return value back to a level it was currently at.
            return theObject;
        }

        AomObjectBase IBranchManager.ManufactureInstance(XmlTextReader xmlReader, out ValidatorResult validatorResult)
        {
            validatorResult = null;

            Configuration theObject = Configuration.ManufactureInstance();

            // Now set up the registrant components. No need to supply any callbacks here because the Xml parsing already does this
            InitializeDataStructure(theObject);

            // The caller owns the reader. It is read here but not closed.
            validatorResult = theObject.ParseXml(xmlReader);

            return theObject;
        }

        /// <summary>
        /// Registers two resolvers that map reference names onto library branch paths. Reusable
        /// nodes resolve under Configuration.Library.ReusableNodes.Branches and reusable conditions
        /// under Configuration.Library.ReusableConditions.Branches. The key must match the resolver
        /// name passed to ReferenceResolverCollection.
        /// </summary>
        public void InitializeDataStructure(AomObjectBase theObject)
        {
            // Cast this to the correct type
            Configuration configObj = (Configuration)theObject;

            // Now set up the registrant components
            Manager configObjTransactionManager = new Manager();

            ReferenceResolvers refResolvers = new ReferenceResolvers();
            refResolvers["UEM.RunNode.Resolver"] = new ReferenceResolverCollection("UEM.RunNode.Resolver", "Configuration.Library.ReusableNodes.Branches");
            refResolvers["UEM.RunCondition.Resolver"] = new ReferenceResolverCollection("UEM.RunCondition.Resolver", "Configuration.Library.ReusableConditions.Branches");

            System.Collections.Generic.Dictionary<string, Manager.onExecuteBusinessLogic> busRuleOnExecBusLogic =
                new System.Collections.Generic.Dictionary<string, Manager.onExecuteBusinessLogic>();
           
            // The resolvers have to be in place before ParseXml so that references in the XML can
            // be resolved.
            configObjTransactionManager.Initialize("Configuration", theObject, busRuleOnExecBusLogic, refResolvers, null, null);

            // Now create a default configuration and copy its xml into this empty one. Assume no parsing errors
            Configuration defaultConfig = Configuration.ManufactureInstance();
            // Unlike the auditing manager, no default setup runs here. The factory's blank XML is
            // re-parsed into the object.
            configObj.ParseXml(defaultConfig.Xml);

            // Check the violations
            BusinessRuleViolations violations = configObj.TransactionManager.DetermineBusinessRuleViolations();
        }

        /// <summary>
        /// Empty handler with the Manager callback shape. Nothing shown here registers it.
        /// </summary>
        protected void Configuration_Precommitting_Handler(Manager transactionManager, string path, Record transactionRecord)
        {
        }

        protected void OnValidateConfiguration(Manager transactionManager, string path, BusinessRuleViolations violations)
        {
        }
    }
}
