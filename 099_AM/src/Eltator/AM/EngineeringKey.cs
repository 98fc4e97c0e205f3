using ValroTro.Aom;
using System;
using System.Xml;
using ValroTro.Aom.Serialization.Attributes;
using System.Xml.Serialization;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using System.Data.SqlClient;
using System.ComponentModel;


namespace Eltator.AM
{
	/// <summary>
	/// Represents an AOM object of type EngineeringKey
	/// </summary>
	[Serializable]		
	[AomXmlClass(FullyQualifiedName= "AM.EngineeringKey")]
	public class EngineeringKey : AomObject {

		/// <summary>
		/// This property gets or sets the assembly that contains the sub-class to be used by the
		/// ManufactureInstance() methods
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly  = null;

		/// <summary>
		/// This property gets or sets the name of the sub-class to be used by the ManufactureInstance() methods
		/// </summary>
		public static string SubClassName = null;


		/// <summary>
		/// This property is the name of the Name schema in this instance
		/// </summary>
		public const string NameSchemaName = "Name" ;

		/// <summary>
		/// This property is the name of the Value schema in this instance
		/// </summary>
		public const string ValueSchemaName = "Value" ;

		/// <summary>
		/// This method is protected to ensure that derived classes provide a ManufactureInstance method
		/// Use the static ManufactureInstance() on this class instead.
		/// </summary>
		protected EngineeringKey() {
		}

		/// <summary>
		/// This is a static factory method that manufactures AOM object instances
		/// </summary>
		/// <returns></returns>
		public static EngineeringKey ManufactureInstance()
		{
			EngineeringKey returnValue = null; // the manufactured instance
		
			// this is the sub-class to create instead of this one if the sub class
			// was registered with the ManufactureAom class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The registered subclass must expose a parameterless static ManufactureInstance;
				// a result of the wrong type becomes null and throws below.
				returnValue = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EngineeringKey;
			}
			else
			{
				returnValue = new EngineeringKey();			
			}

			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EngineeringKey");
			}
			// Reset runs on every instance before it is returned.
			returnValue.Reset();
			return returnValue;
		}


		#region AOM SCHEMA DEFINITION PROPERTIES

		/// <summary>
		/// This property returns the fully qualified name of the AOM class that this instance represents
		/// </summary>
		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]

		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EngineeringKey";
			}
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		/// <summary>
		/// This property returns the complete schema definition in which this class is defined.
		/// </summary>
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get 
			{
				return Eltator.AMSchema.Definition;
			}
		}

		/// <summary>
		/// This is a public static identifier for the fully qualified name of the Aom class 
		/// that this instance represents. It must be identical to the value returned by the 
		/// AomSchemaClassName property.
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.EngineeringKey";
		#endregion


		#region SCHEMA/MEMORY PROPERTIES

        /// <summary>
        /// This property is the Name property associated with the underlying schema attribute by the same name
        /// </summary>
		[AomXmlAttribute()]

		public string Name {
			get {
				object returnValue;
				// A stored value wins; otherwise the getter returns the schema default.
				if (m_attributes.TryGetValue( NameSchemaName, out returnValue) ) 
				{
					return Convert.ToString(returnValue);
				}
				else
				{
					AomAttribute schema;
					if(Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out schema) )
					{
						return Convert.ToString(schema.Default);
					}

					// Reaching this means the static schema has no entry for
					// AM.EngineeringKey.Name.
					throw new System.ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Name' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set {
				object oldInternalValue; 
				bool useDefaultAsOldValue = false;
				// When no value is stored, the schema default is passed as the old value and
				// flagged through useDefaultAsOldValue.
				if (!m_attributes.TryGetValue( NameSchemaName, out oldInternalValue) ) {
					AomAttribute schema;
					if( Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Name", out schema) )
					{
						oldInternalValue = Convert.ToString(schema.Default);
						useDefaultAsOldValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs propertyChangingEventArgs = new ValroTro.Aom.Events.PropertyArgs(this, NameSchemaName, true, value, oldInternalValue, useDefaultAsOldValue);
				// Changing handlers may throw before anything is stored, leaving the object
				// unchanged.
				OnChanging( this, propertyChangingEventArgs);
				// The value is stored before the transaction begins, so a failure in Changed
				// handlers relies on Undo or Rollback to restore it.
				m_attributes[NameSchemaName] =  value;
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null) 
					{
						manager.BeginTransaction();
					}
					propertyChangingEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyChangingEventArgs);
					OnPropertyChanged(NameSchemaName);
					if (manager != null) 
					{
						manager.Commit();
					}
				}
                catch (Exception e)
				{
					// A business-rule violation is undone and any other exception rolls back; both
					// are rethrown.
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					// "throw e" discards the original stack trace.
					throw e;
				}
			}
		}

        /// <summary>
        /// This property is the Value property associated with the underlying schema attribute by the same name
        /// </summary>
		[AomXmlAttribute()]

		public string Value {
			get {
				object returnValue;
				// Same lookup order as Name: the stored value first, then the schema default.
				if (m_attributes.TryGetValue( ValueSchemaName, out returnValue) ) 
				{
					return Convert.ToString(returnValue);
				}
				else
				{
					AomAttribute schema;
					if(Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out schema) )
					{
						return Convert.ToString(schema.Default);
					}

					throw new System.ApplicationException("ERROR: The attribute 'AM.EngineeringKey.Value' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set {
				object oldInternalValue; 
				bool useDefaultAsOldValue = false;
				// Same old-value rule as Name: the schema default stands in when nothing is
				// stored.
				if (!m_attributes.TryGetValue( ValueSchemaName, out oldInternalValue) ) {
					AomAttribute schema;
					if( Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EngineeringKey.Value", out schema) )
					{
						oldInternalValue = Convert.ToString(schema.Default);
						useDefaultAsOldValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs propertyChangingEventArgs = new ValroTro.Aom.Events.PropertyArgs(this, ValueSchemaName, true, value, oldInternalValue, useDefaultAsOldValue);
				OnChanging( this, propertyChangingEventArgs);
				// As with Name, the value is stored before the transaction, so recovery depends on
				// Undo or Rollback.
				m_attributes[ValueSchemaName] =  value;
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null) 
					{
						manager.BeginTransaction();
					}
					propertyChangingEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyChangingEventArgs);
					OnPropertyChanged(ValueSchemaName);
					if (manager != null) 
					{
						manager.Commit();
					}
				}
                catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw e;
				}
			}
		}
		#endregion


		// override this object's ToString to display the object's XML
		/// <summary>
		/// This method is overriden to dump the object's XML
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Xml;
		}

	}
}
