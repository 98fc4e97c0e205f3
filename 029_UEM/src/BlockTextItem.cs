/*
 * Defines BlockTextItem, an object with one string attribute, Text. It is created through
 * ManufactureInstance, which builds a registered subclass when SubClassAssembly and a non-empty
 * SubClassName are set, and resets the result in either case. Reading Text returns the stored
 * value or the schema default. Writing it raises OnChanging, stores the value, then raises
 * OnChanged and OnPropertyChanged inside a transaction when a TransactionManager is present.
 */
using System;
using System.Xml;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Serialization.Attributes;
using UEMObjects.Schema;
using System.Reflection;
namespace UEM
{
		[Serializable]
		[AomXmlClass( FullyQualifiedName = "UEM.BlockTextItem")]
		public partial class BlockTextItem : AomObject
		{
			//
			// Class Assembly and Name
			//
			public static System.Reflection.Assembly SubClassAssembly = null;
			public static string SubClassName = null;
			public static string AomStaticSchemaClassName = "UEM.BlockTextItem";
			//
			// Attribute Names
			//
			public const string TextSchemaName = "Text";
			//
			// Constructor
			//
			protected BlockTextItem() : base() {}
			//
			//   Instance Construction Method
			//
			public static BlockTextItem ManufactureInstance()
			{
				// When both subclass fields are set, the named type's static ManufactureInstance
				// is called with no arguments; a result that is not a BlockTextItem becomes null
				// and causes an AomApplicationException.
				BlockTextItem me = null;
				if (( BlockTextItem.SubClassAssembly != null ) && 
				    ( BlockTextItem.SubClassName != null ) &&
				    ( BlockTextItem.SubClassName.Length > 0 ))
				{
					Type subClassType = BlockTextItem.SubClassAssembly.GetType(BlockTextItem.SubClassName);
					me = subClassType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as BlockTextItem;
				}
				else
				{
					me = new BlockTextItem();
				}
				if (me == null)
				{
					throw new AomApplicationException("ERROR: Failed to create an instance of class BlockTextItem");
				}
				me.Reset();


				return me;
			}

			//
			//   Static Schema Properties
			//
			[Category("Aom Schema Definition")]
			public override string AomSchemaClassName
			{
				get { return AomStaticSchemaClassName; }
			}
			[Category("Aom Schema Definition")]
			public override Definition AomSchemaDefinition
			{
				get { return UEMObjectsSchema.Definition; }
			}


			//
			// Typed Attribute Definitions
			//
			#region Text

			[AomXmlAttribute()]
			public string 	Text
			{
				get
				{
					Object v;
					// A stored value is returned through Convert.ToString, so a stored null reads
					// as "". With nothing stored, the getter returns the default of
					// "UEM.BlockTextItem.Text" from the static schema, or throws if the schema
					// does not define it.
					if (m_attributes.TryGetValue(TextSchemaName, out v))
					{
						return Convert.ToString(v);			
					}
					AomAttribute attribute;
					if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextItem.Text", out attribute))
					{
						return Convert.ToString(attribute.Default);
					}
					else
					{
						throw new System.ApplicationException("ERROR: The attribute 'UEM.BlockTextItem.Text' is not defined in the static schema UEMObjects.Schema.UEMObjectsSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
					}
				}
				set
				{
					object oldValue;
					Boolean oldUnset = false;
					// The old value reported to listeners falls back to the schema default, with
					// oldUnset true, when Text was never stored.
					if (!m_attributes.TryGetValue(TextSchemaName, out oldValue))
					{
						AomAttribute attribute;
						if (UEMObjectsSchema.Definition.Static.Attributes.TryGetValue("UEM.BlockTextItem.Text", out attribute))
						{
							oldValue = Convert.ToString(attribute.Default);
							oldUnset = true;
						}
					}
					PropertyArgs args = new PropertyArgs( this, TextSchemaName, true, value, oldValue, oldUnset);			
					// OnChanging runs outside the try block and before the write, so an exception
					// here leaves the stored Text unchanged and opens no transaction.
					OnChanging(this, args);
					m_attributes[TextSchemaName] = value;
					Manager manager = TransactionManager;
					try
					{
						if (manager != null)
						{
							manager.BeginTransaction();
						}
						// args is reused from OnChanging and marked as a Set before OnChanged
						// receives it.
						args.Type = ValroTro.Aom.Events.Action.Set;
						OnChanged(this, args);
						OnPropertyChanged(TextSchemaName);
						if (manager != null)
						{
							manager.Commit();
						}
					}
					catch(System.Exception e)
					{
						// An AomBusinessRuleViolationException triggers Undo, and any other
						// exception triggers Rollback. Either way the exception is rethrown to the
						// caller of the setter.
						if (e is AomBusinessRuleViolationException)
						{
							if (manager != null)
							{
								manager.Undo();							
							}						
						}
						else
						{
							if (manager != null)
							{
								manager.Rollback();												
							}
						}	
						throw e;
					}
				}
			}
			#endregion

			//
			//  ToString Method
			//
			public override string ToString()
			{
				// Returns the Xml serialization of the object.
				return this.Xml;
			}
	}
}
