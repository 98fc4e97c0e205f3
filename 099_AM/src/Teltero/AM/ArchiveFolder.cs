using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Linq;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions ;

namespace Teltero.AM
{
	#region Class ArchiveFolder
	/// <summary>
	/// Represents a single archive folder
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.ArchiveFolder")]
	public class ArchiveFolder : AomObject
	{
		
#region Class Members
		
		public static Assembly SubClassAssembly = null ;
		public static String SubClassName = null ;
		public static String AomStaticSchemaClassName = "AM.ArchiveFolder" ;
		public const string PathSchemaName = "Path" ;
#endregion
		
#region Constructors
		
		/// <summary>
		/// This constructor has the protected access modifier. For any new AomObjects, AomCollections, AomArrays or types inherited from these, the ManufactureInstance factory method of the class must be used.
		/// </summary>
		protected ArchiveFolder()
		{			
		}
  
		/// <summary>
		/// Factory method. For any new AomObjects, AomCollections, AomArrays or types inherited from these, the ManufactureInstance factory method of the class must be used.
		/// </summary>
		public static ArchiveFolder ManufactureInstance()
		{
			ArchiveFolder aomInstance = null ;
			
			//Create an instance of the super class, or the sub class if one has been set
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// Unlike the collection factories, this call passes no arguments, so the subclass
				// method must be parameterless.
				aomInstance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod,null, null, null) as ArchiveFolder ;

				//If the aomInstance is null, the instance of the AOM class cannot be created
				if(aomInstance == null)
				{					
				}
			}
			else
			{
				aomInstance = new ArchiveFolder() ;
			}
			
			//If the aomInstance is null, the instance of the AOM class cannot be created
			if(aomInstance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ArchiveFolder") ;
			}
            	
			// Reset runs on every manufactured instance, including one built by a subclass, before
			// it is returned.
			aomInstance.Reset();	//It is important to reset the manufactured instance.
			return aomInstance ;
		}
#endregion

#region Properties
		
		
#region AomSchemaClassName, AomSchemaDefinition, ... etc
		
		[Category("Aom Schema Definition")]
		public override String AomSchemaClassName
		{
			get { return AomStaticSchemaClassName ; }
		}
		
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get { return Teltero.AMSchema.Definition ; }
		}
#endregion
       
		
    
#region Properties...
		        
				
        /// <summary>
        /// Stored as an XML attribute under the name "Path"; when unset, the value comes from the
        /// static schema default.
        /// </summary>
        [AomXmlAttribute]
        public String Path
        {
			// A stored value wins over the schema default. If neither the stored value nor the
			// schema entry exists, reading throws instead of returning null.
			get 
			{
				//Obtain the attribute value
				object valueObject ;
				if (m_attributes.TryGetValue(PathSchemaName, out valueObject))
				{
                    return Convert.ToString(valueObject) ;
				}
				
				//If the attribute value is not set, obtain the default value from the schema
				ValroTro.Aom.Schema.Structures.AomAttribute aomAttribute ;
				if (Teltero.AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out aomAttribute))
				{
                    return Convert.ToString(aomAttribute.Default) ;
				}
				else
				{
					throw new System.ApplicationException("ERROR: The attribute 'AM.ArchiveFolder.Path' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			// Order matters here: the Changing event is raised before the store, the value is
			// written next, and the Changed and PropertyChanged notifications run inside a
			// transaction afterwards.
			set 
			{
				//Work out current value and determine whether it's the schema property's default
				object valueObject; 
				// Tells handlers whether the old value was an explicit one or only the schema
				// default; it stays false when nothing is stored and the schema has no entry,
				// leaving the old value null.
				bool currentValueIsDefault = false ;
				if (!m_attributes.TryGetValue(PathSchemaName, out valueObject))
				{
					//If not store, see if schema registers a default for this value
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (Teltero.AMSchema.Definition.Static.Attributes.TryGetValue("AM.ArchiveFolder.Path", out attribute))
					{
						valueObject = Convert.ToString(attribute.Default);
						currentValueIsDefault = true ;
					}
				}				
				
				//Then generate and event and raise it, so transactions, filters, logging, etc, can deal with it

				PropertyArgs eventArgs = new PropertyArgs(this, PathSchemaName, true, value, valueObject, currentValueIsDefault);
				// Raised before the value is stored, so a handler that throws here leaves the
				// stored value untouched.
				OnChanging( this, eventArgs );				

				//Carry out the actual set (note that if we got here then we didn't stop it!)
                m_attributes[PathSchemaName] = value;
				

				// Outside an AOM session there is no transaction manager, and the notifications
				// run without Begin, Commit, Undo or Rollback.
				Manager tMngr = TransactionManager;
				try
				{									
					//Open a transaction if within an AOM session
					if (tMngr != null)
					{
						tMngr.BeginTransaction();
					}					
					
					//Generate an event, to say we've already done the set, and pass it up as well
					eventArgs.Type = ValroTro.Aom.Events.Action.ModifiedAttribute ;
					OnChanged(this, eventArgs ) ;
									
					
					OnPropertyChanged(PathSchemaName);					
				
					//Commit the transaction if within a transaction
					if ( tMngr != null)
					{
						tMngr.Commit();
					}
				}
				catch(Exception e)
				{
					// A business-rule violation is undone through Undo, while any other failure
					// rolls back through Rollback; either way the exception is passed on to the
					// caller.
					if (e is AomBusinessRuleViolationException)
					{
						if (tMngr != null)
						{
							tMngr.Undo();
						}
					}
					else
					{
						if (tMngr != null)
						{
							tMngr.Rollback();
						}
					}
					
					// Rethrowing with "throw e" resets the exception's stack trace to this line.
					throw e;
				}
			}						
        }
		        		
					
    
    
    
#endregion
  
  
      
#endregion
		public override string ToString()
		{
			return Xml;
		}
	}
	#endregion ArchiveFolder
}
