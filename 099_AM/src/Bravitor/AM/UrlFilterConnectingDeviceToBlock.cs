/*
 * An AOM object holding one string attribute, IPAddress, kept in the inherited m_attributes map
 * and falling back to the AM schema default when unset. Instances come from ManufactureInstance,
 * which can hand creation to a subclass chosen by reflection and always calls Reset before
 * returning. The setter raises a changing event, stores the value, then raises the changed and
 * property-changed events inside a transaction when a transaction manager is present. That
 * transaction is committed on success, and undone or rolled back on failure.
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
	[AomXmlClassAttribute( FullyQualifiedName="AM.UrlFilterConnectingDeviceToBlock" )]
	public class UrlFilterConnectingDeviceToBlock : AomObject
	{
		/// <summary>
		/// When this assembly and a non-empty SubClassName are both set, ManufactureInstance
		/// delegates to that type's static ManufactureInstance instead of constructing this class.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;
		#region "Aom Schema Definition"

		[Category("Aom Schema Definition")]
		override public string AomSchemaClassName 
		{ 
			get 
			{
				return "AM.UrlFilterConnectingDeviceToBlock";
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
		/// Protected, so callers go through ManufactureInstance, which also runs Reset.
		/// </summary>
		protected UrlFilterConnectingDeviceToBlock() {}

		public static UrlFilterConnectingDeviceToBlock ManufactureInstance()
		{
			UrlFilterConnectingDeviceToBlock instance=null;
			if (SubClassAssembly!=null && SubClassName!=null && SubClassName.Length>0)
			{
				Type type=SubClassAssembly.GetType(SubClassName);
				// The subclass's ManufactureInstance is called with no arguments; a result that is
				// not this type becomes null through "as" and raises the exception below.
				instance=type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as UrlFilterConnectingDeviceToBlock;
			}
			else
			{
				instance = new UrlFilterConnectingDeviceToBlock ();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class UrlFilterConnectingDeviceToBlock");
			}

			// init the instance
			instance.Reset();

			return instance;
		}

		/// <summary>
		/// Key under which the value lives in m_attributes, also passed as the property name in
		/// change events.
		/// </summary>
		public const string IPAddressSchemaName = "IPAddress"; 

		[AomXmlAttribute]
		public string IPAddress
		{
			get
			{
				object obj;
				// A stored value wins over the schema default; a stored null comes back as an
				// empty string through Convert.ToString.
				if (m_attributes.TryGetValue(IPAddressSchemaName, out obj) )
				{
					// attribute set
					return Convert.ToString(obj);
				}
				else
				{
					// get attribute from schema
					AomAttribute att;
					// The default is read on every get and never written into m_attributes, so the
					// attribute stays unset until assigned.
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterConnectingDeviceToBlock.IPAddress", out att))
					{
						// default
						return Convert.ToString(att.Default);
					}
				}
				throw new ApplicationException("ERROR: The attribute 'AM.UrlFilterConnectingDeviceToBlock.IPAddress' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				// The event's old value is the stored value, else the schema default with
				// isDefault true; with neither, it stays null and isDefault false.
				if (m_attributes.TryGetValue(IPAddressSchemaName, out oldValue) ==false )
				{
					// ok use the schema default as the old value
					AomAttribute att;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.UrlFilterConnectingDeviceToBlock.IPAddress", out att))
					{
						// default
						oldValue = Convert.ToString(att.Default);
						isDefault = true;
					}
				}

				PropertyArgs prearg = new PropertyArgs(this, IPAddressSchemaName, true, value, oldValue, isDefault);

			    // Runs before the map is written, so an exception from a changing handler leaves
			    // the stored value as it was.
			    OnChanging(this, prearg);

				// Written outside the try, so the catch below does not itself put the previous
				// value back.
				m_attributes[IPAddressSchemaName] = value;

				ValroTro.Aom.Transactions.Manager tx = TransactionManager;

				try
				{
					if (tx != null) tx.BeginTransaction();
					
					// The same args object is reused as an Update so changed handlers see the same
					// old and new values as the changing handlers.
					prearg.Type = ValroTro.Aom.Events.Action.Update;
					OnChanged(this, prearg);
					
					OnPropertyChanged(IPAddressSchemaName);

					if(tx!=null) tx.Commit();
				}
				catch (Exception ex)
				{
					// Business rule violations call Undo and any other failure calls Rollback;
					// both rethrow, and without a transaction manager the exception simply
					// propagates.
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
			return Xml;	
		}
		
		public static string AomStaticSchemaClassName = "AM.UrlFilterConnectingDeviceToBlock";
	    #endregion
    }
}
