using System;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using System.Xml.XPath;


namespace Seldavo.AM
{
	/// <summary>
	/// An object representing a trusted owner.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.TrustedOwner")]
	public class TrustedOwner : AomObject
	{
		#region Sub Class Support

		/// <summary>
		/// The assembly holding an optional sub class to manufacture instead.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;

		/// <summary>
		/// The name of an optional sub class to manufacture instead.
		/// </summary>
		public static string SubClassName;
		#endregion Sub Class Support

		#region Schema Names

		/// <summary>
		/// Schema name of the DisplayName attribute.
		/// </summary>
		public const string DisplayNameSchemaName = "DisplayName";

		/// <summary>
		/// Schema name of the SID attribute.
		/// </summary>
		public const string SIDSchemaName = "SID";

		/// <summary>
		/// Schema name of the Description attribute.
		/// </summary>
		public const string DescriptionSchemaName = "Description";
		#endregion Schema Names

		#region Protected/Internal Constructors

		/// <summary>
		/// Constructor for TrustedOwner.
		/// </summary>
		protected TrustedOwner()
		{
		}
		#endregion Protected/Internal Constructors

		#region Public Static Methods

		/// <summary>
		/// Creates a new instance of TrustedOwner.
		/// </summary>
		public static TrustedOwner ManufactureInstance()
		{
			// Stays null when a configured subclass cannot be produced, so the check below is the
			// single failure point for both construction routes.
			TrustedOwner instance = null;

			// A subclass is used only when both the assembly and a non-empty name are set;
			// otherwise the base class is built directly.
			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subType = SubClassAssembly.GetType(SubClassName);	
				// The subclass must expose a public static parameterless ManufactureInstance; if
				// it returns anything that is not a TrustedOwner, the "as" cast yields null and
				// the error below is thrown.
				instance = subType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as TrustedOwner;
			}
			else
				instance = new TrustedOwner();

			if(instance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class TrustedOwner");

			// Reset runs on every new instance, including one returned by a subclass factory, so
			// callers always receive a freshly reset object.
			instance.Reset();
			return instance;
		}
		#endregion Public Static Methods

		#region Public Properties
		///<summary>
		/// The AOM schema class name.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{ 
			get 
			{
				return "AM.TrustedOwner";
			} 
		}

