/*
 * An AOM object describing an IP address and port pair as two string attributes, each stored in
 * the inherited m_attributes map and defaulting to its own AM schema entry when unset.
 * ManufactureInstance builds instances, optionally through a subclass named by the static
 * SubClassAssembly and SubClassName fields, and resets each one before handing it out. Both
 * setters follow one sequence: raise the changing event, write the map, then raise the changed and
 * property-changed events within a transaction if a manager exists. That transaction is committed
 * on success; a business rule violation undoes it and any other exception rolls it back.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml;

using ValroTro.Aom;
using ValroTro.Aom.Comparison;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	[Serializable]
	[AomXmlClassAttribute( FullyQualifiedName="AM.UrlFilterIPAndPortToBlock" )]
	public class UrlFilterIPAndPortToBlock : AomObject
	{
		/// <summary>
		/// Both must be set, with a non-empty name, for the reflective path in ManufactureInstance
		/// to be taken.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		#region "Aom Schema Definition"

		[Category("Aom Schema Definition")]
		override public string AomSchemaClassName 
		{ 
			get 
			{
				return "AM.UrlFilterIPAndPortToBlock";
			}
		}
			
		[Category("Aom Schema Definition")]
		override public Definition AomSchemaDefinition 
		{ 
			get 
			{
				return AMSchema.Definition;
			}
		}
		
		/// <summary>
		/// Protected, so instances are expected to come from ManufactureInstance, which calls
		/// Reset.
		/// </summary>
		protected UrlFilterIPAndPortToBlock() {}

		public static UrlFilterIPAndPortToBlock ManufactureInstance()
		{
			UrlFilterIPAndPortToBlock instance=null;
			if (SubClassAssembly!=null && SubClassName!=null && SubClassName.Length>0)
			{
				Type type=SubClassAssembly.GetType(SubClassName);
				// Calls the subclass's parameterless static ManufactureInstance; an object of
				// another type turns into null here and hits the exception below.
				instance=type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as UrlFilterIPAndPortToBlock;
			}
			else
			{
				instance = new UrlFilterIPAndPortToBlock ();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterIPAndPortToBlock");
			}

			// init the instance
			instance.Reset();

			return instance;
		}

		public const string IPAddressSchemaName = "IPAddress"; 

		[AomXmlAttribute]
		public string IPAddress
		{
			get
			{
				object obj;
				// A value set on this instance takes precedence; otherwise the schema default is
				// returned without being stored.
				if (m_attributes.TryGetValue(IPAddressSchemaName, out obj) )
				{
					// attribute set
					return Convert.ToString(obj);
				}
				else
				{
					// get attribute from schema
					AomAttribute att;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.IPAddress", out att))
					{
						// default
						return Convert.ToString(att.Default);
					}
				}
				// Reached only when the attribute is neither set nor listed in the static schema.
				throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterIPAndPortToBlock.IPAddress' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				// Supplies the event's old value: the stored value, or the schema default flagged
				// with isDefault true; if neither exists, it stays null and isDefault false.
				if (m_attributes.TryGetValue(IPAddressSchemaName, out oldValue) ==false )
				{
					// ok use the schema default as the old value
					AomAttribute att;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.IPAddress", out att))
					{
						// default
						oldValue = Convert.ToString(att.Default);
						isDefault = true;
					}
				}

				PropertyArgs prearg = new PropertyArgs(this, IPAddressSchemaName, true, value, oldValue, isDefault);

			    // Raised before the map changes, so an exception from a changing handler leaves
			    // IPAddress unchanged.
			    OnChanging(this, prearg);

				// Stored before the transaction begins; the catch below rethrows without restoring
				// the earlier value itself.
				m_attributes[IPAddressSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tx = TransactionManager;

				try
				{
					if (tx != null) tx.BeginTransaction();
					
					prearg.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, prearg);
					
					OnPropertyChanged(IPAddressSchemaName);

					if(tx!=null) tx.Commit();
				}
				catch (Exception ex)
				{
					// Undo is used for business rule violations and Rollback for everything else,
					// each only when a transaction manager exists.
					if (ex is AomBusinessRuleViolationException)
					{
						if (tx != null) tx.Undo();
					}
					else
					{
						if(tx!=null) tx.Rollback();
					}
					throw ex;
				}
			}
		}

		/// <summary>
		/// Key for the port in m_attributes and the property name carried by its change events.
		/// </summary>
		public const string PortSchemaName = "Port"; 

		[AomXmlAttribute]
		public string Port
		{
			get
			{
				object obj;
				if (m_attributes.TryGetValue(PortSchemaName, out obj) )
				{
					// attribute set
					return Convert.ToString(obj);
				}
				else
				{
					// get attribute from schema
					AomAttribute att;
					// The port's default has its own class-qualified schema key, separate from the
					// IP address entry.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.Port", out att))
					{
						// default
						return Convert.ToString(att.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterIPAndPortToBlock.Port' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				if (m_attributes.TryGetValue(PortSchemaName, out oldValue) ==false )
				{
					// ok use the schema default as the old value
					AomAttribute att;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterIPAndPortToBlock.Port", out att))
					{
						// default
						oldValue = Convert.ToString(att.Default);
						isDefault = true;
					}
				}

				// Built before OnChanging; reused after the write, switched to Update, for
				// OnChanged.
				PropertyArgs prearg = new PropertyArgs(this, PortSchemaName, true, value, oldValue, isDefault);

			    OnChanging(this, prearg);

				// The map write sits between the changing event and the transaction, the same
				// order the IPAddress setter follows.
				m_attributes[PortSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tx = TransactionManager;

				try
				{
					if (tx != null) tx.BeginTransaction();
					
					prearg.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, prearg);
					
					OnPropertyChanged(PortSchemaName);

					if(tx!=null) tx.Commit();
				}
				catch (Exception ex)
				{
					// As in IPAddress, the exception is rethrown after Undo or Rollback, so the
					// caller still sees the failure.
					if (ex is AomBusinessRuleViolationException)
					{
						if (tx != null) tx.Undo();
					}
					else
					{
						if(tx!=null) tx.Rollback();
					}
					throw ex;
				}
			}
		}
		#endregion

		#region "ToString and string constant"

		public override string ToString()
		{
			// The string form is the object's Xml property.
			return Xml;	
		}
		
		public static string AomStaticSchemaClassName = "AM.UrlFilterIPAndPortToBlock";
	    #endregion
    }
}
