using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Runtime;


using ValroTro.Aom;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Generic;

namespace Eltator.AM
{
	/// <summary>
	/// Aom service schema class name: AM.FolderCollection
	/// </summary>
	[Serializable()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.FolderCollection")]

	public class FolderCollection: AomMap<string, Folder>
	{
		#region Field declaration

		public static string AomStaticSchemaClassName = "AM.FolderCollection";
		/// <summary>
		/// The asterisk is replaced by the running counter to form names for new entries, e.g. "New
		/// Item (1)".
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		/// <summary>
		///	An optional attribute to specify an alternate assembly for the subclassed ManufactureInstance
		/// </summary>
		static public Assembly SubClassAssembly;

		/// <summary>
		///	An optional attribute to specify an alternate class name for the subclassed ManufactureInstance
		/// </summary>
		static public string SubClassName;
		protected ulong NamingServiceCounter;
		#endregion



		#region Protected constructor
		/// <remarks>
		/// Default constructor for class FolderCollection
		/// </remarks>
		protected
			FolderCollection() 
			: base()
		{
			// Entries are keyed by their Path, so two folders with the same path cannot coexist.
			this.SetKey("Path");
		}

		#region delegate methods
		/// <summary>
		/// Abstract method override
		/// </summary>
		/// <seealso cref="AomMap{TKey, TObject}.SetKeyProperty(AomObjectBase, object)"/>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((Folder)o).Path = (string)value;
		}

		/// <summary>
		/// Abstract method override
		/// </summary>
		/// <seealso cref="AomMap{TKey, TObject}.GetKeyProperty(AomObjectBase)"/>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			return (((Folder)o).Path);
		}

		/// <summary>
		/// Abstract method override
		/// </summary>
		/// <seealso cref="AomMap{TKey, TObject}.ManufactureElementInstance()"/>
		protected override AomObjectBase ManufactureElementInstance()
		{
			return (Eltator.AM.Folder.ManufactureInstance());
		}
		#endregion
		
		#endregion


		#region Public constructor with IEqualityComparer<TKey>
		/// <summary>
		/// Constructor implementation of class FolderCollection
		/// </summary>
		public 
			FolderCollection(IEqualityComparer<string> theComparer): base(theComparer)
		{
			this.SetKey("Path");
		}
		#endregion
		

		#region ManufactureInstance method
		/// <summary>
		/// Returns a new instance of class FolderCollection
		/// </summary>
		/// <remarks>
		/// Will return a new instance of class Eltator.AM.FolderCollection or an instance of a subclass defined by the attributes SubClassAssembly and SubClassName.
		/// </remarks>
		/// <returns>
		///	Instance of class Eltator.AM.FolderCollection
		/// </returns>
		static public 
			FolderCollection ManufactureInstance()
		{
			FolderCollection newObj = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
                Type classType = SubClassAssembly.GetType(SubClassName);

				// The subclass factory is called with a single false argument, unlike the element
				// factories which take none.
				newObj = classType.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null,null, new object[] { false }) as FolderCollection;
			}
			else
			{
				// Keys compare case-insensitively, so "C:\Apps" and "c:\apps" are the same entry.
				newObj = new FolderCollection(StringComparer.InvariantCultureIgnoreCase);
			}
			
			if(newObj == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class FolderCollection" );
			}

			newObj.Reset();
			// The array view keeps an ordered list alongside the keyed map.
			AomArray<Folder> arrayOfElements = AomArray<Folder>.ManufactureInstance(true);
			newObj.ArrayView = arrayOfElements ;

			return newObj;
		}
		#endregion
		
		#region AomSchemaClassName property
		/// <summary>
		/// The name of this class' AOM schema
		/// </summary>
		/// <seealso cref="AomBase.AomSchemaClassName"/>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName  
		{
			get
			{
				return ("AM.FolderCollection");
			}
		}
		#endregion


		#region AomSchemaDefinition property
		
		/// <summary>
		/// The schema definition object for class FolderCollection
		/// </summary>
		/// <seealso cref="AomBase.AomSchemaDefinition"/>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition  
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		#region NamingServiceCounter resetter
		protected override void ResetNamingServiceCounter()
		{
			// Numbering restarts at 1 after a reset.
			NamingServiceCounter = 1;
		}
				#endregion
				#region GetNextKey method
		protected override string NextKey()
		{
			string pattern = NamingServicePattern;
			pattern = pattern.Replace("*", NamingServiceCounter.ToString());
			// Skips names already present: with "New Item (1)" taken, the next candidate is tried
			// until a free one is found.
			while(m_collection.ContainsKey(pattern))
			{
				pattern = AomMapNamingServiceString.Next(pattern, NamingServicePattern);
				NamingServiceCounter++;
			}
			// Advances past the name just returned so the next call starts on an unused number.
			NamingServiceCounter++;
			return (pattern);
		}
		#endregion
		#region ToString method
		public override string ToString()
		{
			return base.Xml;
		} 
		#endregion
	}
}
