/*
 * ScriptedRule holds six schema-defined values as typed properties. String, bool and int values
 * live in the inherited m_attributes dictionary and the two enums in m_enums, keyed by the
 * *SchemaName constants. A read returns the stored value, else the default found in
 * AMSchema.Definition.Static under "AM.ScriptedRule." plus the constant, and throws if neither
 * exists. Every write follows one sequence: validate where a rule applies, find the old value,
 * raise OnChanging, store, then raise OnChanged and OnPropertyChanged inside a transaction when a
 * TransactionManager is present. Instances are built only by ManufactureInstance, which
 * ScriptedRuleDictionary.ManufactureElementInstance calls and AMSchemaHelper.ManufactureInstance
 * can reach by reflection from a type name.
 */
namespace AM
{
	/// <summary>
	/// Schema class 'AM.ScriptedRule': a rule that runs a script.
	/// </summary>
	[ValroTro.Aom.Serialization.Attributes.AomXmlClass(FullyQualifiedName="AM.ScriptedRule")]
	[System.Serializable()]
	public class ScriptedRule : AM.Rule
	{
		/// <summary>The './EntryFunction' XPath definition</summary>
		public const string EntryFunctionSchemaName = "EntryFunction";

		/// <summary>The './Script' XPath definition</summary>
		public const string ScriptSchemaName = "Script";

		/// <summary>The './WaitForLogin' XPath definition</summary>
		public const string WaitForLoginSchemaName = "WaitForLogin";

		/// <summary>The './Timeout' XPath definition</summary>
		public const string TimeoutSchemaName = "Timeout";

		/// <summary>The './Context' XPath definition</summary>
		public const string ContextSchemaName = "Context";

		/// <summary>The './ScriptType' XPath definition</summary>
		public const string ScriptTypeSchemaName = "ScriptType";

		/// <summary>
		/// The assembly of the class which subclasses this class, if any.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// The type name of the class which subclasses this class, if any.
		/// </summary>
		public static string SubClassName = null;

		/// <summary>AomStaticSchemaClassName for this class</summary>
		public static string AomStaticSchemaClassName = "AM.ScriptedRule";

		/// <summary>
		/// The constructor is protected because references to this class should ALWAYS be manufactured
		/// using its ManufactureInstance() static method. 
		/// </summary>
		protected ScriptedRule() {}

