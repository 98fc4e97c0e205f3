namespace Bravitor.AM
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;
	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;

	/// <summary>
	/// Maps an Active Directory group name to a SID.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.GroupRule")]
	public class GroupRule : AM.Rule
	{
		/// <summary>
		/// Assembly containing the replacement class for Bravitor.AM.GroupRule
		/// You must first set the subclass name before setting this assembly.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		
		/// <summary>
		/// Subclass Name for Bravitor.AM.GroupRule
		/// Set the subclass name before setting the assembly.
		/// </summary>
		public static string SubClassName = null;
		
		/// <summary>
		/// Used to reference the property DisplayName in the 'IXmlData.SetValue' method and within AOM.
		/// </summary>
		public const string DisplayNameSchemaName = "DisplayName";
		
		/// <summary>
		/// Used to reference the property SID in the 'IXmlData.SetValue' method and within AOM.
		/// </summary>
		public const string SIDSchemaName = "SID";
		
		/// <summary>
		/// Schema class name string for Bravitor.AM.GroupRule
		/// </summary>
		new public static string AomStaticSchemaClassName = "AM.GroupRule";
		
		/// <summary>
		/// Protected constructor to avoid direct instantiation of the object, use the factory method 'ManufactureInstance' instead to construct objects.
		/// </summary>
		protected GroupRule()
		{
		}
		
		#region Public Methods       

		/// <summary>
		/// This is the main factory method, to create an instance of AM.GroupRule
		/// </summary>
		/// <returns>Builds a new instance of AM.GroupRule</returns>
		public static GroupRule ManufactureInstance()
		{
			// The factory is the only way to build a GroupRule, so every instance goes through
			// Reset.
			GroupRule newObject = null;

			// Go through this code path if there is a sub class assembly defined
			if (SubClassAssembly != null
				&& SubClassName != null && SubClassName.Length > 0)
			{
				// An unknown SubClassName makes GetType return null and the next call throw
				// NullReferenceException.
				System.Type newSubClassType = SubClassAssembly.GetType(SubClassName);
				// A result that is not a GroupRule becomes null and falls through to the exception
				// below.
				newObject = newSubClassType.InvokeMember("ManufactureInstance",
						BindingFlags.InvokeMethod, null, null, null) as GroupRule;

				if (newObject == null)
				{
					/*<PM!94ba4e33-9864-4e2c-b10b-8dbecaa93084!@PM>The replacement class 'Bravitor.AM.GroupRule' was not found. Check the assembly has been included in the list of referenced assemblies during compilation.</PM>*/
				}
			}
			else
			{
				// This is the normal code path
				newObject = new AM.GroupRule();
			}

			if (newObject == null)
			{
				// Unexpected - no subclass found, but the base version couldn't be allocated
				throw new AomApplicationException("ERROR: Failed to create an instance of class GroupRule");
			}

			// Reset the object
			newObject.Reset();

			return newObject;
		}

		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets the schema class name relating to an instance of Bravitor.AM.GroupRule
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.GroupRule";
			}
		}
		
		/// <summary>
		/// Gets the schema definition relating to an instance of Bravitor.AM.GroupRule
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
		/// User friendly AD name for the SID.
		/// </summary>
		[AomXmlAttribute]
		public string DisplayName
		{
			get
            {
				object _tempResult;
				
				// A stored DisplayName wins; otherwise the schema default is returned.
				if (m_attributes.TryGetValue("DisplayName", out _tempResult)) {
					return Convert.ToString(_tempResult);
				}
				
				AomAttribute _tempSchemaDef;
				// A missing "AM.GroupRule.DisplayName" schema entry makes reading an unset value
				// throw.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.DisplayName", out _tempSchemaDef))
				{
					return Convert.ToString(_tempSchemaDef.Default);
				}
				else {
					throw new System.ApplicationException("ERROR: The attribute \'AM.GroupRule.DisplayName\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				
			}
			set
			{
				bool _tempIsDefault = false;
				object _tempOldValue;
				if (!m_attributes.TryGetValue("DisplayName", out _tempOldValue))
				{
					// In case the property has not been set previously,
					// we obtain the default value from the schema.
					AomAttribute _tempSchemaDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.DisplayName", out _tempSchemaDef))
					{
						// If the schema lacks the entry, listeners receive a null old value with
						// _tempIsDefault false.
						_tempOldValue = Convert.ToString(_tempSchemaDef.Default);
						_tempIsDefault = true;
					}
				}

				// We create a notification object that is passed to all events that are fired
				// as a result of this property being set.
				PropertyArgs	_tempArgs	= new PropertyArgs(this, "DisplayName", true, value, 
															   _tempOldValue, _tempIsDefault);

				// We first notify all listeners of the imminent change to this
				// property so that they can intercept the event if they wish to.
				OnChanging(this, _tempArgs);

				// We now store the new value in the attribute dictionary
				m_attributes["DisplayName"] = value;

				// We enter a transaction for the duration of the events that being
				// fired here so that objects can undo or cancel their work if a constraint
				// fails - which it might do in the line below.
				Manager _tempTransactionManager = this.TransactionManager;

				// The new value is already stored, so a failed constraint relies on Undo or
				// Rollback to restore it.
				try
				{
					if (_tempTransactionManager != null)
						_tempTransactionManager.BeginTransaction();

					// We fire the event which actually causes the constraints
					// to be checked to see if the new value is permissible.
					_tempArgs.Type = ValroTro.Aom.Events.Action.MODIFY;
					this.OnChanged(this, _tempArgs);

					// We notify all XmlSerializer and other Xml listeners of the change
					OnPropertyChanged("DisplayName");

					// All constraints passed. Commit the transaction if we are the subject of
					// a transaction and we can commit our work.
					if (_tempTransactionManager != null)
					{
						_tempTransactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Something bad happened beyond our control. Clean up the transaction
					// and we rethrow..
					if (ex is AomBusinessRuleViolationException)
					{
						// Business-rule violations are undone; other exceptions roll back, and
						// both are rethrown.
						if (_tempTransactionManager != null)
							_tempTransactionManager.Undo();
					}
					else
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Rollback();
					}

					throw(ex);
				}
			}
		}

		/// <summary>
		/// Security identifier users in group.
		/// </summary>
		[AomXmlAttribute]
		public string SID
		{
			get
            {
				object _tempResult;
				
				// The SID is kept and returned as a plain string; this class does not check its
				// format.
				if (m_attributes.TryGetValue("SID", out _tempResult)) {
					return Convert.ToString(_tempResult);
				}
				
				AomAttribute _tempSchemaDef;
				// A missing "AM.GroupRule.SID" schema entry makes reading an unset value throw.
				if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.SID", out _tempSchemaDef))
				{
					return Convert.ToString(_tempSchemaDef.Default);
				}
				else {
					throw new System.ApplicationException("ERROR: The attribute \'AM.GroupRule.SID\' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				
			}
			set
			{
				bool _tempIsDefault = false;
				object _tempOldValue;
				if (!m_attributes.TryGetValue("SID", out _tempOldValue))
				{
					// In case the property has not been set previously,
					// we obtain the default value from the schema.
					AomAttribute _tempSchemaDef;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.GroupRule.SID", out _tempSchemaDef))
					{
						_tempOldValue = Convert.ToString(_tempSchemaDef.Default);
						_tempIsDefault = true;
					}
				}

				// We create a notification object that is passed to all events that are fired
				// as a result of this property being set.
				PropertyArgs	_tempArgs	= new PropertyArgs(this, "SID", true, value, 
															   _tempOldValue, _tempIsDefault);

				// We first notify all listeners of the imminent change to this
				// property so that they can intercept the event if they wish to.
				OnChanging(this, _tempArgs);

				// We now store the new value in the attribute dictionary
				m_attributes["SID"] = value;

				// We enter a transaction for the duration of the events that being
				// fired here so that objects can undo or cancel their work if a constraint
				// fails - which it might do in the line below.
				Manager _tempTransactionManager = this.TransactionManager;

				// Same store-then-validate order as DisplayName.
				try
				{
					if (_tempTransactionManager != null)
						_tempTransactionManager.BeginTransaction();

					// We fire the event which actually causes the constraints
					// to be checked to see if the new value is permissible.
					_tempArgs.Type = ValroTro.Aom.Events.Action.MODIFY;
					this.OnChanged(this, _tempArgs);

					// We notify all XmlSerializer and other Xml listeners of the change
					OnPropertyChanged("SID");

					// All constraints passed. Commit the transaction if we are the subject of
					// a transaction and we can commit our work.
					if (_tempTransactionManager != null)
					{
						_tempTransactionManager.Commit();
					}
				}
				catch (System.Exception ex)
				{
					// Something bad happened beyond our control. Clean up the transaction
					// and we rethrow..
					if (ex is AomBusinessRuleViolationException)
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Undo();
					}
					else
					{
						if (_tempTransactionManager != null)
							_tempTransactionManager.Rollback();
					}

					// throw(ex) resets the stack trace to this line.
					throw(ex);
				}
			}
		}
		#endregion

		/// <summary>
		/// This method flattens out the GroupRule object tree into an xml string.
		/// </summary> 
		/// <returns> The xml string value of this GroupRule object tree. </returns>
		public override string ToString()
		{
			return this.Xml;
		}

	}
}
