using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Eltator.AM;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;

using ValroTro.Aom.Serialization.Attributes;

namespace Eltator.AM
{
	/// <summary>
	/// Represents a SignatureFile.
	/// It provides basic, common properties to manage a SignatureFile.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.SignatureFile")]
	public class SignatureFile : RuleItemWithArguments
	{
		/// <summary>
		/// When both fields are set and the name is non-empty, ManufactureInstance looks up this
		/// type in the assembly and calls its static ManufactureInstance instead of constructing a
		/// SignatureFile directly.
		/// </summary>
		public static Assembly SubClassAssembly;
		public static string SubClassName;

			/// <summary>
				/// The name of the attribute SHA1Hash in schema "AM.SignatureFile"
				/// </summary>
		public const string SHA1HashSchemaName = "SHA1Hash";


			/// <summary>
				/// The name of the attribute Version in schema "AM.SignatureFile"
				/// </summary>
		public const string VersionSchemaName = "Version";


			/// <summary>
				/// The name of the attribute ApplyAccessTimes in schema "AM.SignatureFile"
				/// </summary>
		public const string ApplyAccessTimesSchemaName = "ApplyAccessTimes";


			/// <summary>
				/// The name of the attribute AccessTimes in schema "AM.SignatureFile"
				/// </summary>
		public const string AccessTimesSchemaName = "AccessTimes";
		/// <summary>
		/// Class Constructor.
		/// </summary>
		protected SignatureFile()
		{
		}

