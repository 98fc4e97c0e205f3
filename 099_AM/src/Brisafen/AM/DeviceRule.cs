using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;

namespace Brisafen.AM
{
	/// <summary>
	/// This class defines the structure of a Device rule. 
	/// </summary>	
    [Serializable()]
    [AomXmlClass(FullyQualifiedName = "AM.DeviceRule")]
    public class DeviceRule : Rule
    {
		#region "Static Members"

		/// <summary>
		/// This static public field allows users to specify an explicit assembly containing a subclass implementation
		/// of this class (or a class derrived from this class) that should be instantiated whenever an instance of DeviceRule
		/// is created by the static DeviceRule Manufacture() method. 
		/// This value is not saved to the AOD file. Instead, it must be set dynamically whenever the application that hosts
		/// this AOM object first boots up. Once set, the class specified by SubClassName will be created by the static DeviceRule
		/// Manufacture() method instead of DeviceRule. 
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// This static public field allows users define the fully qualified name (including the namespace) of a superset class
		/// that should be instantiated whenever an instance of this class is created by the static DeviceRule Manufacture()
		/// method. The specified class must derive from this class and this value is not saved to the AOD file. Instead, it
		/// must be set dynamically whenever the application that hosts this AOM object first boots up. This allows users to
		/// modify the behavior or to exend this class and have the static instantiate () method create the user-defined sub class
		/// instance. 
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// The AOM schema reference to this class. 
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DeviceRule";
		#endregion
		#region "Constants"
		/// <summary>
		/// Use this constant to reference the schema name for the object named 'Devices'. 
		/// </summary>
		public const string DevicesSchemaName = "Devices";
		
		#endregion
		
		#region "Constructors"
		/// <summary>
		/// This class is not public-creatable. This method provides the class with a protected constructor. Instances can only
		/// be created by calling the public static ManufactureInstance() method. 
		/// </summary>
		protected DeviceRule()
		{
		}
		
		/// <summary>
		/// This is a factory method for creating instances of this class (or a user-defined sub class of this class) of type DeviceRule.
		/// To create instances of a user-defined sub class, that class type must be specified using the DeviceRule.SubClassName and 
		/// DeviceRule.SubClassAssembly static properties that are defined in this class. 
		/// </summary>
		public static DeviceRule ManufactureInstance()
		{
			DeviceRule theInstance = null;
			 
			if((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type t = SubClassAssembly.GetType(SubClassName);
 
				// The subclass factory is invoked with no arguments and must return a DeviceRule,
				// or the null check below throws.
				theInstance = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as DeviceRule;
			}
			else
			{
				theInstance = new DeviceRule();
			}
 
			if(theInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceRule");
			}
			
			// Reset applies to subclass instances as well, after the factory returns.
			theInstance.Reset();
			
			return theInstance;
		}
		#endregion
		#region "Schema Properties"
		/// <summary>
		/// This property provides access to the AOM schema reference to this class. 
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override System.String AomSchemaClassName
		{
			get
			{
				return "AM.DeviceRule";
			}
		}
		
		/// <summary>
		/// This property provides access to the entire schema structure that defines the schema 
		/// metadata for this AOM class. 
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region "Object Properties"
		/// <summary>
		/// One or more device objects that can be used for criteria within a Rule. 
		/// </summary>
		[AomXmlObject()]
		[System.ComponentModel.Browsable(false)]
		public Brisafen.AM.DeviceDictionary  Devices
		{
			get
			{
				object theValue;
				
				// The Devices dictionary is created lazily on first read and then kept, so reading
				// this property changes the object's state.
				if(((System.Collections.Generic.IDictionary<System.String, System.Object>)m_objects).TryGetValue(DevicesSchemaName, out theValue))
				{
					return (Brisafen.AM.DeviceDictionary)theValue;
				}
				else
				{
					// Created through the factory, so the case-insensitive comparer and any
					// configured subclass apply to it.
					Brisafen.AM.DeviceDictionary theNewValue = Brisafen.AM.DeviceDictionary.ManufactureInstance();
					
					if(theNewValue != null)
					{
						((System.Collections.Generic.IDictionary<System.String, System.Object>)m_objects)[DevicesSchemaName] = theNewValue;
						// Subscribing lets changes inside the dictionary propagate to this rule;
						// the dictionary is stored first so the subscription finds it under its
						// name.
						SubscribeToChildObject(DevicesSchemaName, theNewValue);
					}
						
					return theNewValue;
				}
			}
			set
			{
				// A dictionary already owned by another object is rejected, so one
				// DeviceDictionary cannot be shared between rules; null is allowed and clears the
				// property.
				if((value != null) && (value.IsOwned == true))
				{
					throw new AomObjectAlreadyOwnedException();
				}
				
				System.Object theOldValue;
				bool isNull = false;
				
				((System.Collections.Generic.IDictionary<System.String, System.Object>)m_objects).TryGetValue(DevicesSchemaName, out theOldValue);
				
				// isNull is taken from the object store rather than from TryGetValue, so it
				// reflects whether Devices counts as unset.
				isNull = IsObjectNull(DevicesSchemaName);

				PropertyArgs theEventArgs = new PropertyArgs(this, DevicesSchemaName, true, value, theOldValue, isNull);
	
				// A veto from listeners here leaves the old dictionary attached and still
				// subscribed.
				OnChanging(this, theEventArgs);
	
	 			// The old child is unsubscribed before it is replaced, so its later changes no
	 			// longer reach this rule.
	 			if(theOldValue != null) UnsubscribeFromChildObject(DevicesSchemaName);
	 
				((System.Collections.Generic.IDictionary<System.String, System.Object>)m_objects)[DevicesSchemaName] = value;
				
				// Assigning null removes the entry, so the next read of Devices creates a new
				// empty dictionary instead of returning null.
				if(value == null) ((System.Collections.Generic.IDictionary<System.String, System.Object>)m_objects).Remove(DevicesSchemaName); 

				if(value != null) SubscribeToChildObject(DevicesSchemaName, value);
	 
				ValroTro.Aom.Transactions.Manager theManager = TransactionManager;
				
				// The store and subscriptions are already switched when the transaction begins, so
				// undo depends on the transaction manager restoring them.
				try{if(theManager != null){theManager.BeginTransaction();}
					theEventArgs.Type = ValroTro.Aom.Events.Action.Updated;
					OnChanged(this, theEventArgs);
					OnPropertyChanged(DevicesSchemaName);
					if(theManager != null){theManager.Commit();}
				}catch(System.Exception theException){if(theException is AomBusinessRuleViolationException){if(theManager != null){theManager.Undo();}}else{if(theManager != null){theManager.Rollback();}}throw theException;}
			}
		}
		
		#endregion	
		#region "Methods"
		public override System.String ToString()
		{
			return Xml;
		}
		
		#endregion

	}
}
