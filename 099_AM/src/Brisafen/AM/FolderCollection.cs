using System;
using System.ComponentModel;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Generic;

namespace Brisafen.AM
{
	[Serializable()]
	[AomXmlClass(FullyQualifiedName = "AM.FolderCollection")]
	public partial class FolderCollection: AomMap<string, Folder>
	{
		/// <summary>
		/// Optionally specify a Sub Class dertived from the auto-generated class.
		/// </summary>
		/// <remarks>
		/// Usage: Parent.SubClassAssembly = Assembly.Load("ProductBuild2003");  Parent.SubClassName = ""Product2003.TestConfigParent"";
		/// </remarks>
		public static System.Reflection.Assembly SubClassAssembly = null;
		/// <summary>
		/// This is read together with SubClassAssembly, and a subclass is used only when both are
		/// set and the name is non-empty.
		/// </summary>
		public static string SubClassName = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected FolderCollection(): base()
		{	
			// Elements are keyed by their ItemKey attribute. SetKeyProperty and GetKeyProperty
			// below read and write that same property.
			SetKey("ItemKey");
		}

		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((Folder)o).ItemKey = (string)value;
		}

		protected override object GetKeyProperty(AomObjectBase o)
		{
			return ((Folder)o).ItemKey;
		}

		protected override AomObjectBase ManufactureElementInstance()
		{
			return Folder.ManufactureInstance();
		}

		/// <summary>
		/// Override default constructor that takes a comparer that should be used in comparing the object's key.
		/// </summary>
		/// <param name="theComparer">The comparer.</param>
		public FolderCollection(IEqualityComparer<string> theComparer): base(theComparer)
		{	
			SetKey("ItemKey");
		}

		public static new FolderCollection ManufactureInstance()
		{
			FolderCollection theTempObject = null;						

			if (FolderCollection.SubClassAssembly != null && FolderCollection.SubClassName != null && FolderCollection.SubClassName.Length > 0)
			{
				// Create an instance of the specified Sub class
				System.Type theObjectType = FolderCollection.SubClassAssembly.GetType(FolderCollection.SubClassName);
				// The subclass factory is called with a single bool argument of false, so the
				// subclass must expose a static ManufactureInstance(bool).
				theTempObject = theObjectType.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null, new object[]{false}) as FolderCollection;
			}
			else
			{
				// Create an instance of the vanilla class
				theTempObject = new FolderCollection(StringComparer.InvariantCultureIgnoreCase);
			}

			// Last resort, if we didn't find our new object this is a FATAL error
			if (theTempObject == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class FolderCollection");
			}
			
			// Clear the object
			theTempObject.Reset();

			// Make sure we call the new redefinition on AomMap - so we can create an AomArray object
			AomArray<Folder> theTempArray = AomArray<Folder>.ManufactureInstance(true);
			// The array view is attached after Reset, so the reset does not discard it.
			theTempObject.ArrayView = theTempArray;

			return theTempObject;
		}

		#region Standard Attributes

		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			get
			{
				return "AM.FolderCollection";
			}
		}

		public static string AomStaticSchemaClassName = "AM.FolderCollection";

		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get
			{
				return AMSchema.Definition;
			}
		}
		#endregion

		#region NamingService

		/// <summary>
		/// The "*" in this pattern is replaced with the counter, for example counter 3 gives "New
		/// Item (3)".
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";

		protected ulong NamingServiceCounter;

		protected override void ResetNamingServiceCounter()
		{
			// Numbering restarts at 1, so the first generated key is "New Item (1)".
			NamingServiceCounter = 1;
		}

		/// <summary>
		/// Create a new unique element name based on the pattern.
		/// </summary>
		protected override string NextKey()
		{
			string theKey = NamingServicePattern;
			theKey = theKey.Replace("*", NamingServiceCounter.ToString());

			// For each taken key, the next name comes from AomMapNamingServiceString.Next and the
			// counter moves along with it. Once a free key is found, the counter is bumped once
			// more, so the next call starts past it. For example, with "New Item (1)" already
			// taken and the counter at 1, the loop bumps the counter to 2, and the final increment
			// makes it 3.
			while (m_collection.ContainsKey(theKey))
			{
				theKey = AomMapNamingServiceString.Next(theKey, NamingServicePattern);
				NamingServiceCounter++;
			}
			NamingServiceCounter++;
			return theKey;
		}
		#endregion

		#region ToString
		/// <summary>
		/// Convenience ToString() override which returns the object as Xml.
		/// </summary>
		public override string ToString()
		{
			return this.Xml;
		}
		#endregion
	}
}
