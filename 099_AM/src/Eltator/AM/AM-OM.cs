using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Action = ValroTro.Aom.Events.Action;

namespace Eltator.AM
{
    public class ExecutionContextHelpers
    {
        public static bool IsValid(ExecutionContext theValue)
        {
            // The pipes on both sides make the match exact. Value 1 becomes "|1|", which is found
            // in "|0|1|2|"; a value of 12 becomes "|12|" and is not found, even though "1" and "2"
            // both appear. Negative or undefined casts such as 3 give "|3|" and return false.
            string s = "|" + Convert.ToString((int) theValue) + "|";
            if (AllowedValues.IndexOf(s) == -1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Throws ArgumentOutOfRangeException for any value that IsValid rejects. Otherwise it
        /// returns the enum member name from Convert.ToString, such as "PerSessionAsUser", not the
        /// numbered text in AllowedValuesDescription.
        /// </summary>
        public static string GetDescriptionOf(ExecutionContext theValue)
        {
            if (IsValid(theValue) == false)
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            return Convert.ToString(theValue);
        }
        /// <summary>
        /// IsValid searches this string directly, so any new enum member must be added here in
        /// "|n|" form, or it will be reported as invalid.
        /// </summary>
        public static string AllowedValues = "|0|1|2|";
        public static string AllowedValuesDescription = "|0 (PerSessionAsUser)|1 (PerSessionAsSystem)|2 (PerComputerAsSystem)|";
    }

    /// <summary>
    /// Aom object for the schema class 'AM.File'.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.File")]
    public class File : RuleItemWithArguments
    {
        #region SubClass registration stuff
        /// <summary>
        /// The Assembly containing a subclass that 'File.ManufactureInstance' should create instead.
        /// </summary>
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// The name of the subclass in SubClassAssembly that 'File.ManufactureInstance' should create instead.
        /// </summary>
        public static String SubClassName;
  
        /// <summary>
        /// This constructor is protected. Call ManufactureInstance instead. 
        /// </summary>
	    protected File () 
        {
        }

        /// <summary>
        /// Instantiates either an instance of AM.File, or if SubClassAssembly and SubClassName
        /// are set, an instance of the registered subclass. 
        /// </summary>
        /// 
        /// <returns>An instance of AM.File</returns>
        public static File ManufactureInstance()
        {
            File theInstance = null;

            // A subclass is used only when the assembly is set and the name is non-empty. If
            // either is missing, a plain File is built.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
            {
                Type theType = SubClassAssembly.GetType(SubClassName);
                // Calls the subclass's own static parameterless ManufactureInstance. If it returns
                // something that is not a File, the "as" cast yields null and the check below
                // throws.
                theInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as File;
            }
            else
            {
                theInstance = new File();
            }
            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class " + "File");
            }
            // Reset runs on every path, including after a subclass factory. Callers therefore
            // always receive an object in its reset state.
            theInstance.Reset();
            return theInstance;
        }
        #endregion SubClass registration stuff


        #region Schema references

        /// <summary>
        /// Provide the fully qualified Aom Schema Class Name.
        /// This property is defined as virtual and overridden from the base class 
        /// to ensure it is marked with the attribute [Category("Aom Schema Definition")]. 
        /// This is to enable the properties to be hidden in the Property browser UI.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName
	    { 
		    get	
		    { 
                return "AM.File";
		    }
	    }

        /// <summary>
        /// Provide access to the AomSchemaDefinition. 
        /// This property is defined as virtual and overridden from the base class 
        /// to ensure it is marked with the attribute [Category("Aom Schema Definition")]. 
        /// This is to enable the properties to be hidden in the Property browser UI.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
	    { 
		    get	
		    { 
                return AMSchema.Definition;
		    }
	    }
        #endregion Schema references

     
        #region Static Schema Attributes
		/// <summary>
		/// Static Attribute 'ApplyAccessTimes'.
		/// </summary>
        [AomXmlAttribute]
		public bool ApplyAccessTimes
		{
			get
			{
				object theValue;
				// Read order: a stored value wins, then the static schema default. If neither
				// exists, the getter throws instead of returning false.
				if(m_attributes.TryGetValue(ApplyAccessTimesSchemaName,out theValue))
				{
					return Convert.ToBoolean(theValue);
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes",out AomAttribute theAttribute))
				{
					return Convert.ToBoolean(theAttribute.Default);
				}
				else
				{
					throw new ApplicationException(
						"ERROR: The attribute 'AM.File.ApplyAccessTimes' is not defined"
						+ " in the static schema " 
						+ "Eltator.AMSchema.Definition.Static."
						+ " This can only happen if there is a problem with the code generator"
						+ " or you have manually modified the code. " );
				}
			}
			set
			{
				object oldValue;
				bool   isDefaultUsed = false;
				// isDefaultUsed is true only when nothing was stored yet and the schema supplied
				// the old value. If the schema has no entry either, oldValue stays null and
				// isDefaultUsed stays false.
				if(!m_attributes.TryGetValue(ApplyAccessTimesSchemaName,out oldValue))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplyAccessTimes",out AomAttribute theAttribute))
					{
						oldValue = Convert.ToBoolean(theAttribute.Default);
						isDefaultUsed = true;
					}
				}

				PropertyArgs thePropertyArgs = 
				new PropertyArgs(
					/* AomObject */ this,
					/* propertyName */ ApplyAccessTimesSchemaName,
					/* isAttribute */ true,
					/* newValue */ value,
					/* oldValue */ oldValue,
					/* isDefaultUsed */ isDefaultUsed
				);

				// OnChanging runs before the value is stored and outside the try block. An
				// exception thrown here leaves the attribute unchanged and starts no transaction.
				OnChanging( this, thePropertyArgs);

				// The value is stored before the transaction begins. OnChanged subscribers
				// therefore already see the new value, and undoing it relies on the manager's Undo
				// or Rollback.
				m_attributes[ApplyAccessTimesSchemaName] = value;


				// if we have been assigned a transaction Manager, use it
				Manager theManager = this.TransactionManager;
				try
				{
					// With no TransactionManager, nothing is begun, committed or undone. If
					// OnChanged throws, the stored value remains in place.
					if(theManager!= null)
					{
							theManager.BeginTransaction();
					}
					thePropertyArgs.Type = Action.ChangedPost;
					//Fire the OnChanged event  and transactional events pipeline now 
					OnChanged( this, thePropertyArgs);
					OnPropertyChanged(ApplyAccessTimesSchemaName);

					// All transaction subscribers will be invoked on this call  (subscribed to OnChanged 
					// event).
					// any exceptions raised by any transaction subscriber will cause the transation 
					// manager 
					// to rollback  (or undo) the transactions. 
					// And therefore the exception will be rethrown and handled by the catch(Exception ex)
					// clause bellow.
					if(theManager!= null)
					{
						theManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// A business rule violation is undone, while any other exception rolls the
					// transaction back. In both cases the exception is rethrown to the caller.
					if (ex is AomBusinessRuleViolationException)
					{
						if(theManager!= null)
					    {
						    theManager.Undo();
					    }
					}
					else
					{
						if(theManager!= null)
					    {
						    theManager.Rollback();
					    }
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// Static Attribute 'TrustedOwnershipChecking'.
		/// </summary>
        [AomXmlAttribute]
		public bool TrustedOwnershipChecking
		{
			get
			{
				object theValue;
				if(m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName,out theValue))
				{
					return Convert.ToBoolean(theValue);
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking",out AomAttribute theAttribute))
				{
					return Convert.ToBoolean(theAttribute.Default);
				}
				else
				{
					throw new ApplicationException(
						"ERROR: The attribute 'AM.File.TrustedOwnershipChecking' is not defined"
						+ " in the static schema " 
						+ "Eltator.AMSchema.Definition.Static."
						+ " This can only happen if there is a problem with the code generator"
						+ " or you have manually modified the code. " );
				}
			}
			set
			{
				object oldValue;
				bool   isDefaultUsed = false;
				// Same old-value lookup as ApplyAccessTimes: a stored value, else the schema
				// default with isDefaultUsed set.
				if(!m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName,out oldValue))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.TrustedOwnershipChecking",out AomAttribute theAttribute))
					{
						oldValue = Convert.ToBoolean(theAttribute.Default);
						isDefaultUsed = true;
					}
				}

				PropertyArgs thePropertyArgs = 
				new PropertyArgs(
					/* AomObject */ this,
					/* propertyName */ TrustedOwnershipCheckingSchemaName,
					/* isAttribute */ true,
					/* newValue */ value,
					/* oldValue */ oldValue,
					/* isDefaultUsed */ isDefaultUsed
				);

				// Runs before the store and outside the try block, so a throwing handler leaves
				// TrustedOwnershipChecking unchanged.
				OnChanging( this, thePropertyArgs);

				m_attributes[TrustedOwnershipCheckingSchemaName] = value;


				// if we have been assigned a transaction Manager, use it
				Manager theManager = this.TransactionManager;
				try
				{
					if(theManager!= null)
					{
							theManager.BeginTransaction();
					}
					thePropertyArgs.Type = Action.ChangedPost;
					//Fire the OnChanged event  and transactional events pipeline now 
					OnChanged( this, thePropertyArgs);
					OnPropertyChanged(TrustedOwnershipCheckingSchemaName);

					// All transaction subscribers will be invoked on this call  (subscribed to OnChanged 
					// event).
					// any exceptions raised by any transaction subscriber will cause the transation 
					// manager 
					// to rollback  (or undo) the transactions. 
					// And therefore the exception will be rethrown and handled by the catch(Exception ex)
					// clause bellow.
					if(theManager!= null)
					{
						theManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// A business rule violation leads to Undo, anything else to Rollback, and the
					// exception is always rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if(theManager!= null)
					    {
						    theManager.Undo();
					    }
					}
					else
					{
						if(theManager!= null)
					    {
						    theManager.Rollback();
					    }
					}
					throw ex;
				}
			}
		}
		#endregion Static Schema Attributes

    
        #region AomLibrary Attributes
		/// <summary>
		/// AomLibrary Attribute 'ApplicationLimit'.
		/// </summary>
        [AomXmlAttribute]
		public int ApplicationLimit 
		{
			get
			{
				object theValue;
				// The stored value is converted with Convert.ToInt32, so a stored boxed value of
				// another numeric type is still read as int. The schema default is used only when
				// nothing is stored.
				if(m_attributes.TryGetValue(ApplicationLimitSchemaName,out theValue))
				{
					return Convert.ToInt32(theValue);
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit",out AomAttribute theAttribute))
				{
					return Convert.ToInt32(theAttribute.Default);
				}
				else
				{
					throw new ApplicationException(
						"ERROR: The attribute 'AM.File.ApplicationLimit' is not defined"
						+ " in the static schema " 
						+ "Eltator.AMSchema.Definition.Static."
						+ " This can only happen if there is a problem with the code generator"
						+ " or you have manually modified the code. " );
				}
			}
			set
			{
				object oldValue;
				bool   isDefaultUsed = false;
				if(!m_attributes.TryGetValue(ApplicationLimitSchemaName,out oldValue))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.File.ApplicationLimit",out AomAttribute theAttribute))
					{
						oldValue = Convert.ToInt32(theAttribute.Default);
						isDefaultUsed = true;
					}
				}

				PropertyArgs thePropertyArgs = 
				new PropertyArgs(
					/* AomObject */ this,
					/* propertyName */ ApplicationLimitSchemaName,
					/* isAttribute */ true,
					/* newValue */ value,
					/* oldValue */ oldValue,
					/* isDefaultUsed */ isDefaultUsed
				);

				// Runs before the store and outside the try block, so a throwing handler leaves
				// ApplicationLimit unchanged.
				OnChanging( this, thePropertyArgs);

				m_attributes[ApplicationLimitSchemaName] = value;


				// if we have been assigned a transaction Manager, use it
				Manager theManager = this.TransactionManager;
				try
				{
					if(theManager!= null)
					{
						theManager.BeginTransaction();
					}
					thePropertyArgs.Type = Action.ChangedPost;
					//Fire the OnChanged event  and transactional events pipeline now 
					OnChanged( this, thePropertyArgs);
					OnPropertyChanged(ApplicationLimitSchemaName);

					// All transaction subscribers will be invoked on this call  (subscribed to OnChanged 
					// event).
					// any exceptions raised by any transaction subscriber will cause the transation 
					// manager 
					// to rollback  (or undo) the transactions. 
					// And therefore the exception will be rethrown and handled by the catch(Exception ex)
					// clause bellow.
					if(theManager!= null)
					{
						theManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// A business rule violation leads to Undo, anything else to Rollback, and the
					// exception is always rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if(theManager!= null)
					    {
						    theManager.Undo();
					    }
					}
					else
					{
						if(theManager!= null)
					    {
						    theManager.Rollback();
					    }
					}
					throw ex;
				}
			}
		}

        #endregion AomLibrary Attributes


        #region AomLibrary XmlObject references
		/// <summary>
		/// AomLibrary XmlObject AccessTimes.
        /// AM.File keeps a local cache of the AomObject referenced.
		/// </summary>
        [AomXmlObject]
		[Browsable(false)]
		public Eltator.AM.AccessTimes AccessTimes 
		{
			get
			{
				object objectReference = null;
				// Reading this property never returns a cached null. If no child is stored, one is
				// created, stored and subscribed, so even a plain read adds an AccessTimes object
				// to this File.
				if (m_objects.TryGetValue(AccessTimesSchemaName, out objectReference))
				{
					return (Eltator.AM.AccessTimes) objectReference;
				}
				// Lazy instantiation. No cached object existed. So build one on demand and save it.
				Eltator.AM.AccessTimes theAccessTimesValue = 
					Eltator.AM.AccessTimes.ManufactureInstance(); 

				if (theAccessTimesValue != null)
				{
					// now write it to to the map.
					// We use the direct map access rather than DoSetObject to avoid infinite recursion
					m_objects[AccessTimesSchemaName] = theAccessTimesValue; 
					// Ensure that we can respond to events occuring in any owned child objects.					
					this.SubscribeToChildObject(AccessTimesSchemaName, theAccessTimesValue);
				}
				return theAccessTimesValue;
			}
			set
			{

				// A child can have only one owner. A value already owned elsewhere is rejected
				// before any event fires or any state changes.
				if(value!= null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool   isDefaultUsed = false;
				m_objects.TryGetValue(AccessTimesSchemaName,out oldValue);
				// isDefaultUsed here reflects whether the current child slot is null, not a schema
				// default.
				isDefaultUsed = IsObjectNull(AccessTimesSchemaName);

				PropertyArgs thePropertyArgs = 
				new PropertyArgs(
					/* AomObject */ this,
					/* propertyName */ AccessTimesSchemaName,
					/* isAttribute */ true,
					/* newValue */ value,
					/* oldValue */ oldValue,
					/* isDefaultUsed */ isDefaultUsed
				);

				OnChanging( this, thePropertyArgs);
				// The old child is unsubscribed before being replaced, so events from a detached
				// child no longer reach this File.
				if (oldValue != null )
				{
					this.UnsubscribeFromChildObject(AccessTimesSchemaName); // no longer track it for eventing
				}

				m_objects[AccessTimesSchemaName] = value;

				// Assigning null removes the entry instead of storing null. The next get then
				// builds a fresh AccessTimes.
				if (value == null )
				{
					m_objects.Remove(AccessTimesSchemaName); 
				}
				// Ensure that we can respond to events occuring in any owned child objects.					
				if(value != null)
				{
					this.SubscribeToChildObject(AccessTimesSchemaName, value);
				}



				// if we have been assigned a transaction Manager, use it
				Manager theManager = this.TransactionManager;
				// The map and subscriptions are already updated when the transaction begins. Undo
				// or Rollback must restore them if a subscriber throws.
				try
				{
					if(theManager!= null)
					{
						theManager.BeginTransaction();
					}
					thePropertyArgs.Type = Action.ChangedPost;
					//Fire the OnChanged event  and transactional events pipeline now 
					OnChanged( this, thePropertyArgs);
					OnPropertyChanged(AccessTimesSchemaName);

					// All transaction subscribers will be invoked on this call  (subscribed to OnChanged
					// event).
					// any exceptions raised by any transaction subscriber will cause the transation  
					// manager 
					// to rollback  (or undo) the transactions. 
					// And therefore the exception will be rethrown and handled by the catch(Exception ex)
					// clause bellow.
					if(theManager!= null)
					{
						theManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// A business rule violation leads to Undo, anything else to Rollback, and the
					// exception is always rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if(theManager!= null)
					    {
						    theManager.Undo();
					    }
					}
					else
					{
						if(theManager!= null)
					    {
						    theManager.Rollback();
					    }
					}
					throw ex;
				}
			}
		}
        #endregion AomLibrary XmlObject references

        #region ToString
		/// <summary>
		/// ToString returns an XmlString of an Element of Type AM.File
		/// </summary>
		public override string ToString()
		{
            return Xml;
		}
        #endregion ToString

        #region Schema Constants
        public static String AomStaticSchemaClassName = "AM.File";
        /// <summary>
        /// These names are the keys in m_attributes and m_objects and the property names in change
        /// events. Renaming one changes what is stored and raised.
        /// </summary>
        public const String ApplyAccessTimesSchemaName = "ApplyAccessTimes";
        public const String TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
        public const String ApplicationLimitSchemaName = "ApplicationLimit";
        public const String AccessTimesSchemaName = "AccessTimes";
        #endregion
    }

    /// <summary>
    /// Aom map of 'AM.File' elements keyed by 'CommandLine', for the schema class 'AM.FileCollection'.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.FileCollection")]
    public class FileCollection : AomMap<string, File>
    {
        #region SubClass registration stuff
        /// <summary>
        /// The Assembly containing a subclass that 'FileCollection.ManufactureInstance' should create instead.
        /// </summary>
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// The name of the subclass in SubClassAssembly that 'FileCollection.ManufactureInstance' should create instead.
        /// </summary>
        public static String SubClassName;
  
        /// <summary>
        /// This constructor is protected. Call ManufactureInstance instead. 
        /// </summary>
	    protected FileCollection ()
		{
				// Both constructors must set the key name, because the map uses it to read and
				// write CommandLine on each element.
				base.SetKey("CommandLine");

		}

        /// <summary>
        /// Set the mapped key value.
        /// </summary>
        ///
        /// <param name="aObject">The mapped element</param>
        /// <param name="value">The value of the mapped key item named 'CommandLine'</param>
        protected override void SetKeyProperty(AomObjectBase aObject , Object value)
        {
            ((File) aObject).CommandLine = (String) value;
        }

        /// <summary>
        /// Return the mapped key value.
        /// </summary>
        ///
        /// <param name="aObject">The mapped element</param>
        ///
        /// <returns>The value of mapped key item named 'CommandLine'</returns>
        protected override Object GetKeyProperty(AomObjectBase aObject )
        {
            return ((File) aObject).CommandLine;
        }


        #region ManufactureElementInstance

        /// <summary>
        /// The implementation of the ManufactureElementInstance method declared as abstract in the 
        /// base class. 
        /// </summary>
        ///
        /// <returns> An AomObject as an instance of 'File'.</returns>
        ///
        protected override AomObjectBase ManufactureElementInstance()
        {
            // Elements are always built through File.ManufactureInstance, so a registered File
            // subclass is honoured here too.
            return File.ManufactureInstance() ;
        }
        #endregion ManufactureElementInstance


        #region Default Non Empty Constructors
        /// <summary>
        /// A constructor that can be invoked when an array with a set comparer other 
        /// than the default is required.
        /// </summary>
        ///
		public FileCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
				base.SetKey("CommandLine");
		}
        #endregion Default Non Empty Constructors

        /// <summary>
        /// Call FileCollection.ManufactureInstance instead of calling new. This allows FileCollection
        /// to be subclassed: if SubClassAssembly and SubClassName are set, an instance of the
        /// registered subclass is created.
        /// </summary>
        ///
        public static FileCollection ManufactureInstance()
        {
            FileCollection theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type theType = SubClassAssembly.GetType(SubClassName);
                // Unlike File, the subclass factory is called with a single false argument, so the
                // registered type's ManufactureInstance must accept one parameter.
                theInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object [] { false }) as FileCollection;
            }
            else
            {
                // The default comparer ignores case using the invariant culture. Command lines
                // that differ only in letter case therefore map to the same key.
                theInstance = new FileCollection(StringComparer.InvariantCultureIgnoreCase );
            }
 
            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class " + "FileCollection");
            }
            // Reset runs before ArrayView is assigned, so the fresh array view is not cleared by
            // Reset.
            theInstance.Reset();
			AomArray<File> theInitializedAomArray;
			theInitializedAomArray = AomArray<File>.ManufactureInstance(true); 
			theInstance.ArrayView = theInitializedAomArray;
				
            return theInstance;
        }
        #endregion SubClass registration stuff

        #region Schema references

        /// <summary>
        /// Provide the fully qualified Aom Schema Class Name.
        /// This property is defined as virtual and overridden from the base class 
        /// to ensure it is marked with the attribute [Category("Aom Schema Definition")]. 
        /// This is to enable the properties to be hidden in the Property browser UI.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName
	    { 
		    get	
		    { 
                return "AM.FileCollection";
		    }
	    }

        /// <summary>
        /// Provide access to the AomSchemaDefinition. 
        /// This property is defined as virtual and overridden from the base class 
        /// to ensure it is marked with the attribute [Category("Aom Schema Definition")]. 
        /// This is to enable the properties to be hidden in the Property browser UI.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
	    { 
		    get	
		    { 
                return AMSchema.Definition;
		    }
	    }
        #endregion Schema references

     

		#region NamingService
        public static String AomStaticSchemaClassName = "AM.FileCollection";
        /// <summary>
        /// The counter used by the naming service to build new keys.
        /// </summary>
        protected UInt64 NamingServiceCounter;
        /// <summary>
        /// Resets the counter used by the naming service.
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            // The counter restarts at 1, so after a reset the first generated key is tried as "New
            // Item (1)".
            NamingServiceCounter = 1;
        }

