using System;
using System.Collections.Generic;



using ValroTro.Aom.Events;
using ValroTro.Aom.MacroGeneration.Languages;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Xml;

using System.Reflection;




namespace ValroTro.Aom.MacroGeneration
{
	/// <summary>
	/// This is a Power Shell implementation of the class used to generate macros from AOM transactions
	/// </summary>
	public class PowerShell: CodeGeneratorBase
	{
		/// <summary>
		/// Constructor, loads the resource xml
		/// </summary>
		public PowerShell()
		{
			Assembly a = Assembly.GetAssembly(typeof(PowerShell));
			String[] s = a.GetManifestResourceNames(); 
			System.IO.StreamReader sr = new System.IO.StreamReader(a.GetManifestResourceStream("ValroTro.Aom.MacroGeneration.Languages.PowerShellLanguage.xml"));
			System.Xml.Serialization.XmlSerializer s11 = new System.Xml.Serialization.XmlSerializer( typeof( ValroTro.Aom.MacroGeneration.Languages.macrocodefragments));
			Fragments  = s11.Deserialize(sr) as ValroTro.Aom.MacroGeneration.Languages.macrocodefragments;
		}

		/// <summary>
		/// Gets the full path to a node
		/// </summary>
		/// <param name="macroContext">Macro context of the root AOM object.An abbreviated context is needed to do query paths.</param>
		/// <param name="aomPath">The node whos path we need.</param>
		/// <returns>String made up of the macro context followed by the path to the node</returns>
		public override string GetObjectPath(string macroContext,string aomPath)
		{
			if (macroContext == null || macroContext.Length == 0)
			{
				return aomPath;
			}

			return macroContext + "." + aomPath;
		}

		/// <summary>
		/// Gets the fully qualified value of an enum.
		/// </summary>
		/// <param name="theEnum">Enum</param>
		/// <param name="enumValue">Valyue we want to be fully qualified</param>
		/// <returns>Fully qualified enum value string</returns>
		public override string GetFullyQualifiedEnumValue(System.Enum theEnum,string enumValue)
		{
			// PowerShell takes enum values as plain quoted names, so theEnum is not used.
			return  "\"" + enumValue + "\"";
		}


		/// <summary>
		/// Returns a String that when evaluated is the same as the input String.
		/// This is needed because some chars cannot be represented normally within a string.
		/// </summary>
		public override string GetSafeStringLiteral(String s)
		{
			return  GetStringLiteral(s); 
		}

		/// <summary>
		/// If a DateTime cannot be represented as an integer this returns a string that represents the DateTime literal in a given language
		/// This is not necesary for PowerShell as it is a string anyway
		/// </summary>
		/// <param name="dt">DateTime we want to convert to a string literal</param>
		/// <returns>String literal that represents the DateTime passed in</returns>
		public override String GetDateTimeAsStringLiteral(DateTime dt)
		{
			return "\"" + AomDateTime.WriteDateTime(dt) + "\"";
		}

		/// <summary>
		/// If a DateTime cannot be represented as an integer this returns a string that represents the DateTime literal in a given language
		/// This is not necesary for PowerShell as it is a string anyway
		/// </summary>
		/// <param name="dt">Time we want to convert to a string literal</param>
		/// <returns>String literal that represents the Time passed in</returns>
		public override String GetTimeAsStringLiteral(DateTime dt)
		{
			return "\"" + AomDateTime.WriteTime(dt) + "\"";
		}

		/// <summary>
		/// If a DateTime cannot be represented as an integer we need another property for the string representation
		/// </summary>
		/// <param name="propertyName">Existing property name</param>
		/// <returns>New property name for string representation</returns>
		public override String GetDateTimePropertyName(String propertyName)
		{
			return propertyName + "AsString";
		}

		/// <summary>
		/// Gets a boolean value. The default is to make it all lower case as PowerShell proves best.
		/// </summary>
		/// <param name="value">Boolean value to convert to a Boolean literal</param>
		/// <returns>Boolean Value lowercased</returns>
		public override String GetBooleanValue(Boolean value)
		{
			// Gives $true or $false, the PowerShell automatic variables.
			return "$" + value.ToString().ToLower();
		}

