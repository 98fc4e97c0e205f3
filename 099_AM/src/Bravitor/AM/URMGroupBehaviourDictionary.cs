using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Reflection;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Generic;
using AT = ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Transactions;
namespace Bravitor.AM
{
	#region URMGroupBehaviourDictionary
	/// <summary>
	/// Group-membership actions keyed by DisplayName. New entries get generated names taken from
	/// NamingServicePattern.
	/// </summary>
	[System.SerializableAttribute()]
	[AomXmlClassAttribute(FullyQualifiedName = "AM.URMGroupBehaviourDictionary")]
	public class URMGroupBehaviourDictionary : AomMap<string, URMGroupBehaviour>
	{
	
	public static string AomStaticSchemaClassName = "AM.URMGroupBehaviourDictionary";

	public static Assembly SubClassAssembly = null;
	public static string SubClassName = null;

	//Naming service pattern
	public static string NamingServicePattern = "New Group Membership Action(*)";

	//Naming service counter
	protected ulong NamingServiceCounter;
	
	#region Constructor

	/// <summary>
	/// Manufactures a new URMGroupBehaviourDictionary ready for use.
	/// </summary>
	protected URMGroupBehaviourDictionary() : base()
	{
		// The key is the DisplayName property, so renaming an element through SetKeyProperty
		// changes its DisplayName.
		SetKey("DisplayName");
	}

	#region Key manipulation methods
	/// <summary>
	/// Sets the key value for object o in the specified dictionary
	/// </summary>
	protected override void SetKeyProperty(AomObjectBase o, object value)
	 {
		((URMGroupBehaviour)o).DisplayName = ((string)value);
	}

	/// <summary>
	/// Gets the key value for object o in the specified dictionary
	/// </summary>
	protected override object GetKeyProperty(AomObjectBase o)
	{
		return ( ((URMGroupBehaviour)o).DisplayName );
	}

	protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
	{
		return URMGroupBehaviour.ManufactureInstance();
	}
	#endregion


	/// <summary>
	/// Manufactures a new collection that uses the specified IEqualityComparer
	/// to perform case sensitive/insensitive matching of Type keys.
	/// </summary>
	public URMGroupBehaviourDictionary (IEqualityComparer<string> theComparer) : base(theComparer)
	{
		SetKey("DisplayName");
	}

	public static URMGroupBehaviourDictionary ManufactureInstance()
	{
		URMGroupBehaviourDictionary value = null;
				//Update code to support subclassing
		if(SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0)
		{
			Type sub_class_type = SubClassAssembly.GetType(SubClassName);
			// Unlike the element factory, the subclass factory here is called with a single
			// argument, false, so its ManufactureInstance must take one parameter.
			value = sub_class_type.InvokeMember("ManufactureInstance", BindingFlags.InvokeMethod, null, null, new object[]{false}) as URMGroupBehaviourDictionary;
		}
		else
		{
			// Keys are compared with InvariantCultureIgnoreCase, so two display names that differ
			// only in case count as duplicates.
			value = new URMGroupBehaviourDictionary(StringComparer.InvariantCultureIgnoreCase);
		}
		if(value == null) {
			throw new AomApplicationException("ERROR: Failed to create an instance of class URMGroupBehaviourDictionary");
		}
		// ArrayView is assigned after Reset.
		value.Reset();
		
		value.ArrayView = AomArray<URMGroupBehaviour>.ManufactureInstance(true);
		

		return value;
	}
	#endregion

	#region AomObject Implementation

	/// <summary>
	/// The fully qualified name of the class this object represents
	/// </summary>
	[Category("Aom Schema Definition")]
	public override string AomSchemaClassName
	{
		get
		{
		return "AM.URMGroupBehaviourDictionary";
		}
	}

	/// <summary>
	/// The AOM schema definition for this class AM.URMGroupBehaviourDictionary
	/// </summary>
	[Category("Aom Schema Definition")]
	public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
	{
		get
		{
			return AMSchema.Definition;
		}
	}

	/// <summary>
	/// Resets the naming service counter for a Naming Service enabled object.
	/// </summary>
	protected override void ResetNamingServiceCounter()
	{
		// Numbering starts at 1, so the first generated key is "New Group Membership Action(1)".
		NamingServiceCounter = 1;
	}

	/// <summary>
	/// Obtain the next naming key for a Naming Service enabled AOM object type.
	/// </summary>
	/// <returns>Next valid naming key.</returns>
	protected override string NextKey()
	{
		string candidateKey = URMGroupBehaviourDictionary.NamingServicePattern;
		// The escaped asterisk is replaced by the current counter. For example, a counter of 3
		// yields "New Group Membership Action(3)".
		candidateKey = Regex.Replace(candidateKey, @"\*", NamingServiceCounter.ToString());
		// Candidates that are already taken are skipped. The counter advances once per skipped
		// candidate, plus once more after the key is chosen, so the next call starts past it.
		while( m_collection.ContainsKey(candidateKey))
		{
			candidateKey = ValroTro.Aom.AomMapNamingServiceString.Next(candidateKey, URMGroupBehaviourDictionary.NamingServicePattern);
			NamingServiceCounter++;
		}
		NamingServiceCounter++;
		return candidateKey;
	}
	#endregion
	/// <summary>
	/// Returns Xml.
	/// </summary>
	public override string ToString()
	{
		return Xml;
	}

	}
	#endregion
}
