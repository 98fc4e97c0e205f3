namespace Seldavo.AM
{
	using System;
	using ValroTro.Aom;
	using ValroTro.Aom.Serialization;
	using ValroTro.Aom.Serialization.Attributes;
	using AMSchema = Seldavo.AMSchema;
	
	[AomXmlClass(FullyQualifiedName = "AM.SystemControl")]
	[global::System.Serializable]
	public partial class SystemControl : RuleItem
	{		
		/// <summary>
		/// The name of the schema attribute 'Policy'
		/// </summary>
		public const string PolicySchemaName = "Policy";
		
		/// <summary>
		/// Protected constructor, as no external caller is allowed to create an object without using the ManufactureInstance() method
		/// </summary>
		protected SystemControl() {}
		
		/// <summary>
		/// Static method to manufacture an instance of SystemControl, an error is thrown if no instance could be created.
		/// </summary>
		public static SystemControl ManufactureInstance() {
			SystemControl theControl = null;
			// When both SubClassAssembly and a non-empty SubClassName are set, the derived class's
			// ManufactureInstance is used instead of the constructor.
			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				global::System.Type subClassType = SubClassAssembly.GetType(SubClassName);
				theControl = subClassType.InvokeMember("ManufactureInstance", global::System.Reflection.BindingFlags.InvokeMethod, null, null, null) as SystemControl;
			} else {
				theControl = new SystemControl();
			}
			if (theControl == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class SystemControl");
			}
			// Reset runs whichever path created the instance.
			theControl.Reset();
			return theControl;
		}
		
		/// <summary>
		/// Gets the name of the class in the schema
		///
		/// <para>
		/// <para>The name of the class in the schema is: AM.SystemControl</para>
		/// </para>
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get { return "AM.SystemControl"; }
		}
		
		/// <summary>
		/// Gets the schema definition that this AOM class and instances of it belong to
		/// </summary>
		[global::System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get { return AMSchema.Definition; }
		}
		/// <summary>
		/// Gets or sets the enumeration 'Policy'
		/// </summary>
		[AomXmlEnum(Type = "Integer")]
		public ControlPanelURMPolicy Policy {
			get {
				object theValue;
				if (m_enums.TryGetValue("Policy", out theValue)) {
					// The stored enum is converted through its string form with Enum.Parse, which
					// accepts either a member name or a number.
					return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), theValue.ToString());
				}
				ValroTro.Aom.Schema.Structures.AomEnum aomEnum;
				if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SystemControl.Policy", out aomEnum)) {
					// When nothing is stored, the schema default for "AM.SystemControl.Policy" is
					// parsed the same way.
					return (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), aomEnum.Value.ToString());
				}
				throw new global::System.ApplicationException("ERROR: The enum 'AM.SystemControl.Policy' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
			}
			set {
				// Values outside ControlPanelURMPolicyHelpers.AllowedValues are rejected before
				// any event fires or anything is stored.
				if (!ControlPanelURMPolicyHelpers.IsValid(value)) {
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + ControlPanelURMPolicyHelpers.AllowedValues);
				}
				object oldValue;
				bool isDefaultValue = false;
				// An unset Policy reports the parsed schema default as its old value, with
				// isDefaultValue set.
				if (!m_enums.TryGetValue("Policy", out oldValue)) {
					ValroTro.Aom.Schema.Structures.AomEnum aomEnum;
					if (AMSchema.Definition.Static.Enums.TryGetValue("AM.SystemControl.Policy", out aomEnum)) {
						isDefaultValue = true;
						oldValue = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), aomEnum.Value.ToString());
					}
				}
				ValroTro.Aom.Events.PropertyArgs args = new ValroTro.Aom.Events.PropertyArgs(this, "Policy", true, value, oldValue, isDefaultValue);
				OnChanging(this, args);
				// The enum is stored after OnChanging, so a handler that throws there leaves
				// Policy unchanged.
				m_enums["Policy"] = value;
				ValroTro.Aom.Transactions.Manager transactionManager = TransactionManager;
				try {
					if (transactionManager != null) {
						transactionManager.BeginTransaction();
					}
					args.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, args);
					OnPropertyChanged("Policy");
					if (transactionManager != null) {
						transactionManager.Commit();
					}
				} catch (Exception ex) {
					// A business-rule violation is undone, any other exception is rolled back, and
					// both are rethrown.
					if (ex is ValroTro.Aom.AomBusinessRuleViolationException) {
						if (transactionManager != null) {
							transactionManager.Undo();
						}
					} else {
						if (transactionManager != null) {
							transactionManager.Rollback();
						}
					}
					throw (ex);
				}
			}
		}
		
		/// <summary>
		/// The name of the class in this schema when the object is serialized/de-serialized
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.SystemControl";

		/// <summary>
		/// The assembly holding a class derived from SystemControl that ManufactureInstance() should create instead
		/// </summary>
		public static global::System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// The name of a class derived from SystemControl that ManufactureInstance() should create instead
		/// </summary>
		public static string SubClassName;
		
		public override string ToString() {
			return Xml;
		}
	}
}
