using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;

namespace Bravitor.AM
{
	/// <summary>
	/// AOM object class inheriting from <see cref='ValroTro.Aom.Generic.AomMap'/>  
	/// </summary>
	[Serializable, AomXmlClass(FullyQualifiedName="AM.ServiceControlDictionary")]
	public class ServiceControlDictionary : AomMap<String, ServiceControl>
	{
		
		#region Construct and Manufacture
		///		<summary>
		///		The protected constructor of ServiceControlDictionary.  
		///		</summary>
		///	<remarks>
		///		For internal use only.
		///	</remarks>
		protected ServiceControlDictionary() : base()
		{
			// Set the property on the AOM contained in the map that
			// forms the key.
			SetKey("Path");
		}
		
		/// <summary>
		/// Set the key on the AOM object contained in the map.
		/// </summary>
		/// <param name="o">The AOM object to set the key against.</param>
		/// <param name="value">The value to set the key to.</param>
		protected override void SetKeyProperty(AomObjectBase o, Object value)
		{
			((ServiceControl) o).Path = (string) value;
		}
		
		/// <summary>
		/// Gets the current value of the key from the aom object contained
		/// in the map.
		/// </summary>
		/// <param name="o">The object to get the current key value from.</param>
		/// <returns>The key of the aom object that has been passed as a parameter.</returns>
		protected override Object GetKeyProperty(AomObjectBase o)
		{
			// The map key is the Path inherited by ServiceControl, so an item's Path and its key
			// should stay equal.
			return ((ServiceControl) o).Path;
		}
		
		/// <summary>
		/// Factory method used by the de-serialization module to create an
		/// instance of the objects the dictionary can contain
		/// (that is defined by the schema).
		/// </summary>
		/// <returns>The new instance.</returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Elements created during deserialization go through the same subclass-aware factory.
			return ServiceControl.ManufactureInstance();
		}

		/// <summary>
		/// Constructor for the dictionary specifying the comparer.
		/// </summary>
		/// <param name="theComparer">The comparer for the key type.</param>
		public ServiceControlDictionary(
			System.Collections.Generic.IEqualityComparer<String> theComparer)
			: base(theComparer)
		{
			// Set the property on the AOM contained in the map that
			// forms the key.
			SetKey("Path");
		}

		/// <summary>
		/// Factory method used to create instances of ServiceControlDictionary.
		/// </summary>
		/// <returns>The new instance.</returns>
		/// <remarks>
		/// This method should not be called directly. The manufacturing mechanism is
		/// designed to be used by the framework.
		/// </remarks>
		public static ServiceControlDictionary ManufactureInstance()
		{
			// Dictionary subclasses receive a single false argument, unlike element factories,
			// which take none.
			ServiceControlDictionary result = null;

			if (SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// Use the sub class manufacturing mechanism
				
				Type t = SubClassAssembly.GetType(SubClassName);
				// A subclass factory whose signature does not accept one bool argument will fail
				// here.
				result = t.InvokeMember("ManufactureInstance", System.Reflection.BindingFlags.InvokeMethod, null, null,
					new Object[]{false}) as ServiceControlDictionary;
			}
			else
			{
				// Use the standard dictionary manufacturing mechanism
				result =
					new ServiceControlDictionary(
						System.StringComparer.InvariantCultureIgnoreCase);
			}

			if (result == null)
			{
				throw new AomApplicationException( "ERROR: Failed to create an " +
				                                   "instance of class ServiceControlDictionary");
			}
			

			// Reset runs before the array view is attached, so the view is not cleared by it.
			result.Reset();
			
			// Add a default array view
			AomArray<ServiceControl> arrayView =
				AomArray<ServiceControl>.ManufactureInstance(true);
			// Every manufactured dictionary, including subclass-made ones, gets a fresh array
			// view.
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
				return "AM.ServiceControlDictionary"; 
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
		/// [ServiceControlDictionary].
		/// </summary>
		/// <remarks>
		/// The default value must be one (1).
		/// </remarks>
		protected override void ResetNamingServiceCounter()
		{
			// The first generated key is "New Item (1)".
			NamingServiceCounter = 1;
		}
		
		
		/// <summary>
		/// Calculates the next key for items that are added using the
		/// naming service.
		/// </summary>
		/// <returns>The next key to use.</returns>
		protected override string NextKey()
		{
			// Replaces "*" with the counter; with counter 1 the key is "New Item (1)".
			var key = NamingServicePattern;
			key= key.Replace("*", NamingServiceCounter.ToString());
			// Skips keys already taken, advancing the counter once per collision so it stays
			// roughly in step with the suffix.
			while (m_collection.ContainsKey(key))
			{
				key = AomMapNamingServiceString.Next(key, NamingServicePattern);
				NamingServiceCounter++;
			}
			// The counter moves past the key being returned; from counter 1 on an empty map, "New
			// Item (1)" is returned and the counter becomes 2.
			NamingServiceCounter++;
			return key;
		}
		
		
		
		protected ulong NamingServiceCounter;
		
		/// <summary>
		/// The "*" marks where the counter is inserted.
		/// </summary>
		public static string NamingServicePattern = "New Item (*)"; 
		public static string AomStaticSchemaClassName = "AM.ServiceControlDictionary";
		
		#endregion AOM Map Specialized Functionality
		
		
		#region Sub class manufacturing support fields
		///		<summary>
		///		The .NET Assembly that contains the sub class of ServiceControlDictionary.
		///		</summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		///		<summary>
		///		String containing the fully qualified name of the .NET Type that is
		///		the sub class of ServiceControlDictionary. This should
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