        public static String NamingServicePattern = "New Item (*)";
        /// <summary>
        /// Returns the next unused key, built from NamingServicePattern where (*) is 
        /// replaced by a simple counter.
        /// </summary>
        protected override String NextKey()
        {
            // Only the asterisk is replaced and the parentheses stay. With the counter at 3, the
            // first candidate is "New Item (3)".
            String theNextString = NamingServicePattern; 
            theNextString = theNextString.Replace("*", NamingServiceCounter.ToString());
            // Taken keys are skipped. If "New Item (3)" exists, AomMapNamingServiceString.Next
            // builds the next candidate, and the counter advances once per skip.
            while (m_collection.ContainsKey(theNextString) == true)
            {
                theNextString = AomMapNamingServiceString.Next(theNextString, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter always advances past the key returned. For example, with the counter at
            // 1 and "New Item (1)" taken, the loop runs once and the counter ends at 3.
            NamingServiceCounter++;
            return theNextString;
        }
        #endregion NamingService

        #region ToString
        /// <summary>
        /// ToString returns an XmlString of an Element of Type AM.FileCollection
		/// </summary>
		public override string ToString()
		{
			return Xml;
        }
        #endregion ToString
    }

    /// <summary>
    /// Aom object for the schema class 'AM.FileExtension'.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.FileExtension")]
    public class FileExtension : AomObject
    {
        #region SubClass registration stuff
        /// <summary>
        /// The Assembly containing a subclass that 'FileExtension.ManufactureInstance' should create instead.
        /// </summary>
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// The name of the subclass in SubClassAssembly that 'FileExtension.ManufactureInstance' should create instead.
        /// </summary>
        public static String SubClassName;
  
        /// <summary>
        /// This constructor is protected. Call ManufactureInstance instead. 
        /// </summary>
	    protected FileExtension ()
        {
		}

        /// <summary>
        /// Instantiates either an instance of AM.FileExtension, or if SubClassAssembly and 
        /// SubClassName are set, an instance of the registered subclass. 
        /// </summary>
        /// 
        /// <returns>An instance of AM.FileExtension</returns>
        public static FileExtension ManufactureInstance()
        {
            FileExtension theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length>0)
            {
                Type theType = SubClassAssembly.GetType(SubClassName);
                // The subclass's static ManufactureInstance takes no arguments. A result that is
                // not a FileExtension becomes null and triggers the exception below.
                theInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as FileExtension;
            }
            else
            {
                theInstance = new FileExtension();
            }
            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class " + "FileExtension");
            }
            // Reset runs on both the subclass path and the default path.
            theInstance.Reset();
            return theInstance;
        }
        #endregion SubClass registration stuff


