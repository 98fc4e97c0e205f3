#pragma warning disable 1591			  // ignore missing XML comments 
using System;
using System.ComponentModel;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

using System.Xml;
using System.Reflection;

namespace Seldavo.AM 
{
	/// <summary>
	/// This is the implementation class of the GroupRule AOM class, <br></br>
	/// defined as: <br></br> 
	/// 	<b>'AM.GroupRule'</b>.  
	///             
	///
	/// 			<para>
	/// 			Description:
	/// 			<br></br>Represents the Active Directory group targetted by the rule.
	/// 				</para>
	/// 			
	/// <br></br>
	/// Extends the class Seldavo.AM.Rule
	/// 
	/// </summary>
	[Serializable]
	[AomXmlClass( FullyQualifiedName="AM.GroupRule" )]
	public class GroupRule : Rule
	{
		/// <summary>
		/// When set together with SubClassName, ManufactureInstance builds that subclass instead of
		/// GroupRule; shared by all callers in the process.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

		#region Constructors and destructors ..............................
		/// <summary>
		/// Protected so that creation goes through ManufactureInstance and Reset.
		/// </summary>
		protected GroupRule(): base () {}
		/// <method name="ManufactureInstance">
		/// <para>
		///	Manufactures an instance of class AM.GroupRule.  
		/// </para>
		/// </method>
		static public GroupRule ManufactureInstance() 
		{
			GroupRule tempItem = null;	

			// if we have designated a generated class from a schema to be added use it..
			if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
			{
				Type aomType = SubClassAssembly.GetType( SubClassName );
				// The subclass needs a public static parameterless ManufactureInstance whose
				// result can be cast to GroupRule; anything else ends in the exception below.
				tempItem = aomType.InvokeMember( "ManufactureInstance",
					BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod,null,null,null) as GroupRule;
			}
			else 
			{	// the user has not a generated a class therefore use the basic Seldavo.AM.GroupRule
				tempItem = new GroupRule();
			}

			if( tempItem == null )
			{
				throw new AomApplicationException( 
					"ERROR: Failed to create an instance of class " + "GroupRule" );
			}
			// Reset runs on both paths before the object is returned.
			tempItem.Reset();
			return tempItem;
		}


		/// <summary>  
		/// This is the class name defined in the 
		/// AM schema: 'AM.GroupRule'.
		///  
		///  Fully qualified path: 'AM.GroupRule'
		/// </summary>
		[Category( "Aom Schema Definition" ) ]
		public override string AomSchemaClassName 
		{ 
			get 
			{ 
				return "AM.GroupRule"; 
			} 
		}

		/// <summary>
		/// This is a reference to the schema definition object for the 
		/// schema.  You would only need to access this if you had overridden this 
		/// class and had designated your new class as the default for the given data 
		/// type within the schema. 
		/// </summary>
		[Category( "Aom Schema Definition" ) ]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition 
		{ 
			get 
			{ 
				return AMSchema.Definition; 
			} 
		}
		#endregion

		/// <summary>
		/// This is the AomSchemaName for the static attribute.<br></br>
		/// You would of normally gone via the class property, this is <br></br>
		/// here so that you can work AOM automatically impersonation.
		/// </summary>
		public static string AomStaticSchemaClassName="AM.GroupRule";
		
		#region Const definitions.........................................
		public const string  DisplayNameSchemaName = "DisplayName"; // 'AM.GroupRule.DisplayName'
		public const string  SIDSchemaName = "SID"; // 'AM.GroupRule.SID'
		#endregion

		#region Schema Attribute Methods (Standard) ........................
		/// <summary>
		/// Gets or sets the 'DisplayName' property of the object.<br></br>
		/// 			<para>
		///  This is the source group name.
		/// 				</para>
		/// </summary>
		/// <remarks>
		/// The schema of this attribute is defined as being:
		///    <para>
		/// 
		/// <code>	<![CDATA[ 
		///		<Attribute Name="DisplayName" AOMName="String" XmlName="DisplayName">
		///			<Description>
		///				This is the source group name.
		///			</Description>
		///		</Attribute>
		/// ]]> 
		///  </code> 
		/// The Property works with a 'String' variable, but the underlying XML is critically (un)typed: <br></br>
		/// <code>
		/// <![CDATA[
		/// <DisplayName>...</DisplayName>
		/// ]]> 
		/// </code>
		/// </para>
		/// </remarks>
		[ AomXmlAttribute ]
		public string DisplayName 
		{ 
			get 
			{
				// Read order is the stored value, then the schema default, then an exception.
				object obj;
				// if the attribute has not been added through code or schema the ApplicationException would be thrown.
				if( m_attributes.TryGetValue( DisplayNameSchemaName, out obj ) )
				{
					return Convert.ToString( obj );
				}
				AomAttribute aomAttribute;	
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.GroupRule.DisplayName", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.GroupRule.DisplayName' is not defined in the static schema " +
					"Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set 
			{
				object oldValue;
				bool isNull = false;
				// When unset, the schema default is reported as the old value with isNull true.
				if( !m_attributes.TryGetValue(  DisplayNameSchemaName, out oldValue ) )
				{
					// fall back to the schema default when the value is not set
					AomAttribute aomAttribute;	
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.GroupRule.DisplayName", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isNull = true;
					}
				}
	
				// Create an event to publish
				PropertyArgs e = new PropertyArgs( this, DisplayNameSchemaName, true,  value, oldValue, isNull );

				// publish an event to say we are about to change this attribute
				OnChanging( this, e );

				// Stored before the transaction begins; a throwing OnChanged listener relies on
				// Undo or Rollback to restore the old name.
				m_attributes[ DisplayNameSchemaName ] = value;	//  the magic setter :-)

				// create a transaction if anybody is listening
				Manager tm = TransactionManager;
				try 
				{
					if( tm != null )
					{
						tm.BeginTransaction();
					}
				
					// As we are now in the transaction we publish the event to say we have changed this attribute.
					e.Type = ValroTro.Aom.Events.Action.Modifyed;
					OnChanged( this, e );

					OnPropertyChanged( DisplayNameSchemaName );

					if( tm != null )
					{
						tm.Commit();
					}
				}
				catch( Exception ex) 
				{
					// we throw business rule violation exceptions as these are thrown by a listener that
					// has  canceled the transaction. Do not confuse this with an exception thrown by conflicting change requests
					// this exception is used when business rules are broken to set the property to new values.
					if( ex is AomBusinessRuleViolationException )
					{
						if (tm != null)
							tm.Undo();
					} 
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					// "throw ex" drops the original stack trace.
					throw ex;
				}
			}
	
		} //  end of AM.GroupRule.DisplayName


