            /*
             * Models one Action node as a set of named values. Two scalar attributes are kept in
             * m_attributes and five owned child objects in m_objects, each reached through a
             * schema-name constant. Scalar getters fall back to the default declared in the static
             * UEM schema when nothing is stored, and child getters create and adopt a fresh child
             * the first time they are read. Every setter follows the same sequence: raise the
             * changing event, store the new value, then raise the changed and property-changed
             * notifications inside a transaction when a transaction manager is present. Instances
             * come from ManufactureInstance, which can hand creation to a registered subclass and
             * calls Reset on whatever it returns.
             */
            using System;
			using System.Reflection;
			using System.ComponentModel;
using System.Collections.Generic;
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
    /// <summary>
    /// Serializable node type registered under the schema class name UEM.Action. It declares no
    /// instance fields of its own, so all of its state lives in the inherited m_attributes and
    /// m_objects stores.
    /// </summary>
    [Serializable()]
    [AomXmlClass (FullyQualifiedName="UEM.Action")]
    public class Action : NodeBase {
	
	   /// <summary>
	   /// Optional subclass hook. When both this and SubClassName are set, ManufactureInstance
	   /// builds the named type from this assembly instead of Action. Being static, the hook
	   /// applies to every Action manufactured afterwards in the process.
	   /// </summary>
	   static public Assembly SubClassAssembly;
	   /// <summary>
	   /// Full type name looked up in SubClassAssembly. A null or empty name disables the hook even
	   /// if an assembly is set.
	   /// </summary>
	   static public string SubClassName;
		
        /// <summary>
        /// These names are the keys into the attribute and object stores and also the property
        /// names reported in change events, so renaming one changes what listeners receive.
        /// </summary>
        public const string IdentifierSchemaName = "Identifier";
        public const string ActionTypeSchemaName = "ActionType";
        public const string ActionPropertiesSchemaName = "ActionProperties";
        public const string DescriptionSchemaName = "Description";
        public const string NotesSchemaName = "Notes";
        public const string RunNodesSchemaName = "RunNodes";
        public const string RunConditionNodesSchemaName = "RunConditionNodes";
        
        
        
        
        /// <summary>
        /// Protected, so code outside the class hierarchy can only create instances through
        /// ManufactureInstance, which also resets them.
        /// </summary>
        protected Action() : base() {}
      	/// <summary>
      	/// With the hook set, the named type's own static ManufactureInstance is invoked by
      	/// reflection with no arguments. A result that is not an Action becomes null through the as
      	/// cast and is reported as AomApplicationException. Otherwise a plain Action is
      	/// constructed.
      	/// </summary>
      	public static new Action ManufactureInstance() {
		      Action instance = null;
		      if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
		         Type type = SubClassAssembly.GetType(SubClassName);
		         instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Action;
		      } else {
		         instance = new Action();
		      }
		      if (instance == null) {
                throw new AomApplicationException("ERROR: Failed to create an instance of class Action");
            }
            // Reset runs on whichever instance was produced, including one returned by the
            // subclass factory.
            instance.Reset();
            return instance;
		}
		
		/// <summary>
		/// Schema class name available without an instance. It matches the value returned by
		/// AomSchemaClassName below.
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.Action";

        [Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "UEM.Action"; } }
        [Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return UEMObjects.Schema.UEMObjectsSchema.Definition; } }

        /// <summary><para>The ID used to identify this Action.</para></summary>
          [AomXmlAttribute()]
        public string Identifier {
            // A stored value wins. Otherwise the schema default for UEM.Action.Identifier is
            // returned as a string, so an Action never given an Identifier still reports one. If
            // the schema lacks that declaration, an ApplicationException is thrown instead.
            get {
                object value;
                if (m_attributes.TryGetValue(IdentifierSchemaName, out value)) {
                    return Convert.ToString(value);
                }
                AomAttribute attrdecl;
                // The schema is keyed by the qualified class-and-attribute name, not by the short
                // name used in m_attributes.
                if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Action.Identifier", out attrdecl)) {
                    return Convert.ToString(attrdecl.Default);
                } else {
                    throw new ApplicationException("ERROR: The attribute 'UEM.Action.Identifier' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            // If a listener throws from OnChanging, the assignment stops before the value is
            // stored and no changed notification is raised.
            set {
                object oldvalue;
                bool usingdefaultvalue = false;
                // The old value given to listeners is the stored one or, when nothing is stored
                // yet, the schema default. usingdefaultvalue tells them which case applied.
                if (!m_attributes.TryGetValue(IdentifierSchemaName, out oldvalue)) {
                    AomAttribute attrdecl;
                    if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Action.Identifier", out attrdecl)) {
                        oldvalue = Convert.ToString(attrdecl.Default);
                        usingdefaultvalue = true;
                    }
                }
                PropertyArgs e = new PropertyArgs(this, IdentifierSchemaName, true, value, oldvalue, usingdefaultvalue);
                base.OnChanging(this, e);
                // The value is stored before the transaction begins, so handlers of the changed
                // notifications already read the new value from this object.
                m_attributes[IdentifierSchemaName] = value;
                // Without a transaction manager the notifications still fire, but nothing is
                // begun, committed, undone or rolled back.
                Manager t = TransactionManager;
                try {
                    if (t != null) t.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    base.OnChanged(this, e);
                    base.OnPropertyChanged(IdentifierSchemaName);
                    if (t != null) t.Commit();
                } catch (Exception exception) {
                   // A business-rule violation raised while notifying is answered with Undo, and
                   // any other exception with Rollback. In both cases throw; rethrows the original
                   // exception with its stack trace.
                   if (exception is AomBusinessRuleViolationException) {
                      if (t != null) t.Undo();
                   } else {
                      if (t != null) t.Rollback();
                   }
                   throw;
                }
            }
        }/* Identifier */
        /// <summary><para>The type of action, e.g. Process Window, Application Management.</para></summary>
          [AomXmlAttribute()]
        public long ActionType {
            // Same lookup as Identifier, but the result is converted with Convert.ToInt64. A
            // stored or default string "42" is returned as 42; text that is not a number makes the
            // getter throw FormatException.
            get {
                object value;
                if (m_attributes.TryGetValue(ActionTypeSchemaName, out value)) {
                    return Convert.ToInt64(value);
                }
                AomAttribute attrdecl;
                if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Action.ActionType", out attrdecl)) {
                    return Convert.ToInt64(attrdecl.Default);
                } else {
                    throw new ApplicationException("ERROR: The attribute 'UEM.Action.ActionType' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
            // Same change sequence as the Identifier setter. The default used as the old value is
            // converted to long first, so listeners receive the same type for the old and new
            // values.
            set {
                object oldvalue;
                bool usingdefaultvalue = false;
                if (!m_attributes.TryGetValue(ActionTypeSchemaName, out oldvalue)) {
                    AomAttribute attrdecl;
                    if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Action.ActionType", out attrdecl)) {
                        oldvalue = Convert.ToInt64(attrdecl.Default);
                        usingdefaultvalue = true;
                    }
                }
                PropertyArgs e = new PropertyArgs(this, ActionTypeSchemaName, true, value, oldvalue, usingdefaultvalue);
                base.OnChanging(this, e);
                m_attributes[ActionTypeSchemaName] = value;
                Manager t = TransactionManager;
                try {
                    if (t != null) t.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    base.OnChanged(this, e);
                    base.OnPropertyChanged(ActionTypeSchemaName);
                    if (t != null) t.Commit();
                } catch (Exception exception) {
                   if (exception is AomBusinessRuleViolationException) {
                      if (t != null) t.Undo();
                   } else {
                      if (t != null) t.Rollback();
                   }
                   throw;
                }
            }
        }/* ActionType */
        [AomXmlObject()]
        [Browsable(false)]
        public ActionPropertyCollection ActionProperties {
            // Lazy getter: the first read manufactures an empty collection, stores it and
            // subscribes to it, so later reads return that same instance. This creation raises no
            // changing or changed events.
            get { 
                object collection;
                if  (m_objects.TryGetValue(ActionPropertiesSchemaName, out collection)) { // If the object is in the collection then our work is done here.
                    return (ActionPropertyCollection)collection;
                }
                ActionPropertyCollection value = ActionPropertyCollection.ManufactureInstance();
                
                if (value != null) {
                    m_objects[ActionPropertiesSchemaName] = value; 
                    SubscribeToChildObject(ActionPropertiesSchemaName, value);
                 }
                return value;                
            }
            set {
                // A child may belong to only one owner. Passing one whose IsOwned is true throws
                // AomObjectAlreadyOwnedException before any event is raised.
                if (value != null && value.IsOwned) {
                   throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldvalue;
                bool usingdefaultvalue = false;
                m_objects.TryGetValue(ActionPropertiesSchemaName, out oldvalue);
                // usingdefaultvalue comes from IsObjectNull rather than from the lookup above, so
                // it reflects the base class's view of whether the slot counts as empty.
                usingdefaultvalue = IsObjectNull(ActionPropertiesSchemaName);
                PropertyArgs e = new PropertyArgs(this, ActionPropertiesSchemaName, true, value, oldvalue, usingdefaultvalue);
                base.OnChanging(this, e);
                
                // The old child is unsubscribed before being replaced, so its events no longer
                // reach this Action.
                if (oldvalue != null) UnsubscribeFromChildObject(ActionPropertiesSchemaName);
                m_objects[ActionPropertiesSchemaName] = value;
                // Assigning null removes the key entirely. Setting ActionProperties to null and
                // then reading it therefore yields a newly manufactured empty collection, not
                // null.
                if (value == null) m_objects.Remove(ActionPropertiesSchemaName);
                if (value != null) {
                    SubscribeToChildObject(ActionPropertiesSchemaName, value);
                }
                Manager t = TransactionManager;
                try {
                    if (t != null) t.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    base.OnChanged(this, e);
                    base.OnPropertyChanged(ActionPropertiesSchemaName);
                    if (t != null) t.Commit();
                } catch (Exception exception) {
                   if (exception is AomBusinessRuleViolationException) {
                      if (t != null) t.Undo();
                   } else {
                      if (t != null) t.Rollback();
                   }
                   throw;
                }
            }
        }/* ActionProperties */
        [AomXmlObject()]
        [Browsable(false)]
        public Description Description {
            // Same lazy pattern as ActionProperties. The first read creates a Description through
            // its factory and subscribes to it.
            get { 
                object collection;
                if  (m_objects.TryGetValue(DescriptionSchemaName, out collection)) { // If the object is in the collection then our work is done here.
                    return (Description)collection;
                }
                Description value = Description.ManufactureInstance();
                
                if (value != null) {
                    m_objects[DescriptionSchemaName] = value; 
                    SubscribeToChildObject(DescriptionSchemaName, value);
                 }
                return value;                
            }
            set {
                // Same ownership check, change sequence and null removal as the ActionProperties
                // setter. A later read after null creates a new Description.
                if (value != null && value.IsOwned) {
                   throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldvalue;
                bool usingdefaultvalue = false;
                m_objects.TryGetValue(DescriptionSchemaName, out oldvalue);
                usingdefaultvalue = IsObjectNull(DescriptionSchemaName);
                PropertyArgs e = new PropertyArgs(this, DescriptionSchemaName, true, value, oldvalue, usingdefaultvalue);
                base.OnChanging(this, e);
                
                if (oldvalue != null) UnsubscribeFromChildObject(DescriptionSchemaName);
                m_objects[DescriptionSchemaName] = value;
                if (value == null) m_objects.Remove(DescriptionSchemaName);
                if (value != null) {
                    SubscribeToChildObject(DescriptionSchemaName, value);
                }
                Manager t = TransactionManager;
                try {
                    if (t != null) t.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    base.OnChanged(this, e);
                    base.OnPropertyChanged(DescriptionSchemaName);
                    if (t != null) t.Commit();
                } catch (Exception exception) {
                   if (exception is AomBusinessRuleViolationException) {
                      if (t != null) t.Undo();
                   } else {
                      if (t != null) t.Rollback();
                   }
                   throw;
                }
            }
        }/* Description */
        [AomXmlObject()]
        [Browsable(false)]
        public Notes Notes {
            // Lazily creates and adopts a Notes object on first read, exactly as the other child
            // getters do.
            get { 
                object collection;
                if  (m_objects.TryGetValue(NotesSchemaName, out collection)) { // If the object is in the collection then our work is done here.
                    return (Notes)collection;
                }
                Notes value = Notes.ManufactureInstance();
                
                if (value != null) {
                    m_objects[NotesSchemaName] = value; 
                    SubscribeToChildObject(NotesSchemaName, value);
                 }
                return value;                
            }
            set {
                // Same ownership rule, event order and transaction handling as the other child
                // setters.
                if (value != null && value.IsOwned) {
                   throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldvalue;
                bool usingdefaultvalue = false;
                m_objects.TryGetValue(NotesSchemaName, out oldvalue);
                usingdefaultvalue = IsObjectNull(NotesSchemaName);
                PropertyArgs e = new PropertyArgs(this, NotesSchemaName, true, value, oldvalue, usingdefaultvalue);
                base.OnChanging(this, e);
                
                if (oldvalue != null) UnsubscribeFromChildObject(NotesSchemaName);
                m_objects[NotesSchemaName] = value;
                if (value == null) m_objects.Remove(NotesSchemaName);
                if (value != null) {
                    SubscribeToChildObject(NotesSchemaName, value);
                }
                Manager t = TransactionManager;
                try {
                    if (t != null) t.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    base.OnChanged(this, e);
                    base.OnPropertyChanged(NotesSchemaName);
                    if (t != null) t.Commit();
                } catch (Exception exception) {
                   if (exception is AomBusinessRuleViolationException) {
                      if (t != null) t.Undo();
                   } else {
                      if (t != null) t.Rollback();
                   }
                   throw;
                }
            }
        }/* Notes */
        [AomXmlObject()]
        [Browsable(false)]
        public RunNodeReferenceDictionary RunNodes {
            // Reading this on a new Action adds an empty RunNodeReferenceDictionary to m_objects
            // and subscribes to it.
            get { 
                object collection;
                if  (m_objects.TryGetValue(RunNodesSchemaName, out collection)) { // If the object is in the collection then our work is done here.
                    return (RunNodeReferenceDictionary)collection;
                }
                RunNodeReferenceDictionary value = RunNodeReferenceDictionary.ManufactureInstance();
                
                if (value != null) {
                    m_objects[RunNodesSchemaName] = value; 
                    SubscribeToChildObject(RunNodesSchemaName, value);
                 }
                return value;                
            }
            set {
                // Rejects an already-owned dictionary, then swaps subscriptions and notifies
                // listeners like the other child setters.
                if (value != null && value.IsOwned) {
                   throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldvalue;
                bool usingdefaultvalue = false;
                m_objects.TryGetValue(RunNodesSchemaName, out oldvalue);
                usingdefaultvalue = IsObjectNull(RunNodesSchemaName);
                PropertyArgs e = new PropertyArgs(this, RunNodesSchemaName, true, value, oldvalue, usingdefaultvalue);
                base.OnChanging(this, e);
                
                if (oldvalue != null) UnsubscribeFromChildObject(RunNodesSchemaName);
                m_objects[RunNodesSchemaName] = value;
                if (value == null) m_objects.Remove(RunNodesSchemaName);
                if (value != null) {
                    SubscribeToChildObject(RunNodesSchemaName, value);
                }
                Manager t = TransactionManager;
                try {
                    if (t != null) t.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    base.OnChanged(this, e);
                    base.OnPropertyChanged(RunNodesSchemaName);
                    if (t != null) t.Commit();
                } catch (Exception exception) {
                   if (exception is AomBusinessRuleViolationException) {
                      if (t != null) t.Undo();
                   } else {
                      if (t != null) t.Rollback();
                   }
                   throw;
                }
            }
        }/* RunNodes */
        [AomXmlObject()]
        [Browsable(false)]
        public RunConditionReferenceDictionary RunConditionNodes {
            // First read manufactures, stores and subscribes to an empty
            // RunConditionReferenceDictionary.
            get { 
                object collection;
                if  (m_objects.TryGetValue(RunConditionNodesSchemaName, out collection)) { // If the object is in the collection then our work is done here.
                    return (RunConditionReferenceDictionary)collection;
                }
                RunConditionReferenceDictionary value = RunConditionReferenceDictionary.ManufactureInstance();
                
                if (value != null) {
                    m_objects[RunConditionNodesSchemaName] = value; 
                    SubscribeToChildObject(RunConditionNodesSchemaName, value);
                 }
                return value;                
            }
            set {
                // Same ownership check, subscription swap, null removal and transactional
                // notification as the other child setters.
                if (value != null && value.IsOwned) {
                   throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
                }
                object oldvalue;
                bool usingdefaultvalue = false;
                m_objects.TryGetValue(RunConditionNodesSchemaName, out oldvalue);
                usingdefaultvalue = IsObjectNull(RunConditionNodesSchemaName);
                PropertyArgs e = new PropertyArgs(this, RunConditionNodesSchemaName, true, value, oldvalue, usingdefaultvalue);
                base.OnChanging(this, e);
                
                if (oldvalue != null) UnsubscribeFromChildObject(RunConditionNodesSchemaName);
                m_objects[RunConditionNodesSchemaName] = value;
                if (value == null) m_objects.Remove(RunConditionNodesSchemaName);
                if (value != null) {
                    SubscribeToChildObject(RunConditionNodesSchemaName, value);
                }
                Manager t = TransactionManager;
                try {
                    if (t != null) t.BeginTransaction();
                    e.Type = ValroTro.Aom.Events.Action.Changed;
                    base.OnChanged(this, e);
                    base.OnPropertyChanged(RunConditionNodesSchemaName);
                    if (t != null) t.Commit();
                } catch (Exception exception) {
                   if (exception is AomBusinessRuleViolationException) {
                      if (t != null) t.Undo();
                   } else {
                      if (t != null) t.Rollback();
                   }
                   throw;
                }
            }
        }/* RunConditionNodes */

        /// <summary>
        /// The string form of an Action is the value of the inherited Xml property, so logging or
        /// debugger display produces that serialized text.
        /// </summary>
        public override string ToString () {
           return Xml;
        }
    }/* Action */
}
