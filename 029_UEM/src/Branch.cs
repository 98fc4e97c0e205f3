#region Imports

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

#endregion

namespace UEM
{
    /// <summary>Provides implementation and definition of the AOM class UEM.Branch</summary>
	[Serializable] [AomXmlClassAttribute(FullyQualifiedName="UEM.Branch")]
	public class Branch : NodeBase
	{
		/// <summary>
	    /// Reference to the assembly that contains a class derived from this class. This is required if AOM is to ManufactureInstance() of derived classes
	    /// </summary>
		public static Assembly SubClassAssembly = null;
		
		/// <summary>
	    /// Name of a class derived from this class. This is required if AOM is to ManufactureInstance() of derived classes
	    /// </summary>
		public static string SubClassName = null;
		
		/// <summary>Provides the string name used to refer to the schema definition of the attribute OriginalPath</summary>
		public const string OriginalPathSchemaName = "OriginalPath";
		
		/// <summary>Provides the string name used to refer to the schema definition of the attribute SubTriggerType</summary>
		public const string SubTriggerTypeSchemaName = "SubTriggerType";
		
		/// <summary>Provides the string name used to refer to the schema definition of the object RunNodes</summary>
		public const string RunNodesSchemaName = "RunNodes";

		#region Class Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		protected Branch() : base()
		{
		}

		#endregion

		#region Factory Methods
			
		/// <summary>Creates a new instance of Branch</summary>
		public static Branch ManufactureInstance()
		{
			Branch inst = null;
			
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
		
				// The subclass factory is invoked with no arguments. A null result, or one that is
				// not a Branch, ends in the exception below.
				inst = classType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null) as Branch;
			}
			else
			{
				inst = new Branch();
			}
				
			if(inst == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Branch");
			}
		
			inst.Reset();
		
