/*
 * Describes one parent–child link, kept as three string attributes in the inherited m_attributes
 * dictionary: a unique id, Parent and Child. A getter with no stored value falls back to the
 * attribute's default from the static AM schema, and a missing schema entry throws. Setters report
 * the old value, or the schema default flagged as conceptual default, through a changing event,
 * store the new value, and then raise changed events inside a transaction. ParentFileRequest and
 * ChildFileRequest turn the Parent and Child strings into EPAFileRequest objects by asking the
 * transaction manager to resolve them through the "AM.EPAFileRequests.Resolver" resolver.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace AM
{
	[System.Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.EPAParentChildAssociation")]
	public class EPAParentChildAssociation : ValroTro.Aom.Generic.AomObject
	{
		#region Object Creation
		/// <summary>
		/// As in the other AM types, this field and SubClassName redirect ManufactureInstance to a
		/// subclass when both are set and the name is non-empty.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		protected EPAParentChildAssociation() { }
		public static new EPAParentChildAssociation ManufactureInstance()
		{
			EPAParentChildAssociation manufacturedObject = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subClassType = SubClassAssembly.GetType(SubClassName);
				// The subclass factory is called by reflection with no arguments. A result that
				// does not cast to this type becomes null and triggers the exception below.
				manufacturedObject = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EPAParentChildAssociation;
			}
			else
			{
				manufacturedObject = new EPAParentChildAssociation();
			}
			if (manufacturedObject == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociation");
			}
			// Both creation branches finish with Reset before the instance is returned.
			manufacturedObject.Reset();
			return manufacturedObject;
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get { return "AM.EPAParentChildAssociation"; }
		}

		[System.ComponentModel.CategoryAttribute("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion

		#region Schema Class EPAParentChildAssociation
		public const string ParentChildAssociationUniqueIdSchemaName = "ParentChildAssociationUniqueId";
		public const string ParentSchemaName = "Parent";
		public const string ChildSchemaName = "Child";


		#region Attributes
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string ParentChildAssociationUniqueId
		{
			get
			{
				object value;
				// A stored value is cast directly to string, not converted, unlike the Parent and
				// Child getters.
				if (m_attributes.TryGetValue(ParentChildAssociationUniqueIdSchemaName, out value))
				{
					return (string)value; 
				}

				// Initialise attribute to its default value
				ValroTro.Aom.Schema.Structures.AomAttribute attributeInfo;
				// When unset, the schema default is passed through CreateGUIDStringFromString and
				// the result is stored. The first read therefore fixes the id, and every later
				// read returns that same string.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out attributeInfo) == true)
				{
					string key;
					ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(attributeInfo.Default, out key);

					m_attributes[ParentChildAssociationUniqueIdSchemaName] = key;
					return key;
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.ParentChildAssociationUniqueId' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set 
			{
				string newValue;
				// The assigned value is normalised through CreateGUIDStringFromString before use.
				// Both the stored value and the changing event carry this converted string, not
				// the raw input.
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out newValue);

				object originalValue;
				bool isOriginalValueConceptualDefault = false;
				ValroTro.Aom.Schema.Structures.AomAttribute attributeInfo;
				// With nothing stored yet, the schema default becomes the reported old value and
				// the conceptual-default flag is set. If the schema lacks the entry, the old value
				// stays null and the flag stays false.
				if (m_attributes.TryGetValue(ParentChildAssociationUniqueIdSchemaName, out originalValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out attributeInfo) == true)
					{
						originalValue = attributeInfo.Default;
						isOriginalValueConceptualDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ParentChildAssociationUniqueIdSchemaName, true, newValue, originalValue, isOriginalValueConceptualDefault);
				// OnChanging runs before the store, so a throwing handler leaves the previous id
				// in place.
				OnChanging(this, args);
				m_attributes[ParentChildAssociationUniqueIdSchemaName] = newValue; 

				// Inform the property changed
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				// The changed events and Commit run inside a transaction only when
				// TransactionManager is non-null.
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);

					OnPropertyChanged(ParentChildAssociationUniqueIdSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception exc)
				{
					// The new id is already stored at this point. Reverting it is left to Undo for
					// business-rule violations and to Rollback for other exceptions, and the
					// exception is rethrown.
					if (exc is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw exc;
				}
			}
		}
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string Parent
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(ParentSchemaName, out value))
				{
					// Stored values go through Convert.ToString, so a non-string stored object
					// still reads as text.
					return System.Convert.ToString(value); 
				}

				// Initialise attribute to its default value
				ValroTro.Aom.Schema.Structures.AomAttribute attributeInfo;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out attributeInfo) == true)
				{
					// Unlike the unique id, the Parent default is only returned and not stored, so
					// reading an unset Parent adds no entry to m_attributes.
					return System.Convert.ToString(attributeInfo.Default);
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Parent' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set 
			{
				object originalValue;
				bool isOriginalValueConceptualDefault = false;
				ValroTro.Aom.Schema.Structures.AomAttribute attributeInfo;
				if (m_attributes.TryGetValue(ParentSchemaName, out originalValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out attributeInfo) == true)
					{
						originalValue = System.Convert.ToString(attributeInfo.Default);
						isOriginalValueConceptualDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ParentSchemaName, true, value, originalValue, isOriginalValueConceptualDefault);
				OnChanging(this, args);
				// The value is stored exactly as assigned, with no conversion.
				m_attributes[ParentSchemaName] = value; 

				// Inform the property changed
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);

					OnPropertyChanged(ParentSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception exc)
				{
					if (exc is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw exc;
				}
			}
		}
		[ValroTro.Aom.Attributes.AomObjectReference(ReferenceResolver="AM.EPAFileRequests.Resolver", ReferenceType="AM.EPAFileRequest", AttributeName = "Parent")]
		[Browsable(false)]
		public EPAFileRequest ParentFileRequest
		{
			get
			{
                // The resolver receives the resolver name, the "Parent" attribute name and this
                // object. A result that is not an EPAFileRequest comes back as null through the
                // `as` cast.
                EPAFileRequest referencedObject = m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver", ParentSchemaName, this) as EPAFileRequest;
                return referencedObject;
			}
			set
			{
			}
		}
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string Child
		{
			get
			{
				object value;
				if (m_attributes.TryGetValue(ChildSchemaName, out value))
				{
					return System.Convert.ToString(value); 
				}

				// Initialise attribute to its default value
				ValroTro.Aom.Schema.Structures.AomAttribute attributeInfo;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out attributeInfo) == true)
				{
					// As with Parent, the Child default is returned without being stored.
					return System.Convert.ToString(attributeInfo.Default);
				}
				else
				{
					throw new ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Child' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set 
			{
				object originalValue;
				bool isOriginalValueConceptualDefault = false;
				ValroTro.Aom.Schema.Structures.AomAttribute attributeInfo;
				if (m_attributes.TryGetValue(ChildSchemaName, out originalValue) == false)
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out attributeInfo) == true)
					{
						originalValue = System.Convert.ToString(attributeInfo.Default);
						isOriginalValueConceptualDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, ChildSchemaName, true, value, originalValue, isOriginalValueConceptualDefault);
				OnChanging(this, args);
				// Child uses the same setter sequence as Parent: changing event, store, then
				// changed events in a transaction.
				m_attributes[ChildSchemaName] = value; 

				// Inform the property changed
				ValroTro.Aom.Transactions.Manager tm = TransactionManager;
				try
				{
					if (tm != null)
					{
						tm.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.CHANGED;
					OnChanged(this, args);

					OnPropertyChanged(ChildSchemaName);

					if (tm != null)
					{
						tm.Commit();
					}
				}
				catch (Exception exc)
				{
					if (exc is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (tm != null)
						{
							tm.Undo();
						}
					}
					else
					{
						if (tm != null)
						{
							tm.Rollback();
						}
					}
					throw exc;
				}
			}
		}
		[ValroTro.Aom.Attributes.AomObjectReference(ReferenceResolver="AM.EPAFileRequests.Resolver", ReferenceType="AM.EPAFileRequest", AttributeName = "Child")]
		[Browsable(false)]
		public EPAFileRequest ChildFileRequest
		{
			get
			{
                // This does the same lookup as ParentFileRequest, keyed by the "Child" attribute
                // name instead.
                EPAFileRequest referencedObject = m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver", ChildSchemaName, this) as EPAFileRequest;
                return referencedObject;
			}
			set
			{
			}
		}
		#endregion
		#endregion	// Schema Class EPAParentChildAssociation

		#region ToString
		public override string ToString()
		{
			// Returns the serialized Xml form of the association.
			return Xml;
		}
		#endregion
		public static new string AomStaticSchemaClassName = "AM.EPAParentChildAssociation";

	}	// Class EPAParentChildAssociation
}	// Namespace AM