        #region Schema references

        /// <summary>
        /// Provide the fully qualified Aom Schema Class Name.
        /// This property is defined as virtual and overridden from the base class 
        /// to ensure it is marked with the attribute [Category("Aom Schema Definition")]. 
        /// This is to enable the properties to be hidden in the Property browser UI.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName
	    { 
		    get	
		    { 
                return "AM.FileExtension";
		    }
	    }

        /// <summary>
        /// Provide access to the AomSchemaDefinition. 
        /// This property is defined as virtual and overridden from the base class 
        /// to ensure it is marked with the attribute [Category("Aom Schema Definition")]. 
        /// This is to enable the properties to be hidden in the Property browser UI.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
	    { 
		    get	
		    { 
                return AMSchema.Definition;
		    }
	    }
        #endregion Schema references

     
        #region Static Schema Attributes
		/// <summary>
		/// Static Attribute 'Name'.
		/// </summary>
        [AomXmlAttribute]
		public String Name
		{
			get
			{
				object theValue;
				// A stored name wins, then the schema default. If neither exists, the getter
				// throws.
				if(m_attributes.TryGetValue(NameSchemaName,out theValue))
				{
					return Convert.ToString(theValue);
				}
				else if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name",out AomAttribute theAttribute))
				{
					return Convert.ToString(theAttribute.Default);
				}
				else
				{
					throw new ApplicationException(
						"ERROR: The attribute 'AM.FileExtension.Name' is not defined"
						+ " in the static schema " 
						+ "Eltator.AMSchema.Definition.Static."
						+ " This can only happen if there is a problem with the code generator"
						+ " or you have manually modified the code. " );
				}
			}
			set
			{
				object oldValue;
				bool   isDefaultUsed = false;
				// isDefaultUsed is true only when nothing was stored and the schema supplied the
				// old value.
				if(!m_attributes.TryGetValue(NameSchemaName,out oldValue))
				{
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name",out AomAttribute theAttribute))
					{
						oldValue = Convert.ToString(theAttribute.Default);
						isDefaultUsed = true;
					}
				}

				PropertyArgs thePropertyArgs = 
				new PropertyArgs(
					/* AomObject */ this,
					/* propertyName */ NameSchemaName,
					/* isAttribute */ true,
					/* newValue */ value,
					/* oldValue */ oldValue,
					/* isDefaultUsed */ isDefaultUsed
				);

				// Runs before the store and outside the try block, so a throwing handler leaves
				// Name unchanged. Name is also the dictionary key, so this value is what the map
				// reads.
				OnChanging( this, thePropertyArgs);

				m_attributes[NameSchemaName] = value;


				// if we have been assigned a transaction Manager, use it
				Manager theManager = this.TransactionManager;
				try
				{
					if(theManager!= null)
					{
						theManager.BeginTransaction();
					}
					thePropertyArgs.Type = Action.ChangedPost;
					//Fire the OnChanged event  and transactional events pipeline now 
					OnChanged( this, thePropertyArgs);
					OnPropertyChanged(NameSchemaName);

					// All transaction subscribers will be invoked on this call  (subscribed to OnChanged 
					// event).
					// any exceptions raised by any transaction subscriber will cause the transation 
					// manager 
					// to rollback  (or undo) the transactions. 
					// And therefore the exception will be rethrown and handled by the catch(Exception ex)
					// clause bellow.
					if(theManager!= null)
					{
						theManager.Commit();
					}
				}
				catch (Exception ex)
				{
					// A business rule violation leads to Undo, anything else to Rollback, and the
					// exception is always rethrown.
					if (ex is AomBusinessRuleViolationException)
					{
						if(theManager!= null)
					    {
						    theManager.Undo();
					    }
					}
					else
					{
						if(theManager!= null)
					    {
						    theManager.Rollback();
					    }
					}
					throw ex;
				}
			}
		}
		#endregion Static Schema Attributes

    

