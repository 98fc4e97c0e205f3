using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	/// <summary>
	/// AOM object class inheriting from <see cref='ValroTro.Aom.Generic.AomMap'/>  
	/// </summary>
	[Serializable, AomXmlClass(FullyQualifiedName="AM.SignatureFileCollection")]
	public class SignatureFileCollection : AomMap<String, SignatureFile>
	{
		
		#region Construct and Manufacture
		///		<summary>
		///		The protected constructor of SignatureFileCollection.  
		///		</summary>
		///	<remarks>
		///		For internal use only.
		///	</remarks>
		protected SignatureFileCollection() : base()
		{
			// Set the property on the AOM contained in the map that
			// forms the key.
			SetKey("CommandLine");
		}
		
		/// <summary>
		/// Set the key on the AOM object contained in the map.
		/// </summary>
		/// <param name="o">The AOM object to set the key against.</param>
		/// <param name="value">The value to set the key to.</param>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((SignatureFile) o).CommandLine = (string) value;
		}
		
		/// <summary>
		/// Gets the current value of the key from the aom object contained
		/// in the map.
		/// </summary>
		/// <param name="o">The object to get the current key value from.</param>
		/// <returns>The key of the aom object that has been passed as a parameter.</returns>
		protected override Object GetKeyProperty(AomObjectBase o)
		{
			// The key is CommandLine, so an item's command line and its map key should stay equal.
			return ((SignatureFile) o).CommandLine;
		}
		
		/// <summary>
		/// Factory method used by the de-serialization module to create an
		/// instance of the objects the dictionary can contain
		/// (that is defined by the schema).
		/// </summary>
		/// <returns>The new instance.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Deserialized elements use the subclass-aware SignatureFile factory.
			return SignatureFile.ManufactureInstance();
		}

		/// <summary>
		/// Constructor for the dictionary specifying the comparer.
		/// </summary>
		/// <param name="theComparer">The comparer for the key type.</param>
		public SignatureFileCollection(
			System.Collections.Generic.IEqualityComparer<String> theComparer)
			: base(theComparer)
		{
			// Set the property on the AOM contained in the map that
			// forms the key.
			SetKey("CommandLine");
		}

		/// <summary>
		/// Factory method used to create instances of SignatureFileCollection.
		/// </summary>
		/// <returns>The new instance.</returns>
		/// <remarks>
		/// This method should not be called directly. The manufacturing mechanism is
		/// designed to be used by the framework.
		/// </remarks>
		public static SignatureFileCollection ManufactureInstance()
		{
			SignatureFileCollection result = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Use the sub class manufacturing mechanism
				
				Type t = SubClassAssembly.GetType(SubClassName);
				// Collection subclass factories receive a single false argument.
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null,
					new Object[]{false}) as SignatureFileCollection;
			}
			else
			{
				// Use the standard dictionary manufacturing mechanism
				result =
					new SignatureFileCollection(
						System.StringComparer.InvariantCultureIgnoreCase);
			}

			if (result == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an " +
				                                   "instance of class SignatureFileCollection");
			}
			

			// Reset precedes attaching the array view so the view survives it.
			result.Reset();
			
			// Add a default array view
			AomArray<SignatureFile> arrayView =
				AomArray<SignatureFile>.ManufactureInstance(true);
			// Each collection gets its own fresh array view.
			result.ArrayView = arrayView;
			
			
			return result;
		}
		#endregion Construct and Manufacture
		
		#region AOM Map Specialized Functionality
		
		///		<summary>
		///		Encapsulates the internal AomMap functionality, "basic AOM map."
		///	</summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override string AomSchemaClassName {
			
			get
			{
				return "AM.SignatureFileCollection"; 
			}
		}
		
		
		///		<summary>	Encapsulates the internal AomMap functionality, "basic AOM map."
		///	</summary>
		[System.ComponentModel.Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition {
			
			get
			{
				return Bravitor.AMSchema.Definition;
			}
		}
		
		
		
		/// <summary>
		/// Resets the default naming service counter for
		/// [SignatureFileCollection].
		/// </summary>
		/// <remarks>
		/// The default value must be one (1).
		/// </remarks>
		protected override void ResetNamingServiceCounter()
		{
			// Generated keys start at "New Item (1)".
			NamingServiceCounter = 1;
		}
		
		
		/// <summary>
		/// Calculates the next key for items that are added using the
		/// naming service.
		/// </summary>
		/// <returns>The next key to use.</returns>
		protected override string NextKey()
		{
			// With counter 3 the first candidate is "New Item (3)".
			var key = NamingServicePattern;
			key= key.Replace("*", NamingServiceCounter.ToString());
			// Each collision advances both the key and the counter.
			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				NamingServiceCounter++;
			}
			// Leaves the counter one past the key returned.
			NamingServiceCounter++;
			return key;
		}
		
		
		
		protected ulong NamingServiceCounter;
		
		public static string NamingServicePattern = "New Item (*)"; 
		public static string AomStaticSchemaClassName = "AM.SignatureFileCollection";
		
		#endregion AOM Map Specialized Functionality
		
		
		#region Sub class manufacturing support fields
		///		<summary>
		///		The .NET Assembly that contains the sub class of SignatureFileCollection.
		///		</summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		///		<summary>
		///		String containing the fully qualified name of the .NET Type that is
		///		the sub class of SignatureFileCollection. This should
		///		be compiled into a .NET Assembly.
		///		</summary>
		public static string SubClassName;
		#endregion Sub class manufacturing support fields
		
		
		/// <summary>
		/// Returns the aom xml version of the object.
		/// </summary>
		/// <returns>
		/// The aom xml of the object as a string.
		/// </returns>
		public override string ToString()
		{
			return this.Xml;
		}
	}
}
