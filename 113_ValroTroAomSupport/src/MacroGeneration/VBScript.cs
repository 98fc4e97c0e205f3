using System;
using System.Reflection;
using System.Text;

namespace ValroTro.Aom.MacroGeneration
{
	/// <summary>
	/// Generates VBScript macros from Aom transactions. The code fragments come from the language
	/// file ValroTro.Aom.MacroGeneration.Languages.VBScriptLanguage.xml, as for the other languages;
	/// this class supplies VBScript's own syntax: dotted paths, "" inside strings, Chr(n) joined
	/// with &amp;, True/False and ' comments.
	/// </summary>
	public class VBScript : CodeGeneratorBase
	{
		public VBScript()
		{
			Assembly a = Assembly.GetAssembly(typeof(CSharp));
			System.IO.StreamReader sr = new System.IO.StreamReader(a.GetManifestResourceStream("ValroTro.Aom.MacroGeneration.Languages.VBScriptLanguage.xml"));
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(ValroTro.Aom.MacroGeneration.Languages.macrocodefragments));
			Fragments = serializer.Deserialize(sr) as ValroTro.Aom.MacroGeneration.Languages.macrocodefragments;
		}

		public override string GetObjectPath(string macroContext, string aomPath)
		{
			if (macroContext == null || macroContext.Length == 0)
			{
				return aomPath;
			}

			return macroContext + "." + aomPath;
		}

		/// <summary>
		/// The enum's full type name with dots replaced by underscores, plus the value, as for the
		/// constants the generated script defines: A.B.Color and Red give A_B_Color_Red.
		/// </summary>
		public override string GetFullyQualifiedEnumValue(System.Enum theEnum, string enumValue)
		{
			return theEnum.GetType().FullName.Replace(".", "_") + "_" + enumValue;
		}

		public override string GetSafeStringLiteral(string s)
		{
			return GetStringLiteral(s);
		}

		/// <summary>
		/// A VBScript expression equal to s: printable ASCII runs in double quotes (a quote
		/// doubled), every other char as Chr(n) or ChrW(n), joined with " &amp; ".
		/// Example: a, tab, b gives "a" &amp; Chr(9) &amp; "b".
		/// </summary>
		protected override string GetStringLiteral(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return "\"\"";
			}

			StringBuilder result = new StringBuilder();
			StringBuilder run = new StringBuilder();
			foreach (char c in s)
			{
				if (c < ' ' || c > 127)
				{
					if (run.Length > 0)
					{
						Append(result, "\"" + run + "\"");
						run.Length = 0;
					}
					Append(result, (c > 255 ? "ChrW(" : "Chr(") + ((int)c).ToString() + ")");
				}
				else
				{
					run.Append(c == '"' ? "\"\"" : c.ToString());
				}
			}
			if (run.Length > 0)
			{
				Append(result, "\"" + run + "\"");
			}
			return result.ToString();
		}

		private static void Append(StringBuilder result, string part)
		{
			if (result.Length > 0)
			{
				result.Append(" & ");
			}
			result.Append(part);
		}

		public override string GetDateTimeAsStringLiteral(DateTime dt)
		{
			return "\"" + AomDateTime.WriteDateTime(dt) + "\"";
		}

		public override string GetTimeAsStringLiteral(DateTime dt)
		{
			return "\"" + AomDateTime.WriteTime(dt) + "\"";
		}

		public override string GetDateTimePropertyName(string propertyName)
		{
			return propertyName + "AsString";
		}

		public override string GetBooleanValue(bool value)
		{
			return value ? "True" : "False";
		}

		public override string GetApplicationInitialization(object app)
		{
			return Fragments.aom.initializeapplication;
		}

		protected override string GetValueAsKeyValueString(object value)
		{
			if (value == null)
				return "";

			if (value is string)
				return GetSafeStringLiteral(value.ToString());

			if (value is bool)
				return GetBooleanValue((bool)value);

			if (value is DateTime)
				return GetDateTimeAsStringLiteral((DateTime)value);

			return value.ToString();
		}

		protected override string GetVariableName(string name)
		{
			return name;
		}

		public override string GetStringAsComment(string comment)
		{
			if (comment == null)
			{
				return "";
			}

			return "' " + comment.Replace("\n", "\n' ");
		}
	}
}
