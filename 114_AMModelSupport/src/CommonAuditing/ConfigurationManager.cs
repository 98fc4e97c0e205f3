using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom.Transactions;

namespace Common.Auditing
{
    /// <summary>
    /// This class is an extension of the IBranchManager interface which is used by the machinery to parse
    /// new objects.
    /// </summary>
    /// <remarks>
    /// This class is NOT permament and will be overwritten at successive builds from the aom definition file.
    /// </remarks>

    public class ConfigurationManager : IBranchManager
    {

        #region IBranchManager Members

        /// <summary>
        /// Manufactures a new instance of an AOM structure
        /// </summary>
        /// <returns>The instance.</returns>
        AomObjectBase IBranchManager.ManufactureInstance()
        {
            // The manager is attached after the instance is created, so the returned Configuration
            // always has a transaction manager.
            Configuration theConfiguration = Configuration.ManufactureInstance();
            InitializeDataStructure(theConfiguration);
            return theConfiguration;

        }

        /// <summary>
        /// Manufactures a new instance of an AOM structure from an XML string.
        /// </summary>
        /// <param name="xml">The string to be parsed.</param>
        /// <param name="validatorResult">The results from validating the XML.</param>
        /// <returns>The instance.</returns>
        AomObjectBase IBranchManager.ManufactureInstance(string xml, out ValidatorResult validatorResult)
        {
            // An out parameter must be assigned on every path, so it is cleared first.
            validatorResult = null;

            Configuration configurationObject = Configuration.ManufactureInstance();

            // Parsing happens before InitializeDataStructure, so the manager is attached to the
            // already populated object.
            validatorResult = configurationObject.ParseXml(xml);

            InitializeDataStructure(configurationObject);

            return configurationObject;

        }

        /// <summary>
        /// Manufactures a new instance of an AOM structure from an XML string.
        /// </summary>
        /// <param name="xml">The string to be parsed.</param>
        /// <returns>The instance.</returns>
        AomObjectBase IBranchManager.ManufactureInstance(string xml)
        {
            // The validation result is not returned. Callers that need it use the overload with
            // the out parameter.
            ValidatorResult validatorResult = null;

            Configuration configurationObject = Configuration.ManufactureInstance();

            validatorResult = configurationObject.ParseXml(xml);

            InitializeDataStructure(configurationObject);

            return configurationObject;

        }

        /// <summary>
        /// Manufactures a new instance of an AOM structure from an XmlTextReader.
        /// </summary>
        /// <param name="xmlReader">The XmlTextReader object to be parsed.</param>
        /// <param name="validatorResult">The results from validatoring the XML.</param>
        /// <returns>.</returns>
        AomObjectBase IBranchManager.ManufactureInstance(System.Xml.XmlTextReader xmlReader, out ValidatorResult validatorResult)
        {
            validatorResult = null;

            Configuration configurationObject = Configuration.ManufactureInstance();

            // The reader is read from its current position by ParseXml.
            validatorResult = configurationObject.ParseXml(xmlReader);

            InitializeDataStructure(configurationObject);

            return configurationObject;

        }

        #endregion

        #region Local functions

        /// <summary>
        /// A new Manager is created on every call, so each manufactured instance gets its own
        /// manager.
        /// </summary>
        protected void InitializeDataStructure(AomObjectBase theObject)
        {
            // Generate empty dictionaries. These will be blank for stand alone schema definitions (i.e. where no actual
            // business rules apply other than via the transactions.xml file).
            var resolvers = new ReferenceResolvers();

            // The method name and a delegate to that method.
            var onExecuteMap = new Dictionary<string, Manager.onExecuteBusinessLogic>();
            // This key matches the root name passed to Initialize below. Both must be renamed
            // together.
            onExecuteMap[@"ConfigurationContainer"] = Validate_ConfigurationContainer;

            // The method pair is method name and a delegate to that method.
            var onPostCommitMap = new Dictionary<string, Manager.onPrecommitting>();

            // Create the transaction manager that we need for this schema.
            var theManager = new Manager();

            // Initialize it such that it points to this, our data class etc.
            theManager.Initialize(@"ConfigurationContainer", theObject, onExecuteMap, resolvers, onPostCommitMap, null);

            // Intercept notification of any business rules being exceeded (or not).
            theManager.PerformedBusinessLogic += new Manager.onPerformedBusinessLogicDelegate(TransactionManager_PerformedBusinessLogic);
        }


        /// <summary>
        /// The delegate for handling business rule violations.
        /// </summary>
        bool TransactionManager_PerformedBusinessLogic(object sender, BusinessRuleViolations violations)
        {
            // Always returns false. What that return value means is decided by Manager.
            return false;
        }

        /// <summary>
        /// Registered for "ConfigurationContainer" above. The empty body adds no business rule
        /// violations.
        /// </summary>
        protected void Validate_ConfigurationContainer(Manager transactionManager, string path, BusinessRuleViolations violations)
        {

        }

        #endregion
    }
}
