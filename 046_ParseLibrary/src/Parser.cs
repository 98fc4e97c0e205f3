/*
 * Turns document text into a tree of instances rooted at RootInstance and checks it against a
 * Schema. Parse resets state and builds a Tokenizer over the text. ParseComposite then walks the
 * indented nodes recursively: each child's first token names a field, and that yields a primitive
 * or composite instance. A composite may first read a concrete class name and its inline values
 * before its indented children. Most problems are recorded as errors or warnings on tokens, and
 * only exceptions that escape the walk are returned. Setting Schema calls Reset, so one Parser can
 * parse several documents in turn.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using ParseLibrary.Utilities;

namespace ParseLibrary
{
    public class Parser
    {
        private Schema schema;
        private TokenList tokens;

        /// <summary>
        /// ParseInternal adds the document text, not its file name, whenever a file name is given.
        /// ParseInclude replaces this list with the including parser's list, so nested includes all
        /// add to one shared list.
        /// </summary>
        internal List<String> ProcessedIncludes { get; set; } = new List<string>();

        /// <summary>
        /// Goes through the Schema setter, so Reset runs and the root instance is ready before any
        /// parse.
        /// </summary>
        public Parser(Schema schema)
        {
            this.Schema = schema;
        }

        /// <summary>
        /// The file name only labels the schema source passed to SystemSchema.ParseUserSchema.
        /// </summary>
        public Parser(string schema, string? optionalFileName)
        {
            Schema = SystemSchema.ParseUserSchema(schema, null, optionalFileName);
        }

        /// <summary>
        /// Turns the returned-exception style into throwing. It rethrows any exception from the
        /// walk, then throws CompileException if any processed token carries errors, and only
        /// otherwise returns the root.
        /// </summary>
        public static CompositeInstance Parse(string docText, string? optionalDocFileName, Schema schema)
        {
            var parser = new Parser(schema);
            var ex = parser.Parse(docText, optionalDocFileName);
            if (ex != null)
            {
                throw ex;
            }
            if (parser.TokensWithErrors.Any())
            {
                throw new CompileException(parser.TokensWithErrors, optionalDocFileName);
            }
            return parser.RootInstance;
        }
        public static CompositeInstance Parse(string docText, string? optionalDocFileName, string schema, string? optionalSchemaFileName)
        {
            return Parse(
                docText,
                optionalDocFileName,
                SystemSchema.ParseUserSchema(
                    schema,
                    null,
                    optionalSchemaFileName
                    )
                );
        }

        public Schema Schema 
        { 
            get => schema;
            // Reset must follow the assignment so that the root instance is rebuilt from the new
            // schema's RootClass.
            internal set
            {
                schema = value;
                Reset();
            }
        }

        /// <summary>
        /// Replaced by Reset with an empty tokenizer and by ParseInternal with one over the
        /// document text.
        /// </summary>
        private Tokenizer Tokenizer { get; set; }

        public TokenList Tokens
        {
            get
            {
                // Compares list references, so the TokenList wrapper is rebuilt only after a new
                // Tokenizer has produced a different ProcessedTokens list.
                if (tokens == null || tokens.Tokens != Tokenizer.ProcessedTokens)
                {
                    tokens = new TokenList(this, Tokenizer.ProcessedTokens);
                }
                return tokens;
            }
        }
        public string? Text { get; private set; }
        public string? OptionalFileNameOfDocument { get; private set; }
        /// <summary>
        /// Recomputed on every access by scanning all processed tokens for ones with at least one
        /// error.
        /// </summary>
        public List<Token> TokensWithErrors { 
            get
            {
                return Tokenizer.ProcessedTokens.Where(x => x.Errors.Any()).ToList();
            }
        }

        public CompositeInstance RootInstance { get; set; }

        /// <summary>
        /// The empty tokenizer lets Tokens and TokensWithErrors work before any parse. The root
        /// field is pinned to exactly one instance. When the schema has no RootClass, RootInstance
        /// is left as it was, which on a new Parser is null.
        /// </summary>
        private void Reset()
        {
            Tokenizer = new Tokenizer("");
            Text = string.Empty;
            OptionalFileNameOfDocument = string.Empty;
            ProcessedIncludes.Clear();

            if (Schema.RootClass != null)
            {
                var root = new CompositeField(this.Schema.RootClass, Schema.RootClass.Name, Schema.RootClass.Name);
                root.MaxInstances = 1;
                root.MinInstances = 1;

                RootInstance = new CompositeInstance(root, null);
            }
        }

        public Exception? Parse(string[] lines, string? optionalFileName = "")
        {
            // Lines are joined with Environment.NewLine, so the tokenizer sees them as one text.
            var doc = string.Join(Environment.NewLine, lines);
            return Parse(doc, optionalFileName);
        }

        public Exception? Parse(string doc, string? optionalFileName = "")
        {
            // Reset comes first so that no tokens, children or includes from an earlier parse
            // remain in the tree.
            Reset();
            return ParseInternal(doc, optionalFileName, true);
        }
        /// <summary>
        /// Does not reset anything itself, so callers must call Reset first. The validate flag is
        /// passed on to control whether RootInstance.Validate runs after the walk.
        /// </summary>
        internal Exception? ParseInternal(string doc, string? optionalFileName, bool validate)
        {
            this.Text = doc;
            this.OptionalFileNameOfDocument = optionalFileName;
            if (!string.IsNullOrEmpty(OptionalFileNameOfDocument))
            {
                ProcessedIncludes.Add(doc);
            }
            Tokenizer = new Tokenizer(Text);

            // Without a root instance nothing can be parsed, so a ParseException is returned at
            // the current token. The error is added to that token unless the schema's name is
            // exactly "Blank".
            if (RootInstance == null)
            { 
                if(Schema.Name != "Blank")
                    Tokenizer.Current.AddError(ErrorNumber.SchemaDoesNotContainRootClass, "Schema doesn't contain a root class");

                return new ParseException(Tokenizer.Current);
            }

            return Parse(Tokenizer, validate);
        }

        /// <summary>
        /// Includes are parsed without validation and add to the including parser's
        /// ProcessedIncludes list.
        /// </summary>
        public Exception? ParseInclude(ResolvedFile include, Parser includingDocumentParser)
        {
            Reset();
            this.ProcessedIncludes = includingDocumentParser.ProcessedIncludes;

            return ParseInternal(include.Content, include.OptionalResolvedFileName, false);
        }

        /// <summary>
        /// Any exception thrown while parsing or validating is caught and returned rather than
        /// thrown; null means the walk completed.
        /// </summary>
        private Exception? Parse(Tokenizer tokenizer, bool validate)
        {
            Exception? exception = null;
            try
            {
                // The root takes the tokenizer's first token. ParseComposite checks for a
                // StartOfDocument token there and skips inline parsing for the root.
                RootInstance.Token = tokenizer.Current;
                ParseComposite(RootInstance, tokenizer);
                if (validate)
                    RootInstance.Validate();
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            return exception;
        }

        /// <summary>
        /// The order matters. The class must be known before inline values can be matched to its
        /// inlines. Children must be parsed before the minimum counts are checked. Directives run
        /// last, so they see the finished children. If no class can be determined, the method
        /// returns before reading any children.
        /// </summary>
        private void ParseComposite(CompositeInstance i, Tokenizer tokens)
        {
            DetermineSpecificClassType(i, tokens);

            if (i.OfSpecificClass == null)
                return;

            if (i.Token.Type != TokenType.StartOfDocument)
            {
                ParseInline(i, tokens);
            }
            this.ParseIndentedNode(i, tokens);
            this.ErrorIfLessThanMinInstances(i);
            i.OfSpecificClass.ExecuteDirectives(i, this);
        }

        /// <summary>
        /// Tokens on the node's line are matched by position to the class's inlines, either its own
        /// or those of the nearest base that has some. For inlines [text "to", field X] and the
        /// line "to 5 6": "to" is highlighted as a keyword, X is parsed from "5", and "6" gets
        /// TooManyInlineValues. A wrong keyword still uses up its position.
        /// </summary>
        private void ParseInline(CompositeInstance i, Tokenizer tokens)
        {
            var inlines = i.OfSpecificClass.InlinesPotentiallyFromABase;
            var index = 0;
            foreach (var token in Node.LineTokens(tokens))
            {
                if (index >= inlines.Count)
                {
                    token.AddError(ErrorNumber.TooManyInlineValues, $"Expected only {inlines.Count} inline value(s).");
                    continue;
                }
                var inline = inlines[index];
                if (inline is InlineField inlineField)
                {
                    var childField = inlineField.Field;
                    // The maximum is checked before the new child is added, so the count covers
                    // only the existing siblings.
                    ErrorIfMoreThanMaxInstances(i, token, childField);

                    var ci = (PrimitiveInstance)childField.CreateInstance(i);
                    i.Children.Add(ci);

                    ci.Token = token;
                    this.ParsePrimitiveValue(ci, token);
                }
                else if (inline is InlineText inlineText)
                {
                    var text = inlineText.Text;
                    if (token.Text != text)
                    {
                        token.AddError(ErrorNumber.WrongInlineText, $"Expected keyword text '{text}'");
                    }
                    else
                    {
                        token.Highlight = Highlight.Keyword;
                    }
                }
                index++;
            }
        }

        private void ParseIndentedNode(CompositeInstance i, Tokenizer tokens)
        {
            // Node.Children yields a separate tokenizer for each indented child subtree.
            foreach (var childTokens in Node.Children(tokens))
            {
                ParseChild(i, childTokens);
            }
        }

        private void ParseChild(CompositeInstance i, Tokenizer tokens)
        {
            // The first token is the field name. The tokenizer moves past it, so what remains is
            // the child's value, inline tokens and children.
            var t = tokens.Current; // get token for error location
            tokens.MoveNext();

            Instance childInstance;
            try
            {
                // An ApplicationException from CreateChild is handled the same way as a null
                // result, as an unrecognized field.
                childInstance = i.CreateChild(t, t.Text);
            }
            catch (ApplicationException)
            {
                childInstance = null;
            }

            if (childInstance != null)
            {
                ErrorIfMoreThanMaxInstances(i, t, childInstance.Field);
                i.Children.Add(childInstance);
                t.Highlight = Highlight.Keyword;
                t.Instance = childInstance;
                childInstance.Token = t;

                if (childInstance is PrimitiveInstance primitiveInstance)
                {
                    this.ParsePrimitive(primitiveInstance, tokens);
                    return;
                }
                else if (childInstance is CompositeInstance compositeInstance)
                {
                    this.ParseComposite(compositeInstance, tokens);
                    return;
                }
            }
            else
            {
                // The message lists the class's non-hidden fields. The rest of the line and any
                // children are then skipped, so they are not parsed under the wrong parent.
                var sb = new StringBuilder();
                sb.AppendFormat("'{0}' unexpected under '{1}'." + Environment.NewLine, t.Text, i.OfSpecificClass.Name);
                sb.AppendLine("Should be one of:");
                foreach (var field in i.OfSpecificClass.GetAllFields(false))
                {
                    sb.AppendLine("  " + field.Name);
                }
                t.AddError(ErrorNumber.UnrecognizedField, sb.ToString());

                Node.EatAnyLineTokens(tokens);
                Node.EatAnyChildren(tokens);
            }
        }

        /// <summary>
        /// Fields with the default bounds (MinInstances 0, MaxInstances -1) are skipped. Symbol
        /// fields with DefaultWithNewGuid are filled with a new GUID instead of being warned about.
        /// The method stops at the first warning. For example, min 2, max 2, found 1 gives "exactly
        /// 2 ... Found 1", while min 1, max -1, found 0 gives "at least 1".
        /// </summary>
        private void ErrorIfLessThanMinInstances(CompositeInstance i)
        {
            if (i.OfSpecificClass == null) return;

            foreach (var field in i.OfSpecificClass.GetAllFields(true))
            {
                if (field.MaxInstances != -1 || field.MinInstances != 0)
                {
                    var count = i.Children.Count(c => c.Field == field);
                    if (count < field.MinInstances)
                    {
                        if (field is SymbolField symbolField && symbolField.DefaultWithNewGuid)
                        {
                            i.SetSymbol(field.Name, (string)Symbol.NewGuid());
                            continue;
                        }

                        else if (field.MaxInstances == field.MinInstances)
                        {
                            i.Token.AddWarning(ErrorNumber.LessThanMinInstances, $"'{i.OfSpecificClass.Name}' should have exactly {field.MinInstances} '{field.Name}'. Found {count}.");
                            return;
                        }
                        i.Token.AddWarning(ErrorNumber.LessThanMinInstances, $"'{i.OfSpecificClass.Name}' should have at least {field.MinInstances} '{field.Name}'. Found {count}.");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A MaxInstances of -1 means unbounded. Because the new child is not yet added, "&gt;="
        /// fires on the one that would exceed the limit: with max 1 and one existing child, the
        /// second child gets the warning.
        /// </summary>
        private void ErrorIfMoreThanMaxInstances(CompositeInstance i, Token t, Field childField)
        {
            if (childField.MaxInstances != -1)
            {
                var count = i.Children.Count(c => c.Field == childField);
                if (count >= childField.MaxInstances)
                {
                    t.AddWarning(ErrorNumber.MoreThanMaxInstances, $"'{i.OfSpecificClass.Name}' should have at most {childField.MaxInstances} '{childField.Name}'.");
                }
            }
        }

        /// <summary>
        /// Acts only when the class is not already set. There are three cases. If the field is
        /// named after its class and that class is concrete, the instance name is the field name.
        /// If the field has an exact type, the name is the class name. Otherwise the next token
        /// must name a possible concrete class, and the name becomes field plus class, such as
        /// "shape circle".
        /// </summary>
        private void DetermineSpecificClassType(CompositeInstance i, Tokenizer tokens)
        {
            if (i.OfSpecificClass == null)
            {
                if (i.CompositeField.Name == i.CompositeField.OfClassName && !i.CompositeField.OfClass.IsAbstract)
                {
                    i.OfSpecificClass = i.CompositeField.OfClass;
                    i.Name = i.CompositeField.Name;
                    return;
                }
                else if (i.CompositeField.HasExactType)
                {
                    i.OfSpecificClass = i.CompositeField.OfClass;
                    i.Name = i.CompositeField.OfClassName;
                    return;
                }
                else // need to determine type
                {
                    if (tokens.Type != TokenType.Token)
                    {
                        i.Token.AddError(ErrorNumber.Unexpected, $"Field '{i.CompositeField.Name}' needs the type to be specified after the field name.");
                        return;
                    }
                    var t = tokens.Current;
                    tokens.MoveNext(); // move past constructor token

                    if (t.Type != TokenType.Token)
                    {
                        t.AddError(ErrorNumber.Unexpected, $"Field '{i.CompositeField.Name}' needs the type to be specified after the field name.");
                        return;
                    }

                    // SingleOrDefault throws if two possible classes share the name. Parse catches
                    // that exception and returns it.
                    i.OfSpecificClass = i.CompositeField.GetPossibleConcreteClasses().SingleOrDefault(k => k.Name == t.Text);
                    if (i.OfSpecificClass == null)
                    {
                        t.AddError(ErrorNumber.Unexpected, "not one of the possible class types" + Environment.NewLine + i.CompositeField.GetHintText(true));
                        return;
                    }
                    i.Name = i.Token.Text + " " + t.Text; // set name after class determination
                    t.Highlight = Highlight.Keyword;
                }
            }
        }

        /// <summary>
        /// A value must be a string, token, int or DateTime token. A bare bool field whose default
        /// is false becomes "true", in flag style. A single value is then required, and extra line
        /// tokens or child nodes are reported on the first such token.
        /// </summary>
        public void ParsePrimitive(PrimitiveInstance i, Tokenizer tokens)
        {
            if (tokens.Type != TokenType.String && tokens.Type != TokenType.Token && tokens.Type != TokenType.Int && tokens.Type != TokenType.DateTime)
            {
                if (i.Token != null)
                {
                    if (i is BoolInstance && (!((BoolField)i.Field).Default))
                    {
                        i.StringValue = "true";
                        return;
                    }
                    i.Token.AddError(ErrorNumber.Unexpected, $"Field '{i.Field.Name}' expects a value.");
                }
                return;
            }

            this.ParsePrimitiveValue(i, tokens.Current);
            tokens.MoveNext(); // get past value token

            var eatToken = Node.EatAnyLineTokens(tokens);
            if (eatToken != null)
            {
                eatToken.AddError(ErrorNumber.Unexpected, $"Field '{i.Field.Name}' should have only one value.");
            }
            var eatChildrenToken = Node.EatAnyChildren(tokens);
            if (eatChildrenToken != null)
            {
                eatChildrenToken.AddError(ErrorNumber.ChildNodesNotExpected, $"Field '{i.Field.Name}' should not have any child nodes.");
            }
        }

        /// <summary>
        /// Links the token and the instance both ways and stores the raw text first. The
        /// OnCustomValue delegate reached through the parent's Root can then claim the value: if it
        /// returns true, CustomParsed is set and ParseValue is skipped.
        /// </summary>
        public void ParsePrimitiveValue(PrimitiveInstance i, Token valueToken)
        {
            valueToken.Instance = i;
            i.ValueToken = valueToken;
            i.StringValue = valueToken.Text;
            valueToken.Highlight = i.Highlight;

            if (i.Parent.Root.OnCustomValue != null && i.Parent.Root.OnCustomValue(i, valueToken))
            {
                i.CustomParsed = true;
                return;
            }

            i.ParseValue(valueToken);
        }
    }
}
