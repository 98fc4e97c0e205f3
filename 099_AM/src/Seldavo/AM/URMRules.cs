using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Xml;
using System.Reflection;
using System.Runtime;
using System.Runtime.Serialization.Formatters.Binary;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

using System.DirectoryServices.AccountManagement;

namespace Seldavo.AM
{
	#region URMRules 

	/// <summary>
	/// Class that holds User Rights Management rules
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.URMRules")]
	public class URMRules : AomObject
	{

		// Field Declarations
		#region Field Declarations

		#region Auxiliary
		/// <summary>
		/// Holds a reference to a subclassing assembly so manufactured objects can have the subclassed types
		/// </summary>
		public static Assembly SubClassAssembly = null;
		/// <summary>
		/// Holds the name of the subclass being used to create the object
		/// </summary>
		public static string SubClassName = null;
		/// <summary>
		/// Holds the name of the Aom schema class for this and persistent derivative object types
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.URMRules";
		#endregion
		#region Schema Names
		/// <summary>
		/// Schema name for 'URMFiles'
		/// </summary>
		public const string URMFilesSchemaName = "URMFiles";
		/// <summary>
		/// Schema name for 'URMSignatures'
		/// </summary>
		public const string URMSignaturesSchemaName = "URMSignatures";
		/// <summary>
		/// Schema name for 'URMFolders'
		/// </summary>
		public const string URMFoldersSchemaName = "URMFolders";
		/// <summary>
		/// Schema name for 'URMApplicationGroups'
		/// </summary>
		public const string URMApplicationGroupsSchemaName = "URMApplicationGroups";
		/// <summary>
		/// Schema name for 'URMWellKnownControlPanelApplets'
		/// </summary>
		public const string URMWellKnownControlPanelAppletsSchemaName = "URMWellKnownControlPanelApplets";
		/// <summary>
		/// Schema name for 'URMWebInstallations'
		/// </summary>
		public const string URMWebInstallationsSchemaName = "URMWebInstallations";
		/// <summary>
		/// Schema name for 'URMElevatedHost'
		/// </summary>
		public const string URMElevatedHostSchemaName = "URMElevatedHost";
		/// <summary>
		/// Schema name for 'URMUninstallControls'
		/// </summary>
		public const string URMUninstallControlsSchemaName = "URMUninstallControls";
		/// <summary>
		/// Schema name for 'URMEventlogControls'
		/// </summary>
		public const string URMEventlogControlsSchemaName = "URMEventlogControls";
		/// <summary>
		/// Schema name for 'URMServiceControls'
		/// </summary>
		public const string URMServiceControlsSchemaName = "URMServiceControls";
		#endregion
		#endregion


		///<summary>
		/// Default Constructor.
		/// </summary>
		/// <remarks>
		/// This allows instantiation only through ManufactureInstance().
		/// </remarks>
		protected URMRules( ) : base( )
		{
		}
	


		///<summary>
		/// Manufacture an instance of the class
		/// </summary>
		/// <returns> the new instance</returns>
		/// <remarks>
		/// Any instance properties will be reset to their default value for a new instance.
		/// If you are using subclassing and have created an extension of this class 'myURMRules' in an assembly 'MyAssembly' then to 
		/// inform this baseclass of your subclassed version call:
		/// URMRules.SubClassAssembly = typeof(MyAssembly).Assembly;
		/// URMRules.SubClassName = "myURMRules";
		/// to have all subsequent manufacture calls create myURMRules objects.
		/// If the subclassed version compiled into the assembly doesn't support this method then an exception will be raised
		/// to signify that the subclassing isn't possible.
		/// </remarks>
		public static URMRules ManufactureInstance( )
		{
			// Every instance, whether base or subclass, is passed through Reset before it is
			// returned, so callers always get default property values.
			URMRules objRetValue = null;
			// If we're subclassing then try and create an instance of the subclass
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				// The subclass is found by name in the registered assembly, and its own static
				// ManufactureInstance is invoked with no arguments.
				Type tpType = SubClassAssembly.GetType( SubClassName );
				// The cast with "as" turns a result that is not a URMRules into null, which is
				// then caught by the check below.
				objRetValue = tpType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, null ) as URMRules;
			}
			// Otherwise create this base class
			else
			{
				// The constructor is protected, so outside code can only obtain an instance
				// through this method.
				objRetValue = new URMRules();
			}
		
