/*
 * Defines the two errors that the schema-checking Serializer.Read raises on a document's root
 * element. One is raised when the root's class is not related to the expected root class, the
 * other when its version is newer than the schema's. Each keeps the element type and the schema in
 * public fields so a catcher can inspect them.
 */
using System;
using ValroTro.Aom.Schema;

namespace ValroTro.Aom.Serialization
{
	#region NonRelatedClassTypeException
	/// <summary>
	/// Exception thrown by the parser if it encounters a foreign node that is not part of the inheritance hierarchy 
	/// of the location of the parse.
	/// </summary>
	public class NonRelatedClassTypeException : System.ApplicationException
	{
		public Definition Schema;
		public string ExpectedSchemaClassType;
		public string ElementType;
		
		/// <summary>
		/// The parameterless and message-only constructors leave all three fields null.
		/// </summary>
		public NonRelatedClassTypeException()  {}
		public NonRelatedClassTypeException(string str) : base(str)  {}
		
		public NonRelatedClassTypeException(string elementType, string expectedSchemaClassType, Definition schema)
         : base("ERROR: The XML data being parsed is not of the expected type. The program is looking for a class related to '" + expectedSchemaClassType + "' but encountered an element of type '" + elementType + "' which is not related. ")
		 {
			 ElementType = elementType;
			 ExpectedSchemaClassType = expectedSchemaClassType;
			 Schema = schema;
		 }
	}


	public class VersionTooHighException : System.ApplicationException
	{
		public Definition Schema;
		public string ActualVersionAsString;
		public string ElementType;
		
		public VersionTooHighException()  {}
		public VersionTooHighException(string str) : base(str)  {}
		
		/// <summary>
		/// The schema must not be null, because the message reads the version of its static schema
		/// before the constructor body runs.
		/// </summary>
		public VersionTooHighException(string elementType, string versionAsString, Definition schema)
         : base("ERROR: The XML data being parsed is not of the expected version. The program is looking for '" + elementType + "." + schema.GetStaticSchema().VersionAsString + "' but encountered an element of type '" + elementType + "." + versionAsString + "'. It is not possible to downgrade versions. ")
		 {
			 // ActualVersionAsString is the version found in the data, for example "0002" when the
			 // schema expects "0001".
			 ElementType = elementType;
			 ActualVersionAsString = versionAsString;
			 Schema = schema;
		 }
	}

	#endregion NonRelatedClassTypeException
}
