/*
 * Builds EPAInfo objects for the branch-management layer in the same way ConfigurationManager
 * does: each ManufactureInstance overload creates an EPAInfo, runs InitializeDataStructure and,
 * for the XML overloads, then parses the caller's input. InitializeDataStructure wires a
 * transaction Manager with resolvers for file requests and certificates plus one business-logic
 * hook, parses a fresh default object's XML into the target, and runs the business-rule pass.
 */
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom;
using Common.Auditing;
using System.Xml;

using ValroTro.Aom.Transactions;

namespace AM.ObjectModel.DataStructureManagers
{
    public class EPAInfoManager : IBranchManager
    {
        ValroTro.Aom.AomObjectBase IBranchManager.ManufactureInstance()
        {
            EPAInfo epaInfo = EPAInfo.ManufactureInstance();
            InitializeDataStructure(epaInfo);
            return epaInfo;
        }

        ValroTro.Aom.AomObjectBase IBranchManager.ManufactureInstance(string xml, out ValroTro.Aom.ValidatorResult validatorResult)
        {
            validatorResult = null;
            EPAInfo epaInfo = EPAInfo.ManufactureInstance();
            InitializeDataStructure(epaInfo);
            validatorResult = epaInfo.ParseXml(xml);
            return epaInfo;
        }

        ValroTro.Aom.AomObjectBase IBranchManager.ManufactureInstance(string xml)
        {
            ValroTro.Aom.ValidatorResult validatorResult = null;

            EPAInfo epaInfo = EPAInfo.ManufactureInstance();
            InitializeDataStructure(epaInfo);
            // The validator result stays local, so parse problems are not reported to the caller
            // of this overload.
            validatorResult = epaInfo.ParseXml(xml);
            return epaInfo;
        }

        ValroTro.Aom.AomObjectBase IBranchManager.ManufactureInstance(System.Xml.XmlTextReader xmlReader, out ValroTro.Aom.ValidatorResult validatorResult)
        {
            validatorResult = null;
            EPAInfo epaInfo = EPAInfo.ManufactureInstance();
            InitializeDataStructure(epaInfo);
            validatorResult = epaInfo.ParseXml(xmlReader);
            return epaInfo;
        }

        protected void InitializeDataStructure(ValroTro.Aom.AomObjectBase theObject)
        {
            EPAInfo epaInfo = theObject as EPAInfo;

            #region Transaction Management
            Manager transactionManager = new Manager();

            ReferenceResolvers referenceResolvers = new ReferenceResolvers();
            // Each resolver name is paired with the EPAInfo collection path it resolves against;
            // neither resolver has pinned items.
            referenceResolvers["AM.EPAFileRequests.Resolver"] = new ReferenceResolverCollection("AM.EPAFileRequests.Resolver",
                "EPAInfo.FileRequests");

            referenceResolvers["AM.EPACertificates.Resolver"] = new ReferenceResolverCollection("AM.EPACertificates.Resolver",
                "EPAInfo.Certificates");

            System.Collections.Generic.Dictionary<string, Manager.onExecuteBusinessLogic> onExecuteBusinessLogicDictionary = new System.Collections.Generic.Dictionary<string, Manager.onExecuteBusinessLogic>();
            onExecuteBusinessLogicDictionary["EPAInfo"] = new Manager.onExecuteBusinessLogic(Validate_Configuration);

            transactionManager.Initialize("EPAInfo", theObject,
                onExecuteBusinessLogicDictionary,
                referenceResolvers, null, null);
            #endregion

            #region Default Values
            // No setup runs on the default object, so only what EPAInfo.ManufactureInstance itself
            // produces is parsed into the target.
            EPAInfo epaInfoDefault = EPAInfo.ManufactureInstance();
            epaInfo.ParseXml(epaInfoDefault.Xml);
            #endregion

            #region Business Logic 
            BusinessRuleViolations businessRuleViolations = epaInfo.TransactionManager.DetermineBusinessRuleViolations();
            #endregion
        }

        protected void EPA_Precommitting_Handler(Manager transactionManager, string path, Record transactionRecord)
        {
        }

        /// <summary>
        /// Hook registered for the "EPAInfo" path; its body is empty, so it adds no violations.
        /// </summary>
        protected void Validate_Configuration(Manager transactionManager, string path, BusinessRuleViolations violations)
        {
        }
    }
}
