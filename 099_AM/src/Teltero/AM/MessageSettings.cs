using System;
using System.Xml;
using System.Reflection;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;

#region Teltero_Enums

#endregion

#region Teltero_Inner_Classes

#endregion

#region Teltero_Classes
namespace Teltero.AM
{
	/// <summary>
	/// Represents a container for the status messages displayed when a premium application is about to and when it exits, 
	/// as well as the messages displayed when access to a premium application is denied or its time limits are exceeded.
	/// Class AM.MessageSettings is an instantiable auto-generated class that represents a type of object in the schema.
	/// </summary>
	[AomXmlClass(FullyQualifiedName = "AM.MessageSettings")]
	[Serializable]

	public  class MessageSettings : AomObject
	{

		/*##################################################################################################   
			NOTE: Please NEVER put any code or member variables or properties in this part of the class, unless you want to lose
				them the next time that the class is regenerated! Use the partial files to add user defined properties, operations or code.
		  ################################################################################################## */

		#region Static_Members

		/// <summary>
		/// A reference to the assembly that defines the sub class that extends this class. The sub class 
		/// is defined by the property named SubClassName.
		/// </summary>
		public static Assembly SubClassAssembly;

		/// <summary>
		/// The name of the subclass that extends this class. If the property is null or an empty string that implies that 
		/// this class has not been extended.
		/// </summary>
		public static string SubClassName;

		/// <summary>
		/// The path name of this class' schema
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.MessageSettings";


		/// <summary>
		/// The name of the attribute named DisplayInitialWarningMessage in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string DisplayInitialWarningMessageSchemaName = "DisplayInitialWarningMessage";
		/// <summary>
		/// The name of the attribute named CloseApplication in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string CloseApplicationSchemaName = "CloseApplication";
		/// <summary>
		/// The name of the attribute named TerminateApplication in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string TerminateApplicationSchemaName = "TerminateApplication";
		/// <summary>
		/// The name of the attribute named WaitTime in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string WaitTimeSchemaName = "WaitTime";
		/// <summary>
		/// The name of the attribute named AccessDeniedMessageCaption in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string AccessDeniedMessageCaptionSchemaName = "AccessDeniedMessageCaption";
		/// <summary>
		/// The name of the attribute named AccessDeniedMessageBody in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string AccessDeniedMessageBodySchemaName = "AccessDeniedMessageBody";
		/// <summary>
		/// The name of the attribute named ApplicationLimitsExceededMessageCaption in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string ApplicationLimitsExceededMessageCaptionSchemaName = "ApplicationLimitsExceededMessageCaption";
		/// <summary>
		/// The name of the attribute named ApplicationLimitsExceededMessageBody in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string ApplicationLimitsExceededMessageBodySchemaName = "ApplicationLimitsExceededMessageBody";
		/// <summary>
		/// The name of the attribute named TimeLimitsWarningMessageCaption in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string TimeLimitsWarningMessageCaptionSchemaName = "TimeLimitsWarningMessageCaption";
		/// <summary>
		/// The name of the attribute named TimeLimitsWarningMessageBody in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string TimeLimitsWarningMessageBodySchemaName = "TimeLimitsWarningMessageBody";
		/// <summary>
		/// The name of the attribute named TimeLimitsDeniedMessageCaption in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string TimeLimitsDeniedMessageCaptionSchemaName = "TimeLimitsDeniedMessageCaption";
		/// <summary>
		/// The name of the attribute named TimeLimitsDeniedMessageBody in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string TimeLimitsDeniedMessageBodySchemaName = "TimeLimitsDeniedMessageBody";
		/// <summary>
		/// The name of the attribute named SelfAuthorizationMessageCaption in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string SelfAuthorizationMessageCaptionSchemaName = "SelfAuthorizationMessageCaption";
		/// <summary>
		/// The name of the attribute named SelfAuthorizationMessageBody in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string SelfAuthorizationMessageBodySchemaName = "SelfAuthorizationMessageBody";
		/// <summary>
		/// The name of the attribute named SelfAuthorizationResponseCaption in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string SelfAuthorizationResponseCaptionSchemaName = "SelfAuthorizationResponseCaption";
		/// <summary>
		/// The name of the attribute named SelfAuthorizationResponseBody in the schema. This constant is useful when browsing through the Attributes collection.
		/// </summary>
		public const string SelfAuthorizationResponseBodySchemaName = "SelfAuthorizationResponseBody";


