/*
 * Holds a rule item's Group attribute, a string naming a network connection group, which is stored
 * in the inherited m_attributes map and read back with the static schema's default as a fallback.
 * ManufactureInstance builds the object in one of two ways: through a configured subclass's own
 * ManufactureInstance, found by reflection, or through the protected constructor. Either way it
 * then calls Reset. Setting Group raises OnChanging before the value is stored, and OnChanged plus
 * a property-change notice after it, wrapped in a transaction when TransactionManager is set.
 * GroupObject turns the stored name into a NetworkConnectionGroup through the transaction
 * manager's resolver.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Reflection;
using System.Resources;

using ValroTro.Aom;
using ValroTro.Aom.Attributes;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;

namespace Teltero.AM {
	[Serializable]
	[AomXmlClass( FullyQualifiedName = "AM.NetworkConnectionGroupReference" )]
	public class NetworkConnectionGroupReference : RuleItem {
		/// <summary>
		/// SubClassAssembly is the assembly that the implemenation class resides in. 
		/// </summary>
		static public Assembly SubClassAssembly = null;
		/// <summary>
		/// SubClassName is the name of the class that serves as the implementation. 
		/// </summary>
		static public string SubClassName = null;
		static public string AomStaticSchemaClassName = "AM.NetworkConnectionGroupReference";
		/// <summary>
		/// ManufactureInstance gets an instance of the NetworkConnectionGroupReference. This method will honour any specific implementation that the AMSchemaDefinition provides
		/// for AM.NetworkConnectionGroupReference. 
		/// </summary>
		/// <returns>A new instance of NetworkConnectionGroupReference</returns>
		static public NetworkConnectionGroupReference ManufactureInstance()
		{
			NetworkConnectionGroupReference theInstance = null;
			// The subclass path is taken only when SubClassAssembly is set and SubClassName is
			// non-empty; it calls that type's static ManufactureInstance with no arguments and a
			// null target.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0) {
				Type type = SubClassAssembly.GetType(SubClassName);
				theInstance = type.InvokeMember(
					"ManufactureInstance",
					BindingFlags.InvokeMethod,
					null,
					null,
					null ) as NetworkConnectionGroupReference;
			} else {
				theInstance = new NetworkConnectionGroupReference(); 
			}
			
			// The 'as' cast yields null when the subclass method returns null or an object not
			// derived from this class, and that case is turned into an AomApplicationException
			// here.
			if(theInstance == null) {
				throw new AomApplicationException("ERROR: Failed to create an instance of class NetworkConnectionGroupReference");
			}
			// Reset runs on every new instance, whichever path built it, before it is returned.
			theInstance.Reset();
			
			return theInstance;		
		}
		
		
		/// <summary>
		/// Constructor for NetworkConnectionGroupReference. This is protected to prevent misconstruction or
		/// direct inheritance, use Manufacture to create objects. 
		/// </summary>
		protected NetworkConnectionGroupReference() {
		}
		
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			get {
				return "AM.NetworkConnectionGroupReference"; 
			}
		}
		
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			get {
				return AMSchema.Definition;
			}
		}

		#region "Attribute Properties FullyQualifiedName=AM.NetworkConnectionGroupReference.Group"
		#region "AM.NetworkConnectionGroupReference.Group attribute declarations"
		/// <summary>
		/// GroupSchemaName is the identifier in the schema for the attribute called Group
		///  
		/// </summary>
		public const string GroupSchemaName = "Group";
		#endregion
		/// <summary>
		/// Gets/Sets the value of Group. 
		///  
		/// </summary>
		[AomXmlAttribute]
		public string Group {
			get {
				object _aomValue;
				// A value stored in m_attributes wins; otherwise the schema default is returned
				// without being stored, so an unset Group reads as that default.
				if(m_attributes.TryGetValue(NetworkConnectionGroupReference.GroupSchemaName, out _aomValue)) {
					return Convert.ToString(_aomValue);
				} else {
					AomAttribute _aomDefinition;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnectionGroupReference.Group", out _aomDefinition)) {
						return Convert.ToString(_aomDefinition.Default);
					} else {
						throw new ApplicationException("ERROR: The attribute 'AM.NetworkConnectionGroupReference.Group' is not defined in the static schema Teltero.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
			}
			set {
				object _aomOldValue;
				bool isDefaultValue = false;
				// When nothing is stored yet, the old value reported to listeners is the schema
				// default, and isDefaultValue marks it so.
				if(!m_attributes.TryGetValue(NetworkConnectionGroupReference.GroupSchemaName, out _aomOldValue)) {
					AomAttribute _aomDefinition;
					if(AMSchema.Definition.Static.Attributes.TryGetValue("AM.NetworkConnectionGroupReference.Group", out _aomDefinition)) {
						_aomOldValue = Convert.ToString(_aomDefinition.Default);
						isDefaultValue = true;
					}
				}
				PropertyArgs eventArgs = new PropertyArgs(this, NetworkConnectionGroupReference.GroupSchemaName, true, value, _aomOldValue, isDefaultValue);
				// OnChanging runs before the store, so an exception thrown there leaves the stored
				// value untouched and no transaction is begun.
				OnChanging(this, eventArgs);
				// The new value is written before the transaction begins, so if OnChanged throws,
				// the write has already been made and undoing it is left to Undo or Rollback.
				m_attributes[NetworkConnectionGroupReference.GroupSchemaName] = value;
				Manager _aomTransaction = TransactionManager;
				try {
					if( _aomTransaction != null ) {
						_aomTransaction.BeginTransaction();
					}
					eventArgs.Type = ValroTro.Aom.Events.Action.Modify;
					OnChanged(this, eventArgs);
					OnPropertyChanged(NetworkConnectionGroupReference.GroupSchemaName);
					if( _aomTransaction != null ) {
						_aomTransaction.Commit();
					}
				}
				catch( Exception _e ) {
					// A business rule violation raised by a listener calls Undo, and any other
					// exception calls Rollback; in both cases the exception is rethrown to the
					// caller.
					if( _e is AomBusinessRuleViolationException ) {
						if( _aomTransaction != null ) {
							_aomTransaction.Undo();
						}
					} else {
						if( _aomTransaction != null ) {
							_aomTransaction.Rollback();
						}
					}
					throw _e;
				}
			}
		}
		#region "AM.NetworkConnectionGroupReference.Group resolvers from FullyQualifiedName=AM.NetworkConnectionGroupReference.Group"
			#region "AM.NetworkConnectionGroupReference.Group resolver for GroupObject"
		[AomObjectReference(ReferenceResolver = @"AM.NetworkConnectionGroups.Resolver", ReferenceType = @"AM.NetworkConnectionGroup", AttributeName = "Group")]
		[System.ComponentModel.Browsable( false )]
		public NetworkConnectionGroup GroupObject {
			get {
				// Resolution goes through m_transactionManager, using the resolver name and the
				// Group attribute name with this object as context; a resolved object of another
				// type yields null.
				NetworkConnectionGroup _aomObject = m_transactionManager.ResolveReference(@"AM.NetworkConnectionGroups.Resolver", NetworkConnectionGroupReference.GroupSchemaName, this) as NetworkConnectionGroup;
				return _aomObject;
			}
			set {
			}
		}
			#endregion "AM.NetworkConnectionGroupReference.Group resolver for GroupObject"
		
		#endregion "AM.NetworkConnectionGroupReference.Group resolvers from FullyQualifiedName=AM.NetworkConnectionGroupReference.Group"
		#endregion "Attribute Properties FullyQualifiedName=AM.NetworkConnectionGroupReference.Group"
		#region "ToString replacement for Xml"
		/// <summary>
		/// Returns the object's Xml property, so printing or inspecting the object shows its XML.
		/// </summary>
		public override string ToString() {
			return Xml;
		}
		#endregion
	} // class NetworkConnectionGroupReference
} // end namespace Teltero.AM
