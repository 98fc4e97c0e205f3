namespace AM
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using AomObject = ValroTro.Aom.Generic.AomObject;
    using ValroTro.Aom.Schema;
    using ValroTro.Aom.Schema.Structures;
    using ValroTro.Aom.Serialization.Attributes;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml.Schema;
    using System.Reflection.Emit;
    using System.Xml.XPath;
    using System.ComponentModel;
    using System.Diagnostics;
    using ValroTro.Aom.Events;
    using ValroTro.Aom.Transactions;
    using Action = ValroTro.Aom.Events.Action;

    #region EndpointStatusBlock

    /// <summary>
    /// Class: EndpointStatusBlock
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EndpointStatusBlock")]
    public class EndpointStatusBlock: AomObject 
    {
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        public const string ProgressSchemaName = "Progress";
        public const string UserDataSchemaName = "UserData";
        public const string StatusTypeSchemaName = "StatusType";

        /// <summary>
        /// Protected constructor - required by the generator for inheritance support.
        /// Use ManufactureInstance() method to create instances of this class.
        /// </summary>
        protected EndpointStatusBlock()
        {

        }

        /// <summary>
        /// Factory method for creating new instances of the EndpointStatusBlock class.
        /// </summary>
        /// <returns>The instance that was created</returns>
        public static EndpointStatusBlock ManufactureInstance()
        {
            EndpointStatusBlock instance = null;
            // The subclass hook is used only when both the assembly and a non-empty type name are
            // set. The name must resolve in that assembly to a type with a static parameterless
            // ManufactureInstance. A result of another type becomes null and triggers the
            // exception below.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointStatusBlock;
            }
            else
            {
            	instance = new EndpointStatusBlock();
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlock");
            }

            // reset the object
            instance.Reset();

            return instance;
        }


        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            [DebuggerStepThrough]
            get { return "AM.EndpointStatusBlock"; }
        }


        [System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            [DebuggerStepThrough]
            get { return AMSchema.Definition; }
        }


        [AomXmlAttribute]
        public int Progress
        {
            [System.Diagnostics.DebuggerHidden()]
            get
            {
                object columnValue;
                if (m_attributes.TryGetValue(ProgressSchemaName, out columnValue))
                {
                    // The stored value is converted on every read, so any stored form convertible
                    // to an int is accepted.
                    return System.Convert.ToInt32(columnValue);
                }
                else
                {
                    // we don't have a value, get the default from the schema definition
                    AomAttribute reflectedAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.Progress", out reflectedAttribute))
                    {
                        return System.Convert.ToInt32(reflectedAttribute.Default);
                    }
                    else
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusBlock.Progress' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
    
            [System.Diagnostics.DebuggerHidden()]
            set
            {
            	// Progress is a percentage, inclusive 0 to 100; for example, 100 is accepted and
            	// 101 throws. The check runs before any event fires or any value is stored, so a
            	// rejected value leaves the object and its listeners untouched.
            	if (value<0 || value>100)
				{
					AomMinMaxValueOutOfRangeException exception = new AomMinMaxValueOutOfRangeException(this, ProgressSchemaName, value);
					throw exception;
				}

            // a non-null value is always assigned
            bool isDefault = false;

            // see if the attribute value has not been set.
            object oldvalue;
            // With no stored value, the schema default stands in as the old value and the change
            // is flagged as replacing a default. isDefault is true only on the first assignment.
            if (! m_attributes.TryGetValue(ProgressSchemaName, out oldvalue))
            {    
                // if we don't have a value, get the default from the schema definition and use this as the old value
                AomAttribute reflectedAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.Progress", out reflectedAttribute))
                {
                    oldvalue = System.Convert.ToInt32(reflectedAttribute.Default);
                    isDefault = true;
                }
            }
 
            PropertyArgs attrArgs = new PropertyArgs(this, ProgressSchemaName, true, value, oldvalue, isDefault);
            // OnChanging runs before the store, so an exception thrown from it leaves the previous
            // value in place and starts no transaction.
            base.OnChanging(this, attrArgs);
        
            // The new value is stored before the transaction begins. If OnChanged throws, only the
            // manager's Undo or Rollback can reverse it; with no manager, the new value stays.
            m_attributes[ProgressSchemaName] = value;
        
            // start a new transaction
            Manager manager = TransactionManager;
			// Without a transaction manager, the events still fire but nothing is grouped or
			// reversible.
			try
			{
				if (manager != null) 
					manager.BeginTransaction();

				attrArgs.Type = Action.Modified;
				base.OnChanged(this, attrArgs);
                base.OnPropertyChanged(ProgressSchemaName);

				if (manager != null) 
					manager.Commit();
			}
			catch (Exception e)
			{
			    // A business-rule violation is undone; any other failure is rolled back. In both
			    // cases the exception is rethrown to the caller.
			    if (e is AomBusinessRuleViolationException)
				{
					if (manager!=null) 
						manager.Undo();
				}
				else
				{
					if (manager != null) 
						manager.Rollback();
				}

				throw e;
			}            
            }
        }


        [AomXmlAttribute]
        public string UserData
        {
            [System.Diagnostics.DebuggerHidden()]
            get
            {
                object columnValue;
                if (m_attributes.TryGetValue(UserDataSchemaName, out columnValue))
                {
                    return System.Convert.ToString(columnValue);
                }
                else
                {
                    // we don't have a value, get the default from the schema definition
                    AomAttribute reflectedAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.UserData", out reflectedAttribute))
                    {
                        return System.Convert.ToString(reflectedAttribute.Default);
                    }
                    else
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusBlock.UserData' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
    
            [System.Diagnostics.DebuggerHidden()]
            set
            {
            // a non-null value is always assigned
            bool isDefault = false;

            // see if the attribute value has not been set.
            object oldvalue;
            if (! m_attributes.TryGetValue(UserDataSchemaName, out oldvalue))
            {    
                // if we don't have a value, get the default from the schema definition and use this as the old value
                AomAttribute reflectedAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.UserData", out reflectedAttribute))
                {
                    oldvalue = System.Convert.ToString(reflectedAttribute.Default);
                    isDefault = true;
                }
            }
 
            PropertyArgs attrArgs = new PropertyArgs(this, UserDataSchemaName, true, value, oldvalue, isDefault);
            base.OnChanging(this, attrArgs);
        
            m_attributes[UserDataSchemaName] = value;
        
            // start a new transaction
            Manager manager = TransactionManager;
			try
			{
				if (manager != null) 
					manager.BeginTransaction();

				attrArgs.Type = Action.Modified;
				base.OnChanged(this, attrArgs);
                base.OnPropertyChanged(UserDataSchemaName);

				if (manager != null) 
					manager.Commit();
			}
			catch (Exception e)
			{
			    if (e is AomBusinessRuleViolationException)
				{
					if (manager!=null) 
						manager.Undo();
				}
				else
				{
					if (manager != null) 
						manager.Rollback();
				}

				throw e;
			}            
            }
        }


        [AomXmlEnum(Type = "Integer")]
        public EndpointStatusType StatusType
        {
            [System.Diagnostics.DebuggerHidden()]
            get
            {
                object enumValue;
                if (m_enums.TryGetValue(StatusTypeSchemaName, out enumValue))
                {
                    // we already have this value
                    return (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), enumValue.ToString());
                }
                else
                {
                    // we don't have a value, get the default from the schema definition
                    AomEnum reflectedEnum;
                    if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointStatusBlock.StatusType", out reflectedEnum))
                    {
                        return (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), reflectedEnum.Value.ToString());
                    }
                    else
                        throw new System.ApplicationException("ERROR: The enum 'AM.EndpointStatusBlock.StatusType' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
    
            [System.Diagnostics.DebuggerHidden()]
            set
            {
            // check that the value conforms to range allowed
            if (EndpointStatusTypeHelpers.IsValid(value) == false)
            {
                // The message lists the allowed numbers in the same bar-separated form that
                // IsValid checks.
                throw new System.ArgumentOutOfRangeException("value",  "The 'value' parameter is invalid. It must be one of the following: " +  EndpointStatusTypeHelpers.AllowedValues);
            }

            // a non-null value is always assigned
            bool isDefault = false;

            // the old value of the property
            object oldvalue;
            
            // see if the enum value has not been set.
            if (! m_enums.TryGetValue(StatusTypeSchemaName, out oldvalue))
            {    
                // if we don't have a value, get the default from the schema definition and use this as the old value
                AomEnum reflectedEnum;
                // As with attributes, the schema default enum value becomes the old value when
                // none has been set.
                if (AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointStatusBlock.StatusType", out reflectedEnum))
                {
                    isDefault = true;
                    oldvalue = (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), reflectedEnum.Value.ToString());
                }
            }

            PropertyArgs enumArgs = new PropertyArgs(this, StatusTypeSchemaName, true, value, oldvalue, isDefault);
            base.OnChanging(this, enumArgs);
        
            m_enums[StatusTypeSchemaName] = value;
        
            // start a new transaction
            Manager manager = TransactionManager;
			try
			{
				if (manager != null) 
					manager.BeginTransaction();

				enumArgs.Type = Action.Modified;
				base.OnChanged(this, enumArgs);
                base.OnPropertyChanged(StatusTypeSchemaName);

				if (manager != null) 
					manager.Commit();
			}
			catch (Exception e)
			{
			    if (e is AomBusinessRuleViolationException)
				{
					if (manager!=null) 
						manager.Undo();
				}
				else
				{
					if (manager != null) 
						manager.Rollback();
				}
				
				throw e;
			}            
            }
        }


        /// <summary>
        /// (Provided in Aom base class override) Returns an XML representation of an instance of this class.
        /// </summary>
        public override string ToString() {
            return base.Xml;
        }


		/// <summary>
        /// The static schema class name of the class. This is the property that you need to use
        /// in the constructor for the ManufacturedClasses attribute of an ExtendindAomArray.
		/// </summary>	
		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlock";
    }

    #endregion

    #region EndpointStatusBlockCollection

    /// <summary>
    /// EndpointStatusBlockCollection: Class which represents a list of EndpointStatusBlock
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EndpointStatusBlockCollection")]
    public class EndpointStatusBlockCollection: AomArray<EndpointStatusBlock> 
    {
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// Protected constructor.
        /// Use ManufactureInstance() method to create instances of this class.
        /// </summary>
        protected EndpointStatusBlockCollection(bool isViewArray): base(isViewArray)
        {
            // Each collection starts with its own empty list.
            m_collection = new List<EndpointStatusBlock>();
        }

        /// <summary>
        /// Factory method for creating new instances of EndpointStatusBlockCollection
        /// </summary>
        /// <returns>The new instance that was created.</returns>
        public static EndpointStatusBlockCollection ManufactureInstance()
        {
			EndpointStatusBlockCollection collection = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass factory is invoked with one bool argument (false, meaning not a
                // view array), so it must accept that signature.
                collection = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EndpointStatusBlockCollection;
                if (collection == null)
                {
                }
            }
            else
            {
			    collection = new EndpointStatusBlockCollection(false);
                if (collection != null)
                {
                   	string indexExpression = "";
                    if (indexExpression.Length > 0) 
                    {
                        AomCommonBase root = null;
                        AMSchema.Definition.IsIndexInInheritanceHierarchy("AM.EndpointStatusBlock", "", out root);
                        PropertyInfo idxProp = typeof(EndpointStatusBlock).GetProperty("");
                        collection.Indexes[""] = new AomIndex("", idxProp.PropertyType, (IAomArray)collection, root);
				        collection.m_indexProperty = indexExpression;
                    }
                }
            }
            
            if (collection == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlockCollection");
            }

            // reset the object
            collection.Reset();

			return collection;
        }


	    /// <summary>
	    /// Factory method for creating new instances of EndpointStatusBlockCollection.
	    /// </summary>
	    /// <returns>The new instance that was created.</returns>
	    public static EndpointStatusBlockCollection ManufactureInstance(bool isViewArray) 
		{
		    EndpointStatusBlockCollection collection = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The caller's isViewArray is passed through to the subclass factory unchanged.
                collection = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{isViewArray}) as EndpointStatusBlockCollection;
                if (collection == null)
                {
                }
            }
            else
            {
			    collection = new EndpointStatusBlockCollection(isViewArray);
            }
            
            if (collection == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlockCollection");
            }

            // reset the object
            collection.Reset();

			return collection;
		}


        /// <summary>
		/// Factory method to manufacture the right type of instance given the low-level XML name.
        /// This is used by the base class to auto-magically create objects when needed. 
		/// </summary>
		/// <returns>The new instance that was created.</returns>
        protected override AomObjectBase ManufactureElementInstance()
       	{
           	// Elements created by the base class come from the block factory, so the subclass hook
           	// also applies to them.
           	return EndpointStatusBlock.ManufactureInstance();
        }


        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            [DebuggerStepThrough]
            get { return "AM.EndpointStatusBlockCollection"; }
        }


        [System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            [DebuggerStepThrough]
            get { return AMSchema.Definition; }
        }


        public EndpointStatusBlock this[int index]
        {
            [DebuggerStepThrough]
            get { return m_collection[index]; }
            [DebuggerStepThrough]
            set { m_collection[index] = value; }
        }


        /// <summary>
        /// (Provided in Aom base class override) Returns an XML representation of an instance of this class.
        /// </summary>
        public override string ToString() {
            return base.Xml;
        }

		/// <summary>
        /// The static schema class name of the class.  This is the property that you need to use
        /// in the constructor for the ManufacturedClasses attribute of an ExtendindAomArray.
		/// </summary>	
		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlockCollection";
    }

    #endregion

    #region EndpointStatusReport

    /// <summary>
    /// Class: EndpointStatusReport
    /// </summary>
    [Serializable]
    [AomXmlClass(FullyQualifiedName = "AM.EndpointStatusReport")]
    public class EndpointStatusReport: AomObject 
    {
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        public const string SourceSchemaName = "Source";
        public const string TimestampSchemaName = "Timestamp";
        public const string StatusesSchemaName = "Statuses";

        /// <summary>
        /// Protected constructor - required by the generator for inheritance support.
        /// Use ManufactureInstance() method to create instances of this class.
        /// </summary>
        protected EndpointStatusReport()
        {

        }

        /// <summary>
        /// Factory method for creating new instances of the EndpointStatusReport class.
        /// </summary>
        /// <returns>The instance that was created</returns>
        public static EndpointStatusReport ManufactureInstance()
        {
            EndpointStatusReport instance = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as EndpointStatusReport;
            }
            else
            {
            	instance = new EndpointStatusReport();
            }

            if (instance == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReport");
            }

            // reset the object
            instance.Reset();

            return instance;
        }


        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            [DebuggerStepThrough]
            get { return "AM.EndpointStatusReport"; }
        }


        [System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            [DebuggerStepThrough]
            get { return AMSchema.Definition; }
        }


        [AomXmlAttribute]
        public string Source
        {
            [System.Diagnostics.DebuggerHidden()]
            get
            {
                object columnValue;
                if (m_attributes.TryGetValue(SourceSchemaName, out columnValue))
                {
                    return System.Convert.ToString(columnValue);
                }
                else
                {
                    // we don't have a value, get the default from the schema definition
                    AomAttribute reflectedAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Source", out reflectedAttribute))
                    {
                        return System.Convert.ToString(reflectedAttribute.Default);
                    }
                    else
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusReport.Source' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
    
            [System.Diagnostics.DebuggerHidden()]
            set
            {
            // a non-null value is always assigned
            bool isDefault = false;

            // see if the attribute value has not been set.
            object oldvalue;
            if (! m_attributes.TryGetValue(SourceSchemaName, out oldvalue))
            {    
                // if we don't have a value, get the default from the schema definition and use this as the old value
                AomAttribute reflectedAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Source", out reflectedAttribute))
                {
                    oldvalue = System.Convert.ToString(reflectedAttribute.Default);
                    isDefault = true;
                }
            }
 
            PropertyArgs attrArgs = new PropertyArgs(this, SourceSchemaName, true, value, oldvalue, isDefault);
            base.OnChanging(this, attrArgs);
        
            m_attributes[SourceSchemaName] = value;
        
            // start a new transaction
            Manager manager = TransactionManager;
			try
			{
				if (manager != null) 
					manager.BeginTransaction();

				attrArgs.Type = Action.Modified;
				base.OnChanged(this, attrArgs);
                base.OnPropertyChanged(SourceSchemaName);

				if (manager != null) 
					manager.Commit();
			}
			catch (Exception e)
			{
			    if (e is AomBusinessRuleViolationException)
				{
					if (manager!=null) 
						manager.Undo();
				}
				else
				{
					if (manager != null) 
						manager.Rollback();
				}

				throw e;
			}            
            }
        }


        [AomXmlAttribute]
        public string Timestamp
        {
            [System.Diagnostics.DebuggerHidden()]
            get
            {
                object columnValue;
                if (m_attributes.TryGetValue(TimestampSchemaName, out columnValue))
                {
                    return System.Convert.ToString(columnValue);
                }
                else
                {
                    // we don't have a value, get the default from the schema definition
                    AomAttribute reflectedAttribute;
                    if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Timestamp", out reflectedAttribute))
                    {
                        return System.Convert.ToString(reflectedAttribute.Default);
                    }
                    else
                        throw new System.ApplicationException("ERROR: The attribute 'AM.EndpointStatusReport.Timestamp' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
                }
            }
    
            [System.Diagnostics.DebuggerHidden()]
            set
            {
            // a non-null value is always assigned
            bool isDefault = false;

            // see if the attribute value has not been set.
            object oldvalue;
            if (! m_attributes.TryGetValue(TimestampSchemaName, out oldvalue))
            {    
                // if we don't have a value, get the default from the schema definition and use this as the old value
                AomAttribute reflectedAttribute;
                if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusReport.Timestamp", out reflectedAttribute))
                {
                    oldvalue = System.Convert.ToString(reflectedAttribute.Default);
                    isDefault = true;
                }
            }
 
            PropertyArgs attrArgs = new PropertyArgs(this, TimestampSchemaName, true, value, oldvalue, isDefault);
            base.OnChanging(this, attrArgs);
        
            m_attributes[TimestampSchemaName] = value;
        
            // start a new transaction
            Manager manager = TransactionManager;
			try
			{
				if (manager != null) 
					manager.BeginTransaction();

				attrArgs.Type = Action.Modified;
				base.OnChanged(this, attrArgs);
                base.OnPropertyChanged(TimestampSchemaName);

				if (manager != null) 
					manager.Commit();
			}
			catch (Exception e)
			{
			    if (e is AomBusinessRuleViolationException)
				{
					if (manager!=null) 
						manager.Undo();
				}
				else
				{
					if (manager != null) 
						manager.Rollback();
				}

				throw e;
			}            
            }
        }


        [AomXmlObject]
        [Browsable(false)]
        public EndpointStatusBlockCollection Statuses
        {
            [System.Diagnostics.DebuggerHidden()]
            get
            {
                // use the cached object if we have a it
                object obj;
                // Statuses is created on first read and cached. Repeated reads return the same
                // collection, so items added through the getter are kept.
                if (m_objects.TryGetValue(StatusesSchemaName, out obj))
                {
                    return (EndpointStatusBlockCollection)obj;
                }
        
                // else manufacture the sub-object and return it to the user                
                EndpointStatusBlockCollection obj2 = EndpointStatusBlockCollection.ManufactureInstance();
                if (obj2 != null)
                {
                    m_objects[StatusesSchemaName] = obj2;
                    // The new collection is subscribed at creation so that changes inside it reach
                    // this report's listeners.
                    SubscribeToChildObject(StatusesSchemaName, obj2);
                }
                
                return obj2;
            }
    
            [System.Diagnostics.DebuggerHidden()]
            set
            {
            // cannot assign an object that is already owned
            if (value != null && value.IsOwned)
            {
                throw new AomObjectAlreadyOwnedException();
            }
            
            // retrieve the old object for the event args
            object oldvalue;
            bool isDefault = false;
            m_objects.TryGetValue(StatusesSchemaName, out oldvalue);
            
            // check if we are assigning the first value
            isDefault = IsObjectNull(StatusesSchemaName); 
                
            PropertyArgs objArgs = new PropertyArgs(this, StatusesSchemaName, true, value, oldvalue, isDefault);
            base.OnChanging(this, objArgs);

            // unsubscribe the old value
            if (oldvalue != null)
            {
                UnsubscribeFromChildObject(StatusesSchemaName);
            }
            
            // save the new value
            m_objects[StatusesSchemaName] = value;
            // Assigning null removes the entry, so the next read of Statuses manufactures a fresh
            // empty collection rather than returning null.
            if (value == null)
            {
                m_objects.Remove(StatusesSchemaName);
            }
    
    
            // subscribe to the new value
            if (value != null)
                SubscribeToChildObject(StatusesSchemaName, value);
    
            // start a new transaction
            Manager manager2 = TransactionManager;
			// The changed event and transaction follow the same Undo or Rollback rule as the
			// attribute setters. The new collection is already stored and subscribed when they
			// run.
			try
			{
				if (manager2 != null) 
					manager2.BeginTransaction();


                objArgs.Type = Action.Modified;
                base.OnChanged(this, objArgs);
                base.OnPropertyChanged(StatusesSchemaName);

				if (manager2 != null) 
					manager2.Commit();
			}
			catch (Exception e)
			{
			    if (e is AomBusinessRuleViolationException)
				{
					if (manager2!=null) 
						manager2.Undo();
				}
				else
				{
					if (manager2 != null) 
						manager2.Rollback();
				}

				throw e;
			}
            }
        }


        /// <summary>
        /// (Provided in Aom base class override) Returns an XML representation of an instance of this class.
        /// </summary>
        public override string ToString() {
            return base.Xml;
        }


		/// <summary>
        /// The static schema class name of the class.  This is the property that you need to use
        /// in the constructor for the ManufacturedClasses attribute of an ExtendindAomArray.
		/// </summary>	
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReport";
    }

    #endregion

    #region EndpointStatusReportDictionary

    /// <summary>
    /// EndpointStatusReportDictionary: Class which represents a list of EndpointStatusReport
    /// </summary>
    [Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.EndpointStatusReportDictionary")]
    public class EndpointStatusReportDictionary: AomMap<String, EndpointStatusReport> 
    {
        public static Assembly SubClassAssembly;
        public static string SubClassName;

        /// <summary>
        /// This is the next number substituted into NamingServicePattern. It is reset to 1 and only
        /// ever increases between resets.
        /// </summary>
        protected ulong NamingServiceCounter;

        /// <summary>
        /// Protected constructor - required by the generator for inheritance support.
        /// Use ManufactureInstance() method to create instances of this class.
        /// </summary>
        /// <remarks>Initialize the collection and set the key attribute name to allow the object to be easily accessed by name in C#.</remarks>
        protected EndpointStatusReportDictionary(): base()
        {
			// The map key is the report's Source property. SetKeyProperty and GetKeyProperty below
			// read and write that same property.
			base.SetKey("Source");
        }


        /// <summary>
        /// Writing the key goes through the Source setter, so a key change raises the same changing
        /// and changed events and runs the same transaction as a direct assignment.
        /// </summary>
        protected override void SetKeyProperty(AomObjectBase o, Object value)
        {
            ((EndpointStatusReport)o).Source = (string)value;
        }


        protected override Object GetKeyProperty(AomObjectBase o)
        {
            return ((EndpointStatusReport)o).Source;
        }


        protected override AomObjectBase ManufactureElementInstance()
        {
            // Reports created by the map come from the report factory, so the subclass hook also
            // applies to them.
            return EndpointStatusReport.ManufactureInstance();
        }


         /// <summary>
        /// Construct a new object and initialize the collection 
        /// </summary>
        /// <params name="theComparer">Specifies the equality comparer to use for the dictionary. This allows you use dictionaries that are case in-senstive or culture specific in their ordering.
        /// For example: <c>StringComparer.InvariantCultureIgnoreCase</c> will construct a case in-senstive dictionary.</param>
		/// <remarks>Initialize the collection and set the key attribute name to allow the object to be easily accessed by name in C#.</remarks>
        public EndpointStatusReportDictionary(System.Collections.Generic.IEqualityComparer<String> theComparer): base(theComparer)
        {
			base.SetKey("Source");
        }


		/// <summary>
        /// Factory method for creating new instances of the EndpointStatusReportDictionary class.
		/// </summary>
		/// <returns>The instance that was created</returns>
		public static EndpointStatusReportDictionary ManufactureInstance()
		{
		    EndpointStatusReportDictionary dict = null;
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                Type type = SubClassAssembly.GetType(SubClassName);
                // The subclass type's static ManufactureInstance is invoked with one bool
                // argument, so it must accept that signature. A result that is not an
                // EndpointStatusReportDictionary becomes null and is rejected below.
                dict = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as EndpointStatusReportDictionary;
            }
            else
            {
			    // Keys are compared ignoring case with the invariant culture, so "PC1" and "pc1"
			    // address the same report and cannot both be present. This comparer applies only
			    // on this path. An instance made through the subclass hook gets whatever comparer
			    // its own factory sets.
			    dict = new EndpointStatusReportDictionary(StringComparer.InvariantCultureIgnoreCase);        
            }
            
            if (dict == null)
            {
                throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusReportDictionary");
            }

            // reset the object
            dict.Reset();
            
            // by default we make the dictionary not sorted
            AomArray<EndpointStatusReport> arrayView = AomArray<EndpointStatusReport>.ManufactureInstance(true);
            // The array view is attached after Reset, so the reset does not clear it. The view is
            // created as a view array (true).
            dict.ArrayView = arrayView;
			
		    return dict;
		}


        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName
        {
            [DebuggerStepThrough]
            get { return "AM.EndpointStatusReportDictionary"; }
        }


        [System.ComponentModel.Category("Aom Schema Definition")]
        public override Definition AomSchemaDefinition
        {
            [DebuggerStepThrough]
            get { return AMSchema.Definition; }
        }


        /// <summary>
        /// Numbering restarts at 1 on reset, so the first generated key after a reset is "New Item
        /// (1)" unless that key is taken.
        /// </summary>
        protected override void ResetNamingServiceCounter()
        {
            NamingServiceCounter = 1;
        }


        /// <summary>
        /// Builds a key for an entry added without a Source. The counter replaces "*" in the
        /// pattern, so with the counter at 1 the first try is "New Item (1)". While that key is
        /// already in the map, AomMapNamingServiceString.Next produces another candidate and the
        /// counter advances. The counter also advances after a free key is found, so the next call
        /// starts past the key just returned.
        /// </summary>
        protected override string NextKey()
        {
            // The "*" in the pattern is replaced by the counter, for example "New Item (3)" when
            // the counter is 3.
            String nextValue = NamingServicePattern;
            nextValue = nextValue.Replace("*", NamingServiceCounter.ToString());

            while (m_collection.ContainsKey(nextValue))
            {
                nextValue = AomMapNamingServiceString.Next(nextValue, NamingServicePattern);
                NamingServiceCounter++;
            }

            NamingServiceCounter++;
            return nextValue;
        }

        
        /// <summary>
        /// (Provided in Aom base class override) Returns an XML representation of an instance of this class.
        /// </summary>
        public override string ToString() {
            return base.Xml;
        }

		/// <summary>
        /// The static schema class name of the class. This is the property that you need to use
        /// in the constructor for the ManufacturedClasses attribute of an ExtendindAomArray.
		/// </summary>	
		public static string AomStaticSchemaClassName = "AM.EndpointStatusReportDictionary";

        /// <summary>
        /// This pattern will be used by the naming service which is invoked when the user adds a new key into the dictionary and no key is supplied.
        /// </summary>
		public static String NamingServicePattern = "New Item (*)";
    }

    #endregion

	#region EndpointStatusType

    /// <summary>
    /// Type representing enumeration AM.EndpointStatusType
    /// </summary>
    public enum EndpointStatusType 
    {
        ConnectionStatus = 0,
        RulesAnalyzerLoggingStatus = 1,
        EpaApplicationUsageStatus = 2,
        EpaInstalledAppsStatus = 3,
        AgentRunning = 4,
        AgentLicensed = 5,
        AgentVersion = 6,
        AgentUptime = 7
    }


    /// <summary>
    /// Helper class for AM.EndpointStatusType
    /// </summary>
    public class EndpointStatusTypeHelpers
    {
        /// <summary>
        /// This list has to match the enum members exactly. A new member added to
        /// EndpointStatusType without its number here would fail IsValid, and the StatusType setter
        /// would then reject it.
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|4|5|6|7|";
        public static string AllowedValuesDescription = "|0 (ConnectionStatus)|1 (RulesAnalyzerLoggingStatus)|2 (EpaApplicationUsageStatus)|3 (EpaInstalledAppsStatus)|4 (AgentRunning)|5 (AgentLicensed)|6 (AgentVersion)|7 (AgentUptime)|";

        /// <summary>
        /// Checks whether the value of EndpointStatusType is valid
        /// </summary>
        /// <params name="theValue">The value to check</params>
        public static bool IsValid(EndpointStatusType theValue)
        {
            // The number is wrapped in bars so that only a whole entry matches. For example, 1
            // becomes "|1|" and is found, but 12 becomes "|12|" and is rejected even though "1"
            // and "2" appear in the list.
            string theMatch = "|" + Convert.ToInt32(theValue) + "|";
            if (EndpointStatusTypeHelpers.AllowedValues.IndexOf(theMatch) == -1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Gets the description of value EndpointStatusType
        /// </summary>
        /// <params name="theValue">The value to check</params>
        public static string GetDescriptionOf(EndpointStatusType theValue)
        {
            // check that the value exists, otherwise throw an exception
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }
            
            // This returns the member name (AgentUptime gives "AgentUptime"), not the numbered
            // text in AllowedValuesDescription. Invalid values throw before this line, so the
            // result is never a bare number.
            return Convert.ToString(theValue);
        }
    }

    #endregion

}
