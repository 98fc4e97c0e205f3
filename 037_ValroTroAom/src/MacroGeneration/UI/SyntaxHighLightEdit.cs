using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Drawing;
using System.ComponentModel;

namespace ValroTro.Aom.MacroGeneration.UI
{
    /// <summary>
    /// Rich text box that colours only the visible part of its text. Subclasses supply the keyword
    /// and constant lists through DefineWordList and DefineConstantWordList.
    /// </summary>
    public abstract class SyntaxHighLightEdit : System.Windows.Forms.RichTextBox
    {
        #region Designer variables

        Color keywordColor = Color.Blue;
        Color constantColor = Color.Black;
        FontStyle constantFontStyle = FontStyle.Bold;
        Color commentColor = Color.Green;
        Color quotedColor = Color.Fuchsia;

        string closedCommentStartMark = @"/*";
        string closedCommentEndMark = @"*/";
        string endOfLineCommentMark = @"//";
        /// <summary>
        /// Each character here is a separate quote mark that both opens and closes a string on one
        /// line.
        /// </summary>
        string quoteChars = @"'\""";
        /// <summary>
        /// Holds TabSize as its length; only the length is ever read.
        /// </summary>
        string spaces = @"    ";

        #endregion

        #region Class variables

        private const int EM_GETSEL = 0x00B0;
        private const int WM_KILLFOCUS = 0x0008;

        /// <summary>
        /// Visible character range of the last Colorize call; matches that start outside it are not
        /// coloured.
        /// </summary>
        private int m_iStart;
        private int m_iStop;
        /// <summary>
        /// True while RefreshHighLight runs, so text changes caused by the colouring itself do not
        /// start another refresh.
        /// </summary>
        private bool m_bRefreshing;
        private string m_LocalText;

        private bool expandTab = false;
        private string[] wordList;
        private IStringSearchAlgorithm searchWordList;
        private string[] constantWordList;
        private IStringSearchAlgorithm searchConstantWordList;

        private System.ComponentModel.IContainer components;

        #endregion

