using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Transactions;

using Serialization = ValroTro.Aom.Serialization.Attributes;

namespace Seldavo.AM
{
	#region DriveCollection Class
	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	[Serialization::AomXmlClass(FullyQualifiedName = "AM.DriveCollection")]
	public  class DriveCollection : AomMap<string,Drive>
	{
		#region Public Static Fields
		/// <summary>
		/// 
		/// </summary>
		public static System.Reflection.Assembly SubClassAssembly;
		
		/// <summary>
		/// 
		/// </summary>
		public static System.String SubClassName;
		#endregion
		
		#region Public Static Constant Fields
		/// <summary>
		/// 
		/// </summary>
		public static string AomStaticSchemaClassName = "AM.DriveCollection";
		
		/// <summary>
		/// 
		/// </summary>
		public static string NamingServicePattern = "New Item (*)";
		#endregion
		
		#region Protected Fields
		/// <summary>
		/// Indicates the next value of the naming service counter. 
		/// </summary>
		protected ulong NamingServiceCounter;
		#endregion
		
		#region Protected Constructor
		/// <summary>
        /// 
        /// </summary>
		protected DriveCollection()
		{
			// Configure key based on schema definition.
			SetKey("Path");
		}
		#endregion
		
		#region Protected Methods
		/// <summary>
        /// 
        /// </summary>
		/// <remarks>
        /// Do not use this method in <b>application code</b>.
        /// </remarks>
		/// <param name="o">
		/// Element to set the key of. 
		/// </param>
		/// <param name="value">
		/// Value to use for the key. 
		/// </param>
		protected override void SetKeyProperty(AomObjectBase o, object value)
		{
			((Drive)o).Path = (string)value;
		}
		
		/// <summary>
        /// 
        /// </summary>
		/// <remarks>
        /// Do not use this method in <b>application code</b>.
        /// </remarks>
		/// <param name="o">
		/// Element to get the key of. 
		/// </param>
		/// <returns>
		/// Returns the current key of the element. 
		/// </returns>
		protected override object GetKeyProperty(AomObjectBase o)
		{
			// Drives are keyed by Path, matching SetKey("Path"). By default this is
			// case-insensitive, so "C:" and "c:" are the same key.
			return ((Drive)o).Path;
		}
		
		/// <summary>
		/// Construct an instance of the Drive class. 
		/// 
		/// </summary>
		/// <remarks>
        /// Do not use this method in <b>application code</b>.<br/>
        /// Use the class IAM! This method does not enlist an element instance to the <b>transaction manager</b> and therefore
        /// all AOM contracts do not work correctly with instances manufactured by this method. <br/>
        /// It is the responsibility of the caller to assert that no duplicate elements may be contained in the map. See <see cref="AomMap&lt;TKey,TValue&gt;"/>. 
        /// </remarks>
		/// <returns>
        /// Returns an instance of the class Drive. 
        /// </returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Manufacture a new element using the static API.
			return Drive.ManufactureInstance();
		}
		#endregion
		
