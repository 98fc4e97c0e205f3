/*
 * Defines a container object holding six child rule collections, each kept in the inherited
 * m_objects map under its own schema name constant. Every collection getter creates its child on
 * first read through the child type's ManufactureInstance and subscribes to it, so a read stores a
 * child as a side effect. Every setter rejects an already owned child and raises Changing. It then
 * swaps the stored child and its subscription, and raises Changed and PropertyChanged inside a
 * transaction when a TransactionManager is present. Instances are built through
 * ManufactureInstance, which can redirect creation to a configured subclass and calls Reset on
 * every instance it returns.
 */
namespace Eltator.AM {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using System.Data.SqlClient;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.DirectoryServices.AccountManagement;
	using System.DirectoryServices;
	using System.Security.Claims;
	using System.Reflection;
	using System.Security.Cryptography;
	using System.Security.Cryptography.X509Certificates;
	using System.Net.Http;
	using ValroTro.Aom;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Serialization.Attributes;

	[Serializable()]
	[AomXmlClass(FullyQualifiedName="AM.URMRules")]
	public class URMRules : global::ValroTro.Aom.Generic.AomObject {
		/// <summary>
		/// Schema class name exposed statically, hiding the base member of the same name; it
		/// matches the string returned by the AomSchemaClassName override.
		/// </summary>
		public static new string AomStaticSchemaClassName = "AM.URMRules";

		/// <summary>
		/// When both this assembly and a non-empty SubClassName are set, ManufactureInstance builds
		/// the named type instead of URMRules; both fields are static, so the setting applies to
		/// every caller in the process.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		#region Schema Names
		/// <summary>
		/// These constants are the keys into m_objects and the names passed to change events and
		/// PropertyChanged; each property below uses only its own constant.
		/// </summary>
		public const string URMFilesSchemaName = "URMFiles";
		public const string URMSignaturesSchemaName = "URMSignatures";
		public const string URMFoldersSchemaName = "URMFolders";
		public const string URMApplicationGroupsSchemaName = "URMApplicationGroups";
		public const string URMWellKnownControlPanelAppletsSchemaName = "URMWellKnownControlPanelApplets";
		public const string URMWebInstallationsSchemaName = "URMWebInstallations";
		#endregion



		/// <summary>
		/// Protected so that instances come from ManufactureInstance, which also runs Reset on
		/// them.
		/// </summary>
		protected URMRules() {
		}
		
		public static global::Eltator.AM.URMRules ManufactureInstance() {
			AM.URMRules o = null;
			// Subclass path: the named type is looked up by reflection in SubClassAssembly and its
			// own static ManufactureInstance is invoked with no arguments.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type subclasstype = SubClassAssembly.GetType(SubClassName);
				// The as cast turns a result that is not a URMRules into null, which the check
				// below reports as an AomApplicationException rather than an invalid cast.
				o = subclasstype.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as AM.URMRules;
			}
			else
			{
				o = new AM.URMRules();
			}
			if (o == null) {
				throw new global::ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMRules");
			}
		    // Reset also runs on an instance returned by a subclass factory, so a subclass that
		    // already reset its instance has it reset a second time.
		    o.Reset();
			return o;
		}
		#region Aom Schema Definition
		[CategoryAttribute("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "AM.URMRules";
			}
		}