		/// <summary>
		/// Returns any required code to get the Application Id for aom or get an initialized application instance if available
		/// </summary>
		/// <param name="app">Object holding current application macro context</param>
		/// <returns>Code required to get the Application Id for aom or get an initialized application instance if available</returns>

		public override String GetApplicationInitialization(Object app)
		{
			return Fragments.aom.initializeapplication;
		}
		
		/// <summary>
		/// Gets the string value of an AOM value
		/// </summary>
		/// <param name="value">AOM Value to be stringified</param>
		/// <returns>String representation of AOM value in the context of a Key-Value pair</returns>
		protected override String GetValueAsKeyValueString(Object value)
		{
			if (value == null)
				return "";

			if (value is String)
				return GetSafeStringLiteral(value.ToString());

			if (value is DateTime)
			{
				DateTime val = (DateTime) value;
				// The Kind argument is always "Utc", whatever Kind val has.
				return "$(New-Object \"System.DateTime\" -argumentlist " + val.Year.ToString() + "," + val.Month.ToString() + "," + val.Day.ToString() + "," + val.Hour.ToString()+ "," + val.Minute.ToString()+ "," + val.Second.ToString()+ "," + val.Millisecond.ToString() + ",\"Utc\")";
			}
			return value.ToString();
		}

		/// <summary>
		/// On some languages variables need a prefix when they are initialized or used. This can be used to prepend the prefix on them.
		/// </summary>
		/// <param name="name">Name of the variable</param>
		/// <returns>Name of the variable with its prefix attached if required</returns>
		protected override String GetVariableName(String name)
		{
			return "$" + name;
		}



		/// <summary>
		/// Returns a String that when evaluated is the same as the input String.
		/// This is needed because some chars cannot be represented normally within a string.
		/// </summary>
		protected override String GetStringLiteral(String s)
		{
			// Same scheme as the Perl version, but escapes become [System.Convert]::ToChar(n) and
			// the joiner is " + ". Example: a"b gives "a" + [System.Convert]::ToChar(34) + "b".
			if (s == null)
			{
				return "\"\"";
			}

			if (s.Length == 0)
			{
				return "\"\"";
			}

			Char[] array = s.ToCharArray();
			
			String dest="";
			String plus="";
			String plus2="";
			String quote="\"";
			String quote2="";
			for(int i=array.GetLowerBound(0);i<=array.GetUpperBound(0);i++)
			{
				Char[] c = "A".ToCharArray();
				c.SetValue(array.GetValue(i),0);
				Int32 ascii = (Int32)c[0];
				if (((Char)array.GetValue(i)) <' '  || ((Char)array.GetValue(i)) > 127 || ((Char)array.GetValue(i))== '"' || ((Char)array.GetValue(i))== '$' || ((Char)array.GetValue(i))== '`')
				{
					// plus is "" after an escape that already added the joiner, or "\" + " to
					// close an open literal run.
					dest += plus + "[System.Convert]::ToChar(" + ascii.ToString() + ")";
					plus="";
					plus2=" + ";
					quote="\"";
					quote2="";
					// Looks ahead so adjacent escapes are joined. When the next char is a literal,
					// plus2 adds " + " and a new opening quote instead.
					if(i+1<=array.GetUpperBound(0) && (((Char)array.GetValue(i+1)) <' '  || ((Char)array.GetValue(i+1)) > 127 || ((Char)array.GetValue(i+1))== '"' || ((Char)array.GetValue(i+1))== '$' || ((Char)array.GetValue(i+1))== '`'))
					{
						plus = " + ";
					}
				}
				else
				{
					dest += plus2 + quote  + ((Char)array.GetValue(i)).ToString();
					quote="";
					quote2="\"";
					plus2="";
					plus= "\" + ";
				}

			}
			// Closes the final quoted run only when the string ends in a literal.
			return dest+quote2;
		}

		
		/// <summary>
		/// Get the environment appropriate values that we need for the MacroGen Placeholder in this case the relative path of the directory name
		/// </summary>
		/// <param name="macroContext">The context passed in by the user from MacroGenPlaceholder</param>
		/// <param name="placeholders">The list of placeholders used in MacroGenPlaceholder</param>
		public override void GetExtraApplicationInitializationPlaceholders(Object macroContext, Dictionary<String,String> placeholders)
		{
			if (macroContext == null)
				return;

			// All three values come from the assembly that defines the context object's type, not
			// from the calling assembly.
			placeholders["applicationassemblydirectory"] = System.IO.Path.GetDirectoryName(macroContext.GetType().Assembly.Location);
			placeholders["applicationassemblylocation"] = macroContext.GetType().Assembly.Location;
			placeholders["applicationassemblyfilename"] = System.IO.Path.GetFileName(macroContext.GetType().Assembly.Location);
		}

