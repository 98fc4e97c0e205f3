/*
 * Wraps a CompositeInstance as an su_invert_result object, adding creation, cloning, assignment
 * and a visitor hook over the wrapped instance.
 */
using ParseLibrary;
using Utilities = ParseLibrary.Utilities;
namespace WorkflowLibrary.GeneratedSchemas.IxralioComponent
{
    public class SuInvertResult : IxralioComponentBaseObject
    {
        #region Creator function
		public static SuInvertResult Make(CompositeInstance instance)
		{
			return new SuInvertResult(instance);
		}

        /// <summary>
        /// Only obj's field and schema are used: a new instance on that field is tagged with the
        /// su_invert_result class and name, then wrapped.
        /// </summary>
        public static SuInvertResult Make(IxralioComponentBaseObject obj)
        {
            CompositeInstance repInstance = new CompositeInstance(obj._Instance.Field, null);
            repInstance.OfSpecificClass = obj.Schema.Classes["su_invert_result"];
                repInstance.Name = "su_invert_result";
            return Make(repInstance);
        }
        #endregion

		protected SuInvertResult(CompositeInstance instance) : base(instance) {}
        
        /// <summary>
        /// The copy comes from cloning the wrapped instance, so the result has its own instance.
        /// </summary>
        public SuInvertResult Clone()
        {
            return SuInvertResult.Make((CompositeInstance)_Instance.Clone());
        }
        
        public void Assign(SuInvertResult rhs)
        {
            _Instance.Assign(rhs._Instance);
        }


		#region Utilities
		protected static string N(string s)
		{
			return ParseLibrary.Utilities.Translation.ToPascal(s);
		}
		#endregion

		#region Visitability
		/// <summary>
		/// Empty here, so visiting does nothing unless a subclass overrides it.
		/// </summary>
		public virtual void Accept(ISuInvertResultVisitor visitor)
		{}
		#endregion
    }
}
