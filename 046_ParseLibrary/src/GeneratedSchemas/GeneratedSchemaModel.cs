/*
 * Holds the schema language's own definition as text, turns it into a Schema on demand, and maps
 * parsed composite instances onto typed wrapper objects. TheSchema parses SchemaText the first
 * time it is read and keeps the result in a static field, so every later read returns that same
 * object. Make takes an instance, reads the name of its most specific class and picks the matching
 * wrapper from a fixed table of the schema language's class names. When the name is not in that
 * table, it climbs the base-class chain, looking each class up in the schema that owns the
 * instance's field, until a known name is reached; with no known ancestor, the plain
 * GeneratedSchemaBaseObject wrapper is used.
 */
using ParseLibrary.GeneratedSchemas;

namespace ParseLibrary.GeneratedSchemas
{
	/// <summary>
	/// Has only static members. It serves both as the cache for the parsed system schema and as the
	/// factory that GeneratedSchemaBaseObject.Parent calls to re-wrap parents.
	/// </summary>
	public class GeneratedSchemaModel
	{
		/// <summary>
		/// Stays null until TheSchema is first read. After that it holds the parsed result for the
		/// life of the process.
		/// </summary>
		private static Schema theSchema = null;
		/// <summary>
		/// Because the result is cached, any change to the public SchemaText field made after the
		/// first read has no effect on the Schema this property returns.
		/// </summary>
		public static Schema TheSchema
		{
			get
			{
				if(theSchema == null)
				{
					// The parse runs here, lazily, on the first read rather than when the type is
					// loaded.
					theSchema = SystemSchema.ParseUserSchema(SchemaText,null,null,null);
				}
				return theSchema;
			}
		}
		/// <summary>
		/// Uses OfSpecificClass, the instance's own class rather than any base, so the most
		/// specific wrapper is tried first. For example, an instance whose class is "int" comes
		/// back as an Int, not as a Primitive or a Field, even though int derives from primitive in
		/// the schema text.
		/// </summary>
		public static GeneratedSchemaBaseObject Make(CompositeInstance ci)
		{
			return Make(ci.OfSpecificClass.Name,ci);
		}
		/// <summary>
		/// Recursive worker. className starts as the instance's own class name and, on each
		/// recursion, becomes the name of the previous class's base. ci stays the same throughout,
		/// so whichever wrapper is finally chosen still wraps the original instance.
		/// </summary>
		private static GeneratedSchemaBaseObject Make(string className, CompositeInstance ci)
		{
			// C# compares switch strings exactly and case-sensitively, so the cases must match the
			// lowercase class names in SchemaText character for character. Names such as String,
			// DateTime, Object, Enum and Attribute here are the wrapper types with a Make method
			// in this namespace, not the System types of the same name.
			switch(className)
			{
				// The root class "schema" maps to GeneratedSchema. The name Schema is already
				// taken by the parsed-model type that TheSchema returns.
				case "schema": return GeneratedSchema.Make(ci);
				case "include": return Include.Make(ci);
				case "class": return Class.Make(ci);
				case "field": return Field.Make(ci);
				case "primitive": return Primitive.Make(ci);
				// "reference" is abstract in the schema text. Its case is still useful, because
				// the climb below reaches it for a class derived from reference that has no case
				// of its own.
				case "reference": return Reference.Make(ci);
				// The three reference kinds all derive from reference but each has its own
				// wrapper, so a reference instance is wrapped by its exact kind rather than by the
				// base.
				case "references_one": return ReferencesOne.Make(ci);
				case "references_many": return ReferencesMany.Make(ci);
				case "references_one_or_more": return ReferencesOneOrMore.Make(ci);
				case "string": return String.Make(ci);
				case "symbol": return Symbol.Make(ci);
				case "int": return Int.Make(ci);
				case "big_int": return BigInt.Make(ci);
				case "date_time": return DateTime.Make(ci);
				case "date": return Date.Make(ci);
				case "time": return Time.Make(ci);
				case "bool": return Bool.Make(ci);
				case "object": return Object.Make(ci);
				// one, optional, many and one_or_more are the object-derived field kinds. They
				// differ only in how many occurrences a document may contain, as the descriptions
				// in SchemaText state.
				case "one": return One.Make(ci);
				case "optional": return Optional.Make(ci);
				case "many": return Many.Make(ci);
				case "one_or_more": return OneOrMore.Make(ci);
				case "enum": return Enum.Make(ci);
				case "enum_def": return EnumDef.Make(ci);
				case "enum_def_item": return EnumDefItem.Make(ci);
				case "type_list": return TypeList.Make(ci);
				case "type_list_item": return TypeListItem.Make(ci);
				// "attribute" can be attached to classes, fields, enum_defs, enum_def_items and
				// type_lists in the schema text. This one case covers all of those uses.
				case "attribute": return Attribute.Make(ci);
				case "inline": return Inline.Make(ci);
				case "inline_field": return InlineField.Make(ci);
				case "inline_text": return InlineText.Make(ci);
				case "unique": return Unique.Make(ci);
				case "field_name": return FieldName.Make(ci);
			}
			// Reached only when no case matched. The class is looked up by name in the schema that
			// owns ci's field, and the recursion repeats with its base class's name. For example,
			// for an instance of a class "x" declared with base "primitive", the first call misses
			// the switch, finds x's base, and the second call returns a Primitive. The recursion
			// ends at the first listed name or at a class with no base.
			if(ci.Field.Schema.Classes[className].BaseClass != null)
				return Make(ci.Field.Schema.Classes[className].BaseClass.Name, ci);
			// The fallback for a class chain with no listed name anywhere in it. The caller then
			// gets only the generic wrapper and none of the typed members.
			return GeneratedSchemaBaseObject.Make(ci);
		}


/// <summary>
/// The schema language described in itself. Each "class" line names a class, optionally followed by
/// its base, as in "class string primitive". Indented lines declare fields as a type, a name and an
/// optional default, and deeper lines add modifiers such as description, optional, required or
/// attribute. Because this is a C# verbatim string, each doubled quote is read as a single quote by
/// the parser. Every class name that needs a typed wrapper must also appear as a case in Make
/// above; without one, its instances resolve through their base class instead.
/// </summary>
public static string SchemaText = @"#
# This must be kept in sync with the SystemSchema.Make function which builds up this same
# schema with C#. That's what gets the schema bootstrapped.
#
# SystemSchemaGenerated.cs gets generated from this. The extension isn't .g.cs as it needs to be checked
# in and .g. files are excluded from TFS. Manually build project _Build/GenerateFromSystemSchema to generate.
# It doesn't automatically run because you need to check the SystemSchemaGenerated.cs out first. Also, be
# mindful that ParseTools.exe (which performs the generation) depends on ParseLibrary.dll, and ParseLibrary.dll
# is the dll that contains the generated file, so there's a bit of a circle going on.

class schema # The root of a schema document
    many include
    many class
    many enum_def
    many type_list
    many attribute

class include
    description ""Include the types from another schema file here""
    string file_name
        description ""Absolute or relative path to another schema file that should be included.""
    inline_field file_name


class class
    description ""A class is a user defined type. It consists of a number of data fields and should have a unique name.""
    symbol name 
        description ""A unique name for this class""
        required
        attribute highlight """"
    symbol base
        optional
        description ""The name of a class that this class should inherit from. This class will inherit all of the fields from the base class.""
    string description """"
        description ""A description of the purpose of this class.""
    bool abstract false
        description ""This class can only to be used as a base class. It doesn't make sense for it to be used directly within a document. Classes derived from it may however be used.""
    bool ordered false
        description ""When this class is used in a document, the fields in the document must be placed in the same order as they appear in this class.""
    bool hidden false
        description ""The class won't be shown in the list in auto-complete suggestions.""
    bool partial false
        description ""Allow further classes to be defined with the same name. Duplicate definitions (all marked as partial) will be merged into one class containing all of the fields.""
    bool auto_indent false
        description ""When pressing Return after beginning a class of this type, the cursor will automatically indent so the author can type indented fields.""
    many field
        description ""All of the fields that make up this class.""
    many inline
        description raw""In a document fields are ordinarily typed out as name/value pairs that are indented under the class they belong to. Inline fields can instead be placed immediately after the class name. The names of inline fields doesn't need to be give because the position of the fields is used to determine which is which.

Example schema fragment:
    class person
        string name
        int age
        inline_field name

Example document:
    person """"Bob""""    # The 'name' field is marked as being inline so """"Bob"""" can be placed immediately after and on the same line as 'person'.
        age 23      # The 'age' field is not inline, so it must be indented and the name of the field must be included.""raw
    many unique
    many attribute
    inline_field name
    inline_field base
    auto_indent

class field
    description ""Base class for all primitive and object fields.""
    string description """"
        description ""Hint text that will explain to the user of this schema what the purpose of the field is. The text you are reading now is exactly such a description for the description field!""
    string label
        optional
        description ""For display in UI's, the field name can have
    (1) Underscores replaced with spaces.
    (2) Spaces inserted between digits and alpha characters.
    (2) The first letter of each word capitalized.
If that's still not suitable for human consumption, specify a label here to use instead.""
    abstract
    many attribute
    bool hidden false
        description ""Set true to have the field not show up in auto-complete.""

class primitive field
    abstract
    symbol name
        description ""Enter a name for this field which must be unique within this class and it's base classes.""
        required
    bool required
        description ""Specify 'required' to mean a document that uses this schema must provide a value for this field.
If a 'default' value is supplied for the field, then the field is assumed to not be required.
If no 'default' value is supplied, the field is assumed to be optional.
See also 'optional' which does the reverse. Only one of 'required' or 'optional' can be specified.""
        optional
    bool optional
        description ""Specify optional to allow a document that uses this schema to leave out a value for this field.
If a 'default' value is supplied for the field, then the field is assumed to be optional.
If no 'default' value is supplied, the field is assumed to be required.
See also 'required' which does the reverse. Only one of 'required' or 'optional' can be specified.""
        optional
    optional reference
    inline_field name

class reference
    abstract
    string path_to_target
    symbol field_of_target
    inline_field path_to_target
    inline_field field_of_target

class references_one reference
class references_many reference
class references_one_or_more reference

class string primitive
    description raw_string_desc""A string can be entered in one of three formats.
(1) As plain text surrounded by double-quotes (""). A double-quote character cannot be used within the body of the string.
        ""Hello world!"".

(2) Precede the first double-quote with a backspace to enable the use of json style escapes in the string.
        \""Line one\nLine two. A tab:\t. A unicode character-point: \uA403""

(3) Use raw to allow any character data, this is useful when copying in formatted data (eg an xml or json document) as a string value.
        raw""Anything is allowed here including double-quote:"".""raw
    If the string itself happens to contain the text '""raw' which would prematurely end the string, append an additional guid or other random chars and digits that doesn't appear in the content.
        raw_21276DC2E6""Anything is allowed here including double-quote followed by raw:""raw. The same guid that introduced the string will terminate it""raw_21276DC2E6""raw_string_desc
    string default
        optional
    string pattern
        optional
    bool expand false
        description ""Set true to indicate that, where it is appropriate, the string value will be expanded (for example to resolve environment variables).""
    inline_field name
    inline_field default

class symbol primitive
    description ""A symbol is used as an id, key or name. It can consist of lowercase letters and digits. Underscores can be used to separate words. It must start with a letter. Examples:
    wednesday
    red
    size_64
    day_of_week
    person
    count_of_books
    id_3242
    key_fd388116_73be_4d27_99ce_c493c8ac5629""
    symbol default
        optional
    bool default_with_new_guid false
        description ""When enabled, if no value is supplied, then a new unique value will be generated from a GUID.""
    inline_field name
    inline_field default

class int primitive
    int default 0
    int minimum 0
    int maximum 0
    inline_field name
    inline_field default

class big_int primitive
    big_int default 0
    big_int minimum 0
    big_int maximum 0
    inline_field name
    inline_field default

class date_time primitive
    date_time default 0001-01-01T00:00:00
    inline_field name
    inline_field default
    description ""A date time in the format yyyy-MM-ddTHH:mm:ss""

class date primitive
    date default 0001-01-01
    inline_field name
    inline_field default
    description ""A date in the format yyyy-MM-dd""

class time primitive
    time default 00:00:00
    inline_field name
    inline_field default
    description ""A time in the format HH:mm:ss""

class bool primitive
    description ""A bool field will have a value that is either 'true' or 'false'.""
    bool default false
    inline_field name
    inline_field default

class object field
    abstract
    symbol class_name
        description ""The name of a class or type_list. All the fields of the class will become sub-fields of this field""
        required
        attribute highlight """"
    symbol name
        description ""An optional name for this field. This only needs to be specified if the class_name is not a suitable name.""
        optional
    inline_field class_name
    inline_field name

class one object
    description ""A composite field. The field will itself be comprised of all the fields from the named class. One of these fields must be included.""
class optional object
    description ""A composite field. The field will itself be comprised of all the fields from the named class. One or zero of these fields can be included.""
class many object
    description ""A composite field. The field will itself be comprised of all the fields from the named class. Zero or more of these fields can be included.""
class one_or_more object
    description ""A composite field. The field will itself be comprised of all the fields from the named class. One or more of these fields can be included.""

class enum field
    description ""A field that has a value which must be one of the enum_def's items""
    symbol enum_def_name
        description ""The name of the enum_def which defines all of the possible values this field can take""
        required
        attribute highlight """"
    symbol name
        description ""An optional name for this field. This only needs to be specified if the enum_def_name is not a suitable name.""
        optional
    symbol default
        optional
    bool required
        description ""Specify 'required' to mean a document that uses this schema must provide a value for this field.
If a 'default' value is supplied for the field, then the field is assumed to not be required.
If no 'default' value is supplied, the field is assumed to be optional.
See also 'optional' which does the reverse. Only one of 'required' or 'optional' can be specified.""
        optional
    bool optional
        description ""Specify optional to allow a document that uses this schema to leave out a value for this field.
If a 'default' value is supplied for the field, then the field is assumed to be optional.
If no 'default' value is supplied, the field is assumed to be required.
See also 'required' which does the reverse. Only one of 'required' or 'optional' can be specified.""
        optional
    inline_field enum_def_name
    inline_field name
    inline_field default

class enum_def
    description ""Defines a number of items that comprise the enum and gives it a unique name.""
    symbol name
        description ""A unique name for this enum_def.""
        required
        attribute highlight """"
    string description """"
        description ""Hint text that will explain to the user of this schema what the purpose of this enum_def is. The text you are reading now is exactly such a description for the description field!""
    many enum_def_item item
    many attribute
    inline_field name
    auto_indent
class enum_def_item
    symbol item
        description ""A unique, descriptive, name for this enum item within the enum_def""
    string description """"
        description ""Hint text that will explain to the user of this schema what the purpose of this enum item is. The text you are reading now is exactly such a description for the description field!""
    string label
        optional
        description ""For display in UI's, the item name can have
    (1) Underscores replaced with spaces.
    (2) Spaces inserted between digits and alpha characters.
    (3) The first letter of each word capitalized.
If that's still not suitable for human consumption, specify a label here to use instead.""
    many attribute
    inline_field item

class type_list
    description ""A collection of class names. A type_list can be used to help validate a document to ensure that in a particular context only types from the type list are used.""
    symbol name
        description ""A unique name for this type_list.""
        required
        attribute highlight """"
    string description
        description ""Hint text that will explain to the user of this schema what the purpose of this type_list is. The text you are reading now is exactly such a description for the description field!""
    many type_list_item item
    many attribute
    inline_field name
    auto_indent

class type_list_item
    symbol item
        description ""The name of a class to include in this list""
        required
    inline_field item

class attribute
    description ""A name value pair which can be attached to any element in a schema. It is used to associate additional meta data along with a schema element.""
    symbol name
        required
    string value
    inline_field name
    inline_field value

class inline
    abstract
class inline_field inline
    description ""Name fields in this class (or base) as being inline. Then, when a new field is started, inline fields can be written directly after the field name and on the same line. If an 'inline' is used within a class, any 'inline's in the base class will be ignored.""
    symbol field_name
        required
    inline_field field_name
class inline_text inline
    description ""Literal text that must be typed between inline values.""
    string text
        required
    inline_field text

class unique
    many field_name field

class field_name
    symbol name
    inline_field name
    
";
	}
}