		/// <summary>
		/// Takes a well formed string and returns the bit that would be traditional to be in the quotes 
		/// </summary>
		public override String GetEnumerationIdentifierAsParameter(string fullyQualifiedName)
		{
			if (fullyQualifiedName == null)
				return "";
			String[] parts = fullyQualifiedName.Split('.');
			// Only the last dot segment is kept and quoted. Example: A.B.Red gives "Red".
			return GetStringLiteral(parts[parts.Length -1]);	
		}


		/// <summary>
		/// Set up a context and an object for next object.
		/// If the object has just been added use the collection to create it.
		/// If not we need to use the context for later use.
		/// If the object was created we need an event args instance for it.
		/// If it was not we need to add a path to the next object.
		/// </summary>
		protected override Boolean HandleOnAfterInsertMultiple(Dictionary<string, string> placeholders, String macroContext, AomEventArgsBase eventArgs)
		{
			InsertMultipleArgs args = (InsertMultipleArgs) eventArgs;
			placeholders["path"] = DetermineRealPath(GetObjectPath(macroContext, eventArgs.FullOriginalPath));
			placeholders["pathnocontext"] = DetermineRealPath(GetObjectPath(null, eventArgs.FullOriginalPath));
			Object newItem = args.NewItems;
			String extraCode = "";
			String newCode = "";
			String context = Publisher.GetMacroContextAsString(newItem);

			// only need to add the collection code if it has not been added already.
			
			String[] options;
			String manufacture = "";
			if (!MacroContexts.ContainsKey(newItem))
			{
				Dictionary<String, String> manufactureplaceholders = new Dictionary<String, String>();
				options = eventArgs.Source.AomSchemaClassName.Split('.');
				manufactureplaceholders["variablename"] = context;
				manufactureplaceholders["typenamespace"] = String.Join(".", options, 0, options.Length - 1);
				manufactureplaceholders["typename"] = options[options.Length - 1];
				// The collection here is made from the arrayview fragment, while each new item
				// still uses manufactureinstance.
				extraCode = SubstituteStrings(manufactureplaceholders, Fragments.aom.manufactureinstancearrayview);
				manufacture = extraCode;
			}
			else
			{
				Dictionary<String, String> aomplaceholders = new Dictionary<String, String>();
				aomplaceholders["path"] = context;
				aomplaceholders["pathnocontext"] = context;
				manufacture = SubstituteStrings(aomplaceholders, Fragments.aom.collectionclear);
			}
			// Recorded after the check, so inserting into the same collection again clears it
			// instead of creating it a second time.
			MacroContexts[newItem] = context;

			String addcode = manufacture;
			for (Int32 i = 0; i < args.NewItems.Count; i++)
			{

				newItem = args.NewItems[i];
				extraCode = "";
				newCode = Publisher.GetMacroContextAsString((newItem as AomObjectBase));
				if (!MacroContexts.ContainsKey(newItem as AomObjectBase))
				{
					Dictionary<String, String> manufactureplaceholders = new Dictionary<String, String>();
					options = (newItem as AomObjectBase).AomSchemaClassName.Split('.');
					manufactureplaceholders["variablename"] = newCode;
					manufactureplaceholders["typenamespace"] = String.Join(".", options, 0, options.Length - 1);
					manufactureplaceholders["typename"] = options[options.Length - 1];
					extraCode = SubstituteStrings(manufactureplaceholders, Fragments.aom.manufactureinstance);
				}

				// Registering each item here means an object listed twice in NewItems is only
				// created once.
				MacroContexts[newItem] = newCode;

				String eventargscode = BuildEventArgsForObject(newItem as AomObjectBase);

				addcode = addcode + extraCode + eventargscode;

				Dictionary<String, String> aomplaceholders2 = new Dictionary<String, String>();
				aomplaceholders2["variablename"] = newCode;
				aomplaceholders2["path"] = DetermineRealPath(context);
				aomplaceholders2["pathnocontext"] = aomplaceholders2["path"];
				addcode = addcode + SubstituteStrings(aomplaceholders2, Fragments.aom.arrayadd);

			}

			// The indices are passed as an escaped string literal.
			placeholders["indices"] = GetStringLiteral(args.Indices);
			placeholders["variablename"] = context;
			String result = SubstituteStrings(placeholders, Fragments.aom.arrayinsertmultiple);
			String comment = SubstituteStrings(placeholders, Fragments.aom.arrayinsertmultiplecomment);
			if (addcode.Length > 0)
			{
				// The creation code for the collection and its items comes before the insert
				// statement that refers to them.
				result = addcode + result;
			}
			placeholders["code"] = result;
			placeholders["comment"] = comment;
			return true;
		}

