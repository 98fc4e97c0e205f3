using System;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM
{
	#region class UserRule
	/// <summary>
	/// AM.UserRule
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.UserRule")]
	public class UserRule: Rule
	{
		/// <summary>
		/// The subclass assembly and name are used to customize the manufacturing of Aom Object instances and it will enable a developer to reuse all the AOM core functionality and to customize the behaviour of the object.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region constants
		// Declaring constants for easier use in code when accessing the attributes
        // and also when handling events
        #region Declaration of Teltero.AM.UserRule.DisplayName
        public const string DisplayNameSchemaName = "DisplayName";
        #endregion
        #region Declaration of Teltero.AM.UserRule.SID
        public const string SIDSchemaName = "SID";
        #endregion
		#endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Teltero.AM.UserRule"/> class.
        /// </summary>
		#region constructor
        protected UserRule ()
		{
		}//UserRule
		#endregion

		/// <summary>
        /// Manufactures an instance of the class Teltero.AM.UserRule.
        /// </summary>
		#region ManufactureInstance
		public static UserRule ManufactureInstance()
		{
			UserRule obj = null;

			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				// The subclass ManufactureInstance is invoked with no arguments, so it must be
				// parameterless.
				obj = type.InvokeMember( "ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					null) as UserRule;

				if ( obj == null )
				{
				}//inner if
			}//if
			else
			{				
				obj = new UserRule ();
			}//else
			
			// A null result or a wrong type from the subclass factory both throw here.
			if ( obj == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class UserRule" );
			}//overall if

			obj.Reset();
			return obj;
		}//ManufactureInstance
		#endregion

        #region InitializeSchemaFields
        public static string AomStaticSchemaClassName = "AM.UserRule";
        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.UserRule";
            }
        }

        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override Definition AomSchemaDefinition
        {
            get
            {
                return AMSchema.Definition;
            }
        }

		#endregion

		#region properties
		// If the value hasn't been assigned then the schema value must be returned.

		// Teltero.AM.UserRule.DisplayName
		#region definition of DisplayName
		// Attribute: DisplayName
		// Type String

		[ AomXmlAttribute ]
		public string DisplayName
		{
			get
			{
				object val;
				// A stored value, even null, wins over the schema default; a stored null reads
				// back as an empty string.
				if ( m_attributes.TryGetValue( DisplayNameSchemaName, out val ) )
				{
					return Convert.ToString( val );
				}//if

				AomAttribute aomAttribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.UserRule.DisplayName", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}//overall if
				
				throw new ApplicationException( "ERROR: The attribute 'AM.UserRule.DisplayName' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				// When nothing has been stored, the old value in the event is the schema default
				// and isDefault is set.
				if ( !m_attributes.TryGetValue( DisplayNameSchemaName, out oldValue ) )
				{
					// getting default string from static schema
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.UserRule.DisplayName", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isDefault = true;
					}//if
				}//if
				
				PropertyArgs args = new PropertyArgs( this, DisplayNameSchemaName, true, value, oldValue, isDefault );

				// OnChanging runs before the store, so a handler that throws cancels the
				// assignment without starting a transaction.
				OnChanging( this, args );

				// assign current value
				m_attributes[DisplayNameSchemaName] = value;

				// The value is stored before the transaction begins, so a failure later relies on
				// Undo or Rollback to restore it.
				Manager manager = TransactionManager;
				try
				{
                    if ( manager != null )
                    {
                        manager.BeginTransaction();
                    }//if

						args.Type = ValroTro.Aom.Events.Action.Change;
						
						OnChanged( this, args );
						// trigger notification about cange
						OnPropertyChanged( DisplayNameSchemaName );

					if ( manager != null )
					{
						manager.Commit();
					}//if
				}
				catch( Exception e )
				{
					// A business-rule violation is undone and any other exception is rolled back;
					// the exception is rethrown in both cases.
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null )
						{
							manager.Undo();
						}//if
					}
					else
					{
						if ( manager != null )
						{
							manager.Rollback();
						}//if
					}

					throw e;
				}//try-catch
			}
		}//DisplayName
		#endregion

		// Teltero.AM.UserRule.SID
		#region definition of SID
		// Attribute: SID
		// Type String

		[ AomXmlAttribute ]
		public string SID
		{
			get
			{
				object val;
				if ( m_attributes.TryGetValue( SIDSchemaName, out val ) )
				{
					return Convert.ToString( val );
				}//if

				AomAttribute aomAttribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.UserRule.SID", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}//overall if
				
				throw new ApplicationException( "ERROR: The attribute 'AM.UserRule.SID' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				// The same rules as DisplayName apply: the old value falls back to the schema
				// default and is flagged as a default.
				if ( !m_attributes.TryGetValue( SIDSchemaName, out oldValue ) )
				{
					// getting default string from static schema
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.UserRule.SID", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isDefault = true;
					}//if
				}//if
				
				PropertyArgs args = new PropertyArgs( this, SIDSchemaName, true, value, oldValue, isDefault );

				// OnChanging runs before the SID is stored, and OnChanged and the commit run
				// inside the transaction.
				OnChanging( this, args );

				// assign current value
				m_attributes[SIDSchemaName] = value;

				Manager manager = TransactionManager;
				try
				{
                    if ( manager != null )
                    {
                        manager.BeginTransaction();
                    }//if

						args.Type = ValroTro.Aom.Events.Action.Change;
						
						OnChanged( this, args );
						// trigger notification about cange
						OnPropertyChanged( SIDSchemaName );

					if ( manager != null )
					{
						manager.Commit();
					}//if
				}
				catch( Exception e )
				{
					if ( e is AomBusinessRuleViolationException )
					{
						if ( manager != null )
						{
							manager.Undo();
						}//if
					}
					else
					{
						if ( manager != null )
						{
							manager.Rollback();
						}//if
					}

					throw e;
				}//try-catch
			}
		}//SID
		#endregion
		#endregion

		#region ToString
		public override string ToString()
		{
			return base.Xml;
		}//ToString
		#endregion
	}//UserRule
	#endregion

}//namespace
