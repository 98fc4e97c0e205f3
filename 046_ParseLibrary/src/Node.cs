namespace ParseLibrary
{
    using System.Collections.Generic;

    /// <summary>
    /// This class is intendededto be inherited from by strictly formatted classes.
    ///  You can just use the object instead to insulate yourself against 
    /// incompatible changes to the document and developer overhead.
    /// </summary>
    public class Node
    {
        /// <summary>
        /// Call this to skip and move forward through all the tokens that exist on this line
        /// (not including any indets).
        /// </summary>
        /// <param name="tokens"></param>
        /// <returns>The tokens on this line.</returns>
        public static IEnumerable<Token> LineTokens(Tokenizer tokens)
        {
            // At the start of the document there is no line yet, so nothing is consumed.
            if (tokens.Type == TokenType.StartOfDocument)
                yield break;
            else
            {
                foreach (Token t in ParseInline(tokens))
                    yield return t;
                while (tokens.Accept(TokenType.NewLine));
            }
        }

        private static IEnumerable<Token> ParseInline(Tokenizer tokens)
        {
            while(true)
            {
                // Only value tokens belong to a line; any structural token stops the line without
                // being consumed.
                switch (tokens.Current.Type)
                {
                    case TokenType.Token:
                    case TokenType.String:
                    case TokenType.Int:
                    case TokenType.DateTime:
                        yield return tokens.Current;
                        tokens.MoveNext();
                        break;
                    case TokenType.NewLine:
                    case TokenType.Dedent:
                    case TokenType.EndOfDocument:
                        yield break;
                    default:
                        yield break;
                }
            }
        }

        /// <summary>
        /// After any LineTokens that are wanted, call this to call EatAnyLineTokens and EatAnychildren
        /// in a convenient, sequentail recursive method.
        /// </summary>
        /// <param name="tokens"></param>
        /// <returns></returns>
        public static Token EatAnyChildren(Tokenizer tokens)
        {
            Token firstToken = null;
            // Each child line is eaten before its own children, keeping the stream in order for
            // recursion.
            foreach(Tokenizer child in Children(tokens))
            {
                Token t = EatAnyLineTokens(child);
                if (firstToken == null)
                    firstToken = t;
                EatAnyChildren(child);
            }
            return firstToken;
        }

        public static Token EatAnyLineTokens(Tokenizer tokens)
        {
            Token firstToken = null;
            foreach (Token t in LineTokens(tokens))
                if (firstToken == null)
                    firstToken = t;
            return firstToken;
        }

        /// <summary>
        /// Invoke this to process any observed indents after EatAnyLines is called.
        /// </summary>
        /// <param name="tokens"></param>
        /// <returns>An enumeration of Tokenizers to be eat/parsed in the normal way.</returns>
        public static IEnumerable<Tokenizer> Children(Tokenizer tokens)
        {
            // The document start acts as an indent, so the top-level lines are read as children.
            if (tokens.Accept(TokenType.Indent) || tokens.Accept(TokenType.StartOfDocument))
            {
                foreach (Tokenizer t in ParseIndented(tokens))
                    yield return t;
            }
        }

        /// <summary>
        /// Yields the shared tokenizer at each child line; the caller must advance past it, because
        /// the loop does not move on by itself.
        /// </summary>
        private static IEnumerable<Tokenizer> ParseIndented(Tokenizer tokens)
        {
            // Counts unexpected extra indents so their matching dedents are absorbed and do not
            // end this block early.
            int overIndents = 0;
            while(true)
            {
                switch(tokens.Type)
                {
                    case TokenType.Token:
                        yield return tokens;
                        break;
                    case TokenType.String:
                    case TokenType.Int:
                    case TokenType.DateTime:
                        // A value cannot start a line, so the error stops this block.
                        tokens.Current.AddError(ErrorNumber.Unexpected, "Unexpected token type: " + tokens.Type.ToString());
                        yield break;

                    case TokenType.NewLine:
                        // Just skip it.
                        tokens.MoveNext();
                        break;

                    case TokenType.Dedent:
                        // Skip the dedent and get out.
                        tokens.MoveNext();
                        // Only the dedent that matches the opening indent ends the block.
                        if (overIndents == 0)
                            yield break;
                        else
                            overIndents--;
                        break;

                    case TokenType.Indent:
                        // Hmm, shouldn't get here, but if we do just keep going.
                        tokens.Current.AddWarning(ErrorNumber.UnevenIndent, "Shouldn't be double indented: " + tokens.Current.RawText);
                        tokens.MoveNext();
                        overIndents++;
                        break;
                    case TokenType.EndOfDocument:
                        yield break;
                    default:
                        tokens.Current.AddError(ErrorNumber.Unexpected, "Unexpected token type: " + tokens.Type.ToString());
                        yield break;
                }
            }
        }
    }
}
