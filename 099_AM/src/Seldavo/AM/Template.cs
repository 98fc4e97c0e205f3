/*
 * Schema-backed object with two string attributes, Name and Description, and two owned child
 * objects, Configuration and Rule. Attribute values live in the inherited m_attributes map and
 * fall back to the static schema default when unset; child objects live in m_objects and are
 * created on first read. Every setter raises a changing notification, stores the value, then
 * raises the changed and property-changed notifications inside a transaction when a
 * TransactionManager is present. If a handler throws, the change is undone or rolled back.
 * Creation goes through ManufactureInstance, which can hand off to a configured subclass.
 */
using System;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Seldavo.AM
{
	[AomXmlClass(FullyQualifiedName = "AM.Template")]
	[Serializable]
	public class Template : AomObject
	{

		/// <summary>
		/// Set both to route ManufactureInstance to a subclass's argument-free static
		/// ManufactureInstance; a null or empty name keeps the default constructor.
		/// </summary>
		public static Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "AM.Template";

		#region Properties and Indexers
		public const string NameSchemaName="Name";
		public const string DescriptionSchemaName="Description";
		public const string ConfigurationSchemaName="Configuration";
		public const string RuleSchemaName="Rule";

		#endregion
		protected Template() : base() {
			
		}
		public static Template ManufactureInstance() {

			Template c = null;

			if ( null != SubClassAssembly && null != SubClassName && SubClassName.Length > 0 ) {
				// Instance an instance of a user defined object
				c = SubClassAssembly.GetType( SubClassName ).InvokeMember( "ManufactureInstance",
					BindingFlags.InvokeMethod, null, null, null ) as Template;

			} else {
				c = new Template();
			}

			if ( null == c ) {
				// Reached when the subclass factory returns null or an object that is not a
				// Template, since the as cast then yields null.
				throw new AomApplicationException( "ERROR: Failed to create an instance of class Template" );
			}

			c.Reset();

			return c;
		}

		#region Aom Framework Utility Code

		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override string AomSchemaClassName{ get { return "AM.Template"; } }

		[System.ComponentModel.Category( "Aom Schema Definition" )]
		public override Definition AomSchemaDefinition{ get { return AMSchema.Definition; } }

		#endregion


		#region Attributes
		[AomXmlAttribute]

		public string Name{ 
			// Lookup order: a value stored in m_attributes, then the default of the
			// 'AM.Template.Name' entry in the static schema, and only if neither exists an
			// exception.
			get { 
				object v;
				if ( m_attributes.TryGetValue( NameSchemaName, out v )) {
					return Convert.ToString(v);
				}
				AomAttribute a1;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Template.Name", out a1 )) {
					return Convert.ToString(a1.Default);
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.Template.Name' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			set {
				object oldV;
				// fallback records that the old value was taken from the schema default rather
				// than from a stored value, and it travels to handlers in PropertyArgs.
				bool fallback = false;
				if ( ! m_attributes.TryGetValue( NameSchemaName, out oldV )) {
					AomAttribute at;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Template.Name", out at )) {
						oldV = Convert.ToString(at.Default);
						fallback = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, NameSchemaName, true, value, oldV, fallback );
				// OnChanging runs before the value is stored, so an exception from it leaves
				// m_attributes unchanged.
				OnChanging(this, args);
				// The value is stored before any transaction begins, so the Undo or Rollback below
				// runs after the new value is already in the map.
				m_attributes[ NameSchemaName ] = value;

				Manager tm = TransactionManager;
				try 
				{
					if (tm != null) {
						tm.BeginTransaction();
					} //	End if statement

					// The same args object is reused and switched to Changed, so changed handlers
					// receive the same old and new values as the changing handlers.
					args.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, args);
					OnPropertyChanged(NameSchemaName);

					if (tm != null) {
						tm.Commit();
					} //	End if statement
				}
				catch (Exception ex) { 
					if (ex is AomBusinessRuleViolationException) {
						if (tm != null) {
							tm.Undo();
						} //	End if statement
					}
					else {
						if (tm != null) {
							tm.Rollback();
						} //	End if statement
					} //	End if statement

					throw ex;
				}

			}
		}

		[AomXmlAttribute]

		public string Description{ 
			get { 
				object v;
				if ( m_attributes.TryGetValue( DescriptionSchemaName, out v )) {
					return Convert.ToString(v);
				}
				AomAttribute a1;
				if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Template.Description", out a1 )) {
					return Convert.ToString(a1.Default);
				}
				throw new ApplicationException( "ERROR: The attribute 'AM.Template.Description' is not defined in the static schema Seldavo.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. " );
			}
			// Same storage, fallback and transaction pattern as Name, keyed by 'Description' in
			// m_attributes and by 'AM.Template.Description' in the schema.
			set {
				object oldV;
				bool fallback = false;
				if ( ! m_attributes.TryGetValue( DescriptionSchemaName, out oldV )) {
					AomAttribute at;
					if ( AMSchema.Definition.Static.Attributes.TryGetValue( "AM.Template.Description", out at )) {
						oldV = Convert.ToString(at.Default);
						fallback = true;
					}
				}
				PropertyArgs args = new PropertyArgs(this, DescriptionSchemaName, true, value, oldV, fallback );
				OnChanging(this, args);
				m_attributes[ DescriptionSchemaName ] = value;

				Manager tm = TransactionManager;
				try 
				{
					if (tm != null) {
						tm.BeginTransaction();
					} //	End if statement

					args.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, args);
					OnPropertyChanged(DescriptionSchemaName);

					if (tm != null) {
						tm.Commit();
					} //	End if statement
				}
				catch (Exception ex) { 
					if (ex is AomBusinessRuleViolationException) {
						if (tm != null) {
							tm.Undo();
						} //	End if statement
					}
					else {
						if (tm != null) {
							tm.Rollback();
						} //	End if statement
					} //	End if statement

					throw ex;
				}

			}
		}
		#endregion

		#region Objects
		[AomXmlObject]
		[Browsable(false)]
		public Configuration Configuration {
			// Reading has a side effect: when no child is stored, a new Configuration is
			// manufactured, stored and subscribed, so later reads return that same instance.
			get { 
				object o;
				if ( m_objects.TryGetValue( ConfigurationSchemaName, out o ) == true ) {
					return (Configuration)o;
				}
				Configuration v = Configuration.ManufactureInstance();
				if (v != null) {
					m_objects[ ConfigurationSchemaName ] = v;
					SubscribeToChildObject( ConfigurationSchemaName, v );
				}
				return v;
			}
			set {
				// A child that is already owned elsewhere is rejected before any notification
				// fires.
				if (value != null && value.IsOwned) {
					throw new AomObjectAlreadyOwnedException();
				}
				object oldValue;
				bool isDefault = false;
				m_objects.TryGetValue(ConfigurationSchemaName, out oldValue);
				// isDefault comes from IsObjectNull for this slot and is passed to handlers as the
				// flag in PropertyArgs.
				isDefault = IsObjectNull(ConfigurationSchemaName);
				PropertyArgs args  =new PropertyArgs( this, ConfigurationSchemaName, true, value, oldValue, isDefault );
				OnChanging(this, args);

				// The subscription for the old child is dropped before the slot is overwritten.
				if	(oldValue != null) {
					UnsubscribeFromChildObject(ConfigurationSchemaName );
				}

				m_objects[ ConfigurationSchemaName ] = value;
				// Assigning null removes the slot entirely, so the next read of Configuration
				// manufactures a fresh child instead of returning null.
				if ( value == null ) {
					m_objects.Remove( ConfigurationSchemaName );
				}
				if ( value != null) {
					SubscribeToChildObject( ConfigurationSchemaName, value );
				}

				Manager tm = TransactionManager;
				try 
				{
					if (tm != null) {
						tm.BeginTransaction();
					} //	End if statement

					args.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, args);
					OnPropertyChanged(ConfigurationSchemaName);

					if (tm != null) {
						tm.Commit();
					} //	End if statement
				}
				catch (Exception ex) { 
					if (ex is AomBusinessRuleViolationException) {
						if (tm != null) {
							tm.Undo();
						} //	End if statement
					}
					else {
						if (tm != null) {
							tm.Rollback();
						} //	End if statement
					} //	End if statement

					throw ex;
				}
			}
		}

		[AomXmlObject]
		[Browsable(false)]
		public Rule Rule {
			// Rule follows the Configuration pattern: lazy creation on read, rejection of owned
			// values, removal of the slot on null, and transactional change notification.
			get { 
				object o;
				if ( m_objects.TryGetValue( RuleSchemaName, out o ) == true ) {
					return (Rule)o;
				}
				Rule v = Rule.ManufactureInstance();
				if (v != null) {
					m_objects[ RuleSchemaName ] = v;
					SubscribeToChildObject( RuleSchemaName, v );
				}
				return v;
			}
			set {
				if (value != null && value.IsOwned) {
					throw new AomObjectAlreadyOwnedException();
				}
				object oldValue;
				bool isDefault = false;
				m_objects.TryGetValue(RuleSchemaName, out oldValue);
				isDefault = IsObjectNull(RuleSchemaName);
				PropertyArgs args  =new PropertyArgs( this, RuleSchemaName, true, value, oldValue, isDefault );
				OnChanging(this, args);

				if	(oldValue != null) {
					UnsubscribeFromChildObject(RuleSchemaName );
				}

				m_objects[ RuleSchemaName ] = value;
				if ( value == null ) {
					m_objects.Remove( RuleSchemaName );
				}
				if ( value != null) {
					SubscribeToChildObject( RuleSchemaName, value );
				}

				Manager tm = TransactionManager;
				try 
				{
					if (tm != null) {
						tm.BeginTransaction();
					} //	End if statement

					args.Type = ValroTro.Aom.Events.Action.Changed;

					OnChanged(this, args);
					OnPropertyChanged(RuleSchemaName);

					if (tm != null) {
						tm.Commit();
					} //	End if statement
				}
				catch (Exception ex) { 
					if (ex is AomBusinessRuleViolationException) {
						if (tm != null) {
							tm.Undo();
						} //	End if statement
					}
					else {
						if (tm != null) {
							tm.Rollback();
						} //	End if statement
					} //	End if statement

					throw ex;
				}
			}
		}
		#endregion


		#region ToString

		/// <summary>
		/// The string form is the object's Xml serialization.
		/// </summary>
		public override string ToString() {
			return Xml;
		}

		#endregion


	} // End of Class Template


} // End of Namespace
