using ValroTro.Aom;
using System;
using System.Collections.Generic;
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
	/// Represents an AOM object of type EndpointStatusReport
	/// </summary>
	[Serializable]		
	[AomXmlClass(FullyQualifiedName= "AM.EndpointStatusReport")]
	public class EndpointStatusReport : AomObject {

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
		/// This property is the name of the Source schema in this instance
		/// </summary>
		public const string SourceSchemaName = "Source" ;

		/// <summary>
		/// This property is the name of the Timestamp schema in this instance
		/// </summary>
		public const string TimestampSchemaName = "Timestamp" ;

		/// <summary>
		/// This property is the name of the Statuses schema in this instance
		/// </summary>
		public const string StatusesSchemaName = "Statuses" ;

		/// <summary>
		/// This method is protected to ensure that derived classes provide a ManufactureInstance method
		/// Use the static ManufactureInstance() on this class instead.
		/// </summary>
		protected EndpointStatusReport() {
		}

		/// <summary>
		/// This is a static factory method that manufactures AOM object instances
		/// </summary>
		/// <returns></returns>
		public static EndpointStatusReport ManufactureInstance()
		{
			EndpointStatusReport returnValue = null; // the manufactured instance
		
			// this is the sub-class to create instead of this one if the sub class
			// was registered with the ManufactureAom class.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// The subclass factory is called with no arguments. If it returns something that
				// is not an EndpointStatusReport, the "as" cast gives null, and that null throws
				// below.
				returnValue = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EndpointStatusReport;
			}
			else
			{
				returnValue = new EndpointStatusReport();			
			}

			if (returnValue == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReport");
			}
			// Reset runs before the instance is returned, whichever type was built.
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
				return "AM.EndpointStatusReport";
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
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReport";
		#endregion


		#region SCHEMA/MEMORY PROPERTIES

        /// <summary>
        /// This property is the Source property associated with the underlying schema attribute by the same name
        /// </summary>
		[AomXmlAttribute()]

		public string Source {
			get {
				object returnValue;
				// A value stored on the instance wins. Otherwise the getter falls back to the
				// schema default, so an unset Source reads as that default.
				if (m_attributes.TryGetValue( SourceSchemaName, out returnValue) ) 
				{
					return Convert.ToString(returnValue);
				}
				else
				{
					AomAttribute schema;
					if(Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Source", out schema) )
					{
						return Convert.ToString(schema.Default);
					}

					// Reaching this means the static schema has no entry for this attribute.
					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusReport.Source' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set {
				object oldInternalValue; 
				bool useDefaultAsOldValue = false;
				// When nothing is stored yet, the schema default is reported as the old value, and
				// useDefaultAsOldValue tells listeners it was never set.
				if (!m_attributes.TryGetValue( SourceSchemaName, out oldInternalValue) ) {
					AomAttribute schema;
					if( Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Source", out schema) )
					{
						oldInternalValue = Convert.ToString(schema.Default);
						useDefaultAsOldValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs propertyChangingEventArgs = new ValroTro.Aom.Events.PropertyArgs(this, SourceSchemaName, true, value, oldInternalValue, useDefaultAsOldValue);
				// Changing handlers run before the store, so an exception here leaves the old
				// value in place with no transaction opened.
				OnChanging( this, propertyChangingEventArgs);
				// The value is stored before the transaction begins. A failure in Changed handlers
				// relies on Undo or Rollback to restore it.
				m_attributes[SourceSchemaName] =  value;
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null) 
					{
						manager.BeginTransaction();
					}
					propertyChangingEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyChangingEventArgs);
					OnPropertyChanged(SourceSchemaName);
					if (manager != null) 
					{
						manager.Commit();
					}
				}
                catch (Exception e)
				{
					// A business-rule violation is undone; any other failure rolls the transaction
					// back. Either way the exception is rethrown.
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
					// "throw e" restarts the stack trace at this line.
					throw e;
				}
			}
		}

        /// <summary>
        /// This property is the Timestamp property associated with the underlying schema attribute by the same name
        /// </summary>
		[AomXmlAttribute()]

		public string Timestamp {
			get {
				object returnValue;
				// Same lookup as Source: the stored value first, then the schema default.
				if (m_attributes.TryGetValue( TimestampSchemaName, out returnValue) ) 
				{
					return Convert.ToString(returnValue);
				}
				else
				{
					AomAttribute schema;
					if(Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Timestamp", out schema) )
					{
						return Convert.ToString(schema.Default);
					}

					throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusReport.Timestamp' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set {
				object oldInternalValue; 
				bool useDefaultAsOldValue = false;
				// Same old-value rule as Source: the schema default stands in when nothing is
				// stored.
				if (!m_attributes.TryGetValue( TimestampSchemaName, out oldInternalValue) ) {
					AomAttribute schema;
					if( Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Timestamp", out schema) )
					{
						oldInternalValue = Convert.ToString(schema.Default);
						useDefaultAsOldValue = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs propertyChangingEventArgs = new ValroTro.Aom.Events.PropertyArgs(this, TimestampSchemaName, true, value, oldInternalValue, useDefaultAsOldValue);
				OnChanging( this, propertyChangingEventArgs);
				// As with Source, the value is stored before the transaction, so recovery depends
				// on Undo or Rollback.
				m_attributes[TimestampSchemaName] =  value;
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null) 
					{
						manager.BeginTransaction();
					}
					propertyChangingEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyChangingEventArgs);
					OnPropertyChanged(TimestampSchemaName);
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

        /// <summary>
        /// This property is the Statuses property associated with the underlying schema attribute by the same name
        /// </summary>
		[AomXmlObject()]

		[System.ComponentModel.Browsable(false)]
		public EndpointStatusBlockCollection Statuses {
			get {
				object returnValue;
				if (m_objects.TryGetValue( StatusesSchemaName, out returnValue) ) 
				{
					return  (EndpointStatusBlockCollection) returnValue ;

				}
				else
				{
					// Reading an absent Statuses creates, stores and subscribes an empty
					// collection, so the getter never returns null and a read alone adds a child.
					returnValue = EndpointStatusBlockCollection.ManufactureInstance();
					if (returnValue != null)
					{
						m_objects[StatusesSchemaName] = returnValue;
						SubscribeToChildObject(StatusesSchemaName, (AomObjectBase)returnValue);
					}

					return  (EndpointStatusBlockCollection) returnValue ;
				}
			}
			set {
				// A collection already owned by another parent is rejected, so a collection never
				// belongs to two parents at once.
				if( value != null && value.IsOwned)
				{
					throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldInternalValue;
				bool oldValueIsNull =false;
				m_objects.TryGetValue( StatusesSchemaName, out oldInternalValue);
				// For the old value, nullness comes from IsObjectNull rather than from the
				// dictionary lookup.
				oldValueIsNull = IsObjectNull(StatusesSchemaName);
				ValroTro.Aom.Events.PropertyArgs propertyChangingEventArgs = new ValroTro.Aom.Events.PropertyArgs(this, StatusesSchemaName, true, value, oldInternalValue,oldValueIsNull);
				OnChanging( this, propertyChangingEventArgs);
				// The old child is detached before being replaced, so its later changes no longer
				// raise events on this report.
				if (oldInternalValue != null)
				{
					UnsubscribeFromChildObject(StatusesSchemaName);
				}
				m_objects[StatusesSchemaName] = value;
				if (value == null)
				{
					// Setting null removes the entry, so the next read builds a fresh empty
					// collection.
					m_objects.Remove(StatusesSchemaName);
				}
				if (value != null)
				{
					SubscribeToChildObject(StatusesSchemaName, value);
				}
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				try
				{
					if (manager != null) 
					{
						manager.BeginTransaction();
					}
					propertyChangingEventArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyChangingEventArgs);
					OnPropertyChanged(StatusesSchemaName);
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