			// If we failed to create an instance for whatever reason raise an exception
			if( objRetValue == null )
			{
				// This is reached when the subclass method returns null or an object of the wrong
				// type.
				throw new AomApplicationException( "ERROR: Failed to create an instance of class URMRules" );
			}
			objRetValue.Reset();
			return objRetValue;
		}


		#region Properties
		#region Schema access
		///<summary>
		/// This property returns the Aom schema definition class name for this object
		///</summary>
		[Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName { get {
			// This must match AomStaticSchemaClassName and the FullyQualifiedName on the class
			// attribute, or lookups of this object in the schema will disagree.
			return "AM.URMRules";}}
		/// <summary>
		/// This property returns the Aom schema definition for this object
		/// </summary>
		[Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get {
			// All rule sets share the AM schema definition.
			return AMSchema.Definition;}}
		#endregion
		#region Schema Properties
		
		/// <summary>
		/// URMFiles property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemPolicyDictionary URMFiles { get {
			// Reading this property has a side effect: when the key is absent, an empty dictionary
			// is created, stored and subscribed, so later reads return that same instance.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMFiles", out objValue ) )
			{
				return (URMRuleItemPolicyDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			URMRuleItemPolicyDictionary objNew = URMRuleItemPolicyDictionary.ManufactureInstance();
			// The entry is stored and subscribed only when manufacture returns an object, so a
			// null result is returned without leaving a null entry behind.
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMFiles" ] = objNew;
				SubscribeToChildObject( "URMFiles", objNew );
			}
			return objNew;
			}
			set
			{
				// The ownership check runs before anything is read or changed, so a rejected value
				// leaves the dictionary, the subscriptions and the event state untouched.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMFiles", out objCurrent );
				// The null flag is taken before the dictionary is touched, so the event arguments
				// describe the state prior to the assignment.
				blNull = IsObjectNull( "URMFiles" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMFilesSchemaName, true, value, objCurrent, blNull );
				// Changing is raised before any mutation, so a handler that throws here cancels
				// the assignment with nothing to undo.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMFilesSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMFiles" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMFiles" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// The new value is subscribed only after the old one has been unsubscribed and
					// the entry replaced, so change events from the outgoing dictionary are no
					// longer handled once this point is reached.
					SubscribeToChildObject( "URMFiles", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				// The stored value has already been replaced by this point, so without a
				// transaction manager a failing Changed handler leaves the new value in place.
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					// The same argument object used for Changing is reused, so Changed carries the
					// same old and new values, now marked as a modification.
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMFiles" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone, while any other failure is rolled back;
					// in both cases the exception is rethrown to the caller.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMSignatures property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemPolicyDictionary URMSignatures { get {
			// The key is created on first read, so a read never returns null while manufacture
			// succeeds.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMSignatures", out objValue ) )
			{
				return (URMRuleItemPolicyDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			URMRuleItemPolicyDictionary objNew = URMRuleItemPolicyDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMSignatures" ] = objNew;
				SubscribeToChildObject( "URMSignatures", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMSignatures", out objCurrent );
				// The null flag is captured before mutation for the event arguments.
				blNull = IsObjectNull( "URMSignatures" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMSignaturesSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMSignaturesSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMSignatures" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMSignatures" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary instead of returning null.
					SubscribeToChildObject( "URMSignatures", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMSignatures" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMFolders property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemPolicyDictionary URMFolders { get {
			// The key is created on first read, so a read never returns null while manufacture
			// succeeds.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMFolders", out objValue ) )
			{
				return (URMRuleItemPolicyDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			URMRuleItemPolicyDictionary objNew = URMRuleItemPolicyDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMFolders" ] = objNew;
				SubscribeToChildObject( "URMFolders", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMFolders", out objCurrent );
				blNull = IsObjectNull( "URMFolders" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMFoldersSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMFoldersSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMFolders" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMFolders" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary.
					SubscribeToChildObject( "URMFolders", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMFolders" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMApplicationGroups property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemPolicyDictionary URMApplicationGroups { get {
			// The key is created on first read, so a read never returns null while manufacture
			// succeeds.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMApplicationGroups", out objValue ) )
			{
				return (URMRuleItemPolicyDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			URMRuleItemPolicyDictionary objNew = URMRuleItemPolicyDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMApplicationGroups" ] = objNew;
				SubscribeToChildObject( "URMApplicationGroups", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMApplicationGroups", out objCurrent );
				blNull = IsObjectNull( "URMApplicationGroups" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMApplicationGroupsSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMApplicationGroupsSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMApplicationGroups" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMApplicationGroups" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary.
					SubscribeToChildObject( "URMApplicationGroups", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMApplicationGroups" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMWellKnownControlPanelApplets property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemDictionary URMWellKnownControlPanelApplets { get {
			// This property and the next two hold URMRuleItemDictionary rather than the policy
			// dictionary type, so values cannot be moved between the two groups.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMWellKnownControlPanelApplets", out objValue ) )
			{
				// The stored object is cast back to this property's type, so the entry must never
				// hold a dictionary of another type under this key.
				return (URMRuleItemDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			URMRuleItemDictionary objNew = URMRuleItemDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMWellKnownControlPanelApplets" ] = objNew;
				SubscribeToChildObject( "URMWellKnownControlPanelApplets", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMWellKnownControlPanelApplets", out objCurrent );
				blNull = IsObjectNull( "URMWellKnownControlPanelApplets" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMWellKnownControlPanelAppletsSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMWellKnownControlPanelAppletsSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMWellKnownControlPanelApplets" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMWellKnownControlPanelApplets" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary.
					SubscribeToChildObject( "URMWellKnownControlPanelApplets", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMWellKnownControlPanelApplets" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMWebInstallations property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemDictionary URMWebInstallations { get {
			// The key is created on first read, so a read never returns null while manufacture
			// succeeds.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMWebInstallations", out objValue ) )
			{
				return (URMRuleItemDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			URMRuleItemDictionary objNew = URMRuleItemDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMWebInstallations" ] = objNew;
				SubscribeToChildObject( "URMWebInstallations", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMWebInstallations", out objCurrent );
				blNull = IsObjectNull( "URMWebInstallations" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMWebInstallationsSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMWebInstallationsSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMWebInstallations" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMWebInstallations" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary.
					SubscribeToChildObject( "URMWebInstallations", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMWebInstallations" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMElevatedHost property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public URMRuleItemDictionary URMElevatedHost { get {
			// The key is created on first read, so a read never returns null while manufacture
			// succeeds.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMElevatedHost", out objValue ) )
			{
				return (URMRuleItemDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			URMRuleItemDictionary objNew = URMRuleItemDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMElevatedHost" ] = objNew;
				SubscribeToChildObject( "URMElevatedHost", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMElevatedHost", out objCurrent );
				blNull = IsObjectNull( "URMElevatedHost" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMElevatedHostSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMElevatedHostSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMElevatedHost" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMElevatedHost" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary.
					SubscribeToChildObject( "URMElevatedHost", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMElevatedHost" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMUninstallControls property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public SystemControlDictionary URMUninstallControls { get {
			// This property and the next two hold SystemControlDictionary values; the get and set
			// pattern is the same as for the rule dictionaries.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMUninstallControls", out objValue ) )
			{
				return (SystemControlDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			SystemControlDictionary objNew = SystemControlDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMUninstallControls" ] = objNew;
				SubscribeToChildObject( "URMUninstallControls", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMUninstallControls", out objCurrent );
				blNull = IsObjectNull( "URMUninstallControls" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMUninstallControlsSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMUninstallControlsSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMUninstallControls" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMUninstallControls" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary.
					SubscribeToChildObject( "URMUninstallControls", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMUninstallControls" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMEventlogControls property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public SystemControlDictionary URMEventlogControls { get {
			// The key is created on first read, so a read never returns null while manufacture
			// succeeds.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMEventlogControls", out objValue ) )
			{
				return (SystemControlDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			SystemControlDictionary objNew = SystemControlDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMEventlogControls" ] = objNew;
				SubscribeToChildObject( "URMEventlogControls", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMEventlogControls", out objCurrent );
				blNull = IsObjectNull( "URMEventlogControls" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMEventlogControlsSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMEventlogControlsSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMEventlogControls" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMEventlogControls" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary.
					SubscribeToChildObject( "URMEventlogControls", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMEventlogControls" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		/// <summary>
		/// URMServiceControls property
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public SystemControlDictionary URMServiceControls { get {
			// The key is created on first read, so a read never returns null while manufacture
			// succeeds.
			object objValue = null;
			// If the object exists then return it
			if(  ( (Dictionary<string, object>)m_objects ).TryGetValue( "URMServiceControls", out objValue ) )
			{
				return (SystemControlDictionary)objValue;
			}
			// If the object doesn't already exist then create one and add it to the object hash.
			SystemControlDictionary objNew = SystemControlDictionary.ManufactureInstance();
			if( objNew != null )
			{
				((Dictionary<string, object>)m_objects)[ "URMServiceControls" ] = objNew;
				SubscribeToChildObject( "URMServiceControls", objNew );
			}
			return objNew;
			}
			set
			{
				// An owned dictionary cannot be attached again; detach it from its current owner
				// first.
				if( value != null && ( (AomObjectBase)value ).IsOwned )
				{
					//You cannot add an object that is already owned.
					throw new AomObjectAlreadyOwnedException( );
				}

				// Save the current value
				object objCurrent;
				bool blNull = false;
				((Dictionary<string, object>)m_objects).TryGetValue( "URMServiceControls", out objCurrent );
				blNull = IsObjectNull( "URMServiceControls" );
				// Composite 'Changing' event raised prior to change
				PropertyArgs objArgs = new PropertyArgs( this, URMServiceControlsSchemaName, true, value, objCurrent, blNull );
				// A throwing Changing handler aborts the assignment before any state changes.
				OnChanging( this, objArgs );

				// If the previous value wasn't null 
				if( objCurrent != null )
				{
					// Unsubscribe from it
					UnsubscribeFromChildObject( URMServiceControlsSchemaName );
				}
				((Dictionary<string, object>)m_objects)[ "URMServiceControls" ] = value;
				// Remove existing names from the hash tables
				if ( value == null )
				{
					((Dictionary<string, object>)m_objects).Remove( "URMServiceControls" );
				}

				// If the new value isn't null then subscribe to changes in it.
				if( value != null )
				{
					// Assigning null removes the key, so the next read creates a fresh empty
					// dictionary.
					SubscribeToChildObject( "URMServiceControls", value );
				}
				// A transaction wraps that changed events and a single changed event is raised
				Manager objTrans = TransactionManager;
				try
				{
					// Raise the transaction begin event within the try/catch because if 
					// we fail to create a transaction we will have to rollback the 
					// change we've just made
					if ( objTrans != null )
					{
						objTrans.BeginTransaction();
					}
					objArgs.Type = ValroTro.Aom.Events.Action.Modified; 
					OnChanged( this, objArgs );
					OnPropertyChanged( "URMServiceControls" );

					// Commit the transaction
					if ( objTrans != null )
					{
						objTrans.Commit();
					}
				}
				catch ( Exception objException )
				{
					// A business rule violation is undone and anything else is rolled back; the
					// exception always propagates.
					if ( objException is AomBusinessRuleViolationException )
					{
						if ( objTrans != null )
						{
							objTrans.Undo();
						}
					}
					else
					{
						// Undo the change
						if ( objTrans != null )
						{
							objTrans.Rollback();
						}
					}
					throw objException;
				}
			}}
		
		#endregion
		#endregion


		#region Methods
		#region General Methods
		/// <summary>
		/// ToString method, returns the xml
		/// of the object
		/// </summary>
		public override string ToString()
		{
			// The string form is the serialized XML, so reading it in a debugger or log touches
			// the whole object graph.
			return Xml;
		}
		#endregion
		#endregion
	}
	#endregion
}

#pragma warning restore 1591
