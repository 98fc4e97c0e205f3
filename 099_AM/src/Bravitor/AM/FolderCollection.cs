namespace Bravitor.AM
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using ValroTro.Aom;
	using ValroTro.Aom.Events;
	using ValroTro.Aom.Generic;
	using ValroTro.Aom.Transactions;
	using ValroTro.Aom.Serialization.Attributes;

	using ValroTro.Aom.Schema;
	using ValroTro.Aom.Schema.Structures;

	/// <summary>
	/// A collection of Folder.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName = "AM.FolderCollection")]
	public class FolderCollection : AomMap<string, Bravitor.AM.Folder>
	{
		/// <summary>
		/// Assembly containing the replacement class for Bravitor.AM.FolderCollection
		/// You must first set the subclass name before setting this assembly.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly = null;

		/// <summary>
		/// Subclass Name for Bravitor.AM.FolderCollection
		/// Set the subclass name before setting the assembly.
		/// </summary>
		public static string SubClassName = null;

		/// <summary>
		/// Schema class name string for Bravitor.AM.FolderCollection
		/// </summary>
		new public static string AomStaticSchemaClassName = "AM.FolderCollection";

		/// <summary>
		/// The naming service pattern for subitems of AM.FolderCollection
		/// </summary>
		new public static string NamingServicePattern = "New Item (*)";

		/// <summary>
		/// The auto naming service counter.
		/// </summary>
		protected ulong NamingServiceCounter;
		
		/// <summary>
		/// Protected constructor to avoid direct instantiation of the object, use the factory method 'ManufactureInstance' instead to construct objects.
		/// </summary>
		protected FolderCollection() : base()
		{
			// Items are indexed by their ItemKey property, which SetKeyProperty and GetKeyProperty
			// read and write.
			base.SetKey("ItemKey");
		}

		#region Key Handling

		/// <summary>
		/// Set the value of the index property on the given item.
		/// </summary>
		/// <param name="o">The object to set the property on.</param>
		/// <param name="value">The value to set.</param>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((Bravitor.AM.Folder)o).ItemKey = (string)value;
		}

		/// <summary>
		/// Get the value of the index property on the given item.
		/// </summary>
		/// <param name="o">The objecto to get the property from.</param>
		/// <returns>The value of the index property.</returns>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			// The cast assumes every element is a Folder; any other element throws
			// InvalidCastException.
			return ((Bravitor.AM.Folder)o).ItemKey;
		}

		#endregion

		/// <summary>
		/// Constructor to allow for specification of a comparer.
		/// </summary>
		/// <param name="theComparer">The comparer to use.</param>
		public FolderCollection(IEqualityComparer<string> theComparer)
			: base(theComparer)
		{
			base.SetKey("ItemKey");
		}

		/// <summary>
		/// Abstract method for manufacturing associated child aom objects
		/// </summary>
		/// <returns>A new aom object.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return Bravitor.AM.Folder.ManufactureInstance();
		}



		/// <summary>
		/// This is the main factory method, to create an instance of AM.FolderCollection
		/// </summary>
		/// <returns>Builds a new instance of AM.FolderCollection</returns>
		public static FolderCollection ManufactureInstance()
		{
			FolderCollection newObject = null;

			// Go through this code path if there is a sub class assembly defined
			if (SubClassAssembly != null
				&& SubClassName != null && SubClassName.Length > 0)
			{
				System.Type newSubClassType = SubClassAssembly.GetType(SubClassName);
				// The replacement's ManufactureInstance is called with one argument (false),
				// unlike the element factory, which passes none.
				newObject = newSubClassType.InvokeMember("ManufactureInstance",
						BindingFlags.InvokeMethod, null, null, new object[] { false }) as AM.FolderCollection;

				if (newObject == null)
				{
					/*<PM!94ba4e33-9864-4e2c-b10b-8dbecaa93084!@PM>The replacement class 'Bravitor.AM.FolderCollection' was not found. Check the assembly has been included in the list of referenced assemblies during compilation.</PM>*/
				}
			}
			else
			{
				// This is the normal code path
				newObject = new AM.FolderCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			if (newObject == null)
			{
				// Unexpected - no subclass found, but the base version couldn't be allocated
				throw new AomApplicationException("ERROR: Failed to create an instance of class FolderCollection");
			}

			// Reset the object
			newObject.Reset();

			// Assign the statically typed array wrapper.
			AomArray<Bravitor.AM.Folder> _tempArray = AomArray<Bravitor.AM.Folder>.ManufactureInstance(true);
			newObject.ArrayView = _tempArray;

			return newObject;
		}

		#region Naming service

		/// <summary>
		/// Reset the naming service counter. Perform some custom initialisation.
		/// </summary>
		protected override void ResetNamingServiceCounter()
		{
			// Numbering starts at 1, so the first generated key is "New Item (1)".
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Get the next key to use for a new item.
		/// </summary>
		/// <returns>The next key.</returns>
		protected override string NextKey()
		{
			string retKey = NamingServicePattern;
			// Example: with the counter at 3 the candidate is "New Item (3)".
			retKey = retKey.Replace("*", NamingServiceCounter.ToString());
			// Each clash advances both the candidate and the counter until the key is unused under
			// the collection's comparer.
			while (m_collection.ContainsKey(retKey))
			{
				retKey = AomMapNamingServiceString.Next(retKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			// The counter moves past the key it returns, so the next call does not offer the same
			// key again.
			NamingServiceCounter++;
			return retKey;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the schema class name relating to an instance of Bravitor.AM.FolderCollection
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.FolderCollection";
			}
		}

		/// <summary>
		/// Gets the schema definition relating to an instance of Bravitor.AM.FolderCollection
		/// </summary>
		[Category("Aom Schema Definition")]
		public override Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}

		#endregion

		/// <summary>
		/// This method flattens out the FolderCollection object tree into an xml string.
		/// </summary> 
		/// <returns> The xml string value of this FolderCollection object tree. </returns>
		public override string ToString()
		{
			return this.Xml;
		}
		
	}

}
