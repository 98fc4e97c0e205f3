/*
 * Defines a schema-backed record with three scalar values (SHA1Hash, Version, ApplyAccessTimes)
 * and one child object (AccessTimes), all read and written through the AM schema. Scalars live in
 * the base class's m_attributes dictionary and fall back to the static schema's default when
 * unset. The child lives in m_objects and is created on first read. Each setter runs the same
 * sequence: work out the old value, raise OnChanging, store the new value, then raise OnChanged
 * and OnPropertyChanged inside a transaction when a TransactionManager is present. A business-rule
 * violation in that transaction is undone; any other failure is rolled back and rethrown.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;

using Common.Auditing;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;


namespace Brisafen.AM
{
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.SignatureFile")]
	public class SignatureFile: RuleItemWithArguments
	{
		/// <summary>
		/// These two statics are shared by every caller in the process. When both are set and
		/// SubClassName is non-empty, every SignatureFile.ManufactureInstance call builds the named
		/// type instead, including calls made by SignatureFileCollection for new elements.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;

		public static string AomStaticSchemaClassName = "AM.SignatureFile";
	
		/// <summary>
		/// These names key m_attributes and m_objects and label the change events. The static
		/// schema is looked up by the qualified form "AM.SignatureFile." followed by the name, so
		/// the two spellings must stay in step.
		/// </summary>
		public const string SHA1HashSchemaName = "SHA1Hash";
	
		public const string VersionSchemaName = "Version";
	
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";
	
		public const string AccessTimesSchemaName = "AccessTimes";

		/// <summary>
		/// The constructor is protected, so outside code gets instances from ManufactureInstance,
		/// which also calls Reset after construction.
		/// </summary>
		protected SignatureFile()
			:base()
		{
						
		}

		/// <summary>
		/// Builds an instance either reflectively, by invoking the subclass type's static
		/// ManufactureInstance with no arguments, or with the protected constructor. A null from
		/// either path, including a subclass result that is not a SignatureFile, ends in
		/// AomApplicationException.
		/// </summary>
		new public static SignatureFile ManufactureInstance()
		{
			SignatureFile instance = null;

			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				// The "as" cast turns a result of any other type into null, which the check below
				// reports as a failure instead of an invalid cast.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as SignatureFile;
			}
			else
			{
				instance = new SignatureFile();
			}

			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFile");
			}

			// Reset runs on the instance from both paths, so a subclass factory's object is reset
			// a second time here.
			instance.Reset();
			return instance;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.SignatureFile";
			}
		}

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// A stored value wins over the schema default. Convert.ToString turns a stored null into
		/// an empty string, so after setting null the getter returns "" rather than null or the
		/// default.
		/// </summary>
		[AomXmlAttribute]
		public virtual string SHA1Hash 
		{
			get
			{
				object tobject;

				if (m_attributes.TryGetValue(SignatureFile.SHA1HashSchemaName, out tobject))
				{
					return (string)Convert.ToString(tobject);
				}

				AomAttribute descriptor;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out descriptor))
				{
					return (string)Convert.ToString(descriptor.Default);
				}

				// This point is reached only when nothing is stored and the schema has no entry
				// for "AM.SignatureFile.SHA1Hash".
				throw new System.ApplicationException("ERROR: The attribute 'AM.SignatureFile.SHA1Hash' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}	
			set
			{
				object oldValue;
				bool oldValueWasDefaulted = false;

				// The old value reported in the events is the schema default when nothing is
				// stored, flagged as defaulted. If the schema also lacks the entry, the old value
				// is null and the flag stays false.
				if (!m_attributes.TryGetValue(SignatureFile.SHA1HashSchemaName, out oldValue))
				{
					AomAttribute descriptor;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out descriptor))
					{	
						oldValue = (string)Convert.ToString(descriptor.Default);
						oldValueWasDefaulted = true;
					}
				}

				PropertyArgs changingArgs = new PropertyArgs(this, SignatureFile.SHA1HashSchemaName, true, value, oldValue, oldValueWasDefaulted);
				// OnChanging runs before the store and before any transaction. A handler that
				// throws therefore leaves m_attributes unchanged and opens no transaction.
				this.OnChanging(this, changingArgs);

				// The new value is written before the try block, and the catch never touches
				// m_attributes. Putting the value back after a failure is left to the transaction
				// manager's Undo or Rollback.
				m_attributes[SignatureFile.SHA1HashSchemaName] = value;

				ValroTro.Aom.Transactions.Manager transMgr = this.TransactionManager;

				try
				{
					if(transMgr != null)
					{
						transMgr.BeginTransaction();
					}

					changingArgs.Type = ValroTro.Aom.Events.Action.ValueChanged;
					this.OnChanged(this, changingArgs);
					this.OnPropertyChanged(SignatureFile.SHA1HashSchemaName);

					if(transMgr != null)
					{
						transMgr.Commit();
					}
				}
				catch (Exception e)
				{
					// A business-rule violation raised by a change handler, or by Commit, is
					// treated as Undo. Any other exception gets Rollback. In both cases the
					// exception propagates to the caller.
					if (e is AomBusinessRuleViolationException)
					{
						if(transMgr != null)
						{
							transMgr.Undo();
						}
					}
					else if(transMgr != null)
					{
						transMgr.Rollback();
					}
		
					throw e;					
				}
			}
		}	

		[AomXmlAttribute]
		public string Version 
		{
			get
			{
				object tobject;

				if (m_attributes.TryGetValue(SignatureFile.VersionSchemaName, out tobject))
				{
					return (string)Convert.ToString(tobject);
				}

				AomAttribute descriptor;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out descriptor))
				{
					return (string)Convert.ToString(descriptor.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.SignatureFile.Version' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}	
			set
			{
				object oldValue;
				bool oldValueWasDefaulted = false;

				if (!m_attributes.TryGetValue(SignatureFile.VersionSchemaName, out oldValue))
				{
					AomAttribute descriptor;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out descriptor))
					{	
						oldValue = (string)Convert.ToString(descriptor.Default);
						oldValueWasDefaulted = true;
					}
				}

				PropertyArgs changingArgs = new PropertyArgs(this, SignatureFile.VersionSchemaName, true, value, oldValue, oldValueWasDefaulted);
				this.OnChanging(this, changingArgs);

				m_attributes[SignatureFile.VersionSchemaName] = value;

				ValroTro.Aom.Transactions.Manager transMgr = this.TransactionManager;

				try
				{
					if(transMgr != null)
					{
						transMgr.BeginTransaction();
					}

					changingArgs.Type = ValroTro.Aom.Events.Action.ValueChanged;
					this.OnChanged(this, changingArgs);
					this.OnPropertyChanged(SignatureFile.VersionSchemaName);

					if(transMgr != null)
					{
						transMgr.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(transMgr != null)
						{
							transMgr.Undo();
						}
					}
					else if(transMgr != null)
					{
						transMgr.Rollback();
					}
		
					throw e;					
				}
			}
		}	

		[AomXmlAttribute]
		public bool ApplyAccessTimes 
		{
			get
			{
				object tobject;

				if (m_attributes.TryGetValue(SignatureFile.ApplyAccessTimesSchemaName, out tobject))
				{
					// Convert.ToBoolean reads a stored null as false. The setter boxes the bool
					// into m_attributes, and the event's old value is converted the same way from
					// the schema default.
					return (bool)Convert.ToBoolean(tobject);
				}

				AomAttribute descriptor;

				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out descriptor))
				{
					return (bool)Convert.ToBoolean(descriptor.Default);
				}

				throw new System.ApplicationException("ERROR: The attribute 'AM.SignatureFile.ApplyAccessTimes' is not defined in the static schema Brisafen.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}	
			set
			{
				object oldValue;
				bool oldValueWasDefaulted = false;

				if (!m_attributes.TryGetValue(SignatureFile.ApplyAccessTimesSchemaName, out oldValue))
				{
					AomAttribute descriptor;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out descriptor))
					{	
						oldValue = (bool)Convert.ToBoolean(descriptor.Default);
						oldValueWasDefaulted = true;
					}
				}

				PropertyArgs changingArgs = new PropertyArgs(this, SignatureFile.ApplyAccessTimesSchemaName, true, value, oldValue, oldValueWasDefaulted);
				this.OnChanging(this, changingArgs);

				m_attributes[SignatureFile.ApplyAccessTimesSchemaName] = value;

				ValroTro.Aom.Transactions.Manager transMgr = this.TransactionManager;

				try
				{
					if(transMgr != null)
					{
						transMgr.BeginTransaction();
					}

					changingArgs.Type = ValroTro.Aom.Events.Action.ValueChanged;
					this.OnChanged(this, changingArgs);
					this.OnPropertyChanged(SignatureFile.ApplyAccessTimesSchemaName);

					if(transMgr != null)
					{
						transMgr.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(transMgr != null)
						{
							transMgr.Undo();
						}
					}
					else if(transMgr != null)
					{
						transMgr.Rollback();
					}
		
					throw e;					
				}
			}
		}	

		/// <summary>
		/// The first read manufactures an AccessTimes, caches it in m_objects and subscribes to it
		/// as a child. A read can therefore change the object and, apart from a null from the
		/// factory, never returns null.
		/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public AccessTimes AccessTimes
		{
			get
			{
				object tobject;

				if (m_objects.TryGetValue(SignatureFile.AccessTimesSchemaName, out tobject))
				{
					return (AccessTimes)tobject;
				}
				
				AccessTimes obj = Brisafen.AM.AccessTimes.ManufactureInstance();

				if (obj != null)
				{
					m_objects[SignatureFile.AccessTimesSchemaName] = obj;
					this.SubscribeToChildObject(SignatureFile.AccessTimesSchemaName, obj);	
				}

				return obj;
			}	
			set
			{
				// A child already owned elsewhere is rejected before any event fires, so one
				// AccessTimes object never has two parents through this setter.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue;
				bool oldValueWasDefaulted = false;

				m_objects.TryGetValue(SignatureFile.AccessTimesSchemaName, out oldValue);
				// IsObjectNull decides the defaulted flag for the event, not oldValue, which is
				// null when no child was ever created or read.
				oldValueWasDefaulted = this.IsObjectNull(SignatureFile.AccessTimesSchemaName);

				PropertyArgs changingArgs = new PropertyArgs(this, SignatureFile.AccessTimesSchemaName, true, value, oldValue, oldValueWasDefaulted);
				this.OnChanging(this, changingArgs);
				
				if (oldValue != null)
				{
					// The old child is unsubscribed before the replacement goes in, so changes
					// inside the old object stop reaching this one.
					this.UnsubscribeFromChildObject(SignatureFile.AccessTimesSchemaName);
				}

				m_objects[SignatureFile.AccessTimesSchemaName] = value;

				// Assigning null removes the entry rather than storing null. The next read of
				// AccessTimes then manufactures and attaches a fresh, reset child.
				if (value == null)
				{
					m_objects.Remove(SignatureFile.AccessTimesSchemaName);
				}

				if (value != null)
				{
					this.SubscribeToChildObject(SignatureFile.AccessTimesSchemaName, value);
				}

				ValroTro.Aom.Transactions.Manager transMgr = this.TransactionManager;

				try
				{
					if(transMgr != null)
					{
						transMgr.BeginTransaction();
					}

					changingArgs.Type = ValroTro.Aom.Events.Action.ValueChanged;
					this.OnChanged(this, changingArgs);
					this.OnPropertyChanged(SignatureFile.AccessTimesSchemaName);

					if(transMgr != null)
					{
						transMgr.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is AomBusinessRuleViolationException)
					{
						if(transMgr != null)
						{
							transMgr.Undo();
						}
					}
					else if(transMgr != null)
					{
						transMgr.Rollback();
					}
		
					throw e;					
				}
			}
		}	

		/// <summary>
		/// The text form is the object's Xml serialization, which the collection and templates also
		/// return from their ToString.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}
	}
}
