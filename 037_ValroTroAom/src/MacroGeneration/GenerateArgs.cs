/*
 * Carries a command and its context into a generator, and carries each produced text back out with
 * its comment, fragment type and characteristics.
 */
using System;
using ValroTro.Aom;

namespace ValroTro.Aom.MacroGeneration
{
    public class GenerateArgs
    {
		public readonly object Context;
		public readonly object CommandObject;
		
        /// <summary>
        /// Both the command and the context are required, and either one being null throws
        /// ArgumentNullException.
        /// </summary>
        public GenerateArgs(object theObject, object context)
        {

			if(theObject ==	 null)
			{
				throw new ArgumentNullException("theObject");
			}
			
			if(context == null)
			{
				throw new ArgumentNullException("context");
			}
			
			this.CommandObject = theObject;
			this.Context = context;
        }

        public bool Handled;
    }

    public class GeneratedFragmentArgs
    {
		public GenerateArgs GenerateArgs;
		
		public readonly GeneratedFragmentType GeneratedFragmentType;
		public readonly string Text;
		public string Comment;
		protected internal ValroTro.Aom.MacroGeneration.Commands.Units.UnitBase Unit;
		public Characteristics Characteristics;
		
        public GeneratedFragmentArgs(GenerateArgs args,
            string text, GeneratedFragmentType fragmentType)
        {
            // Text may be empty but not null. args may be null, and OnGenerated then attaches the
            // current command's arguments.
            if (text == null)
                throw new ArgumentNullException("text");

            GenerateArgs = args;
            Text = text;
            this.GeneratedFragmentType = fragmentType;
        }
    }
}
