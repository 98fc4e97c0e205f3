/*
 * Defines an action node carrying one string attribute and one child collection of actions, kept
 * in the inherited m_attributes and m_objects dictionaries under their schema names. Instances
 * come from ManufactureInstance, which can hand creation to a configured subclass through
 * reflection and then calls Reset. Reads fall back to the static schema default or create the
 * child lazily. Each write raises OnChanging, stores the value, then raises OnChanged and
 * OnPropertyChanged inside a transaction when TransactionManager returns one. A business rule
 * violation calls Undo, any other failure calls Rollback, and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using UEMObjects.Schema;
using ValroTro.Aom.Serialization.Attributes;


namespace UEM
{
    [AomXmlClass(FullyQualifiedName = "UEM.ElseIfExpression")]
    [Serializable]
    public class ElseIfExpression : UEM.Action
    {
        /// <summary>
        /// Hides the base class's static name with the same string that AomSchemaClassName returns.
        /// </summary>
        public new static string AomStaticSchemaClassName = "UEM.ElseIfExpression";


        #region Static Members



        /// <summary>
        /// When both SubClassAssembly and a non-empty SubClassName are set, ManufactureInstance
        /// builds that type instead of this class.
        /// </summary>
        public static Assembly SubClassAssembly;
        public static string SubClassName;


        #endregion


        #region Constructors

        /// <summary>
        /// Protected, so outside code gets instances through ManufactureInstance, which also calls
        /// Reset on them.
        /// </summary>
        protected ElseIfExpression() : base() {}

        #endregion



        public static new ElseIfExpression ManufactureInstance()
        {
            ElseIfExpression instance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type t = SubClassAssembly.GetType(SubClassName);
                // Calls the subclass's static parameterless ManufactureInstance by reflection; the
                // as cast gives null if the result is not an ElseIfExpression.
                instance = t.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ElseIfExpression;
			}
			else
			{
				instance = new ElseIfExpression();
			}
			// Catches a subclass factory that returned null or an object of the wrong type.
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ElseIfExpression");
			}
			// Every instance is Reset before it is returned, whichever branch created it.
			instance.Reset();
			return instance;
		}



        #region Public and Protected Methods and Properties

        #region Class Properties

    [Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get
			{
				return "UEM.ElseIfExpression";
			}
		}

        [Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition 
		{
			get
			{
				return (UEMObjectsSchema.Definition);
			}
		}
	#endregion


	#region Class Attributes
		public const string AssociatedIfSchemaName = "AssociatedIf";
		[AomXmlAttribute]
		public string AssociatedIf
		{
			get
			{
                // A stored value takes precedence; for example, after setting "X" the getter
                // returns "X" even if the schema default differs.
                object actual;
                // if the value is in the collection then return that value
                if (m_attributes.TryGetValue(AssociatedIfSchemaName, out actual) == true)
                    return Convert.ToString(actual);

                // else
                // return the static schema default
                AomAttribute attrDef;
                if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.ElseIfExpression.AssociatedIf", out attrDef) == true)
                    return Convert.ToString(attrDef.Default);
                else
                	throw new ApplicationException("ERROR: The attribute 'UEM.ElseIfExpression.AssociatedIf' is not defined in the static schema "
                					+ "UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the "
                					+ "code generator or you have manually modified the code. ");
			}
			set
			{
                // get the original value
                object original;
                // Original is the stored value, else the schema default with isDefault true; if
                // neither exists, original stays null and isDefault false.
                bool isDefault = false;
                // if the value is in the collection then return that value
                if (m_attributes.TryGetValue(AssociatedIfSchemaName, out original) == false)
                {
                    // if we are not in the collection
                    AomAttribute attrDef;
                    if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.ElseIfExpression.AssociatedIf", out attrDef) == true)
                    {
                        // and the schema does contain the default value
                        // set the value
                        original = Convert.ToString(attrDef.Default);
                        // and flag that we are using the default
                        isDefault = true;
                    }
                }

				PropertyArgs args = new PropertyArgs(this, AssociatedIfSchemaName, true, value, original, isDefault); 
				// OnChanging runs before the value is stored, so a handler that throws here leaves
				// the previous value in place.
				base.OnChanging(this, args);
				// store the value in the local collection
				m_attributes[AssociatedIfSchemaName] = value;
				Manager manager = TransactionManager;
				// The transaction only wraps the changed notifications; the new value is already
				// stored before it begins.
				try
                {
                    if(manager != null)
				        manager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					base.OnChanged(this, args);
					base.OnPropertyChanged(AssociatedIfSchemaName);
                    if (manager != null)
				        manager.Commit();
			    }
			    catch (Exception e)
			    {
                    // Business rule violations are reverted with Undo and all other exceptions
                    // with Rollback, and both are then rethrown to the caller.
                    if (e is AomBusinessRuleViolationException)
                    {
                        if(manager != null) manager.Undo();
                    }
                    else
                    {
                        if(manager != null) manager.Rollback();
                    }
                    throw e;
                }
			}
		}

	#endregion


	#region Object Children
		public const string ExpressionsSchemaName = "Expressions";
		[AomXmlObject]
		[Browsable(false)]
		public ActionBaseCollection Expressions
		{
			get
			{
                // The getter creates the collection on first read and stores and subscribes it, so
                // later reads return the same instance.
                object actual;
				// if the value is in the collection then return that value
				if(m_objects.TryGetValue(ExpressionsSchemaName, out actual) == true)
					return (ActionBaseCollection) actual;
                
                // else create a new child and parent it
                ActionBaseCollection child = ActionBaseCollection.ManufactureInstance();
                // If the factory returns null, nothing is stored and null is returned, so the next
                // read tries again.
                if (child != null)
                {
                    m_objects[ExpressionsSchemaName] = child;
                    SubscribeToChildObject(ExpressionsSchemaName, child);
                }
                return child;
			}
			// A null value is allowed, but a collection already owned by another parent is
			// rejected before any event is raised.
			set
			{
				// if this value is already parented then throw an exception
				if (value != null && value.IsOwned == true)
				{
					throw new AomObjectAlreadyOwnedException();
				}
				// get the original value
                object original;
                bool isDefault = false;
                m_objects.TryGetValue(ExpressionsSchemaName, out original);
                // isDefault records whether the slot was null before this change.
                isDefault = IsObjectNull(ExpressionsSchemaName);

				PropertyArgs args = new PropertyArgs(this, ExpressionsSchemaName, true, value, original, isDefault); 
				OnChanging(this, args);
				// The old child is unsubscribed before being replaced, so it stops forwarding
				// events to this node.
				if (original != null)
					// UnParent the original
					UnsubscribeFromChildObject(ExpressionsSchemaName);
				// store the value in the local collection
				this.m_objects[ExpressionsSchemaName] = value;
				// Removing the entry keeps a null child from being serialized, and the next getter
				// read manufactures a new empty collection.
				if (value == null)
					// remove the null value from the aom filter class - this has the effect of null objects not been serialized
					this.m_objects.Remove(ExpressionsSchemaName);
				if (value != null)
					// Parent the new value
					SubscribeToChildObject(ExpressionsSchemaName, value);
				Manager manager = TransactionManager;
				try
				{
				    if(manager != null)
				        manager.BeginTransaction();
					args.Type = ValroTro.Aom.Events.Action.Added;
					OnChanged(this, args);
					OnPropertyChanged(ExpressionsSchemaName);
					if(manager != null)
					    manager.Commit();
				}
				catch (Exception e)
				{
                    if (e is AomBusinessRuleViolationException)
                    {
                        if (manager != null) manager.Undo();
                    }
                    else
                    {
                        if (manager != null) manager.Rollback();
                    }
					throw e;
				}
			}
		}
	#endregion




        #endregion Public and Protected Methods and Properties

        /// <summary>
        /// Returns the object's XML form from the inherited Xml property.
        /// </summary>
        public override string ToString()
        {
            return Xml;
        }
    }
}
