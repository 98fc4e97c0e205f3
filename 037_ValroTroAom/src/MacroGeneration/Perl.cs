/*
 * Turns AOM change events into Perl macro source by overriding the language hooks of
 * CodeGeneratorBase. It supplies string and value literals, boolean and enum forms, "# " comments,
 * and the rewriting of dotted AOM paths into "->" chains. Code templates come from an embedded XML
 * resource that the constructor deserializes into Fragments, so every fragment lookup depends on
 * that step. The two insert handlers read and write the inherited MacroContexts map: an object
 * already in it is reused through its recorded variable name instead of being created again.
 */
using ValroTro.Aom.Events;
using ValroTro.Aom.MacroGeneration;
using ValroTro.Aom.MacroGeneration.Languages;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Xml;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ValroTro.Aom.MacroGeneration
{
	/// <summary>
	/// A plain List of CodeGeneratorBase with no members of its own.
	/// </summary>
	public class CodeGeneratorBaseCollection : List<CodeGeneratorBase>
	{
		
	}

	/// <summary>
	/// This is used to store context for each object while the macro is being created
	/// The context is a variable name in the created code which can be used to refer to this object
	/// </summary>
	public class MacroContextDictionary : Dictionary<object, string>
	{
		
	}
	/// <summary>
	/// Perl generator: only the overrides below differ from the base class.
	/// </summary>
	public class Perl : CodeGeneratorBase
	{
	    /// <summary>
	    /// The resource is looked up in the assembly that holds the CSharp type. If the name is not
	    /// found, GetManifestResourceStream returns null and the StreamReader constructor throws,
	    /// so no Perl instance exists without Fragments.
	    /// </summary>
	    public Perl()
	    {
	        Assembly a = Assembly.GetAssembly(typeof(CSharp));
	        String[] s = a.GetManifestResourceNames();
	        System.IO.StreamReader sr = new System.IO.StreamReader(a.GetManifestResourceStream("ValroTro.Aom.MacroGeneration.Languages.PerlLanguage.xml"));
	        System.Xml.Serialization.XmlSerializer s11 = new System.Xml.Serialization.XmlSerializer( typeof( ValroTro.Aom.MacroGeneration.Languages.macrocodefragments));
	        Fragments = s11.Deserialize(sr) as ValroTro.Aom.MacroGeneration.Languages.macrocodefragments;
	    }

	    public override string GetObjectPath(string macroContext,string aomPath)
		{
			// A null or empty context leaves the path unchanged. Otherwise the two are joined with
			// a dot, so "app" and "Items" give "app.Items". DetermineRealPath later turns the dots
			// into Perl "->" form.
			if (macroContext == null || macroContext.Length == 0)
			{
				return aomPath;
			}

			return macroContext + "." + aomPath;
		}

		public override string GetFullyQualifiedEnumValue(System.Enum theEnum,string enumValue)
		{
			// Dots in the enum's full type name become underscores, so value Red of type A.B.Color
			// gives A_B_Color_Red.
			return  theEnum.GetType().FullName.Replace(".", "_") + "_" + enumValue;
		}
		
		public override string GetSafeStringLiteral(String s)
		{
            return  GetStringLiteral(s); 
		}

	    /// <summary>
	    /// Builds a Perl expression equal to s. Printable ASCII runs are emitted as double-quoted
	    /// text, and control chars, chars above 127, the double quote and the $, @ and \ that
	    /// Perl interprets inside double quotes become chr(n), joined with
	    /// " . ". Example: a"b gives "a" . chr(34) . "b".
	    /// </summary>
	    protected override string GetStringLiteral(String s)
		{
			// Null and empty input both give an empty quoted literal, so callers never get an
			// empty string back.
			if (s == null)
			{
				return "\"\"";
			}

			if (s.Length == 0)
			{
				return "\"\"";
			}

			Char[] array = s.ToCharArray();
			
			// dest is the output. plus goes before a chr() call, and plus2 goes before a plain
			// char that follows a chr(). quote opens a new quoted run, and quote2 closes the last
			// run if the text ends inside quotes.
			String dest="";
			String plus="";
			String plus2="";
			String quote="\"";
			String quote2="";
			for(int i=array.GetLowerBound(0);i<=array.GetUpperBound(0);i++)
			{
				// The char is copied into a one-char array to read its UTF-16 code unit as an
				// integer. A char outside the BMP therefore becomes two chr() calls, one per
				// surrogate.
				Char[] c = "A".ToCharArray();
				c.SetValue(array.GetValue(i),0);
				Int32 ascii = (Int32)c[0];
				// A char needs chr() when it is below space, above 127 or is a double quote, $, @ or \. Every
				// other char is copied into the open quoted run as it stands.
				if (((Char)array.GetValue(i)) <' '  || ((Char)array.GetValue(i)) > 127 || ((Char)array.GetValue(i))== '"' || ((Char)array.GetValue(i))== '$' || ((Char)array.GetValue(i))== '@' || ((Char)array.GetValue(i))== '\\')
				{
					// After a plain char, plus is "\" . ", which closes the open run before this
					// chr(). Example "$$": the first pass emits chr(36) and the lookahead sets
					// plus to " . ", so the result is chr(36) . chr(36).
					dest += plus + "chr(" + ascii.ToString() + ")";
					plus="";
					plus2=" . ";
					quote="\"";
					quote2="";
					// The lookahead uses the same test as above. Two chr() calls in a row are then
					// joined by " . " without opening an empty quoted run between them.
					if(i+1<=array.GetUpperBound(0) && (((Char)array.GetValue(i+1)) <' '  || ((Char)array.GetValue(i+1)) > 127 || ((Char)array.GetValue(i+1))== '"' || ((Char)array.GetValue(i+1))== '$' || ((Char)array.GetValue(i+1))== '@' || ((Char)array.GetValue(i+1))== '\\'))
					{
						plus = " . ";
					}
				}
				else
				{
					// The quote is emitted only when a new run starts, because quote is cleared
					// after the first plain char of a run.
					dest += plus2 + quote  + ((Char)array.GetValue(i)).ToString();
					quote="";
					quote2="\"";
					plus2="";
					plus= "\" . ";
				}

			}
			// quote2 is "\"" only when the last char was plain, so the final run gets its closing
			// quote.
			return dest+quote2;
		}

	    public override String GetDateTimeAsStringLiteral(DateTime dt)
		{
			// The text comes from AomDateTime.WriteDateTime wrapped in double quotes, not passed
			// through GetStringLiteral.
			return "\"" + AomDateTime.WriteDateTime(dt) + "\"";
		}

	    public override String GetTimeAsStringLiteral(DateTime dt)
		{
			return "\"" + AomDateTime.WriteTime(dt) + "\"";
		}

	    public override String GetDateTimePropertyName(String propertyName)
		{
			// Names the string-form property, so "Created" gives "CreatedAsString".
			return propertyName + "AsString";
		}

		public override String GetBooleanValue(Boolean value)
		{
			// Perl has no boolean literal, so 1 and 0 are emitted.
			return value ? "1" : "0";
		}

	    public override String GetApplicationInitialization(Object app)
		{
			// The fragment is returned verbatim; app is not used.
			return Fragments.aom.initializeapplication;
		}

	    /// <summary>
	    /// Null gives empty text and strings go through the chr()-escaping literal. A DateTime
	    /// becomes a "new DateTime(...)" expression built from its year, month, day, hour, minute,
	    /// second and millisecond with DateTimeKind.Utc. Any other value uses its ToString form.
	    /// </summary>
	    protected override String GetValueAsKeyValueString(Object value)
		{
			if (value == null)
				return "";

			if (value is String)
				return GetSafeStringLiteral(value.ToString());

			if (value is DateTime)
			{
				DateTime val = (DateTime) value;
				return "new DateTime(" + val.Year.ToString() + "," + val.Month.ToString() + "," + val.Day.ToString() + "," + val.Hour.ToString()+ "," + val.Minute.ToString()+ "," + val.Second.ToString()+ "," + val.Millisecond.ToString() + ",DateTimeKind.Utc)";
			}
			return value.ToString();
		}

		protected override String GetVariableName(String name)
		{
			// Perl names are used as given, with no sigil added here.
			return name;
		}
			 
		protected override System.String PathSeparator
		{
			get
			{
				// Used by DetermineRealPath between path segments, except after an "Item" segment.
				return "->";
			}
		}
				
	    protected override String CustomSubstituteStrings(String fragment)
		{
			return fragment;
		}

	    protected override Boolean HandleOnAfterInsertCollection(Dictionary<string, string> placeholders, String macroContext, AomEventArgsBase eventArgs)
		{
			// NewItems is the collection itself. Its macro context becomes the variable that the
			// generated insert code refers to.
			InsertCollectionArgs args = (InsertCollectionArgs) eventArgs;
			placeholders["path"] = DetermineRealPath(GetObjectPath(macroContext, eventArgs.FullOriginalPath));
			placeholders["pathnocontext"] = DetermineRealPath(GetObjectPath(null, eventArgs.FullOriginalPath));
			Object newItem = args.NewItems;
			String extraCode = "";
			String newCode = "";
			String context = Publisher.GetMacroContextAsString(newItem);
				
			String[] options;
			String manufacture = "";
			// For a collection not yet in MacroContexts, a manufactureinstance fragment is built
			// from the event source's schema class name. For example, "A.B.Foo" gives
			// typenamespace "A.B" and typename "Foo", and a single-segment name gives an empty
			// namespace. A collection already known gets a collectionclear fragment against its
			// existing variable instead.
			if (!MacroContexts.ContainsKey(newItem))
			{
				Dictionary<String, String> manufactureplaceholders = new Dictionary<String, String>();
				options = eventArgs.Source.AomSchemaClassName.Split('.');
				manufactureplaceholders["variablename"] = context;
				manufactureplaceholders["typenamespace"] = String.Join(".", options, 0, options.Length - 1);
				manufactureplaceholders["typename"] = options[options.Length - 1];
				extraCode = SubstituteStrings(manufactureplaceholders, Fragments.aom.manufactureinstance);
				manufacture = extraCode;
			}
			else
			{
				Dictionary<String, String> aomplaceholders = new Dictionary<String, String>();
				aomplaceholders["path"] = context;
				aomplaceholders["pathnocontext"] = context;
				manufacture = SubstituteStrings(aomplaceholders, Fragments.aom.collectionclear);
			}
			// Recording the collection before the loop means a later event for the same collection
			// takes the clear branch.
			MacroContexts[newItem] = context;

			String addcode = manufacture;
			// For each item, creation code is emitted only if the item is unseen, followed by its
			// event-args code and an arrayadd into the collection variable. Item order in addcode
			// follows NewItems.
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

			// The insert fragment and its comment are filled from the shared placeholders. The
			// per-item code built above is prepended, and the caller reads the outcome from the
			// "code" and "comment" keys.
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

	    protected override Boolean HandleOnAfterInsertMultiple(Dictionary<string, string> placeholders, String macroContext, AomEventArgsBase eventArgs)
		{
			// Follows the same steps as HandleOnAfterInsertCollection, but uses the
			// multiple-insert fragments and an indices placeholder instead of a single index.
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
				extraCode = SubstituteStrings(manufactureplaceholders, Fragments.aom.manufactureinstance);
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

			// Indices is passed through GetStringLiteral, so it reaches the fragment as a quoted
			// Perl literal with any special chars written as chr().
			placeholders["indices"] = GetStringLiteral(args.Indices);
			placeholders["variablename"] = context;
			String result = SubstituteStrings(placeholders, Fragments.aom.arrayinsertmultiple);
			String comment = SubstituteStrings(placeholders, Fragments.aom.arrayinsertmultiplecomment);
			if (addcode.Length > 0)
			{
				result = addcode + result;
			}
			placeholders["code"] = result;
			placeholders["comment"] = comment;
			return true;
		}
		/// <summary>
		/// Splits the query path and rebuilds it for Perl. The first part is kept as is, an "Item"
		/// part is written with no separator after it, a part after "Item" is wrapped in
		/// parentheses, and any other part becomes a {literal} key. For example, parts doc, Nodes,
		/// Item and "k" give doc-&gt;{"Nodes"}-&gt;Item("k").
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
		            // The quotes are removed and XML-compatible encoding is undone. The result is
		            // re-quoted as a literal only when it is the first part or follows "Item";
		            // otherwise the {literal} branch below quotes it.
		            String strippedString = pathParts[i].Replace("\"", "");
		            strippedString = Helpers.UnencodeXMLCompatibleString(strippedString);
		            pathParts[i] = (i > 0 && pathParts[i - 1].CompareTo("Item") != 0) ? strippedString : GetSafeStringLiteral(strippedString);
		        }
		        if (pathParts[i].CompareTo("Item") == 0)
		        {
		            result += pathParts[i];
		        }
		        else if (i > 0 && (pathParts[i - 1]).CompareTo("Item") == 0)
		        {
		            result += "(";
		            result += pathParts[i];
		            result += ")";
		        }
		        else if (i > 0)
		        {
		            result += "{" + GetStringLiteral(pathParts[i]) + "}";
		        }
		        else
		        {
		            result += pathParts[i];
		        }
		        // No "->" is added after the last part or after "Item", because the following part
		        // is appended directly as its argument.
		        if (i != pathParts.Count - 1 && pathParts[i].CompareTo("Item") != 0)
		        {
		            result += PathSeparator;
		        }
		    }
			return  result;
		}


		/// <summary>
		/// Null gives empty text. Otherwise every line is prefixed, so "a\nb" becomes "# a\n# b".
		/// </summary>
		public override String GetStringAsComment(String comment)
		{
			if (comment == null)
			{
				return "";
			}
			comment = "# " + comment;
			// Every line break, CRLF or a lone LF, gets the "# " prefix after it.
			comment = comment.Replace("\n", "\n# ");
			return comment;
		}
	}
}
