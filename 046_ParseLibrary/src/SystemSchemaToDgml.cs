/*
 * Turns schema text into a directed graph XML document that pictures the schema. Classes and enum
 * definitions become group nodes, and each field and enum item becomes its own node, labeled with
 * type, multiplicity and default. Links then join classes to their fields, composite and enum
 * fields to the class or enum definition they use, derived classes to their base class, and enum
 * definitions to their items. Node ids are the class or enum name, or Name.member for members, and
 * links refer to nodes by those ids. Categories at the end give each node kind its background
 * color.
 */
using ParseLibrary.Utilities;

namespace ParseLibrary
{
	public class SystemSchemaToDgml
	{
		public static string Generate(string schemaText, string optionalSchemaSourceFileName = null)
		{
			Schema schema = SystemSchema.ParseUserSchema(schemaText, null, optionalSchemaSourceFileName, null);

			var builder = new IndentStringBuilder();

			builder.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			// Each AppendAndIndent writes an opening tag and returns an indenter that the nested
			// lines go through; the matching closing tag is appended by hand at the end of each
			// block.
			using (var indenter = builder.AppendAndIndent("<DirectedGraph xmlns=\"http://schemas.microsoft.com/vs/2009/dgml\" Layout=\"Sugiyama\" GraphDirection=\"LeftToRight\">"))
			{
				using (var nodesIndenter = indenter.AppendAndIndent("<Nodes>"))
				{
					foreach (var klass in schema.Classes.Values)
					{
						var category = "class";
						if (klass.IsAbstract)
							category = "abstract";

						// The class node is an expanded group; the Contains links written later
						// place its field nodes inside it.
						nodesIndenter.AppendLine("<Node Id=\"" + klass.Name + "\" Category=\"" + category + "\" Group=\"Expanded\"/>");
						foreach (var field in klass.Fields.Values)
						{
							string cat;
							string txt;
							if (field is CompositeField)
							{
								cat = "composite";
								// The type name is shown only when it differs from the field name,
								// e.g. field items of type item with min 0 and max -1 gives "items
								// (many item)".
								if (field.Name == field.TypeName)
									txt = field.Name + " (" + FieldToMultiplicityText(field) + ")";
								else
									txt = field.Name + " (" + FieldToMultiplicityText(field) + " " + field.TypeName + ")";
							}
							else if (field is EnumField)
							{
								cat = "enum";
								var enumField = (EnumField)field;
								txt = field.Name ?? "";
							
								// Builds the suffix from "optional" and the enum definition name
								// when it differs, e.g. an optional field color of enum colour
								// with default red gives "color (optional colour) = red".
								string sub = string.Empty;
								if (enumField.MinInstances == 0)
									sub = "optional";
								if (field.Name != enumField.EnumDefName)
								{
									if (!string.IsNullOrEmpty(sub))
										sub += " ";
									sub += enumField.EnumDefName;
								}
								if (!string.IsNullOrEmpty(sub))
									txt += " (" + sub + ")";
								if (enumField.HasDefault)
									txt += " = " + enumField.Default;
							}
							else
							{
								cat = "primitive";
								// Primitive labels mark optionality directly, e.g. an optional int
								// field size gives "size (optional int)".
								if (field.IsRequired)
									txt = field.Name + " (" + field.TypeName + ")";
								else
									txt = field.Name + " (optional " + field.TypeName + ")";

								if (field.HasDefault)
								{
									var dft = field.DefaultAsText();
									// Long string defaults are cut to 25 characters before escaping
									// and marked with "...", keeping labels short.
									if (field is StringField && dft.Length > 25)
									{
										dft = "&quot;" + dft.Substring(0, 25).TrimEnd().XmlEscape() + "&quot; ...";
									}
									else
									{
										dft = dft.XmlEscape();
									}
									txt += " = " + dft;
								}
							}


							// Field node ids are Class.field, the same ids the link section uses
							// as sources.
							nodesIndenter.AppendLine("<Node Id=\"" + klass.Name + "." + field.Name + "\" Label=\"" + txt + "\" Category=\"" + cat + "\"/>");
						}
					}
					foreach (var enumDef in schema.EnumDefs.Values)
					{
						nodesIndenter.AppendLine("<Node Id=\"" + enumDef.Name + "\" Category=\"enum_def\" Group=\"Expanded\"/>");
						foreach (var enumItem in enumDef.Items.Values)
						{
							nodesIndenter.AppendLine("<Node Id=\"" + enumDef.Name + "." + enumItem.ItemName + "\" Label=\"" + enumItem.ItemName + "\" Category=\"enum_item\"/>");
						}
					}
					nodesIndenter.AppendLine("</Nodes>");
				}

				using (var linksIndenter = indenter.AppendAndIndent("<Links>"))
				{
					foreach (var klass in schema.Classes.Values)
					{
						foreach (var field in klass.Fields.Values)
						{
							// A hidden field still gets its type link, drawn with Visibility
							// Hidden; the Contains link from its class is written in every case.
							string visible = "Visible";
							if (field.IsHidden)
							{
								visible = "Hidden";
							}

							if (field is CompositeField)
							{
								var ownerField = (CompositeField)field;
								var ownerClassName = ownerField.OfClass.Name;
								var txt = FieldToMultiplicityText(field);
								// The link points at the class the composite field holds and
								// carries its multiplicity as the label.
								linksIndenter.AppendLine("<Link Source=\"" + klass.Name + "." + field.Name + "\" Target=\"" + ownerClassName + "\" Label=\"" + txt + "\" Visibility=\""+ visible + "\" StrokeThickness=\"2\" Weight=\"15\"/>");
							}
							else if (field is EnumField)
							{
								var enumField = (EnumField)field;
								linksIndenter.AppendLine("<Link Source=\"" + klass.Name + "." + field.Name + "\" Target=\"" + enumField.EnumDefName + "\" Visibility=\"" + visible + "\" StrokeThickness=\"2\" Weight=\"15\" Stroke=\"darksalmon\"/>");
							}

							linksIndenter.AppendLine("<Link Source=\"" + klass.Name + "\" Target=\"" + klass.Name + "." + field.Name + "\" Category=\"Contains\"/>");


						}
					}

					foreach (var klass in schema.Classes.Values)
					{
						// Inheritance links run from the derived class to its base class and are
						// drawn dashed in green.
						if (klass.BaseClass != null)
						{
							linksIndenter.AppendLine("<Link Source=\"" + klass.Name + "\" Target=\"" + klass.BaseClass.Name + "\" Stroke=\"Green\" StrokeDashArray=\"20,5,2,5\" Visibility=\"Visible\" Weight=\"5\"/>");
						}
					}

					foreach(var enumDef in schema.EnumDefs.Values)
					{
						foreach(var enumItem in enumDef.Items.Values)
						{
							linksIndenter.AppendLine("<Link Source=\"" + enumItem.EnumDef.Name + "\" Target=\"" + enumDef.Name + "." + enumItem.ItemName + "\" Category=\"Contains\"/>");
						}
					}
					linksIndenter.AppendLine("</Links>");
				}
				using (var categoriesIndenter = indenter.AppendAndIndent("<Categories>"))
				{
					categoriesIndenter.AppendLine("<Category Id=\"class\" Background=\"LightBlue\"/>");
					categoriesIndenter.AppendLine("<Category Id=\"enum_def\" Background=\"darksalmon\"/>");
					categoriesIndenter.AppendLine("<Category Id=\"enum_item\" Background=\"darksalmon\"/>");
					categoriesIndenter.AppendLine("<Category Id=\"abstract\" Background=\"darkseagreen\"/>");
					categoriesIndenter.AppendLine("<Category Id=\"composite\" Background=\"LightBlue\"/>");
					categoriesIndenter.AppendLine("<Category Id=\"primitive\" Background=\"White\"/>");
					categoriesIndenter.AppendLine("<Category Id=\"enum\" Background=\"darksalmon\"/>");
					categoriesIndenter.AppendLine("</Categories>");
				}
				indenter.AppendLine("</DirectedGraph>");
			}

			return builder.ToString();
		}

		/// <summary>
		/// Maps min and max instance counts to a word, reading a max of -1 as unbounded: 0..-1 is
		/// many, 1..-1 one_or_more, 1..1 one and 0..1 optional. Any other pair prints the range,
		/// e.g. min 2 and max 5 gives [2..5].
		/// </summary>
		private static string FieldToMultiplicityText(Field f)
		{
			var txt = string.Empty;
			if (f.MinInstances == 0 && f.MaxInstances == -1)
				txt = "many";
			else if (f.MinInstances == 1 && f.MaxInstances == -1)
				txt = "one_or_more";
			else if (f.MinInstances == 1 && f.MaxInstances == 1)
				txt = "one";
			else if (f.MinInstances == 0 && f.MaxInstances == 1)
				txt = "optional";
			else
			{
				txt = $"[{f.MinInstances}..{f.MaxInstances}]";
			}

			return txt;
		}
	}
}
