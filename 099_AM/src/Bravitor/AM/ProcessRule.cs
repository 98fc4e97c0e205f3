/*
 * A Rule that owns two child collections, one of file items and one of signature items, each kept
 * in the inherited object store under its schema name. Reading either property lazily creates an
 * empty collection through the collection's factory, stores it and subscribes to it, so repeated
 * reads return the same object. Setting either property rejects a collection that already has an
 * owner and raises a changing event. It then swaps the subscription from the old child to the new
 * one, or removes the entry for null, and raises changed notifications inside an optional
 * transaction that is undone or rolled back on failure.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using Action = ValroTro.Aom.Events.Action;

namespace Bravitor.AM
{
	/// <summary>
	/// Description for ProcessRule.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.ProcessRule")]
	[Serializable()]
	public class ProcessRule : Rule
	{
		// Assembly and class name information for instantiating the class
		//	 when manufactured by ManufactureInstance() 
		public static Assembly SubClassAssembly;
		/// <summary>
		/// Works as in the other AOM classes: if both this and SubClassAssembly are set,
		/// ManufactureInstance builds the named subclass through its own static factory instead of
		/// calling the constructor.
		/// </summary>
		public static string SubClassName;

		// Name or id of the AOM Schema Definition used by this class
		public static string AomStaticSchemaClassName = "AM.ProcessRule";

		// The name of Properties
		public const string FileProcessItemsSchemaName = "FileProcessItems";

		/// <summary>
		/// Both names are keys into m_objects and are also the names passed to the subscribe and
		/// unsubscribe calls.
		/// </summary>
		public const string SignatureProcessItemsSchemaName = "SignatureProcessItems";

		// Static member variables
		#region Static member variables
		#endregion // Static member variables

		// Constructors 
		#region Constructors
		protected ProcessRule() : base()
		{
		}
		// Factory pattern constructor. It allows subclass extension of this class.
		public static ProcessRule ManufactureInstance()
		{
			ProcessRule instance = null;
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The static parameterless ManufactureInstance of the subclass is invoked; a
				// result that is not a ProcessRule becomes null and triggers the exception below.
				instance = type.InvokeMember("ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, null) as ProcessRule;
			}
			else
			{
				instance =	new ProcessRule();
			}
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class ProcessRule");
			}
			// Every instance is reset before it is returned, whichever path created it.
			instance.Reset();
			return instance;
		}
		#endregion // Constructors

		#region Augmented_AOM_Operations

		#region Aom_Schema_Definition
		/// <summary>
		/// Aom Schema definition name of the class
		/// <returns>Aom Schema definition name of the class as a string</returns>
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName 
		{
			get {
				return AomStaticSchemaClassName;
			}
		}
		
		/// <summary>
		/// Aom Schema definition of an instance of ProcessRule
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			get {
				return AMSchema.Definition;
			}
		}
		#endregion // Aom_Schema_Definition

		#endregion // Augmented_AOM_Operations

		#region  Attributes 

		#endregion // Attributes

		#region  Objects 
		#region FileProcessItems
		/// <summary>
		/// Name of the 'FileProcessItems'  Object.
		///	Data Type: FileCollection
		/// </summary>
		/// <summary>
		/// Getter for 'FileProcessItems' AomCompositeObject.
		/// </summary>
		[AomXmlObject]
		 [Browsable( false )] 
		public FileCollection FileProcessItems
		{
			get
			{
				// Reading has side effects: on the first access it stores and subscribes a new
				// collection, but it raises no changing or changed events.
				object obj = null;
				if(m_objects.TryGetValue(FileProcessItemsSchemaName, out obj))
					return (FileCollection)obj;

				// If the factory returns null, nothing is stored and null is returned, so the next
				// read tries the factory again.
				FileCollection newObj = FileCollection.ManufactureInstance();
				if(newObj != null)
				{
					m_objects[FileProcessItemsSchemaName] = newObj;
					this.SubscribeToChildObject(FileProcessItemsSchemaName, newObj);
				}
				return newObj;
			}
			set
			{
				// A collection that already has an owner cannot be attached here; null is allowed
				// and clears the property.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();

				object oldValue;
				bool isValueDefault = false;
				m_objects.TryGetValue(FileProcessItemsSchemaName, out oldValue);
				// isValueDefault comes from IsObjectNull on the current entry, not from a schema
				// default as in the attribute setters.
				isValueDefault = IsObjectNull(FileProcessItemsSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this, FileProcessItemsSchemaName, true, value, oldValue, isValueDefault);

				// Raised before the old child is unsubscribed, so a changing handler that throws
				// leaves the current collection attached.
				OnChanging(this, eventArgs);
				if(oldValue != null)
					this.UnsubscribeFromChildObject(FileProcessItemsSchemaName);
				// Null is first written and then removed, so clearing leaves no key behind; the
				// next read of the getter then creates a fresh empty collection.
				m_objects[FileProcessItemsSchemaName] = value;
				if(value == null)
					m_objects.Remove(FileProcessItemsSchemaName);

				// Subscribing gives the new collection the link to this rule that the getter also
				// creates, which presumably makes its IsOwned true for later set attempts.
				if(value != null)
					this.SubscribeToChildObject(FileProcessItemsSchemaName, value);

				Manager transactionMgr = TransactionManager;
				// The swap is already done when the transaction begins; on failure, reattaching
				// the old collection is left to Undo or Rollback.
				try
				{
				   if(transactionMgr != null)
					  transactionMgr.BeginTransaction();
				   eventArgs.Type = Action.Set;
				   OnChanged(this, eventArgs);
				   OnPropertyChanged(FileProcessItemsSchemaName);
				   if(transactionMgr != null)
					  transactionMgr.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
					   if(transactionMgr != null)
						  transactionMgr.Undo();
					}
					else
					{
					   if(transactionMgr != null)
						  transactionMgr.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion // FileProcessItems

		#region SignatureProcessItems
		/// <summary>
		/// Name of the 'SignatureProcessItems'  Object.
		///	Data Type: SignatureFileCollection
		/// </summary>
		/// <summary>
		/// Getter for 'SignatureProcessItems' AomCompositeObject.
		/// </summary>
		[AomXmlObject]
		 [Browsable( false )] 
		public SignatureFileCollection SignatureProcessItems
		{
			get
			{
				object obj = null;
				if(m_objects.TryGetValue(SignatureProcessItemsSchemaName, out obj))
					return (SignatureFileCollection)obj;

				// Same lazy creation as FileProcessItems, using SignatureFileCollection's factory
				// under its own key.
				SignatureFileCollection newObj = SignatureFileCollection.ManufactureInstance();
				if(newObj != null)
				{
					m_objects[SignatureProcessItemsSchemaName] = newObj;
					this.SubscribeToChildObject(SignatureProcessItemsSchemaName, newObj);
				}
				return newObj;
			}
			set
			{
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();

				object oldValue;
				bool isValueDefault = false;
				m_objects.TryGetValue(SignatureProcessItemsSchemaName, out oldValue);
				isValueDefault = IsObjectNull(SignatureProcessItemsSchemaName);
				PropertyArgs eventArgs = new PropertyArgs(this, SignatureProcessItemsSchemaName, true, value, oldValue, isValueDefault);

				OnChanging(this, eventArgs);
				if(oldValue != null)
					this.UnsubscribeFromChildObject(SignatureProcessItemsSchemaName);
				// As with FileProcessItems, assigning null ends with no entry, so a later read
				// recreates an empty SignatureFileCollection.
				m_objects[SignatureProcessItemsSchemaName] = value;
				if(value == null)
					m_objects.Remove(SignatureProcessItemsSchemaName);

				if(value != null)
					this.SubscribeToChildObject(SignatureProcessItemsSchemaName, value);

				Manager transactionMgr = TransactionManager;
				try
				{
				   if(transactionMgr != null)
					  transactionMgr.BeginTransaction();
				   eventArgs.Type = Action.Set;
				   OnChanged(this, eventArgs);
				   OnPropertyChanged(SignatureProcessItemsSchemaName);
				   if(transactionMgr != null)
					  transactionMgr.Commit();
				}
				catch(Exception e)
				{
					// Undo for a business rule violation and Rollback otherwise, and the exception
					// is rethrown either way.
					if(e is AomBusinessRuleViolationException)
					{
					   if(transactionMgr != null)
						  transactionMgr.Undo();
					}
					else
					{
					   if(transactionMgr != null)
						  transactionMgr.Rollback();
					}
					throw e;
				}
			}
		}
		#endregion // SignatureProcessItems

		#endregion // Objects

		#region ToString()
		public override string ToString()
		{
			// Returns the serialized XML of the rule, including both child collections if they are
			// part of its serialized form.
			return Xml;
		}


		#endregion // ToString()

	}
}
