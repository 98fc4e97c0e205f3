using System;
using System.Collections.Generic;
using ValroTro.Aom;
using ValroTro.Aom.Xml;

namespace ValroTro.Aom.MacroGeneration
{
    /// <summary>
    /// This class provides a means to generate macro code based on provided data for the C# language.
    /// </summary>
    public class CSharp : CodeGeneratorBase
	{
        /// <summary>
        /// Initializes a new instance of the CSharp class.
        /// </summary>
        public CSharp()
        {            
            // The resource name is fixed, so a renamed or missing CSharpLanguage.xml only shows up
            // at run time, when the fragments are read.
            System.Reflection.Assembly a = System.Reflection.Assembly.GetAssembly(typeof(ValroTro.Aom.MacroGeneration.CSharp));
            string[] names = a.GetManifestResourceNames();
			
            System.IO.StreamReader  sr = new System.IO.StreamReader(a.GetManifestResourceStream("ValroTro.Aom.MacroGeneration.Languages.CSharpLanguage.xml"));
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(ValroTro.Aom.MacroGeneration.Languages.macrocodefragments));

			// The `as` cast leaves Fragments null if the XML does not deserialize to
			// macrocodefragments. GetApplicationInitialization would then throw.
			Fragments = ser.Deserialize(sr) as ValroTro.Aom.MacroGeneration.Languages.macrocodefragments;
        }

        /// <summary>
        /// Takes the macro context and the object path and produces a single path representing them both.
        /// </summary>
        /// <param name="macroContext">the macro context, the object referenced.</param>
        /// <param name="aomPath">the path to the aom object from the context.</param>
        /// <returns>the object path attached to the macro context</returns>
        public override string GetObjectPath(string macroContext, string aomPath)
        {
            // With no context the path is used as it stands, so no leading "." is added.
            if(macroContext == null || macroContext.Length == 0)
			{
				return aomPath;
			}
			
			return macroContext + "." + aomPath;
        }

        /// <summary>
        /// Gets the object path to an enumerated item.
        /// </summary>
        /// <param name="theEnum">The enum to get the object path for.</param>
        /// <param name="enumValue">The Name value of the enumerated item within the system.</param>
        /// <returns>the object path to the enumerated item.</returns>        
        public override string GetFullyQualifiedEnumValue(System.Enum theEnum, string enumValue)
        {
			// The full type name keeps the generated reference unambiguous in the macro's scope.
			// For example, enum type A.B and value "X" give "A.B.X".
			return theEnum.GetType().FullName + "." + enumValue;
        }

        /// <summary>
        /// Gets a literal string in a safe form: the literal produced by GetStringLiteral prefixed
        /// with the verbatim string marker.
        /// </summary>
        /// <param name="s">the string to format as a safe language literal.</param>
        /// <returns>A string representing a literal string formatted for safe language only use.</returns>
        public override string GetSafeStringLiteral(string s)
        {
			// The literal from GetStringLiteral is returned with "@" in front of it.
			return  "@" + GetStringLiteral(s);
        }

		/// <summary>
        /// Gets a literal string. The provided string is placed between double quotation marks and any 
        /// control, non-ASCII or quotation mark characters are written as Convert.ToChar calls.
        /// </summary>
        /// <param name="s">the string in full.</param>
        /// <returns>a string representing the string as per the standard.</returns>
		protected override string GetStringLiteral(string s)
		{
			// Null and empty input both give an empty literal, two double quotes.
			if(s == null)
			{
				return "\"\"";
			}
			
			if(s.Length == 0)
			{
				return "\"\"";
			}
			
			// The loop alternates between quoted runs of plain characters and Convert.ToChar calls
			// joined by " + ". The four strings below hold the glue needed before and after each
			// run. For example, a"b becomes "a" +  Convert.ToChar(34) + "b".
			char[] array = s.ToCharArray();
			
			string result = "";

			string openstring = "";
			string opencode = "";
			string closestring = "\"";
			string closestringright = "";
			
			for(int i = array.GetLowerBound(0); i <= array.GetUpperBound(0); i++)
			{
				// A character needs a Convert.ToChar call when it is below 32, above 127 or a
				// double quote. The code is its decimal value.
				int ascii = (char)array.GetValue(i);
				if(((char)array.GetValue(i)) < 32 || ((char)array.GetValue(i)) > 127 || ((char)array.GetValue(i)) == '"')
				{
					// opencode is "\" + " after a plain run, which closes the quote first. It is "
					// + " after another code, and empty at the start.
					result += opencode + " Convert.ToChar(" + ascii.ToString() + ")";
					
					opencode = "";
					openstring = " + ";
					closestring = "\"";
					closestringright = "";

					// When the next character is also special, the next call needs a " + " joiner,
					// because no quoted run sits between them.
					if(i+1 <= array.GetUpperBound(0) && (((char)array.GetValue(i+1)) < 32 || ((char)array.GetValue(i+1)) > 127 || ((char)array.GetValue(i+1)) == '"'))
					{
						opencode = " + ";
					}
				}
				else
				{
					// A run is opened by " + " plus a quote after a code, or by a bare quote at
					// the start. Inside a run both strings are empty.
					result += openstring + closestring + ((char)array.GetValue(i)).ToString();
					
					closestring = "";
					closestringright = "\"";
					openstring = "";
					opencode = "\" + ";
				}
			}
			
			// The closing quote is added only if the string ends inside a plain run. A string made
			// only of special characters has no quotes at all.
			return result + closestringright;
		}

