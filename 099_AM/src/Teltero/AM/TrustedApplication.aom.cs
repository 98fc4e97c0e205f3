/*
 * Defines a record for an application entry with three text attributes (FileName, Hash and
 * Description) and three child collections of files, folders and drives. Instances are created
 * through ManufactureInstance, which may redirect to a named subclass and always ends with Reset.
 * Text values live in the base attribute dictionary and fall back to schema defaults. The child
 * collections live in the object dictionary, are created the first time they are read, and are
 * subscribed to so the parent tracks them. Every setter raises OnChanging before it stores
 * anything, then raises OnChanged and OnPropertyChanged inside a transaction when a transaction
 * manager is present.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;

namespace Teltero.AM
{
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.TrustedApplication" )]
	public class TrustedApplication : AomObject
	{
	
		
		// The assembly containing the class that should be instanciated when calling [ManufactureInstance]
		public static System.Reflection.Assembly SubClassAssembly;
	
		// The actual class that should be instanciated when calling [ManufactureInstance]
		public static string SubClassName;
		
		// Constructor
	    protected TrustedApplication() : base()
	    {
	    }
	
	
	
	    /// <summary>
	    /// Uses the same creation path as the other record types: it redirects to SubClassName in
	    /// SubClassAssembly only when both are set and the name is non-empty, and otherwise
	    /// constructs directly.
	    /// </summary>
	    public static TrustedApplication ManufactureInstance()
	    {
		
		    TrustedApplication objectInstance = null;
			
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				
				// A subclass factory that returns something other than a TrustedApplication yields
				// null from the cast and triggers the exception below.
				objectInstance = type.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as TrustedApplication;
			}
			else
			{
		    	objectInstance = new TrustedApplication();
			}

			if( objectInstance == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TrustedApplication" );
			}
            
            // Reset is applied to every instance returned, including redirected ones.
            objectInstance.Reset();
            
            return objectInstance;
        }

		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.TrustedApplication";
			}
		}

		[Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		
		
				// static schema class name
		public static string AomStaticSchemaClassName = "AM.TrustedApplication";
		
							/// The name of the attribute 'FileName' as it appears in the AOM schema
		public const string FileNameSchemaName = "FileName";
		[AomXmlAttribute()]
		public string FileName
		{
			get
			{
				object tempValue;
		        // Reads the stored value under the short name first, then the schema default under
		        // the class-qualified key; a stored null reads back as an empty string, because
		        // Convert.ToString of a null object gives String.Empty.
		        if( m_attributes.TryGetValue( FileNameSchemaName, out tempValue ) )
		        {
		            return Convert.ToString( tempValue );
		        }
		        
		        AomAttribute aomAttribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedApplication.FileName", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );			
				}

		        throw new System.ApplicationException( "ERROR: The attribute '" + "AM.TrustedApplication.FileName" + "' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		    set
		    {
				// get old value
				
				 object oldValue;
				
				bool isDefault = false;
				// Without a stored value, the schema default is reported as the old value and
				// isDefault becomes true.
				if( !m_attributes.TryGetValue( FileNameSchemaName, out oldValue ) )
				{
					AomAttribute aomAttribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedApplication.FileName", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isDefault = true;
					}
				}

		
				// The event carries the new value, the previous value (or default) and the
				// isDefault flag, so listeners can compare before and after.
				PropertyArgs eventarg = new PropertyArgs( this, FileNameSchemaName, true, value, oldValue, isDefault );

				// OnChanging fires before the dictionary write, so an exception here cancels the
				// change with nothing stored.
				OnChanging( this, eventarg );

				// all values are stored scalar types
				m_attributes[ FileNameSchemaName ] = value;

				// By this point the new text is already stored; the transaction only wraps
				// OnChanged and OnPropertyChanged, and restoring the old text after a failure
				// depends on Undo or Rollback.
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				
				try
				{
					if( manager != null )
					{
						manager.BeginTransaction();
					}
		
					eventarg.Type = ValroTro.Aom.Events.Action.Modify;
		
					OnChanged( this, eventarg );
		
					OnPropertyChanged( FileNameSchemaName );
						
					if( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception ex )
				{
					// Business-rule violations are undone and other failures rolled back, then
					// rethrown; without a manager the exception still reaches the caller and the
					// new value stays stored.
					if( ex is AomBusinessRuleViolationException )
					{
						if( manager != null )
						{
							manager.Undo();
						}
					}
					
					else
					{
						if( manager != null )
						{
							manager.Rollback();
						}
					}
					
					throw ex;
				}
			}
		}
					/// The name of the attribute 'Hash' as it appears in the AOM schema
		public const string HashSchemaName = "Hash";
		/// <summary>
		/// Same pattern as FileName; any string, including null, is accepted without a length or
		/// format check.
		/// </summary>
		[AomXmlAttribute()]
		public string Hash
		{
			get
			{
				object tempValue;
		        if( m_attributes.TryGetValue( HashSchemaName, out tempValue ) )
		        {
		            return Convert.ToString( tempValue );
		        }
		        
		        AomAttribute aomAttribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedApplication.Hash", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );			
				}

		        throw new System.ApplicationException( "ERROR: The attribute '" + "AM.TrustedApplication.Hash" + "' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		    set
		    {
				// get old value
				
				 object oldValue;
				
				bool isDefault = false;
				if( !m_attributes.TryGetValue( HashSchemaName, out oldValue ) )
				{
					AomAttribute aomAttribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedApplication.Hash", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isDefault = true;
					}
				}

		
				PropertyArgs eventarg = new PropertyArgs( this, HashSchemaName, true, value, oldValue, isDefault );

				// As with FileName, listeners see the change before it is stored and can stop it
				// by throwing.
				OnChanging( this, eventarg );

				// all values are stored scalar types
				m_attributes[ HashSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				
				try
				{
					if( manager != null )
					{
						manager.BeginTransaction();
					}
		
					eventarg.Type = ValroTro.Aom.Events.Action.Modify;
		
					OnChanged( this, eventarg );
		
					OnPropertyChanged( HashSchemaName );
						
					if( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception ex )
				{
					if( ex is AomBusinessRuleViolationException )
					{
						if( manager != null )
						{
							manager.Undo();
						}
					}
					
					else
					{
						if( manager != null )
						{
							manager.Rollback();
						}
					}
					
					throw ex;
				}
			}
		}
					/// The name of the attribute 'Description' as it appears in the AOM schema
		public const string DescriptionSchemaName = "Description";
		/// <summary>
		/// Follows the same lookup, default and event sequence as the other text attributes, with
		/// no validation of the text.
		/// </summary>
		[AomXmlAttribute()]
		public string Description
		{
			get
			{
				object tempValue;
		        if( m_attributes.TryGetValue( DescriptionSchemaName, out tempValue ) )
		        {
		            return Convert.ToString( tempValue );
		        }
		        
		        AomAttribute aomAttribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedApplication.Description", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );			
				}

		        throw new System.ApplicationException( "ERROR: The attribute '" + "AM.TrustedApplication.Description" + "' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
		    set
		    {
				// get old value
				
				 object oldValue;
				
				bool isDefault = false;
				if( !m_attributes.TryGetValue( DescriptionSchemaName, out oldValue ) )
				{
					AomAttribute aomAttribute;
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedApplication.Description", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isDefault = true;
					}
				}

		
				PropertyArgs eventarg = new PropertyArgs( this, DescriptionSchemaName, true, value, oldValue, isDefault );

				OnChanging( this, eventarg );

				// all values are stored scalar types
				m_attributes[ DescriptionSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager manager = TransactionManager;
				
				try
				{
					if( manager != null )
					{
						manager.BeginTransaction();
					}
		
					eventarg.Type = ValroTro.Aom.Events.Action.Modify;
		
					OnChanged( this, eventarg );
		
					OnPropertyChanged( DescriptionSchemaName );
						
					if( manager != null )
					{
						manager.Commit();
					}
				}
				catch( Exception ex )
				{
					// Same recovery split as the other setters: Undo for business-rule violations,
					// Rollback for anything else.
					if( ex is AomBusinessRuleViolationException )
					{
						if( manager != null )
						{
							manager.Undo();
						}
					}
					
					else
					{
						if( manager != null )
						{
							manager.Rollback();
						}
					}
					
					throw ex;
				}
			}
		}
					/// The name of the object 'AccessibleFiles' as it appears in the AOM schema
		public const string AccessibleFilesSchemaName = "AccessibleFiles";
		/// <summary>
		/// Child collection stored in the object dictionary rather than the attribute dictionary;
		/// the getter never returns a cached null because a null assignment removes the entry.
		/// </summary>
		[AomXmlObjectAttribute()]
		[Browsable( false )]
		public FileCollection AccessibleFiles
	    {
	        get
	        {
	            object tempValue;
	            if( m_objects.TryGetValue( AccessibleFilesSchemaName, out tempValue ) )
	            {
	                return ( FileCollection ) tempValue;
	            }
	            
	            // On the first read with nothing stored, a new collection is created, kept, and
	            // subscribed to, so later reads return that same instance.
	            FileCollection AccessibleFiles = FileCollection.ManufactureInstance();
	            
	            if( AccessibleFiles != null )
	            {
	                m_objects[ AccessibleFilesSchemaName ] = AccessibleFiles;

	                SubscribeToChildObject( AccessibleFilesSchemaName, AccessibleFiles );
	            }
	            
	            return ( FileCollection )AccessibleFiles;
	        }        

			set
			{
				// A collection already reporting IsOwned is refused before any event fires, so one
				// collection is not attached to two parents; null skips this check.
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}	
			
				// need the actual object here to send out the eventargs
				object oldValue;
				bool isDefault = false;

				// The previous collection, if any, is fetched so the event can carry the actual
				// object being replaced.
				m_objects.TryGetValue( AccessibleFilesSchemaName, out oldValue );

				// isDefault comes from IsObjectNull rather than from a schema default, because
				// child objects have no default value.
				isDefault = IsObjectNull( AccessibleFilesSchemaName );

		
				PropertyArgs eventarg = new PropertyArgs( this, AccessibleFilesSchemaName, true, value, oldValue, isDefault );

		        // OnChanging runs before the old collection is unsubscribed or replaced, so an
		        // exception here leaves the existing child attached.
		        OnChanging( this, eventarg );

                if( oldValue != null )
                {
                    // The old child is unsubscribed before the new one is stored, so the parent no
                    // longer tracks the replaced collection.
                    UnsubscribeFromChildObject( AccessibleFilesSchemaName );
                }

				m_objects[ AccessibleFilesSchemaName ] = value;

				// Assigning null removes the entry entirely, so the next read of the getter
				// creates and subscribes a fresh collection instead of returning null.
				if( value == null )
				{
					m_objects.Remove( AccessibleFilesSchemaName );
				}

                if( value != null )
                {
                    // The new collection is subscribed under the same schema name that the getter
                    // and unsubscribe use.
                    SubscribeToChildObject( AccessibleFilesSchemaName, value );
                }                
                				
				// The swap and the subscription changes happen before the transaction begins, so
				// reverting them after a failure is left to the manager's Undo or Rollback.
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

		        try
		        {
		            if( manager != null )
		            {
		                manager.BeginTransaction();
		            }
		
					eventarg.Type = ValroTro.Aom.Events.Action.Modify;		
                    
				    OnChanged( this, eventarg );

		            OnPropertyChanged( AccessibleFilesSchemaName );                
								
		            if( manager != null )
		            {
		                manager.Commit();
		            }
		        }
		        catch( Exception ex )
		        {
		            // Business-rule violations from OnChanged handlers are undone and other
		            // exceptions rolled back before rethrowing.
		            if( ex is AomBusinessRuleViolationException )
		            {
		                if( manager != null )
		                {
		                    manager.Undo();
		                }
		            }
		            
		            else
		            {
		                if( manager != null )
		                {
		                    manager.Rollback();
		                }
		            }
		            
		            throw ex;
		        }
		    }
		}
					/// The name of the object 'AccessibleFolders' as it appears in the AOM schema
		public const string AccessibleFoldersSchemaName = "AccessibleFolders";
		/// <summary>
		/// Same lazy-creation and ownership rules as AccessibleFiles, applied to a
		/// FolderCollection.
		/// </summary>
		[AomXmlObjectAttribute()]
		[Browsable( false )]
		public FolderCollection AccessibleFolders
	    {
	        get
	        {
	            object tempValue;
	            if( m_objects.TryGetValue( AccessibleFoldersSchemaName, out tempValue ) )
	            {
	                return ( FolderCollection ) tempValue;
	            }
	            
	            FolderCollection AccessibleFolders = FolderCollection.ManufactureInstance();
	            
	            if( AccessibleFolders != null )
	            {
	                m_objects[ AccessibleFoldersSchemaName ] = AccessibleFolders;

	                SubscribeToChildObject( AccessibleFoldersSchemaName, AccessibleFolders );
	            }
	            
	            return ( FolderCollection )AccessibleFolders;
	        }        

			set
			{
				// Refuses a folder collection that is already owned, before any event or state
				// change.
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}	
			
				// need the actual object here to send out the eventargs
				object oldValue;
				bool isDefault = false;

				m_objects.TryGetValue( AccessibleFoldersSchemaName, out oldValue );

				isDefault = IsObjectNull( AccessibleFoldersSchemaName );

		
				PropertyArgs eventarg = new PropertyArgs( this, AccessibleFoldersSchemaName, true, value, oldValue, isDefault );

		        OnChanging( this, eventarg );

                if( oldValue != null )
                {
                    UnsubscribeFromChildObject( AccessibleFoldersSchemaName );
                }

				m_objects[ AccessibleFoldersSchemaName ] = value;

				// A null assignment removes the folder entry, so the next read creates a new
				// collection.
				if( value == null )
				{
					m_objects.Remove( AccessibleFoldersSchemaName );
				}

                if( value != null )
                {
                    SubscribeToChildObject( AccessibleFoldersSchemaName, value );
                }                
                				
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

		        try
		        {
		            if( manager != null )
		            {
		                manager.BeginTransaction();
		            }
		
					eventarg.Type = ValroTro.Aom.Events.Action.Modify;		
                    
				    OnChanged( this, eventarg );

		            OnPropertyChanged( AccessibleFoldersSchemaName );                
								
		            if( manager != null )
		            {
		                manager.Commit();
		            }
		        }
		        catch( Exception ex )
		        {
		            if( ex is AomBusinessRuleViolationException )
		            {
		                if( manager != null )
		                {
		                    manager.Undo();
		                }
		            }
		            
		            else
		            {
		                if( manager != null )
		                {
		                    manager.Rollback();
		                }
		            }
		            
		            throw ex;
		        }
		    }
		}
					/// The name of the object 'AccessibleDrives' as it appears in the AOM schema
		public const string AccessibleDrivesSchemaName = "AccessibleDrives";
		/// <summary>
		/// Same lazy-creation and ownership rules as AccessibleFiles, applied to a DriveCollection.
		/// </summary>
		[AomXmlObjectAttribute()]
		[Browsable( false )]
		public DriveCollection AccessibleDrives
	    {
	        get
	        {
	            object tempValue;
	            if( m_objects.TryGetValue( AccessibleDrivesSchemaName, out tempValue ) )
	            {
	                return ( DriveCollection ) tempValue;
	            }
	            
	            DriveCollection AccessibleDrives = DriveCollection.ManufactureInstance();
	            
	            if( AccessibleDrives != null )
	            {
	                m_objects[ AccessibleDrivesSchemaName ] = AccessibleDrives;

	                SubscribeToChildObject( AccessibleDrivesSchemaName, AccessibleDrives );
	            }
	            
	            return ( DriveCollection )AccessibleDrives;
	        }        

			set
			{
				if( value != null && value.IsOwned )
				{
					throw new AomObjectAlreadyOwnedException();
				}	
			
				// need the actual object here to send out the eventargs
				object oldValue;
				bool isDefault = false;

				m_objects.TryGetValue( AccessibleDrivesSchemaName, out oldValue );

				isDefault = IsObjectNull( AccessibleDrivesSchemaName );

		
				PropertyArgs eventarg = new PropertyArgs( this, AccessibleDrivesSchemaName, true, value, oldValue, isDefault );

		        OnChanging( this, eventarg );

                // Unsubscribes the replaced drive collection before storing the new one, as in the
                // other child setters.
                if( oldValue != null )
                {
                    UnsubscribeFromChildObject( AccessibleDrivesSchemaName );
                }

				m_objects[ AccessibleDrivesSchemaName ] = value;

				if( value == null )
				{
					m_objects.Remove( AccessibleDrivesSchemaName );
				}

                if( value != null )
                {
                    SubscribeToChildObject( AccessibleDrivesSchemaName, value );
                }                
                				
				ValroTro.Aom.Transactions.Manager manager = TransactionManager;

		        try
		        {
		            if( manager != null )
		            {
		                manager.BeginTransaction();
		            }
		
					eventarg.Type = ValroTro.Aom.Events.Action.Modify;		
                    
				    OnChanged( this, eventarg );

		            OnPropertyChanged( AccessibleDrivesSchemaName );                
								
		            if( manager != null )
		            {
		                manager.Commit();
		            }
		        }
		        catch( Exception ex )
		        {
		            if( ex is AomBusinessRuleViolationException )
		            {
		                if( manager != null )
		                {
		                    manager.Undo();
		                }
		            }
		            
		            else
		            {
		                if( manager != null )
		                {
		                    manager.Rollback();
		                }
		            }
		            
		            throw ex;
		        }
		    }
		}
		
		
	    /// <summary>
	    /// Returns the base class's Xml form, including the attributes and child collections.
	    /// </summary>
	    public override string ToString()
	    {
            return Xml;
	    }							
	}
}
