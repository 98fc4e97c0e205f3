/*
 * Defines a generated object-model node that holds at most one TypeLibrary child, stored under the
 * key "TypeLibrary" in the inherited m_objects dictionary. Instances come from
 * ManufactureInstance, which the static SubClassAssembly and SubClassName fields can redirect to a
 * subclass. Every instance is reset before it is returned. Reading the TypeLibrary property
 * creates and subscribes a child when none is stored. Assigning it raises change events, swaps
 * child subscriptions, and wraps the changed notifications in a transaction when a manager exists.
 */
#pragma warning disable 1591

namespace TELVANO 
{

	using ValroTro.Aom;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;

	[System.Serializable()]	
	[AomXmlClassAttribute(FullyQualifiedName="TELVANO.TypeLibraries")]
	public class TypeLibraries : ValroTro.Aom.Generic.AomObject
	{
		/// <summary>
		/// Only when both fields are set and the name is non-empty does ManufactureInstance use the
		/// named type instead of the protected constructor.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;
		public static string SubClassName = null;

		public static string AomStaticSchemaClassName = "TELVANO.TypeLibraries";

		#region Constructor and Factory Methods 
		protected TypeLibraries()
		{
		}

		/// <summary>
		/// This method instantiates an instance of TypeLibraries. The instance returned may be of a class 
		/// that derives from TypeLibraries depending on how IApplication::SetManufacturerInfo() was called.
		/// </summary>
		/// <returns>A new instance of TypeLibraries</returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">If the instance could not be instantiated</exception>
		public static TypeLibraries ManufactureInstance()
		{
			TypeLibraries retVal = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// With a null target and no arguments, InvokeMember calls a parameterless static
				// ManufactureInstance on the named type. The "as" cast turns a result of another
				// type into null, which the check below reports by throwing.
				retVal = SubClassAssembly.GetType(SubClassName).InvokeMember( "ManufactureInstance",
																							 System.Reflection.BindingFlags.InvokeMethod,
																							 null,
																							 null,
													 										 null) as TypeLibraries;
			}
			else
			{
				retVal = new TypeLibraries();
			}

			if (retVal == null)
			{
				throw new ValroTro.Aom.AomApplicationException("ERROR: Failed to create an instance of class TypeLibraries");
			}

			// Reset runs on subclass instances too, after they come back from their own factory.
			retVal.Reset();
			return retVal;
		}
		#endregion 

		#region Aom Methods
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "TELVANO.TypeLibraries";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
        public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return SchemaDefinition.Definition;
			}
		}
		#endregion 

		#region Properties 
		public const string TypeLibrarySchemaName = "TypeLibrary";

		[ValroTro.Aom.Serialization.Attributes.AomXmlObjectAttribute()]	
		[System.ComponentModel.Browsable(false)]
		public TypeLibrary TypeLibrary
		{
			get
			{
				object objTheObject;

				if (m_objects.TryGetValue(TypeLibrarySchemaName,out objTheObject))
				{
					return (TypeLibrary)objTheObject;
				}
				else
				{
					// A missing child is created on first read and stored, so later reads return
					// that same instance; a read can therefore change state.
					TypeLibrary objTypeLibrary = TELVANO.TypeLibrary.ManufactureInstance();
					if (objTypeLibrary != null)
					{
						m_objects[TypeLibrarySchemaName] = objTypeLibrary;
						SubscribeToChildObject(TypeLibrarySchemaName, objTypeLibrary);
					}

					return objTypeLibrary;
				}
			}

			set
			{
				// An object already owned elsewhere is rejected before any state change or event.
				if (value != null && value.IsOwned)
				{
					throw new AomObjectAlreadyOwnedException();
				}

				object objOldValue;
				bool fOldIsNull;
				
				m_objects.TryGetValue(TypeLibrarySchemaName,out objOldValue);
				fOldIsNull = IsObjectNull(TypeLibrarySchemaName);

				ValroTro.Aom.Events.PropertyArgs eventArgs = new ValroTro.Aom.Events.PropertyArgs(this,TypeLibrarySchemaName,true,value,objOldValue,fOldIsNull);
				
				OnChanging(this,eventArgs);

				if (objOldValue != null)
				{
					UnsubscribeFromChildObject(TypeLibrarySchemaName);
				}

				// Assigning null stores and then removes the key, so the next read manufactures a
				// fresh child.
				m_objects[TypeLibrarySchemaName] = value;

				if (value == null)
				{
					m_objects.Remove(TypeLibrarySchemaName);
				}

				if (value != null)
				{
					SubscribeToChildObject(TypeLibrarySchemaName, value);
				}

				Manager transactionManager = this.TransactionManager;
				try
				{
					// OnChanging has already fired outside the transaction; only the
					// changed-shallow and property-changed notifications run inside it.
					if (transactionManager != null)
					{
						transactionManager.BeginTransaction();
					}

					eventArgs.Type = ValroTro.Aom.Events.Action.ChangedShallow;
					OnChanged(this,eventArgs);
				
					OnPropertyChanged(TypeLibrarySchemaName);

					if (transactionManager != null)
					{
						transactionManager.Commit();
					}
				}
				catch (System.Exception e)
				{
					// A business-rule violation leads to Undo and any other failure to Rollback.
					// Either way the exception is rethrown, and m_objects already holds the new
					// value.
					if (e is AomBusinessRuleViolationException)
					{
						if (transactionManager != null)
						{
							transactionManager.Undo();
						}
					}
					else
					{
						if (transactionManager != null)
						{
							transactionManager.Rollback();
						}
					}

					throw e;
				}
			}
		}

		#endregion 


		public override string ToString()
		{
            return base.Xml;
		}
	}
}
#pragma warning restore 1591
