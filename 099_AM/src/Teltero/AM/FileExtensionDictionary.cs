using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using ValroTro.Aom;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;

namespace Teltero.AM{
/// <summary>
/// A collection of FileExtension objects with a full dictionary interface.
/// </summary>
[Serializable] // Needed for generics
[AomXmlClass(FullyQualifiedName="AM.FileExtensionDictionary" )]
public class FileExtensionDictionary : ValroTro.Aom.Generic.AomMap<string, FileExtension>
{
public static string AomStaticSchemaClassName = "AM.FileExtensionDictionary";
// Allow users to override which subclass of FileExtension is instantiated when calling FileExtensionDictionary.ManufactureInstance()
public static Assembly SubClassAssembly;
public static string SubClassName;
/// <summary>
/// Entries are keyed by Name, so duplicate extension names cannot coexist.
/// </summary>
protected FileExtensionDictionary( )
{
	SetKey( "Name" );
	}
/// <summary>
/// Sets the value of the element that will be used as the dictionary key for the specified instance.
/// </summary>
/// <param name="o">A reference to an instance of type FileExtension.</param>
/// <param name="value">A reference to an instance of type string.</param>
protected override void SetKeyProperty( ValroTro.Aom.AomObjectBase o, object value )
{
	( (  FileExtension ) o ).Name = ( string ) value;
}
/// <summary>
/// Returns the value of the element that was specified as the dictionary key in the 'SetKey' method. 
/// </summary>
/// <param name="o">A reference to an instance of type FileExtension.</param>
protected override object GetKeyProperty( ValroTro.Aom.AomObjectBase o )
{
	return ( (  FileExtension ) o ).Name;
}
/// <summary>
/// Creates an instance of the type 'FileExtension'.
/// </summary>
protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
{
	return (  FileExtension ) FileExtension.ManufactureInstance();
}
/// <summary>
/// ManufactureInstance passes invariant-culture ignore-case comparison, so "EXE" and "exe" are the
/// same key.
/// </summary>
public FileExtensionDictionary( IEqualityComparer<string> theComparer ) : base( theComparer )
{
	SetKey( "Name" );
}
/// <summary>
/// Creates an instance of the type 'FileExtensionDictionary'.
/// </summary>
public static FileExtensionDictionary ManufactureInstance()
{
	FileExtensionDictionary newInstance = null;
	if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
	{
		// Try to invoke the static method with name 'ManufactureInstance' which is declared on the type with name 'SubClassName' that is declared in 'SubClassAssembly'.
		Type theType = SubClassAssembly.GetType( SubClassName );
		// The subclass factory must accept one argument, passed as false.
		object[]	args = new object[]{false};
		newInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, args ) as FileExtensionDictionary;
		if ( newInstance == null )
		{
			; // Do nothing
		}
	}else{
		newInstance = new FileExtensionDictionary(  StringComparer.InvariantCultureIgnoreCase );
	}
	if ( newInstance == null )
	{
		throw new AomApplicationException( "ERROR: Failed to create an instance of class FileExtensionDictionary" );
	}
	newInstance.Reset();
	// A fresh array view is attached after Reset.
	ValroTro.Aom.Generic.AomArray< FileExtension>	aomArray = ValroTro.Aom.Generic.AomArray< FileExtension>.ManufactureInstance( true );
	newInstance.ArrayView = aomArray;
	return newInstance;
}
/// <summary>
/// Returns the XML based schema class name of 'FileExtensionDictionary'. 
/// </summary>
[Category( "Aom Schema Definition" )]
public override string AomSchemaClassName
{
	get { return "AM.FileExtensionDictionary"; }
}
/// <summary>
/// Returns the XML abased schena definition associated with this class. 
/// </summary>
[Category( "Aom Schema Definition" )]
public override ValroTro.Aom.Schema.Definition AomSchemaDefinition
{
	get { return AMSchema.Definition; }
}
// Naming service methods
/// <summary>
/// The naming service pattern to use with this instance.
/// </summary>
public static string NamingServicePattern = "New Ext(*)";
/// <summary>
/// Counter used internally by 'NextKey'.
/// </summary>
protected ulong NamingServiceCounter;
protected override void ResetNamingServiceCounter()
{
	NamingServiceCounter = 1;
}
/// <summary>
/// Returns a string that is not present in the specified collection.
/// </summary>
protected override string NextKey()
{
	// For example, a counter of 2 gives "New Ext(2)"; taken names are skipped through
	// AomMapNamingServiceString.Next.
	string	name = NamingServicePattern;
	name = name.Replace( "*", NamingServiceCounter.ToString() );
	while ( m_collection.ContainsKey( name ) )
	{
		name = ValroTro.Aom.AomMapNamingServiceString.Next( name, NamingServicePattern );
		NamingServiceCounter++;
	}
	// Incremented on every call, so generated names keep increasing while earlier ones stay free.
	NamingServiceCounter++;
	return name;
}
// Implement common methods associated with ValroTro.Aom (debugging, and serializing)
public override string ToString()
{
	return Xml;
}
}
}