        [DllImport("user32", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);
        protected abstract void DefineWordList();
        protected abstract void DefineConstantWordList();

        #region Properties

        public bool Refreshing
        {
            get { return m_bRefreshing; }
        }

        /// <summary>
        /// Color used to highlight Keywords
        /// </summary>
        [Description("Highlight color of language keywords")]
        public Color KeywordColor
        {
            get { return keywordColor; }
            set { keywordColor = value; }
        }

        /// <summary>
        /// Color used to highlight Constants
        /// </summary>
        [Description("Highlight color of language constants")]
        public Color ConstantColor
        {
            get { return constantColor; }
            set { constantColor = value; }
        }

        [Description("Highlight font style of language constants")]
        public FontStyle ConstantFontStyle
        {
            get { return constantFontStyle; }
            set { constantFontStyle = value; }
        }

        /// <summary>
        /// Color used to highlight Comments
        /// </summary>
        [Description("Highlight color of language comments")]
        public Color CommentColor
        {
            get { return commentColor; }
            set { commentColor = value; }
        }

        /// <summary>
        /// Color used to highlight Strings
        /// </summary>
        [Description("Highlight color of quoted strings")]
        public Color QuotedColor
        {
            get { return quotedColor; }
            set { quotedColor = value; }
        }

        /// <summary>
        /// Starting delimiter for closed comments
        /// </summary>
        [Description("Starting delimiter for a closed comment")]
        public string ClosedCommentStartMark
        {
            get { return closedCommentStartMark; }
            set { closedCommentStartMark = value; }
        }

        /// <summary>
        /// Ending delimiter for closed comments
        /// </summary>
        [Description("Ending delimiter for a closed comment")]
        public string ClosedCommentEndMark
        {
            get { return closedCommentEndMark; }
            set { closedCommentEndMark = value; }
        }

        /// <summary>
        /// Characters that mark beginning of end-of-line comment
        /// </summary>
        [Description("Characters that begin an end-of-line comment")]
        public string EndOfLineCommentMark
        {
            get { return endOfLineCommentMark; }
            set { endOfLineCommentMark = value; }
        }

        /// <summary>
        /// Characters that delineate string constants
        /// </summary>
        [Description("Set of characters that delineate string constants")]
        public string QuoteChars
        {
            get { return quoteChars; }
            set { quoteChars = value; }
        }

        /// <summary>
        /// Expand tabs into spaces or not
        /// </summary>
        [Description("Expand tabs into spaces or not")]
        public bool ExpandTab
        {
            get { return expandTab; }
            set { expandTab = value; }
        }

        /// <summary>
        /// Number of spaces to indent a tab
        /// </summary>
        [Description("Number of spaces that represent a tab (when ExpandTab is true)")]
        public int TabSize
        {
            get { return this.spaces.Length; }
            set 
            {
                // A format width of value pads one space to that many characters. For example, 4
                // gives "    " and TabSize reads back 4, while 0 or 1 give a single space.
                this.spaces = string.Format("{0," + value.ToString() +"}", " ");
            }
        }

        /// <summary>
        /// If text is selected, returns the selected text; otherwise returns all text
        /// </summary>
        [Description("Selected text if any; otherwise all text")]
        public string SelectedOrAllText
        {
            get
            {
                if (this.SelectionLength > 0)
                    return this.SelectedText;
                else
                    return this.Text;
            }
        }

        /// <summary>
        /// List of language keywords
        /// </summary>
        [Description("List of language keywords")]
        protected string[] WordList
        {
            get { return wordList; }
            set { wordList = value; }
        }

        protected IStringSearchAlgorithm SearchWordList
        {
            get { return searchWordList; }
            set { searchWordList = value; }
        }

        /// <summary>
        /// List of language constants
        /// </summary>
        [Description("List of language constants")]
        protected string[] ConstantWordList
        {
            get { return constantWordList; }
            set { constantWordList = value; }
        }

        protected IStringSearchAlgorithm SearchConstantWordList
        {
            get { return searchConstantWordList; }
            set { searchConstantWordList = value; }
        }

        #endregion

        protected SyntaxHighLightEdit()
        {
            InitializeComponent();
            // These virtual calls run inside the base constructor, before any derived constructor
            // body, so the overrides can rely only on derived field initializers.
            this.DefineWordList();
            this.DefineConstantWordList();

            // set class variables
            m_bRefreshing = false;

            // add event handlers for refreshing highlighting
            this.TextChanged += SyntaxHighLightEdit_TextChanged;
            // Colouring covers only the visible range, so scrolling must recolour the newly shown
            // text.
            this.VScroll += SyntaxHighLightEdit_VScroll;
        }

        private void SyntaxHighLightEdit_VScroll(object sender, EventArgs e)
        {
            // Ignores scrolling caused by a refresh that is already running.
            if (!m_bRefreshing)
            {
                this.RefreshHighLight();
            }
        }

        private void SyntaxHighLightEdit_TextChanged(object sender, EventArgs e)
        {
            // Ignores changes made while a refresh is already running.
            if (!m_bRefreshing)
            {
                this.RefreshHighLight();
            }
        }

        /// <summary>
        /// FindAll scans the whole text, but a match is coloured only if it starts inside
        /// m_iStart..m_iStop and stands as a whole word.
        /// </summary>
        public void ColorWords(IStringSearchAlgorithm ssWords)
        {
            foreach (StringSearchResult ssr in ssWords.FindAll(m_LocalText))
            {
                if (ssr.Index >= m_iStart && ssr.Index <= m_iStop)
                {
                    // make sure the word is valid
                    if (IsWholeWord(ssr.Index, ssr.Keyword.Length))
                    {
                        this.SelectionStart = ssr.Index;
                        this.SelectionLength = ssr.Keyword.Length;
                        this.SelectionColor = keywordColor;
                    }
                }
            }

            return;
        }

        /// <summary>
        /// A match is whole when neither neighbour is a letter or digit. For example, "for" inside
        /// "format" fails because 'm' follows it. Characters such as '_' or '.' do not count as
        /// word characters, and the text start and end count as boundaries.
        /// </summary>
        private bool IsWholeWord(int iStart, int iLength)
        {
            bool whole = true;
            if (iStart > 0 && char.IsLetterOrDigit(m_LocalText[iStart - 1]))
            {
                whole = false;
            }
            int iEnd = iStart + iLength;
            if (whole && iEnd < m_LocalText.Length && char.IsLetterOrDigit(m_LocalText[iEnd]))
            {
                whole = false;
            }
            return whole;
        }

        /// <summary>
        /// Filters the same way as ColorWords. It runs after ColorWords, so a word found in both
        /// lists ends up in the constant colour.
        /// </summary>
        public void ColorConstants(IStringSearchAlgorithm ssConstants)
        {
            foreach (StringSearchResult ssr in ssConstants.FindAll(m_LocalText))
            {
                if (ssr.Index >= m_iStart && ssr.Index <= m_iStop)
                {
                    // make sure the word is valid
                    if (IsWholeWord(ssr.Index, ssr.Keyword.Length))
                    {
                        this.SelectionStart = ssr.Index;
                        this.SelectionLength = ssr.Keyword.Length;
                        this.SelectionColor = constantColor;
                        // The font is replaced only for Bold; any other style leaves the current
                        // font as it is.
                        if (this.constantFontStyle == FontStyle.Bold)
                        {
                            this.SelectionFont = new Font(this.SelectionFont, this.constantFontStyle);
                        }
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Re-colorizes the words in the current text
        /// </summary>
        public void RefreshHighLight()
        {
            // Set just before the try so that the finally always clears it, even if colouring
            // throws.
            m_bRefreshing = true;
            try
            {
                if (!this.IsDisposed)
                {
                    // Focus is taken away while the selection is moved around for colouring, then
                    // handed back through the parent.
                    this.LoseFocus();	// lose the focus
                    this.Colorize();	// do the coloring
                    if (this.Parent != null)
                        this.Parent.Focus();
                    this.Focus();		// restore focus
                }
            }
            finally
            {
                m_bRefreshing = false;
            }
        }



        /// <summary>
        /// Gets just the selected text or all text
        /// </summary>
        /// <returns>selected text or all text</returns>
        [Obsolete("GetSelectedOrAllText has been deprecated. Please use the SelectedOrAllText property instead.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetSelectedOrAllText()
        {
            return SelectedOrAllText;
        }

        /// <summary>
        /// Color the string constants
        /// </summary>
        private void ColorStrings()
        {
            // Skipped entirely when QuoteChars is null or empty.
            if (!string.IsNullOrEmpty(quoteChars))
            {
                // color strings
                for (int i = 0; i < quoteChars.Length; i++)
                {
                    string mark = quoteChars.Substring(i, 1);
                    ColorElements(mark, mark, this.quotedColor, false);
                }
            }
        }

        /// <summary>
        /// Color the comments
        /// </summary>
        private void ColorComments()
        {
            // Closed comments may span lines. Both marks must be set, otherwise this kind of
            // comment is not coloured.
            if (!string.IsNullOrEmpty(closedCommentStartMark) && !string.IsNullOrEmpty(closedCommentEndMark))
            {
                // color closed comments
                ColorElements(closedCommentStartMark, ClosedCommentEndMark, this.commentColor, true);
            }

            // Escaped so that marks such as "//" or "#" match literally. ".*" stops at a line
            // feed, so each match runs to the end of its line.
            if (!string.IsNullOrEmpty(endOfLineCommentMark))
            {
                // color end-of-line comments
                Regex re = new Regex(Regex.Escape(endOfLineCommentMark) + ".*", RegexOptions.Compiled);
                foreach (Match m in re.Matches(this.m_LocalText))
                {
                    if (m.Index >= m_iStart && m.Index <= m_iStop)
                    {
                        this.SelectionStart = m.Index;
                        this.SelectionLength = m.Length;
                        this.SelectionColor = this.commentColor;
                    }
                }
            }
        }

        /// <summary>
        /// Generic function to colorize a certain "type" of text
        /// </summary>
        /// <param name="startMark">The start marker</param>
        /// <param name="endMark">The emd marker</param>
        /// <param name="color">The color to assign</param>
        /// <param name="allowMultipleLines">Should this type of text span multiple lines</param>
        private void ColorElements(string startMark, string endMark, Color color, bool allowMultipleLines)
        {
            // color the element
            int iStartMark = this.m_LocalText.IndexOf(startMark, m_iStart);
            // The search starts at the first visible character, so an element opened above the
            // visible area is not found. The loop ends at the first start mark at or past m_iStop,
            // or when no end mark follows.
            while (iStartMark >= 0 && iStartMark < m_iStop)
            {
                // if requirement is that all on same line, end-of-line can be end mark if none found
                if (allowMultipleLines || EndingTokenOnSameLine(endMark, iStartMark + startMark.Length))
                {
                    // When the start and end marks are equal, as with quotes, the next occurrence
                    // of the same character closes the element.
                    int iEndMark = this.m_LocalText.IndexOf(endMark, iStartMark + startMark.Length);
                    if (iEndMark < 0)
                        break;

                    this.Select(iStartMark, (iEndMark - iStartMark) + endMark.Length);
                    this.SelectionColor = color;

                    // Eat end marker and continue searching
                    if (iEndMark + endMark.Length < this.m_LocalText.Length)
                        iStartMark = m_LocalText.IndexOf(startMark, iEndMark + endMark.Length);
                    else
                        break;
                }
                else
                {
                    // Skip start marker and resume searching
                    if (iStartMark + startMark.Length < this.m_LocalText.Length)
                        iStartMark = this.m_LocalText.IndexOf(startMark, iStartMark + startMark.Length);
                    else
                        break;
                }
            }
        }

        /// <summary>
        /// True when the end mark comes before the next line feed after pos, or before the end of
        /// the text on the last line. An end mark missing from the rest of the text gives -1, which
        /// also counts as before the line feed.
        /// </summary>
        private bool EndingTokenOnSameLine(string endMark, int pos)
        {
            bool endOnSameLine = false;

            int lineFeedPos = m_LocalText.IndexOf('\n', pos);
            if (lineFeedPos < 0)
                lineFeedPos = m_LocalText.Length;
            if (lineFeedPos > 0)
            {
                if (m_LocalText.IndexOf(endMark, pos) < lineFeedPos)
                {
                    endOnSameLine = true;
                }
            }
            return endOnSameLine;
        }

        /// <summary>
        /// Re-colorizes the words in the current text
        /// </summary>
        /// <remarks>Uses default color coding for the language of choice</remarks>
        private void Colorize()
        {
            // The passes run in order: words, constants, strings, comments. Each pass overwrites
            // the colour of what it selects, so a keyword inside a string or comment takes that
            // colour, and comments win over strings.
            if (!this.IsDisposed)
            {
                // saved caret location and selection length
                int iSaveStart = CaretPosition();
                // The caret and selection length are saved because every pass moves the selection;
                // both are restored at the end.
                int iSaveLength = this.SelectionLength;

                // get start+stop positions such that only visible text is parsed
                m_iStart = this.GetCharIndexFromPosition(new Point(0, 0));
                // The bottom-right corner of the client area marks the last visible character.
                Point pt = new Point(this.ClientSize);
                m_iStop = this.GetCharIndexFromPosition(pt);

                // set class variable
                m_LocalText = this.Text;

                // initialize some variables
                this.SelectAll();
                // Clears earlier colouring before the passes; only the colour is reset here.
                this.SelectionColor = Color.Black;

                // we don't want to process keywords which are substrings of longer words
                // the following steps will prevent such undesired mangling of the text

                ColorWords(this.searchWordList);
                ColorConstants(this.searchConstantWordList);
                ColorStrings();
                ColorComments();
                this.SelectionStart = iSaveStart;
                this.SelectionLength = iSaveLength;
            }
        }

        /// <summary>
        /// Gets the current caret position
        /// </summary>
        /// <returns></returns>
        private int CaretPosition()
        {
            IntPtr ip = (IntPtr)0;
            if (!this.IsDisposed)
            {
                ip = SendMessage(new HandleRef(this, this.Handle), EM_GETSEL, 0, 0);
            }

            // EM_GETSEL returns the selection start in the low word and the end in the high word;
            // only the start is kept.
            return (int)ip & 0xFFFF;
        }

        /// <summary>
        /// Removes the focus from the current window
        /// </summary>
        private void LoseFocus()
        {
            if (!this.IsDisposed)
            {
                // Sends WM_KILLFOCUS directly to the control's own window.
                SendMessage(new HandleRef(this, this.Handle), WM_KILLFOCUS, 0, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SyntaxHighLightEdit
            // 
            this.ResumeLayout(false);
        }
    }
}
