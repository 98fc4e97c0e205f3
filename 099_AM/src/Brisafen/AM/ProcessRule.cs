using System;
using System.Collections.Generic;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

namespace Brisafen.AM
{
	[global::System.Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.ProcessRule")]
	public  class ProcessRule : Rule
	{
    static public new Assembly SubClassAssembly = null;
    static public new string   SubClassName = null;
    static public new string   AomStaticSchemaClassName = "AM.ProcessRule";
    
    #region Constants
      public const string FileProcessItemsSchemaName = "FileProcessItems";
			public const string SignatureProcessItemsSchemaName = "SignatureProcessItems";
		#endregion
			
		#region Constructor
			protected ProcessRule()
			{
			}
			
			/// <summary>
			/// Builds a ProcessRule, using the subclass named by SubClassAssembly and SubClassName
			/// when both are set, and a plain ProcessRule otherwise. The result is always Reset
			/// before it is returned.
			/// </summary>
			static public new ProcessRule ManufactureInstance()
			{
				ProcessRule instance = null;
				// Check if we have a dynamic subclass of ProcessRule, if we do use that, else just use an AM.ProcessRule
				if (ProcessRule.SubClassAssembly != null && ProcessRule.SubClassName != null && ProcessRule.SubClassName.Length > 0)
				{
					// If SubClassName is not found in SubClassAssembly, GetType returns null and
					// the next line throws a NullReferenceException, not the
					// AomApplicationException below.
					Type myType = ProcessRule.SubClassAssembly.GetType(ProcessRule.SubClassName);
					// The subclass must have a static, parameterless ManufactureInstance that
					// returns a ProcessRule. Any other return type gives null here and leads to
					// the throw below.
					instance = myType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as ProcessRule;
					if (instance == null)
					{
						// Do Nothing:
						// We let the code generator auto-generate any required dependancies using the InvokeMemberMethod
						// Doing this, so that we ensure that all dependancies are generated
						// Else the require code may not be generated, and we would have to add more complexity to the code generator
						// Just to ensure that the code generates 
					}
				}
				else
				{
					instance = new ProcessRule();
				}
				// This is reached only through the subclass path, since the plain constructor
				// cannot give null.
				if (instance == null)
				{
					// "ERROR: Failed to create an instance of class ProcessRule"
					throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRule");
				}

				// Reset is applied to both the subclass and the plain instance, so every caller
				// gets an object in its reset state.
				instance.Reset();

				return instance;
			}
		#endregion

		#region Schema
			[global::System.ComponentModel.Category("Aom Schema Definition")]
			public override string AomSchemaClassName 
			{ 
				get { return "AM.ProcessRule"; } 
			}
			[global::System.ComponentModel.Category("Aom Schema Definition")]
    	public override Definition  AomSchemaDefinition 
    	{ 
    		get { return AMSchema.Definition; } 
    	}
		#endregion

		#region Properties
      #region FileProcessItems

      // AM.ProcessRule.FileProcessItems AomXmlObject instance.
      [AomXmlObject]
      [global::System.ComponentModel.Browsable(false)]
      public new FileCollection FileProcessItems	
      {
        // The collection is created on first read, cached and subscribed to. Later reads return
        // the same instance, so a rule never returns a null FileProcessItems unless
        // ManufactureInstance gives null.
        get 
        { 
        	object val;
        	
        	// Have we ever cached the object ?
					if (m_objects.TryGetValue(FileProcessItemsSchemaName, out val))
					{
						// Yes, return the cached object
						return (FileCollection)val;
					}
					
					// Manufacture the object
					FileCollection objectCache = FileCollection.ManufactureInstance();
					
					// Did we manufacture it ?
					if (objectCache != null)
					{
						// Yes, cache the object now for performance
						m_objects[FileProcessItemsSchemaName] = objectCache;
						
						// Subscribe
    				SubscribeToChildObject(FileProcessItemsSchemaName, objectCache);
					}
					
          return objectCache;
        }
      	
        set 
        {     										
    			// An object that already has an owner cannot be attached here, because one child
    			// may belong to only one parent.
    			if (value != null && value.IsOwned)
    			{
    				throw new AomObjectAlreadyOwnedException();
    			}
    			
        	object current;
        	bool isDefault = false;
        	m_objects.TryGetValue(FileProcessItemsSchemaName, out current);
					// isDefault is read before the new value is stored, so the event args show
					// whether the old slot was empty.
					isDefault = base.IsObjectNull(FileProcessItemsSchemaName);
        	
					// Set up the event arg class
		    	PropertyArgs pa = new PropertyArgs(this, FileProcessItemsSchemaName, true, value, current, isDefault);
		    	// OnChanging runs before any state changes. If a handler throws, the old
		    	// collection stays in place and is still subscribed.
		    	OnChanging(this, pa);
		    	
					// Is the current object not null ?
        	if (current != null)
        	{     		
        		// Unsubscribe from events
						UnsubscribeFromChildObject(FileProcessItemsSchemaName);
        	}
        	
					// Set the object
					m_objects[FileProcessItemsSchemaName] = value;
					
        	// Null removes the entry rather than caching null. The next read then makes and
        	// subscribes a fresh empty collection.
        	if (value == null)
        	{     		
        		m_objects.Remove(FileProcessItemsSchemaName);
        	}
					
					// Is the new object not null ?
        	if (value != null)
        	{     		
        		// Subscribe to events
    				SubscribeToChildObject(FileProcessItemsSchemaName, value);
        	}
        	
        	// The new value is already stored when the transaction starts. Only the Changed and
        	// PropertyChanged notifications run inside it, and Undo or Rollback through the
        	// manager is what reverses the change.
        	Manager transactionManager = TransactionManager;
        	
        	try
    			{				
	    			// Start the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.BeginTransaction();
					}
						    	
		    	// The same args object that went to OnChanging is sent again as a Refresh.
		    	pa.Type = ValroTro.Aom.Events.Action.Refresh;
		    	OnChanged(this, pa);

		    	OnPropertyChanged(FileProcessItemsSchemaName);
		    	
		    	// Complete the transaction
    			if (transactionManager != null)
	    		{
						transactionManager.Commit();
					}
					}
				catch (Exception ex)
				{
					// Is this a business rule violation ?
					if (ex is AomBusinessRuleViolationException)
					{
						// Yes, undo the transaction
    					if (transactionManager != null)
	    				{
							// A business rule violation is undone, while any other failure is
							// rolled back. In both cases the exception is thrown again to the
							// caller.
							transactionManager.Undo();
						}
					}
					else
					{
	    				if (transactionManager != null)
	    				{
							// Fix any damage
							transactionManager.Rollback();
						}
					}
	    							
					// Rethrow
					throw ex;
				}
        }
      } // end of get/set
      #endregion

      #region SignatureProcessItems

      // AM.ProcessRule.SignatureProcessItems AomXmlObject instance.
      [AomXmlObject]
      [global::System.ComponentModel.Browsable(false)]
      public new SignatureFileCollection SignatureProcessItems	
      {
        // Created on first read and cached, the same way as FileProcessItems, under its own key.
        get 
        { 
        	object val;
        	
        	// Have we ever cached the object ?
					if (m_objects.TryGetValue(SignatureProcessItemsSchemaName, out val))
					{
						// Yes, return the cached object
						return (SignatureFileCollection)val;
					}
					
					// Manufacture the object
					SignatureFileCollection objectCache = SignatureFileCollection.ManufactureInstance();
					
					// Did we manufacture it ?
					if (objectCache != null)
					{
						// Yes, cache the object now for performance
						m_objects[SignatureProcessItemsSchemaName] = objectCache;
						
						// Subscribe
    				SubscribeToChildObject(SignatureProcessItemsSchemaName, objectCache);
					}
					
          return objectCache;
        }
      	
        set 
        {     										
    			// An object that already has an owner is rejected, as in the FileProcessItems
    			// setter.
    			if (value != null && value.IsOwned)
    			{
    				throw new AomObjectAlreadyOwnedException();
    			}
    			
        	object current;
        	bool isDefault = false;
        	m_objects.TryGetValue(SignatureProcessItemsSchemaName, out current);
					isDefault = base.IsObjectNull(SignatureProcessItemsSchemaName);
        	
					// Set up the event arg class
		    	PropertyArgs pa = new PropertyArgs(this, SignatureProcessItemsSchemaName, true, value, current, isDefault);
		    	OnChanging(this, pa);
		    	
					// Is the current object not null ?
        	if (current != null)
        	{     		
        		// Unsubscribe from events
						UnsubscribeFromChildObject(SignatureProcessItemsSchemaName);
        	}
        	
					// Set the object
					m_objects[SignatureProcessItemsSchemaName] = value;
					
        	// Null removes the cached entry, so the next read makes a new empty collection.
        	if (value == null)
        	{     		
        		m_objects.Remove(SignatureProcessItemsSchemaName);
        	}
					
					// Is the new object not null ?
        	if (value != null)
        	{     		
        		// Subscribe to events
    				SubscribeToChildObject(SignatureProcessItemsSchemaName, value);
        	}
        	
        	// The store and the subscription happen before the transaction. Only the notifications
        	// run inside it.
        	Manager transactionManager = TransactionManager;
        	
        	try
    			{				
	    			// Start the transaction
    				if (transactionManager != null)
	    			{
						transactionManager.BeginTransaction();
					}
						    	
		    	pa.Type = ValroTro.Aom.Events.Action.Refresh;
		    	OnChanged(this, pa);

		    	OnPropertyChanged(SignatureProcessItemsSchemaName);
		    	
		    	// Complete the transaction
    			if (transactionManager != null)
	    		{
						transactionManager.Commit();
					}
					}
				catch (Exception ex)
				{
					// Is this a business rule violation ?
					if (ex is AomBusinessRuleViolationException)
					{
						// Yes, undo the transaction
    					if (transactionManager != null)
	    				{
							// A business rule violation is undone and any other exception is
							// rolled back. The exception is always thrown again.
							transactionManager.Undo();
						}
					}
					else
					{
	    				if (transactionManager != null)
	    				{
							// Fix any damage
							transactionManager.Rollback();
						}
					}
	    							
					// Rethrow
					throw ex;
				}
        }
      } // end of get/set
      #endregion

    #region ToString
      public override string ToString()
      {
        // The text form is the object's XML, not a short name.
        return Xml;
      }
    #endregion  
		#endregion  
	}
} // End of namespace // AM
