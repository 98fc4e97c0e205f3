using System.Diagnostics;
using System.Linq;

namespace MELRERO.AgentSupport.Registration
{
	/// <summary>Find policies response.</summary>
	public sealed class FindPoliciesResult
	{
		private readonly int _currentSelection;
		private readonly string[] _policyNames;

		/// <summary>
		/// The names are copied so the caller's array can't change the result; a null array throws.
		/// </summary>
		internal FindPoliciesResult( string[] policyNames, int currentSelection )
		{
			// Minus one means no policy of the list is assigned to this agent.
			_currentSelection = currentSelection;
			_policyNames = policyNames.ToArray();
		}

		/// <summary>Gets current policy selection.</summary>
		public int CurrentSelection
		{
			[DebuggerStepThrough]
			get { return _currentSelection; }
		}

		/// <summary>Gets names of policies available for registration.</summary>
		public string[] PolicyNames
		{
			[DebuggerStepThrough]
			get { return _policyNames; }
		}
	}
}
