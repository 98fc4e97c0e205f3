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
	#region DeviceRuleDictionary Class
	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	[Serialization::AomXmlClass(FullyQualifiedName = "AM.DeviceRuleDictionary")]
	public  class DeviceRuleDictionary : AomMap<string,DeviceRule>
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
		public static string AomStaticSchemaClassName = "AM.DeviceRuleDictionary";
		
		/// <summary>
		/// 
		/// </summary>
		public static string NamingServicePattern = "Device Rule (*)";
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
		protected DeviceRuleDictionary()
		{
			// Configure key based on schema definition.
			SetKey("Name");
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
			((DeviceRule)o).Name = (string)value;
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
			// The map reads each rule's key from its Name property, matching SetKey("Name") in
			// both constructors. Changing the key property means changing all three places
			// together.
			return ((DeviceRule)o).Name;
		}
		
		/// <summary>
		/// Construct an instance of the DeviceRule class. 
		/// 
		/// </summary>
		/// <remarks>
        /// Do not use this method in <b>application code</b>.<br/>
        /// Use the class IAM! This method does not enlist an element instance to the <b>transaction manager</b> and therefore
        /// all AOM contracts do not work correctly with instances manufactured by this method. <br/>
        /// It is the responsibility of the caller to assert that no duplicate elements may be contained in the map. See <see cref="AomMap&lt;TKey,TValue&gt;"/>. 
        /// </remarks>
		/// <returns>
        /// Returns an instance of the class DeviceRule. 
        /// </returns>
		protected override AomObjectBase ManufactureElementInstance()
		{
			// Manufacture a new element using the static API.
			return DeviceRule.ManufactureInstance();
		}
		#endregion
		
		#region Public Constructors
		/// <summary>
        /// Construct an instance of the class DeviceRuleDictionary.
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
		public DeviceRuleDictionary(IEqualityComparer<string> theComparer) : base(theComparer)
		{
			// Configure key based on schema definition.
			SetKey("Name");
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Construct an instance of the DeviceRuleDictionary class. 
		/// </summary>
		/// <remarks>
		/// This method is only called internally or by a factory implementation. The application developer
		/// should not call it directly.<br/>
		/// Use the class IAM!
		/// </remarks>
		/// <returns>Returns an instance of the DeviceRuleDictionary class. </returns>
		/// <exception cref="ValroTro.Aom.AomApplicationException">
		/// Thrown if the factory method is used to create an instance based on a hidden or protected constructor.
		/// </exception>
		public static DeviceRuleDictionary ManufactureInstance()
		{				
			// This factory builds the map with everything set up. A configured sub class wins over
			// the default type, and the result is reset before it is returned.
			DeviceRuleDictionary instance = null;
			// Sub class creation runs only when an assembly is given and the name is non-empty. A
			// null or empty SubClassName falls back to the base type.
			if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
			{
				// 
				// We have a 'sub class' to manufacture.
				//
				Type type = SubClassAssembly.GetType(SubClassName);
				
				// The sub class must have a static ManufactureInstance reachable by reflection. If
				// its result is not a DeviceRuleDictionary, the "as" cast gives null and the check
				// below throws.
				instance = type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as DeviceRuleDictionary;
			}
			else
			{
				// When built here, rule names are compared case-insensitively under the invariant
				// culture. "Device Rule (1)" and "device rule (1)" therefore count as the same
				// key.
				instance = new DeviceRuleDictionary(System.StringComparer.InvariantCultureIgnoreCase);
			}
			
			// A null here means the sub class factory returned nothing usable. Failing now keeps a
			// null map from being handed to callers.
			if(instance == null)
			{
				throw new AomApplicationException("ERROR: Failed to create an instance of class DeviceRuleDictionary");
			}
			
			// Reset runs on both the sub class and the default path, so every instance starts from
			// the same state. This includes the naming counter, which ResetNamingServiceCounter
			// puts back to 1.
			instance.Reset();
			
			// The array view is attached after Reset. This way it is not cleared by the reset.
			AomArray<DeviceRule> theArrayView = AomArray<DeviceRule>.ManufactureInstance(true);
			// The view is replaced on every manufacture and is never shared between maps.
			instance.ArrayView = theArrayView;

			// The map is fully prepared here: it has been reset and has an array view.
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
			// This must stay equal to AomStaticSchemaClassName and to the AomXmlClass name, or
			// schema lookup and XML mapping will disagree.
			get { return "AM.DeviceRuleDictionary"; }
		}
		
		/// <summary>
        /// 
        /// </summary>
		[Category("Aom Schema Definition")]
		public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
		{
			// Every type in this model shares the single AMSchema definition.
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
            string pattern = DeviceRuleDictionary.NamingServicePattern;
			// Replace any occurances of the '*' token with a string representation
			// of the current value of the naming service counter.
			pattern = pattern.Replace("*", this.NamingServiceCounter.ToString());
			// If any danglings of the pattern already exists then advance to the next through
			// the 'AomMapNamingServiceString.Next(Pattern)'.
			while (m_collection.ContainsKey(pattern))
			{
				// On a clash, the next candidate name is derived from the pattern. The loop runs
				// until the map holds no such key, so the returned name is always unused at the
				// time of the call.
				pattern = AomMapNamingServiceString.Next(pattern, NamingServicePattern);
				// The counter moves forward once for each taken name, so later calls do not test
				// the same names again.
				this.NamingServiceCounter++;
			}
			// The extra step moves the counter past the name returned now. Example: counter 1,
			// with "Device Rule (1)" taken. The loop runs once and moves the counter to 2, and
			// this line moves it to 3.
			this.NamingServiceCounter++;
			// The name is unique only at this moment. Two calls made before either key is inserted
			// can still collide.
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
			// ToString yields the XML form, not a short label, so it can be long.
			return base.Xml;
		}
		#endregion
	}
	#endregion
}
