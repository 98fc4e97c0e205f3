namespace Bravitor.AM
{
	using System;
	using System.Reflection;
	using Microsoft.Win32;
	using System.ComponentModel;
	using ValroTro.Aom;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Events;






	/// <summary>
	/// 
	/// This class allows you to create and modify 
	/// instances of AM.DigitalCertificate
	/// 
	/// For a full description see the AM Object Model Documention
	/// 
	/// </summary>
	///
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.DigitalCertificate")]
	public class DigitalCertificate : Bravitor.AM.RuleItem
	{
		//
		// constructors
		//
		//use the factory ManufactureInstance() to create instances of this class (and subclasses) that have been 'ready initialized'
		protected DigitalCertificate():base()  
		{}


		// subclass assembly/type settings
		public static Assembly SubClassAssembly = null;	//ie. Assembly.GetExecutingAssembly() 
		public static string SubClassName = null;	//ie. MyVendor.MyValroTroModule.MyClass
		//create an initialized instance of this class using a factory object
		//check the manufacturing SubClassAssembly and SubClassName			
		public static DigitalCertificate ManufactureInstance()
		{
			DigitalCertificate ret = null;
			//use the manufacturing alternative if not null
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0)) 
			{
				Type classType = SubClassAssembly.GetType(SubClassName);
				// Unlike the collection factories, the subclass ManufactureInstance here is
				// invoked with no arguments, so it must be parameterless.
				ret = classType.InvokeMember("ManufactureInstance",BindingFlags.InvokeMethod,null,null,null ) as DigitalCertificate;
			} 
			else 
			{
				ret = new DigitalCertificate();
			}

			if (ret == null) 
			{
				//something failed above to create the object, so we cannot continue
				throw new AomApplicationException("ERROR: Failed to create an instance of class DigitalCertificate");
			}
			// Called on both paths so a subclass instance gets the same initial state as a
			// directly built one.
			ret.Reset();
			return ret;
		}


        /// <summary>
		/// This property sets the 'EnforceExpiryDate' attribute in AM
		/// </summary>
		//
		// custom attribute property property identifier string
		//
		public const string EnforceExpiryDateSchemaName = "EnforceExpiryDate";

		//
		// custom attribute property accessor
		//
		[AomXmlAttributeAttribute] 
		public  bool  EnforceExpiryDate
		{
			get 
			{
				
					//access through the backing store and provide a default string value if null
					object value;
					// A value stored for this attribute wins; otherwise the schema default is
					// used, and a missing schema entry is an error rather than false.
					if (m_attributes.TryGetValue(EnforceExpiryDateSchemaName, out value)) 
					{
						return Convert.ToBoolean(value);
					} 
					else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate", out var def2))
					{
						return Convert.ToBoolean(def2.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.EnforceExpiryDate' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
			}
			set
			{
				//
				// create an in order to raise the changing event
				//
				object old = null;
				bool isDefault = false;
				// When no value was stored yet, the schema default is reported as the old value
				// and flagged as a default, so listeners can tell a first set from an overwrite.
				if (!m_attributes.TryGetValue(EnforceExpiryDateSchemaName, out old))   
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.EnforceExpiryDate", out var def2))
					{
						old = Convert.ToBoolean(def2.Default);
						isDefault = true;
					}
				}
				PropertyArgs PropertyChangingArgs = new PropertyArgs(this,EnforceExpiryDateSchemaName,true,value,old, isDefault);   
				//
				// performs any necessary resource locking, validation, or allows veto operation
				//
					OnChanging(this, PropertyChangingArgs);
				//
				// set the property, do any manual updates and update the log here, usually by calling into the base
				//
				m_attributes[EnforceExpiryDateSchemaName] = value;
				//
				// update the action and perform the necessary callbacks, event firing and broadcasting
				// take care...any exceptions thrown in here may cause you object model to become unstable
				//
				Manager mgr = this.TransactionManager;
				// The new value is already stored when this block starts; a failure here relies on
				// Undo or Rollback of the transaction to restore it.
				try
				{	
					// if necessary, begin a new transaction 
					if(mgr != null)
						mgr.BeginTransaction();
					// set the action - nothing to help you here !
					PropertyChangingArgs.Type = ValroTro.Aom.Events.Action.Changed;  
					OnChanged(this, PropertyChangingArgs);  
					OnPropertyChanged(EnforceExpiryDateSchemaName);
					
					if(mgr != null)
						mgr.Commit();

				} 
				catch(Exception ex) 
				{  
					// Business rule violations are undone while any other failure rolls back;
					// either way the exception is rethrown to the caller.
					if(ex is AomBusinessRuleViolationException) 
					{
						if(mgr != null)
							mgr.Undo();
					} 
					else 
					{
						if(mgr != null)
							mgr.Rollback();
					}
					// Rethrowing with "throw ex" resets the stack trace to this setter.
					throw ex;   
				}
			}			
		}

        /// <summary>
		/// This property sets the 'ErrorIgnoreFlags' attribute in AM
		/// </summary>
		//
		// custom attribute property property identifier string
		//
		public const string ErrorIgnoreFlagsSchemaName = "ErrorIgnoreFlags";

		//
		// custom attribute property accessor
		//
		[AomXmlAttributeAttribute] 
		public int ErrorIgnoreFlags
		{
			get 
			{
				
					//access through the backing store and provide a default string value if null
					object value;
					if (m_attributes.TryGetValue(ErrorIgnoreFlagsSchemaName, out value)) 
					{
						return Convert.ToInt32(value);
					} 
					else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags", out var def2))
					{
						return Convert.ToInt32(def2.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.ErrorIgnoreFlags' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
			}
			set
			{
				//throw an exception if the value is outside of the min or max policy
					if(value < 0)
					{
						// Thrown before OnChanging, so an out-of-range value raises no events and
						// starts no transaction.
						AomMinValueOutOfRangeException exception = new AomMinValueOutOfRangeException(this,ErrorIgnoreFlagsSchemaName,value);
						throw exception;
					}
				//
				// create an in order to raise the changing event
				//
				object old = null;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ErrorIgnoreFlagsSchemaName, out old))   
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ErrorIgnoreFlags", out var def2))
					{
						old = Convert.ToInt32(def2.Default);
						isDefault = true;
					}
				}
				PropertyArgs PropertyChangingArgs = new PropertyArgs(this,ErrorIgnoreFlagsSchemaName,true,value,old, isDefault);   
				//
				// performs any necessary resource locking, validation, or allows veto operation
				//
					OnChanging(this, PropertyChangingArgs);
				//
				// set the property, do any manual updates and update the log here, usually by calling into the base
				//
				m_attributes[ErrorIgnoreFlagsSchemaName] = value;
				//
				// update the action and perform the necessary callbacks, event firing and broadcasting
				// take care...any exceptions thrown in here may cause you object model to become unstable
				//
				Manager mgr = this.TransactionManager;
				// Same ordering as the other setters: store first, then begin, notify and commit
				// inside the transaction.
				try
				{	
					// if necessary, begin a new transaction 
					if(mgr != null)
						mgr.BeginTransaction();
					// set the action - nothing to help you here !
					PropertyChangingArgs.Type = ValroTro.Aom.Events.Action.Changed;  
					OnChanged(this, PropertyChangingArgs);  
					OnPropertyChanged(ErrorIgnoreFlagsSchemaName);
					
					if(mgr != null)
						mgr.Commit();

				} 
				catch(Exception ex) 
				{  
					if(ex is AomBusinessRuleViolationException) 
					{
						if(mgr != null)
							mgr.Undo();
					} 
					else 
					{
						if(mgr != null)
							mgr.Rollback();
					}
					throw ex;   
				}
			}			
		}

        /// <summary>
		/// This property sets the 'RawCertificateData' attribute in AM
		/// </summary>
		//
		// custom attribute property property identifier string
		//
		public const string RawCertificateDataSchemaName = "RawCertificateData";

		//
		// custom attribute property accessor
		//
		[AomXmlAttributeAttribute] 
		public  string  RawCertificateData
		{
			get 
			{
				
					//access through the backing store and provide a default string value if null
					object value;
					// Also the collection key; changing it through this setter does not by itself
					// re-key the owning DigitalCertificateCollection entry.
					if (m_attributes.TryGetValue(RawCertificateDataSchemaName, out value)) 
					{
						return Convert.ToString(value);
					} 
					else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData", out var def2))
					{
						return Convert.ToString(def2.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.RawCertificateData' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
			}
			set
			{
				//
				// create an in order to raise the changing event
				//
				object old = null;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(RawCertificateDataSchemaName, out old))   
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.RawCertificateData", out var def2))
					{
						old = Convert.ToString(def2.Default);
						isDefault = true;
					}
				}
				PropertyArgs PropertyChangingArgs = new PropertyArgs(this,RawCertificateDataSchemaName,true,value,old, isDefault);   
				//
				// performs any necessary resource locking, validation, or allows veto operation
				//
					OnChanging(this, PropertyChangingArgs);
				//
				// set the property, do any manual updates and update the log here, usually by calling into the base
				//
				m_attributes[RawCertificateDataSchemaName] = value;
				//
				// update the action and perform the necessary callbacks, event firing and broadcasting
				// take care...any exceptions thrown in here may cause you object model to become unstable
				//
				Manager mgr = this.TransactionManager;
				try
				{	
					// if necessary, begin a new transaction 
					if(mgr != null)
						mgr.BeginTransaction();
					// set the action - nothing to help you here !
					PropertyChangingArgs.Type = ValroTro.Aom.Events.Action.Changed;  
					OnChanged(this, PropertyChangingArgs);  
					OnPropertyChanged(RawCertificateDataSchemaName);
					
					if(mgr != null)
						mgr.Commit();

				} 
				catch(Exception ex) 
				{  
					if(ex is AomBusinessRuleViolationException) 
					{
						if(mgr != null)
							mgr.Undo();
					} 
					else 
					{
						if(mgr != null)
							mgr.Rollback();
					}
					throw ex;   
				}
			}			
		}

        /// <summary>
		/// This property sets the 'ExpiryDate' attribute in AM
		/// </summary>
		//
		// custom attribute property property identifier string
		//
		public const string ExpiryDateSchemaName = "ExpiryDate";

		//
		// custom attribute property accessor
		//
		[AomXmlAttributeAttribute] 
		public  string  ExpiryDate
		{
			get 
			{
				
					//access through the backing store and provide a default string value if null
					object value;
					// Stored as a string, so no date format is checked when it is set.
					if (m_attributes.TryGetValue(ExpiryDateSchemaName, out value)) 
					{
						return Convert.ToString(value);
					} 
					else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate", out var def2))
					{
						return Convert.ToString(def2.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.ExpiryDate' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
			}
			set
			{
				//
				// create an in order to raise the changing event
				//
				object old = null;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(ExpiryDateSchemaName, out old))   
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.ExpiryDate", out var def2))
					{
						old = Convert.ToString(def2.Default);
						isDefault = true;
					}
				}
				PropertyArgs PropertyChangingArgs = new PropertyArgs(this,ExpiryDateSchemaName,true,value,old, isDefault);   
				//
				// performs any necessary resource locking, validation, or allows veto operation
				//
					OnChanging(this, PropertyChangingArgs);
				//
				// set the property, do any manual updates and update the log here, usually by calling into the base
				//
				m_attributes[ExpiryDateSchemaName] = value;
				//
				// update the action and perform the necessary callbacks, event firing and broadcasting
				// take care...any exceptions thrown in here may cause you object model to become unstable
				//
				Manager mgr = this.TransactionManager;
				try
				{	
					// if necessary, begin a new transaction 
					if(mgr != null)
						mgr.BeginTransaction();
					// set the action - nothing to help you here !
					PropertyChangingArgs.Type = ValroTro.Aom.Events.Action.Changed;  
					OnChanged(this, PropertyChangingArgs);  
					OnPropertyChanged(ExpiryDateSchemaName);
					
					if(mgr != null)
						mgr.Commit();

				} 
				catch(Exception ex) 
				{  
					if(ex is AomBusinessRuleViolationException) 
					{
						if(mgr != null)
							mgr.Undo();
					} 
					else 
					{
						if(mgr != null)
							mgr.Rollback();
					}
					throw ex;   
				}
			}			
		}

        /// <summary>
		/// This property sets the 'IssuedTo' attribute in AM
		/// </summary>
		//
		// custom attribute property property identifier string
		//
		public const string IssuedToSchemaName = "IssuedTo";

		//
		// custom attribute property accessor
		//
		[AomXmlAttributeAttribute] 
		public  string  IssuedTo
		{
			get 
			{
				
					//access through the backing store and provide a default string value if null
					object value;
					if (m_attributes.TryGetValue(IssuedToSchemaName, out value)) 
					{
						return Convert.ToString(value);
					} 
					else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo", out var def2))
					{
						return Convert.ToString(def2.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'AM.DigitalCertificate.IssuedTo' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
			}
			set
			{
				//
				// create an in order to raise the changing event
				//
				object old = null;
				bool isDefault = false;
				if (!m_attributes.TryGetValue(IssuedToSchemaName, out old))   
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.DigitalCertificate.IssuedTo", out var def2))
					{
						old = Convert.ToString(def2.Default);
						isDefault = true;
					}
				}
				PropertyArgs PropertyChangingArgs = new PropertyArgs(this,IssuedToSchemaName,true,value,old, isDefault);   
				//
				// performs any necessary resource locking, validation, or allows veto operation
				//
					OnChanging(this, PropertyChangingArgs);
				//
				// set the property, do any manual updates and update the log here, usually by calling into the base
				//
				m_attributes[IssuedToSchemaName] = value;
				//
				// update the action and perform the necessary callbacks, event firing and broadcasting
				// take care...any exceptions thrown in here may cause you object model to become unstable
				//
				Manager mgr = this.TransactionManager;
				try
				{	
					// if necessary, begin a new transaction 
					if(mgr != null)
						mgr.BeginTransaction();
					// set the action - nothing to help you here !
					PropertyChangingArgs.Type = ValroTro.Aom.Events.Action.Changed;  
					OnChanged(this, PropertyChangingArgs);  
					OnPropertyChanged(IssuedToSchemaName);
					
					if(mgr != null)
						mgr.Commit();

				} 
				catch(Exception ex) 
				{  
					if(ex is AomBusinessRuleViolationException) 
					{
						if(mgr != null)
							mgr.Undo();
					} 
					else 
					{
						if(mgr != null)
							mgr.Rollback();
					}
					throw ex;   
				}
			}			
		}
		//
		// Schema Definition -   AM.DigitalCertificate
		//
		[Category("Aom Schema Definition")]
		public override string  AomSchemaClassName 
		{
			get { return "AM.DigitalCertificate"; }
		}

		//
		// Schema Definition -   AM.DigitalCertificate
		//
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get 
			{
				return AMSchema.Definition;
			}
		}


		//
		// Schema Definition -   AM.DigitalCertificate
		//
		public static string AomStaticSchemaClassName = "AM.DigitalCertificate";

	    //
		// overrides
		//
		public override string ToString()
		{
			return Xml;
		}
	
	}//End Class DigitalCertificate
}//End Namespace
