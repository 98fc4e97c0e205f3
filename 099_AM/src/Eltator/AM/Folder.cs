/*
 * Folder is a schema-backed object holding three boolean attributes (ApplyAccessTimes,
 * TrustedOwnershipChecking, Recursive) and one AccessTimes child object. The attribute getters
 * read the inherited m_attributes store and fall back to the default recorded in
 * AMSchema.Definition.Static. The child getter reads m_objects and builds a default child on first
 * access. Every setter runs in the same order: capture the old value, raise OnChanging, store the
 * new value, then raise OnChanged and OnPropertyChanged inside an optional transaction and commit.
 * New instances come from ManufactureInstance, which may return a configured subclass and calls
 * Reset before handing the object out.
 */
using System;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Runtime;
using System.Collections.Generic;

using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;

namespace Eltator.AM
{
	/// <summary>
	/// Aom service schema class name: AM.Folder
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.Folder")]

	public class Folder: RuleItem
	{
		#region Field declaration
		
		/// <summary>
		/// These are the keys under which each member is stored in m_attributes or m_objects and
		/// reported in PropertyArgs and OnPropertyChanged. The static-schema lookups use a longer
		/// form of the name, prefixed with "AM.Folder.".
		/// </summary>
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";
		public const string TrustedOwnershipCheckingSchemaName = "TrustedOwnershipChecking";
		public const string RecursiveSchemaName = "Recursive";
		public const string AccessTimesSchemaName = "AccessTimes";
		public static string AomStaticSchemaClassName = "AM.Folder";
		/// <summary>
		///	An optional attribute to specify an alternate assembly for the subclassed ManufactureInstance
		/// </summary>
		static public Assembly SubClassAssembly;

		/// <summary>
		///	An optional attribute to specify an alternate class name for the subclassed ManufactureInstance
		/// </summary>
		static public string SubClassName;
		#endregion


		#region Protected constructor

		/// <summary>
		/// The constructor is protected, so outside code creates instances through
		/// ManufactureInstance, which also runs Reset. A subclass named by SubClassName can still
		/// chain to this constructor.
		/// </summary>
		protected
			Folder()
		{
		}
		#endregion
		

		#region ManufactureInstance method
		/// <summary>
		/// Returns a new instance of class Folder
		/// </summary>
		/// <remarks>
		/// Will return a new instance of class Eltator.AM.Folder or an instance of a subclass defined by the attributes SubClassAssembly and SubClassName.
		/// </remarks>
		/// <returns>
		///	Instance of class Eltator.AM.Folder
		/// </returns>
		static public 
			Folder ManufactureInstance()
		{
			Folder newObj = null;

			// The subclass path is taken only when both SubClassAssembly and a non-empty
			// SubClassName are set; otherwise a plain Folder is built.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
                Type classType = SubClassAssembly.GetType(SubClassName);

                // Calls the subclass's static parameterless ManufactureInstance by reflection. The
                // as-cast turns any result that is not a Folder into null, which the check below
                // then reports.
                newObj = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as Folder;
			}
			else
			{
				newObj = new Folder();
			}
			
			if(newObj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class Folder" );
			}

			// Reset runs on both creation paths, so callers receive an object that has been
			// through it, including one returned by a subclass factory.
			newObj.Reset();

			return newObj;
		}
		#endregion
		

		#region AomSchemaClassName property
		/// <summary>
		/// The name of this class' AOM schema
		/// </summary>
		/// <seealso cref="AomBase.AomSchemaClassName"/>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName  
		{
			get
			{
				return ("AM.Folder");
			}
		}
		#endregion


		#region AomSchemaDefinition property
		
		/// <summary>
		/// The schema definition object for class Folder
		/// </summary>
		/// <seealso cref="AomBase.AomSchemaDefinition"/>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition  
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion


		#region ApplyAccessTimes attribute
		[AomXmlAttribute()]
		public bool ApplyAccessTimes
		{
			get
			{
				object theValue = null;
				
				// A stored value wins over the schema default. Convert.ToBoolean accepts a stored
				// bool or a string such as "True", which yields true.
				if (m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out theValue))
				{
					return (System.Convert.ToBoolean(theValue));
				}

				AomAttribute aomAttribute = null;

				// When nothing is stored, the getter returns the default from the static schema
				// entry "AM.Folder.ApplyAccessTimes". That default is not written back, so later
				// reads keep following the schema.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ApplyAccessTimes", out aomAttribute))
				{
					return (System.Convert.ToBoolean(aomAttribute.Default));
				}

				// Reached only when the property has no stored value and the static schema has no
				// entry under this name.
				throw new ApplicationException("ERROR: The attribute 'AM.Folder.ApplyAccessTimes' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue = null;
				bool oldValueIsDefault = false;

				// The old value reported to listeners is the stored one if present, otherwise the
				// schema default with oldValueIsDefault set to true. If neither exists, the old
				// value stays null and the flag stays false.
				if (!m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oldValue))
				{
					AomAttribute aomAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.ApplyAccessTimes", out aomAttribute))
					{
						oldValue = System.Convert.ToBoolean(aomAttribute.Default);
						oldValueIsDefault = true;
					}
				}

				// PropertyArgs carries the new value, the old value and whether that old value
				// came from the schema default. The same args object is later retagged as Modified
				// and passed to OnChanged.
				PropertyArgs args = new PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, oldValue, oldValueIsDefault);

				// OnChanging runs before the store is touched, so an exception thrown from it
				// leaves m_attributes unchanged and starts no transaction.
				OnChanging(this, args);

