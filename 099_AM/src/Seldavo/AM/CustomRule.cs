/*
 * Adds one string attribute, MatchingCondition, to Rule and keeps it in the inherited m_attributes
 * dictionary. ManufactureInstance builds a CustomRule directly, or a registered subclass through
 * its static ManufactureInstance, and resets the result. The getter falls back to the default
 * declared in AMSchema.Definition.Static. The setter raises OnChanging, stores the value, then
 * raises OnChanged and OnPropertyChanged inside a TransactionManager transaction; on failure it
 * undoes after a business-rule violation or rolls back otherwise, and then rethrows.
 */
using System;

namespace Seldavo.AM
{
	[Serializable]
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.CustomRule")]
	public class CustomRule : Rule 
	{
		/// <summary>
		/// Both this field and SubClassName must be set, with a non-empty name, before
		/// ManufactureInstance builds the registered subclass instead of a CustomRule.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		/// <summary>
		/// Prefix of the schema lookup key: "AM.CustomRule" + "." + "MatchingCondition" gives
		/// "AM.CustomRule.MatchingCondition".
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.CustomRule";
		public const string MatchingConditionSchemaName = "MatchingCondition";

		#region CTors / static generator

#pragma warning disable 628
		protected CustomRule() : base()
		{
		}
#pragma warning restore 628

		public new static CustomRule ManufactureInstance()
		{
			CustomRule temp = null;

			if(CustomRule.SubClassAssembly != null &&
				CustomRule.SubClassName != null && 
				CustomRule.SubClassName.Length > 0)
			{
				//	We are a subclassed object - we actually a diffeent type, hence we need to go and create
				// an instance of the subclass object rather than the derived base class
				Type subclass = CustomRule.SubClassAssembly.GetType(CustomRule.SubClassName);

				// InvokeMember with InvokeMethod and a null target calls the subclass's static
				// ManufactureInstance with no arguments. The as cast yields null for any result
				// that is not a CustomRule, and the next check turns that into an
				// AomApplicationException.
				temp = (subclass.InvokeMember("ManufactureInstance",
					System.Reflection.BindingFlags.InvokeMethod,
					null,
					null,
					null
					) as CustomRule);
			}
			else
			{
				//	Non subclassed
				temp = new CustomRule();
			}

			if(temp == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class CustomRule");
			}

			// Reset runs on the instance from either path before it is returned.
			temp.Reset();
			return temp;
		}

		#endregion

		#region Schema info typed accessors

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return AomStaticSchemaClassName;
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		#region Attribute accessors

		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string MatchingCondition
		{
			get
			{
				object val;
				if (this.m_attributes.TryGetValue(MatchingConditionSchemaName , out val))
				{
					// A stored null reads back as an empty string through Convert.ToString; only a
					// missing key falls back to the schema default.
					return (string)Convert.ToString(val);
				}
				else
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + MatchingConditionSchemaName, out attribute))
					{
						return (string) Convert.ToString(attribute.Default);
					}
				}

				throw new ApplicationException("ERROR: The attribute '"+AomStaticSchemaClassName+"."+MatchingConditionSchemaName+"' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set
			{
				// The condition text is not validated, so any string, including an empty one or
				// null, goes through the change events and is stored.
				bool bDefault = false;
				object oldValue;
				if(!this.m_attributes.TryGetValue(MatchingConditionSchemaName , out oldValue))
				{
					ValroTro.Aom.Schema.Structures.AomAttribute attribute;
					if (AMSchema.Definition.Static.Attributes.TryGetValue(AomStaticSchemaClassName + "." + MatchingConditionSchemaName, out attribute))
					{
						oldValue = (string)Convert.ToString(attribute.Default);
						bDefault = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this , CustomRule.MatchingConditionSchemaName , true , value , oldValue , bDefault);
				this.OnChanging(this , args);
				this.m_attributes[MatchingConditionSchemaName] = value ;

				// raise post property change event
				ValroTro.Aom.Transactions.Manager transactionManagerRef = this.TransactionManager;
				// The value was stored above, before BeginTransaction, so without a
				// TransactionManager a failing listener leaves the new condition in place.
				try
				{
					if(transactionManagerRef != null) 
					{
						transactionManagerRef.BeginTransaction();
					}
	
					args.Type = ValroTro.Aom.Events.Action.PropertyChange;
					this.OnChanged(this , args);
					this.OnPropertyChanged(CustomRule.MatchingConditionSchemaName);

					if(transactionManagerRef != null) 
					{
						transactionManagerRef.Commit();
					}
				}
				catch (Exception ex)
				{
					if(ex is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						//	we allow the user to undo the individual attribute assuming its not considered fatal
						//	we don't do a rollback, just an undo
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Undo();
						}
					}
					else
					{
						//	its not a AomBusinessRuleViolationException so its considered a fatal error
						//	we must do a rollback
						if(transactionManagerRef != null) 
						{
							transactionManagerRef.Rollback();
						}
					}

					throw ex;	//	re throw exception
				}
			}
		}

		#endregion

		#region ToString
		public override string ToString()
		{
			return base.Xml;
		}
		#endregion
	}
}
