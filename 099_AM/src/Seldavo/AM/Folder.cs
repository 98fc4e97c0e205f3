#pragma warning disable 1591			  // ignore missing XML comments 
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

using System.Xml;
using System.Reflection;

namespace Seldavo.AM 
{
	/// <summary>
	/// This is the implementation class of the Folder AOM class, <br></br>
	/// defined as: <br></br> 
	/// 	<b>'AM.Folder'</b>.  
	///             
	///
	/// 			<para>
	/// 			Description:
	/// 			<br></br>Represents the source folder to be monitored.
	/// 				</para>
	/// 			
	/// <br></br>
	/// Extends the class Seldavo.AM.RuleItem
	/// 
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.Folder" )]
	public class Folder : RuleItem
	{
		/// <summary>
		/// When set together with SubClassName, ManufactureInstance builds the named type from this
		/// assembly instead of a plain Folder; both are shared by every caller in the process.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region Constructors and destructors ..............................
		/// <summary>
		/// Protected so that instances come from ManufactureInstance, which also runs Reset before
		/// handing the object out.
		/// </summary>
		protected Folder(): base () {}
		/// <method name="ManufactureInstance">
		/// <para>
		///	Manufactures an instance of class AM.Folder.  
		/// </para>
		/// </method>
		static public Folder ManufactureInstance() 
		{
			Folder tempItem = null;	

			// if we have designated a generated class from a schema to be added use it..
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// GetType returns null for an unknown name, so a misspelt SubClassName fails on
				// the InvokeMember call rather than reaching the null check below.
				Type aomType = SubClassAssembly.GetType( SubClassName );
				// The subclass must expose a public static parameterless ManufactureInstance
				// returning something assignable to Folder; any other return type becomes null
				// through the "as" cast and raises the exception below.
				tempItem = aomType.InvokeMember( "ManufactureInstance",
					BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod,null,null,null) as Folder;
			}
			else 
			{	// the user has not a generated a class therefore use the basic Seldavo.AM.Folder
				tempItem = new Folder();
			}

			// Reached only when the reflected factory returned null or a non-Folder object; the
			// plain constructor path cannot be null here.
			if( tempItem == null )
			{
				throw new AomApplicationException( 
					"ERROR: Failed to create an instance of class " + "Folder" );
			}
			// Reset runs on both paths, so a subclass factory's object is reset again even if that
			// factory already did so.
			tempItem.Reset();
			return tempItem;
		}


		/// <summary>  
		/// This is the class name defined in the 
		/// AM schema: 'AM.Folder'.
		///  
		///  Fully qualified path: 'AM.Folder'
		/// </summary>
		[Category( "Aom Schema Definition" ) ]
		public override string AomSchemaClassName 
		{ 
			get 
			{ 
				return "AM.Folder"; 
			} 
		}

		/// <summary>
		/// This is a reference to the schema definition object for the 
		/// schema.  You would only need to access this if you had overridden this 
		/// class and had designated your new class as the default for the given data 
		/// type within the schema. 
		/// </summary>
		[Category( "Aom Schema Definition" ) ]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{ 
			get 
			{ 
				return AMSchema.Definition; 
			} 
		}
		#endregion

		/// <summary>
		/// This is the AomSchemaName for the static attribute.<br></br>
		/// You would of normally gone via the class property, this is <br></br>
		/// here so that you can work AOM automatically impersonation.
		/// </summary>
		public static string AomStaticSchemaClassName="AM.Folder";
		
		#region Const definitions.........................................
		public const string  ItemKeySchemaName = "ItemKey"; // 'AM.Folder.ItemKey'
		public const string  ApplyAccessTimesSchemaName = "ApplyAccessTimes"; // 'AM.Folder.ApplyAccessTimes'
		public const string  TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking"; // 'AM.Folder.TrustedOwnershipChecking'
		public const string  RecursiveSchemaName = "Recursive"; // 'AM.Folder.Recursive'
		public const string  AccessTimesSchemaName = "AccessTimes"; // 'AM.Folder.AccessTimes'
		public const string  MetadataSchemaName = "Metadata"; // 'AM.Folder.Metadata'
		#endregion