		/// <summary>
        /// Gets a date and time value formatted as a literal string.
        /// </summary>
        /// <param name="dt">the date and time value to string format.</param>
        /// <returns>a string representing the string as per the standard.</returns>
		public override string GetDateTimeAsStringLiteral(DateTime dt)
        {
            return "\"" + AomDateTime.WriteDateTime(dt) + "\"";
        }

		/// <summary>
        /// Gets a time value formatted as a literal string.
        /// </summary>
        /// <param name="dt">the date and time value to string format.</param>
        /// <returns>a string representing the string as per the standard.</returns>
		public override string GetTimeAsStringLiteral(DateTime dt)
        {
            return "\"" + AomDateTime.WriteTime(dt) + "\"";
        }
		
		/// <summary>
        /// Gets the date-time sibling property name.
        /// </summary>
        /// <param name="propertyName">name of the property.</param>
		public override string GetDateTimePropertyName(string propertyName)
        {
            return propertyName + "AsString";
        }
		
		/// <summary>
        /// Gets a boolean value formatted as string.
        /// </summary>
        /// <param name="value">the boolean value.</param>
        /// <returns>a string representing the boolean as per the standard.</returns>
		public override string GetBooleanValue(bool value)
		{
			// bool.ToString gives "True" or "False", but C# needs the lowercase keywords.
			return value.ToString().ToLower();
		}
		
		/// <summary>
        /// Provides language specific retrieval of the object path to the Application object.
        /// </summary>
        /// <param name="app">the Application object for the platform being generated against; this enables platform
		/// 				  specific object paths to the Application object.</param>
		public override string GetApplicationInitialization(object app)
		{
			return Fragments.aom.initializeapplication;
		}
		
		/// <summary>
		/// Gets a string representation of the value argument.
		/// </summary>
		protected override string GetValueAsKeyValueString(object value)
        {
        	if(value == null)
			{
				return "";
			}
			
        	if(value is string)
			{
				return GetSafeStringLiteral((string)value);
			}
			
           	if(value is DateTime)
            {
				DateTime time = (DateTime)value;
				// Only components down to milliseconds are written, so sub-millisecond ticks are
				// dropped. The original Kind is also replaced by Utc.
				return 
						"new DateTime(" + time.Year.ToString() +
						"," + time.Month +
						"," + time.Day +
						"," + time.Hour +
						"," + time.Minute +
						"," + time.Second +
						"," + time.Millisecond +
						",DateTimeKind.Utc)";
            }
			
           	return value.ToString();
        }
		
        protected override string GetVariableName(string name)
        {
            return name;
        }
		
		public override  bool SupportsTransactions { get { return true;}}
		public override  bool SupportsMethods { get { return true; }}
		
		public override string GetStringAsComment(string comment)
		{
			if(comment == null)
			{
				return "";
			}
			
			comment = "// " + comment;
            // Every line break, CRLF or a lone LF, gets the "// " prefix after it.
            comment = comment.Replace("\n", "\n// ");
			
			return comment;
		}
		
		public override string DetermineRealPath(string queryPath)
		{
			List<string> pathElements = null;
			
			ValroTro.Aom.Transactions.AomPathParser.SplitPath(queryPath, out pathElements);
			
			string result = "";
			
			 for(int i = 0; i < pathElements.Count; i++)
            {
	            // Quoted elements are keys. The quotes are stripped, XML escapes are undone, and
	            // the value is re-emitted as a C# literal.
	            if(pathElements[i].Contains("\"") == true)
				{
					string unencodedItem = pathElements[i].Replace("\"", "");
					unencodedItem = ValroTro.Aom.Xml.Helpers.UnencodeXMLCompatibleString(unencodedItem);
					pathElements[i] = GetSafeStringLiteral(unencodedItem);
				}
				
				string evalText = (string)pathElements[i];
				// An "Item" followed by an unquoted element is a positional index, so it is
				// written as GetAt. With a quoted key, Item is kept.
				if(i != pathElements.Count-1 && ((string)pathElements[i]).CompareTo("Item") == 0 && ((string)pathElements[i+1]).Contains("\"") == false)
				{
					evalText = "GetAt";
				}
				
				// The element after "Item" becomes its argument and is wrapped in parentheses. For
				// example, Items, Item, 2 gives "Items" + PathSeparator + "GetAt(2)".
				if(i > 0)
				{
					if(((string)pathElements[i-1]).CompareTo("Item") == 0)
					{
						result += "(";
					}
				}
				
                result += evalText;
				if(i > 0)
				{
					if(((string)pathElements[i-1]).CompareTo("Item") == 0)
					{
						result += ")";
					}					
				}
				
				if(i != pathElements.Count -1)
				{
					// No separator follows "Item", because its argument comes straight after it in
					// parentheses.
					if(((string)pathElements[i]).CompareTo("Item") != 0)
					{
						result += this.PathSeparator;
					}
				}
            }
			
			 return result;
		}
	}
}