		#region Public Constructors
		/// <summary>
        /// Construct an instance of the class DriveCollection.
        /// <br/>
        /// <br/>
        /// The user defined comparer is called by the underlying hashtable. Once you construct your
        /// hashtable with a specified type of comparer you <b>cannot</b> change the comparer later. Otherwise,
        /// your keys will break in unpredictable ways. <br/>
        /// <b>WARNING:</b> You will corrupt your map if you supply a comparer that are <b>not</b> compatible with the keys. Ensure that you only pass
        /// comparers that are derived from KeyComparer to a Domain Map of <b>String Keys</b>, <b>Long
        /// Keys</b> or <b>Double Keys</b>! For any other custom keys you can pass any comparer the way
        /// you would do when working with Hashtables. <br/>
        /// <br/>
        /// <b>Remarks</b><br/>
        /// Use <see cref="IEqualityComparer&lt;T&gt;"/> version for near full .Net 2.0 hashtable compatibility.
        /// Your comparer must implement the IAOMKeyComparer interface for serialization to work. <br/>
        /// <br/>
        /// Use this constructor when you manufacturer an instance of this class by Reflection.
        /// </summary>
		/// <param name="theComparer">
		/// Equality comparer<br/>
		/// Example:
		/// <code>
		///  return new AomCollection&lt;Class
		///      &gt;(new ValroTroKeyComparer.OrdinalIgnoreCaseEffective())
		/// </code>
		/// </param>
		public DriveCollection(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			// Configure key based on schema definition.
			SetKey("Path");
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Construct an instance of the DriveCollection class. 
		/// </summary>
		/// <remarks>
		/// This method is only called internally or by a factory implementation. The application developer
		/// should not call it directly.<br/>
		/// Use the class IAM!
		/// </remarks>
		/// <returns>Returns an instance of the DriveCollection class. </returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">
		/// Thrown if the factory method is used to create an instance based on a hidden or protected constructor.
		/// </exception>
		public static DriveCollection ManufactureInstance()
		{				
			// This factory follows the same steps as the other maps: choose the type, check for
			// null, reset, and attach the view.
			DriveCollection instance = null;
			// An empty SubClassName uses the base type.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// 
				// We have a 'sub class' to manufacture.
				//
				Type type = SubClassAssembly.GetType(SubClassName);
				
				// A result that is not a DriveCollection becomes null and is rejected below.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as DriveCollection;
			}
			else
			{
				// The default build compares paths case-insensitively under the invariant culture.
				instance = new DriveCollection(System.StringComparer.InvariantCultureIgnoreCase);
			}
			
			// Throwing here stops a null collection from being returned.
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DriveCollection");
			}
			
			// Reset sets the naming counter back to 1.
			instance.Reset();
			
			// The view is attached after Reset so the reset does not clear it.
			AomArray<Drive> theArrayView = AomArray<Drive>.ManufactureInstance(true);
			instance.ArrayView = theArrayView;

			return instance;
		}
		#endregion
		
		#region Public Instance Properties
		/// <summary>
		/// 
		/// </summary>
		[Category("Aom Schema Definition")]
		public override string AomSchemaClassName
		{
			// This must match AomStaticSchemaClassName and the AomXmlClass name.
			get { return "AM.DriveCollection"; }
		}
		
		/// <summary>
        /// 
        /// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			get { return AMSchema.Definition; }
		}
		#endregion
		
		#region Protected Methods
		/// <summary>
		/// Reset the naming service counter.
		/// </summary>
		protected override void ResetNamingServiceCounter() { this.NamingServiceCounter = 1; }
		#endregion
		
		#region Public Instance Methods
		/// <summary>
		/// Get the next value of the naming service. The value will be unique within
		/// this map.
		/// </summary>
		/// <remarks>
		/// The implementation of this method is based on an AomMapNamingServiceString instance.
		/// </remarks>
		/// <returns>Next value as a type conforming String</returns>
		protected override string NextKey()
		{
            // Get the naming service String pattern.
            string pattern = DriveCollection.NamingServicePattern;
			// Replace any occurances of the '*' token with a string representation
			// of the current value of the naming service counter.
			pattern = pattern.Replace("*", this.NamingServiceCounter.ToString());
			// If any danglings of the pattern already exists then advance to the next through
			// the 'AomMapNamingServiceString.Next(Pattern)'.
			while (m_collection.ContainsKey(pattern))
			{
				// Generated names go into Path, since Path is the key. A new drive holds a name
				// like "New Item (1)" until a real path is set.
				pattern = AomMapNamingServiceString.Next(pattern, NamingServicePattern);
				// The counter moves forward once for each clash.
				this.NamingServiceCounter++;
			}
			// The counter then moves past the returned name. Example: counter 2 with "New Item
			// (2)" taken. The loop moves it to 3, and this line moves it to 4.
			this.NamingServiceCounter++;
			return pattern;
		}
		#endregion
		
		#region Public Virtual Methods
		/// <summary>
		/// Returns a string that represents the current object. 
		/// </summary>
		/// <returns>A string that represents the current object. </returns>
		public override string ToString()
		{
			// ToString yields the XML form.
			return base.Xml;
		}
		#endregion
	}
	#endregion
}
