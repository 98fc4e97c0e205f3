            /*
             * Provides a list-backed, ordered collection of NodeBase elements for the UEM schema.
             * Instances come from either ManufactureInstance overload, which can delegate to a
             * registered subclass and resets the result before returning it. The isViewArray flag
             * is passed unchanged to the AomArray base. New elements are built through NodeBase's
             * factory, and the indexer works on the backing list directly.
             */
            using System;
            using System.Collections.Generic;
			using System.Reflection;
			using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom;

namespace UEM {
    [Serializable()]
    [AomXmlClass (FullyQualifiedName="UEM.ActionBaseCollection")]
    public class ActionBaseCollection : AomArray<NodeBase> {
 
	   static public Assembly SubClassAssembly;
	   static public string SubClassName;
	
        /// <summary>
        /// Gives each instance an empty List as backing storage from construction on.
        /// </summary>
        protected ActionBaseCollection(bool isViewArray) : base (isViewArray) {
            m_collection = new List<NodeBase>();
        }
		/// <summary>
		/// Behaves like ManufactureInstance(false). A registered subclass factory receives false as
		/// its single argument.
		/// </summary>
		public static new ActionBaseCollection ManufactureInstance() {
		      ActionBaseCollection instance = null;
		      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
		         Type type = SubClassAssembly.GetType(SubClassName);
		         instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {false}) as ActionBaseCollection;
		      } else {
		         instance = new ActionBaseCollection(false);
		      }
		      if (instance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ActionBaseCollection");
            }
            instance.Reset();
            return instance;
        }
		public static new ActionBaseCollection ManufactureInstance(bool isViewArray) {
		      ActionBaseCollection instance = null;
		      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
		         Type type = SubClassAssembly.GetType(SubClassName);
		         instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[] {isViewArray}) as ActionBaseCollection;
		      } else {
		         instance = new ActionBaseCollection(isViewArray);
		      }
		      if (instance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class ActionBaseCollection");
            }
            instance.Reset();
            return instance;
         }
		
		public static string AomStaticSchemaClassName = "UEM.ActionBaseCollection";

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "UEM.ActionBaseCollection"; } }
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return UEMObjects.Schema.UEMObjectsSchema.Definition; } }

        /// <summary>
        /// Used to create elements. Each one comes from NodeBase's factory rather than a
        /// constructor.
        /// </summary>
        protected override AomObjectBase ManufactureElementInstance() {
            return NodeBase.ManufactureInstance();
        }
        
        /// <summary>
        /// Hides the base indexer and reads and writes m_collection directly. An index outside 0 to
        /// Count-1 throws ArgumentOutOfRangeException, and this code raises no change events on
        /// assignment.
        /// </summary>
        public new NodeBase this [int index] {
            get { return m_collection[index]; }
            set { m_collection[index] = value; }
        }        
         
        public override string ToString () {
           return Xml;
        }
    }/* ActionBaseCollection */
}
