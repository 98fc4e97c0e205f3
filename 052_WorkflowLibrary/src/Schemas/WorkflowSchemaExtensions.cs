/*
 * Lazily flattens workflow actions in depth-first pre-order, yielding each action before the
 * actions nested in it. Functions and when blocks feed into the per-action overload, which
 * recurses through action lists, ForEach bodies, ForFirst branches and If branches. Nothing is
 * visited until the result is enumerated.
 */
namespace WorkflowLibrary.Schemas
{
	using System.Collections.Generic;
	using GeneratedSchemas.CoreWorkflow;

	public static class WorkflowSchemaExtensions
	{
		public static IEnumerable<Action> EnumerateActions(this IxralioWorkflow wf)
		{
			foreach (var f in wf.Function)
				foreach (var fa in EnumerateActions(f))
					yield return fa;

			foreach (var w in wf.When)
				foreach (var wa in EnumerateActions(w))
					yield return wa;
		}

		public static IEnumerable<Action> EnumerateActions(this Function f)
		{
			// The NullIfMissing check guards the ThrowIfMissing access, so a function without an
			// action yields nothing.
			if (f.As_NullIfMissing != null)
			{
				foreach (var fa in EnumerateActions(f.As_ThrowIfMissing))
					yield return fa;
			}
		}

		public static IEnumerable<Action> EnumerateActions(this When w)
		{
			foreach (var wa in w.Action)
				foreach (var fa in EnumerateActions(wa))
					yield return fa;
		}

		public static IEnumerable<Action> EnumerateActions(this Action a)
		{
			// The container comes first: for an If whose Then is an ActionList holding A and B,
			// the order is If, ActionList, A, B.
			yield return a;

			if (a is ActionList)
			{
				var list = (ActionList)a;
				foreach (var ta in list.Action)
					foreach (var fa in EnumerateActions(ta))
						yield return fa;
			}
            else if (a is ForEach)
            {
                var fe = (ForEach)a;
                foreach (var ta in fe.Action)
                    foreach (var fa in EnumerateActions(ta))
                        yield return fa;
            }
			else if (a is ForFirst)
			{
				var ff = (ForFirst) a;
				// Do is yielded before ElseIfNone, and each branch is visited only when present.
				if (ff.Do_NullIfMissing != null)
					foreach (var fa in EnumerateActions(ff.Do_ThrowIfMissing))
						yield return fa;

				if (ff.ElseIfNone_NullIfMissing != null)
					foreach (var fa in EnumerateActions(ff.ElseIfNone_ThrowIfMissing))
						yield return fa;
			}
			else if (a is If)
			{
				var ifa = (If)a;
				if (ifa.Then_NullIfMissing != null)
					foreach (var fa in EnumerateActions(ifa.Then_ThrowIfMissing))
						yield return fa;

				// The order is Then, each ElseIf's Then in sequence, and then Else.
				foreach (var elseif in ifa.ElseIf)
					if (elseif.Then_NullIfMissing != null)
						foreach (var fa in EnumerateActions(elseif.Then_ThrowIfMissing))
							yield return fa;

				if (ifa.Else_NullIfMissing != null)
					foreach (var fa in EnumerateActions(ifa.Else_ThrowIfMissing))
						yield return fa;
			}
		}
	}
}
