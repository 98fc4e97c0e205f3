#region Imports

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;

#endregion

namespace UEM
{
    /// <summary>Provides implementation and definition of the AOM class UEM.Computer</summary>
	[Serializable] [AomXmlClassAttribute(FullyQualifiedName="UEM.Computer")]
	public class Computer : AomObject
	{
		/// <summary>
		/// Reference to the assembly that contains a class derived from this class. This is required if AOM is to ManufactureInstance() of derived classes
		/// </summary>
		public static Assembly SubClassAssembly = null;
		
		/// <summary>
		/// Name of a class derived from this class. This is required if AOM is to ManufactureInstance() of derived classes
		/// </summary>
		public static string SubClassName = null;
		
		/// <summary>Provides the string name used to refer to the schema definition of the object Events</summary>
		public const string EventsSchemaName = "Events";

		#region Class Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		protected Computer()
		{
		}

		#endregion

		#region Factory Methods
			
		/// <summary>Creates a new instance of Computer</summary>
		public static Computer ManufactureInstance()
		{
			Computer inst = null;
			
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
		
				// The subclass factory is called with no arguments. A result that is not a
				// Computer becomes null and triggers the exception below.
				inst = classType.InvokeMember("ManufactureInstance",System.Reflection.BindingFlags.InvokeMethod,null,null,null) as Computer;
			}
			else
			{
				inst = new Computer();
			}
				
			if(inst == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Computer");
			}
		
			inst.Reset();
		
			return inst;
		}

		#endregion
		
		#region Properties
		
		/// <summary>Gets the string which identifies the schema definition for the schema object UEM.Computer</summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "UEM.Computer";
			}
		}
		
		/// <summary>Gets the AOM schema definition for the schema object UEM.Computer</summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}

		/// <summary>Gets or sets the object stored in the child property Events</summary>
		[AomXmlObject]
		[Browsable(false)]
		public ComputerEvents Events
		{
			get
			{
				// If the Events child is missing, an empty ComputerEvents is created, stored and
				// subscribed on first read, so the getter returns non-null as long as the factory
				// succeeds.
				if(m_objects.TryGetValue(EventsSchemaName, out object obj))
				{
					return (ComputerEvents) obj;
				}
				else
				{
					ComputerEvents nullInst = ComputerEvents.ManufactureInstance();
				
					if(nullInst != null)
					{
						m_objects[EventsSchemaName] = nullInst;
						SubscribeToChildObject(EventsSchemaName, nullInst);
					}
					
					return nullInst;
				}
			}
			set
			{
				// Assigning a ComputerEvents that another parent already owns throws before any
				// event is raised or any state changes.
				if(value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				if(!(m_objects.TryGetValue(EventsSchemaName, out object originalValue)))
				{
					originalValue = null;
				}
				// This records whether Events was null before the change, for the event args.
				bool originalValueIsNull = IsObjectNull(EventsSchemaName);

				PropertyArgs args = new PropertyArgs(this, EventsSchemaName, true, value, originalValue, originalValueIsNull);	
				// A Changing listener that throws cancels the assignment before the old child is
				// unsubscribed.
				OnChanging(this, args);

				if(originalValue != null)
				{
					UnsubscribeFromChildObject(EventsSchemaName);
				}

				// Set the value
				m_objects[EventsSchemaName] = value;
			
				if(value == null)
				{
					// A null assignment deletes the entry, so the next read of Events creates a
					// new empty instance.
					m_objects.Remove(EventsSchemaName);
				}

				if(value != null)
				{
					SubscribeToChildObject(EventsSchemaName, value);
				}

				Manager mgr = TransactionManager;

				try
				{
					// The Changed events fire inside the transaction. Only a business rule
					// violation is undone, other exceptions roll back, and both are rethrown.
					if(mgr != null) mgr.BeginTransaction();					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(EventsSchemaName);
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
		public static string AomStaticSchemaClassName = "UEM.Computer";
	}
}
