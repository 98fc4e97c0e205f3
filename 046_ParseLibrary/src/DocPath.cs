/*
 * Parses a slash-separated path into a list of Root and Child parts, then resolves it either
 * against a tree of parsed instances or against a generated schema's classes. Parsing runs in the
 * constructor, with a cursor (pos) and the last matched name (current) shared by the Accept
 * methods. Runtime resolution recurses, fanning out to every matching child, and collects the
 * instances reached at the end of the path.
 */
using ParseLibrary.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.String;

namespace ParseLibrary
{
	public class PathPart
	{
		internal PathPart(PathPartType type, string name)
		{
			Type = type;
			Name = name;
		}

		public PathPartType Type { get; }
		public string Name { get; }
	}

	public class DocPath
	{
		enum SymbolType
		{
			doubleSlash,
			slash,
			dot,
			doubleDot,
			name,
			end
		}

		private List<PathPart> parts;
		int pos;
		/// <summary>
		/// Holds the name matched by the last Accept(name); callers read it right after a
		/// successful name accept.
		/// </summary>
		string current = Empty;
		public DocPath(string path)
		{
			Path = path;
			Parse();
		}

		public string Path { get; internal set; }

		public List<PathPart> Parts
		{
			get { return parts; }
		}

		private bool IsNameChar(char x)
		{
			return char.IsLetterOrDigit(x) || x == '_';
		}

		/// <summary>
		/// Tries to consume a symbol at pos and advances pos only on success; end consumes nothing.
		/// </summary>
		bool Accept(SymbolType x)
		{
			switch (x)
			{
				case SymbolType.end:
					return pos == Path.Length;
				case SymbolType.doubleSlash:
					return Accept("//");
				case SymbolType.slash:
					return Accept("/");
				case SymbolType.dot:
					return Accept(".");
				case SymbolType.doubleDot:
					return Accept("..");
				case SymbolType.name:
					{
						current = Empty;
						// Collects the longest run of letters, digits and underscores, e.g. at pos
						// 1 of "/a_1/b" it matches "a_1" and moves pos to 4.
						for (int i = pos; i < Path.Length; i++)
						{
							if (IsNameChar(Path[i]))
								current += Path[i];
							else
								break;
						}
						if (current.Length > 0)
						{
							pos += current.Length;
							return true;
						}
						return false;
					}
				default:
					throw new System.ApplicationException("Unexpected symbol type");
			}

		}

		bool Accept(string x)
		{
			// Checks the length first so Substring never reads past the end of Path.
			if (Path.Length >= (pos + x.Length))
			{
				if (Path.Substring(pos, x.Length) == x)
				{
					pos += x.Length;
					return true;
				}
			}
			return false;
		}

		void Parse()
		{
			parts = new List<PathPart>();

			// A leading slash makes the first name a Root part, so "/x/y" gives Root x then Child
			// y, while "x/y" gives two Child parts resolved from the starting instance.
			if (Accept(SymbolType.slash))
			{
				// root
				ParseRoot();
			}
			ParseParts();
		}

		private void ParseRoot()
		{
			if (Accept(SymbolType.name))
			{
				parts.Add(new PathPart(PathPartType.Root, current));
			}
			else
			{
				throw new ArgumentException($"Path part, syntax error at pos {pos}. Expected name of field from root.", "path");
			}
		}

		private void ParseParts()
		{
			for (; ; )
			{
				if (Accept(SymbolType.end))
					break;

				if (Accept(SymbolType.slash))
				{
					ParseChild();
				}
				else if (Accept(SymbolType.name))
				{
					parts.Add(new PathPart(PathPartType.Child, current));
				}
				else if (Accept(SymbolType.dot))
				{

				}
				else
				{
					throw new ArgumentException($"Path part, syntax error at pos {pos}.", "path");
				}
			}
		}

		private void ParseChild()
		{
			if (Accept(SymbolType.name))
			{
				parts.Add(new PathPart(PathPartType.Child, current));
			}
			else
			{
				throw new ArgumentException($"Path part, syntax error at pos {pos}. Expected child name", "path");
			}
		}


		public List<Instance> Resolve(Instance instance)
		{
			var list = new List<Instance>();
			Resolve(instance, Parts, 0, list);
			return list;
		}

		/// <summary>
		/// A Root part jumps to the tree root, steps past a _document wrapper to its single child
		/// whose name lacks a leading underscore, then falls through to match its name like a
		/// Child. Each matching child recurses on the next part and this frame returns, so only
		/// instances reaching the end are added. A non-composite instance with parts left yields
		/// nothing. With no parts the starting instance itself is the result.
		/// </summary>
		void Resolve(Instance i, List<PathPart> parts, int partIndex, List<Instance> results)
		{
			for (; partIndex < parts.Count; partIndex++)
			{
				var part = parts[partIndex];
				switch (part.Type)
				{
					case PathPartType.Root:
						{
							i = i.Root;
							if (i.Field.OwningClass.Name == "_document")
							{
								i = ((CompositeInstance)i).Children.Single(x => !x.Field.Name.StartsWith("_"));
							}
						}
						goto case PathPartType.Child;
					case PathPartType.Child:
						{
							if (!(i is CompositeInstance))
								return;
							var cc = ((CompositeInstance)i)
								.Children
								.Where(x => x.Field.Name == part.Name)
								;
							foreach (var c in cc)
							{
								Resolve(c, parts, partIndex + 1, results);
							}
							return;
						}
				}
			}
		
			results.Add(i);
		}

		/// <summary>
		/// Follows the parts through schema classes instead of instances. A Root part looks the
		/// name up in the schema's first class. Each Child part needs the current field to be an
		/// Object, finds its class by ClassName, then the named field there. The first failure
		/// returns null with a message in error; success returns the last field with error null, or
		/// startingField when there are no parts.
		/// </summary>
		internal GeneratedSchemas.Field Resolve(GeneratedSchemas.GeneratedSchema schema, GeneratedSchemas.Field startingField, out string error)
		{
			var field = startingField;
			for (int i = 0; i < parts.Count; i++)
			{
				var part = parts[i];
				switch (part.Type)
				{
					case PathPartType.Root:
						{
							var rootClass = schema.Class.First();
							field = rootClass.Field.SingleOrDefault(f => f.GetName() == part.Name);
							if (field == null)
							{
								error = $"Can't navigate to child field '{part.Name}' of class '{rootClass.Name}'";
								return null;
							}
						}
						break;
					case PathPartType.Child:
						{
							if (!(field is GeneratedSchemas.Object))
							{
								error = $"Field '{field.GetName()}' doesn't have children, so can't navigate to child '{part.Name}'.";
								return null;
							}
							var rootClassName = ((GeneratedSchemas.Object)field).ClassName;
							var klass = schema.Class.SingleOrDefault(c => c.Name == rootClassName);
							if (klass == null)
							{
								error = $"Class '{rootClassName}' not found while trying to navigate to child '{part.Name}'.";
								return null;
							}

							field = klass.Field.SingleOrDefault(f => f.GetName() == part.Name);
							if (field == null)
							{
								error = $"Can't navigate to child field '{part.Name}' of class '{klass.Name}'";
								return null;
							}
						}
						break;
				}
			}
			error = null;
			return field;
		}
	}
}
