/*
 * Describes one privilege entry: a string Name and two integer-serialized enums, Action and
 * Privilege. Every property reads its value from this object's store and falls back to the schema
 * default; if the schema lacks it, an exception is thrown. Every setter follows the same sequence:
 * raise OnChanging, store the value, then raise OnChanged and OnPropertyChanged inside a
 * transaction. That transaction is committed, or undone for a business-rule violation, or rolled
 * back for any other exception. The enum setters first reject values that their helper class does
 * not list. ManufactureInstance builds the object directly or through a configured subclass and
 * resets it.
 */
using System;
using System.ComponentModel;

namespace Bravitor.AM
{
    #region AomStaticSchemaClassName Declaration
    /// <summary>AM.URMPrivilege</summary>
    /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
    /// <AomStaticSchemaName>AM</AomStaticSchemaName>
    [Serializable]
    [ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName = "AM.URMPrivilege")]
    public partial class URMPrivilege : ValroTro.Aom.Generic.AomObject
    {
        /// <summary>
        /// Static and shared by every URMPrivilege. It is used together with SubClassName to
        /// redirect ManufactureInstance to a subclass.
        /// </summary>
        public static System.Reflection.Assembly SubClassAssembly;
        public static string SubClassName;
	    // Schema Attribute Name Constants
        public const string NameSchemaName = "Name";	    
	    // Schema Enum Name Constants
        public const string ActionSchemaName = "Action";	    
	    // Schema Enum Name Constants
        public const string PrivilegeSchemaName = "Privilege";	    public static string AomStaticSchemaClassName = "AM.URMPrivilege";
        #endregion

        #region Constructor/Destructor

        // Hide/Override relevant protected constructors
        protected URMPrivilege() {} 

        /// <summary>
        /// The subclass method is invoked with no arguments, and its result must be a URMPrivilege
        /// or the call fails below.
        /// </summary>
        public static Bravitor.AM.URMPrivilege ManufactureInstance()
        {
            Bravitor.AM.URMPrivilege instance = null;

            // The subclass path needs all three conditions; otherwise the protected constructor is
            // used.
            if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
                System.Type subClassType = SubClassAssembly.GetType(SubClassName);
                // The `as` cast maps a wrong-typed result to null.
                instance = subClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as Bravitor.AM.URMPrivilege;
    
                if (instance == null)
                {

                }

            }
            else
            {
                // The protected constructor sets nothing up, so Reset below prepares the new
                // object.
                instance = new Bravitor.AM.URMPrivilege();
            }

            // Null here means the subclass factory gave back nothing usable.
            if (instance == null)
            {
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class URMPrivilege");
            }

            // Reset runs for both the subclass and the direct instance before it is returned.
            instance.Reset();

            return instance;
        }
        #endregion Constructor/Destructor

        #region Object Properties Override

        /// <summary>AM.URMPrivilege</summary>
        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override string AomSchemaClassName { get { return "AM.URMPrivilege"; } }

        /// <AomSchemaDefinition>Bravitor.AMSchema.Definition.Static</AomSchemaDefinition>
        /// <AomStaticSchemaName>AM</AomStaticSchemaName>
        [System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition { get { return Bravitor.AMSchema.Definition; } }

        #endregion Object Properties Override

		#region AM.URMPrivilege.Name

		/// <summary>The 'Name' attribute</summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string Name
		{
			// Stored value first, then the schema default under "AM.URMPrivilege.Name", else an
			// ApplicationException. Convert.ToString turns a stored null into an empty string.
			get
			{
				object tmpProperty; 
				if (m_attributes.TryGetValue(NameSchemaName, out tmpProperty))
				{
					return (System.Convert.ToString(tmpProperty));
				}
				else if (Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPrivilege" + "." + NameSchemaName, out var schemaAttributeDefinition))
				{
					return (System.Convert.ToString(schemaAttributeDefinition.Default));
				}
				else
				{
					throw(new System.ApplicationException("ERROR: The attribute 'AM.URMPrivilege.Name' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "));
				}
			}
			set
			{
				bool setToDefault = false;
				// If Name has never been set, listeners receive the schema default as the old
				// value with setToDefault true. If the schema has no entry, oldValue stays null
				// and setToDefault stays false.
				if (!m_attributes.TryGetValue(NameSchemaName, out var oldValue) && Bravitor.AMSchema.Definition.Static.Attributes.TryGetValue("AM.URMPrivilege" + "." + NameSchemaName, out var schemaAttributeDefinition))
				{
					oldValue = System.Convert.ToString(schemaAttributeDefinition.Default);
					setToDefault = true;
				}

				ValroTro.Aom.Events.PropertyArgs propertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, NameSchemaName, true, value, oldValue, setToDefault);
				// An exception from OnChanging stops the setter before the value is stored and
				// before any transaction starts.
				OnChanging(this, propertyArgs);
				// The new value is stored before the transaction opens, so change handlers see it.
				m_attributes[NameSchemaName] = value;

				// With no transaction manager, the begin, commit, undo and rollback calls are all
				// skipped by the null-conditional operator.
				ValroTro.Aom.Transactions.Manager currentManager = TransactionManager;
				try
				{
					currentManager?.BeginTransaction();
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(NameSchemaName);
					currentManager?.Commit();
				}
				catch(System.Exception exception)
				{
					// We don't want to rollback the transaction if it was an exception that is part of the business rule 
					// processing framework since none of the other business rules in the transaction got triggered and processed
					if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// Any other exception takes the Rollback branch below. Both branches
						// rethrow.
						currentManager?.Undo();
					}
					else
					{
						currentManager?.Rollback();
					}
					throw exception;
				}

			}
		}
		#endregion
		#region AM.URMPrivilege.Action

		/// <summary>The 'Action' attribute</summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlEnum(Type = "Integer")]
		public Bravitor.AM.URMPrivilegeAction Action
		{
			// Enum.Parse accepts either a name or a numeric string. A stored value of 2, whether
			// held as an int or as the enum, becomes "2" and parses back to the member whose value
			// is 2.
			get
			{
				object tmpProperty; 
				if (m_enums.TryGetValue(ActionSchemaName, out tmpProperty))
				{
					return ((Bravitor.AM.URMPrivilegeAction)(Enum.Parse(typeof(Bravitor.AM.URMPrivilegeAction), tmpProperty.ToString())));
				}
				else if (Bravitor.AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege" + "." + ActionSchemaName, out var schemaEnumDefinition))
				{
					// With nothing stored, the value comes from the schema enum entry
					// "AM.URMPrivilege.Action", parsed the same way.
					return ((Bravitor.AM.URMPrivilegeAction)(Enum.Parse(typeof(Bravitor.AM.URMPrivilegeAction), schemaEnumDefinition.Value.ToString())));
				}
				else
				{
					throw(new System.ApplicationException("ERROR: The enum 'AM.URMPrivilege.Action' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "));
				}
			}
			set
			{
				// Validation comes first, so an unlisted value throws ArgumentOutOfRangeException
				// before any event fires or anything is stored. For example, 4 is rejected because
				// "|4|" is not in the allowed list "|0|1|2|3|".
				if (Bravitor.AM.URMPrivilegeActionHelpers.IsValid(value) == false)
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + Bravitor.AM.URMPrivilegeActionHelpers.AllowedValues);

				bool setToDefault = false;
				// When Action has never been set, the old value given to listeners is the parsed
				// schema default and setToDefault is true.
				if (!m_enums.TryGetValue(ActionSchemaName, out var oldValue) &&  Bravitor.AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege" + "." + ActionSchemaName, out var schemaEnumDefinition))
				{
					setToDefault = true;
					oldValue = ((Bravitor.AM.URMPrivilegeAction)(Enum.Parse(typeof(Bravitor.AM.URMPrivilegeAction), schemaEnumDefinition.Value.ToString())));
				}
				

				ValroTro.Aom.Events.PropertyArgs propertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, ActionSchemaName, true, value, oldValue, setToDefault);
				OnChanging(this, propertyArgs);
				// Stored in m_enums, not m_attributes, so it does not collide with the Name
				// attribute.
				m_enums[ActionSchemaName] = value;

				// The transaction handling matches the Name setter: commit on success, Undo for a
				// business-rule violation, Rollback otherwise, then rethrow.
				ValroTro.Aom.Transactions.Manager currentManager = TransactionManager;
				try
				{
					currentManager?.BeginTransaction();
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(ActionSchemaName);
					currentManager?.Commit();
				}
				catch(System.Exception exception)
				{
					// We don't want to rollback the transaction if it was an exception that is part of the business rule 
					// processing framework since none of the other business rules in the transaction got triggered and processed
					if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						currentManager?.Undo();
					}
					else
					{
						currentManager?.Rollback();
					}
					throw exception;
				}

			}
		}
		#endregion
		#region AM.URMPrivilege.Privilege

		/// <summary>The 'Privilege' attribute</summary>
        [ValroTro.Aom.Serialization.Attributes.AomXmlEnum(Type = "Integer")]
		public Bravitor.AM.URMPrivilegeConstant Privilege
		{
			// Reads m_enums first, then the schema enum entry "AM.URMPrivilege.Privilege"; each
			// value is parsed back into URMPrivilegeConstant through its string form. If neither
			// exists, an ApplicationException is thrown.
			get
			{
				object tmpProperty; 
				if (m_enums.TryGetValue(PrivilegeSchemaName, out tmpProperty))
				{
					return ((Bravitor.AM.URMPrivilegeConstant)(Enum.Parse(typeof(Bravitor.AM.URMPrivilegeConstant), tmpProperty.ToString())));
				}
				else if (Bravitor.AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege" + "." + PrivilegeSchemaName, out var schemaEnumDefinition))
				{
					return ((Bravitor.AM.URMPrivilegeConstant)(Enum.Parse(typeof(Bravitor.AM.URMPrivilegeConstant), schemaEnumDefinition.Value.ToString())));
				}
				else
				{
					throw(new System.ApplicationException("ERROR: The enum 'AM.URMPrivilege.Privilege' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. "));
				}
			}
			set
			{
				// Only values listed in URMPrivilegeConstantHelpers.AllowedValues pass. For
				// example, 35 fails because "|35|" does not appear in that list.
				if (Bravitor.AM.URMPrivilegeConstantHelpers.IsValid(value) == false)
					throw new ArgumentOutOfRangeException("value", "The 'value' parameter is invalid. It must be one of the following: " + Bravitor.AM.URMPrivilegeConstantHelpers.AllowedValues);

				bool setToDefault = false;
				// With nothing stored yet, the parsed schema default becomes the old value and
				// setToDefault is true.
				if (!m_enums.TryGetValue(PrivilegeSchemaName, out var oldValue) &&  Bravitor.AMSchema.Definition.Static.Enums.TryGetValue("AM.URMPrivilege" + "." + PrivilegeSchemaName, out var schemaEnumDefinition))
				{
					setToDefault = true;
					oldValue = ((Bravitor.AM.URMPrivilegeConstant)(Enum.Parse(typeof(Bravitor.AM.URMPrivilegeConstant), schemaEnumDefinition.Value.ToString())));
				}
				

				// OnChanging sees both the old and the new value before the store is updated.
				ValroTro.Aom.Events.PropertyArgs propertyArgs = new ValroTro.Aom.Events.PropertyArgs(this, PrivilegeSchemaName, true, value, oldValue, setToDefault);
				OnChanging(this, propertyArgs);
				m_enums[PrivilegeSchemaName] = value;

				ValroTro.Aom.Transactions.Manager currentManager = TransactionManager;
				// If there is no manager, the events fire without a transaction.
				try
				{
					currentManager?.BeginTransaction();
					propertyArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, propertyArgs);
					OnPropertyChanged(PrivilegeSchemaName);
					currentManager?.Commit();
				}
				catch(System.Exception exception)
				{
					// We don't want to rollback the transaction if it was an exception that is part of the business rule 
					// processing framework since none of the other business rules in the transaction got triggered and processed
					if (exception is ValroTro.Aom.AomBusinessRuleViolationException)
					{
						// Any other exception is rolled back below, and either way it propagates
						// to the caller.
						currentManager?.Undo();
					}
					else
					{
						currentManager?.Rollback();
					}
					throw exception;
				}

			}
		}
		#endregion

        #region ToString(Object)
        /// <summary>Returns a string representation of this object</summary>
        public override string ToString()
        {
            // Returns the serialized Xml of this privilege.
            return this.Xml;
        }
        #endregion ToString()
        #region AomGenericTypeArgLogic
        #endregion

        #region Business Rules

		#region Name Property Rules
		#region Business Rules Implementation

		#endregion // Business Rules Implementation

		#endregion // Name Property Rules
		#region Action Property Rules
		#region Business Rules Implementation

		#endregion // Business Rules Implementation

		#endregion // Action Property Rules
		#region Privilege Property Rules
		#region Business Rules Implementation

		#endregion // Business Rules Implementation

		#endregion // Privilege Property Rules

        #endregion // Business Rules
        #region Protected Fields
        #endregion Protected Fields

        #region Public Methods
  		#endregion Public Methods

        #region Protected Properties
        #endregion Protected Properties

        #region Protected Properties
        #endregion Protected Properties

	}  // URMPrivilege
}
