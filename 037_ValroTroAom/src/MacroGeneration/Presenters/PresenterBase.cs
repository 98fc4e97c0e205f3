using System;
using System.Collections.Generic;
using ValroTro.Aom.MacroGeneration.UI;

namespace ValroTro.Aom.MacroGeneration.Presenters
{
    /// <summary>
    /// Shows a generator's fragments in a SyntaxHighLightEdit. Every shown fragment is kept in
    /// Fragments so that Refresh can redraw it under changed flags.
    /// </summary>
    public abstract class PresenterBase
    {
        /// <summary>
        /// Generate precommitting events as commented out lines
        /// </summary>
        public bool GeneratePrecommittingStepsAsComments;

        /// <summary>
        /// Do we want to generate Precommitting Steps
        /// </summary>
        public bool GeneratePrecommittingSteps;

        /// <summary>
        /// Are comments to be rendered
        /// </summary>
        public bool GenerateComments;

        /// <summary>
        /// The syntax highlighter control we will draw on
        /// </summary>
        public readonly SyntaxHighLightEdit Control;

        /// <summary>
        /// Context filter collection
        /// 
        /// Items in here are allowed if it is empty, everything is allowed
        /// </summary>
        protected Dictionary<object, string> MacroContextFilter;

        /// <summary>
        /// List of code arguments that we have rendered
        /// </summary>
        protected List<GeneratedFragmentArgs> Fragments;

        /// <summary>
        /// Start the plugin
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// Stop the plugin
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// Reset this plugin
        /// </summary>
        protected abstract void ResetHelper();

        /// <summary>
        /// Obtain some rendered text for a supplied generated argument
        /// </summary>
        /// <param name="codeArgs"></param>
        /// <returns></returns>
        protected abstract string GetTextForArgs(GeneratedFragmentArgs codeArgs);

        /// <summary>
        /// Translate the supplied string and render it in a language
        /// </summary>
        /// Rendering text should involve placing the text where it 
        /// needs to and then appropriately highlighting the SyntaxHighlighter control
        /// <param name="codeArgs"></param>
        /// <param name="text"></param>
        protected abstract void RenderText(GeneratedFragmentArgs codeArgs, string text);

        /// <summary>
        /// pascomments sets GeneratePrecommittingStepsAsComments, generatepch sets
        /// GeneratePrecommittingSteps, and comments sets GenerateComments.
        /// </summary>
        public PresenterBase(SyntaxHighLightEdit highlighter, bool pascomments, bool generatepch, bool comments)
        {
            if (highlighter == null)
                throw new ArgumentNullException("highlighter");

            this.GeneratePrecommittingStepsAsComments = pascomments;
            this.GeneratePrecommittingSteps = generatepch ;
            this.GenerateComments = comments;

            this.Control = highlighter;
            this.Control.VisibleChanged += highlighter_VisibleChanged;
            this.Control.SizeChanged += highlighter_SizeChanged;

            MacroContextFilter = new Dictionary<object, string>();
            Fragments = new List<GeneratedFragmentArgs>();
        }

        /// <summary>
        /// Colouring covers only the visible range, so a resize must recolour.
        /// </summary>
        private void highlighter_SizeChanged(object sender, EventArgs e)
        {
            this.Control.RefreshHighLight();
        }

        void highlighter_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Control.Visible)
            {
                // Runs only once, the first time the control becomes visible; the handler then
                // detaches, so later visibility changes do nothing.
                this.Control.Text = this.Control.Text;
                this.Control.VisibleChanged -= highlighter_VisibleChanged;
            }
        }

        /// <summary>
        /// Get the text for a fragment, turning precommitting steps into
        /// commented out lines or dropping them as configured
        /// </summary>
        /// <param name="codeArgs"></param>
        /// <param name="commentString"></param>
        protected string MakePrecommittingEventComment(GeneratedFragmentArgs codeArgs, string commentString)
        {
            //if the event has been precommitted and it should be removed lets get it
            string text = codeArgs.Text;

            // Only Code fragments with any of these three characteristics are changed; all other
            // fragments keep their text.
            if (codeArgs.GeneratedFragmentType == GeneratedFragmentType.Code && 
                (codeArgs.Characteristics & (Characteristics.Precommitting |
                Characteristics.PropagatingDelete |
                Characteristics.PropagatingRename)) != Characteristics.None)
            {
                // The text survives only when all three flags are set; any other combination turns
                // it into "". For example, with "// ", "a();\r\nb();" becomes "// a();\r\n//
                // b();\r\n".
                if (this.GeneratePrecommittingSteps)
                {
                    if (this.GeneratePrecommittingStepsAsComments)
                    {
                        if (this.GenerateComments)
                        {
                            // RemoveEmptyEntries drops blank lines, so no bare comment markers are
                            // produced.
                            string[] splits = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                            text = "";
                            foreach (string s in splits)
                            text += commentString + s + "\r\n" ;
                        }
                        else
                        {
                            // should be no text if comments are not allowed and we are setting to comments
                            text = "";
                        }
                    }
                    else
                    {
                        text = "";
                    }
                }
                else
                {
                    // reset the text as it should not be here if we are not generating them
                    text = "";
                }   
            }
            return text;
        }



        /// <summary>
        /// Add another macro context to the filter
        /// 
        /// The filter collection is left intact if it has no entries
        /// </summary>
        /// <param name="context"></param>
        public void AddMacroContextFilter(object context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            // Uses indexer assignment, so adding the same context twice does not throw. Keys are
            // matched by the context's own equality.
            this.MacroContextFilter[context] = "";
        }

        /// <summary>
        /// Remove a context from the filter collection
        /// </summary>
        /// <param name="context"></param>
        public void RemoveMacroContextFilter(object context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (this.MacroContextFilter.ContainsKey(context))
                this.MacroContextFilter.Remove(context);
        }

        /// <summary>
        /// Empty the collection
        /// </summary>
        public void ClearMacroContextFilters()
        {
            this.MacroContextFilter.Clear();
        }

        /// <summary>
        /// Restore the generator to an 'unused' state
        /// </summary>
        public void Reset()
        {
            // Remove the all the text from the visualiser
            this.ResetHelper();

            // Remove our fragment list, the actuall plugin will do the rest
            this.Fragments.Clear();
        }

        /// <summary>
        /// Redraw our fragments
        /// </summary>
        public void Refresh()
        {
            // Remove the all the text from the visualiser
            this.ResetHelper();

            // Redraw all the given fragments against our current state
            foreach (GeneratedFragmentArgs fragment in this.Fragments)
            {
                // Update the text
                string text = this.GetTextForArgs(fragment);
                // Fragments are not logged again here, so repeated refreshes do not duplicate
                // them. The filter is not re-checked, but fragments stopped on arrival were never
                // stored.
                this.RenderText(fragment, text);
            }
        }

        /// <summary>
        /// Check the given macro context against our filter
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected bool DoesFilterAllowMacroContext(object context)
        {
            // A null context passes even when the filter has entries.
            if (context == null)
                return true;

            // filter is empty, always allow
            if (this.MacroContextFilter.Count == 0)
                return true;

            if (this.MacroContextFilter.ContainsKey(context))
                return true;

            return false;
        }

        protected void LogCodeArgs(GeneratedFragmentArgs codeArgs)
        {
            if (codeArgs == null)
                throw new ArgumentNullException("codeArgs");

            // Grows with every rendered fragment until Reset clears it.
            this.Fragments.Add(codeArgs);
        }
    }
}