		#region Schema Attribute Methods (Standard) ........................
		/// <summary>
		/// Gets or sets the 'ItemKey' property of the object.<br></br>
		/// 			<para>
		///  This is the unique key to the item.
		/// 				</para>
		/// </summary>
		/// <remarks>
		/// The schema of this attribute is defined as being:
		///    <para>
		/// 
		/// <code>	<![CDATA[ 
		///		<Attribute Name="ItemKey" AOMName="String" XmlName="ItemKey">
		///			<Description>
		///				This is the unique key to the item.
		///			</Description>
		///		</Attribute>
		/// ]]> 
		///  </code> 
		/// The Property works with a 'String' variable, but the underlying XML is critically (un)typed: <br></br>
		/// <code>
		/// <![CDATA[
		/// <ItemKey>...</ItemKey>
		/// ]]> 
		/// </code>
		/// </para>
		/// </remarks>
		[ AomXmlAttribute ]
		public virtual string ItemKey 
		{ 
			get 
			{
				// Lookup order is the stored value, then the static schema default, then an
				// exception; a setter call is never needed for a read to succeed.
				object obj;
				// if the attribute has not been added through code or schema the ApplicationException would be thrown.
				if( m_attributes.TryGetValue( ItemKeySchemaName, out obj ) )
				{
					return Convert.ToString( obj );
				}
				AomAttribute aomAttribute;	
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Folder.ItemKey", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.Folder.ItemKey' is not defined in the static schema " +
					"Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set 
			{
				object oldValue;
				bool isNull = false;
				// When nothing is stored yet, the event reports the schema default as the old
				// value and flags it with isNull, so listeners can tell "unset" apart from "set to
				// the default".
				if( !m_attributes.TryGetValue(  ItemKeySchemaName, out oldValue ) )
				{
					// fall back to the schema default when the value is not set
					AomAttribute aomAttribute;	
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Folder.ItemKey", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isNull = true;
					}
				}
	
				// Create an event to publish
				PropertyArgs e = new PropertyArgs( this, ItemKeySchemaName, true,  value, oldValue, isNull );

				// publish an event to say we are about to change this attribute
				OnChanging( this, e );

				// The value is stored before the transaction starts, so a listener that throws in
				// OnChanging leaves the old value in place, but one that throws in OnChanged does
				// not restore it by itself; only Undo or Rollback can.
				m_attributes[ ItemKeySchemaName ] = value;	//  the magic setter :-)

				// create a transaction if anybody is listening
				Manager tm = TransactionManager;
				try 
				{
					// Without a transaction manager the change is still stored and the events
					// still fire, but nothing can be undone if a listener throws.
					if( tm != null )
					{
						tm.BeginTransaction();
					}
				
					// As we are now in the transaction we publish the event to say we have changed this attribute.
					e.Type = ValroTro.Aom.Events.Action.Modifyed;
					OnChanged( this, e );

					OnPropertyChanged( ItemKeySchemaName );

					if( tm != null )
					{
						tm.Commit();
					}
				}
				catch( Exception ex) 
				{
					// we throw business rule violation exceptions as these are thrown by a listener that
					// has  canceled the transaction. Do not confuse this with an exception thrown by conflicting change requests
					// this exception is used when business rules are broken to set the property to new values.
					if( ex is AomBusinessRuleViolationException )
					{
						if (tm != null)
							tm.Undo();
					} 
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					// "throw ex" resets the stack trace to this line, so the listener frame that
					// failed is not visible in the trace.
					throw ex;
				}
			}
	
		} //  end of AM.Folder.ItemKey