		#endregion

		#region Constructors

		/// <summary>
		/// Protected constructor that disables the ability unless via serialization.
		/// </summary>
		protected   MessageSettings()  { }

		/// <summary>
		/// A static factory method (ie. Virtual Constructor) responsible for creating new instances of the class MessageSettings.
		/// </summary>
		/// <returns>a new instance of this class</returns>
		public static MessageSettings ManufactureInstance() 
		{
			MessageSettings instance = null;
		
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				Type sub = SubClassAssembly.GetType(SubClassName);
				instance = sub.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as MessageSettings;
			}
			else
			{
				instance = new MessageSettings();
			}

			if (instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class MessageSettings");
			}

			//set the default values etc for this instance manufactured objects
			//use the instance variable because this blocks ensures that a call to ManufactureInstance on a 
			//subclass will invoke the concrete class object's reset method.
			instance.Reset();

				
			return instance;
		}
	
		#endregion

		/// <summary>
		/// Gets the fullyqualified path name of the schema class that this object represents
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName { get { return "AM.MessageSettings"; } }
		
		/// <summary>
		/// Gets the Definition singleton instance for this domain instance
		/// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return AMSchema.Definition; } }
		
		#region Attributes

		/// <summary>
		/// 	
		/// If this attribute has a value of True, the initial warning message is displayed when the associated 
		/// application attempts to launch.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public bool DisplayInitialWarningMessage
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out val))
				{
					return Convert.ToBoolean(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.DisplayInitialWarningMessage", out attributeSchema))
				{
					return Convert.ToBoolean(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.DisplayInitialWarningMessage' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(DisplayInitialWarningMessageSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.DisplayInitialWarningMessage", out attributeSchema))
					{
						old = Convert.ToBoolean(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, DisplayInitialWarningMessageSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[DisplayInitialWarningMessageSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(DisplayInitialWarningMessageSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// If this attribute has a value of True, the application 
		/// immediately closes the running process after the 
		/// InitialWarningMessage attribute is displayed. The InitialWarningMessage 
		/// attribute can be set using the DisplayInitialWarningMessage attribute.
		/// 	
		/// Note: This attribute can be overridden by the action rule's settings.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public bool CloseApplication
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(CloseApplicationSchemaName, out val))
				{
					return Convert.ToBoolean(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.CloseApplication", out attributeSchema))
				{
					return Convert.ToBoolean(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.CloseApplication' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(CloseApplicationSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.CloseApplication", out attributeSchema))
					{
						old = Convert.ToBoolean(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, CloseApplicationSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[CloseApplicationSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(CloseApplicationSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// If this attribute has a value of True, the application is 
		/// considered "Immediate" and therefore unconditionally 
		/// terminated when it starts. This behavior is overridden in
		/// the following cases:
		/// 	
		/// 1. When at least one identity has been granted access to 
		/// the applications by means of a rule.
		/// 	
		/// 	
		/// 2. When one of its sub-processes is already running.
		/// 	
		/// 3. When the parent process is running on its own.
		/// 	
		/// The InitialWarningMessage and CloseApplication attributes 
		/// can be set using the DisplayInitialWarningMessage and 
		/// the CloseApplication attributes respectively.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public bool TerminateApplication
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(TerminateApplicationSchemaName, out val))
				{
					return Convert.ToBoolean(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TerminateApplication", out attributeSchema))
				{
					return Convert.ToBoolean(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TerminateApplication' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(TerminateApplicationSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TerminateApplication", out attributeSchema))
					{
						old = Convert.ToBoolean(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, TerminateApplicationSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[TerminateApplicationSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(TerminateApplicationSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// This attribute specifies the minimum time that should 
		/// elapse between two subsequent occurrences of the 
		/// application limits exceeded and time limits exceeded 
		/// warning messages.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public int WaitTime
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(WaitTimeSchemaName, out val))
				{
					return Convert.ToInt32(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.WaitTime", out attributeSchema))
				{
					return Convert.ToInt32(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.WaitTime' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				if (value < 2 || value > 120 )
				{
					AomMinMaxValueOutOfRangeException ex =  new AomMinMaxValueOutOfRangeException(this, WaitTimeSchemaName, value);
					
					throw ex;
				}
				
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(WaitTimeSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.WaitTime", out attributeSchema))
					{
						old = Convert.ToInt32(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, WaitTimeSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[WaitTimeSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(WaitTimeSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The caption of the message displayed to the user when 
		/// the user is denied access to a premium application.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string AccessDeniedMessageCaption
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(AccessDeniedMessageCaptionSchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageCaption", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageCaption' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(AccessDeniedMessageCaptionSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageCaption", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, AccessDeniedMessageCaptionSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[AccessDeniedMessageCaptionSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(AccessDeniedMessageCaptionSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The body of the message displayed to the user when the 
		/// user is denied access to a premium application.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string AccessDeniedMessageBody
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(AccessDeniedMessageBodySchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageBody", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.AccessDeniedMessageBody' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(AccessDeniedMessageBodySchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.AccessDeniedMessageBody", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, AccessDeniedMessageBodySchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[AccessDeniedMessageBodySchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(AccessDeniedMessageBodySchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The caption of the message displayed to the user when 
		/// the application limits are exceeded.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string ApplicationLimitsExceededMessageCaption
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageCaption' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageCaptionSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageCaption", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, ApplicationLimitsExceededMessageCaptionSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[ApplicationLimitsExceededMessageCaptionSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(ApplicationLimitsExceededMessageCaptionSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The body of the message displayed to the user when the 
		/// application limits are exceeded.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string ApplicationLimitsExceededMessageBody
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.ApplicationLimitsExceededMessageBody' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(ApplicationLimitsExceededMessageBodySchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.ApplicationLimitsExceededMessageBody", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, ApplicationLimitsExceededMessageBodySchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[ApplicationLimitsExceededMessageBodySchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(ApplicationLimitsExceededMessageBodySchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The caption of the message displayed when the user is 
		/// nearing his allowed time limits for a premium 
		/// application.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsWarningMessageCaption
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageCaption' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageCaptionSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageCaption", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, TimeLimitsWarningMessageCaptionSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[TimeLimitsWarningMessageCaptionSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsWarningMessageCaptionSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The body of the message displayed when the user is 
		/// nearing his allowed time limits for a premium 
		/// application.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsWarningMessageBody
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsWarningMessageBody' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsWarningMessageBodySchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsWarningMessageBody", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, TimeLimitsWarningMessageBodySchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[TimeLimitsWarningMessageBodySchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsWarningMessageBodySchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The caption of the message displayed when the user has 
		/// exceeded his time limits for a premium application.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsDeniedMessageCaption
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageCaption' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageCaptionSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageCaption", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, TimeLimitsDeniedMessageCaptionSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[TimeLimitsDeniedMessageCaptionSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsDeniedMessageCaptionSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The body of the message displayed when the user has 
		/// exceeded his time limits for a premium application.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string TimeLimitsDeniedMessageBody
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.TimeLimitsDeniedMessageBody' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(TimeLimitsDeniedMessageBodySchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.TimeLimitsDeniedMessageBody", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, TimeLimitsDeniedMessageBodySchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[TimeLimitsDeniedMessageBodySchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(TimeLimitsDeniedMessageBodySchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The caption of the message that appears when a user wants 
		/// to grant his own access to a premium application.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string SelfAuthorizationMessageCaption
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(SelfAuthorizationMessageCaptionSchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageCaption", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageCaption' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationMessageCaptionSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageCaption", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationMessageCaptionSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[SelfAuthorizationMessageCaptionSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationMessageCaptionSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The body of the message that appears when a user wants to 
		/// grant his own access to a premium application.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string SelfAuthorizationMessageBody
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(SelfAuthorizationMessageBodySchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageBody", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationMessageBody' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationMessageBodySchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationMessageBody", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationMessageBodySchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[SelfAuthorizationMessageBodySchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationMessageBodySchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The caption of the message that appears after a user 
		/// wanting to grant his own access to a premium application 
		/// responds by either clicking MOK or MNo in response to the 
		/// SelfAuthorizationMessageCaption attribute.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string SelfAuthorizationResponseCaption
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(SelfAuthorizationResponseCaptionSchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseCaption", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseCaption' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationResponseCaptionSchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseCaption", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationResponseCaptionSchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[SelfAuthorizationResponseCaptionSchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationResponseCaptionSchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		
		/// <summary>
		/// 	
		/// The body of the message that appears after a user wanting 
		/// to grant his own access to a premium application responds 
		/// by either clicking MOK or MNo in response to the 
		/// SelfAuthorizationMessageBody attribute.
		/// 	
		/// Its value can be accessed and set using this property.
		/// </summary>
		[AomXmlAttribute]
		public string SelfAuthorizationResponseBody
		{
			get
			{
				object val;
				if (m_attributes.TryGetValue(SelfAuthorizationResponseBodySchemaName, out val))
				{
					return Convert.ToString(val);
				}								
				
				AomAttribute attributeSchema;
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseBody", out attributeSchema))
				{
					return Convert.ToString(attributeSchema.Default);
				}
				
				throw new System.ApplicationException("ERROR: The attribute 'AM.MessageSettings.SelfAuthorizationResponseBody' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");	
			}
		
			set
			{
				object old;
				bool usedDefault = false;
				if (!m_attributes.TryGetValue(SelfAuthorizationResponseBodySchemaName, out old))
				{
					AomAttribute attributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.MessageSettings.SelfAuthorizationResponseBody", out attributeSchema))
					{
						old = Convert.ToString(attributeSchema.Default);
						usedDefault = true;
					}
				}
				
				PropertyArgs args = new PropertyArgs(this, SelfAuthorizationResponseBodySchemaName, true, value, old, usedDefault);
				OnChanging(this, args);

				m_attributes[SelfAuthorizationResponseBodySchemaName] = value;
				
				Manager transaction = TransactionManager;
				try
				{
					if (transaction != null)
					{
						transaction.BeginTransaction();
					}
					
					args.Type = ValroTro.Aom.Events.Action.Changed;
					OnChanged(this, args);
					OnPropertyChanged(SelfAuthorizationResponseBodySchemaName);
					
					if (transaction != null)
					{
						transaction.Commit();
					}
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (transaction != null)
						{
							transaction.Undo();
						}
					}
					else
					{
						if (transaction != null)
						{
							transaction.Rollback();
						}
					}
				
					throw ex;
				}
			}
		}
				
		#endregion
		
		#region Operations

		#endregion
		
		#region Associations

		#endregion

		/// <summary>
		///  Overrides object's ToString operation and returns the XML form of this MessageSettings
		/// </summary>
		/// <returns>the string 'ToString' representation of this MessageSettings</returns>
		public override String ToString() 
		{
			return (string)(Xml);
		}
		
	}//end of class MessageSettings

}//end of namespace Teltero.AM

#endregion

#region Custom Code

#endregion
