/*
 * Defines the clipboard payloads for copying policy items: AMClipboardObject keeps the source
 * objects and their policy as XML strings together with the source list, rule, rule type and item
 * kind, while AMRDMClipboardObject keeps only an objects XML string. Both are marked Serializable,
 * so the runtime serializer can store all their fields, and the properties are plain get/set pairs
 * with no validation.
 */
using System;
using System.Xml.Serialization;
using ValroTro.Aom.Generic;
using System.Windows.Forms;



namespace AMConsole
{
     [Serializable]
    public class AMClipboardObject
     {
         #region Private Members
         /// <summary>
         /// Starts false, so a new clipboard object asks for no removal from its source until a
         /// caller sets it.
         /// </summary>
         private bool _deleteFromSource = false;
         private DraggingFromSourceList _fromSourceList;
         private EItemType _itemType;
         private string _sourceObjectsCollectionXml;
         private string _sourcePolicyCollectionXml;
         private string _sourceRule;
         private Type _sourceRuleType;
         

         #endregion
         #region Public Properties
         public bool DeleteFromSource
         {
             get { return _deleteFromSource; }
             set { _deleteFromSource = value; }
         }

         public DraggingFromSourceList FromSourceList
         {
             get { return _fromSourceList; }
             set { _fromSourceList = value; }
         }

         public string SourceObjectsCollectionXml
         {
            get {return _sourceObjectsCollectionXml ; }
            set {_sourceObjectsCollectionXml = value; }
         }

         public string SourcePolicyCollectionXml
         {
             get { return _sourcePolicyCollectionXml; }
             set { _sourcePolicyCollectionXml = value; }
         }

         public string SourceRule
         {
             get { return _sourceRule; }
             set { _sourceRule = value; }
         }

         public Type SourceRuleType
         {
             get { return _sourceRuleType; }
             set { _sourceRuleType = value; }
         }

         internal EItemType ItemType
         {
             get { return _itemType; }
             set { _itemType = value; }
         }
         #endregion
         /// <summary>
         /// This enum has twelve values against ten in AMDragObject's enum of the same name, with
         /// URMComponents and CustomRule inserted; URMSystemControls is 9 here and 8 there, so
         /// values are matched by name when converted between the two.
         /// </summary>
         public enum DraggingFromSourceList
         {
             AccessibleCollection = 0,
             ProhibitedCollection = 1,
             TrustedVendorsCollection = 2,
             GroupCollection = 3,
             ProcessList = 4,
             URMCollection = 5,
             URMWebInstallations = 6,
             URMSelfElevation = 7,
             URMComponents = 8,
             URMSystemControls = 9,
             CustomRule = 10,
             UrlRedirection = 11
         }
         public enum EItemType
         {
             RuleItem = 0,
             URMItem = 1,
             CustomRule = 2
         }
         
    }


    /// <summary>
    /// Carries only the source objects as XML, with no source list, rule or delete flag.
    /// </summary>
    [Serializable]
    internal class AMRDMClipboardObject
    {
        #region Private Members

        private string _sourceObjectsCollectionXml;


        #endregion

        public AMRDMClipboardObject()
        {
        }

        #region Public Properties

        public string SourceObjectsCollectionXml
        {
            get { return _sourceObjectsCollectionXml; }
            set { _sourceObjectsCollectionXml = value; }
        }

        #endregion
    }

}