		/// <summary>
		/// Gets or sets the 'ApplyAccessTimes' property of the object.<br></br>
		/// 			<para>
		///  Indicates if the Lock, Unlock and Merge actions shall apply the last access times of the parent folder to the source folder.
		/// 				</para>
		/// </summary>
		/// <remarks>
		/// The schema of this attribute is defined as being:
		///    <para>
		/// 
		/// <code>	<![CDATA[ 
		///		<Attribute Name="ApplyAccessTimes" AOMName="Bool" XmlName="ApplyAccessTimes">
		///			<Description>
		///				Indicates if the Lock, Unlock and Merge actions shall apply the last access times of the parent folder to the source folder.
		///			</Description>
		///		</Attribute>
		/// ]]> 
		///  </code> 
		/// The Property works with a 'Bool' variable, but the underlying XML is critically (un)typed: <br></br>
		/// <code>
		/// <![CDATA[
		/// <ApplyAccessTimes>...</ApplyAccessTimes>
		/// ]]> 
		/// </code>
		/// </para>
		/// </remarks>
		[ AomXmlAttribute ]
		public bool ApplyAccessTimes 
		{ 
			get 
			{
				object obj;
				// if the attribute has not been added through code or schema the ApplicationException would be thrown.
				if( m_attributes.TryGetValue( ApplyAccessTimesSchemaName, out obj ) )
				{
					// Convert.ToBoolean turns a stored null into false and throws FormatException
					// on a string that is not "True" or "False".
					return Convert.ToBoolean( obj );
				}
				AomAttribute aomAttribute;	
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Folder.ApplyAccessTimes", out aomAttribute ) )
				{
					return Convert.ToBoolean( aomAttribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.Folder.ApplyAccessTimes' is not defined in the static schema " +
					"Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set 
			{
				object oldValue;
				bool isNull = false;
				// The same unset-versus-default rule as ItemKey applies here; the schema default
				// is converted to bool before it goes into the event.
				if( !m_attributes.TryGetValue(  ApplyAccessTimesSchemaName, out oldValue ) )
				{
					// fall back to the schema default when the value is not set
					AomAttribute aomAttribute;	
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Folder.ApplyAccessTimes", out aomAttribute ) )
					{
						oldValue = Convert.ToBoolean( aomAttribute.Default );
						isNull = true;
					}
				}
	
				// Create an event to publish
				PropertyArgs e = new PropertyArgs( this, ApplyAccessTimesSchemaName, true,  value, oldValue, isNull );

				// publish an event to say we are about to change this attribute
				OnChanging( this, e );

				// Stored as a boxed bool; the getter converts it back on every read.
				m_attributes[ ApplyAccessTimesSchemaName ] = value;	//  the magic setter :-)

				// create a transaction if anybody is listening
				Manager tm = TransactionManager;
				try 
				{
					if( tm != null )
					{
						tm.BeginTransaction();
					}
				
					// As we are now in the transaction we publish the event to say we have changed this attribute.
					e.Type = ValroTro.Aom.Events.Action.Modifyed;
					OnChanged( this, e );

					OnPropertyChanged( ApplyAccessTimesSchemaName );

					if( tm != null )
					{
						tm.Commit();
					}
				}
				catch( Exception ex) 
				{
					// we throw business rule violation exceptions as these are thrown by a listener that
					// has  canceled the transaction. Do not confuse this with an exception thrown by conflicting change requests
					// this exception is used when business rules are broken to set the property to new values.
					if( ex is AomBusinessRuleViolationException )
					{
						if (tm != null)
							tm.Undo();
					} 
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
	
		} //  end of AM.Folder.ApplyAccessTimes


		/// <summary>
		/// Gets or sets the 'TrustedOwnershipChecking' property of the object.<br></br>
		/// 			<para>
		///  Indicates if the lock, metadaya fixup and unlock shall check for the appropriate folder ownership.
		/// 				</para>
		/// </summary>
		/// <remarks>
		/// The schema of this attribute is defined as being:
		///    <para>
		/// 
		/// <code>	<![CDATA[ 
		///		<Attribute Name="TrustedOwnershipChecking" AOMName="Bool" XmlName="TrustedOwnershipChecking">
		///			<Description>
		///				Indicates if the lock, metadaya fixup and unlock shall check for the appropriate folder ownership.
		///			</Description>
		///		</Attribute>
		/// ]]> 
		///  </code> 
		/// The Property works with a 'Bool' variable, but the underlying XML is critically (un)typed: <br></br>
		/// <code>
		/// <![CDATA[
		/// <TrustedOwnershipChecking>...</TrustedOwnershipChecking>
		/// ]]> 
		/// </code>
		/// </para>
		/// </remarks>
		[ AomXmlAttribute ]
		public bool TrustedOwnershipChecking 
		{ 
			get 
			{
				object obj;
				// if the attribute has not been added through code or schema the ApplicationException would be thrown.
				if( m_attributes.TryGetValue( TrustedOwnershipCheckingSchemaName, out obj ) )
				{
					return Convert.ToBoolean( obj );
				}
				AomAttribute aomAttribute;	
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Folder.TrustedOwnershipChecking", out aomAttribute ) )
				{
					return Convert.ToBoolean( aomAttribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.Folder.TrustedOwnershipChecking' is not defined in the static schema " +
					"Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set 
			{
				object oldValue;
				bool isNull = false;
				if( !m_attributes.TryGetValue(  TrustedOwnershipCheckingSchemaName, out oldValue ) )
				{
					// fall back to the schema default when the value is not set
					AomAttribute aomAttribute;	
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Folder.TrustedOwnershipChecking", out aomAttribute ) )
					{
						oldValue = Convert.ToBoolean( aomAttribute.Default );
						isNull = true;
					}
				}
	
				// Create an event to publish
				PropertyArgs e = new PropertyArgs( this, TrustedOwnershipCheckingSchemaName, true,  value, oldValue, isNull );

				// publish an event to say we are about to change this attribute
				OnChanging( this, e );

				m_attributes[ TrustedOwnershipCheckingSchemaName ] = value;	//  the magic setter :-)

				// create a transaction if anybody is listening
				Manager tm = TransactionManager;
				try 
				{
					if( tm != null )
					{
						tm.BeginTransaction();
					}
				
					// As we are now in the transaction we publish the event to say we have changed this attribute.
					e.Type = ValroTro.Aom.Events.Action.Modifyed;
					OnChanged( this, e );

					OnPropertyChanged( TrustedOwnershipCheckingSchemaName );

					if( tm != null )
					{
						tm.Commit();
					}
				}
				catch( Exception ex) 
				{
					// we throw business rule violation exceptions as these are thrown by a listener that
					// has  canceled the transaction. Do not confuse this with an exception thrown by conflicting change requests
					// this exception is used when business rules are broken to set the property to new values.
					if( ex is AomBusinessRuleViolationException )
					{
						if (tm != null)
							tm.Undo();
					} 
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
	
		} //  end of AM.Folder.TrustedOwnershipChecking


		/// <summary>
		/// Gets or sets the 'Recursive' property of the object.<br></br>
		/// 			<para>
		///  Indicates if the Lock, Unlock, Merge and Metadata actions handle recursively the source folder.
		/// 				</para>
		/// </summary>
		/// <remarks>
		/// The schema of this attribute is defined as being:
		///    <para>
		/// 
		/// <code>	<![CDATA[ 
		///		<Attribute Name="Recursive" AOMName="Bool" XmlName="Recursive">
		///			<Description>
		///				Indicates if the Lock, Unlock, Merge and Metadata actions handle recursively the source folder.
		///			</Description>
		///		</Attribute>
		/// ]]> 
		///  </code> 
		/// The Property works with a 'Bool' variable, but the underlying XML is critically (un)typed: <br></br>
		/// <code>
		/// <![CDATA[
		/// <Recursive>...</Recursive>
		/// ]]> 
		/// </code>
		/// </para>
		/// </remarks>
		[ AomXmlAttribute ]
		public bool Recursive 
		{ 
			get 
			{
				object obj;
				// if the attribute has not been added through code or schema the ApplicationException would be thrown.
				if( m_attributes.TryGetValue( RecursiveSchemaName, out obj ) )
				{
					return Convert.ToBoolean( obj );
				}
				AomAttribute aomAttribute;	
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Folder.Recursive", out aomAttribute ) )
				{
					return Convert.ToBoolean( aomAttribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.Folder.Recursive' is not defined in the static schema " +
					"Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set 
			{
				object oldValue;
				bool isNull = false;
				if( !m_attributes.TryGetValue(  RecursiveSchemaName, out oldValue ) )
				{
					// fall back to the schema default when the value is not set
					AomAttribute aomAttribute;	
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Folder.Recursive", out aomAttribute ) )
					{
						oldValue = Convert.ToBoolean( aomAttribute.Default );
						isNull = true;
					}
				}
	
				// Create an event to publish
				PropertyArgs e = new PropertyArgs( this, RecursiveSchemaName, true,  value, oldValue, isNull );

				// publish an event to say we are about to change this attribute
				OnChanging( this, e );

				m_attributes[ RecursiveSchemaName ] = value;	//  the magic setter :-)

				// create a transaction if anybody is listening
				Manager tm = TransactionManager;
				try 
				{
					if( tm != null )
					{
						tm.BeginTransaction();
					}
				
					// As we are now in the transaction we publish the event to say we have changed this attribute.
					e.Type = ValroTro.Aom.Events.Action.Modifyed;
					OnChanged( this, e );

					OnPropertyChanged( RecursiveSchemaName );

					if( tm != null )
					{
						tm.Commit();
					}
				}
				catch( Exception ex) 
				{
					// we throw business rule violation exceptions as these are thrown by a listener that
					// has  canceled the transaction. Do not confuse this with an exception thrown by conflicting change requests
					// this exception is used when business rules are broken to set the property to new values.
					if( ex is AomBusinessRuleViolationException )
					{
						if (tm != null)
							tm.Undo();
					} 
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
	
		} //  end of AM.Folder.Recursive


		#endregion 
		#region Schema Object Accessor Methods .............................
		/// <summary>
		/// Gets or sets the 'AccessTimes' property of the class.<br></br>
		/// 			<para>
		///  Represents the storage for the access times.
		/// 				</para>
		/// </summary>
		/// <remarks>
		/// 
		/// The schema of this attribute is defined as being:
		///    <para>
		///		<code>
		/// <![CDATA[
		/// <Attribute Name="AccessTimes" AOMName="AM.AccessTimes" XmlName="AccessTimes" AllowNull="true" AllowConnections="true">
        ///   <Description>Represents the storage for the access times.</Description>
		/// </Attribute>
		/// ]]>
		///</code> 
		///	<b>Attribute Information</b><br></br>
		///
		/// This object can be set to null.<br></br>
		///
		/// This object is marked as a connector. If logic is included in the
		///	OnConnecting event it will decide if the object can be constructed. <br></br>
		///
		/// The XML is critically (un)typed: <br></br>
		/// <code>
		/// <![CDATA[
		/// <AccessTimes > ... </AccessTimes>
		/// ]]>
		/// </code>
		/// </para>
		/// </remarks>	
		[ AomXmlObject ]
		[Browsable( false )]
		public AccessTimes AccessTimes 
		{ 
			get 
			{
				object obj;
				if( m_objects.TryGetValue( AccessTimesSchemaName, out obj ) )
				{
					return (AccessTimes) obj;
				}
				// Reading an unset AccessTimes creates, stores and subscribes a new child, so a
				// plain read marks the property as present and later serialisation includes it.
				AccessTimes tempItem = Seldavo.AM.AccessTimes.ManufactureInstance();			
				//  We also make sure that we set the object to non null otherwise setting values does not work.
				if( tempItem != null ) 
				{
					m_objects[ AccessTimesSchemaName ] = tempItem;
					SubscribeToChildObject( AccessTimesSchemaName, tempItem );
				}
				return tempItem; 
			}
			set
			{
				// One child object can have only one owner; a value that already belongs to
				// another parent must be detached or copied before it is assigned here.
				if( value != null && value.IsOwned )
				{
					throw (new AomObjectAlreadyOwnedException());
				}


				object oldValue;	
				bool isNull = false;
				m_objects.TryGetValue( AccessTimesSchemaName, out oldValue );
				// isNull is taken from the base class, not from the TryGetValue result, so it
				// reflects that class's own notion of a missing child.
				isNull = IsObjectNull( AccessTimesSchemaName );


				// Create an event to publish
				PropertyArgs e = new PropertyArgs( this, AccessTimesSchemaName, true, value , oldValue ,isNull );

				// publish an event to say we are about to change this attribute
				OnChanging( this, e );

				// The old child is unsubscribed before the replacement goes in; otherwise its
				// change events would keep reaching this parent after it has been detached.
				if( oldValue != null ) 
				{
					UnsubscribeFromChildObject(AccessTimesSchemaName);
				}				

				m_objects[ AccessTimesSchemaName ] = value;
				// Assigning null removes the key altogether, so the next read of the getter builds
				// a fresh default child instead of returning null.
				if( value == null )
				{
					m_objects.Remove( AccessTimesSchemaName );
				}

				if( value != null ) 
				{
					SubscribeToChildObject(AccessTimesSchemaName, value);
				}

				// create a transaction if anybody is listening
				Manager tm = TransactionManager;
				try 
				{
					if( tm != null )
					{
						tm.BeginTransaction();
					}
					 
					// As we are now in the transaction we publish the event to say we have changed this attribute.
					e.Type = ValroTro.Aom.Events.Action.Modifyed;
					OnChanged( this, e );

					OnPropertyChanged( AccessTimesSchemaName );

					if( tm != null )
					{
						tm.Commit();
					}
				}
				catch( Exception ex) 
				{
					// we throw business rule violation exceptions as these are thrown by a listener that
					// has  canceled the transaction. Do not confuse this with an exception thrown by conflicting change requests
					// this exception is used when business rules are broken to set the property to new values.
					if( ex is AomBusinessRuleViolationException )
					{
						if (tm != null)
							tm.Undo();
					} 
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		
		} //  end of AM.Folder.AccessTimes

		/// <summary>
		/// Gets or sets the 'Metadata' property of the class.<br></br>
		/// 			<para>
		///  Represents the storage for the file metadata.
		/// 				</para>
		/// </summary>
		/// <remarks>
		/// 
		/// The schema of this attribute is defined as being:
		///    <para>
		///		<code>
		/// <![CDATA[
		/// <Attribute Name="Metadata" AOMName="AM.FileMetadata" XmlName="Metadata" AllowNull="true" AllowConnections="true">
        ///   <Description>Represents the storage for the file metadata.</Description>
		/// </Attribute>
		/// ]]>
		///</code> 
		///	<b>Attribute Information</b><br></br>
		///
		/// This object can be set to null.<br></br>
		///
		/// This object is marked as a connector. If logic is included in the
		///	OnConnecting event it will decide if the object can be constructed. <br></br>
		///
		/// The XML is critically (un)typed: <br></br>
		/// <code>
		/// <![CDATA[
		/// <Metadata > ... </Metadata>
		/// ]]>
		/// </code>
		/// </para>
		/// </remarks>	
		[ AomXmlObject ]
		[Browsable( false )]
		public FileMetadata Metadata 
		{ 
			get 
			{
				object obj;
				if( m_objects.TryGetValue( MetadataSchemaName, out obj ) )
				{
					return (FileMetadata) obj;
				}
				// Same lazy creation as AccessTimes: the first read adds an empty FileMetadata
				// child to this folder.
				FileMetadata tempItem = Seldavo.AM.FileMetadata.ManufactureInstance();			
				//  We also make sure that we set the object to non null otherwise setting values does not work.
				if( tempItem != null ) 
				{
					m_objects[ MetadataSchemaName ] = tempItem;
					SubscribeToChildObject( MetadataSchemaName, tempItem );
				}
				return tempItem; 
			}
			set
			{
				// A FileMetadata that is already owned elsewhere is rejected before any event
				// fires, so no listener sees the attempted change.
				if( value != null && value.IsOwned )
				{
					throw (new AomObjectAlreadyOwnedException());
				}


				object oldValue;	
				bool isNull = false;
				m_objects.TryGetValue( MetadataSchemaName, out oldValue );
				isNull = IsObjectNull( MetadataSchemaName );


				// Create an event to publish
				PropertyArgs e = new PropertyArgs( this, MetadataSchemaName, true, value , oldValue ,isNull );

				// publish an event to say we are about to change this attribute
				OnChanging( this, e );

				if( oldValue != null ) 
				{
					UnsubscribeFromChildObject(MetadataSchemaName);
				}				

				// Null removes the entry, so Metadata never reads back as null afterwards.
				m_objects[ MetadataSchemaName ] = value;
				if( value == null )
				{
					m_objects.Remove( MetadataSchemaName );
				}

				if( value != null ) 
				{
					SubscribeToChildObject(MetadataSchemaName, value);
				}

				// create a transaction if anybody is listening
				Manager tm = TransactionManager;
				try 
				{
					if( tm != null )
					{
						tm.BeginTransaction();
					}
					 
					// As we are now in the transaction we publish the event to say we have changed this attribute.
					e.Type = ValroTro.Aom.Events.Action.Modifyed;
					OnChanged( this, e );

					OnPropertyChanged( MetadataSchemaName );

					if( tm != null )
					{
						tm.Commit();
					}
				}
				catch( Exception ex) 
				{
					// we throw business rule violation exceptions as these are thrown by a listener that
					// has  canceled the transaction. Do not confuse this with an exception thrown by conflicting change requests
					// this exception is used when business rules are broken to set the property to new values.
					if( ex is AomBusinessRuleViolationException )
					{
						if (tm != null)
							tm.Undo();
					} 
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					throw ex;
				}
			}
		
		} //  end of AM.Folder.Metadata

		/// <summary>
		/// Gets the xml for the class.
		/// </summary>
		public override string ToString() 
		{
			// ToString returns the serialised XML, which can be large and also builds any child
			// objects the serialiser reads.
			return Xml;
		}

	
		#endregion
	}
}	// end of namespace Seldavo.AM
