using System;
using System.Reflection;

using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Serialization.Attributes;

namespace Teltero.AM
{
	#region class TrustedOwner
	/// <summary>
	/// AM.TrustedOwner
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.TrustedOwner")]
	public class TrustedOwner: AomObject
	{
		/// <summary>
		/// The subclass assembly and name are used to customize the manufacturing of Aom Object instances and it will enable a developer to reuse all the AOM core functionality and to customize the behaviour of the object.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region constants
		// Declaring constants for easier use in code when accessing the attributes
        // and also when handling events
        #region Declaration of Teltero.AM.TrustedOwner.DisplayName
        public const string DisplayNameSchemaName = "DisplayName";
        #endregion
        #region Declaration of Teltero.AM.TrustedOwner.SID
        public const string SIDSchemaName = "SID";
        #endregion
        #region Declaration of Teltero.AM.TrustedOwner.Description
        public const string DescriptionSchemaName = "Description";
        #endregion
		#endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="Teltero.AM.TrustedOwner"/> class.
        /// </summary>
		#region constructor
        protected TrustedOwner ()
		{
		}//TrustedOwner
		#endregion

		/// <summary>
        /// Manufactures an instance of the class Teltero.AM.TrustedOwner.
        /// </summary>
		#region ManufactureInstance
		public static TrustedOwner ManufactureInstance()
		{
			TrustedOwner obj = null;

			// Unlike the array and dictionary factories, this invokes the subclass
			// ManufactureInstance with no arguments, so the subclass method must be parameterless.
			if ( ( SubClassAssembly != null ) && ( SubClassName != null ) && (SubClassName.Length > 0) )
			{
				Type type = SubClassAssembly.GetType( SubClassName );
				obj = type.InvokeMember( "ManufactureInstance", 
					BindingFlags.InvokeMethod, 
					null, 
					null, 
					null) as TrustedOwner;

				if ( obj == null )
				{
				}//inner if
			}//if
			else
			{				
				obj = new TrustedOwner ();
			}//else
			
			// A null result or a wrong type from the subclass factory both throw here rather than
			// returning null.
			if ( obj == null )
			{
				throw new AomApplicationException( "ERROR: Failed to create an instance of class TrustedOwner" );
			}//overall if

			// Reset is applied to every instance before it is returned, whichever factory built
			// it.
			obj.Reset();
			return obj;
		}//ManufactureInstance
		#endregion

        #region InitializeSchemaFields
        public static string AomStaticSchemaClassName = "AM.TrustedOwner";
        [System.ComponentModel.Category( "Aom Schema Definition" )]
        public override string AomSchemaClassName
        {
            get
            {
                return "AM.TrustedOwner";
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

		// Teltero.AM.TrustedOwner.DisplayName
		#region definition of DisplayName
		// Attribute: DisplayName
		// Type String

		[ AomXmlAttribute ]
		public string DisplayName
		{
			get
			{
				object val;
				// A value stored in m_attributes, even null, wins over the schema default;
				// Convert.ToString turns a stored null into an empty string.
				if ( m_attributes.TryGetValue( DisplayNameSchemaName, out val ) )
				{
					return Convert.ToString( val );
				}//if

				AomAttribute aomAttribute;
				// When nothing has been stored, the static schema default is returned instead.
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.DisplayName", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}//overall if
				
				throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.DisplayName' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				// When nothing has been stored, the change event reports the schema default as the
				// old value and flags it as a default.
				if ( !m_attributes.TryGetValue( DisplayNameSchemaName, out oldValue ) )
				{
					// getting default string from static schema
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.DisplayName", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isDefault = true;
					}//if
				}//if
				
				PropertyArgs args = new PropertyArgs( this, DisplayNameSchemaName, true, value, oldValue, isDefault );

				// OnChanging runs before the store, so a handler that throws leaves the stored
				// value unchanged and no transaction is begun.
				OnChanging( this, args );

				// assign current value
				m_attributes[DisplayNameSchemaName] = value;

				// The new value is already stored before the transaction begins; on failure, only
				// Undo or Rollback can restore the previous value.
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
					// either way the exception is rethrown to the caller.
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

					// Using throw e resets the stack trace to this point.
					throw e;
				}//try-catch
			}
		}//DisplayName
		#endregion

		// Teltero.AM.TrustedOwner.SID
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
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.SID", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}//overall if
				
				throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.SID' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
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
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.SID", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isDefault = true;
					}//if
				}//if
				
				PropertyArgs args = new PropertyArgs( this, SIDSchemaName, true, value, oldValue, isDefault );

				// Handlers see the SID change before it is stored, and the commit happens only
				// after OnChanged and OnPropertyChanged both succeed.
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

		// Teltero.AM.TrustedOwner.Description
		#region definition of Description
		// Attribute: Description
		// Type String

		[ AomXmlAttribute ]
		public string Description
		{
			get
			{
				object val;
				if ( m_attributes.TryGetValue( DescriptionSchemaName, out val ) )
				{
					return Convert.ToString( val );
				}//if

				AomAttribute aomAttribute;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.Description", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}//overall if
				
				throw new ApplicationException( "ERROR: The attribute 'AM.TrustedOwner.Description' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set
			{
				object oldValue;
				bool isDefault = false;
				// The same rules as DisplayName apply: the old value falls back to the schema
				// default and is flagged as a default.
				if ( !m_attributes.TryGetValue( DescriptionSchemaName, out oldValue ) )
				{
					// getting default string from static schema
					AomAttribute aomAttribute;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.TrustedOwner.Description", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isDefault = true;
					}//if
				}//if
				
				PropertyArgs args = new PropertyArgs( this, DescriptionSchemaName, true, value, oldValue, isDefault );

				// The Description change follows the same order: OnChanging, then the store, then
				// the transaction that wraps OnChanged and the commit.
				OnChanging( this, args );

				// assign current value
				m_attributes[DescriptionSchemaName] = value;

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
						OnPropertyChanged( DescriptionSchemaName );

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
		}//Description
		#endregion
		#endregion

		#region ToString
		public override string ToString()
		{
			return base.Xml;
		}//ToString
		#endregion
	}//TrustedOwner
	#endregion

}//namespace