			return inst;
		}

		#endregion
		
		#region Properties
		
		/// <summary>Gets the string which identifies the schema definition for the schema object UEM.Branch</summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "UEM.Branch";
			}
		}
		
		/// <summary>Gets the AOM schema definition for the schema object UEM.Branch</summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}

		/// <summary>Gets or sets the value of attribute OriginalPath</summary>
		[AomXmlAttribute]
		public string OriginalPath
		{
			get
			{
				// A value stored on the instance takes precedence. Convert.ToString turns a stored
				// null into an empty string.
				if(m_attributes.TryGetValue(OriginalPathSchemaName,out object returnValue))
				{
					return Convert.ToString(returnValue);
				}

				// When no value has been set, the schema default is returned, and it is not
				// written into m_attributes.
				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Branch.OriginalPath",out var classSchemaAttr))
				{
					return Convert.ToString(classSchemaAttr.Default);
				}
					
				throw new System.ApplicationException("ERROR: The attribute 'UEM.Branch.OriginalPath' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object originalValue;
				bool originalValueIsNull = false;

				// When no value has ever been set, the schema default stands in as the original
				// value, and originalValueIsNull tells listeners the attribute was not actually
				// stored.
				if(!m_attributes.TryGetValue(OriginalPathSchemaName,out originalValue))
				{
					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Branch.OriginalPath",out var classSchemaAttr))
					{
						originalValue = Convert.ToString(classSchemaAttr.Default);
						originalValueIsNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, OriginalPathSchemaName, true, value, originalValue, originalValueIsNull);	
				// Changing listeners run before the new value is stored, so a throwing listener
				// stops the assignment and leaves the old state.
				this.OnChanging(this, args);

				// Set the value
				m_attributes[OriginalPathSchemaName] = value;

				Manager mgr = TransactionManager;

				try
				{
					// Without a TransactionManager, events still fire, but there is nothing to
					// commit or undo.
					if(mgr != null) mgr.BeginTransaction();		
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(OriginalPathSchemaName);
					if(mgr != null) mgr.Commit();
				}
				catch(System.Exception error)
				{												
					// A business rule violation leads to Undo and any other failure to Rollback.
					// Both rethrow, so the caller always sees the exception.
					if(error is AomBusinessRuleViolationException)
					{
						if(mgr != null) mgr.Undo();
					}
					else
					{
						if(mgr != null) mgr.Rollback();
					}
					throw;
				}
			}
		}

		/// <summary>Gets or sets the value of attribute SubTriggerType</summary>
		[AomXmlAttribute]
		public string SubTriggerType
		{
			get
			{
				if(m_attributes.TryGetValue(SubTriggerTypeSchemaName,out object returnValue))
				{
					return Convert.ToString(returnValue);
				}

				if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Branch.SubTriggerType",out var classSchemaAttr))
				{
					return Convert.ToString(classSchemaAttr.Default);
				}
					
				throw new System.ApplicationException("ERROR: The attribute 'UEM.Branch.SubTriggerType' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object originalValue;
				bool originalValueIsNull = false;

				// This setter follows the same order as OriginalPath: default as the original
				// value, Changing, store, then Changed inside a transaction.
				if(!m_attributes.TryGetValue(SubTriggerTypeSchemaName,out originalValue))
				{
					if(UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.Branch.SubTriggerType",out var classSchemaAttr))
					{
						originalValue = Convert.ToString(classSchemaAttr.Default);
						originalValueIsNull = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, SubTriggerTypeSchemaName, true, value, originalValue, originalValueIsNull);	
				this.OnChanging(this, args);

				// Set the value
				m_attributes[SubTriggerTypeSchemaName] = value;

				Manager mgr = TransactionManager;

				try
				{
					if(mgr != null) mgr.BeginTransaction();		
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SubTriggerTypeSchemaName);
					if(mgr != null) mgr.Commit();
				}
				catch(System.Exception error)
				{												
					if(error is AomBusinessRuleViolationException)
					{
						if(mgr != null) mgr.Undo();
					}
					else
					{
						if(mgr != null) mgr.Rollback();
					}
					throw;
				}
			}
		}

		/// <summary>Gets or sets the object stored in the child property RunNodes</summary>
		[AomXmlObject]
		[Browsable(false)]
		public RunNodeReferenceDictionary RunNodes
		{
			get
			{
				// The getter never returns null while the factory succeeds. On first access it
				// creates an empty dictionary, stores it and subscribes to it, so reading the
				// property changes the object's state.
				if(m_objects.TryGetValue(RunNodesSchemaName, out object obj))
				{
					return (RunNodeReferenceDictionary) obj;
				}
				else
				{
					RunNodeReferenceDictionary nullInst = RunNodeReferenceDictionary.ManufactureInstance();
				
					if(nullInst != null)
					{
						m_objects[RunNodesSchemaName] = nullInst;
						SubscribeToChildObject(RunNodesSchemaName, nullInst);
					}
					
					return nullInst;
				}
			}
			set
			{
				// A child can have only one owner. An object already attached elsewhere must be
				// detached before it is assigned here.
				if(value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				if(!(m_objects.TryGetValue(RunNodesSchemaName, out object originalValue)))
				{
					originalValue = null;
				}
				// This is read before m_objects changes so that the event args describe the
				// previous state.
				bool originalValueIsNull = IsObjectNull(RunNodesSchemaName);

				PropertyArgs args = new PropertyArgs(this, RunNodesSchemaName, true, value, originalValue, originalValueIsNull);	
				OnChanging(this, args);

				if(originalValue != null)
				{
					// The subscription to the old child is dropped before it is replaced, so it no
					// longer raises events through this node.
					UnsubscribeFromChildObject(RunNodesSchemaName);
				}

				// Set the value
				m_objects[RunNodesSchemaName] = value;
			
				if(value == null)
				{
					// Assigning null removes the entry rather than storing null. The next get then
					// creates a fresh empty dictionary.
					m_objects.Remove(RunNodesSchemaName);
				}

				if(value != null)
				{
					SubscribeToChildObject(RunNodesSchemaName, value);
				}

				Manager mgr = TransactionManager;

				try
				{
					if(mgr != null) mgr.BeginTransaction();					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(RunNodesSchemaName);
					if(mgr != null) mgr.Commit();
				}
				catch(System.Exception error)
				{												
					if(error is AomBusinessRuleViolationException)
					{
						if(mgr != null) mgr.Undo();
					}
					else
					{
						if(mgr != null) mgr.Rollback();
					}
					throw;
				}
			}
		}

		#endregion
		
		/// <summary>
	    /// Provides an easy way to get an XML representation which can be displayed. Can also be useful when debugging
	    /// </summary>
	    /// <returns>XML representation of the Aom object</returns>
		public override string ToString()
		{
			return this.Xml;
		}
		
		/// <summary>
		/// Contains the fully qualified name of the schema definition object (class) that this object was generated from
		/// </summary>
		public static string AomStaticSchemaClassName = "UEM.Branch";
	}
}
