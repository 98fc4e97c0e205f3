/*
 * Keeps File objects in a map keyed by their CommandLine value. ManufactureInstance builds it
 * either through a registered subclass or directly with an invariant-culture, case-insensitive
 * comparer, then resets it and attaches an array view. The key accessors read and write
 * CommandLine, new elements come from File's factory, and NextKey creates unused names from
 * NamingServicePattern and NamingServiceCounter.
 */
#region Compiler Directives

using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace Bravitor.AM
{
	/// <summary>
	/// A dictionary of File objects.
	/// </summary>
	[Serializable]
	[AomXmlClass(FullyQualifiedName="AM.FileCollection")]
	public class FileCollection : AomMap<System.String, File>
	{
		#region Public Members
		#region Manufacture Support
		/// <summary>
		/// These take effect only together: a null assembly or an empty name makes
		/// ManufactureInstance construct FileCollection itself.
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		public static string SubClassName;
		#endregion
		#region Object Naming Service
		public static string NamingServicePattern = "New Item (*)";
		#endregion
		#endregion
		#region Internal Optimisation Members
		#region Object Naming Service
		/// <summary>
		/// This counter supplies the number for the asterisk in NamingServicePattern. It starts
		/// again at 1 whenever ResetNamingServiceCounter runs.
		/// </summary>
		protected ulong NamingServiceCounter;
		#endregion
		#endregion
		#region Implementation
		#region Creation And Destruction
		protected FileCollection()
			: base()
		{
			// The key name has to agree with the CommandLine property used by GetKeyProperty and
			// SetKeyProperty.
			base.SetKey("CommandLine");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((File)o).CommandLine = (System.String)value;
		}
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((File)o).CommandLine;
		}
		protected override AomObjectBase ManufactureElementInstance()
		{
			return File.ManufactureInstance();
		}
		/// <summary>
		/// Keys are compared with theComparer. With the ignore-case comparer that
		/// ManufactureInstance supplies, command lines that differ only in letter case count as the
		/// same key.
		/// </summary>
		public FileCollection(IEqualityComparer<System.String> theComparer)
			: base(theComparer)
		{
			base.SetKey("CommandLine");
		}
		#region Manufacture Methods
		public static FileCollection ManufactureInstance()
		{
			FileCollection theObject = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// See if the subclass assembly is registered and try and manufacture an instance using the subclass specified in the schema
				System.Type theSubClassType = SubClassAssembly.GetType(SubClassName);
				theObject = theSubClassType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as FileCollection;
				
				// If an exception is not throw then most likely the subclass implementation is deficient
				if (theObject == null)
				{
				}
			}
			else
			{
				// Manufacture an instance of the Object
				theObject = new FileCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			// This check catches a subclass factory whose result cannot be cast to FileCollection.
			if (theObject == null)
			{
                throw new AomApplicationException("ERROR: Failed to create an instance of class FileCollection");
			}

			theObject.Reset();

			// Initialise the dictionary 
			AomArray<File> theArrayView = AomArray<File>.ManufactureInstance(true);
			theObject.ArrayView = theArrayView;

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
				return "AM.FileCollection";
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
		#region Object Naming Service
		protected override void ResetNamingServiceCounter()
		{
			NamingServiceCounter = 1;
		}
		protected override string NextKey()
		{
			string theName = NamingServicePattern;

			// With the counter at 4, the candidate is "New Item (4)". If that key is not taken, it
			// is returned and the counter becomes 5.
			theName = theName.Replace("*", NamingServiceCounter.ToString());

			while (m_collection.ContainsKey(theName) == true)
			{
				theName = AomMapNamingServiceString.Next(theName, NamingServicePattern);

				// The counter rises once for each taken name and once more after the loop.
				// Starting at 4 with two collisions, it ends at 7.
				NamingServiceCounter++;
			}

			NamingServiceCounter++;

			return theName;
		}
		#endregion
		#region Queries
		public override string ToString()
		{
			return Xml;
		}
		#endregion
		#region AOM Schema Names
		public static string AomStaticSchemaClassName = "AM.FileCollection";
		#endregion
		#endregion
	}
}