		/// <summary>
		/// Set up a context and an collection for next collection.
		/// If the collection has just been added use the addcollection to create it.
		/// If not we need to use the context for later use.
		/// If the object was created we need an event args instance for it.
		/// If it was not we need to add a path to the next object into the collection.
		/// </summary>
		protected override Boolean HandleOnAfterInsertCollection(Dictionary<string, string> placeholders, String macroContext, AomEventArgsBase eventArgs)
		{
			InsertCollectionArgs args = (InsertCollectionArgs) eventArgs;
			placeholders["path"] = DetermineRealPath(GetObjectPath(macroContext, eventArgs.FullOriginalPath));
			placeholders["pathnocontext"] = DetermineRealPath(GetObjectPath(null, eventArgs.FullOriginalPath));
			Object newItem = args.NewItems;
			String extraCode = "";
			String newCode = "";
			String context = Publisher.GetMacroContextAsString(newItem);
				
			// only need to add the collection code if it has not been added already.
			String[] options;
			String manufacture = "";
			// If the collection has no context yet it is created from the arrayview fragment.
			// Otherwise the existing variable is cleared before items are added back.
			if (!MacroContexts.ContainsKey(newItem))
			{
				Dictionary<String, String> manufactureplaceholders = new Dictionary<String, String>();
				options = eventArgs.Source.AomSchemaClassName.Split('.');
				manufactureplaceholders["variablename"] = context;
				manufactureplaceholders["typenamespace"] = String.Join(".", options, 0, options.Length - 1);
				manufactureplaceholders["typename"] = options[options.Length - 1];
				extraCode = SubstituteStrings(manufactureplaceholders, Fragments.aom.manufactureinstancearrayview);
				manufacture = extraCode;
			}
			else
			{
				Dictionary<String, String> aomplaceholders = new Dictionary<String, String>();
				aomplaceholders["path"] = context;
				aomplaceholders["pathnocontext"] = context;
				manufacture = SubstituteStrings(aomplaceholders, Fragments.aom.collectionclear);
			}
			MacroContexts[newItem] = context;

			String addcode = manufacture;
			for (Int32 i = 0; i < args.NewItems.Count; i++)
			{
				newItem = args.NewItems[i];
				extraCode = "";
				newCode = Publisher.GetMacroContextAsString((newItem as AomObjectBase));
				if (!MacroContexts.ContainsKey(newItem as AomObjectBase))
				{
					Dictionary<String, String> manufactureplaceholders = new Dictionary<String, String>();
					options = (newItem as AomObjectBase).AomSchemaClassName.Split('.');
					manufactureplaceholders["variablename"] = newCode;
					manufactureplaceholders["typenamespace"] = String.Join(".", options, 0, options.Length - 1);
					manufactureplaceholders["typename"] = options[options.Length - 1];
					extraCode = SubstituteStrings(manufactureplaceholders, Fragments.aom.manufactureinstance);
				}

				MacroContexts[newItem] = newCode;

				String eventargscode = BuildEventArgsForObject(newItem as AomObjectBase);

				addcode = addcode + extraCode + eventargscode;

				Dictionary<String, String> aomplaceholders2 = new Dictionary<String, String>();
				aomplaceholders2["variablename"] = newCode;
				aomplaceholders2["path"] = DetermineRealPath(context);
				aomplaceholders2["pathnocontext"] = aomplaceholders2["path"];
				addcode = addcode + SubstituteStrings(aomplaceholders2, Fragments.aom.arrayadd);

			}

			// One insert position is written as a plain number.
			placeholders["index"] = args.Index.ToString();
			placeholders["variablename"] = context;
			String result = SubstituteStrings(placeholders, Fragments.aom.arrayinsertcollection);
			String comment = SubstituteStrings(placeholders, Fragments.aom.arrayinsertcollectioncomment);
			if (addcode.Length > 0)
			{
				result = addcode + result;
			}
			placeholders["code"] = result;
			placeholders["comment"] = comment;
			return true;
		}
		