		/// <summary>
		/// Gets or sets the 'SID' property of the object.<br></br>
		/// 			<para>
		///  This is the source group SID.
		/// 				</para>
		/// </summary>
		/// <remarks>
		/// The schema of this attribute is defined as being:
		///    <para>
		/// 
		/// <code>	<![CDATA[ 
		///		<Attribute Name="SID" AOMName="String" XmlName="SID">
		///			<Description>
		///				This is the source group SID.
		///			</Description>
		///		</Attribute>
		/// ]]> 
		///  </code> 
		/// The Property works with a 'String' variable, but the underlying XML is critically (un)typed: <br></br>
		/// <code>
		/// <![CDATA[
		/// <SID>...</SID>
		/// ]]> 
		/// </code>
		/// </para>
		/// </remarks>
		[ AomXmlAttribute ]
		public string SID 
		{ 
			get 
			{
				object obj;
				// if the attribute has not been added through code or schema the ApplicationException would be thrown.
				if( m_attributes.TryGetValue( SIDSchemaName, out obj ) )
				{
					// The SID is kept and returned as a plain string; no format check is applied
					// here.
					return Convert.ToString( obj );
				}
				AomAttribute aomAttribute;	
				if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.GroupRule.SID", out aomAttribute ) )
				{
					return Convert.ToString( aomAttribute.Default );
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.GroupRule.SID' is not defined in the static schema " +
					"Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set 
			{
				object oldValue;
				bool isNull = false;
				// The unset-versus-default rule is the same as for DisplayName.
				if( !m_attributes.TryGetValue(  SIDSchemaName, out oldValue ) )
				{
					// fall back to the schema default when the value is not set
					AomAttribute aomAttribute;	
					if( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.GroupRule.SID", out aomAttribute ) )
					{
						oldValue = Convert.ToString( aomAttribute.Default );
						isNull = true;
					}
				}
	
				// Create an event to publish
				PropertyArgs e = new PropertyArgs( this, SIDSchemaName, true,  value, oldValue, isNull );

				// publish an event to say we are about to change this attribute
				OnChanging( this, e );

				// Stored before OnChanged runs; without a transaction manager, a listener failure
				// leaves the new SID stored.
				m_attributes[ SIDSchemaName ] = value;	//  the magic setter :-)

				// create a transaction if anybody is listening
				Manager tm = TransactionManager;
				try 
				{
					if( tm != null )
					{
						tm.BeginTransaction();
					}
				
					// As we are now in the transaction we publish the event to say we have changed this attribute.
					e.Type = ValroTro.Aom.Events.Action.Modifyed;
					OnChanged( this, e );

					OnPropertyChanged( SIDSchemaName );

					if( tm != null )
					{
						tm.Commit();
					}
				}
				catch( Exception ex) 
				{
					// we throw business rule violation exceptions as these are thrown by a listener that
					// has  canceled the transaction. Do not confuse this with an exception thrown by conflicting change requests
					// this exception is used when business rules are broken to set the property to new values.
					if( ex is AomBusinessRuleViolationException )
					{
						if (tm != null)
							tm.Undo();
					} 
					else
					{
						if (tm != null)
							tm.Rollback();
					}
					// The caller receives the listener's exception after Undo or Rollback has run.
					throw ex;
				}
			}
	
		} //  end of AM.GroupRule.SID


		#endregion 
		#region Schema Object Accessor Methods .............................
		/// <summary>
		/// Gets the xml for the class.
		/// </summary>
		public override string ToString() 
		{
			// Returns the serialised XML rather than a short label.
			return Xml;
		}

	
		#endregion
	}
}	// end of namespace Seldavo.AM