				// The value is stored before the transaction begins, so by the time OnChanged and
				// OnPropertyChanged run, reading the property returns the new value.
				m_attributes[ApplyAccessTimesSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;

				try
				{
					if (manager != null)
					{
						// Without a TransactionManager the notifications still run, only without a
						// begin, commit, undo or rollback around them.
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(ApplyAccessTimesSchemaName);
	
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (Exception e)
				{
					// A business-rule violation raised while notifying is answered with
					// manager.Undo, and any other exception with manager.Rollback. In both cases
					// the exception is rethrown to the setter's caller.
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}

					throw (e);
				}
			}
		}
		#endregion


		#region TrustedOwnershipChecking attribute
		[AomXmlAttribute()]
		public bool TrustedOwnershipChecking
		{
			get
			{
				object theValue = null;
				
				if (m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out theValue))
				{
					return (System.Convert.ToBoolean(theValue));
				}

				AomAttribute aomAttribute = null;

				// Uses the same lookup order as ApplyAccessTimes, against the schema entry
				// "AM.Folder.TrustedOwnershipChecking".
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.TrustedOwnershipChecking", out aomAttribute))
				{
					return (System.Convert.ToBoolean(aomAttribute.Default));
				}

				throw new ApplicationException("ERROR: The attribute 'AM.Folder.TrustedOwnershipChecking' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue = null;
				bool oldValueIsDefault = false;

				if (!m_attributes.TryGetValue(TrustedOwnershipCheckingSchemaName, out oldValue))
				{
					AomAttribute aomAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.TrustedOwnershipChecking", out aomAttribute))
					{
						oldValue = System.Convert.ToBoolean(aomAttribute.Default);
						oldValueIsDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, TrustedOwnershipCheckingSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, args);

				m_attributes[TrustedOwnershipCheckingSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;

				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(TrustedOwnershipCheckingSchemaName);
	
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}

					throw (e);
				}
			}
		}
		#endregion


		#region Recursive attribute
		[AomXmlAttribute()]
		public bool Recursive
		{
			get
			{
				object theValue = null;
				
				if (m_attributes.TryGetValue(RecursiveSchemaName, out theValue))
				{
					return (System.Convert.ToBoolean(theValue));
				}

				AomAttribute aomAttribute = null;

				// The default comes from "AM.Folder.Recursive" when no Recursive value has been
				// stored.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.Recursive", out aomAttribute))
				{
					return (System.Convert.ToBoolean(aomAttribute.Default));
				}

				throw new ApplicationException("ERROR: The attribute 'AM.Folder.Recursive' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue = null;
				bool oldValueIsDefault = false;

				if (!m_attributes.TryGetValue(RecursiveSchemaName, out oldValue))
				{
					AomAttribute aomAttribute = null;

					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.Folder.Recursive", out aomAttribute))
					{
						oldValue = System.Convert.ToBoolean(aomAttribute.Default);
						oldValueIsDefault = true;
					}
				}

				PropertyArgs args = new PropertyArgs(this, RecursiveSchemaName, true, value, oldValue, oldValueIsDefault);

				OnChanging(this, args);

				m_attributes[RecursiveSchemaName] = value;

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;

				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(RecursiveSchemaName);
	
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}

					throw (e);
				}
			}
		}
		#endregion


		#region AccessTimes property
		/// <summary>
		/// ObjectState: singular complex
		/// </summary>
		[AomXmlObjectAttribute()]
		[Browsable(false)]
		public Eltator.AM.AccessTimes AccessTimes
		{
			get
			{
				object currentChildObject;
				
				// An existing child, including one assigned through the setter, is returned as it
				// is.
				if (m_objects.TryGetValue(AccessTimesSchemaName, out currentChildObject))
				{
					return (AccessTimes)currentChildObject;
				}

				// On first access a default AccessTimes is created, stored and subscribed to, so
				// repeated reads return the same instance rather than building a new one each
				// time.
				Eltator.AM.AccessTimes childObject = Eltator.AM.AccessTimes.ManufactureInstance();

				if (childObject != null)
				{
					m_objects[AccessTimesSchemaName] = childObject;
					SubscribeToChildObject(AccessTimesSchemaName, childObject);
				}

				return (childObject); 
			}
			set
			{
				// A child that already reports IsOwned is rejected before any event is raised or
				// any state changes.
				if(value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object oldValue = null;
				bool oldValueIsNull = false;

				m_objects.TryGetValue(AccessTimesSchemaName, out oldValue);
				// For this property the sixth PropertyArgs value is the result of IsObjectNull,
				// not a schema-default flag.
				oldValueIsNull = IsObjectNull(AccessTimesSchemaName);

				PropertyArgs args = new PropertyArgs(this, AccessTimesSchemaName, true, value, oldValue, oldValueIsNull);

				OnChanging(this, args);

				// The subscription made for the previous child, by the getter or an earlier set,
				// is released before its slot is overwritten.
				if(oldValue != null)
				{
					UnsubscribeFromChildObject(AccessTimesSchemaName);
				}

				m_objects[AccessTimesSchemaName] = value;

				// Assigning null removes the entry, so the next get builds a fresh default
				// AccessTimes instead of returning null.
				if (value == null)
				{
					m_objects.Remove(AccessTimesSchemaName);
				}

				if(value != null)
				{
					SubscribeToChildObject(AccessTimesSchemaName, value);
				}

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;

				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}

					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged(AccessTimesSchemaName);
	
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (Exception e)
				{
					if (e is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						if (manager != null)
						{
							manager.Rollback();
						}
					}

					throw (e);
				}
			}
		}
		#endregion
		
		#region ToString method
		/// <summary>
		/// Returns the object's XML form from the inherited Xml property.
		/// </summary>
		public override string ToString()
		{
			return base.Xml;
		} 
		#endregion
	}
}