		#region Manufacture Instance
		/// <summary> 
		///	<para>
		///	This method handles the creation of object instances.
		///	It is the only way acceptable to create object instances for objects that implement
		///	AOM Object classes and it is how this supports polymorphism even with a non-polymorphic
		///	constructor.
		///	</para>
		///	<para>
		///	If a subclass has been registered, its ManufactureInstance() method is invoked instead.
		///	</para>
		///	</summary> 
		///	
		///	<returns> 
		///	@return A new, reset instance of this class or of its registered subclass.
		///	</returns> 
		///	<exception cref="ValroTro.Aom.AomApplicationException"> 
		///	Thrown if the instance could not be created. 
		///	</exception>
		public static AM.ScriptedRule ManufactureInstance()
		{
			// Stays null only when the subclass path yields nothing of this type, which the check
			// below turns into an exception.
			AM.ScriptedRule theObject = null;

			// Is this class attributed to IsSubclassed == true
			if( AM.ScriptedRule.SubClassAssembly != null && AM.ScriptedRule.SubClassName != null && AM.ScriptedRule.SubClassName.Length > 0 )
			{
				// Reached only when SubClassAssembly is set and SubClassName is non-empty; with
				// either missing, the plain constructor below is used instead.
				System.Type type = AM.ScriptedRule.SubClassAssembly.GetType( AM.ScriptedRule.SubClassName );
				// The subclass's static ManufactureInstance is invoked by reflection with no
				// target and no arguments; the `as` cast gives null if it returns something that
				// is not a ScriptedRule.
				theObject = type.InvokeMember( "ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null ) as AM.ScriptedRule;
			}
			else
			{
				// The protected constructor is reachable here because this is the class's own
				// static method.
				theObject = new AM.ScriptedRule();
			}

			// Catches a null from the subclass path, so callers never receive null from this
			// method.
			if( theObject == null ) throw new ValroTro.Aom.AomApplicationException( "ERROR: Failed to create an instance of class ScriptedRule" );
			// Reset is applied on both paths, including to an instance returned by a subclass
			// factory.
			theObject.Reset();

			return theObject;
		}
		#endregion
		#region Schema defined properties
		/// <summary>AomSchemaClassName for this class</summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName 
		{
			// Matches AomStaticSchemaClassName and the AomXmlClass name, and every schema lookup
			// key in the properties below starts with the same text.
			get { return "AM.ScriptedRule"; }
		}

		/// <summary>AomSchemaDefinition for this class</summary>
		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{
			// Every ScriptedRule returns the single static helper held by AMSchema, so all of them
			// read defaults from the same schema.
			get { return AM.AMSchema.Definition; }
		}

		/// <summary>See the schema definition for information about this property</summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string EntryFunction
		{
			get 
			{ 
				object value;
				// A stored value wins over the schema default; Convert.ToString turns a stored
				// null into an empty string.
				if( m_attributes.TryGetValue( EntryFunctionSchemaName, out value ) ) return System.Convert.ToString( value );
				
				ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				// With nothing stored, the default for key "AM.ScriptedRule.EntryFunction" is
				// returned, so a property that was never set reads as that default instead of
				// failing.
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ScriptedRule.EntryFunction", out schemaAttribute ) ) return System.Convert.ToString( schemaAttribute.Default );
				
				// Reached only when neither this instance nor the static schema has the attribute.
				throw new System.ApplicationException( "ERROR: The attribute 'AM.ScriptedRule.EntryFunction' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// The pattern is not anchored, so IsMatch succeeds when one ASCII letter or digit
				// appears anywhere: "run_1" and "a b" pass, "__" and "" fail; a null value makes
				// IsMatch throw ArgumentNullException before any event is raised.
				System.Text.RegularExpressions.Regex regExp = new System.Text.RegularExpressions.Regex( "[A-Za-z0-9]+", System.Text.RegularExpressions.RegexOptions.None );
				if( !regExp.IsMatch( value ) ) throw new ValroTro.Aom.AomRegExpOutOfRangeException( this, AM.ScriptedRule.EntryFunctionSchemaName, value );

				object oldValue;
				bool oldValueIsDefaultValue = false;
				// The old value sent with the event is the stored one, or, if nothing was stored
				// yet, the schema default with oldValueIsDefaultValue set to true; if the schema
				// lacks the key too, oldValue stays null.
				if( !m_attributes.TryGetValue( EntryFunctionSchemaName, out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ScriptedRule.EntryFunction", out schemaAttribute ) )
					{
						oldValue = System.Convert.ToString( schemaAttribute.Default );
						oldValueIsDefaultValue = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, EntryFunctionSchemaName, true, value, oldValue, oldValueIsDefaultValue );

				// OnChanging runs before the store, so an exception from a handler here leaves the
				// stored value unchanged and no transaction is begun.
				this.OnChanging( this, e );
				// The value is stored before the transaction begins, so OnChanged and
				// OnPropertyChanged handlers already read the new value through the getter.
				m_attributes[ EntryFunctionSchemaName ] = value;
				
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
				try
				{
					// With a null TransactionManager, begin, commit, undo and rollback are all
					// skipped while the events still fire.
					if( manager != null ) manager.BeginTransaction();
					// The same PropertyArgs object is reused for the Changed notification by
					// switching its Type.
					e.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged( this, e );
					this.OnPropertyChanged( "EntryFunction" );
					if( manager != null ) manager.Commit();
				}
				catch( System.Exception ex )
				{
					// A business-rule violation raised by a handler or by Commit leads to Undo,
					// any other exception to Rollback; in both cases the exception is rethrown to
					// the setter's caller.
					if( ex is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( manager != null ) manager.Undo();
					}
					else
					{
						if( manager != null ) manager.Rollback();
					}
					
					throw ex;
				}
			}
		}

		/// <summary>See the schema definition for information about this property</summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public string Script
		{
			get 
			{ 
				object value;
				if( m_attributes.TryGetValue( ScriptSchemaName, out value ) ) return System.Convert.ToString( value );
				
				ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ScriptedRule.Script", out schemaAttribute ) ) return System.Convert.ToString( schemaAttribute.Default );
				
				throw new System.ApplicationException( "ERROR: The attribute 'AM.ScriptedRule.Script' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{

				// Script has no validation step, so any string, including null or empty, is
				// stored; a stored null later reads back as "" through Convert.ToString.
				object oldValue;
				bool oldValueIsDefaultValue = false;
				if( !m_attributes.TryGetValue( ScriptSchemaName, out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ScriptedRule.Script", out schemaAttribute ) )
					{
						oldValue = System.Convert.ToString( schemaAttribute.Default );
						oldValueIsDefaultValue = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, ScriptSchemaName, true, value, oldValue, oldValueIsDefaultValue );

				this.OnChanging( this, e );
				m_attributes[ ScriptSchemaName ] = value;
				
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
				try
				{
					if( manager != null ) manager.BeginTransaction();
					e.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged( this, e );
					this.OnPropertyChanged( "Script" );
					if( manager != null ) manager.Commit();
				}
				catch( System.Exception ex )
				{
					if( ex is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( manager != null ) manager.Undo();
					}
					else
					{
						if( manager != null ) manager.Rollback();
					}
					
					throw ex;
				}
			}
		}

		/// <summary>See the schema definition for information about this property</summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public bool WaitForLogin
		{
			get 
			{ 
				object value;
				// The bool is stored boxed and converted back with Convert.ToBoolean.
				if( m_attributes.TryGetValue( WaitForLoginSchemaName, out value ) ) return System.Convert.ToBoolean( value );
				
				ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ScriptedRule.WaitForLogin", out schemaAttribute ) ) return System.Convert.ToBoolean( schemaAttribute.Default );
				
				throw new System.ApplicationException( "ERROR: The attribute 'AM.ScriptedRule.WaitForLogin' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{

				object oldValue;
				bool oldValueIsDefaultValue = false;
				if( !m_attributes.TryGetValue( WaitForLoginSchemaName, out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ScriptedRule.WaitForLogin", out schemaAttribute ) )
					{
						// The default is converted to bool here so the event's old and new values
						// have the same type.
						oldValue = System.Convert.ToBoolean( schemaAttribute.Default );
						oldValueIsDefaultValue = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, WaitForLoginSchemaName, true, value, oldValue, oldValueIsDefaultValue );

				this.OnChanging( this, e );
				// Stored as a boxed bool, which the getter's Convert.ToBoolean reads back
				// unchanged.
				m_attributes[ WaitForLoginSchemaName ] = value;
				
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
				try
				{
					if( manager != null ) manager.BeginTransaction();
					e.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged( this, e );
					this.OnPropertyChanged( "WaitForLogin" );
					if( manager != null ) manager.Commit();
				}
				catch( System.Exception ex )
				{
					if( ex is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( manager != null ) manager.Undo();
					}
					else
					{
						if( manager != null ) manager.Rollback();
					}
					
					throw ex;
				}
			}
		}

		/// <summary>See the schema definition for information about this property</summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlAttribute]
		public int Timeout
		{
			get 
			{ 
				object value;
				// The int is stored boxed and read back through Convert.ToInt32.
				if( m_attributes.TryGetValue( TimeoutSchemaName, out value ) ) return System.Convert.ToInt32( value );
				
				ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ScriptedRule.Timeout", out schemaAttribute ) ) return System.Convert.ToInt32( schemaAttribute.Default );
				
				throw new System.ApplicationException( "ERROR: The attribute 'AM.ScriptedRule.Timeout' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// Accepts 0 through 30 inclusive: 30 is stored, while 31 or -1 throws before
				// OnChanging is raised or anything is stored.
				if( value < 0 || value > 30 ) throw new ValroTro.Aom.AomMinMaxValueOutOfRangeException( this, AM.ScriptedRule.TimeoutSchemaName, value );

				object oldValue;
				bool oldValueIsDefaultValue = false;
				if( !m_attributes.TryGetValue( TimeoutSchemaName, out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomAttribute schemaAttribute;
					if( AM.AMSchema.Definition.Static.Attributes.TryGetValue( "AM.ScriptedRule.Timeout", out schemaAttribute ) )
					{
						oldValue = System.Convert.ToInt32( schemaAttribute.Default );
						oldValueIsDefaultValue = true;
					}
				}

				ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, TimeoutSchemaName, true, value, oldValue, oldValueIsDefaultValue );

				this.OnChanging( this, e );
				m_attributes[ TimeoutSchemaName ] = value;
				
				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
				try
				{
					if( manager != null ) manager.BeginTransaction();
					e.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged( this, e );
					this.OnPropertyChanged( "Timeout" );
					if( manager != null ) manager.Commit();
				}
				catch( System.Exception ex )
				{
					if( ex is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( manager != null ) manager.Undo();
					}
					else
					{
						if( manager != null ) manager.Rollback();
					}
					
					throw ex;
				}
			}
		}

		/// <summary>See the schema definition for information about this property</summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlEnum( Type="Integer" )]
		public AM.ExecutionContext Context
		{
			get 
			{ 
				object value;
				// A stored enum's ToString gives its name, which Enum.Parse maps back to the same
				// value; a numeric string such as "1" would parse as well.
				if( m_enums.TryGetValue( ContextSchemaName, out value ) ) return (AM.ExecutionContext)System.Enum.Parse( typeof(AM.ExecutionContext), value.ToString() );
				
				ValroTro.Aom.Schema.Structures.AomEnum schemaEnum;
				// The schema default is converted through its string form, so it may be held as
				// either a name or a number.
				if( AMSchema.Definition.Static.Enums.TryGetValue( "AM.ScriptedRule.Context", out schemaEnum ) ) return (AM.ExecutionContext)System.Enum.Parse( typeof(AM.ExecutionContext), schemaEnum.Value.ToString() );
				
				throw new System.ApplicationException( "ERROR: The enum 'AM.ScriptedRule.Context' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// Validity is decided by ExecutionContextHelpers, and the exception message lists
				// its AllowedValues.
				if( !AM.ExecutionContextHelpers.IsValid( value ) ) throw new System.ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + AM.ExecutionContextHelpers.AllowedValues );

				object oldValue;
				bool oldValueIsDefaultValue = false;
				if( !m_enums.TryGetValue( ContextSchemaName, out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomEnum schemaEnum;
					if( AM.AMSchema.Definition.Static.Enums.TryGetValue( "AM.ScriptedRule.Context", out schemaEnum ) )
					{
						oldValueIsDefaultValue = true;
						// If Enum.Parse throws here, the setter exits before any event is raised
						// and before anything is stored.
						oldValue = (AM.ExecutionContext)System.Enum.Parse( typeof(AM.ExecutionContext), schemaEnum.Value.ToString() );
					}
				}

				ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, ContextSchemaName, true, value, oldValue, oldValueIsDefaultValue );

				this.OnChanging( this, e );
				// Enum values go into m_enums, the dictionary the getter reads, not into
				// m_attributes.
				m_enums[ ContextSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
				try
				{
					if( manager != null ) manager.BeginTransaction();
					e.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged( this, e );
					this.OnPropertyChanged( "Context" );
					if( manager != null ) manager.Commit();
				}
				catch( System.Exception ex )
				{
					if( ex is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( manager != null ) manager.Undo();
					}
					else
					{
						if( manager != null ) manager.Rollback();
					}
					
					throw ex;
				}
			}
		}

		/// <summary>See the schema definition for information about this property</summary>
		[ValroTro.Aom.Serialization.Attributes.AomXmlEnum( Type="Integer" )]
		public AM.ScriptingLanguage ScriptType
		{
			get 
			{ 
				object value;
				if( m_enums.TryGetValue( ScriptTypeSchemaName, out value ) ) return (AM.ScriptingLanguage)System.Enum.Parse( typeof(AM.ScriptingLanguage), value.ToString() );
				
				ValroTro.Aom.Schema.Structures.AomEnum schemaEnum;
				if( AMSchema.Definition.Static.Enums.TryGetValue( "AM.ScriptedRule.ScriptType", out schemaEnum ) ) return (AM.ScriptingLanguage)System.Enum.Parse( typeof(AM.ScriptingLanguage), schemaEnum.Value.ToString() );
				
				throw new System.ApplicationException( "ERROR: The enum 'AM.ScriptedRule.ScriptType' is not defined in the static schema AM.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				// ScriptingLanguageHelpers.IsValid wraps the numeric value in bars and searches
				// "|0|1|": 0 and 1 pass, while (ScriptingLanguage)2 gives "|2|", which is not
				// found, so the setter throws with "|0|1|" in the message.
				if( !AM.ScriptingLanguageHelpers.IsValid( value ) ) throw new System.ArgumentOutOfRangeException( "value", "The 'value' parameter is invalid. It must be one of the following: " + AM.ScriptingLanguageHelpers.AllowedValues );

				object oldValue;
				bool oldValueIsDefaultValue = false;
				if( !m_enums.TryGetValue( ScriptTypeSchemaName, out oldValue ) )
				{
					ValroTro.Aom.Schema.Structures.AomEnum schemaEnum;
					if( AM.AMSchema.Definition.Static.Enums.TryGetValue( "AM.ScriptedRule.ScriptType", out schemaEnum ) )
					{
						oldValueIsDefaultValue = true;
						oldValue = (AM.ScriptingLanguage)System.Enum.Parse( typeof(AM.ScriptingLanguage), schemaEnum.Value.ToString() );
					}
				}

				ValroTro.Aom.Events.PropertyArgs e = new ValroTro.Aom.Events.PropertyArgs( this, ScriptTypeSchemaName, true, value, oldValue, oldValueIsDefaultValue );

				this.OnChanging( this, e );
				// The new value is stored in m_enums before the transaction, as in Context above.
				m_enums[ ScriptTypeSchemaName ] = value;

				ValroTro.Aom.Transactions.Manager manager = this.TransactionManager;
				try
				{
					if( manager != null ) manager.BeginTransaction();
					e.Type = ValroTro.Aom.Events.Action.Changed;
					this.OnChanged( this, e );
					this.OnPropertyChanged( "ScriptType" );
					if( manager != null ) manager.Commit();
				}
				catch( System.Exception ex )
				{
					if( ex is ValroTro.Aom.AomBusinessRuleViolationException )
					{
						if( manager != null ) manager.Undo();
					}
					else
					{
						if( manager != null ) manager.Rollback();
					}
					
					throw ex;
				}
			}
		}
		#endregion
		#region Object Members
		/// <summary>
		/// Returns the XML representation of this object.
		/// </summary>
		/// 
		/// <returns> 
		/// @return The XML of this object
		/// </returns> 
		public override string ToString()
		{
			// Returns the inherited Xml text, so string concatenation or debugger output shows the
			// serialized object rather than the type name.
			return base.Xml;
		}
		#endregion
	}
}
