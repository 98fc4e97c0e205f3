/*
 * Models one link between two items named by string attributes, Parent and Child, plus a
 * GUID-formatted identifier, all kept in the inherited m_attributes dictionary. A missing
 * attribute falls back to its default in AMSchema.Definition.Static, and a getter throws if the
 * schema has no entry for that attribute. Setters record the previous or default value in
 * PropertyArgs, write the new value, and raise change events inside a transaction when one is
 * present. ParentFileRequest and ChildFileRequest turn the Parent and Child strings into
 * EPAFileRequest objects through the transaction manager's reference resolver.
 */
namespace Bravitor.AM
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using ValroTro.Aom;
	using ValroTro.Aom.Attributes;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using AomObject = ValroTro.Aom.Generic.AomObject;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Transactions;

	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.EPAParentChildAssociation")]

	public class EPAParentChildAssociation : AomObject
	{
		#region Static
	    /// <summary>
	    /// Set both SubClassAssembly and SubClassName to make ManufactureInstance delegate to
	    /// another type's static ManufactureInstance; the setting is shared by all callers.
	    /// </summary>
	    static public System.Reflection.Assembly SubClassAssembly = null;
		static public string SubClassName = null;
		static public string AomStaticSchemaClassName = "AM.EPAParentChildAssociation";
		#endregion

		#region External members
    /// <summary>
    /// These constants are keys into m_attributes; the schema lookups use the same names prefixed
    /// with AM.EPAParentChildAssociation.
    /// </summary>
    public const string ParentChildAssociationUniqueIdSchemaName = "ParentChildAssociationUniqueId";
		public const string ParentSchemaName = "Parent";
		public const string ChildSchemaName = "Child";
		#endregion

		#region Constructor
		protected EPAParentChildAssociation():base()
		{
		}
		#endregion

        #region Manufacturing
		/// <summary>
		/// Same creation path as EPAInfo.ManufactureInstance: an optional subclass factory, then a
		/// null check, then Reset on the instance returned.
		/// </summary>
		static public EPAParentChildAssociation ManufactureInstance()
		{
			EPAParentChildAssociation tRetVal =null;
		    if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
		    {
			    Type tType = SubClassAssembly.GetType(SubClassName);
			    tRetVal = tType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null) as EPAParentChildAssociation;
		    }
		    else
		    {
			    tRetVal = new EPAParentChildAssociation();
		    }
		    if(tRetVal == null)
		    {
			    throw new AomApplicationException("ERROR: Failed to create an instance of class EPAParentChildAssociation");        
		    }
			tRetVal.Reset();
		    return tRetVal;
		}
		#endregion

		#region Overidden accessors
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EPAParentChildAssociation";
			}
		}
		
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
     		}
		}
		#endregion

		#region External properties
		[AomXmlAttribute]
		public String ParentChildAssociationUniqueId
		{
			get
            {
				object tValue =null;
				#region Get the value of the attribute from the object. 
				// The stored value is cast with (string), so a stored null comes back as null.
				// Parent and Child differ because they go through Convert.ToString.
				if(m_attributes.TryGetValue(EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName, out tValue))
				{
					return (string) tValue;
				}
				else 
				{  
					AomAttribute defaultValue=null;
					// On a miss, the schema default is converted with
					// GUID.CreateGUIDStringFromString and cached in m_attributes. Later reads
					// return that same string, and the caching raises no change event.
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out defaultValue))
					{
						string tValue2;
						ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(defaultValue.Default, out tValue2);
						m_attributes[EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName] = tValue2;
						return tValue2;
					}
					else 
					{
						// Reached only when the static schema lacks this attribute name; the
						// getter has no other fallback value.
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.ParentChildAssociationUniqueId' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				#endregion
       		}
			set
			{
				string tValue;
				// The incoming value is converted first, and the converted tValue, not value, is
				// what gets stored and reported as the new value.
				ValroTro.Aom.Schema.GUID.CreateGUIDStringFromString(value, out tValue);
				object tOriginalValue1 = null;
				bool tDefaulted1 = false;
				// When nothing is stored yet, the previous value reported is the schema's Default
				// as it is, and tDefaulted1 is true. If the schema has no entry either, they stay
				// null and false, and the setter does not throw, unlike the getter.
				if(m_attributes.TryGetValue(EPAParentChildAssociation.ParentChildAssociationUniqueIdSchemaName, out tOriginalValue1) == false)
				{
					AomAttribute defaultValue;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.ParentChildAssociationUniqueId", out defaultValue))
					{
						tOriginalValue1 = defaultValue.Default;
						tDefaulted1 = true;
					}
				}
	 			PropertyArgs args = new PropertyArgs(this, ParentChildAssociationUniqueIdSchemaName, true, tValue, tOriginalValue1, tDefaulted1);
				// OnChanging runs before the write, so an exception there leaves m_attributes
				// unchanged.
				OnChanging(this, args);
				m_attributes[ParentChildAssociationUniqueIdSchemaName] = tValue;
				// The attribute is already written at this point. The transaction covers only
				// OnChanged, OnPropertyChanged and Commit, with Undo for business-rule violations
				// and Rollback for anything else before rethrowing.
				Manager tTransactionManager = TransactionManager;
				try
				{
					if(tTransactionManager != null)
					{
						tTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.SETTOVALUE;
					OnChanged(this, args);
					OnPropertyChanged(ParentChildAssociationUniqueIdSchemaName);
					if(tTransactionManager != null)
					{
						tTransactionManager.Commit();
					}
				}
				catch(Exception tException)
				{
					if(tException is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Undo();
						}
					}
					else
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Rollback();
  				        }
					}
					throw tException;
				}
			}
		}

		[AomXmlAttribute]
		public String Parent
		{
			get
            {
				object tValue =null;
				#region Get the value of the attribute from the object. 
				// Unlike ParentChildAssociationUniqueId, a miss here does not cache the default,
				// so each read looks it up again. Convert.ToString turns a stored null into an
				// empty string.
				if(m_attributes.TryGetValue(EPAParentChildAssociation.ParentSchemaName, out tValue))
				{
					return System.Convert.ToString(tValue);
				}
				else 
				{  
					AomAttribute defaultValue=null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out defaultValue))
					{
						return System.Convert.ToString(defaultValue.Default);
					}
					else 
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Parent' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				#endregion
       		}
			set
			{
				object tOriginalValue1 = null;
				bool tDefaulted1 = false;
				if(m_attributes.TryGetValue(EPAParentChildAssociation.ParentSchemaName, out tOriginalValue1) == false)
				{
					AomAttribute defaultValue;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Parent", out defaultValue))
					{
						// The default passes through Convert.ToString before being reported as the
						// old value, whereas the identifier setter reports defaultValue.Default
						// unconverted.
						tOriginalValue1 = System.Convert.ToString(defaultValue.Default);
						tDefaulted1 = true;
					}
				}
	 			PropertyArgs args = new PropertyArgs(this, ParentSchemaName, true, value, tOriginalValue1, tDefaulted1);
				OnChanging(this, args);
				// The value is stored without conversion, so a null is kept as a null entry and
				// reads back as an empty string through the getter.
				m_attributes[ParentSchemaName] = value;
				Manager tTransactionManager = TransactionManager;
				try
				{
					if(tTransactionManager != null)
					{
						tTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.SETTOVALUE;
					OnChanged(this, args);
					OnPropertyChanged(ParentSchemaName);
					if(tTransactionManager != null)
					{
						tTransactionManager.Commit();
					}
				}
				catch(Exception tException)
				{
					if(tException is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Undo();
						}
					}
					else
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Rollback();
  				        }
					}
					throw tException;
				}
			}
		}

		/// <summary>
		/// AttributeName ties this reference to the Parent string attribute.
		/// </summary>
		[AomObjectReference(ReferenceResolver="AM.EPAFileRequests.Resolver",ReferenceType="AM.EPAFileRequest",AttributeName=ParentSchemaName)]
		[Browsable(false)]
		public EPAFileRequest ParentFileRequest
        { 
			get
            {
				// Resolution goes through m_transactionManager, passing the resolver name, the
				// Parent attribute name and this object. Anything the resolver returns that is not
				// an EPAFileRequest becomes null through the as cast.
				EPAFileRequest tRetVal =  m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver", ParentSchemaName, this) as EPAFileRequest;
				return tRetVal;
       		}
			set
			{
			}
		}


		[AomXmlAttribute]
		public String Child
		{
			get
            {
				object tValue =null;
				#region Get the value of the attribute from the object. 
				// Same lookup rules as Parent: a miss is not cached, and a stored null reads back
				// as an empty string.
				if(m_attributes.TryGetValue(EPAParentChildAssociation.ChildSchemaName, out tValue))
				{
					return System.Convert.ToString(tValue);
				}
				else 
				{  
					AomAttribute defaultValue=null;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out defaultValue))
					{
						return System.Convert.ToString(defaultValue.Default);
					}
					else 
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.EPAParentChildAssociation.Child' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				#endregion
       		}
			set
			{
				object tOriginalValue1 = null;
				bool tDefaulted1 = false;
				// When nothing is stored yet, the old value reported is the string form of the
				// schema default, and tDefaulted1 is true.
				if(m_attributes.TryGetValue(EPAParentChildAssociation.ChildSchemaName, out tOriginalValue1) == false)
				{
					AomAttribute defaultValue;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.EPAParentChildAssociation.Child", out defaultValue))
					{
						tOriginalValue1 = System.Convert.ToString(defaultValue.Default);
						tDefaulted1 = true;
					}
				}
	 			PropertyArgs args = new PropertyArgs(this, ChildSchemaName, true, value, tOriginalValue1, tDefaulted1);
				OnChanging(this, args);
				// Stored as given, without conversion, before the transaction starts.
				m_attributes[ChildSchemaName] = value;
				Manager tTransactionManager = TransactionManager;
				try
				{
					if(tTransactionManager != null)
					{
						tTransactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.SETTOVALUE;
					OnChanged(this, args);
					OnPropertyChanged(ChildSchemaName);
					if(tTransactionManager != null)
					{
						tTransactionManager.Commit();
					}
				}
				catch(Exception tException)
				{
					if(tException is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Undo();
						}
					}
					else
					{
						if(tTransactionManager != null)
						{
						   tTransactionManager.Rollback();
  				        }
					}
					throw tException;
				}
			}
		}

		/// <summary>
		/// AttributeName ties this reference to the Child string attribute.
		/// </summary>
		[AomObjectReference(ReferenceResolver="AM.EPAFileRequests.Resolver",ReferenceType="AM.EPAFileRequest",AttributeName=ChildSchemaName)]
		[Browsable(false)]
		public EPAFileRequest ChildFileRequest
        { 
			get
            {
				// Same resolution as ParentFileRequest, but passing the Child attribute name; a
				// result of any other type becomes null.
				EPAFileRequest tRetVal =  m_transactionManager.ResolveReference("AM.EPAFileRequests.Resolver", ChildSchemaName, this) as EPAFileRequest;
				return tRetVal;
       		}
			set
			{
			}
		}
		#endregion

		#region Public overridden methods
		/// <summary>
		/// Returns the inherited Xml form of the association.
		/// </summary>
		public override string ToString()
		{
			return Xml;
		}
		#endregion
    }
}