		/// <summary>
		/// Gets a value that indicates where the AOM schema supports Transactions
		/// requiring the use of GoTo like functionality to restore the data graph
		/// </summary>
		public override Boolean SupportsTransactions
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value that indicates where the AOM schema supports Methods
		/// requiring the us of more senophisticated structure.  If they are supported
		/// but the code can't support them it will not be generated.
		/// </summary>
		public override Boolean SupportsMethods
		{
			get
			{
			return true;
			}
		}


		/// <summary>
		/// Rebuilds the query path for PowerShell. "Item" followed by an unquoted index becomes
		/// GetAt(n), and a quoted key keeps Item("k"). Example: a.Item.3 gives a-&gt;GetAt(3).
		/// </summary>
		public override string DetermineRealPath(String queryPath)
		{
		    List<String> pathParts;
			AomPathParser.SplitPath(queryPath, out pathParts);
			String result = "";
		    for (Int32 i = 0; i < pathParts.Count; i++)
		    {
		        //an annoying thing we have to remove
		        if (pathParts[i].Contains("\""))
		        {
		            // Quoted parts are stripped of quotes and XML encoding, then re-escaped as
		            // PowerShell literals.
		            String strippedString = pathParts[i].Replace("\"", "");
		            strippedString = Helpers.UnencodeXMLCompatibleString(strippedString);
		            pathParts[i] = GetSafeStringLiteral(strippedString);
		        }

		        String temp = pathParts[i];

		        // This checks the quotes that the escaping above has put back. A key that had them
		        // becomes a PowerShell string, so only numeric-style indexes use GetAt.
		        if (i != pathParts.Count - 1 && pathParts[i].CompareTo("Item") == 0 && !pathParts[i + 1].Contains("\""))
		        {
		            temp = "GetAt";
		        }
		        if (i > 0 && (pathParts[i - 1]).CompareTo("Item") == 0)
		        {
		            result += "(";
		        }
		        result += temp;
		        if (i > 0 && (pathParts[i - 1]).CompareTo("Item") == 0)
		        {
		            result += ")";
		        }
		        // No separator goes after Item or GetAt, because the argument in parentheses
		        // follows straight on.
		        if (i != pathParts.Count - 1 && pathParts[i].CompareTo("Item") != 0)
		        {
		            result += PathSeparator;
		        }
		    }
			return  result;
		}

		public override String GetStringAsComment(String comment)
		{
			if (comment == null)
			{
				return "";
			}
			comment = "# " + comment;
			// CRLF and bare LF breaks both continue the comment.
			comment = comment.Replace("\r\n", "\n").Replace("\n", "\r\n# ");
			return comment;
		}
	}
}
