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
/// Represents a collection of File objects in the schema.
/// </summary>
[Serializable] // Needed for generics
[AomXmlClass(FullyQualifiedName="AM.FileCollection" )]
public class FileCollection : ValroTro.Aom.Generic.AomMap<string, File>
{
public static string AomStaticSchemaClassName = "AM.FileCollection";
// Allow users to override which subclass of File is instantiated when calling FileCollection.ManufactureInstance()
public static Assembly SubClassAssembly;
public static string SubClassName;
/// <summary>
/// Items are keyed by their Path, so two files with the same Path cannot coexist.
/// </summary>
protected FileCollection( )
{
	SetKey( "Path" );
	}
/// <summary>
/// Sets the value of the element that will be used as the dictionary key for the specified instance.
/// </summary>
/// <param name="o">A reference to an instance of type File.</param>
/// <param name="value">A reference to an instance of type string.</param>
protected override void SetKeyProperty( ValroTro.Aom.AomObjectBase o, object value )
{
	( (  File ) o ).Path = ( string ) value;
}
/// <summary>
/// Returns the value of the element that was specified as the dictionary key in the 'SetKey' method. 
/// </summary>
/// <param name="o">A reference to an instance of type File.</param>
protected override object GetKeyProperty( ValroTro.Aom.AomObjectBase o )
{
	return ( (  File ) o ).Path;
}
/// <summary>
/// Creates an instance of the type 'File'.
/// </summary>
protected override ValroTro.Aom.AomObjectBase ManufactureElementInstance()
{
	return (  File ) File.ManufactureInstance();
}
/// <summary>
/// Keys are compared with theComparer; ManufactureInstance uses invariant-culture case-insensitive
/// comparison, so paths that differ only in case collide.
/// </summary>
public FileCollection( IEqualityComparer<string> theComparer ) : base( theComparer )
{
	SetKey( "Path" );
}
/// <summary>
/// Creates an instance of the type 'FileCollection'.
/// </summary>
public static FileCollection ManufactureInstance()
{
	FileCollection newInstance = null;
	if ( SubClassAssembly != null && SubClassName != null && SubClassName.Length > 0 )
	{
		// Try to invoke the static method with name 'ManufactureInstance' which is declared on the type with name 'SubClassName' that is declared in 'SubClassAssembly'.
		Type theType = SubClassAssembly.GetType( SubClassName );
		// The subclass factory receives a single false argument, so its ManufactureInstance must
		// take one parameter that accepts a bool.
		object[]	args = new object[]{false};
		newInstance = theType.InvokeMember( "ManufactureInstance", BindingFlags.InvokeMethod, null, null, args ) as FileCollection;
		if ( newInstance == null )
		{
			; // Do nothing
		}
	}else{
		newInstance = new FileCollection(  StringComparer.InvariantCultureIgnoreCase );
	}
	if ( newInstance == null )
	{
		throw new AomApplicationException( "ERROR: Failed to create an instance of class FileCollection" );
	}
	newInstance.Reset();
	// The array view is attached after Reset, giving each new collection its own ordered view.
	ValroTro.Aom.Generic.AomArray< File>	aomArray = ValroTro.Aom.Generic.AomArray< File>.ManufactureInstance( true );
	newInstance.ArrayView = aomArray;
	return newInstance;
}
/// <summary>
/// Returns the XML based schema class name of 'FileCollection'. 
/// </summary>
[Category( "Aom Schema Definition" )]
public override string AomSchemaClassName
{
	get { return "AM.FileCollection"; }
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
public static string NamingServicePattern = "New Item (*)";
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
	// For example, a counter of 3 gives "New Item (3)"; if that name is taken,
	// AomMapNamingServiceString.Next derives the following candidate.
	string	name = NamingServicePattern;
	name = name.Replace( "*", NamingServiceCounter.ToString() );
	while ( m_collection.ContainsKey( name ) )
	{
		name = ValroTro.Aom.AomMapNamingServiceString.Next( name, NamingServicePattern );
		NamingServiceCounter++;
	}
	// The counter moves past the returned name, so the next call starts one higher even if this
	// key is never used.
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