		/// <summary>
		/// Used by the Aom run time to create an instance of this object. Do not use it.
		/// If you need to create an instance of this class, please use the aom constructor
		/// !AomObjectNameObject
		/// </summary>
		/// <returns>An instance of this aom object.</returns>
		public static SignatureFile ManufactureInstance()
		{
			SignatureFile oLocal = null;

            // An empty SubClassName counts the same as null and falls back to the plain
            // constructor.
            if( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
            {
				Type tInstantiate = SubClassAssembly.GetType(SubClassName);
				// The result is cast with "as", so a factory that returns some other type yields
				// null and is rejected below.
				oLocal = tInstantiate.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, null) as SignatureFile;
			}
			else
			{
				oLocal = new SignatureFile();
			}


			// This check catches a subclass factory that returned null or an object that is not a
			// SignatureFile.
			if(oLocal == null)
				throw new AomApplicationException("ERROR: Failed to create an instance of class SignatureFile");

			// Reset runs on both creation paths, so a subclass instance is also returned reset.
			oLocal.Reset();
			return oLocal;
		}

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.SignatureFile";
			}
		}

		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return Eltator.AMSchema.Definition;
			}
		}

		/// <summary>
				/// The schema information for attribute SHA1Hash
				/// (Auto Generated code).
				/// </summary>
			[AomXmlAttribute]
			public virtual string SHA1Hash
			{
				get
				{
					object oValue = null;
					// A value stored on the object wins. Otherwise the static schema default is
					// returned, and the value is not written back.
					if(m_attributes.TryGetValue(SHA1HashSchemaName, out oValue))
						return Convert.ToString(oValue);
					
					AomAttribute aAttribute = null;
					if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out aAttribute))
						return Convert.ToString(aAttribute.Default);
					// This is reached only when the schema has no entry for the attribute. The
					// getter never returns null because of a missing entry.
					throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.SHA1Hash' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				set
				{
					object oValue = null;
					bool bIsDefault = false;

					// The previous value for the event comes from the store, or from the schema
					// default when nothing is stored. bIsDefault marks the second case.
					if(!m_attributes.TryGetValue(SHA1HashSchemaName, out oValue))
					{					
						AomAttribute aAttribute = null;
						if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.SHA1Hash", out aAttribute))
						{
							oValue = Convert.ToString(aAttribute.Default);
							bIsDefault = true;
						}
					}

					PropertyArgs aArgs = new PropertyArgs(this, SHA1HashSchemaName, true, value, oValue, bIsDefault);

					// OnChanging runs before the store is written. If a handler throws, the value
					// stays as it was and no transaction is opened.
					OnChanging(this, aArgs);

					// The value is written before the transaction begins, so OnChanged and
					// PropertyChanged handlers already see the new value.
					m_attributes[SHA1HashSchemaName] = value;

					Manager tm = TransactionManager; 
					try
					{
						// Without a transaction manager the events are still raised, but nothing
						// is committed, undone or rolled back.
						if(tm != null)
							tm.BeginTransaction();
						aArgs.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, aArgs);
						OnPropertyChanged(SHA1HashSchemaName);

						if(tm != null)
							tm.Commit();
						
					}
					catch(Exception e)
					{
						// A business rule violation is undone; any other exception is rolled back.
						// Either way the exception is rethrown to the caller.
						if(e is AomBusinessRuleViolationException)
						{
							if(tm != null)
								tm.Undo();
						}
						else
						{
							if(tm != null)
								tm.Rollback();
						}
						throw e;
					}
				}
}

		/// <summary>
				/// The schema information for attribute Version
				/// (Auto Generated code).
				/// </summary>
			[AomXmlAttribute]
			public string Version
			{
				get
				{
					object oValue = null;
					if(m_attributes.TryGetValue(VersionSchemaName, out oValue))
						return Convert.ToString(oValue);
					
					AomAttribute aAttribute = null;
					if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out aAttribute))
						return Convert.ToString(aAttribute.Default);
					throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.Version' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				set
				{
					object oValue = null;
					bool bIsDefault = false;

					if(!m_attributes.TryGetValue(VersionSchemaName, out oValue))
					{					
						AomAttribute aAttribute = null;
						if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.Version", out aAttribute))
						{
							oValue = Convert.ToString(aAttribute.Default);
							bIsDefault = true;
						}
					}

					PropertyArgs aArgs = new PropertyArgs(this, VersionSchemaName, true, value, oValue, bIsDefault);

					OnChanging(this, aArgs);

					m_attributes[VersionSchemaName] = value;

					Manager tm = TransactionManager; 
					try
					{
						if(tm != null)
							tm.BeginTransaction();
						aArgs.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, aArgs);
						OnPropertyChanged(VersionSchemaName);

						if(tm != null)
							tm.Commit();
						
					}
					catch(Exception e)
					{
						if(e is AomBusinessRuleViolationException)
						{
							if(tm != null)
								tm.Undo();
						}
						else
						{
							if(tm != null)
								tm.Rollback();
						}
						throw e;
					}
				}
}

		/// <summary>
				/// The schema information for attribute ApplyAccessTimes
				/// (Auto Generated code).
				/// </summary>
			[AomXmlAttribute]
			public bool ApplyAccessTimes
			{
				get
				{
					object oValue = null;
					if(m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oValue))
						return Convert.ToBoolean(oValue);
					
					AomAttribute aAttribute = null;
					if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out aAttribute))
						return Convert.ToBoolean(aAttribute.Default);
					throw new ApplicationException("ERROR: The attribute 'AM.SignatureFile.ApplyAccessTimes' is not defined in the static schema Eltator.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
				set
				{
					object oValue = null;
					bool bIsDefault = false;

					if(!m_attributes.TryGetValue(ApplyAccessTimesSchemaName, out oValue))
					{					
						AomAttribute aAttribute = null;
						if (Eltator.AMSchema.Definition.Static.Attributes.TryGetValue("AM.SignatureFile.ApplyAccessTimes", out aAttribute))
						{
							// The default is converted to bool here, so the event's old value has
							// the same type as the new one.
							oValue = Convert.ToBoolean(aAttribute.Default);
							bIsDefault = true;
						}
					}

					PropertyArgs aArgs = new PropertyArgs(this, ApplyAccessTimesSchemaName, true, value, oValue, bIsDefault);

					OnChanging(this, aArgs);

					m_attributes[ApplyAccessTimesSchemaName] = value;

					Manager tm = TransactionManager; 
					try
					{
						if(tm != null)
							tm.BeginTransaction();
						aArgs.Type = ValroTro.Aom.Events.Action.Modified;
						OnChanged(this, aArgs);
						OnPropertyChanged(ApplyAccessTimesSchemaName);

						if(tm != null)
							tm.Commit();
						
					}
					catch(Exception e)
					{
						if(e is AomBusinessRuleViolationException)
						{
							if(tm != null)
								tm.Undo();
						}
						else
						{
							if(tm != null)
								tm.Rollback();
						}
						throw e;
					}
				}
}

		/// <summary>
				/// The schema information for subobject AccessTimes.
				/// (Auto Generated code).
				/// </summary>
		[AomXmlObject]
		[Browsable(false)]
		public Eltator.AM.AccessTimes AccessTimes
		{
			get
			{
				object oValue = null;
				if(m_objects.TryGetValue(AccessTimesSchemaName, out oValue))
					return (Eltator.AM.AccessTimes)oValue;
				

				// The first read creates, stores and subscribes an AccessTimes object without
				// raising change events. Later reads return that same instance.
				Eltator.AM.AccessTimes oAccessTimes = Eltator.AM.AccessTimes.ManufactureInstance();
				if (oAccessTimes != null)
				{
					m_objects[AccessTimesSchemaName] = oAccessTimes;
					SubscribeToChildObject(AccessTimesSchemaName, oAccessTimes);
				}
				return oAccessTimes;

			}
			set
			{
				// A child that already has an owner is rejected before any event fires. Null is
				// allowed.
				if(value != null && value.IsOwned)
					throw new AomObjectAlreadyOwnedException();

				object oValue;
				bool bIsDefault = false;
				m_objects.TryGetValue(AccessTimesSchemaName, out oValue);

				// bIsDefault reflects the state before the change, so it is true when no
				// AccessTimes was present.
				bIsDefault = IsObjectNull(AccessTimesSchemaName);
					

				PropertyArgs aArgs = new PropertyArgs(this, AccessTimesSchemaName, true, value, oValue, bIsDefault);

				OnChanging(this, aArgs);

				// The old child is unsubscribed before it is replaced, so its events stop reaching
				// this object.
				if(oValue != null)
					UnsubscribeFromChildObject(AccessTimesSchemaName);

				m_objects[AccessTimesSchemaName] = value;
				// Setting null removes the entry, so the next read manufactures a fresh, empty
				// AccessTimes.
				if(value == null)
					m_objects.Remove(AccessTimesSchemaName);
				if(value != null)
					SubscribeToChildObject(AccessTimesSchemaName, value);

				Manager tm = TransactionManager; 
				try
				{
					if(tm != null)
						tm.BeginTransaction();
					aArgs.Type = ValroTro.Aom.Events.Action.Modified;
					OnChanged(this, aArgs);
					OnPropertyChanged(AccessTimesSchemaName);
					if(tm != null)
						tm.Commit();
				}
				catch(Exception e)
				{
					if(e is AomBusinessRuleViolationException)
					{
						if(tm != null)
							tm.Undo();
					}
					else
					{
							
						if(tm != null)
							tm.Rollback();
					}
					throw e;
				}
			}
		}

		/// <summary>
		/// Returns a xml representation of this collection. 
		/// 
		/// Use the XmlDocumentType property to control the level of detail. Select one of 
		///	- None  : only the schema definition is included. 
		///	- Full  : the full collection is included. 
		///	- Diff  : includes only those items that differ from their original value. 
		///	- Delta : does not include any attribute values.
		///
		///	Delta respresents the changes that have occured to the object since the last time the
		/// state of the object was saved. 
		///	
		/// </summary>
		/// <returns>An xml representation of this object</returns>
		public override string ToString()
		{
			return Xml;
		}

		public static string AomStaticSchemaClassName = "AM.SignatureFile";
    }
}
