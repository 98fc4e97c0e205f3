/*
 * Reports an endpoint's status with three values: an Int32 Progress limited to 0 through 100, a
 * free-text UserData string and an EndpointStatusType StatusType. Attributes are kept in
 * m_attributes and the enum in m_enums, keyed by property name. Each getter falls back to the
 * AMSchema static default when its key is absent. Each setter validates its input, reports the
 * change through OnChanging, stores the value, and raises OnChanged and OnPropertyChanged inside a
 * transaction when a TransactionManager is present.
 */
using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using Action = ValroTro.Aom.Events.Action;

namespace Teltero.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = @"AM.EndpointStatusBlock")]
	public class EndpointStatusBlock : AomObject
	{
		/// <summary>
		/// ManufactureInstance uses the subclass only when both this and a non-empty SubClassName
		/// are set.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		public const string ProgressSchemaName = "Progress";
		public const string UserDataSchemaName = "UserData";
		public const string StatusTypeSchemaName = "StatusType";

		protected EndpointStatusBlock()
			: base()
		{
		}

		/// <summary>
		/// Either calls the subclass's static ManufactureInstance by reflection or uses the
		/// protected constructor, turns a null result into an AomApplicationException, and calls
		/// Reset before returning.
		/// </summary>
		public static EndpointStatusBlock ManufactureInstance()
		{
			EndpointStatusBlock manufacturedInstance = null;
			if ( (SubClassAssembly != null) && (SubClassName != null) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType(SubClassName);
				manufacturedInstance = type.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as EndpointStatusBlock;
			}
			else
			{
				manufacturedInstance = new EndpointStatusBlock();
			}
			if ( manufacturedInstance == null )
				throw new AomApplicationException("ERROR: Failed to create an instance of class EndpointStatusBlock");
			manufacturedInstance.Reset();
			return manufacturedInstance;
		}

		#region Schema Properties

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.EndpointStatusBlock";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Schema Type Attribute Elements

		/// <summary>
		/// Convert.ToInt32 is applied to both the stored value and the schema default, so a default
		/// held as text such as "0" still comes back as an integer.
		/// </summary>
		[AomXmlAttribute]
		public Int32 Progress
		{
			get
			{
				object attributeValue;
				if ( m_attributes.TryGetValue("Progress", out attributeValue) )
					return Convert.ToInt32(attributeValue);

				AomAttribute aomAttribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.Progress", out aomAttribute) )
					return Convert.ToInt32(aomAttribute.Default);

				throw new System.ApplicationException("ERROR: The attribute " + "'" + "AM.EndpointStatusBlock.Progress" + "' is not defined in the static schema " + "Teltero.AMSchema.Definition.Static" +
					". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				// The range check is inclusive and runs before any event, so 0 and 100 are
				// accepted while -1 or 101 throw AomMinMaxValueOutOfRangeException and leave the
				// old value untouched.
				if ( (value < 0) || (value > 100) )
				{
					AomMinMaxValueOutOfRangeException exception = new AomMinMaxValueOutOfRangeException(this, "Progress", value);
					throw exception;
				}
				object originalValue;
				bool isDefault = false;
				// With no stored value, the schema default becomes originalValue and isDefault is
				// set to true, so the first assignment is reported as replacing a default.
				if ( ! m_attributes.TryGetValue("Progress", out originalValue) )
				{
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.Progress", out aomAttribute) )
					{
						originalValue = Convert.ToInt32(aomAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, "Progress", true, value, originalValue, isDefault);
				this.OnChanging(this, args);
				// The value is stored before the transaction begins, so OnChanged handlers see it.
				m_attributes["Progress"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if ( transactionManager != null )
						transactionManager.BeginTransaction();
					args.Type = Action.Set;
					this.OnChanged(this, args);
                    OnPropertyChanged("Progress");
					if ( transactionManager != null )
						transactionManager.Commit();
				}
				catch ( Exception exception )
				{
					// Business-rule violations make the manager Undo and other exceptions make it
					// Rollback; then the exception is rethrown.
					if ( exception is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
							transactionManager.Undo();
					}
					else
					{
						if ( transactionManager != null )
							transactionManager.Rollback();
					}
					throw exception;
				}
			}
		}
		/// <summary>
		/// UserData has no validation: any string, null included, is stored as given, and the
		/// getter falls back to the AM.EndpointStatusBlock.UserData schema default only when the
		/// key is absent.
		/// </summary>
		[AomXmlAttribute]
		public String UserData
		{
			get
			{
				object attributeValue;
				if ( m_attributes.TryGetValue("UserData", out attributeValue) )
					return Convert.ToString(attributeValue);

				AomAttribute aomAttribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.UserData", out aomAttribute) )
					return Convert.ToString(aomAttribute.Default);

				throw new System.ApplicationException("ERROR: The attribute " + "'" + "AM.EndpointStatusBlock.UserData" + "' is not defined in the static schema " + "Teltero.AMSchema.Definition.Static" +
					". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				object originalValue;
				bool isDefault = false;
				// Without a stored value, originalValue takes the schema default as text and
				// isDefault becomes true; without a default it stays null.
				if ( ! m_attributes.TryGetValue("UserData", out originalValue) )
				{
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue("AM.EndpointStatusBlock.UserData", out aomAttribute) )
					{
						originalValue = Convert.ToString(aomAttribute.Default);
						isDefault = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, "UserData", true, value, originalValue, isDefault);
				this.OnChanging(this, args);
				m_attributes["UserData"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if ( transactionManager != null )
						transactionManager.BeginTransaction();
					args.Type = Action.Set;
					this.OnChanged(this, args);
                    OnPropertyChanged("UserData");
					if ( transactionManager != null )
						transactionManager.Commit();
				}
				catch ( Exception exception )
				{
					if ( exception is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
							transactionManager.Undo();
					}
					else
					{
						if ( transactionManager != null )
							transactionManager.Rollback();
					}
					throw exception;
				}
			}
		}

		#endregion

		#region Schema Enum Attribute Elements

		/// <summary>
		/// The stored entry is turned into text and parsed with Enum.Parse, so both a member name
		/// and its numeric text resolve to the same EndpointStatusType member.
		/// </summary>
		[AomXmlEnum(Type = "Integer")]
		public EndpointStatusType StatusType
		{
			get
			{
				object enumValue;
				if ( m_enums.TryGetValue("StatusType", out enumValue) )
					return (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), enumValue.ToString());

				AomEnum aomEnum;
				if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointStatusBlock.StatusType", out aomEnum) )
					return (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), aomEnum.Value.ToString());

				throw new System.ApplicationException("ERROR: The enum " + "'" + "AM.EndpointStatusBlock.StatusType" + "' is not defined in the static schema " + "Teltero.AMSchema.Definition.Static" +
					". This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}

			set
			{
				// Values missing from EndpointStatusTypeHelpers.AllowedValues are rejected with
				// ArgumentOutOfRangeException before any event fires or anything is stored.
				if ( EndpointStatusTypeHelpers.IsValid(value) == false )
					throw new ArgumentOutOfRangeException("value", "The '" + "value" + "' parameter is invalid. It must be one of the following: " + EndpointStatusTypeHelpers.AllowedValues );
				
				object originalValue;
				bool isDefault = false;
				if ( ! m_enums.TryGetValue("StatusType", out originalValue) )
				{
					AomEnum aomEnum;
					if ( AMSchema.Definition.Static.Enums.TryGetValue("AM.EndpointStatusBlock.StatusType", out aomEnum) )
					{
						isDefault = true;
						// The schema default is parsed to the enum type so that originalValue has
						// the same type as the new value in PropertyArgs.
						originalValue = (EndpointStatusType)Enum.Parse(typeof(EndpointStatusType), aomEnum.Value.ToString());
					}
				}
				PropertyArgs args = new PropertyArgs(this, "StatusType", true, value, originalValue, isDefault);
				this.OnChanging(this, args);
				m_enums["StatusType"] = value;
				Manager transactionManager = this.TransactionManager;
				try
				{
					if ( transactionManager != null )
						transactionManager.BeginTransaction();
					args.Type = Action.Set;
					this.OnChanged(this, args);
                    OnPropertyChanged("StatusType");
					if ( transactionManager != null )
						transactionManager.Commit();
				}
				catch ( Exception exception )
				{
					// The transaction is undone for business-rule violations and rolled back for
					// anything else, and then the exception goes back to the caller.
					if ( exception is AomBusinessRuleViolationException )
					{
						if ( transactionManager != null )
							transactionManager.Undo();
					}
					else
					{
						if ( transactionManager != null )
							transactionManager.Rollback();
					}
					throw exception;
				}
			}
		}

	#endregion


		/// <summary>
		/// Returns the object's Xml text.
		/// </summary>
		public override String ToString()
		{
			return this.Xml;
		}

		public static string AomStaticSchemaClassName = "AM.EndpointStatusBlock";
	}
}
