using System;
using System.ComponentModel;
using NmsEventArgs = ValroTro.Aom.Events.PropertyArgs;
namespace AM{
	/// <summary>
	/// Represents a digital certificate.
	/// </summary>
   	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClassAttribute(FullyQualifiedName = "AM.DigitalCertificate")]
	public class DigitalCertificate : RuleItem
	{
		/// <summary>
		/// Holds the reference to the assembly used to manufacture instances of objects of the specifed SubClassName
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// Replaces the class factory decision hints for instantiating objects
		/// of the defined schema class. The specified value will be cascaded to
		/// all children instantiated with this class.
		/// <para>
		/// This property is only honoured if the SubClassIdentifierAttribute is set to ANY value
		/// </para>
		/// <para>
		/// This property is primarilly intended for development debug/test purposes only. It is important to understand that
		/// the individual schema element referencing instantiation hints take precedence over this static setting. 
		/// </para>
		/// <para>
		/// Warning: There is NO subclass validation built into the framework, it is entirely up to the calling application to ensure correctness
		/// </para>
		/// </summary>
		public static System.String SubClassName = null;
		/// <summary>
		/// Hide reflection based class creation Initializes a new instance of the DigitalCertificate
		/// </summary>
		protected DigitalCertificate () : base() {}
		//Attribute bound accessor methods


		/// <summary>
		/// Flag to determine if expiry date should be enforced. 
		/// </summary>
		public const String EnforceExpiryDateSchemaName = "EnforceExpiryDate";
		/// <summary>
		/// Required certificate error messages errors to ignore. 
		/// </summary>
		public const String ErrorIgnoreFlagsSchemaName = "ErrorIgnoreFlags";
		/// <summary>
		/// Raw certificate data. 
		/// </summary>
		public const String RawCertificateDataSchemaName = "RawCertificateData";
		/// <summary>
		/// Certificate expiry date. 
		/// </summary>
		public const String ExpiryDateSchemaName = "ExpiryDate";
		/// <summary>
		/// Certificate issued to. 
		/// </summary>
		public const String IssuedToSchemaName = "IssuedTo";
		/// <summary>
		/// Flag to determine if expiry date should be enforced.
		/// <para>
		/// Business Rule requires this parameter to be set to either 0 or 1.
		/// </para>
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public System.Boolean EnforceExpiryDate
		{
			// Reads the value stored on this instance first, then falls back to the schema
			// default. It throws if the schema does not define the attribute.
			get
			{
				object theAttributeValue;
				// The stored value is converted with Convert.ToBoolean, so a value that was stored
				// as a string or number is also accepted.
				if (((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"EnforceExpiryDate", out theAttributeValue)) return System.Convert.ToBoolean(theAttributeValue);
				ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate",out staticAttribute)) return System.Convert.ToBoolean(staticAttribute.Default);
				
				throw new System.ApplicationException ("ERROR: The attribute 'AM.DigitalCertificate.EnforceExpiryDate' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
			 	object currentValue;
			 	bool runtimeDefaultApplied = false;
			 	// When nothing is stored yet, the old value reported in the event is the schema
			 	// default, and runtimeDefaultApplied marks it as such.
			 	if (!((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"EnforceExpiryDate", out currentValue))
			 	{
			 		ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate", out aomAttribute))
					{
			 			currentValue = System.Convert.ToBoolean(aomAttribute.Default);
			 			runtimeDefaultApplied=true;
				    }
			    }
			 	NmsEventArgs eventArgs = new NmsEventArgs (this,"EnforceExpiryDate",true,value, currentValue, runtimeDefaultApplied);
				// OnChanging runs before the value is stored. An exception thrown here leaves the
				// attribute unchanged and starts no transaction.
				OnChanging( this, eventArgs);
				((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes))[@"EnforceExpiryDate"] = value;
				// The value has already been written at this point. From here on, a failure has to
				// go through the transaction manager to be reversed.
				ValroTro.Aom.Transactions.Manager m_manager = TransactionManager;
				try 
				{
					// With no transaction manager, the Changed events still fire, but nothing is
					// committed, undone or rolled back.
					if (m_manager != null) {m_manager.BeginTransaction();} 
					// The same event args object is reused, with its type switched to Changed, so
					// listeners see matching old and new values in both events.
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, eventArgs);
					OnPropertyChanged( @"EnforceExpiryDate"); 
					if (m_manager != null) { m_manager.Commit();} 
				}
				catch (Exception e)
				{
						//Business rule failures will be mediated by the transaction manager
						if (e is ValroTro.Aom.AomBusinessRuleViolationException)
						{ 
								// A business rule violation is undone, while any other exception
								// is rolled back. In both cases the exception is rethrown
								// afterwards.
								if (m_manager != null) { m_manager.Undo();}
						}																		
						else 
						{
								if (m_manager != null) { m_manager.Rollback();}
						}
						// "throw e" restarts the stack trace at this line.
						throw e;
				}

			}
		}
		/// <summary>
		/// Required certificate error messages errors to ignore.
		/// <para>
		/// Business Rule requires this parameter to be set >= 0.
		/// </para>
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public System.Int32 ErrorIgnoreFlags
		{
			// Same lookup order as the other getters: the stored value, then the schema default,
			// otherwise an exception.
			get
			{
				object theAttributeValue;
				if (((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"ErrorIgnoreFlags", out theAttributeValue)) return System.Convert.ToInt32(theAttributeValue);
				ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags",out staticAttribute)) return System.Convert.ToInt32(staticAttribute.Default);
				
				throw new System.ApplicationException ("ERROR: The attribute 'AM.DigitalCertificate.ErrorIgnoreFlags' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
			 	object currentValue;
			 	bool runtimeDefaultApplied = false;
				// Negative values are rejected before OnChanging runs, so no events fire and the
				// stored value is kept. Zero is accepted.
				if (value < 0)
				{
			 		Exception ex = new ValroTro.Aom.AomMinValueOutOfRangeException (this, "ErrorIgnoreFlags", value);
			 		throw ex;
				}

			 	// When nothing is stored yet, the schema default is reported as the old value.
			 	if (!((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"ErrorIgnoreFlags", out currentValue))
			 	{
			 		ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags", out aomAttribute))
					{
			 			currentValue = System.Convert.ToInt32(aomAttribute.Default);
			 			runtimeDefaultApplied=true;
				    }
			    }
			 	NmsEventArgs eventArgs = new NmsEventArgs (this,"ErrorIgnoreFlags",true,value, currentValue, runtimeDefaultApplied);
				OnChanging( this, eventArgs);
				((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes))[@"ErrorIgnoreFlags"] = value;
				// Commit, undo and rollback here follow the same rules as in EnforceExpiryDate.
				ValroTro.Aom.Transactions.Manager m_manager = TransactionManager;
				try 
				{
					if (m_manager != null) {m_manager.BeginTransaction();} 
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, eventArgs);
					OnPropertyChanged( @"ErrorIgnoreFlags"); 
					if (m_manager != null) { m_manager.Commit();} 
				}
				catch (Exception e)
				{
						//Business rule failures will be mediated by the transaction manager
						if (e is ValroTro.Aom.AomBusinessRuleViolationException)
						{ 
								if (m_manager != null) { m_manager.Undo();}
						}																		
						else 
						{
								if (m_manager != null) { m_manager.Rollback();}
						}
						throw e;
				}

			}
		}
		/// <summary>
		/// Raw certificate data.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public System.String RawCertificateData
		{
			// A missing stored value falls back to the schema default. Convert.ToString turns a
			// null into an empty string.
			get
			{
				object theAttributeValue;
				if (((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"RawCertificateData", out theAttributeValue)) return System.Convert.ToString(theAttributeValue);
				ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData",out staticAttribute)) return System.Convert.ToString(staticAttribute.Default);
				
				throw new System.ApplicationException ("ERROR: The attribute 'AM.DigitalCertificate.RawCertificateData' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
			 	object currentValue;
			 	bool runtimeDefaultApplied = false;
			 	// When nothing is stored yet, the schema default is reported as the old value.
			 	if (!((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"RawCertificateData", out currentValue))
			 	{
			 		ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData", out aomAttribute))
					{
			 			currentValue = System.Convert.ToString(aomAttribute.Default);
			 			runtimeDefaultApplied=true;
				    }
			    }
			 	NmsEventArgs eventArgs = new NmsEventArgs (this,"RawCertificateData",true,value, currentValue, runtimeDefaultApplied);
				OnChanging( this, eventArgs);
				((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes))[@"RawCertificateData"] = value;
				// This value is the key in DigitalCertificateCollection. Changing it here does not
				// re-key a collection that already holds this item.
				ValroTro.Aom.Transactions.Manager m_manager = TransactionManager;
				try 
				{
					if (m_manager != null) {m_manager.BeginTransaction();} 
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, eventArgs);
					OnPropertyChanged( @"RawCertificateData"); 
					if (m_manager != null) { m_manager.Commit();} 
				}
				catch (Exception e)
				{
						//Business rule failures will be mediated by the transaction manager
						if (e is ValroTro.Aom.AomBusinessRuleViolationException)
						{ 
								if (m_manager != null) { m_manager.Undo();}
						}																		
						else 
						{
								if (m_manager != null) { m_manager.Rollback();}
						}
						throw e;
				}

			}
		}
		/// <summary>
		/// Certificate expiry date.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public System.String ExpiryDate
		{
			// The expiry date is stored as a string exactly as it is set. It is not parsed or
			// checked here.
			get
			{
				object theAttributeValue;
				if (((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"ExpiryDate", out theAttributeValue)) return System.Convert.ToString(theAttributeValue);
				ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate",out staticAttribute)) return System.Convert.ToString(staticAttribute.Default);
				
				throw new System.ApplicationException ("ERROR: The attribute 'AM.DigitalCertificate.ExpiryDate' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
			 	object currentValue;
			 	bool runtimeDefaultApplied = false;
			 	// When nothing is stored yet, the schema default is reported as the old value.
			 	if (!((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"ExpiryDate", out currentValue))
			 	{
			 		ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate", out aomAttribute))
					{
			 			currentValue = System.Convert.ToString(aomAttribute.Default);
			 			runtimeDefaultApplied=true;
				    }
			    }
			 	NmsEventArgs eventArgs = new NmsEventArgs (this,"ExpiryDate",true,value, currentValue, runtimeDefaultApplied);
				OnChanging( this, eventArgs);
				((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes))[@"ExpiryDate"] = value;
				// Commit, undo and rollback follow the same rules as the other setters.
				ValroTro.Aom.Transactions.Manager m_manager = TransactionManager;
				try 
				{
					if (m_manager != null) {m_manager.BeginTransaction();} 
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, eventArgs);
					OnPropertyChanged( @"ExpiryDate"); 
					if (m_manager != null) { m_manager.Commit();} 
				}
				catch (Exception e)
				{
						//Business rule failures will be mediated by the transaction manager
						if (e is ValroTro.Aom.AomBusinessRuleViolationException)
						{ 
								if (m_manager != null) { m_manager.Undo();}
						}																		
						else 
						{
								if (m_manager != null) { m_manager.Rollback();}
						}
						throw e;
				}

			}
		}
		/// <summary>
		/// Certificate issued to.
		/// </summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttributeAttribute()]
		public System.String IssuedTo
		{
			// Same fallback order as the other getters.
			get
			{
				object theAttributeValue;
				if (((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"IssuedTo", out theAttributeValue)) return System.Convert.ToString(theAttributeValue);
				ValroTro.Aom.Schema.Structures.AomAttribute staticAttribute;
				if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo",out staticAttribute)) return System.Convert.ToString(staticAttribute.Default);
				
				throw new System.ApplicationException ("ERROR: The attribute 'AM.DigitalCertificate.IssuedTo' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
			 	object currentValue;
			 	bool runtimeDefaultApplied = false;
			 	// When nothing is stored yet, the schema default is reported as the old value.
			 	if (!((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes)).TryGetValue(@"IssuedTo", out currentValue))
			 	{
			 		ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute;
					if (AM.AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo", out aomAttribute))
					{
			 			currentValue = System.Convert.ToString(aomAttribute.Default);
			 			runtimeDefaultApplied=true;
				    }
			    }
			 	NmsEventArgs eventArgs = new NmsEventArgs (this,"IssuedTo",true,value, currentValue, runtimeDefaultApplied);
				OnChanging( this, eventArgs);
				((System.Collections.Generic.Dictionary<System.String, object>)(m_attributes))[@"IssuedTo"] = value;
				// Commit, undo and rollback follow the same rules as the other setters.
				ValroTro.Aom.Transactions.Manager m_manager = TransactionManager;
				try 
				{
					if (m_manager != null) {m_manager.BeginTransaction();} 
					eventArgs.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, eventArgs);
					OnPropertyChanged( @"IssuedTo"); 
					if (m_manager != null) { m_manager.Commit();} 
				}
				catch (Exception e)
				{
						//Business rule failures will be mediated by the transaction manager
						if (e is ValroTro.Aom.AomBusinessRuleViolationException)
						{ 
								if (m_manager != null) { m_manager.Undo();}
						}																		
						else 
						{
								if (m_manager != null) { m_manager.Rollback();}
						}
						throw e;
				}

			}
		}

		/// <summary>
		/// Instantiates a new instance of type DigitalCertificate. This class cannot be directly instantiated outside the core. 
		/// </summary>
		public static AM.DigitalCertificate    ManufactureInstance () {
			// Starts null so the check further down covers both creation paths.
			AM.DigitalCertificate m = ( AM.DigitalCertificate ) null;
			// Unlike the collection factories, the reflected ManufactureInstance is invoked here
			// with no arguments.
			if (SubClassAssembly != null	&& SubClassName != null	&&	SubClassName.Length > 0 ) {m = SubClassAssembly.GetType(SubClassName).InvokeMember("ManufactureInstance",	System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AM.DigitalCertificate;
					if (m==null) {/* As this is a static we can't actually write the standard message */}; 
			} else {
				
				//Using compiled constructor, this is much faster
				m = new AM.DigitalCertificate();
				
			}
			// Reached when the reflected factory returned something that is not a
			// DigitalCertificate.
			if (m==null) { throw  new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class DigitalCertificate");} 
		
			// Reset runs on both creation paths, so instances always start from the same state.
			m.Reset ();
			return m;
		}
		#region Class Property
		/// <summary>
		/// Define the fully qualified class name used to locate the class schema definition [Auto Generated]
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public new static System.String AomStaticSchemaClassName = "AM.DigitalCertificate";
		/// <summary>
		/// Gets the static schema class name for this instance
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override System.String AomSchemaClassName {get {return "AM.DigitalCertificate";}}
		#endregion

		/// <summary>
		/// Gets the Schema Definition accociated with this class
		/// </summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AM.AMSchema.Definition; } }




		/// <summary>
		/// ToString returns the object's XML form.
		/// </summary>
		public override string ToString() {return this.Xml;}
		
		



	} // End of DigitalCertificate
	



}