		[CategoryAttribute("Aom Schema Definition")]
		public override global::ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			// Every class in this schema returns the same shared AMSchema.Definition, so schema
			// lookups for URMRules go through that one object.
			get {
				return global::Eltator.AMSchema.Definition;
			}
		}
		#endregion


		#region Schema Properties
		#region URMFiles
		/// <summary>
		/// Property URMFiles
		/// </summary>
		/// <value>
		/// URMFiles Events:
		/// After Creation (AomEventArgs)
		/// Before Changing (PropertyArgs)
		/// After Changed (PropertyArgs)
		/// After Deletion (ObjectStatus)
		/// Properties Cannot Change: False
		/// Other Tags Cannot Change: True
		/// Required: False
		/// </value>

		[AomXmlObject()]
		[Browsable(false)]
		public global::Eltator.AM.URMRuleItemPolicyDictionary URMFiles {
			// Lazy creation: a missing entry is filled with a new URMRuleItemPolicyDictionary and
			// subscribed, so the first read stores a child without raising Changing or Changed.
			get {
				object o;
				if(m_objects.TryGetValue(URMFilesSchemaName, out o))
				{
					// A stored entry is cast directly; an object of any other type under this key
					// would throw InvalidCastException.
					return (global::Eltator.AM.URMRuleItemPolicyDictionary)o;
				}
				var subObj=global::Eltator.AM.URMRuleItemPolicyDictionary.ManufactureInstance();
				// If the factory returns null nothing is stored, so null is returned and the next
				// read tries to create the child again.
				if(subObj!=null)
				{
				    m_objects[URMFilesSchemaName]=subObj;
					SubscribeToChildObject(URMFilesSchemaName, subObj);
				}
				return subObj;
			}
			set {
				// A child can belong to only one owner, so a value already owned elsewhere is
				// rejected before any event fires or any state changes.
				if(value!=null && value.IsOwned)
				{
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldVal;
				bool isNull=false;
		    	// oldVal stays null when no child was ever stored; the old value and the null flag
		    	// both go into the PropertyArgs so handlers can see what is being replaced.
		    	m_objects.TryGetValue(URMFilesSchemaName, out oldVal);
		    	isNull = this.IsObjectNull(URMFilesSchemaName);
		    	var args=new global::ValroTro.Aom.Events.PropertyArgs(this, URMFilesSchemaName, true, value, oldVal, isNull);
		    	// Changing is raised before anything is stored and outside the try, so a handler
		    	// that throws here cancels the assignment with m_objects untouched and no
		    	// transaction begun.
		    	OnChanging(this, args);
		    	// The old child is unsubscribed by schema name before being overwritten, so its
		    	// events stop reaching this object.
		    	if(oldVal!=null)
		    	{
		    	 	this.UnsubscribeFromChildObject(URMFilesSchemaName);
		    	}
		    	// Assigning null first writes null and then removes the key, so the next get
		    	// manufactures a fresh collection instead of returning null.
		    	m_objects[URMFilesSchemaName]=value;
		    	if(value==null)
		    	{
		    	    m_objects.Remove(URMFilesSchemaName);
		    	}
		    	if(value!=null)
		    	{
		    	    this.SubscribeToChildObject(URMFilesSchemaName,value);
		    	}
		    	// The transaction, when one exists, covers only the Changed and PropertyChanged
		    	// notifications; the new child is already stored and subscribed before it begins.
		    	var transManager = TransactionManager;
		    	try{
			    	if(transManager != null){transManager.BeginTransaction();}
			    	// The same args object is reused with its Type switched, so Changed handlers
			    	// receive the values that were prepared for Changing.
			    	args.Type = ValroTro.Aom.Events.Action.Changed;
			    	OnChanged(this, args);
					OnPropertyChanged(URMFilesSchemaName);
			    	if(transManager != null) {transManager.Commit();}
		    	}
		    	catch(global::System.Exception e)
		    	{
		    		// A business rule violation raised during the notifications leads to Undo, any
		    		// other exception leads to Rollback, and in both cases the exception is
		    		// rethrown to the caller.
		    		if(e is global::ValroTro.Aom.AomBusinessRuleViolationException)
		    		{
		    			if(transManager != null) {transManager.Undo();}
		    		}
		    		else
		    		{
		    			if(transManager != null) {transManager.Rollback();}
		    		}
		    		throw e;
		    	}
			}
		}
		#endregion	
		#region URMSignatures
		/// <summary>
		/// Property URMSignatures
		/// </summary>
		/// <value>
		/// URMSignatures Events:
		/// After Creation (AomEventArgs)
		/// Before Changing (PropertyArgs)
		/// After Changed (PropertyArgs)
		/// After Deletion (ObjectStatus)
		/// Properties Cannot Change: False
		/// Other Tags Cannot Change: True
		/// Required: False
		/// </value>

		[AomXmlObject()]
		[Browsable(false)]
		public global::Eltator.AM.URMRuleItemPolicyDictionary URMSignatures {
			// Same lazy creation as URMFiles but keyed by URMSignaturesSchemaName, so the
			// signature collection is a separate URMRuleItemPolicyDictionary instance.
			get {
				object o;
				if(m_objects.TryGetValue(URMSignaturesSchemaName, out o))
				{
					return (global::Eltator.AM.URMRuleItemPolicyDictionary)o;
				}
				var subObj=global::Eltator.AM.URMRuleItemPolicyDictionary.ManufactureInstance();
				if(subObj!=null)
				{
				    m_objects[URMSignaturesSchemaName]=subObj;
					SubscribeToChildObject(URMSignaturesSchemaName, subObj);
				}
				return subObj;
			}
			// Follows the URMFiles setter step for step: ownership check, Changing, swap of child
			// and subscription, then Changed inside the optional transaction.
			set {
				if(value!=null && value.IsOwned)
				{
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldVal;
				bool isNull=false;
		    	m_objects.TryGetValue(URMSignaturesSchemaName, out oldVal);
		    	isNull = this.IsObjectNull(URMSignaturesSchemaName);
		    	var args=new global::ValroTro.Aom.Events.PropertyArgs(this, URMSignaturesSchemaName, true, value, oldVal, isNull);
		    	// A throwing Changing handler leaves the previous signature collection stored and
		    	// still subscribed.
		    	OnChanging(this, args);
		    	if(oldVal!=null)
		    	{
		    	 	this.UnsubscribeFromChildObject(URMSignaturesSchemaName);
		    	}
		    	// Null removes the entry, so a later read rebuilds an empty signature collection.
		    	m_objects[URMSignaturesSchemaName]=value;
		    	if(value==null)
		    	{
		    	    m_objects.Remove(URMSignaturesSchemaName);
		    	}
		    	if(value!=null)
		    	{
		    	    this.SubscribeToChildObject(URMSignaturesSchemaName,value);
		    	}
		    	var transManager = TransactionManager;
		    	try{
			    	if(transManager != null){transManager.BeginTransaction();}
			    	args.Type = ValroTro.Aom.Events.Action.Changed;
			    	OnChanged(this, args);
					OnPropertyChanged(URMSignaturesSchemaName);
			    	if(transManager != null) {transManager.Commit();}
		    	}
		    	catch(global::System.Exception e)
		    	{
		    		// Undo is chosen only for AomBusinessRuleViolationException; everything else
		    		// rolls back before the rethrow.
		    		if(e is global::ValroTro.Aom.AomBusinessRuleViolationException)
		    		{
		    			if(transManager != null) {transManager.Undo();}
		    		}
		    		else
		    		{
		    			if(transManager != null) {transManager.Rollback();}
		    		}
		    		throw e;
		    	}
			}
		}
		#endregion	
		#region URMFolders
		/// <summary>
		/// Property URMFolders
		/// </summary>
		/// <value>
		/// URMFolders Events:
		/// After Creation (AomEventArgs)
		/// Before Changing (PropertyArgs)
		/// After Changed (PropertyArgs)
		/// After Deletion (ObjectStatus)
		/// Properties Cannot Change: False
		/// Other Tags Cannot Change: True
		/// Required: False
		/// </value>

		[AomXmlObject()]
		[Browsable(false)]
		public global::Eltator.AM.URMRuleItemPolicyDictionary URMFolders {
			// The folder collection is created and subscribed under URMFoldersSchemaName on its
			// first read.
			get {
				object o;
				if(m_objects.TryGetValue(URMFoldersSchemaName, out o))
				{
					return (global::Eltator.AM.URMRuleItemPolicyDictionary)o;
				}
				var subObj=global::Eltator.AM.URMRuleItemPolicyDictionary.ManufactureInstance();
				if(subObj!=null)
				{
				    m_objects[URMFoldersSchemaName]=subObj;
					SubscribeToChildObject(URMFoldersSchemaName, subObj);
				}
				return subObj;
			}
			set {
				// Ownership is checked first, so rejecting an owned value raises no Changing
				// event.
				if(value!=null && value.IsOwned)
				{
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldVal;
				bool isNull=false;
		    	m_objects.TryGetValue(URMFoldersSchemaName, out oldVal);
		    	isNull = this.IsObjectNull(URMFoldersSchemaName);
		    	var args=new global::ValroTro.Aom.Events.PropertyArgs(this, URMFoldersSchemaName, true, value, oldVal, isNull);
		    	// If a Changing handler throws, the previous folder collection stays in place and
		    	// subscribed.
		    	OnChanging(this, args);
		    	if(oldVal!=null)
		    	{
		    	 	this.UnsubscribeFromChildObject(URMFoldersSchemaName);
		    	}
		    	// Setting null removes the folders entry rather than storing null.
		    	m_objects[URMFoldersSchemaName]=value;
		    	if(value==null)
		    	{
		    	    m_objects.Remove(URMFoldersSchemaName);
		    	}
		    	if(value!=null)
		    	{
		    	    this.SubscribeToChildObject(URMFoldersSchemaName,value);
		    	}
		    	var transManager = TransactionManager;
		    	try{
			    	if(transManager != null){transManager.BeginTransaction();}
			    	args.Type = ValroTro.Aom.Events.Action.Changed;
			    	OnChanged(this, args);
					OnPropertyChanged(URMFoldersSchemaName);
			    	if(transManager != null) {transManager.Commit();}
		    	}
		    	catch(global::System.Exception e)
		    	{
		    		if(e is global::ValroTro.Aom.AomBusinessRuleViolationException)
		    		{
		    			if(transManager != null) {transManager.Undo();}
		    		}
		    		else
		    		{
		    			if(transManager != null) {transManager.Rollback();}
		    		}
		    		throw e;
		    	}
			}
		}
		#endregion	
		#region URMApplicationGroups
		/// <summary>
		/// Property URMApplicationGroups
		/// </summary>
		/// <value>
		/// URMApplicationGroups Events:
		/// After Creation (AomEventArgs)
		/// Before Changing (PropertyArgs)
		/// After Changed (PropertyArgs)
		/// After Deletion (ObjectStatus)
		/// Properties Cannot Change: False
		/// Other Tags Cannot Change: True
		/// Required: False
		/// </value>

		[AomXmlObject()]
		[Browsable(false)]
		public global::Eltator.AM.URMRuleItemPolicyDictionary URMApplicationGroups {
			// The application group collection is created on first access, so even a read changes
			// m_objects by storing and subscribing a child.
			get {
				object o;
				if(m_objects.TryGetValue(URMApplicationGroupsSchemaName, out o))
				{
					return (global::Eltator.AM.URMRuleItemPolicyDictionary)o;
				}
				var subObj=global::Eltator.AM.URMRuleItemPolicyDictionary.ManufactureInstance();
				if(subObj!=null)
				{
				    m_objects[URMApplicationGroupsSchemaName]=subObj;
					SubscribeToChildObject(URMApplicationGroupsSchemaName, subObj);
				}
				return subObj;
			}
			set {
				if(value!=null && value.IsOwned)
				{
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldVal;
				bool isNull=false;
		    	m_objects.TryGetValue(URMApplicationGroupsSchemaName, out oldVal);
		    	isNull = this.IsObjectNull(URMApplicationGroupsSchemaName);
		    	var args=new global::ValroTro.Aom.Events.PropertyArgs(this, URMApplicationGroupsSchemaName, true, value, oldVal, isNull);
		    	// Handlers see the outgoing application group collection as the old value, or null
		    	// if none was stored.
		    	OnChanging(this, args);
		    	if(oldVal!=null)
		    	{
		    	 	this.UnsubscribeFromChildObject(URMApplicationGroupsSchemaName);
		    	}
		    	// The new collection is stored before the transaction begins, following the same
		    	// order as the other setters.
		    	m_objects[URMApplicationGroupsSchemaName]=value;
		    	if(value==null)
		    	{
		    	    m_objects.Remove(URMApplicationGroupsSchemaName);
		    	}
		    	if(value!=null)
		    	{
		    	    this.SubscribeToChildObject(URMApplicationGroupsSchemaName,value);
		    	}
		    	var transManager = TransactionManager;
		    	try{
			    	if(transManager != null){transManager.BeginTransaction();}
			    	args.Type = ValroTro.Aom.Events.Action.Changed;
			    	OnChanged(this, args);
					OnPropertyChanged(URMApplicationGroupsSchemaName);
			    	if(transManager != null) {transManager.Commit();}
		    	}
		    	catch(global::System.Exception e)
		    	{
		    		if(e is global::ValroTro.Aom.AomBusinessRuleViolationException)
		    		{
		    			if(transManager != null) {transManager.Undo();}
		    		}
		    		else
		    		{
		    			if(transManager != null) {transManager.Rollback();}
		    		}
		    		throw e;
		    	}
			}
		}
		#endregion	
		#region URMWellKnownControlPanelApplets
		/// <summary>
		/// Property URMWellKnownControlPanelApplets
		/// </summary>
		/// <value>
		/// URMWellKnownControlPanelApplets Events:
		/// After Creation (AomEventArgs)
		/// Before Changing (PropertyArgs)
		/// After Changed (PropertyArgs)
		/// After Deletion (ObjectStatus)
		/// Properties Cannot Change: False
		/// Other Tags Cannot Change: True
		/// Required: False
		/// </value>

		[AomXmlObject()]
		[Browsable(false)]
		public global::Eltator.AM.URMRuleItemDictionary URMWellKnownControlPanelApplets {
			// Unlike the four collections above, the control panel applet and web installation
			// collections are URMRuleItemDictionary, so the cast and the factory here are for that
			// type.
			get {
				object o;
				if(m_objects.TryGetValue(URMWellKnownControlPanelAppletsSchemaName, out o))
				{
					return (global::Eltator.AM.URMRuleItemDictionary)o;
				}
				// Built through URMRuleItemDictionary.ManufactureInstance, so any subclass
				// configured on that type is used here too.
				var subObj=global::Eltator.AM.URMRuleItemDictionary.ManufactureInstance();
				if(subObj!=null)
				{
				    m_objects[URMWellKnownControlPanelAppletsSchemaName]=subObj;
					SubscribeToChildObject(URMWellKnownControlPanelAppletsSchemaName, subObj);
				}
				return subObj;
			}
			set {
				// The ownership check applies to URMRuleItemDictionary values in the same way.
				if(value!=null && value.IsOwned)
				{
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldVal;
				bool isNull=false;
		    	m_objects.TryGetValue(URMWellKnownControlPanelAppletsSchemaName, out oldVal);
		    	isNull = this.IsObjectNull(URMWellKnownControlPanelAppletsSchemaName);
		    	var args=new global::ValroTro.Aom.Events.PropertyArgs(this, URMWellKnownControlPanelAppletsSchemaName, true, value, oldVal, isNull);
		    	OnChanging(this, args);
		    	if(oldVal!=null)
		    	{
		    	 	this.UnsubscribeFromChildObject(URMWellKnownControlPanelAppletsSchemaName);
		    	}
		    	// Assignment, null removal and resubscription match the policy dictionary setters
		    	// above.
		    	m_objects[URMWellKnownControlPanelAppletsSchemaName]=value;
		    	if(value==null)
		    	{
		    	    m_objects.Remove(URMWellKnownControlPanelAppletsSchemaName);
		    	}
		    	if(value!=null)
		    	{
		    	    this.SubscribeToChildObject(URMWellKnownControlPanelAppletsSchemaName,value);
		    	}
		    	var transManager = TransactionManager;
		    	try{
			    	if(transManager != null){transManager.BeginTransaction();}
			    	args.Type = ValroTro.Aom.Events.Action.Changed;
			    	OnChanged(this, args);
					OnPropertyChanged(URMWellKnownControlPanelAppletsSchemaName);
			    	if(transManager != null) {transManager.Commit();}
		    	}
		    	catch(global::System.Exception e)
		    	{
		    		if(e is global::ValroTro.Aom.AomBusinessRuleViolationException)
		    		{
		    			if(transManager != null) {transManager.Undo();}
		    		}
		    		else
		    		{
		    			if(transManager != null) {transManager.Rollback();}
		    		}
		    		throw e;
		    	}
			}
		}
		#endregion	
		#region URMWebInstallations
		/// <summary>
		/// Property URMWebInstallations
		/// </summary>
		/// <value>
		/// URMWebInstallations Events:
		/// After Creation (AomEventArgs)
		/// Before Changing (PropertyArgs)
		/// After Changed (PropertyArgs)
		/// After Deletion (ObjectStatus)
		/// Properties Cannot Change: False
		/// Other Tags Cannot Change: True
		/// Required: False
		/// </value>

		[AomXmlObject()]
		[Browsable(false)]
		public global::Eltator.AM.URMRuleItemDictionary URMWebInstallations {
			// The web installation collection is also a URMRuleItemDictionary and is created
			// lazily like the others.
			get {
				object o;
				if(m_objects.TryGetValue(URMWebInstallationsSchemaName, out o))
				{
					return (global::Eltator.AM.URMRuleItemDictionary)o;
				}
				var subObj=global::Eltator.AM.URMRuleItemDictionary.ManufactureInstance();
				if(subObj!=null)
				{
				    m_objects[URMWebInstallationsSchemaName]=subObj;
					SubscribeToChildObject(URMWebInstallationsSchemaName, subObj);
				}
				return subObj;
			}
			set {
				if(value!=null && value.IsOwned)
				{
						throw new ValroTro.Aom.AomObjectAlreadyOwnedException();
				}
				object oldVal;
				bool isNull=false;
		    	m_objects.TryGetValue(URMWebInstallationsSchemaName, out oldVal);
		    	isNull = this.IsObjectNull(URMWebInstallationsSchemaName);
		    	var args=new global::ValroTro.Aom.Events.PropertyArgs(this, URMWebInstallationsSchemaName, true, value, oldVal, isNull);
		    	// Changing fires before any state change, so a throwing handler keeps the previous
		    	// web installation collection.
		    	OnChanging(this, args);
		    	if(oldVal!=null)
		    	{
		    	 	this.UnsubscribeFromChildObject(URMWebInstallationsSchemaName);
		    	}
		    	m_objects[URMWebInstallationsSchemaName]=value;
		    	if(value==null)
		    	{
		    	    m_objects.Remove(URMWebInstallationsSchemaName);
		    	}
		    	if(value!=null)
		    	{
		    	    this.SubscribeToChildObject(URMWebInstallationsSchemaName,value);
		    	}
		    	var transManager = TransactionManager;
		    	try{
			    	if(transManager != null){transManager.BeginTransaction();}
			    	args.Type = ValroTro.Aom.Events.Action.Changed;
			    	OnChanged(this, args);
					OnPropertyChanged(URMWebInstallationsSchemaName);
			    	if(transManager != null) {transManager.Commit();}
		    	}
		    	catch(global::System.Exception e)
		    	{
		    		// Same recovery as the other setters: Undo for business rule violations,
		    		// Rollback for other exceptions, then rethrow.
		    		if(e is global::ValroTro.Aom.AomBusinessRuleViolationException)
		    		{
		    			if(transManager != null) {transManager.Undo();}
		    		}
		    		else
		    		{
		    			if(transManager != null) {transManager.Rollback();}
		    		}
		    		throw e;
		    	}
			}
		}
		#endregion	
		#endregion

		
		
		/// <summary>
		/// Returns the inherited Xml property, so printing or logging the object yields its
		/// serialized form.
		/// </summary>
		public override String ToString() {
			return this.Xml;
		}

	}
}
