/*
 * A dictionary of CustomRule objects keyed by their Name property, which can also make unique
 * default names for new entries. ManufactureInstance either asks a subclass, named at run time
 * through SubClassAssembly and SubClassName, to build the instance, or builds a plain one itself.
 * It then resets the instance and attaches an array view. NextKey fills the "*" of
 * NamingServicePattern from NamingServiceCounter, so the counter is shared state between generated
 * names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using ValroTro.Aom;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Serialization.Attributes;


namespace Brisafen.AM
{
[Serializable()]
[AomXmlClass ( FullyQualifiedName = "AM.CustomRuleDictionary" )]	
public class CustomRuleDictionary : AomMap< String, CustomRule>
{
	protected ulong NamingServiceCounter;

	protected CustomRuleDictionary () : base()
	{
		SetKey ("Name");
	}

    /// <summary>
    /// Name is the key property, as set in both constructors; any element that is not a CustomRule
    /// fails the cast.
    /// </summary>
    protected override void SetKeyProperty(AomObjectBase o, object value)
    {
        ((CustomRule)o).Name = ((String)value);
    }
    protected override object GetKeyProperty(AomObjectBase o)
    {
        return ((CustomRule)o).Name;
    }

	protected override AomObjectBase ManufactureElementInstance()
	{
		return AM.CustomRule.ManufactureInstance();
	}



  	protected override void ResetNamingServiceCounter()
	{
		// Start at '1' and work upwards.
		NamingServiceCounter = 1;
	}

	/// <summary>
	/// For example, with the counter at 1 and no clash, this returns "Custom Rule (1)" and leaves
	/// the counter at 2.
	/// </summary>
	protected override String NextKey()
	{
		String sReturnValue;
		
		// Instantiate the value we are going to return from the counter and the pattern.
		sReturnValue = NamingServicePattern;
		sReturnValue = sReturnValue.Replace( "*", NamingServiceCounter.ToString() );

		// If that value already exists in the Dictionary, use the naming service
		// to iterate to the next candidate.
		// This will typically only happen when our data file contains
		// name string that have been auto-generated elsewhere.
		while ( m_collection.ContainsKey( sReturnValue ) == true)
        {
			// Each clash moves to the next candidate and advances the counter with it, so the loop
			// ends at the first name not already in the collection.
			sReturnValue = AomMapNamingServiceString.Next( sReturnValue, NamingServicePattern );
			NamingServiceCounter++;
		}

		// Advancing past the returned name keeps the next call from offering it again.
		NamingServiceCounter++;

		return sReturnValue;
	}

    public CustomRuleDictionary (IEqualityComparer<String> theComparer) : base ( theComparer )
	{
		SetKey ("Name");
	}

    public static Assembly SubClassAssembly;
    public static String SubClassName;

	public static String	AomStaticSchemaClassName = "AM.CustomRuleDictionary";

    public static CustomRuleDictionary ManufactureInstance()
    {
        CustomRuleDictionary NewInstance = null;

        if (CustomRuleDictionary.SubClassAssembly != null
            && CustomRuleDictionary.SubClassName != null
            && CustomRuleDictionary.SubClassName.Length > 0
        )
        {
			// The subclass's static ManufactureInstance is called with a single false argument;
			// the "as" cast yields null for any other type, which the check below reports.
			Type t = CustomRuleDictionary.SubClassAssembly.GetType ( SubClassName );
			object[] Arguments = new object[1] { (bool)false };
            NewInstance = t.InvokeMember(
							"ManufactureInstance",
							BindingFlags.InvokeMethod,
							null,
							null,
							Arguments
						) as CustomRuleDictionary;
        }
        else
        {
            // Names compare case-insensitively, so "Custom Rule (1)" and "custom rule (1)" are the
            // same key.
            NewInstance = new CustomRuleDictionary(StringComparer.InvariantCultureIgnoreCase);
        }

        if (NewInstance == null)
        {
            throw new AomApplicationException("ERROR: Failed to create an instance of class CustomRuleDictionary");
        }


		NewInstance.Reset();
        

        
		// Manufactured instances of a map should always have an array view initialised
		AomArray<CustomRule> ArrayView = AomArray<CustomRule>.ManufactureInstance(true);
		NewInstance.ArrayView = ArrayView;
		
		return NewInstance;
    }

	public static String NamingServicePattern = "Custom Rule (*)";

	#region Schema Properties

	[System.ComponentModel.Category("Aom Schema Definition")]
	public override string AomSchemaClassName
	{
		get
		{
			return "AM.CustomRuleDictionary";
		}
	}
    
	[System.ComponentModel.Category("Aom Schema Definition")]
	public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
	{
		get
		{
			return AMSchema.Definition;
		}
	}

	#endregion
    #region Methods

    /// <summary>
    /// Returns the instance's Xml text rather than a type name.
    /// </summary>
    public override String ToString()
    {
        return Xml;
    }

    #endregion
	}
}
