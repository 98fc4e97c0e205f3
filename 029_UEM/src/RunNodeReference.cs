/*
 * Holds a reference to a reusable node by name, plus an Enabled flag, as attributes in the
 * object's attribute store. Each property getter returns the stored value if one exists. Otherwise
 * it returns the default declared for that attribute in the static UEMObjects schema, and it
 * throws if the schema lacks the attribute. Each setter raises a changing event, stores the value,
 * and then raises the changed and property-changed notifications inside a transaction of the
 * object's transaction manager when one exists. The RunNode property turns the stored node name
 * into a NodeBase through a named reference resolver. ManufactureInstance creates instances,
 * optionally through a configured subclass, and resets each one before returning it.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Attributes;
using Common.Auditing;
using System.Reflection;

namespace UEM
{
	/// <summary>
	/// Generated class for RunNodeReference
	/// </summary>
	[Serializable()]
	[AomXmlClass(FullyQualifiedName="UEM.RunNodeReference")]
	public class RunNodeReference : AomObject
	{
		/// <summary>
		/// The subclass is used only when both are set and the name is non-empty. The named type
		/// must have a static parameterless ManufactureInstance that returns a RunNodeReference, or
		/// creation throws AomApplicationException.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region Constructor

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214")]
		protected RunNodeReference()
			:
			base()
		{
		}

	
		public static RunNodeReference ManufactureInstance()
		{
			RunNodeReference instance = null;
			if ((SubClassAssembly != null) && (SubClassName!=null) && (SubClassName.Length>0)) 
			{
				Type objectType = SubClassAssembly.GetType(SubClassName);
				instance = objectType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as RunNodeReference;
				if (instance == null)
				{
				}
			}
			else
			{
				instance = new RunNodeReference();
			}
			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class RunNodeReference");
			}
			// Every instance, whether from a subclass or from this class, is reset before the
			// caller sees it.
			instance.Reset();
			
			return instance;
		}

		#endregion

		#region GetAomSchemaDefinition

		#region GetAomSchemaDefinition (Instance Wrapper)

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.BestPractices", "CA1814")]
		public static string AomStaticSchemaClassName = "UEM.RunNodeReference";
		#endregion
		#region Nullified definitions to cause build errors

		#endregion
		#region GetAomSchemaDefinition (Instance Wrapper)

		[System.ComponentModel.Category("Aom Schema Definition")]		
		public override string AomSchemaClassName
		{
			get
			{
				return "UEM.RunNodeReference";
			}
		}
		#endregion
		#region Nullified definitions to cause build errors

		#endregion

		#region GetAomSchemaDefinition (Instance Wrapper)

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return UEMObjects.Schema.UEMObjectsSchema.Definition;
			}
		}
		#endregion
		#region Nullified definitions to cause build errors

		#endregion

		#endregion

		#region GetAttributeValue and GetNodeValue

		#region Attribute ResuableNode

		/// <summary>
		/// This is the key in the attribute store and the name passed with change events. The
		/// schema lookups use the longer "UEM.RunNodeReference.ResuableNode" form instead.
		/// </summary>
		public const string ResuableNodeSchemaName = "ResuableNode";

		[AomXmlAttribute]
		public string ResuableNode
		{
			get
			{
				object returnObject;
				// A value stored explicitly wins, even if it is null. The schema default is read
				// only when the key is absent.
				if (m_attributes.TryGetValue(ResuableNodeSchemaName, out returnObject))
				{
					return System.Convert.ToString(returnObject);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunNodeReference.ResuableNode", out schemaAttribute))
					{
						return System.Convert.ToString(schemaAttribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.RunNodeReference.ResuableNode' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				// The old value for the event is the stored value, or else the schema default, and
				// oldValueIsDefault records which. If neither exists, oldValue stays null with the
				// flag false; unlike the getter, the setter does not throw in that case.
				if (!m_attributes.TryGetValue(ResuableNodeSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunNodeReference.ResuableNode", out schemaAttribute))
					{
						oldValue = System.Convert.ToString(schemaAttribute.Default);
						oldValueIsDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(
					this,
					ResuableNodeSchemaName,
					true,
					value,
					oldValue,
					oldValueIsDefault
				);

				// OnChanging runs before the store is written, so an exception thrown there leaves
				// the old value in place and starts no transaction.
				OnChanging(this, args);
				m_attributes[ResuableNodeSchemaName] = value;
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
				try
				{
					if (manager != null)
					{
						// The transaction covers only the change notifications. The new value is
						// already in m_attributes when it begins.
						manager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Property;
					OnChanged(this, args);
					OnPropertyChanged(ResuableNodeSchemaName);
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (Exception exception)
				{
					// A business-rule violation raised by a change handler undoes the transaction.
					// Any exception is rethrown after cleanup, so the caller always sees the
					// failure.
					if (exception is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						// All other exceptions are unhandled and we rollback the transaction and rethrow
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw;
				}
			}
		}
		#endregion

		#region Unresolved Object Reference RunNode
		/// <summary>
		/// Unsolved reference on member RunNode
		/// </summary>
		[ValroTro.Aom.Attributes.AomObjectReference(ReferenceResolver="UEM.RunNode.Resolver",ReferenceType="UEM.NodeBase",AttributeName="ResuableNode")]
		[System.ComponentModel.Browsable(false)]
		public NodeBase RunNode
		{
			get
			{
				// Resolution goes through the resolver named "UEM.RunNode.Resolver" with the
				// ResuableNode attribute name. The result is null whenever the resolved object is
				// not a NodeBase.
				NodeBase resolvedReference = m_transactionManager.ResolveReference("UEM.RunNode.Resolver",ResuableNodeSchemaName,this) as NodeBase; return resolvedReference;
			}
			set
			{
			}
		}
		#endregion

		#region Attribute Enabled

		public const string EnabledSchemaName = "Enabled";

		[AomXmlAttribute]
		public bool Enabled
		{
			get
			{
				object returnObject;
				// Stored values pass through Convert.ToBoolean, and so do schema defaults, so the
				// getter always returns a bool.
				if (m_attributes.TryGetValue(EnabledSchemaName, out returnObject))
				{
					return System.Convert.ToBoolean(returnObject);
				}
				else
				{
					AomAttribute schemaAttribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunNodeReference.Enabled", out schemaAttribute))
					{
						return System.Convert.ToBoolean(schemaAttribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.RunNodeReference.Enabled' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set
			{
				object oldValue;
				bool oldValueIsDefault = false;
				// This follows the same old-value rules as ResuableNode. A missing schema
				// attribute leaves oldValue null rather than throwing.
				if (!m_attributes.TryGetValue(EnabledSchemaName, out oldValue))
				{
					AomAttribute schemaAttribute;
					if (UEMObjects.Schema.UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.RunNodeReference.Enabled", out schemaAttribute))
					{
						oldValue = System.Convert.ToBoolean(schemaAttribute.Default);
						oldValueIsDefault = true;
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(
					this,
					EnabledSchemaName,
					true,
					value,
					oldValue,
					oldValueIsDefault
				);

				// The event order is the same as in ResuableNode. A throwing OnChanging stops the
				// store, and failures after the store is written are undone or rolled back.
				OnChanging(this, args);
				m_attributes[EnabledSchemaName] = value;
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
				try
				{
					if (manager != null)
					{
						manager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Property;
					OnChanged(this, args);
					OnPropertyChanged(EnabledSchemaName);
					if (manager != null)
					{
						manager.Commit();
					}
				}
				catch (Exception exception)
				{
					if (exception is AomBusinessRuleViolationException)
					{
						if (manager != null)
						{
							manager.Undo();
						}
					}
					else
					{
						// All other exceptions are unhandled and we rollback the transaction and rethrow
						if (manager != null)
						{
							manager.Rollback();
						}
					}
					throw;
				}
			}
		}
		#endregion
		#endregion

		#region ToString
		/// <summary>
		/// Returns the object's XML form from the base class.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion
    }
}
