using System;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using System.Xml.XPath;


namespace AM
{
	/// <summary>
	/// Uninstall Control
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.UninstallControl")]
	public class UninstallControl : SystemControl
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
		/// Schema name of the Version attribute.
		/// </summary>
		public const string VersionSchemaName = "Version";

		/// <summary>
		/// Schema name of the Publisher attribute.
		/// </summary>
		public const string PublisherSchemaName = "Publisher";
		#endregion Schema Names

		#region Protected/Internal Constructors

		/// <summary>
		/// Constructor for UninstallControl.
		/// </summary>
		protected UninstallControl()
		{
		}
		#endregion Protected/Internal Constructors

		#region Public Static Methods

		/// <summary>
		/// Creates a new instance of UninstallControl.
		/// </summary>
		public static UninstallControl ManufactureInstance()
		{
			UninstallControl instance = null;

			if ((SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0))
			{
				Type subType = SubClassAssembly.GetType(SubClassName);	
				instance = subType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as UninstallControl;
			}
			else
				instance = new UninstallControl();

			if(instance == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class UninstallControl");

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
				return "AM.UninstallControl";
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

		[AomXmlAttribute()]
		public virtual string DisplayName
		{
			get
			{
				object returnValue;
		
				// Return the current value, if we have an entry for ourselves.
				if(m_attributes . TryGetValue(DisplayNameSchemaName, out returnValue))
				 	return Convert.ToString(returnValue);

				// Return the default value
				AomAttribute attribute;

				if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.DisplayName", out attribute)) == true)
					return Convert.ToString(attribute.Default);

				throw new System.ApplicationException("ERROR: The attribute 'AM.UninstallControl.DisplayName' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool isDefault = false; // Always setting a value to something other than its missing here.
		
				// Get the old value, if we have an entry for ourselves.
				if(m_attributes.TryGetValue(DisplayNameSchemaName, out oldValue) == false)
				{
					// If there is no entry for this property found then get its current seting from the default.
					AomAttribute attribute;
					if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.DisplayName", out attribute)) == true)
					{
						oldValue = Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}    					

				PropertyArgs args = new PropertyArgs(this, DisplayNameSchemaName, true, value, oldValue, isDefault);
				
				OnChanging(this, args);

				// - setters
				m_attributes[DisplayNameSchemaName] = value;

				Manager transactionManager = this.TransactionManager;

				try
				{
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
		public virtual string Version
		{
			get
			{
				object returnValue;
		
				// Return the current value, if we have an entry for ourselves.
				if(m_attributes . TryGetValue(VersionSchemaName, out returnValue))
				 	return Convert.ToString(returnValue);

				// Return the default value
				AomAttribute attribute;

				if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.Version", out attribute)) == true)
					return Convert.ToString(attribute.Default);

				throw new System.ApplicationException("ERROR: The attribute 'AM.UninstallControl.Version' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool isDefault = false; // Always setting a value to something other than its missing here.
		
				// Get the old value, if we have an entry for ourselves.
				if(m_attributes.TryGetValue(VersionSchemaName, out oldValue) == false)
				{
					// If there is no entry for this property found then get its current seting from the default.
					AomAttribute attribute;
					if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.Version", out attribute)) == true)
					{
						oldValue = Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}    					

				PropertyArgs args = new PropertyArgs(this, VersionSchemaName, true, value, oldValue, isDefault);
				
				OnChanging(this, args);

				// - setters
				m_attributes[VersionSchemaName] = value;

				Manager transactionManager = this.TransactionManager;

				try
				{
					if(transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type  = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(VersionSchemaName);	

					if(transactionManager != null)
						transactionManager.Commit();
				}
					#region Boilerplate
				catch (Exception exception)
				{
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
		public virtual string Publisher
		{
			get
			{
				object returnValue;
		
				// Return the current value, if we have an entry for ourselves.
				if(m_attributes . TryGetValue(PublisherSchemaName, out returnValue))
				 	return Convert.ToString(returnValue);

				// Return the default value
				AomAttribute attribute;

				if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.Publisher", out attribute)) == true)
					return Convert.ToString(attribute.Default);

				throw new System.ApplicationException("ERROR: The attribute 'AM.UninstallControl.Publisher' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object oldValue;
				bool isDefault = false; // Always setting a value to something other than its missing here.
		
				// Get the old value, if we have an entry for ourselves.
				if(m_attributes.TryGetValue(PublisherSchemaName, out oldValue) == false)
				{
					// If there is no entry for this property found then get its current seting from the default.
					AomAttribute attribute;
					if ((AMSchema.Definition.Static.Attributes.TryGetValue("AM.UninstallControl.Publisher", out attribute)) == true)
					{
						oldValue = Convert.ToString(attribute.Default);
						isDefault = true;
					}
				}    					

				PropertyArgs args = new PropertyArgs(this, PublisherSchemaName, true, value, oldValue, isDefault);
				
				OnChanging(this, args);

				// - setters
				m_attributes[PublisherSchemaName] = value;

				Manager transactionManager = this.TransactionManager;

				try
				{
					if(transactionManager != null)
						transactionManager.BeginTransaction();

					args.Type  = ValroTro.Aom.Events.Action.Set;

					OnChanged(this, args);
					OnPropertyChanged(PublisherSchemaName);	

					if(transactionManager != null)
						transactionManager.Commit();
				}
					#region Boilerplate
				catch (Exception exception)
				{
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
			return Xml;
		}
		#endregion Public Methods

		#region Static Schema Class Name

		/// <summary>
		/// Gets the static AOM schema class name.
		/// </summary>
		/// <value>The static AOM schema class name.</value>
		public static string AomStaticSchemaClassName = "AM.UninstallControl";
		#endregion
	}
}
