#region Compiler Directives

using System;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using AomObject = ValroTro.Aom.Generic.AomObject;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using Action = ValroTro.Aom.Events.Action;

#endregion

namespace Bravitor.AM
{
	/// <summary>
	/// A representation of an extension including the preceding '.'.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.FileExtension")]
	public class FileExtension : AomObject
	{
		#region Public Members
		#region Manufacture Support
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion
		#region AOM Object Schema Constants
		public const string NameSchemaName = "Name";
		#endregion
		#endregion
		#region Internal Optimisation Members
		#endregion
		#region Implementation
		#region Creation And Destruction
		protected FileExtension()
		{
		}
		#region Manufacture Methods
		/// <summary>
		/// Creates and resets a FileExtension, or the configured subclass. Throws
		/// AomApplicationException when no FileExtension results.
		/// </summary>
		public static FileExtension ManufactureInstance()
		{
			FileExtension theObject = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// See if the subclass assembly is registered and try and manufacture an instance using the subclass specified in the schema
				System.Type theSubClassType = SubClassAssembly.GetType(SubClassName);
				// Invokes the subclass's static ManufactureInstance; a result that is not a
				// FileExtension becomes null and the throw below.
				theObject = theSubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, null) as FileExtension;
				
				// If an exception is not throw then most likely the subclass implementation is deficient
				if (theObject == null)
				{
				}
			}
			else
			{
				// Manufacture an instance of the Object
				theObject = new FileExtension();
			}

			if (theObject == null)
			{
                throw new AomApplicationException("ERROR: Failed to create an instance of class FileExtension");
			}

			theObject.Reset();

			return theObject;
		}
		#endregion
		#endregion
		#region AOM Object Meta-information
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.FileExtension";
			}
		}

		[System.ComponentModel.Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion
		#region Object Attributes
		/// <summary>
		/// Name
		/// </summary>
		[AomXmlAttribute]
		public string Name
		{
			get
			{
				// See if the attribute has been previously set and return it
				object theValue;
				// An unset Name reads as the schema default. If the schema lacks the attribute, an
				// ApplicationException is thrown.
				if (m_attributes.TryGetValue(NameSchemaName, out theValue) == true)
				{
					return System.Convert.ToString(theValue);
				}
				else
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name", out theAttributeSchema))
					{
						return System.Convert.ToString(theAttributeSchema.Default);
					}
					throw new ApplicationException("ERROR: The attribute 'AM.FileExtension.Name' is not defined in the static schema Bravitor.AMSchema.Definition.Static. This can only happen if there is a problem with the code generator or you have manually modified the code. ");
				}
			}
			set
			{
				// Cache the old value
				object oldValue;
				bool isDefault = false;
				// Nothing stored yet means the schema default is reported as the old value, with
				// isDefault set.
				if (!(m_attributes.TryGetValue(NameSchemaName, out oldValue)))
				{
					// We have to get to the default value ourselves
					AomAttribute theAttributeSchema;
					if (AMSchema.Definition.Static.Attributes.TryGetValue("AM.FileExtension.Name", out theAttributeSchema))
					{
						oldValue = System.Convert.ToString(theAttributeSchema.Default);
						isDefault = true;
					}
				}

				// Create an event argument to use in both the Changing and Changed notifications
				PropertyArgs e = new PropertyArgs(this, NameSchemaName, true, value, oldValue, isDefault);
				// Changing fires before the new value is stored, so a throwing handler leaves Name
				// unchanged.
				OnChanging(this, e);

				// Set the value
				m_attributes[NameSchemaName] = value;

				// A business-rule violation in a Changed handler is undone, any other exception is
				// rolled back, and the exception is rethrown either way.
				Manager tempTrxnManager = TransactionManager;
				try
				{
					// Start the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.BeginTransaction();
					
					// Notify the property changed
					e.Type = Action.ChangeProperty;
					OnChanged(this, e);
					OnPropertyChanged(NameSchemaName);

					// Commit the containing transaction
					if (tempTrxnManager != null)
						tempTrxnManager.Commit();
				}
				catch (Exception ex)
				{
					if (ex is AomBusinessRuleViolationException)
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Undo();
					}
					else
					{
						if (tempTrxnManager != null)
							tempTrxnManager.Rollback();
					}

					// Rethrow
					throw ex;
				}
			}
		}
		#endregion
		#region Object References
		#endregion
		#region Queries
		public override string ToString()
		{
			return Xml;
		}
		#endregion
		#region AOM Schema Names
		public static string AomStaticSchemaClassName = "AM.FileExtension";
		#endregion
		#endregion
	}
}