		///<summary>
		/// The AOM schema definition the class belongs to.
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get 
			{ 
				return AMSchema.Definition;
			}
		}

		/// <summary>
		/// An optional name that can be associated with a windows owner
		/// <para>
		/// If missing or empty the SID will be used.
		/// </para>
		/// </summary>
		[AomXmlAttribute()]
		public string DisplayName
		{
			get
			{
				object returnValue;
		
				// Return the current value, if we have an entry for ourselves.
				if(m_attributes . TryGetValue(DisplayNameSchemaName, out returnValue))
				 	return Convert.ToString(returnValue);

				// Return the default value
				AomAttribute attribute;

				// With no stored value, the getter falls back to the static schema default, so an
				// unset DisplayName still reads as the schema's value.
				if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out attribute)) == true)
					return Convert.ToString(attribute.Default);

				// Reached only when the static schema has no entry for this attribute, meaning the
				// schema and this class disagree.
				throw new System.ApplicationException("ERROR: The attribute 'AM.TrustedOwner.DisplayName' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				// Becomes true only when there was no stored value and the old value came from the
				// schema default.
				bool isDefault = false; // Always setting a value to something other than its missing here.
		
				// Get the old value, if we have an entry for ourselves.
				if(m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue) == false)
				{
					// If there is no entry for this property found then get its current seting from the default.
					AomAttribute attribute;
					if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.DisplayName", out attribute)) == true)
					{
						oldValue = Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}    					

				// The args hold both the incoming and the previous value, so handlers can compare
				// them or restore the old one.
				PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, isDefault);
				
				// Changing fires before the value is stored, so a handler that throws here leaves
				// the attribute unchanged and no transaction is opened.
				OnChanging(this, args);

				// - setters
				m_attributes[DisplayNameSchemaName] = value;

				// The value has already been stored at this point; a failure from here on depends
				// on the transaction manager to restore it.
				Manager transactionManager = this.TransactionManager;

				try
				{
					// With no transaction manager the change is made without any transaction and
					// cannot be reverted automatically.
					if(transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type  = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(DisplayNameSchemaName);	

					if(transactionManager != null)
						transactionManager.Commit();
				}
					#region Boilerplate
				catch (Exception exception)
				{
					// A business rule violation is undone, while any other failure is rolled back;
					// either way the exception is passed on to the caller.
					if(exception is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
							transactionManager.Undo();
					}
					else if (transactionManager != null)
						transactionManager.Rollback();

					// Rethrowing the caught variable resets the exception's stack trace to this
					// point.
					throw exception;
				}
				#endregion
			}
		}

		[AomXmlAttribute()]
		public string SID
		{
			get
			{
				object returnValue;
		
				// Return the current value, if we have an entry for ourselves.
				if(m_attributes . TryGetValue(SIDSchemaName, out returnValue))
				 	return Convert.ToString(returnValue);

				// Return the default value
				AomAttribute attribute;

				// An unset SID reads as the schema default rather than throwing.
				if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out attribute)) == true)
					return Convert.ToString(attribute.Default);

				throw new System.ApplicationException("ERROR: The attribute 'AM.TrustedOwner.SID' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool isDefault = false; // Always setting a value to something other than its missing here.
		
				// Get the old value, if we have an entry for ourselves.
				if(m_attributes.TryGetValue(SIDSchemaName, out oldValue) == false)
				{
					// If there is no entry for this property found then get its current seting from the default.
					AomAttribute attribute;
					if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.SID", out attribute)) == true)
					{
						oldValue = Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}    					

				PropertyArgs args = new PropertyArgs(this, SIDSchemaName, true, value, oldValue, isDefault);
				
				// Same order as DisplayName: notify Changing, store, then raise Changed inside a
				// transaction.
				OnChanging(this, args);

				// - setters
				m_attributes[SIDSchemaName] = value;

				Manager transactionManager = this.TransactionManager;

				try
				{
					if(transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type  = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(SIDSchemaName);	

					if(transactionManager != null)
						transactionManager.Commit();
				}
					#region Boilerplate
				catch (Exception exception)
				{
					// Business rule failures are undone and all others rolled back before
					// rethrowing.
					if(exception is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
							transactionManager.Undo();
					}
					else if (transactionManager != null)
						transactionManager.Rollback();

					throw exception;
				}
				#endregion
			}
		}

		[AomXmlAttribute()]
		public string Description
		{
			get
			{
				object returnValue;
		
				// Return the current value, if we have an entry for ourselves.
				if(m_attributes . TryGetValue(DescriptionSchemaName, out returnValue))
				 	return Convert.ToString(returnValue);

				// Return the default value
				AomAttribute attribute;

				// An unset Description reads as the schema default.
				if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out attribute)) == true)
					return Convert.ToString(attribute.Default);

				throw new System.ApplicationException("ERROR: The attribute 'AM.TrustedOwner.Description' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool isDefault = false; // Always setting a value to something other than its missing here.
		
				// Get the old value, if we have an entry for ourselves.
				if(m_attributes.TryGetValue(DescriptionSchemaName, out oldValue) == false)
				{
					// If there is no entry for this property found then get its current seting from the default.
					AomAttribute attribute;
					if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.TrustedOwner.Description", out attribute)) == true)
					{
						oldValue = Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}    					

				PropertyArgs args = new PropertyArgs(this, DescriptionSchemaName, true, value, oldValue, isDefault);
				
				// Same order as the other setters: notify Changing, store, then raise Changed
				// inside a transaction.
				OnChanging(this, args);

				// - setters
				m_attributes[DescriptionSchemaName] = value;

				Manager transactionManager = this.TransactionManager;

				try
				{
					if(transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type  = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(DescriptionSchemaName);	

					if(transactionManager != null)
						transactionManager.Commit();
				}
					#region Boilerplate
				catch (Exception exception)
				{
					// Business rule failures are undone and all others rolled back before
					// rethrowing.
					if(exception is AomBusinessRuleViolationException)
					{
						if(transactionManager != null)
							transactionManager.Undo();
					}
					else if (transactionManager != null)
						transactionManager.Rollback();

					throw exception;
				}
				#endregion
			}
		}
	#endregion Public Properties

		#region Public Methods	    

		/// <summary>
		/// Return an XML representation of the object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// ToString returns the full XML form instead of a short name, which can be long for
			// large objects.
			return Xml;
		}
		#endregion Public Methods

		#region Static Schema Class Name

		/// <summary>
		/// Gets the static AOM schema class name.
		/// </summary>
		/// <value>The static AOM schema class name.</value>
		public static string AomStaticSchemaClassName = "AM.TrustedOwner";
		#endregion
	}
}