        #region ToString
		/// <summary>
		/// ToString returns an XmlString of an Element of Type AM.FileExtension
		/// </summary>
		public override string ToString()
		{
            return Xml;
		}
        #endregion ToString

        #region Schema Constants
        public static String AomStaticSchemaClassName = "AM.FileExtension";
        public const String NameSchemaName = "Name";
        #endregion
    }

    /// <summary>
    /// Aom map of 'AM.FileExtension' elements keyed by 'Name', for the schema class 'AM.FileExtensionDictionary'.
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName="AM.FileExtensionDictionary")]
    public class FileExtensionDictionary : AomMap<string, FileExtension>
    {
        #region SubClass registration stuff
        /// <summary>
        /// The Assembly containing a subclass that 'FileExtensionDictionary.ManufactureInstance' should create instead.
        /// </summary>
        public static Assembly SubClassAssembly = null;

        /// <summary>
        /// The name of the subclass in SubClassAssembly that 'FileExtensionDictionary.ManufactureInstance' should create instead.
        /// </summary>
        public static String SubClassName;
  
        /// <summary>
        /// This constructor is protected. Call ManufactureInstance instead. 
        /// </summary>
	    protected FileExtensionDictionary ()
		{
				// Both constructors must set the key to FileExtension.NameSchemaName, because
				// GetKeyProperty and SetKeyProperty work through Name.
				base.SetKey(FileExtension.NameSchemaName);

		}

        /// <summary>
        /// Set the mapped key value.
        /// </summary>
        ///
        /// <param name="aObject">The mapped element</param>
        /// <param name="value">The value of the mapped key item named 'Name'</param>
        protected override void SetKeyProperty(AomObjectBase aObject , Object value)
        {
            ((FileExtension) aObject).Name = (String) value;
        }

        /// <summary>
        /// Return the mapped key value.
        /// </summary>
        ///
        /// <param name="aObject">The mapped element</param>
        ///
        /// <returns>The value of mapped key item named 'Name'</returns>
        protected override Object GetKeyProperty(AomObjectBase aObject )
        {
            return ((FileExtension) aObject).Name;
        }


        #region ManufactureElementInstance

        /// <summary>
        /// The implementation of the ManufactureElementInstance method declared as abstract in the 
        /// base class. 
        /// </summary>
        ///
        /// <returns> An AomObject as an instance of 'FileExtension'.</returns>
        ///
        protected override AomObjectBase ManufactureElementInstance()
        {
            // Elements are always built through FileExtension.ManufactureInstance, so a registered
            // FileExtension subclass is honoured here too.
            return FileExtension.ManufactureInstance() ;
        }
        #endregion ManufactureElementInstance


        #region Default Non Empty Constructors
        /// <summary>
        /// A constructor that can be invoked when an array with a set comparer other 
        /// than the default is required.
        /// </summary>
        ///
		public FileExtensionDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
				base.SetKey(FileExtension.NameSchemaName);
		}
        #endregion Default Non Empty Constructors

        /// <summary>
        /// Call FileExtensionDictionary.ManufactureInstance instead of calling new. This allows 
        /// FileExtensionDictionary to be subclassed: if SubClassAssembly and SubClassName are set,
        /// an instance of the registered subclass is created.
        /// </summary>
        ///
        public static FileExtensionDictionary ManufactureInstance()
        {
            FileExtensionDictionary theInstance = null;

            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type theType = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is called with a single false argument, so the registered
                // type must provide a ManufactureInstance that takes one parameter.
                theInstance = theType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new Object [] { false }) as FileExtensionDictionary;
            }
            else
            {
                // Extension names are compared ignoring case with the invariant culture, so names
                // that differ only in case collide.
                theInstance = new FileExtensionDictionary(StringComparer.InvariantCultureIgnoreCase );
            }
 
            if (theInstance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class " + "FileExtensionDictionary");
            }
            // Reset runs before ArrayView is assigned, so the array view set here survives.
            theInstance.Reset();
			AomArray<FileExtension> theInitializedAomArray;
			theInitializedAomArray = AomArray<FileExtension>.ManufactureInstance(true); 
			theInstance.ArrayView = theInitializedAomArray;
				
            return theInstance;
        }
        #endregion SubClass registration stuff

        #region Schema references

        /// <summary>
        /// Provide the fully qualified Aom Schema Class Name.
        /// This property is defined as virtual and overridden from the base class 
        /// to ensure it is marked with the attribute [Category("Aom Schema Definition")]. 
        /// This is to enable the properties to be hidden in the Property browser UI.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override String AomSchemaClassName
	    { 
		    get	
		    { 
                return "AM.FileExtensionDictionary";
		    }
	    }

        /// <summary>
        /// Provide access to the AomSchemaDefinition. 
        /// This property is defined as virtual and overridden from the base class 
        /// to ensure it is marked with the attribute [Category("Aom Schema Definition")]. 
        /// This is to enable the properties to be hidden in the Property browser UI.
        /// </summary>
        [Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
	    { 
		    get	
		    { 
                return AMSchema.Definition;
		    }
	    }
        #endregion Schema references

     

		#region NamingService
        public static String AomStaticSchemaClassName = "AM.FileExtensionDictionary";
        /// <summary>
        /// The counter used by the naming service to build new keys.
        /// </summary>
        protected UInt64 NamingServiceCounter;
        /// <summary>
        /// Resets the counter used by the naming service.
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            // The counter restarts at 1, so after a reset the first generated key is tried as "New
            // Ext(1)".
            NamingServiceCounter = 1;
        }

        public static String NamingServicePattern = "New Ext(*)";
        /// <summary>
        /// Returns the next unused key, built from NamingServicePattern where (*) is 
        /// replaced by a simple counter.
        /// </summary>
        protected override String NextKey()
        {
            // There is no space before the parenthesis in this pattern. With the counter at 2, the
            // candidate is "New Ext(2)".
            String theNextString = NamingServicePattern; 
            theNextString = theNextString.Replace("*", NamingServiceCounter.ToString());
            // Existing names are skipped through AomMapNamingServiceString.Next, and the counter
            // advances once per skip.
            while (m_collection.ContainsKey(theNextString) == true)
            {
                theNextString = AomMapNamingServiceString.Next(theNextString, NamingServicePattern);
                NamingServiceCounter++;
            }
            // The counter always ends one past the number of the key returned, so the next call
            // starts after it.
            NamingServiceCounter++;
            return theNextString;
        }
        #endregion NamingService

        #region ToString
        /// <summary>
        /// ToString returns an XmlString of an Element of Type AM.FileExtensionDictionary
		/// </summary>
		public override string ToString()
		{
			return Xml;
        }
        #endregion ToString
    }

    public class FileExtensionFilteringScopeHelpers
    {
        /// <summary>
        /// Same exact-match rule as ExecutionContextHelpers.IsValid. With "|0|1|", only 0 (Exclude)
        /// and 1 (Include) pass; 2 gives "|2|" and returns false.
        /// </summary>
        public static bool IsValid(FileExtensionFilteringScope theValue)
        {
            string s = "|" + Convert.ToString((int) theValue) + "|";
            if (AllowedValues.IndexOf(s) == -1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Throws for values outside AllowedValues. For valid values it returns the member name,
        /// such as "Include".
        /// </summary>
        public static string GetDescriptionOf(FileExtensionFilteringScope theValue)
        {
            if (IsValid(theValue) == false)
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            return Convert.ToString(theValue);
        }
        /// <summary>
        /// IsValid reads this list, so it must be kept in step with the FileExtensionFilteringScope
        /// enum.
        /// </summary>
        public static string AllowedValues = "|0|1|";
        public static string AllowedValuesDescription = "|0 (Exclude)|1 (Include)|";
    }
}
